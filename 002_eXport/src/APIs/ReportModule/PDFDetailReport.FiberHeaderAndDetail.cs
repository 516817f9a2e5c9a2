/*
 * Draws three sections of a PDF report page for one fiber tier-1 test result: a header, a
 * test-detail block and a power-meter limits block. Each section is positioned from a
 * caller-supplied top-left point, width and height, so a caller can stack them down the page by
 * passing increasing rect_loc_y values. Every method builds its fonts from the class's font_type
 * and font_options, opens its own XGraphics on the given page and disposes it before returning.
 * Layout is computed as chains of zero-height XRects: each row's Y is derived from the previous
 * row plus a fixed spacing, and a value column is offset a fixed distance to the right of its
 * label column. The header also hides location fields whose value contains "Unspecified", moving
 * the rows below them up, and picks a result badge and the company logo size at run time.
 */
using System;
using PdfSharp;
using System.Windows.Forms;
using System.Drawing;
using eXport.Localization;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using Microsoft.Win32;
using eXport.Structure;
using PdfSharp.Drawing.Layout;
using eXport.GUIs.Main;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    internal partial class PDFDetailReport
    {
        /// <summary>
        /// Draws the header band: top and bottom rules, the centered report title, the company logo
        /// and name, the site/cable rows, the optional location rows and the overall result badge.
        /// Location rows are laid out top to bottom, and each one decides where the next row goes,
        /// so their order cannot be changed without rewiring the position chain.
        /// </summary>
        public void createHeader_Fiber(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, int ellp_radius, FiberStructure.FiberTier1TestResult Fiber_test_result)
        {
            // The 14-point bold font is used for the title and the result text under the badge;
            // the 10-point regular font is used for every label and value row.
            XFont header = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            XFont regular = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XSolidBrush black = new XSolidBrush(XColors.Black);
            XSolidBrush dark_blue = new XSolidBrush(XColors.DarkBlue);

            // 15 is the vertical pitch between rows, 250 is the width of every row rect, and 150
            // is how far right of its label a value is drawn.
            int line_space = 15;
            int line_width = 250;
            int line_width_padding_x = 150;

            // Only X, Y and Width of this frame are read later; Width (width - 10) sets the
            // badge's X position, not a right edge derived from X.
            XRect frame = new XRect(rect_loc_x, rect_loc_y, width - 10, height);
            
            // Despite the type, this is used as an offset: the logo's top-left corner sits
            // ellp_radius units right of and below the frame's top-left corner.
            Size logo_size = new Size(ellp_radius, ellp_radius);

            // Default 20x20 logo box; it is replaced with a scaled box only when a company logo is
            // configured, and the company-name position is recomputed from whichever box is in
            // effect.
            XRect logo_position = new XRect(frame.X + logo_size.Width, frame.Y + logo_size.Height, 20, 20);
            XRect logo_txt_position = new XRect(logo_position.X + logo_position.Width, logo_position.Y + logo_position.Height / 2, 50, 0);
            // The badge X comes from frame.Width, not frame.X, so it tracks the width parameter:
            // with width 580, frame.Width is 570, the badge starts at X 535 and its 40-unit image
            // ends at 575.
            XRect result_position = new XRect(frame.Width - 35, frame.Y+5, 40, 40);
            // The result caption starts 45 units below the badge top, i.e. 5 units under the
            // 40-unit-high image, and is shifted 1 unit left.
            XRect result_txt_position = new XRect(result_position.X - 1, result_position.Y + 45, 40, 0);
            // The title anchor sits 240 units right of the company-name anchor (its 50 width plus
            // 190); with rect_loc_x 10 and ellp_radius 10 the logo is at X 20, the name at X 40
            // and the title rect at X 280.
            XRect title_position = new XRect(logo_txt_position.X + logo_txt_position.Width + 190, logo_txt_position.Y+logo_txt_position.Height - 10, 50, 0);

            // The row chain starts 25 units below the logo's default bottom edge, and each
            // following rect is exactly line_space lower because every height is 0. Example with
            // rect_loc_y 10 and ellp_radius 10: logo bottom 40, this rect at Y 65, then 80, 95,
            // 110 and so on. Rows use the default logo size even when a larger logo is drawn
            // later.
            XRect detail_value_position_line = new XRect(logo_position.X, logo_position.Y + logo_position.Height + line_space + 10, line_width, 0);
            XRect detail_value_position_line_space = new XRect(detail_value_position_line.X, detail_value_position_line.Y + detail_value_position_line.Height + line_space, line_width, 0);
            XRect detail_value_position_line_space_1 = new XRect(detail_value_position_line_space.X, detail_value_position_line_space.Y + detail_value_position_line_space.Height + line_space, line_width, 0);
            XRect detail_value_position_line_space_2 = new XRect(detail_value_position_line_space_1.X, detail_value_position_line_space_1.Y + detail_value_position_line_space_1.Height + line_space, line_width, 0);
            XRect detail_value_position_line_space_3 = new XRect(detail_value_position_line_space_2.X, detail_value_position_line_space_2.Y + detail_value_position_line_space_2.Height + line_space, line_width, 0);
            XRect detail_value_position_line_space_4 = new XRect(detail_value_position_line_space_3.X, detail_value_position_line_space_3.Y + detail_value_position_line_space_3.Height + line_space, line_width, 0);
            XRect detail_value_position_line_space_5 = new XRect(detail_value_position_line_space_4.X, detail_value_position_line_space_4.Y + detail_value_position_line_space_4.Height + line_space, line_width, 0);
            XRect detail_value_position_line_space_6 = new XRect(detail_value_position_line_space_5.X, detail_value_position_line_space_5.Y + detail_value_position_line_space_5.Height + line_space, line_width, 0);
            XRect detail_value_position_line_space_7 = new XRect(detail_value_position_line_space_6.X, detail_value_position_line_space_6.Y + detail_value_position_line_space_6.Height + line_space, line_width, 0);

            // Value rects share the Y of a label rect and sit 150 units to its right; the pairs
            // are line_space→3, _1→4, _2→5, _3→6, _4→7, _5→8, _6→9, _7→10, and the location code
            // below keeps each pair in step.
            XRect detail_value_position_line_space3 = new XRect(detail_value_position_line_space.X + line_width_padding_x, detail_value_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space4 = new XRect(detail_value_position_line_space_1.X + line_width_padding_x, detail_value_position_line_space_1.Y, line_width, 0);
            XRect detail_value_position_line_space5 = new XRect(detail_value_position_line_space_2.X + line_width_padding_x, detail_value_position_line_space_2.Y, line_width, 0);
            XRect detail_value_position_line_space6 = new XRect(detail_value_position_line_space_3.X + line_width_padding_x, detail_value_position_line_space_3.Y, line_width, 0);
            XRect detail_value_position_line_space7 = new XRect(detail_value_position_line_space_4.X + line_width_padding_x, detail_value_position_line_space_4.Y, line_width, 0);
            XRect detail_value_position_line_space8 = new XRect(detail_value_position_line_space_5.X + line_width_padding_x, detail_value_position_line_space_5.Y, line_width, 0);
            XRect detail_value_position_line_space9 = new XRect(detail_value_position_line_space_6.X + line_width_padding_x, detail_value_position_line_space_6.Y, line_width, 0);
            XRect detail_value_position_line_space10 = new XRect(detail_value_position_line_space_7.X + line_width_padding_x, detail_value_position_line_space_7.Y, line_width, 0);
            
            // The rules run from rect_loc_x to the absolute X given by width, not to rect_loc_x +
            // width.
            Point start = new Point(rect_loc_x, rect_loc_y);
            Point end = new Point(width, rect_loc_y);
            XColor lineColor = XColor.FromArgb(0, 0, 0);
            XPen line_Pen = new XPen(lineColor, 1);

            // The variable names are swapped relative to their settings: rightAlign centers text
            // on its rect (used for the title), while centerAlign aligns Far (used for the result
            // caption so it ends at the caption rect's right side).
            XStringFormat rightAlign = new XStringFormat();
            rightAlign.Alignment = XStringAlignment.Center;
            XStringFormat centerAlign = new XStringFormat();
            centerAlign.Alignment = XStringAlignment.Far;

            // This graphics object is disposed at the end of the method, so the other section
            // methods can each open their own XGraphics on the same page afterwards.
            XGraphics graphics = XGraphics.FromPdfPage(main_page);
            // Draw the line
            graphics.DrawLine(line_Pen, start, end);

            // Bottom rule of the header band, height units below the top rule and spanning the
            // same X range.
            Point end3 = new Point(rect_loc_x, rect_loc_y+height);
            Point start3 = new Point(width, rect_loc_y + height);
            XColor lineColor3 = XColor.FromArgb(0, 0, 0);
            XPen line_Pen3 = new XPen(lineColor3, 1);
            graphics.DrawLine(line_Pen3, end3, start3);

            graphics.DrawString(string.Format("{0}", GlobalStrings.Report_Fiber_Title), header, black, title_position, rightAlign);
            // Site, cable label and cable name always fill the first three drawn rows; the first
            // rect in the chain is left empty and only serves as the chain's starting point.
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.Context_Site), regular, black, detail_value_position_line_space);
            graphics.DrawString(String.Format("{0}", Fiber_test_result.autotest_info_common.sitename), regular, black, detail_value_position_line_space3);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.Context_Cable_Label), regular, black, detail_value_position_line_space_1);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.cablelabel), regular, black, detail_value_position_line_space4);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Cable_Name), regular, black, detail_value_position_line_space_2);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.cablename), regular, black, detail_value_position_line_space5);
            // The test is a substring match, so any building value containing "Unspecified" is
            // hidden. A hidden field draws empty strings and hands its own row to the next field;
            // a shown field draws label and value and puts the next field one line_space lower.
            if (Fiber_test_result.autotest_info_common.building.Contains("Unspecified"))
            {
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space_3);
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space6);
                // Copying this row's rects into the next pair is what pulls every later location
                // field up by one row when this field is hidden.
                detail_value_position_line_space_4 = detail_value_position_line_space_3;
                detail_value_position_line_space7 = detail_value_position_line_space6;
            }
            else
            {
                graphics.DrawString(string.Format("{0} :", GlobalStrings.Context_Building), regular, black, detail_value_position_line_space_3);                
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.building), regular, black, detail_value_position_line_space6);
                // Recomputed from the current row so that, if an earlier field was hidden, the
                // spacing restarts from the row actually used rather than the precomputed chain.
                detail_value_position_line_space_4 = new XRect(detail_value_position_line_space_3.X, detail_value_position_line_space_3.Y + detail_value_position_line_space_3.Height + line_space, line_width, 0);
                detail_value_position_line_space7 = new XRect(detail_value_position_line_space_4.X + line_width_padding_x, detail_value_position_line_space_4.Y, line_width, 0);
            }
            // Same collapse rule as building. Example: with building and floor both Unspecified,
            // room inherits the rect that building would have used, so it is drawn directly under
            // cable name.
            if (Fiber_test_result.autotest_info_common.floor.Contains("Unspecified"))
            {
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space7);
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space_4);
                detail_value_position_line_space_5 = detail_value_position_line_space_4;
                detail_value_position_line_space8 = detail_value_position_line_space7;
            }
            else
            {
                // The next row is computed before drawing here; this is harmless because the
                // drawing below still uses _4 and its partner 7, which are not reassigned.
                detail_value_position_line_space_5 = new XRect(detail_value_position_line_space_4.X, detail_value_position_line_space_4.Y + detail_value_position_line_space_4.Height + line_space, line_width, 0);
                detail_value_position_line_space8 = new XRect(detail_value_position_line_space_5.X + line_width_padding_x, detail_value_position_line_space_5.Y, line_width, 0);
                graphics.DrawString(string.Format("{0} :", GlobalStrings.Context_Floor), regular, black, detail_value_position_line_space_4);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.floor), regular, black, detail_value_position_line_space7);
            }
            // Room follows the same rule, deciding the rect pair that rack will use.
            if (Fiber_test_result.autotest_info_common.room.Contains("Unspecified"))
            {
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space_5);
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space8);
                detail_value_position_line_space_6 = detail_value_position_line_space_5;
                detail_value_position_line_space9 = detail_value_position_line_space8;
            }
            else
            {
                detail_value_position_line_space_6 = new XRect(detail_value_position_line_space_5.X, detail_value_position_line_space_5.Y + detail_value_position_line_space_5.Height + line_space, line_width, 0);
                detail_value_position_line_space9 = new XRect(detail_value_position_line_space_6.X + line_width_padding_x, detail_value_position_line_space_6.Y, line_width, 0);
                graphics.DrawString(string.Format("{0} :", GlobalStrings.Context_Room), regular, black, detail_value_position_line_space_5);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.room), regular, black, detail_value_position_line_space8);
            }
            // Rack follows the same rule, deciding the rect pair that panel will use.
            if (Fiber_test_result.autotest_info_common.rack.Contains("Unspecified"))
            {
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space_6);
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space9);
                detail_value_position_line_space_7 = detail_value_position_line_space_6;
                detail_value_position_line_space10 = detail_value_position_line_space9;
            }
            else
            {
                detail_value_position_line_space_7 = new XRect(detail_value_position_line_space_6.X, detail_value_position_line_space_6.Y + detail_value_position_line_space_6.Height + line_space, line_width, 0);
                detail_value_position_line_space10 = new XRect(detail_value_position_line_space_7.X + line_width_padding_x, detail_value_position_line_space_7.Y, line_width, 0);
                graphics.DrawString(string.Format("{0} :", GlobalStrings.Context_Rack), regular, black, detail_value_position_line_space_6);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.rack), regular, black, detail_value_position_line_space9);
            }

            // Panel is the last location field, so nothing follows it and neither branch passes a
            // row on.
            if (Fiber_test_result.autotest_info_common.panel.Contains("Unspecified"))
            {
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space10);
                graphics.DrawString(string.Format("{0}", ""), regular, black, detail_value_position_line_space_7);
            }
            else
            {                
                graphics.DrawString(string.Format("{0} :", GlobalStrings.Context_Panel), regular, black, detail_value_position_line_space_7);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.panel), regular, black, detail_value_position_line_space10);
            }
            
            // The literal 0 converts implicitly to the enum, so this branch is taken for the
            // member whose value is 0. Any overallResult that matches none of the five branches
            // draws no badge and no caption.
            if (Fiber_test_result.overallResult == 0)
            {
                graphics.DrawImage(Properties.Resources.pass_report, result_position);
                graphics.DrawString(string.Format("{0}", GlobalStrings.TestResult_Pass), header, black, result_txt_position, centerAlign);
            }
            else if(Fiber_test_result.overallResult == CommonStructure.ResultType.FAIL)
            {
                graphics.DrawImage(Properties.Resources.fail_report, result_position);
                graphics.DrawString(string.Format("{0}", GlobalStrings.TestResult_Fail), header, black, result_txt_position, centerAlign);
            }
            else if (Fiber_test_result.overallResult == CommonStructure.ResultType.MFAI)
            {
                // MFAI and MPAS each get their own star-marked badge and caption, separate from
                // the plain fail and pass ones.
                graphics.DrawImage(Properties.Resources.star_fail_report, result_position);
                graphics.DrawString(string.Format("{0}", GlobalStrings.TestResult_Star_Fail), header, black, result_txt_position, centerAlign);
            }
            else if (Fiber_test_result.overallResult == CommonStructure.ResultType.MPAS)
            {
                graphics.DrawImage(Properties.Resources.star_pass_report, result_position);
                graphics.DrawString(string.Format("{0}", GlobalStrings.TestResult_Star_Pass), header, black, result_txt_position, centerAlign);
            }
            else if (Fiber_test_result.overallResult == CommonStructure.ResultType.INFO)
            {
                graphics.DrawImage(Properties.Resources.info_report, result_position);
                graphics.DrawString(string.Format("{0}", GlobalStrings.TestResult_Info), header, black, result_txt_position, centerAlign);
            }

            // The logo is drawn only when the setting holds one; otherwise the default 20x20 box
            // stays in logo_position and only the company name is drawn.
            if (Properties.Settings.Default.CompanyLogo != null)
            {
                // The stored logo bytes are turned into an Image through the two CompanyDetails
                // helpers before they can be measured and drawn.
                Image img = CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Properties.Settings.Default.CompanyLogo.ToArray()));
                // Casting Width to double keeps the ratio fractional; with integer division a
                // 119x100 logo would give 1, not 1.19. Example: 100x100 gives 1.0 and uses the
                // 32x32 box, while 300x100 gives 3.0 and uses the wide 128x32 box.
                if ((double)img.Width / img.Height < 1.2)
                {
                    // Both dimensions are divided by the same factor from getScalingFactorInFrame,
                    // keeping the aspect ratio while the top-left corner stays at the default logo
                    // offset.
                    double scaleFactor = this.getScalingFactorInFrame(img.Width, img.Height, 32, 32);
                    logo_position = new XRect(frame.X + logo_size.Width, frame.Y + logo_size.Height, img.Width / scaleFactor, img.Height / scaleFactor);
                }
                else
                {
                    // Wide logos are fitted into a 128x32 box using the same scaling call and the
                    // same top-left corner.
                    double scaleFactor = this.getScalingFactorInFrame(img.Width, img.Height, 128, 32);
                    logo_position = new XRect(frame.X + logo_size.Width, frame.Y + logo_size.Height, img.Width / scaleFactor, img.Height / scaleFactor);
                }
                graphics.DrawImage(img, logo_position);
            }
            
            // Recomputed after the logo is sized so the company name starts at the logo's actual
            // right edge and halfway down its actual height; with no logo this repeats the earlier
            // default position.
            logo_txt_position = new XRect(logo_position.X + logo_position.Width, logo_position.Y + logo_position.Height / 2, 50, 0);
            
            graphics.DrawString(Properties.Settings.Default.CompanyName, regular, dark_blue, logo_txt_position);
            

            // Releases the page drawing context opened above; it has to happen before another
            // XGraphics is created on this page.
            graphics.Dispose();

        }

        /// <summary>
        /// Draws the test-detail band: top and bottom rules, a five-row left block of label/value
        /// pairs (date and time, limit, cable type, operator, connector) and a right block of
        /// serial-number and adapter rows whose count depends on IsPowerMeter.
        /// </summary>
        public void createDetail_Fiber(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, FiberStructure.FiberTier1TestResult Fiber_test_result)
        {
            XFont regular = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XSolidBrush black = new XSolidBrush(XColors.Black);

            // The content is inset 8 units right of rect_loc_x, while the rules below still start
            // at rect_loc_x itself.
            XRect frame = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);

            int line_space = 15;
            int line_width = 250;
            int line_width_padding_x = 150;

            // Five label rows spaced 15 units apart, starting 15 below the band top. Example:
            // rect_loc_y 100 gives rows at Y 115, 130, 145, 160 and 175. The variable names do not
            // match their rows' contents: the "result" row holds the limit, "limit" holds cable
            // type, "cablty" holds operator and "operator" holds connector name.
            XRect detail_title_position_line_space = new XRect(frame.X, frame.Y + line_space, line_width, 0);
            XRect detail_title_result_position_line_space = new XRect(detail_title_position_line_space.X, detail_title_position_line_space.Y + line_space, line_width, 0);
            XRect detail_title_limit_position_line_space = new XRect(detail_title_result_position_line_space.X, detail_title_result_position_line_space.Y + line_space, line_width, 0);
            XRect detail_title_cablty_position_line_space = new XRect(detail_title_limit_position_line_space.X, detail_title_limit_position_line_space.Y + line_space, line_width, 0);
            XRect detail_title_operator_position_line_space = new XRect(detail_title_cablty_position_line_space.X, detail_title_cablty_position_line_space.Y + line_space, line_width, 0);

            // Right-block labels start 265 units right of the left labels (250 row width plus 15)
            // and take the Y of rows 1 to 4; adding the zero Height leaves Y unchanged.
            XRect detail_value_position_line_space2 = new XRect(detail_title_position_line_space.X + detail_title_position_line_space.Width + line_space, detail_title_position_line_space.Y + detail_title_position_line_space.Height, 50, 0);
            XRect detail_value_position_line_space3 = new XRect(detail_title_result_position_line_space.X + detail_title_result_position_line_space.Width + line_space, detail_title_result_position_line_space.Y + detail_title_result_position_line_space.Height, 50, 0);
            XRect detail_value_position_line_space4 = new XRect(detail_title_limit_position_line_space.X + detail_title_limit_position_line_space.Width + line_space, detail_title_limit_position_line_space.Y + detail_title_limit_position_line_space.Height, 50, 0);
            XRect detail_value_position_line_space5 = new XRect(detail_title_cablty_position_line_space.X + detail_title_cablty_position_line_space.Width + line_space, detail_title_cablty_position_line_space.Y + detail_title_cablty_position_line_space.Height, 50, 0);

            // Left-block values sit 150 units right of their labels on the same rows.
            XRect detail_value_position_line_space_0 = new XRect(detail_title_position_line_space.X + line_width_padding_x, detail_title_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space_01 = new XRect(detail_title_result_position_line_space.X + line_width_padding_x, detail_title_result_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space_02 = new XRect(detail_title_limit_position_line_space.X + line_width_padding_x, detail_title_limit_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space_03 = new XRect(detail_title_cablty_position_line_space.X + line_width_padding_x, detail_title_cablty_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space_04 = new XRect(detail_title_operator_position_line_space.X + line_width_padding_x, detail_title_operator_position_line_space.Y, line_width, 0);

            // Right-block values sit 165 units right of their labels. Example with rect_loc_x 20:
            // left labels at X 28, left values at 178, right labels at 293, right values at 458.
            XRect detail_value_position_line_space2_0 = new XRect(detail_value_position_line_space2.X + line_width_padding_x + line_space, detail_value_position_line_space2.Y, 50, 0);
            XRect detail_value_position_line_space3_0 = new XRect(detail_value_position_line_space3.X + line_width_padding_x + line_space, detail_value_position_line_space3.Y, 50, 0);
            XRect detail_value_position_line_space4_0 = new XRect(detail_value_position_line_space4.X + line_width_padding_x + line_space, detail_value_position_line_space4.Y, 50, 0);
            XRect detail_value_position_line_space5_0 = new XRect(detail_value_position_line_space5.X + line_width_padding_x + line_space, detail_value_position_line_space5.Y, 50, 0);


            // Top and bottom rules are drawn the same way as in the header, from rect_loc_x to the
            // absolute X width.
            Point start = new Point(rect_loc_x, rect_loc_y);
            Point end = new Point(width, rect_loc_y);
            XColor lineColor = XColor.FromArgb(0, 0, 0);
            XPen line_Pen = new XPen(lineColor, 1);

            XGraphics graphics = XGraphics.FromPdfPage(main_page);
            // Draw the line
            graphics.DrawLine(line_Pen, start, end);

            Point end2 = new Point(rect_loc_x, rect_loc_y + height);
            Point start2 = new Point(width, rect_loc_y + height);
            XColor lineColor2 = XColor.FromArgb(0, 0, 0);
            XPen line_Pen2 = new XPen(lineColor2, 1);
            graphics.DrawLine(line_Pen2, end2, start2);

            // All five left labels are always drawn; each value below goes on the matching row 150
            // units to the right.
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.Report_Date_Time), regular, black, detail_title_position_line_space);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Limit), regular, black, detail_title_result_position_line_space);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Cable_Type), regular, black, detail_title_limit_position_line_space);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.Context_Operator_Name), regular, black, detail_title_cablty_position_line_space);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Connector_Name), regular, black, detail_title_operator_position_line_space);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.testtimestamp), regular, black, detail_value_position_line_space_0);
            // limitname is turned into text with ToString before formatting.
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.limitname.ToString()), regular, black, detail_value_position_line_space_01);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.cableType), regular, black, detail_value_position_line_space_02);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.operator_name), regular, black, detail_value_position_line_space_03);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.connectorName), regular, black, detail_value_position_line_space_04);
            // With IsPowerMeter equal to 0 the right block fills four rows: local and remote
            // serial numbers, then local and remote adapters (drawn from localprobesn and
            // remoteprobesn).
            if (Fiber_test_result.autotest_info_fiber.IsPowerMeter == 0)
            {
                graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Local_SN), regular, black, detail_value_position_line_space2);
                graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Remote_SN), regular, black, detail_value_position_line_space3);
                graphics.DrawString(string.Format("{0} : ", GlobalStrings.Report_Local_Adapter), regular, black, detail_value_position_line_space4);
                graphics.DrawString(string.Format("{0} : ", GlobalStrings.Report_Remote_Adapter), regular, black, detail_value_position_line_space5);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.localsn), regular, black, detail_value_position_line_space2_0);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.remotesn), regular, black, detail_value_position_line_space3_0);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.localprobesn), regular, black, detail_value_position_line_space4_0);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.remoteprobesn), regular, black, detail_value_position_line_space5_0);
            }
            else
            {
                // Any other IsPowerMeter value shows only the local serial number and local
                // adapter, moved up into the first two right-block rows so no gap is left.
                graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Local_SN), regular, black, detail_value_position_line_space2);                
                graphics.DrawString(string.Format("{0} : ", GlobalStrings.Report_Local_Adapter), regular, black, detail_value_position_line_space3);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.localsn), regular, black, detail_value_position_line_space2_0);
                graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.localprobesn), regular, black, detail_value_position_line_space3_0);
            }

            // Releases the page drawing context so the next section can draw on the same page.
            graphics.Dispose();
        }

        /// <summary>
        /// Draws the power-meter limits band as a small grid: top and bottom rules, thin separators
        /// under rows 1 to 4, a vertical divider, and five label/value rows (connectors, splices,
        /// refractive index, reference scheme, measurement).
        /// </summary>
        public void createDetail_PM_Limit(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, FiberStructure.FiberTier1TestResult Fiber_test_result)
        {
            XFont regular = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XSolidBrush black = new XSolidBrush(XColors.Black);

            XRect frame = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);

            int line_space = 15;
            int line_width = 250;
            // The value column here is only 100 units right of the labels, closer than the 150
            // used by the other two sections.
            int line_width_padding_x = 100;

            XRect detail_title_position_line_space = new XRect(frame.X, frame.Y + line_space, line_width, 0);
            XRect detail_title_result_position_line_space = new XRect(detail_title_position_line_space.X, detail_title_position_line_space.Y + line_space, line_width, 0);
            XRect detail_title_limit_position_line_space = new XRect(detail_title_result_position_line_space.X, detail_title_result_position_line_space.Y + line_space, line_width, 0);
            XRect detail_title_cablty_position_line_space = new XRect(detail_title_limit_position_line_space.X, detail_title_limit_position_line_space.Y + line_space, line_width, 0);
            XRect detail_title_operator_position_line_space = new XRect(detail_title_cablty_position_line_space.X, detail_title_cablty_position_line_space.Y + line_space, line_width, 0);

            // The right column starts 275 units right of the labels (250 + 15 + 10); here it only
            // serves to place the vertical divider.
            XRect detail_value_position_line_space2 = new XRect(detail_title_position_line_space.X + detail_title_position_line_space.Width + line_space + 10, detail_title_position_line_space.Y + detail_title_position_line_space.Height, 50, 0);
            XRect detail_value_position_line_space3 = new XRect(detail_title_result_position_line_space.X + detail_title_result_position_line_space.Width + line_space + 10, detail_title_result_position_line_space.Y + detail_title_result_position_line_space.Height, 50, 0);

            XRect detail_value_position_line_space_0 = new XRect(detail_title_position_line_space.X + line_width_padding_x, detail_title_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space_01 = new XRect(detail_title_result_position_line_space.X + line_width_padding_x, detail_title_result_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space_02 = new XRect(detail_title_limit_position_line_space.X + line_width_padding_x, detail_title_limit_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space_03 = new XRect(detail_title_cablty_position_line_space.X + line_width_padding_x, detail_title_cablty_position_line_space.Y, line_width, 0);
            XRect detail_value_position_line_space_04 = new XRect(detail_title_operator_position_line_space.X + line_width_padding_x, detail_title_operator_position_line_space.Y, line_width, 0);


            Point start = new Point(rect_loc_x, rect_loc_y);
            Point end = new Point(width, rect_loc_y);
            XColor lineColor = XColor.FromArgb(0, 0, 0);
            XPen line_Pen = new XPen(lineColor, 1);

            XGraphics graphics = XGraphics.FromPdfPage(main_page);
            // Draw the line
            graphics.DrawLine(line_Pen, start, end);

            // start and end are reused for every line below, so each pair must be reassigned
            // before its DrawLine call.
            start = new Point(rect_loc_x, rect_loc_y + height);
            end = new Point(width, rect_loc_y + height);
            XColor lineColor2 = XColor.FromArgb(0, 0, 0);
            // The 0.5-width pen is for the inner grid lines; the 1-width pen matches the outer
            // rules.
            XPen line_Pen2 = new XPen(lineColor2, 0.5);
            XPen line_Pen3 = new XPen(lineColor2, 1);
            graphics.DrawLine(line_Pen3, start, end);


            // Each thin separator runs 5 units below a row's Y across the full band. Rows 1 to 4
            // get one; row 5 has none, leaving the bottom rule to close the grid. The (int) casts
            // truncate the double coordinates into System.Drawing.Point.
            start = new Point(rect_loc_x, (int)detail_title_position_line_space.Y+5);
            end = new Point(width, (int)detail_title_position_line_space.Y + 5);
            graphics.DrawLine(line_Pen2, start, end);
            start = new Point(rect_loc_x, (int)detail_title_result_position_line_space.Y + 5);
            end = new Point(width, (int)detail_title_result_position_line_space.Y + 5);
            graphics.DrawLine(line_Pen2, start, end);
            // Labels are drawn between the separator lines; connectors and splices labels for rows
            // 1 and 2 are drawn after the divider, which does not change the result since nothing
            // overlaps.
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Refractive_Index), regular, black, detail_title_limit_position_line_space);
            start = new Point(rect_loc_x, (int)detail_title_limit_position_line_space.Y + 5);
            end = new Point(width, (int)detail_title_limit_position_line_space.Y + 5);
            graphics.DrawLine(line_Pen2, start, end);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Reference_Scheme), regular, black, detail_title_cablty_position_line_space);
            start = new Point(rect_loc_x, (int)detail_title_cablty_position_line_space.Y + 5);
            end = new Point(width, (int)detail_title_cablty_position_line_space.Y + 5);
            graphics.DrawLine(line_Pen2, start, end);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Measurement), regular, black, detail_title_operator_position_line_space);
            // The divider sits 10 units left of the right column, i.e. 265 right of the labels,
            // and runs from row 1's Y minus 15 (the band's top) to row 5's Y plus 10. Example:
            // rect_loc_x 20 and rect_loc_y 100 give X 293 and a line from Y 100 to Y 185.
            start = new Point((int)(detail_value_position_line_space2.X-10), (int)detail_value_position_line_space2.Y -15);
            end = new Point((int)(detail_value_position_line_space2.X-10), (int)detail_value_position_line_space_04.Y+10);
            graphics.DrawLine(line_Pen2, start, end);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Connectors), regular, black, detail_title_position_line_space);
            graphics.DrawString(string.Format("{0} : ", GlobalStrings.TestResult_Splices), regular, black, detail_title_result_position_line_space);
            // Refractive index is shown with exactly three decimals, so 1.4682 becomes "1.468".
            graphics.DrawString(string.Format("{0:0.000}", Fiber_test_result.fRefractiveIndex), regular, black, detail_value_position_line_space_02);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_fiber.calibMethod), regular, black, detail_value_position_line_space_03);
            // The measurement value is the fixed text "Power Meter", not a localized string and
            // not read from the test result.
            graphics.DrawString(string.Format("{0}", "Power Meter"), regular, black, detail_value_position_line_space_04);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_fiber.connectors), regular, black, detail_value_position_line_space_0);
            graphics.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_fiber.splice), regular, black, detail_value_position_line_space_01);

            // Releases the page drawing context opened for this section.
            graphics.Dispose();
        }
        
    }
}
