/*
 * Draws two parts of a PDF detail report with PdfSharp: the inspection-probe zone table with its
 * two magnification images, and a CM600 report page with its header. createCM600TestReport
 * advances the page counters, adds an A4 portrait page to main_document, then calls
 * createHeader_cm600, createDetail_cm600 and createFooter_cm600 one after another, with each block
 * placed below the previous one. createDetail_ip and createHeader_cm600 each open their own
 * XGraphics on the page they are given and dispose it before returning. The fonts come from
 * font_type and font_options, and the page counters pagination_no and page_no are state that the
 * class shares across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PdfSharp.Pdf;
using eXport.APIs.ReportModule;
using eXport.APIs.PostProcessingModule;
using static eXport.Structure.InspectionProbeStructure;
using PdfSharp.Drawing;
using System.Drawing;
using System.Windows.Forms;
using eXport.GUIs.Main;
using static eXport.Structure.CM600Structure;
using eXport.Localization;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    partial class PDFDetailReport
    {
        /// <summary>
        /// Draws the zone/result table, then two images below it with a rule under them and a
        /// divider between them. The width argument is used as the right-hand x coordinate of every
        /// horizontal rule, not as an extent. The zone array must hold at least numZone entries, or
        /// the loop indexes past its end.
        /// </summary>
        public void createDetail_ip(PdfPage main_page, int detail_loc_x, int detail_loc_y, int width, int height, InspectionProbeTestResult ip_test_result)
        {
            // INITIALISE DETAIL FORMAT
            XFont header_font = new XFont(font_type, 10, XFontStyle.Bold, font_options);
            // Headings use 10 pt bold and the table rows and image captions use 8 pt regular.
            XFont regular_font = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            XSolidBrush black_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush red_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));

            const int FOOTER_HEIGHT = 14;
            int width_gap = 250;

            XRect detail_unit_column_1, detail_unit_column_2;
            // Column 1 starts 8 points right of and 15 below the origin, and column 2 sits 100
            // points to its right. The zero-height rectangles serve only as anchor points for the
            // text.
            detail_unit_column_1 = new XRect(detail_loc_x + 8, detail_loc_y + 15, width_gap, 0);
            detail_unit_column_2 = new XRect(detail_unit_column_1.X + 100, detail_unit_column_1.Y, width_gap, 0);


            Point p = new Point(detail_loc_x, detail_loc_y);
            Point p1 = new Point(width, detail_loc_y);
            Point p2 = new Point(width, detail_loc_y);
            Point p3 = new Point(width, (int)main_page.Height.Point - FOOTER_HEIGHT);
            Point p4 = new Point(detail_loc_x, detail_loc_y);
            Point p5 = new Point(detail_loc_x, (int)main_page.Height.Point - FOOTER_HEIGHT);
            XColor blackPenSilver = XColor.FromArgb(0, 0, 0);
            // pen1 is a 0.2 pt hairline for the row separators, and pen2 is a 1 pt line for the
            // closing rules.
            XPen pen1 = new XPen(blackPenSilver, 0.2);
            XPen pen2 = new XPen(blackPenSilver, 1);

            int number_zones = ip_test_result.numZone;
            String zones, results;
            // zone_ystep is the row pitch, and ystep puts each separator 2 points below its row's
            // Y. For example, with detail_loc_y = 100 the header row sits at 115 with its rule at
            // 117, and the first zone row sits at 125 with its rule at 127.
            int ystep = 2;
            int zone_ystep = 10;

            XRect detail_unit_column_1_string, detail_unit_column_2_string;
            // The header rectangles take Y from column 2, which is the same Y as column 1.
            detail_unit_column_1_string = new XRect(detail_unit_column_1.X, detail_unit_column_2.Y, width_gap, 0);
            detail_unit_column_2_string = new XRect(detail_unit_column_2.X, detail_unit_column_2.Y, width_gap, 0);

            XGraphics gfx = XGraphics.FromPdfPage(main_page);
            gfx.DrawString(String.Format(GlobalStrings.TestResult_Zone), header_font, black_brush, detail_unit_column_1_string);
            gfx.DrawString(String.Format(GlobalStrings.TestResult_Result), header_font, black_brush, detail_unit_column_2_string);

            p = new Point(detail_loc_x, (int)detail_unit_column_1_string.Y + ystep);
            p1 = new Point(width, (int)detail_unit_column_1_string.Y + ystep);
            gfx.DrawLine(pen1, p, p1);

            XRect detail_unit_column_1_string_zone, detail_unit_column_2_string_zone;
            // The zone rectangles start on the header row. Each iteration moves them down by
            // zone_ystep before drawing, so the first zone lands one row below the header.
            detail_unit_column_1_string_zone = new XRect(detail_unit_column_1.X, detail_unit_column_2.Y, width_gap, 0);
            detail_unit_column_2_string_zone = new XRect(detail_unit_column_2.X, detail_unit_column_2.Y, width_gap, 0);

            for (int num_zone = 0; num_zone < number_zones; num_zone++)
            {
                // The name and result bytes are decoded as UTF-8, with trailing NUL padding
                // removed. A null array becomes an empty string instead of throwing.
                zones = System.Text.Encoding.UTF8.GetString(ip_test_result.zone[num_zone].name ?? new byte[0]).TrimEnd('\0');
                results = System.Text.Encoding.UTF8.GetString(ip_test_result.zone[num_zone].result ?? new byte[0]).TrimEnd('\0');
                detail_unit_column_1_string_zone = new XRect(detail_unit_column_1_string_zone.X, detail_unit_column_1_string_zone.Y + zone_ystep, width_gap, 0);
                detail_unit_column_2_string_zone = new XRect(detail_unit_column_2_string_zone.X, detail_unit_column_2_string_zone.Y + zone_ystep, width_gap, 0);
                gfx.DrawString(String.Format(zones), regular_font, black_brush, detail_unit_column_1_string_zone);
                
                // The test is a case-sensitive substring match. Any result not containing "PASS",
                // including an empty one, is drawn in red.
                if (results.Contains("PASS"))
                {
                    gfx.DrawString(String.Format(results), regular_font, black_brush, detail_unit_column_2_string_zone);
                }
                else
                {
                    gfx.DrawString(String.Format(results), regular_font, red_brush, detail_unit_column_2_string_zone);
                }

                // p and p1 are overwritten on every row, so after the loop they hold the last
                // row's separator.
                p = new Point(detail_loc_x, (int)detail_unit_column_1_string_zone.Y + ystep);
                p1 = new Point(width, (int)detail_unit_column_1_string_zone.Y + ystep);
                gfx.DrawLine(pen1, p, p1);
            }

            // Redraws the last separator with the 1 pt pen to close the table. When numZone is 0,
            // p and p1 still hold the header underline, so that line is the one thickened.
            gfx.DrawLine(pen2, p, p1);


            // INITIALISE DETAIL FORMAT
            XRect low_mag_texter, high_mag_texter;
            // The captions sit 12 points below the last zone row. The low caption is 80 points
            // into column 1, and the high caption is 320 points further right.
            low_mag_texter = new XRect(detail_unit_column_1.X + 80, detail_unit_column_1_string_zone.Y + 12, width_gap, 0);
            high_mag_texter = new XRect(low_mag_texter.X + 320, low_mag_texter.Y, width_gap, 0);

            gfx.DrawString(String.Format(GlobalStrings.TestResult_Low_Magnification), regular_font, black_brush, low_mag_texter);
            gfx.DrawString(String.Format(GlobalStrings.TestResult_High_Magnification), regular_font, black_brush, high_mag_texter);

            XRect low_mag_img, high_mag_img;
            // Both image frames are 250 x 188 and start 15 points below the last zone row. The
            // high frame starts 300 points right of the low one: 250 of width plus a 50-point gap.
            low_mag_img = new XRect(detail_unit_column_1_string.X, detail_unit_column_1_string_zone.Y + 15, 250, 188);
            high_mag_img = new XRect(low_mag_img.X + low_mag_img.Width + 50, detail_unit_column_1_string_zone.Y + 15, 250, 188);

            System.Drawing.Image imgL, imgH;

            // A non-empty report selects the featured path, which overlays the parsed particle
            // report on each capture. Otherwise plain grayscale images are drawn.
            if (ip_test_result.sizeReport > 0) //Featured version
            {
                // The report is parsed once and the same dictionary is passed to both image
                // builds.
                Dictionary<int, IPPostProcessing.Particles> report = IPPostProcessing.getIPReportXML(ip_test_result.report.data);

                // The capture with more nm per pixel fills the low-magnification slot. For
                // example, with NMPerPixelH = 400 and NMPerPixelL = 200, imgL is built from the H
                // set and imgH from the L set. When the two values are equal, both slots use the L
                // set.
                if (ip_test_result.NMPerPixelH > ip_test_result.NMPerPixelL)
                {
                    // The image bytes follow the nm-per-pixel comparison, and the centre, width,
                    // height and feature size come from the same set. All of them must
                    // describe the same capture if the overlay is to line up.
                    imgL = IPPostProcessing.getIPFeaturedImage(report, ip_test_result.imageH.data, ip_test_result.featuremaphigh.data, ip_test_result.claddingDiam, ip_test_result.coreDiam, ip_test_result.centerXH, ip_test_result.centerYH, ip_test_result.NMPerPixelH, ip_test_result.widthH, ip_test_result.heightH, ip_test_result.sizeFeatureH, ip_test_result.zone);
                }
                else
                {
                    // The L-set image uses the low feature map together with the L centre, scale,
                    // size and feature size.
                    imgL = IPPostProcessing.getIPFeaturedImage(report, ip_test_result.imageL.data, ip_test_result.featuremaplow.data, ip_test_result.claddingDiam, ip_test_result.coreDiam, ip_test_result.centerXL, ip_test_result.centerYL, ip_test_result.NMPerPixelL, ip_test_result.widthL, ip_test_result.heightL, ip_test_result.sizeFeatureL, ip_test_result.zone);
                }

                // This is the mirror test: the capture with fewer nm per pixel fills the
                // high-magnification slot. Equal values fall to the else branch and reuse imageL.
                // The centre, size and feature-map arguments come from the same set as the image.
                if (ip_test_result.NMPerPixelH < ip_test_result.NMPerPixelL)
                {
                    imgH = IPPostProcessing.getIPFeaturedImage(report, ip_test_result.imageH.data, ip_test_result.featuremaphigh.data, ip_test_result.claddingDiam, ip_test_result.coreDiam, ip_test_result.centerXH, ip_test_result.centerYH, ip_test_result.NMPerPixelH, ip_test_result.widthH, ip_test_result.heightH, ip_test_result.sizeFeatureH, ip_test_result.zone);
                }
                else
                {
                    imgH = IPPostProcessing.getIPFeaturedImage(report, ip_test_result.imageL.data, ip_test_result.featuremaplow.data, ip_test_result.claddingDiam, ip_test_result.coreDiam, ip_test_result.centerXL, ip_test_result.centerYL, ip_test_result.NMPerPixelL, ip_test_result.widthL, ip_test_result.heightL, ip_test_result.sizeFeatureL, ip_test_result.zone);
                }


            }
            else //Regular version
            {
                // autofit is set only for the exact tester type "OLTS85" or any type containing
                // "MPOLP". testerType must be non-null: when the equality test fails, IndexOf is
                // called on it.
                Boolean autofit = false;

                if ((ip_test_result.autotest_info_common.testerType == "OLTS85") || (ip_test_result.autotest_info_common.testerType.IndexOf("MPOLP") >= 0))
                {
                    autofit = true;
                }


                // The slot rule is the same as on the featured path, but only the raw image bytes
                // and their size are passed.
                if (ip_test_result.NMPerPixelH > ip_test_result.NMPerPixelL)
                {
                    imgL = IPPostProcessing.getIPGrayscaleImage(ip_test_result.imageH.data, ip_test_result.widthH, ip_test_result.heightH, autofit);
                }
                else
                {
                    imgL = IPPostProcessing.getIPGrayscaleImage(ip_test_result.imageL.data, ip_test_result.widthL, ip_test_result.heightL, autofit);
                }

                if (ip_test_result.NMPerPixelH < ip_test_result.NMPerPixelL)
                {
                    imgH = IPPostProcessing.getIPGrayscaleImage(ip_test_result.imageH.data, ip_test_result.widthH, ip_test_result.heightH, autofit);
                }
                else
                {
                    imgH = IPPostProcessing.getIPGrayscaleImage(ip_test_result.imageL.data, ip_test_result.widthL, ip_test_result.heightL, autofit);
                }

            }

            // Each image is scaled into its 250 x 188 frame.
            gfx.DrawImage(imgL, low_mag_img);
            gfx.DrawImage(imgH, high_mag_img);
            // A 1 pt rule runs 10 points below the images, from detail_loc_x across to width.
            p = new Point(detail_loc_x, (int)(high_mag_img.Y + high_mag_img.Height + 10));
            p1 = new Point(width, (int)(high_mag_img.Y + high_mag_img.Height + 10));
            gfx.DrawLine(pen2, p, p1);
            // The vertical divider sits 25 points left of the high image. It runs from 12 points
            // above the images down to the rule under them, so it also separates the two captions.
            Point p6 = new Point((int)high_mag_img.X - 25, (int)high_mag_img.Y - 12);
            Point p7 = new Point((int)high_mag_img.X - 25, (int)(high_mag_img.Y + high_mag_img.Height + 10));
            gfx.DrawLine(pen2, p6, p7);
            // PdfSharp allows only one XGraphics per page at a time. Disposing here lets later
            // drawing calls open their own graphics on the same page.
            gfx.Dispose();
        }

        /// <summary>
        /// Builds one CM600 page. The header, detail and footer blocks use fixed offsets, so their
        /// vertical order depends on the constants below and not on how much content each block
        /// draws.
        /// </summary>
        public void createCM600TestReport(CM600TestResult cm600_test_result)
        {
            //INITIALISE REPORT
            pagination_no++;
            // A page_no of 0 marks the first page. It then takes the value of pagination_no, and
            // later calls advance it by one on their own. For example, starting from 0 and 0, the
            // first call gives 1 and 1 and the second gives 2 and 2.
            if (page_no == 0)
            {
                page_no = pagination_no;
            }
            else
            {
                page_no++;
            }
            PdfPage main_page = main_document.AddPage();

            XSize pageSize = new XSize();
            // The A4 size is converted to points and written to the new page, which is set to
            // portrait.
            pageSize = PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.A4);
            main_page.Height = pageSize.Height;
            main_page.Width = pageSize.Width;
            main_page.Orientation = PdfSharp.PageOrientation.Portrait;

            //INITIALISE CORE DETAIL FORMAT
            int detail_width = 585;
            int detail_height = 120;
            int roundness = 7;
            // The header is drawn at (10, 10), 585 wide and 120 high. roundness is passed as
            // ellp_radius, which becomes the logo's inset from the corner.
            createHeader_cm600(main_page, 10, 10, detail_width, detail_height, roundness, cm600_test_result);
            int rect_unit_x = 10;
            // The detail block starts at y = 130, directly below the header's 120-point height.
            int rect_unit_y = detail_height + 10;
            int rect_unit_height = 100;
            createDetail_cm600(main_page, rect_unit_x, rect_unit_y, detail_width, rect_unit_height, cm600_test_result);
            int footer_x = rect_unit_x;
            // The footer y is 130 + 100 + 200 = 430, which leaves a fixed 200-point band after the
            // detail block's nominal height.
            int footer_y = rect_unit_y + rect_unit_height + 200;
            int footer_height = 15;
            createFooter_cm600(main_page, footer_x, footer_y, detail_width, footer_height, cm600_test_result);
        }

        /// <summary>
        /// Draws the top and bottom rules, the report title, the cable name, the non-placeholder
        /// location rows, the status icon with its text, an optional company logo and the company
        /// name. All positions are derived from rect_loc_x and rect_loc_y. The worked numbers below
        /// use the call from createCM600TestReport: (10, 10), width 585, height 120, radius 7.
        /// </summary>
        public void createHeader_cm600(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, int ellp_radius, CM600TestResult cm600_test_result)
        {
            // INITIALISE DETAIL FORMAT
            XFont header_font = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            XFont regular_font = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            XSolidBrush black_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush blue_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DarkBlue));

            const int FOOTER_HEIGHT = 14;
            // core_rect is 575 wide. Only its X, Y and Width are used, to place the logo and the
            // status icon.
            XRect core_rect = new XRect(rect_loc_x, rect_loc_y, width - 10, height);
            Size ellp_size = new Size(ellp_radius, ellp_radius);

            // The default logo box is 20 x 20, inset by the radius, at (17, 17). title_pos starts
            // at its right edge and half its height: (37, 27).
            XRect syvivik_ellp = new XRect(core_rect.X + ellp_size.Width, core_rect.Y + ellp_size.Height, 20, 20);
            XRect title_pos = new XRect(syvivik_ellp.X + syvivik_ellp.Width, syvivik_ellp.Y + syvivik_ellp.Height / 2, 50, 0);
            // The status icon is a 40 x 40 box at x = 575 - 35 = 540, y = 15. Its text goes 45
            // points lower at y = 60 and is right-aligned within a 40-point box.
            XRect title_stat_pos = new XRect(core_rect.Width - 35, core_rect.Y + 5, 40, 40);
            XRect title_stat_text_pos = new XRect(title_stat_pos.X - 1, title_stat_pos.Y + 45, 40, 0);
            // The title is centred in a 50-wide box at x = 37 + 50 + 190 = 277 and y = 27 - 10 =
            // 17.
            XRect title_date_pos = new XRect(title_pos.X + title_pos.Width + 190, title_pos.Y + title_pos.Height - 10, 50, 0);

            // INITIALISE DETAIL FORMAT
            int width_gap = 12;
            int second_column_width = 250;
            int second_column_gap = 100;
            XRect detail_unit_column_1, detail_unit_column_2;
            // The cable row sits at y = 17 + 20 + 12 + 20 = 69, with its value 100 points to the
            // right.
            detail_unit_column_1 = new XRect(syvivik_ellp.X, syvivik_ellp.Y + syvivik_ellp.Height + width_gap + 20, second_column_width, 0);
            detail_unit_column_2 = new XRect(detail_unit_column_1.X + second_column_gap, detail_unit_column_1.Y, second_column_width, 0);

            XRect detail_unit_column_1string_colname1, detail_unit_column_1string_colname2, detail_unit_column_1string_colname3, detail_unit_column_1string_colname4, detail_unit_column_1string_colname5;
            XRect detail_unit_column_1string_colname1_PDF, detail_unit_column_1string_colname2_PDF, detail_unit_column_1string_colname3_PDF, detail_unit_column_1string_colname4_PDF, detail_unit_column_1string_colname5_PDF;

            // The first location row sits 20 points below the cable row, at y = 89.
            detail_unit_column_1string_colname1 = new XRect(detail_unit_column_1.X, detail_unit_column_1.Y + detail_unit_column_1.Height + 20, 50, 0);
            detail_unit_column_1string_colname2 = new XRect(detail_unit_column_1string_colname1.X, detail_unit_column_1string_colname1.Y + detail_unit_column_1string_colname1.Height, 50, 0);
            detail_unit_column_1string_colname3 = new XRect(detail_unit_column_1string_colname2.X, detail_unit_column_1string_colname2.Y + detail_unit_column_1string_colname2.Height, 50, 0);
            detail_unit_column_1string_colname4 = new XRect(detail_unit_column_1string_colname3.X, detail_unit_column_1string_colname3.Y + detail_unit_column_1string_colname3.Height, 50, 0);
            detail_unit_column_1string_colname5 = new XRect(detail_unit_column_1string_colname4.X, detail_unit_column_1string_colname4.Y + detail_unit_column_1string_colname4.Height + width_gap, 50, 0);

            // The _PDF rectangles hold the value column, 100 points right of each label.
            detail_unit_column_1string_colname1_PDF = new XRect(detail_unit_column_1string_colname1.X + second_column_gap, detail_unit_column_1string_colname1.Y, second_column_width, 0);
            detail_unit_column_1string_colname2_PDF = new XRect(detail_unit_column_1string_colname2.X + second_column_gap, detail_unit_column_1string_colname2.Y, second_column_width, 0);
            detail_unit_column_1string_colname3_PDF = new XRect(detail_unit_column_1string_colname3.X + second_column_gap, detail_unit_column_1string_colname3.Y, second_column_width, 0);
            detail_unit_column_1string_colname4_PDF = new XRect(detail_unit_column_1string_colname4.X + second_column_gap, detail_unit_column_1string_colname4.Y, 50, 0);
            detail_unit_column_1string_colname5_PDF = new XRect(detail_unit_column_1string_colname5.X + second_column_gap, detail_unit_column_1string_colname5.Y, 50, 0);

            Point p = new Point(rect_loc_x, rect_loc_y);
            Point p1 = new Point(width, rect_loc_y);
            XColor blackPenSilver = XColor.FromArgb(0, 0, 0);
            XPen pen1 = new XPen(blackPenSilver, 1);
            Point p2 = new Point(width, rect_loc_y);
            Point p3 = new Point(width, (int)main_page.Height.Point - FOOTER_HEIGHT);
            XColor blackPenSilver2 = XColor.FromArgb(0, 0, 0);
            XPen pen2 = new XPen(blackPenSilver, 1);
            Point p4 = new Point(rect_loc_x, rect_loc_y);
            Point p5 = new Point(rect_loc_x, (int)main_page.Height.Point - FOOTER_HEIGHT);
            XColor blackPenSilver3 = XColor.FromArgb(0, 0, 0);
            XPen pen3 = new XPen(blackPenSilver, 1);

            XStringFormat format = new XStringFormat();
            format.Alignment = XStringAlignment.Center;
            XStringFormat title_status_position = new XStringFormat();
            title_status_position.Alignment = XStringAlignment.Far;

            XGraphics gfx = XGraphics.FromPdfPage(main_page);
            // The top rule runs along rect_loc_y. The second rule sits height + 15 below it, at y
            // = 145 for the standard call.
            gfx.DrawLine(pen1, p, p1);
            Point p6 = new Point(rect_loc_x, rect_loc_y + height + 15);
            Point p7 = new Point(width, rect_loc_y + height + 15);
            XColor blackPenSilver4 = XColor.FromArgb(0, 0, 0);
            XPen pen4 = new XPen(blackPenSilver, 1);
            gfx.DrawLine(pen4, p6, p7);

            // The title is centred horizontally within its box.
            gfx.DrawString(String.Format(GlobalStrings.Report_CM600_Title), header_font, black_brush, title_date_pos, format);
            gfx.DrawString(String.Format("{0} :", GlobalStrings.Context_Cable_Label), regular_font, black_brush, detail_unit_column_1);
            gfx.DrawString(String.Format("{0}", cm600_test_result.CM600_file_type.File_Name), regular_font, black_brush, detail_unit_column_2);

            XRect detailstring_colname1, detailstring_colname1_PDF;
            XRect detailstring_colname2, detailstring_colname2_PDF;
            XRect detailstring_colname3, detailstring_colname3_PDF;
            XRect detailstring_colname4, detailstring_colname4_PDF;

            // The location fields cascade. A field whose text contains its "Unspecified-"
            // placeholder draws empty strings and hands its row on unchanged, so the next present
            // field takes that row. A present field draws its label and value and moves the next
            // row down by 12. For example, with building present the building row is at 89 and the
            // room goes to 101, but with building unspecified the room takes 89. Each field must
            // be non-null because Contains is called on it.
            if (cm600_test_result.autotest_info_common.building.Contains("Unspecified-Building"))
            {
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detail_unit_column_1string_colname1);
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detail_unit_column_1string_colname1_PDF);
                detailstring_colname1 = detail_unit_column_1string_colname1;
                detailstring_colname1_PDF = detail_unit_column_1string_colname1_PDF;
            }
            else
            {
                gfx.DrawString(String.Format("{0} :", GlobalStrings.Context_Building), regular_font, black_brush, detail_unit_column_1string_colname1);
                gfx.DrawString(String.Format("{0}", cm600_test_result.autotest_info_common.building), regular_font, black_brush, detail_unit_column_1string_colname1_PDF);
                detailstring_colname1 = new XRect(detail_unit_column_1string_colname1.X, detail_unit_column_1string_colname1.Y + detail_unit_column_1string_colname1.Height + width_gap, second_column_width, 0);
                detailstring_colname1_PDF = new XRect(detailstring_colname1.X + second_column_gap, detailstring_colname1.Y, second_column_width, 0);
            }

            // The room draws on the row left by the building step and computes the row that the
            // panel step will use.
            if (cm600_test_result.autotest_info_common.room.Contains("Unspecified-Room"))
            {
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detailstring_colname1);
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detailstring_colname1_PDF);
                detailstring_colname2 = detailstring_colname1;
                detailstring_colname2_PDF = detailstring_colname1_PDF;
            }
            else
            {
                detailstring_colname2 = new XRect(detailstring_colname1.X, detailstring_colname1.Y + detailstring_colname1.Height + width_gap, second_column_width, 0);
                detailstring_colname2_PDF = new XRect(detailstring_colname2.X + second_column_gap, detailstring_colname2.Y, second_column_width, 0);

                gfx.DrawString(String.Format("{0} :", GlobalStrings.Context_Room), regular_font, black_brush, detailstring_colname1);
                gfx.DrawString(String.Format("{0}", cm600_test_result.autotest_info_common.room), regular_font, black_brush, detailstring_colname1_PDF);

            }

            // The panel draws on the room's handed-on row, and the next position is prepared for
            // the floor.
            if (cm600_test_result.autotest_info_common.panel.Contains("Unspecified-Panel"))
            {
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detailstring_colname2_PDF);
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detailstring_colname2);
                detailstring_colname3 = detailstring_colname2;
                detailstring_colname3_PDF = detailstring_colname2_PDF;
            }
            else
            {
                detailstring_colname3 = new XRect(detailstring_colname2.X, detailstring_colname2.Y + detailstring_colname2.Height + width_gap, second_column_width, 0);
                detailstring_colname3_PDF = new XRect(detailstring_colname3.X + second_column_gap, detailstring_colname3.Y, second_column_width, 0);

                gfx.DrawString(String.Format("{0} :", GlobalStrings.Context_Panel), regular_font, black_brush, detailstring_colname2);
                gfx.DrawString(String.Format("{0}", cm600_test_result.autotest_info_common.panel), regular_font, black_brush, detailstring_colname2_PDF);

            }

            // The floor draws on the panel's handed-on row, and the next position is prepared for
            // the rack.
            if (cm600_test_result.autotest_info_common.floor.Contains("Unspecified-Floor"))
            {
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detailstring_colname3_PDF);
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detailstring_colname3);
                detailstring_colname4 = detailstring_colname3;
                detailstring_colname4_PDF = detailstring_colname3_PDF;
            }
            else
            {
                detailstring_colname4 = new XRect(detailstring_colname3.X, detailstring_colname3.Y + detailstring_colname3.Height + width_gap, second_column_width, 0);
                detailstring_colname4_PDF = new XRect(detailstring_colname4.X + second_column_gap, detailstring_colname4.Y, second_column_width, 0);

                gfx.DrawString(String.Format("{0} :", GlobalStrings.Context_Floor), regular_font, black_brush, detailstring_colname3);
                gfx.DrawString(String.Format("{0}", cm600_test_result.autotest_info_common.floor), regular_font, black_brush, detailstring_colname3_PDF);

            }

            // The rack is the last field, so no position is handed on.
            if (cm600_test_result.autotest_info_common.rack.Contains("Unspecified-Rack"))
            {
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detailstring_colname4);
                gfx.DrawString(String.Format("{0}", ""), regular_font, black_brush, detailstring_colname4_PDF);

            }
            else
            {
                gfx.DrawString(String.Format("{0} :", GlobalStrings.Context_Rack), regular_font, black_brush, detailstring_colname4);
                gfx.DrawString(String.Format("{0}", cm600_test_result.autotest_info_common.rack), regular_font, black_brush, detailstring_colname4_PDF);

            }

            // Each of the five result types has its own icon and text. MFAI and MPAS share the
            // star_fail_report icon and differ only in their text. Any other result value draws
            // neither icon nor text.
            if (cm600_test_result.overall_result == eXport.Structure.CommonStructure.ResultType.PASS)
            {
                gfx.DrawImage((System.Drawing.Image)Properties.Resources.pass_report, title_stat_pos);
                gfx.DrawString(String.Format("{0}", GlobalStrings.TestResult_Pass), header_font, black_brush, title_stat_text_pos, title_status_position);
            }
            else if (cm600_test_result.overall_result == eXport.Structure.CommonStructure.ResultType.FAIL)
            {
                gfx.DrawImage((System.Drawing.Image)Properties.Resources.fail_report, title_stat_pos);
                gfx.DrawString(String.Format("{0}", GlobalStrings.TestResult_Fail), header_font, black_brush, title_stat_text_pos, title_status_position);
            }
            else if (cm600_test_result.overall_result == eXport.Structure.CommonStructure.ResultType.MFAI)
            {
                gfx.DrawImage((System.Drawing.Image)Properties.Resources.star_fail_report, title_stat_pos);
                gfx.DrawString(String.Format("{0}", GlobalStrings.TestResult_Star_Fail), header_font, black_brush, title_stat_text_pos, title_status_position);
            }
            else if (cm600_test_result.overall_result == eXport.Structure.CommonStructure.ResultType.MPAS)
            {
                gfx.DrawImage((System.Drawing.Image)Properties.Resources.star_fail_report, title_stat_pos);
                gfx.DrawString(String.Format("{0}", GlobalStrings.TestResult_Star_Pass), header_font, black_brush, title_stat_text_pos, title_status_position);
            }
            else if (cm600_test_result.overall_result == eXport.Structure.CommonStructure.ResultType.INFO)
            {
                gfx.DrawImage((System.Drawing.Image)Properties.Resources.info_report, title_stat_pos);
                gfx.DrawString(String.Format("{0}", GlobalStrings.TestResult_Info), header_font, black_brush, title_stat_text_pos, title_status_position);
            }

            // When a logo is stored, it replaces the default 20 x 20 box, and the company name
            // later moves to follow the logo's size.
            if (Properties.Settings.Default.CompanyLogo != null)
            {
                System.Drawing.Image cp_logo;
                cp_logo = CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Properties.Settings.Default.CompanyLogo.ToArray()));
                // A logo less than 1.2 times as wide as it is tall is scaled against a 32 x 32
                // frame. Wider logos use a 128 x 32 frame. In both cases the logo's dimensions are
                // divided by the factor that getScalingFactorInFrame returns.
                if ((double)cp_logo.Width / cp_logo.Height < 1.2)
                {
                    double factor = getScalingFactorInFrame(cp_logo.Width, cp_logo.Height, 32, 32);
                    syvivik_ellp = new XRect(core_rect.X + ellp_size.Width, core_rect.Y + ellp_size.Height, cp_logo.Width / factor, cp_logo.Height / factor);
                }
                else
                {
                    double factor = getScalingFactorInFrame(cp_logo.Width, cp_logo.Height, 128, 32);
                    syvivik_ellp = new XRect(core_rect.X + ellp_size.Width, core_rect.Y + ellp_size.Height, cp_logo.Width / factor, cp_logo.Height / factor);
                }

                gfx.DrawImage((System.Drawing.Image)cp_logo, syvivik_ellp);
            }

            // title_pos is recomputed after the logo so the company name starts at the logo's
            // right edge, at half its height. Without a logo it stays at (37, 27).
            title_pos = new XRect(syvivik_ellp.X + syvivik_ellp.Width, syvivik_ellp.Y + syvivik_ellp.Height / 2, 50, 0);
            // The company name is drawn in dark blue from the saved settings.
            gfx.DrawString(Properties.Settings.Default.CompanyName, regular_font, blue_brush, title_pos);
            // Disposing releases the page's graphics so the detail and footer methods can open
            // their own.
            gfx.Dispose();
        }
    }
}
