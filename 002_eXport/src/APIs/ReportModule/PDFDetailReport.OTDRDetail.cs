/*
 * Draws the OTDR sections of a PDF detail report onto a PdfSharp page: an event table, a block of
 * device and acquisition settings, a footer and a trace graph. Each method takes an OTDRData
 * result and opens its own XGraphics on the given page. Each method disposes that XGraphics when
 * it has finished drawing. Distances come from OTDRPostProcessing.getDistFromTime or
 * getDistFromPoint, and raw values are multiplied by 0.001 before display. The footer passes its
 * page-number section to PDFReportCommon, and the graph is drawn by createGraphPane_otdr. The
 * methods also read the fields font_type, font_options, date, datetime and page_no, which this
 * class declares elsewhere.
 */
using System;
using PdfSharp.Pdf;
using ZedGraph;
using PdfSharp.Drawing;
using eXport.APIs.PostProcessingModule;
using eXport.Localization;
using System.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    partial class PDFDetailReport
    {
        /// <summary>
        /// This function displays events info, i.e LOSS, Reflectance.
        /// </summary>
        public void createEvent_otdr(PdfPage main_page, int event_loc_x, int event_loc_y, int width, int height,
            eXport.Structure.OTDRStructure.OTDRData otdr_test_result)
        {
            // The bold size is used only as the vertical offset of the header row below
            // event_loc_y; all text is drawn in the 8-point regular font.
            int font_normal_size = 8;
            int font_bold_size = 12;
            int width_lbl_events = 60;

            XSolidBrush font_normal = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));

            XFont XNormalFont = new XFont(font_type, font_normal_size, XFontStyle.Regular, font_options);

            XColor color = XColor.FromArgb(0, 0, 0);
            XPen point = new XPen(color, 0.5);
            XPen point2 = new XPen(color, 1);

            XGraphics gfx = XGraphics.FromPdfPage(main_page);
            

            Point start = new Point(event_loc_x, event_loc_y + height);
            Point end = new Point(width, event_loc_y + height);
          

            // Header columns are chained left to right, each from the previous one's X. For
            // example, event_loc_x = 10 gives X = 18, 58, 138, 193, 293, 393 and 483.
            XRect RectEvents = new XRect(event_loc_x + 8, event_loc_y + font_bold_size, width_lbl_events, 0);
            XRect RectDistance = new XRect(RectEvents.X + 40, RectEvents.Y, width_lbl_events, 0);
            XRect RectLoss = new XRect(RectDistance.X + RectDistance.Width + 20, RectDistance.Y, width_lbl_events, 0);
            XRect RectCumLoss = new XRect(RectLoss.X + RectLoss.Width - 5, RectLoss.Y, width_lbl_events, 0);
            XRect RectRefl = new XRect(RectCumLoss.X + RectCumLoss.Width + 40, RectCumLoss.Y, width_lbl_events, 0);
            XRect RectSlope = new XRect(RectRefl.X + RectRefl.Width + 40, RectRefl.Y, width_lbl_events, 0);
            XRect RectSectLength = new XRect(RectSlope.X + RectSlope.Width + 30, RectSlope.Y, width_lbl_events, 0);

            // These starting values are replaced for each event row. If there are no events,
            // ContEvents keeps Y = header Y + 15, and the closing line is drawn there.
            XRect ContEvents = new XRect(RectEvents.X, RectEvents.Y + 15, width_lbl_events, 0);
            XRect ContDistance = new XRect(RectDistance.X, RectDistance.Y + 15, width_lbl_events, 0);
            XRect ContLoss = new XRect(RectLoss.X, RectLoss.Y + 15, width_lbl_events, 0);
            XRect ContCumLoss = new XRect(RectCumLoss.X + RectCumLoss.Width, RectCumLoss.Y, width_lbl_events, 0);
            XRect ContRefl = new XRect(RectRefl.X, RectRefl.Y + 15, width_lbl_events, 0);
            XRect ContSlope = new XRect(RectSlope.X, RectSlope.Y + 15, width_lbl_events, 0);
            XRect ContSectLength = new XRect(RectSectLength.X, RectSectLength.Y + 15, width_lbl_events, 0);

            gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Events), XNormalFont, font_normal, RectEvents);
            gfx.DrawString(string.Format("{0} (km) ", GlobalStrings.TestResult_Distance), XNormalFont, font_normal, RectDistance);
            gfx.DrawString(string.Format("{0} (dB) ", GlobalStrings.TestResult_Loss), XNormalFont, font_normal, RectLoss);
            gfx.DrawString(string.Format("{0} (dB) ", GlobalStrings.TestResult_Cumulative_Loss), XNormalFont, font_normal, RectCumLoss);
            gfx.DrawString(string.Format("{0} (dB) ", GlobalStrings.TestResult_Reflectance), XNormalFont, font_normal, RectRefl);
            gfx.DrawString(string.Format("{0} (dB/km) ", GlobalStrings.TestResult_Slope), XNormalFont, font_normal, RectSlope);
            gfx.DrawString(string.Format("{0} (m) ", eXport.Localization.GlobalStrings.TestResult_Section_Length), XNormalFont, font_normal, RectSectLength);

            // The separator under the headers is drawn 5 points below the header Y. It runs from
            // event_loc_x to the absolute X coordinate passed as width.
            start = new Point(event_loc_x, (int)RectEvents.Y + 5);
            end = new Point(width, (int)RectEvents.Y + 5);
            gfx.DrawLine(point, start, end);


            // The offset of each row below the header Y grows by 15 per event, so row n (counting
            // from 0) sits at header Y + 15(n+1). Its first value of 15 also marks the first row
            // in the section-length logic.
            int space = 15;
            double prev = 0;
            double cum_loss = 0;
            double sect_length=0;
            foreach (eXport.Structure.OTDRStructure.Event events_data in otdr_test_result.key_events_block.data_per_event)
            {
                
                ContEvents = new XRect(RectEvents.X, RectEvents.Y + space, width_lbl_events, 0);
                ContDistance = new XRect(RectDistance.X, RectDistance.Y + space, width_lbl_events, 0);
                ContLoss = new XRect(RectLoss.X, RectLoss.Y + space, width_lbl_events, 0);
                ContCumLoss = new XRect(RectCumLoss.X, RectCumLoss.Y + space, width_lbl_events, 0);
                ContRefl = new XRect(RectRefl.X, RectRefl.Y + space, width_lbl_events, 0);
                ContSlope = new XRect(RectSlope.X, RectSlope.Y + space, width_lbl_events, 0);
                ContSectLength = new XRect(RectSectLength.X, RectSectLength.Y + space, width_lbl_events, 0);

                // Cumulative loss adds each event's loss after scaling and rounding to three
                // decimals. For example, raw losses of 250 and 1375 give 0.250, then 1.625.
                cum_loss += Math.Round(events_data.event_loss * 0.001, 3, MidpointRounding.ToEven);

                gfx.DrawString(string.Format("{0}", events_data.event_no), XNormalFont, font_normal, ContEvents);
                // The distance is getDistFromTime's result scaled by 0.001 for the km column. The
                // section-length column uses the same result unscaled under its (m) label.
                gfx.DrawString(string.Format("{0:0.000}", Math.Round(OTDRPostProcessing.getDistFromTime(events_data.event_propagation_time, otdr_test_result.fxd_params_block.group_index) * 0.001, 3, MidpointRounding.ToEven)), XNormalFont, font_normal, ContDistance);
                gfx.DrawString(string.Format("{0:0.000}", Math.Round(events_data.event_loss * 0.001, 3)), XNormalFont, font_normal, ContLoss);
                gfx.DrawString(string.Format("{0:0.000}", cum_loss), XNormalFont, font_normal, ContCumLoss);
                gfx.DrawString(string.Format("{0:0.000}", Math.Round(events_data.event_reflectance * 0.001, 3)), XNormalFont, font_normal, ContRefl);
                // An attenuation coefficient of exactly zero is shown as a dash instead of 0.000.
                if (events_data.attn_coefficient_fiber == 0)
                    gfx.DrawString(string.Format("-"), XNormalFont, font_normal, ContSlope);
                else
                {
                    gfx.DrawString(string.Format("{0:0.000}", Math.Round(events_data.attn_coefficient_fiber * 0.001, 3, MidpointRounding.ToEven)), XNormalFont, font_normal, ContSlope);
                }

                // On the first row, the section length is the event's own distance rounded to
                // three decimals, and that value becomes prev.
                if (space == 15)
                {
                    sect_length = Math.Round(OTDRPostProcessing.getDistFromTime(events_data.event_propagation_time, otdr_test_result.fxd_params_block.group_index) , 3, MidpointRounding.ToEven);
                    prev = sect_length;
                }
                else
                {
                    // On later rows, the section length is this event's distance rounded to two
                    // decimals minus prev. For example, with prev = 1234.57 and a distance of
                    // 2500.004, it is 2500.00 - 1234.57 = 1265.43.
                    sect_length = Math.Round(OTDRPostProcessing.getDistFromTime(events_data.event_propagation_time, otdr_test_result.fxd_params_block.group_index),2, MidpointRounding.ToEven) -
                                    prev;
                    // Prev is updated to this row's two-decimal distance, so each section measures
                    // from the previous event in list order.
                    prev = Math.Round(OTDRPostProcessing.getDistFromTime(events_data.event_propagation_time, otdr_test_result.fxd_params_block.group_index), 2, MidpointRounding.ToEven);
                }
                gfx.DrawString(string.Format("{0:0.00}", sect_length), XNormalFont, font_normal, ContSectLength);

                // Each row gets a thin 0.5-point rule 5 points below its text, before the offset
                // advances to the next row.
                space = space + 15;
                start = new Point(event_loc_x, (int)ContEvents.Y + 5);
                end = new Point(width, (int)ContEvents.Y + 5);
                gfx.DrawLine(point, start, end);
           }

            
            
            // After the last row, a 1-point rule is drawn at the same Y as that row's thin rule,
            // so the table closes with a thicker line.
            start = new Point(event_loc_x, (int)ContEvents.Y + 5);
            end = new Point(width, (int)ContEvents.Y + 5);
            gfx.DrawLine(point2, start, end);
            gfx.Dispose();
        }

        public void createDetail_otdr(PdfPage main_page, int detail_loc_x, int detail_loc_y, int width, int height, eXport.Structure.OTDRStructure.OTDRData otdr_test_result)
        {
            int font_normal_size = 8;
            int font_bold_size = 12;
            int width_lbl_detail = 250;

            XSolidBrush font_normal = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));

            XFont XNormalFont = new XFont(font_type, font_normal_size, XFontStyle.Regular, font_options);


            XGraphics gfx = XGraphics.FromPdfPage(main_page);

            // The labels are stacked 12 points apart, because each rectangle has zero height and
            // adds only font_bold_size. For example, detail_loc_y = 100 puts them at Y = 112, 124,
            // 136 and so on up to 184.
            XRect lblDevice = new XRect(detail_loc_x + 8, detail_loc_y + font_bold_size, width_lbl_detail, 0);
            XRect lblDeviceID = new XRect(lblDevice.X, lblDevice.Y + lblDevice.Height + font_bold_size, width_lbl_detail, 0);
            XRect lblOptModule = new XRect(lblDeviceID.X, lblDeviceID.Y + lblDeviceID.Height + font_bold_size, width_lbl_detail, 0);
            XRect lblOptID = new XRect(lblOptModule.X, lblOptModule.Y + lblOptModule.Height + font_bold_size, width_lbl_detail, 0);
            XRect lblPulse = new XRect(lblOptID.X, lblOptID.Y + lblOptID.Height + font_bold_size, width_lbl_detail, 0);
            XRect lblAverage = new XRect(lblPulse.X, lblPulse.Y + lblPulse.Height + font_bold_size, width_lbl_detail, 0);
            XRect lblRange = new XRect(lblAverage.X, lblAverage.Y + lblAverage.Height + font_bold_size, width_lbl_detail, 0);

            // Each value is placed 100 points to the right of its label, on the same baseline row.
            XRect contDevice = new XRect(lblDevice.X + 100, lblDevice.Y, width_lbl_detail, 0);
            XRect contDeviceID = new XRect(lblDeviceID.X + 100, lblDeviceID.Y, width_lbl_detail, 0);
            XRect contOptModule = new XRect(lblOptModule.X + 100, lblOptModule.Y, width_lbl_detail, 0);
            XRect contOptID = new XRect(lblOptID.X + 100, lblOptID.Y, width_lbl_detail, 0);
            XRect contPulse = new XRect(lblPulse.X + 100, lblPulse.Y, width_lbl_detail, 0);
            XRect contAverage = new XRect(lblAverage.X + 100, lblAverage.Y, width_lbl_detail, 0);
            XRect contRange = new XRect(lblRange.X + 100, lblRange.Y, width_lbl_detail, 0);

            gfx.DrawString(string.Format("{0} : ", GlobalStrings.OTDR_Device_Name), XNormalFont, font_normal, lblDevice);
            gfx.DrawString(string.Format("{0} : ", GlobalStrings.OTDR_Device_ID), XNormalFont, font_normal, lblDeviceID);
            gfx.DrawString(string.Format("{0} : ", GlobalStrings.OTDR_Optical_Module_Name), XNormalFont, font_normal, lblOptModule);
            gfx.DrawString(string.Format("{0} : ", GlobalStrings.OTDR_Optical_Module_ID), XNormalFont, font_normal, lblOptID);
            gfx.DrawString(string.Format("{0} (ns) :", GlobalStrings.OTDR_Pulse), XNormalFont, font_normal, lblPulse);
            gfx.DrawString(string.Format("{0} : ", GlobalStrings.OTDR_Average), XNormalFont, font_normal, lblAverage);
            gfx.DrawString(string.Format("{0} (km) :", GlobalStrings.OTDR_Range), XNormalFont, font_normal, lblRange);

            gfx.DrawString(string.Format("{0}", otdr_test_result.sup_params_block.OTDR_mainframe_id), XNormalFont, font_normal, contDevice);
            gfx.DrawString(string.Format("{0}", otdr_test_result.sup_params_block.OTDR_mainframe_sn), XNormalFont, font_normal, contDeviceID);
            gfx.DrawString(string.Format("{0}", otdr_test_result.sup_params_block.optical_module_id), XNormalFont, font_normal, contOptModule);
            gfx.DrawString(string.Format("{0}", otdr_test_result.sup_params_block.optical_module_sn), XNormalFont, font_normal, contOptID);
            // Only the first pulse width in pulse_widths_used is shown, so that list must have at
            // least one entry.
            gfx.DrawString(string.Format("{0}", otdr_test_result.fxd_params_block.pulse_widths_used[0]), XNormalFont, font_normal, contPulse);
            gfx.DrawString(string.Format("{0}", otdr_test_result.fxd_params_block.no_of_avg), XNormalFont, font_normal, contAverage);
            // The range is the acquisition range converted to distance, scaled to km and rounded
            // to three decimals away from zero. With no fixed format, trailing zeros are dropped,
            // so 12.500 prints as 12.5.
            gfx.DrawString(string.Format("{0}", Math.Round(OTDRPostProcessing.getDistFromTime(otdr_test_result.fxd_params_block.acquisition_range, otdr_test_result.fxd_params_block.group_index)*0.001, 3, MidpointRounding.AwayFromZero)), XNormalFont, font_normal, contRange);

            gfx.Dispose();
        }

        public void createFooter_otdr(PdfPage main_page, int loss_loc_x, int loss_loc_y, int width, int height,
            eXport.Structure.OTDRStructure.OTDRData otdr_test_result)
        {
            int font_bold_size = 10;

            XSolidBrush XFontBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XFont XBoldFont = new XFont(font_type, font_bold_size, XFontStyle.Regular, font_options);

            XGraphics gfx = XGraphics.FromPdfPage(main_page);

            // These points mark the left border at loss_loc_x and the right border at width, both
            // ending at loss_loc_y + height. Points 3 mark the bottom edge between the two
            // borders.
            Point start_point = new Point(loss_loc_x, loss_loc_x);
            Point end_point = new Point(loss_loc_x, loss_loc_y + height);
            Point start_point2 = new Point(width, loss_loc_x);
            Point end_point2 = new Point(width, loss_loc_y + height);
            Point start_point3 = new Point(loss_loc_x, loss_loc_y + height);
            Point end_point3 = new Point(width, loss_loc_y + height);


            XColor color = XColor.FromArgb(0, 0, 0);
            XPen point = new XPen(color, 1);

            // The second footer row starts here, 10 points in and 10 points down from the origin.
            // RectTime1 places the printed-date row 35 points above it.
            XRect RectPageId = new XRect(loss_loc_x + 10, loss_loc_y + 10, 50, 0);
            XRect RectTime1 = new XRect(RectPageId.X, RectPageId.Y - 35, RectPageId.Width, RectPageId.Height);

            gfx.DrawString(string.Format("{0} : ", GlobalStrings.Report_Printed), XBoldFont, XFontBrush, RectTime1);
            // The printed date and time go one rectangle width, 50 points, to the right of their
            // label.
            XRect RectTime2 = new XRect(RectTime1.X + RectTime1.Width, RectTime1.Y, RectTime1.Width, RectTime1.Height);
            gfx.DrawString(string.Format("{0} {1}", date, datetime), XBoldFont, XFontBrush, RectTime2);

            // The signature label shares the printed-date row, 400 points to the right.
            XRect RectTime3 = new XRect(RectPageId.X + 400, RectPageId.Y - 35, RectPageId.Width, RectPageId.Height);


            gfx.DrawString(string.Format("{0} : ", GlobalStrings.Report_Signature), XBoldFont, XFontBrush, RectTime3);
            // A rule 5 points below the printed-date row separates it from the software row. It
            // spans from loss_loc_x to width.
            Point start_time = new Point((int)RectPageId.X - 10, (int)RectPageId.Y - 30);
            Point end_time = new Point(width, (int)RectPageId.Y - 30);
            gfx.DrawLine(point, start_time, end_time);


            gfx.DrawString(string.Format("{0} : ", GlobalStrings.Report_Device_Software), XBoldFont, XFontBrush, RectPageId);
            string dev_software_ver = otdr_test_result.sup_params_block.software_revision;
            // The device software version is drawn 80 points right of its label, and the reporting
            // software value 130 points right of its own label.
            XRect RectDeviceVer = new XRect(RectPageId.X + 80, RectPageId.Y, RectPageId.Width, RectPageId.Height);
            gfx.DrawString(string.Format("{0}", dev_software_ver), XBoldFont, XFontBrush, RectDeviceVer);

            XRect RectReportSoftware = new XRect(RectPageId.X + 400, RectPageId.Y, RectPageId.Width, RectPageId.Height);
            gfx.DrawString(string.Format("{0} : ", GlobalStrings.Report_Reporting_Software), XBoldFont, XFontBrush, RectReportSoftware);
            XRect RectRepSoftTxt = new XRect(RectReportSoftware.X + 130, RectReportSoftware.Y, RectReportSoftware.Width, RectReportSoftware.Height);
            // The eXportVer setting is passed to string.Format as the format string itself, not as
            // an argument.
            gfx.DrawString(string.Format(eXport.Properties.Settings.Default.eXportVer), XBoldFont, XFontBrush, RectRepSoftTxt);

            // The bottom and side borders are drawn after all footer text.
            gfx.DrawLine(point, start_point3, end_point3);
            gfx.DrawLine(point, start_point, end_point);
            gfx.DrawLine(point, start_point2, end_point2);


            // The page-number rectangle is 50 points from the page's right edge and 5 points from
            // its bottom.
            XRect RectPageNo = new XRect((int)(main_page.Width - 50), main_page.Height - 5,
                                0, 0);


            // The footer state is handed to the shared footer routine as one object, including
            // this method's XGraphics, pen and side-border points. The numbers 10 and 7 are passed
            // to it unchanged.
            FooterPageAndTextOrImageSectionInfo footerPageAndTextSecInfoObj = new FooterPageAndTextOrImageSectionInfo();
            footerPageAndTextSecInfoObj.XGfx = gfx;

            footerPageAndTextSecInfoObj.PdfMainPage = main_page;
            footerPageAndTextSecInfoObj.VendorName = eXport.Properties.Settings.Default.VendorName;
            footerPageAndTextSecInfoObj.PageNo = page_no;

            footerPageAndTextSecInfoObj.XNormalFont = new XFont(font_type, 8, XFontStyle.Regular, font_options);
            footerPageAndTextSecInfoObj.XFontBrush = XFontBrush;
            footerPageAndTextSecInfoObj.RectPageId = RectPageNo;

            footerPageAndTextSecInfoObj.Vpen = point;

            footerPageAndTextSecInfoObj.VLineStart1 = start_point;
            footerPageAndTextSecInfoObj.VlineEnd1 = end_point;
            footerPageAndTextSecInfoObj.VLineStart2 = start_point2;
            footerPageAndTextSecInfoObj.VLineEnd2 = end_point2;

            footerPageAndTextSecInfoObj.RectLocX = 10;
            footerPageAndTextSecInfoObj.EllpRadius = 7;

            IPdfReportCommonMethod objNew = new PDFReportCommon();
            // The shared routine draws with this method's gfx, so it must run before gfx is
            // disposed below.
            objNew.CreateFooterPageAndTextOrImageSection(footerPageAndTextSecInfoObj);

            gfx.Dispose();
        }

        
        public void createContent_otdr(PdfPage main_page, int loss_loc_x, int loss_loc_y, int width, int height,
            eXport.Structure.OTDRStructure.OTDRData otdr_test_result)
        {
            int font_bold_size = 12;
           
            // These widths only position the graph: for example, loss_loc_x = 10 gives
            // RectInformation2.X = 100, and the graph starts at X = 100 + 90 + 50 = 240.
            int width_lbl_hropt = 250;
            int loss_data2 = 90;

            XGraphics gfx = XGraphics.FromPdfPage(main_page);

            XColor color = XColor.FromArgb(0, 0, 0);
            XPen point = new XPen(color, 1);

            Point start = new Point(loss_loc_x, loss_loc_y + height);
            Point end = new Point(width, loss_loc_y + height);

            XRect RectPageId = new XRect(loss_loc_x, loss_loc_y, 10, 10);
            XRect RectOptModulelbl = new XRect(RectPageId.X + 15, RectPageId.Y + 10, 50, 0);

            XRect RectInformation = new XRect(RectOptModulelbl.X - 5, RectOptModulelbl.Y + 5 + font_bold_size,
           width_lbl_hropt, 0);

            XRect RectInformation2 = new XRect(RectInformation.X + loss_data2 - 10, RectInformation.Y,
            width_lbl_hropt, 0);

            double dist_temp = 0;
            // After the loop, dist_temp holds the distance of the last event in list order. If
            // there are no events, it stays 0.
            foreach(eXport.Structure.OTDRStructure.Event iter_events in otdr_test_result.key_events_block.data_per_event){

                dist_temp = OTDRPostProcessing.getDistFromTime(iter_events.event_propagation_time, otdr_test_result.fxd_params_block.group_index);
            }
            PointPairList data = new PointPairList();

            // Only the first scale (index 0) of the data-points block is plotted.
            int fxd_params_scale = 0;
           
            for (int i = 0; i < otdr_test_result.data_pts_block.data_per_scale[fxd_params_scale].total_data_points; i++)
            {
                // Each point's X is its distance in km and its Y is data_points[i] / scale_factor,
                // because the two 0.001 factors cancel. For example, 15000 / 1000 gives 15. The
                // tag gets both values rounded to three decimals away from zero. The division is
                // in double, so a zero scale_factor gives infinity or NaN instead of an exception.
                data.Add(
                    OTDRPostProcessing.getDistFromPoint(i, otdr_test_result.fxd_params_block.data_spacing[fxd_params_scale], otdr_test_result.fxd_params_block.group_index) * 0.001,
                    otdr_test_result.data_pts_block.data_per_scale[fxd_params_scale].data_points[i] * 0.001 /
                        (otdr_test_result.data_pts_block.data_per_scale[fxd_params_scale].scale_factor * 0.001),
                    generateCurveLineTagDistance(
                        Math.Round(OTDRPostProcessing.getDistFromPoint(i, otdr_test_result.fxd_params_block.data_spacing[fxd_params_scale], otdr_test_result.fxd_params_block.group_index) * 0.001, 3, MidpointRounding.AwayFromZero),
                    Math.Round(otdr_test_result.data_pts_block.data_per_scale[fxd_params_scale].data_points[i] * 0.001 / (otdr_test_result.data_pts_block.data_per_scale[fxd_params_scale].scale_factor * 0.001), 3, MidpointRounding.AwayFromZero)
                        )
                        );

                // The check runs after the point is added, so the trace ends with the first point
                // more than 10 beyond the last event's distance. For example, with the last event
                // at 5000, it ends at the first point past 5010. With no events, it ends at the
                // first point past 10.
                if (dist_temp + 10 < OTDRPostProcessing.getDistFromPoint(i, otdr_test_result.fxd_params_block.data_spacing[fxd_params_scale], otdr_test_result.fxd_params_block.group_index))
                    break;
            }
            // The graph area is 350 wide and height - 10 tall, with its top 10 points below
            // loss_loc_y.
            XRect graph = new XRect(RectInformation2.X + loss_data2 + 50, loss_loc_y + 10, 350, height - 10);


            string dist_unit = otdr_test_result.fxd_params_block.distance_unit;

            // The graph pane is drawn through this method's gfx, and the bottom rule at loss_loc_y
            // + height is drawn after it, before disposal.
            createGraphPane_otdr(main_page, graph, gfx, data, dist_unit);
            gfx.DrawLine(point, start, end);
            gfx.Dispose();

        }
    }
}
