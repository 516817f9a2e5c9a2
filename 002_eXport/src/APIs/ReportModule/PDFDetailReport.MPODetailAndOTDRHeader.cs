/*
 * Draws the MPO detail table and MPO footer onto a PDF page, and builds a full A4 OTDR report page
 * with its header, detail, content, event and footer sections. Each drawing method opens its own
 * XGraphics on the page and disposes it before returning, because PdfSharp allows only one open
 * XGraphics per page. createOTDRTestReport adds the page, advances the shared page counters and
 * calls the section methods in top-to-bottom order, each at a fixed vertical offset. Colours,
 * fonts and positions are all fixed point values, and every rectangle is built from the caller's
 * origin and width.
 */
using System;
using System.Linq;
using PdfSharp.Pdf;
using System.Drawing;
using static eXport.Structure.MPOStructure;
using PdfSharp.Drawing;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.OTDRStructure;
using eXport.Localization;
using eXport.GUIs.Main;
using eXport.APIs.PostProcessingModule;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    internal partial class PDFDetailReport
    {
        /// <summary>
        /// Renders one MPO result as a four-column table: local channel, remote port, absolute
        /// power and loss. One row is drawn for each entry whose ConnectionMap value is not 0xF.
        /// Rows are 15 points apart, with a thin separator line above each row.
        /// </summary>
        public void createDetail_mpo(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, MpoTestResult mpo_test_result)
        {
            XFont normalFont = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XSolidBrush blackBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush PassBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Green));
            XSolidBrush FailBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));
            // Unselected channels are printed with this brush so they can be told apart from
            // pass/fail colouring, which is green or red.
            XSolidBrush lostChannelBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));

            XColor paleVioletRed1 = XColor.FromArgb(0, 0, 0);

            XPen HLinePen = new XPen(paleVioletRed1, 0.5);
            XColor penColor = XColor.FromArgb(0, 0, 0);
            XPen vLinePen = new XPen(penColor, 1);

            // Text starts 8 points right of the table's left edge. The four column rectangles are
            // spaced vlineXOffset apart, so with rect_loc_x = 10 the columns start at x 18, 168,
            // 318 and 468.
            XRect reportTextHeader = new XRect(rect_loc_x + 8, rect_loc_y, (width - 10), height);
            int portVLineStart = 250;
            int vlineXOffset = 150;
            XRect channelLabel = new XRect(reportTextHeader.X , reportTextHeader.Y, portVLineStart, 0);
            XRect portLabel = new XRect(channelLabel.X + vlineXOffset, channelLabel.Y, portVLineStart, 0);
            XRect readingLabel = new XRect(portLabel.X + vlineXOffset, portLabel.Y, portVLineStart, 0);
            XRect lossLabel = new XRect(readingLabel.X + vlineXOffset, readingLabel.Y, portVLineStart, 0);

        #region drawheader
            // Bit mask walked alongside the drawn rows: 1, 2, 4, and so on. It is tested against
            // ChannelsUnderTest to decide whether a row's channel was selected.
            short loopCount = 1;
            XGraphics gfx = XGraphics.FromPdfPage(main_page);
            System.Drawing.Point VLine_Start = new Point(rect_loc_x, rect_loc_y + height);
            System.Drawing.Point VLine_End = new Point(width, rect_loc_y + height);
            gfx.DrawString(string.Format(GlobalStrings.TestResult_Local_Channel), normalFont, blackBrush, channelLabel);
            gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote_Channel), normalFont, blackBrush, portLabel);
            gfx.DrawString(string.Format("{0} (dB)", GlobalStrings.TestResult_Abs_Power), normalFont, blackBrush, readingLabel);
            gfx.DrawString(string.Format("{0} (dB)", GlobalStrings.TestResult_Loss), normalFont, blackBrush, lossLabel);

            // Full-width rule 13 points above the header text, forming the top edge of the table.
            VLine_Start = new Point(rect_loc_x, (int)channelLabel.Y - 13);
            VLine_End = new Point(width, (int)channelLabel.Y - 13);
            gfx.DrawLine(vLinePen, VLine_Start, VLine_End);
            VLine_Start = new Point(rect_loc_x, (int)channelLabel.Y + 5);
            VLine_End = new Point(width, (int)channelLabel.Y + 5);

            // Running y positions. Separator lines sit 5 points below the header baseline and row
            // text sits 15 points below it, so each separator falls between two rows. Every drawn
            // row advances all of them by 15.
            int VLineYPoint = (int)channelLabel.Y + 5;
            int testResultChannelLine = (int)channelLabel.Y + 15;
            int portLine = (int)portLabel.Y + 15;
            int powerLine = (int)readingLabel.Y + 15;
            int lossLine = (int)lossLabel.Y + 15;
        #endregion
            for (int i = 0; i < mpo_test_result.loss.Length; i++)
            {
                // Example: with ChannelsUnderTest = 0x5, the first and third drawn rows (mask 1
                // and 4) count as selected and the second (mask 2) does not.
                short isChannelSelected = Convert.ToInt16(mpo_test_result.MpoTestInfo.ChannelsUnderTest & loopCount);
                // Entries mapped to 0xF are skipped entirely. They take no row and do not advance
                // the bit mask, so the mask follows drawn rows rather than the index i.
                if (mpo_test_result.ConnectionMap[i] != 0xF)
                {

                    isChannelSelected = Convert.ToInt16(mpo_test_result.MpoTestInfo.ChannelsUnderTest & loopCount);
                    if (isChannelSelected > 0)
                    {
                        // Negative margin paints the row red and positive margin paints it green.
                        // A margin of exactly zero leaves whichever brush the previous row used,
                        // which is black for the first row.
                        if (mpo_test_result.margin[i] < 0)
                        {
                            blackBrush = FailBrush;
                        }
                        else if (mpo_test_result.margin[i] > 0)
                        {

                            blackBrush = PassBrush;
                        }
                    }
                    else
                    {
                        blackBrush = lostChannelBrush;
                    }
                    // The shift goes through int and back to short. The mask moves only after the
                    // row's selection has been decided.
                    loopCount = Convert.ToInt16(loopCount << 1);

                    // The channel number is 1-based, taken from the array index.
                    gfx.DrawString(string.Format("{0}", i + 1), normalFont, blackBrush, channelLabel.X, testResultChannelLine);
                    // Port numbers are stored 0-based and printed as value + 1, so a stored 3
                    // appears as 4. A stored 14 would print as 15 (0xF), so it is shown as "-"
                    // instead.
                    if ((mpo_test_result.ConnectionMap[i] + 1) == 0xF)
                    {
                        gfx.DrawString(string.Format("{0}", "-"), normalFont, blackBrush, portLabel.X, portLine);

                    }
                    else
                    {

                        gfx.DrawString(string.Format("{0}", mpo_test_result.ConnectionMap[i] + 1), normalFont, blackBrush, portLabel.X, portLine);
                    }
                    // Power and loss are stored in hundredths of a dB. For example, -1234 becomes
                    // -12.34 after dividing by 100 and formatting to two decimals.
                    gfx.DrawString(string.Format("{0:0.00}", mpo_test_result.power[i] / 100f), normalFont, blackBrush, readingLabel.X, powerLine);
                    gfx.DrawString(string.Format("{0:0.00}", mpo_test_result.loss[i] / 100f), normalFont, blackBrush, lossLabel.X, lossLine);
                    VLine_Start = new Point(rect_loc_x, VLineYPoint);
                    VLine_End = new Point(width, VLineYPoint);

                    // This separator is drawn at the row's top, before its y is advanced. The line
                    // after the loop then closes the bottom of the last row.
                    gfx.DrawLine(HLinePen, VLine_Start, VLine_End);

                    testResultChannelLine = testResultChannelLine + 15;
                    portLine = portLine + 15;
                    powerLine = powerLine + 15;
                    lossLine = lossLine + 15;

                    VLineYPoint = VLineYPoint + 15;

                }
            }
            VLine_Start = new Point(rect_loc_x, VLineYPoint);
            VLine_End = new Point(width, VLineYPoint);
            gfx.DrawLine(HLinePen, VLine_Start, VLine_End);
            // Vertical column dividers sit 15 points left of each column's text. They run from the
            // top rule down to 10 points above where a next row would start, which ends them at
            // the final separator.
            VLine_Start = new Point((int)portLabel.X - 15, (int)portLabel.Y - 13);
            VLine_End = new Point((int)portLabel.X - 15, portLine - 10);
            gfx.DrawLine(HLinePen, VLine_Start, VLine_End);
            VLine_Start = new Point((int)readingLabel.X - 15, (int)readingLabel.Y - 13);
            VLine_End = new Point((int)readingLabel.X - 15, powerLine - 10);
            gfx.DrawLine(HLinePen, VLine_Start, VLine_End);
            VLine_Start = new Point((int)lossLabel.X - 15, (int)lossLabel.Y - 13);
            VLine_End = new Point((int)lossLabel.X - 15, lossLine - 10);
            gfx.DrawLine(HLinePen, VLine_Start, VLine_End);
            // Disposing releases the page's graphics so the next section method can open its own
            // XGraphics on the same page.
            gfx.Dispose();
        }

        /// <summary>
        /// Draws the MPO footer block: the unselected-channel legend, the printed date and time,
        /// the signature label, and device and reporting software versions. It then hands the page
        /// border and numbering work to the shared footer routine.
        /// </summary>
        public void createFooter_mpo(PdfPage main_page, int loss_loc_x, int loss_loc_y, int width, int height, MpoTestResult mpo_test_result)
        {


            XSolidBrush openSolidBrus = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XFont footerFont = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XFont footerDescriptionFont = new XFont(font_type, 8, XFontStyle.Regular, font_options);
            XGraphics gfx = XGraphics.FromPdfPage(main_page);
            // The legend row sits 25 points below loss_loc_y, and the printed/signature row sits
            // 25 points below that. The software row is placed a further 15 points down.
            XRect selectedChannelMsgRect = new XRect(loss_loc_x + 10, loss_loc_y + 50, 50, 0);
            XRect selectedChannelLabel = new XRect(loss_loc_x + 10, loss_loc_y + 25, 50, 0);
            gfx.DrawString(string.Format(" *    " + GlobalStrings.TestResult_Unselected_Channels), footerFont, openSolidBrus, selectedChannelLabel);
            XRect printedLblString = new XRect(selectedChannelMsgRect.X, selectedChannelMsgRect.Y, selectedChannelMsgRect.Width, selectedChannelMsgRect.Height);
            gfx.DrawString(string.Format(GlobalStrings.Report_Printed + " : "), footerFont, openSolidBrus, printedLblString);
            // The date value starts right after the 50-point-wide label rectangle. It uses the
            // date and datetime fields of this report object rather than the current time.
            XRect printedStringRect = new XRect(printedLblString.X + printedLblString.Width, printedLblString.Y, printedLblString.Width, printedLblString.Height);
            gfx.DrawString(string.Format("{0} {1}", date, datetime), footerFont, openSolidBrus, printedStringRect);
            // Signature and reporting-software labels share a second column 400 points to the
            // right of the first.
            XRect signatureLabel = new XRect(selectedChannelMsgRect.X + 400, selectedChannelMsgRect.Y, selectedChannelMsgRect.Width, selectedChannelMsgRect.Height);
            gfx.DrawString(string.Format(GlobalStrings.Report_Signature + " : "), footerFont, openSolidBrus, signatureLabel);
            // The rectangles have zero height, so this rule lies 4 points below the printed row's
            // y position.
            Point VLine_Start = new Point(loss_loc_x, (int)(printedStringRect.Y + printedStringRect.Height + 4));
            Point VLine_End = new Point(width, (int)(printedStringRect.Y + printedStringRect.Height + 4));
            XColor penColor = XColor.FromArgb(0, 0, 0);
            XPen vLinePen = new XPen(penColor, 1);
            gfx.DrawLine(vLinePen, VLine_Start, VLine_End);

            XRect deviceSwLabel = new XRect(selectedChannelMsgRect.X, selectedChannelMsgRect.Y + 15, selectedChannelMsgRect.Width, selectedChannelMsgRect.Height);
            gfx.DrawString(string.Format("{0} : ", GlobalStrings.Report_Device_Software), footerFont, openSolidBrus, deviceSwLabel);
            string localSoftVer = mpo_test_result.MpoTestInfo.commonMPOInfo.localsoftver.ToString();
            // Skips 50 points past the label width to leave room for the localized device-software
            // label text.
            XRect deviceSoftVersionString = new XRect(deviceSwLabel.X + deviceSwLabel.Width + 50, deviceSwLabel.Y, deviceSwLabel.Width, deviceSwLabel.Height);
            gfx.DrawString(localSoftVer, footerFont, openSolidBrus, deviceSoftVersionString);
            XRect reportDevSw = new XRect(deviceSwLabel.X + 400, deviceSwLabel.Y, deviceSwLabel.Width, deviceSwLabel.Height);
            gfx.DrawString(string.Format("{0} : ", GlobalStrings.Report_Reporting_Software), footerFont, openSolidBrus, reportDevSw);
            XRect reportSwVersion = new XRect(reportDevSw.X + 130, reportDevSw.Y, reportDevSw.Width, reportDevSw.Height);
            gfx.DrawString(string.Format(Properties.Settings.Default.eXportVer), footerFont, openSolidBrus, reportSwVersion);
            VLine_Start = new Point((int)deviceSwLabel.X - 10, (int)(deviceSwLabel.Y + 5));
            VLine_End = new Point(width, (int)(deviceSwLabel.Y + 5));
            gfx.DrawLine(vLinePen, VLine_Start, VLine_End);
            //vertical line        
            Point ptTopRight = new Point(width, 10);

            Point ptBottomRight = new Point(width, (int)deviceSwLabel.Y + 5);

            Point ptTopLeft = new Point(10, 10);
            Point ptBottomLeft = new Point(10, (int)deviceSwLabel.Y + 5);

            // Page-number anchor 50 points from the right edge and 5 points above the bottom of
            // the page.
            XRect pageNoRect = new XRect((int)(main_page.Width - 50), main_page.Height - 5, 0, 0);
            footerDescriptionFont = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            // Bundles the open graphics context, page, vendor name, current page number, font,
            // brush and border geometry for PDFReportCommon. That routine draws with this gfx, so
            // it must finish before the Dispose below.
            FooterPageAndTextOrImageSectionInfo footerInfo = new FooterPageAndTextOrImageSectionInfo();
            footerInfo.XGfx = gfx;
            footerInfo.PdfMainPage = main_page;
            footerInfo.VendorName = Properties.Settings.Default.VendorName;
            footerInfo.PageNo = page_no;
            footerInfo.XNormalFont = footerDescriptionFont;
            footerInfo.XFontBrush = openSolidBrus;
            footerInfo.RectPageId = pageNoRect;
            footerInfo.Vpen = vLinePen;
            footerInfo.VLineStart1 = ptTopLeft;
            footerInfo.VlineEnd1 = ptBottomLeft;
            footerInfo.VLineStart2 = ptTopRight;
            footerInfo.VLineEnd2 = ptBottomRight;
            footerInfo.RectLocX = 10;
            footerInfo.EllpRadius = 7;
            IPdfReportCommonMethod pdfDetailCommon = new PDFReportCommon();
            pdfDetailCommon.CreateFooterPageAndTextOrImageSection(footerInfo);
            gfx.Dispose();
        }

        /// <summary>
        /// Builds one OTDR report page. It updates the page counters, adds an A4 portrait page, and
        /// draws the sections in order: header at y 10 (140 high), detail and content sharing the
        /// band at y 150 (110 high), events at y 260, and footer 30 points above the page bottom.
        /// </summary>
        public void createOTDRTestReport(OTDRData otdr_test_result)
        {
            // pagination_no always advances. page_no takes that value only while it is still 0,
            // and after that it just increments, so both counters must persist across pages of the
            // same document.
            pagination_no++;
            if (page_no == 0)
                page_no = pagination_no;
            else
                page_no++;

            PdfPage mainPage = main_document.AddPage();
            XSize pageSize = PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.A4);
            mainPage.Height = pageSize.Height;
            mainPage.Width = pageSize.Width;
            mainPage.Orientation = PdfSharp.PageOrientation.Portrait;
            // Usable width is the page width minus 10 points, which is 585 on A4. Every section
            // draws its lines out to this x.
            int width = (int)(mainPage.Width.Point - 10);
            int headerHeight = 140;
            int header_yaxis = 7;
            createHeader_otdr(mainPage, 10, 10, width, headerHeight, header_yaxis, otdr_test_result);

            int loc_x = 10;
            int loc_y = headerHeight + 10;
            int detail_height = 110;
            createDetail_otdr(mainPage, loc_x, loc_y, width, detail_height, otdr_test_result);
            // Detail and content receive identical origin and height, so both draw into the same
            // band of the page.
            createContent_otdr(mainPage, loc_x, loc_y, width, detail_height, otdr_test_result);

            int otdr_loc_x = loc_x;
            int otdr_loc_y = loc_y + detail_height;
            int otdr_height = 100;
            createEvent_otdr(mainPage, otdr_loc_x, otdr_loc_y, width, otdr_height, otdr_test_result);

            int loss_loc_x = otdr_loc_x;
            int loss_loc_y = (int)mainPage.Height - 30;
            int loss_height = 15;
            createFooter_otdr(mainPage, loss_loc_x, loss_loc_y, width, loss_height, otdr_test_result);
        }


        /// <summary>
        /// Draws the OTDR page header. It frames the section between two full-width rules, prints a
        /// column of labelled test parameters, shows a pass/fail badge at the top right, and draws
        /// the company logo and name at the top left.
        /// </summary>
        public void createHeader_otdr(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, int ellp_radius, OTDRData otdr_test_result)
        {
            XFont headerFont = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            XFont normalFont = new XFont(font_type, 8, XFontStyle.Regular, font_options);
            XSolidBrush blackBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush blueBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DarkBlue));

            XStringFormat rightStringFormat = new XStringFormat();
            // The variable names do not match their alignments: rightStringFormat centres the
            // title, and centerStringFormat right-aligns (Far) the pass/fail text.
            rightStringFormat.Alignment = XStringAlignment.Center;

            XStringFormat centerStringFormat = new XStringFormat();
            centerStringFormat.Alignment = XStringAlignment.Far;
            ResultType passFail;
            XRect headerRect = new XRect(rect_loc_x, rect_loc_y, width - 10, height);
            // ellp_radius is used as the inset from the header corner. With rect_loc_x =
            // rect_loc_y = 10 and radius 7, the logo starts at (17, 17).
            Size ellpSize = new Size(ellp_radius, ellp_radius);
            XRect companyLogoRect = new XRect(headerRect.X + ellpSize.Width, headerRect.Y + ellpSize.Height, 20, 20);
            XRect companyNameRect = new XRect(companyLogoRect.X + companyLogoRect.Width, companyLogoRect.Y + companyLogoRect.Height / 2, 50, 0);
            // The badge is positioned from the header width (width - 10), so it sits near the
            // right edge. Its caption sits 45 points lower, just under the 40-point image.
            XRect failImgRect = new XRect(headerRect.Width - 35, headerRect.Y + 5, 40, 40);
            XRect passFailStringRect = new XRect(failImgRect.X - 1, failImgRect.Y + 45, 40, 0);
            XRect testResultLblRectPoint = new XRect(companyNameRect.X + companyNameRect.Width + 190, companyNameRect.Y + companyNameRect.Height - 10, 50, 0);
            int rectHeight = 12;
            int portVLineStart = 250;
            int vlineXOffset = 100;
            // Label rows stack 12 points apart because every rectangle has zero height. With the
            // defaults, date/time is at y 59, cable 71, fiber 83, a blank spacer row 95,
            // wavelength 107, origin 119, end 131 and operator 143.
            XRect dateTimeRect = new XRect(companyLogoRect.X, companyLogoRect.Y + companyLogoRect.Height + rectHeight + 10, portVLineStart, 0);
            XRect cableNameRect = new XRect(dateTimeRect.X, dateTimeRect.Y + dateTimeRect.Height + rectHeight, portVLineStart, 0);
            XRect fiberNameRect = new XRect(cableNameRect.X, cableNameRect.Y + cableNameRect.Height + rectHeight, portVLineStart, 0);
            XRect spacerRect = new XRect(fiberNameRect.X, fiberNameRect.Y + fiberNameRect.Height + rectHeight, portVLineStart, 0);
            XRect wavelengthRect = new XRect(spacerRect.X, spacerRect.Y + spacerRect.Height + rectHeight, portVLineStart, 0);
            XRect OriginRect = new XRect(wavelengthRect.X, wavelengthRect.Y + wavelengthRect.Height + rectHeight, portVLineStart, 0);
            XRect EndRect = new XRect(OriginRect.X, OriginRect.Y + OriginRect.Height + rectHeight, portVLineStart, 0);
            XRect OperatorRect = new XRect(EndRect.X, EndRect.Y + EndRect.Height + rectHeight, portVLineStart, 0);

            // Values are printed 100 points to the right of their labels. The spacer row has no
            // value.
            XRect dateRect = new XRect(dateTimeRect.X + vlineXOffset, dateTimeRect.Y, portVLineStart, 0);
            XRect cablerNameRect = new XRect(cableNameRect.X + vlineXOffset, cableNameRect.Y, portVLineStart, 0);
            XRect fiberRect = new XRect(fiberNameRect.X + vlineXOffset, fiberNameRect.Y, portVLineStart, 0);
            XRect wavelengthValueRect = new XRect(wavelengthRect.X + vlineXOffset, wavelengthRect.Y, portVLineStart, 0);
            XRect originvalueRect = new XRect(OriginRect.X + vlineXOffset, OriginRect.Y, portVLineStart, 0);
            XRect EndValueRect = new XRect(OriginRect.X + vlineXOffset, EndRect.Y, portVLineStart, 0);
            XRect OperatorNameRect = new XRect(OperatorRect.X + vlineXOffset, OperatorRect.Y, portVLineStart, 0);
            Point HLine_Start = new Point(rect_loc_x, rect_loc_y);
            Point HLine_End = new Point(width, rect_loc_y);
            XColor paleVioletRed1 = XColor.FromArgb(0, 0, 0);
            XPen pen1 = new XPen(paleVioletRed1, 1);
            XGraphics gfx = XGraphics.FromPdfPage(main_page);
            gfx.DrawLine(pen1, HLine_Start, HLine_End);

            // The bottom rule lies at rect_loc_y + height, so with the defaults it is at y 150,
            // where the detail section begins.
            Point HLine1_Start = new Point(rect_loc_x, rect_loc_y + height);
            Point HLine1_End = new Point(width, rect_loc_y + height);
            XColor paleVioletRed3 = XColor.FromArgb(0, 0, 0);
            XPen pen1_3 = new XPen(paleVioletRed3, 1);
            gfx.DrawLine(pen1_3, HLine1_Start, HLine1_End);
            #region Genral Info
            gfx.DrawString(string.Format(GlobalStrings.Report_OTDR_Title), headerFont, blackBrush, testResultLblRectPoint, rightStringFormat);
            gfx.DrawString(string.Format("{0} :", GlobalStrings.Report_Date_Time), normalFont, blackBrush, dateTimeRect);
            gfx.DrawString(string.Format("{0} :", GlobalStrings.TestResult_Cable_Name), normalFont, blackBrush, cableNameRect);
            gfx.DrawString(string.Format("{0} :", GlobalStrings.TestResult_Fiber_Name), normalFont, blackBrush, fiberNameRect);
            gfx.DrawString(string.Format("{0} (nm):", GlobalStrings.TestResult_Wavelength), normalFont, blackBrush, wavelengthRect);
            gfx.DrawString(string.Format("{0} :", GlobalStrings.TestResult_Origin), normalFont, blackBrush, OriginRect);
            gfx.DrawString(string.Format("{0} :", GlobalStrings.TestResult_End), normalFont, blackBrush, EndRect);
            gfx.DrawString(string.Format("{0} :", GlobalStrings.TestResult_Operator), normalFont, blackBrush, OperatorRect);

            // The date shown is the time of rendering, formatted with the current culture, not a
            // time stored in the test data.
            gfx.DrawString(string.Format("{0}", System.DateTime.Now), normalFont, blackBrush, dateRect);
            gfx.DrawString(string.Format("{0}", otdr_test_result.gen_params_block.cable_id), normalFont, blackBrush, cablerNameRect);
            gfx.DrawString(string.Format("{0}", otdr_test_result.gen_params_block.fiber_id), normalFont, blackBrush, fiberRect);
            gfx.DrawString(string.Format("{0}", string.Format("{0}", otdr_test_result.gen_params_block.nominal_wavelength)), normalFont, blackBrush, wavelengthValueRect);
            gfx.DrawString(string.Format("{0}", otdr_test_result.gen_params_block.originating_location), normalFont, blackBrush, originvalueRect);
            gfx.DrawString(string.Format("{0}", otdr_test_result.gen_params_block.terminating_location), normalFont, blackBrush, EndValueRect);
            gfx.DrawString(string.Format("{0}", otdr_test_result.gen_params_block.operator_name), normalFont, blackBrush, OperatorNameRect);
            #endregion


            #region Conditions
            // The overall verdict comes from the post-processing module. Each known ResultType
            // gets its own badge image and localized caption, and any other value leaves the badge
            // area empty.
            passFail = OTDRPostProcessing.getEVTARAPassFail(otdr_test_result);
            if (passFail == ResultType.PASS)
            {
                gfx.DrawImage(Properties.Resources.pass_report, failImgRect);
                gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Pass), headerFont, blackBrush, passFailStringRect, centerStringFormat);
            }
            else if (passFail == ResultType.FAIL)
            {

                gfx.DrawImage(Properties.Resources.fail_report, failImgRect);
                gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Fail), headerFont, blackBrush, passFailStringRect, centerStringFormat);
            }
            else if (passFail == ResultType.MFAI)
            {

                gfx.DrawImage(Properties.Resources.star_fail_report, failImgRect);
                gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Star_Fail), headerFont, blackBrush, passFailStringRect, centerStringFormat);
            }
            else if (passFail == ResultType.MPAS)
            {

                gfx.DrawImage(Properties.Resources.star_pass_report, failImgRect);
                gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Star_Pass), headerFont, blackBrush, passFailStringRect, centerStringFormat);
            }
            else if (passFail == ResultType.INFO)
            {

                gfx.DrawImage(Properties.Resources.info_report, failImgRect);
                gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Info), headerFont, blackBrush, passFailStringRect, centerStringFormat);
            }


            //drawing logo
            Image logoImg;
            // With no stored logo, companyLogoRect keeps its default 20x20 size, and the company
            // name is still placed beside that space.
            if (Properties.Settings.Default.CompanyLogo != null)
            {
                logoImg = CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Properties.Settings.Default.CompanyLogo.ToArray()));
                // Near-square or tall logos (width/height below 1.2) are fitted into a 32x32
                // frame, and wider ones into 128x32. For example, a 200x100 logo has a ratio of
                // 2.0 and uses the wide frame. Both dimensions are divided by the same returned
                // factor, which keeps the aspect ratio.
                if (((float)logoImg.Width / logoImg.Height) < 1.2)
                {
                    double scale = getScalingFactorInFrame(logoImg.Width, logoImg.Height, 32, 32);
                    companyLogoRect = new XRect(headerRect.X + ellpSize.Width, headerRect.Y + ellpSize.Height, logoImg.Width / scale, logoImg.Height / scale);
                }
                else
                {
                    double scale = getScalingFactorInFrame(logoImg.Width, logoImg.Height, 128, 32);
                    companyLogoRect = new XRect(headerRect.X + ellpSize.Width, headerRect.Y + ellpSize.Height, logoImg.Width / scale, logoImg.Height / scale);
                }

                gfx.DrawImage(logoImg, companyLogoRect);

            }
            // Recomputed after the logo is sized so the company name starts at the logo's right
            // edge, level with its vertical middle.
            companyNameRect = new XRect(companyLogoRect.X + companyLogoRect.Width, companyLogoRect.Y + companyLogoRect.Height / 2, 50, 0);
            gfx.DrawString(Properties.Settings.Default.CompanyName, normalFont, blueBrush, companyNameRect);
            #endregion
            // Releases the page's graphics so createDetail_otdr and the later sections can each
            // open their own.
            gfx.Dispose();
        }
    }
}
