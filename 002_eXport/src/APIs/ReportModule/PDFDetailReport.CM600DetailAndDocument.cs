/*
 * Draws the CM600 section of a PDF detail report with PdfSharp and manages the document around it.
 * createPDFDocument has to run first, because it creates main_document and sets font_type, and
 * every XFont built by the drawing methods uses font_type. createDetail_cm600 and
 * createFooter_cm600 each open their own XGraphics on the given PdfPage. Each draws text, rules
 * and images at fixed offsets and disposes that context before returning, so the two can be called
 * one after the other on the same page. The detail method converts stored pair lengths to the unit
 * chosen in the settings and draws a wire map built from the test result. The footer prints the
 * date and time captured when this object was constructed, and savePDF writes the document only
 * when page_no is nonzero.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System;

using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

using PdfSharp.Drawing.Pdf;

using XGraphics = PdfSharp.Drawing.XGraphics;

using eXport.APIs.ReportModule;
using eXport.APIs.Misc;
using eXport.APIs.PostProcessingModule;
using static eXport.Structure.CM600Structure;
using eXport.Localization;
using static eXport.Structure.CopperStructure;
using FontFamily = eXport.APIs.ReportModule.PdfFontFamily;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    partial class PDFDetailReport
    {
        public enum Loss { IL, RL, NEXT, ACRF, ACRN, PSVALUE, NETWORK, VERSION };
        /// <summary>
        /// Unicode encoding lets text whose glyphs fall outside a single-byte code page be written,
        /// including labels drawn with the CJK font picked in createPDFDocument; every XFont
        /// created here is built with these options.
        /// </summary>
        XPdfFontOptions font_options = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfFontEmbedding.Default);

        string CBL_TYPE_COAX = "COAX";
        string CBL_TYPE_N = "TYPE N";

        // Date and Time
        string date = DateTime.Now.ToString(Properties.Resources.LongDatePattern);
        /// <summary>
        /// Both strings come from field initializers, so they are fixed when the report object is
        /// constructed, not when each page is drawn. "hh" gives a 12-hour clock and "tt" the AM/PM
        /// designator, e.g. 02:05 PM; date uses the pattern from the resources.
        /// </summary>
        string datetime = DateTime.Now.ToString("hh:mm tt");

        
        /// <summary>
        /// Fills the detail band of a CM600 page. Labels for the four pair lengths, VoP, cable type
        /// and PoE go down the left, their values 100 points to the right, and the wire map image
        /// sits right of the pair rows. Positions derive from detail_loc_x and detail_loc_y, while
        /// width is the absolute right end of the bottom rule and, less 10, the area width.
        /// font_type must already be set by createPDFDocument.
        /// </summary>
        public void createDetail_cm600(PdfPage main_page, int detail_loc_x, int detail_loc_y, int width, int height, CM600TestResult cm600_test_result)
        {
            // Rows stack 12 points apart. Every row rectangle has height 0, so each Y is the
            // previous Y plus lines_gap: pair 1 lands at detail_loc_y + 24, pair 4 at + 60, VoP at
            // + 72, cable type at + 84 and PoE at + 96, with + 12 taken by the header row.
            int lines_gap = 12;
            int lengthWidth = 250;

            XSolidBrush solidBrush1 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush solidBrush2 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DarkBlue));
            XSolidBrush solidBrush3 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.LimeGreen));
            XSolidBrush solidBrush4 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));
            XFont titleFont = new XFont(font_type, 8, XFontStyle.Bold, font_options);
            XFont defaultFont = new XFont(font_type, 8, XFontStyle.Regular, font_options);
            XSolidBrush solidBrush5 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.White));
            // Horizontal offset of the value column from its label, e.g. the pair 1 length is
            // drawn at detail_loc_x + 7 + 100.
            int pos_val = 100;

            // Disposed at the end of this method so that the footer can open its own context on
            // the same page afterwards.
            XGraphics xgraphic = XGraphics.FromPdfPage(main_page);

            // Rule along the bottom edge of the detail band, from detail_loc_x to x = width; it is
            // drawn once the pens below exist.
            Point start_point = new Point(detail_loc_x, detail_loc_y + height);
            Point end_point = new Point(width, detail_loc_y + height);

            // The area is 10 points narrower than width, and the label column starts 7 points
            // inside its left edge.
            XRect rect_area = new XRect(detail_loc_x, detail_loc_y, width - 10, height);
            XRect rect_header_area = new XRect(rect_area.X + 7, rect_area.Y + lines_gap, lengthWidth, 0);
            XRect rect_pair1_area = new XRect(rect_header_area.X, rect_header_area.Y + rect_header_area.Height + lines_gap, lengthWidth, 0);
            XRect rect_pair2_area = new XRect(rect_pair1_area.X, rect_pair1_area.Y + rect_pair1_area.Height + lines_gap, lengthWidth, 0);
            XRect rect_pair3_area = new XRect(rect_pair2_area.X, rect_pair2_area.Y + rect_pair2_area.Height + lines_gap, lengthWidth, 0);
            XRect rect_pair4_area = new XRect(rect_pair3_area.X, rect_pair3_area.Y + rect_pair3_area.Height + lines_gap, lengthWidth, 0);
            XRect rect_nvp = new XRect(rect_pair4_area.X, rect_pair4_area.Y + rect_pair4_area.Height + lines_gap, lengthWidth, 0);
            XRect rect_cable_type = new XRect(rect_nvp.X, rect_nvp.Y + rect_nvp.Height + lines_gap, lengthWidth, 0);
            XRect rect_poe = new XRect(rect_cable_type.X, rect_cable_type.Y + rect_cable_type.Height + lines_gap, lengthWidth, 0);

            XRect rect_Pair1_Value = new XRect(rect_pair1_area.X + pos_val, rect_pair1_area.Y, lengthWidth, 0);
            XRect rect_Pair2_Value = new XRect(rect_pair2_area.X + pos_val, rect_pair2_area.Y, lengthWidth, 0);
            XRect rect_Pair3_Value = new XRect(rect_pair3_area.X + pos_val, rect_pair3_area.Y, 50, 0);
            XRect rect_Pair4_Value = new XRect(rect_pair4_area.X + pos_val, rect_pair4_area.Y, 50, 0);
            XRect rect_wire_Value = new XRect(rect_cable_type.X + pos_val, rect_cable_type.Y, 50, 0);
            XRect rect_nvp_Value = new XRect(rect_nvp.X + pos_val, rect_nvp.Y, 50, 0);
            XRect rect_poe_Value = new XRect(rect_poe.X + pos_val, rect_poe.Y, 50, 0);

            // The wire map box is 200 by 80 points. It sits 30 points right of the 250-wide label
            // column and starts 7 points above the pair 1 row; DrawImage below scales the rendered
            // bitmap into it.
            XRect rect_wiremap = new XRect(rect_pair1_area.X + rect_pair1_area.Width + 30, rect_pair1_area.Y + rect_pair1_area.Height - 7, 200, 80);
            XRect rect_wiremap_graph = new XRect(rect_wiremap.X + 50, rect_wiremap.Y + 10, rect_wiremap.Width - 30, rect_wiremap.Height - 10);
            XRect rect_wiremap_title = new XRect(rect_wiremap_graph.X + rect_wiremap_graph.Width / 2 - 40, rect_wiremap_graph.Y + rect_wiremap_graph.Height + 3, 20, 0);
            XRect rect_wiremap_result = new XRect(rect_wiremap.X / 2 + rect_wiremap.Width, rect_wiremap.Y + 5, 50, 0);

            // Components are given as fractions of 255: 0.275 * 255 = 70.125 truncates to 70, so
            // this is RGB (0, 0, 70).
            Color darkBlueColor = Color.FromArgb(0, 0, (int)(0.275f * 255));
            XPen darkBluePen = new XPen(darkBlueColor.ToXColor(), 1);

            Color blueColor = Color.FromArgb((int)(0.0f * 255), (int)(0.0f * 255), (int)(1.0f * 255));
            XPen bluePen = new XPen(blueColor.ToXColor(), 1);

            Color blackColor = Color.FromArgb((int)(0.0f * 255), (int)(0.0f * 255), (int)(0.0f * 255));
            XPen blackPen = new XPen(blackColor.ToXColor(), 1);


            xgraphic.DrawLine(blackPen, start_point, end_point);

            Color System_DarkGray = System.Drawing.Color.DarkGray;
            Color System_MidnightBlue = System.Drawing.Color.MidnightBlue;
            Color System_Purple = System.Drawing.Color.Purple;

            SolidBrush darkGrayB = new SolidBrush(System_DarkGray);
            SolidBrush midnightBlueB = new SolidBrush(System_MidnightBlue);
            SolidBrush purpleB = new SolidBrush(System_Purple);
            


            xgraphic.DrawString(string.Format("{0} 12 :", GlobalStrings.TestResult_Pair), defaultFont, solidBrush1, rect_pair1_area);

            xgraphic.DrawString(string.Format("{0} 36 :", GlobalStrings.TestResult_Pair), defaultFont, solidBrush1, rect_pair2_area);

            xgraphic.DrawString(string.Format("{0} 45 :", GlobalStrings.TestResult_Pair), defaultFont, solidBrush1, rect_pair3_area);

            xgraphic.DrawString(string.Format("{0} 78 :", GlobalStrings.TestResult_Pair), defaultFont, solidBrush1, rect_pair4_area);

            xgraphic.DrawString(string.Format("{0} :", "VoP"), defaultFont, solidBrush1, rect_nvp);

            xgraphic.DrawString(string.Format("{0} :", GlobalStrings.TestResult_Cable_Type), defaultFont, solidBrush1, rect_cable_type);

            xgraphic.DrawString(string.Format("{0} :", "PoE"), defaultFont, solidBrush1, rect_poe);


            // LengthUnit 0 selects metres and any other value selects feet. Bit 32768 of mode
            // decides how a stored length is treated. When the bit is set, the value is printed as
            // metres directly or multiplied by 3.28 for feet; when it is clear, it is divided by
            // 3.28 for metres or printed as feet. Every result is rounded to one decimal, with
            // midpoints rounded away from zero. E.g. a stored 10 with the bit set and feet chosen
            // prints 32.8 ft, while 32.8 with the bit clear and metres chosen prints 10 m.
            if (Properties.Settings.Default.LengthUnit == 0) 
            {
                if ((cm600_test_result.CM600_file_type.mode & 32768) == 32768)
                {
                    xgraphic.DrawString(string.Format("{0} m", Math.Round((cm600_test_result.CM600_file_type.pair1_length), 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair1_Value);
                    xgraphic.DrawString(string.Format("{0} m", Math.Round((cm600_test_result.CM600_file_type.pair2_length), 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair2_Value);
                    xgraphic.DrawString(string.Format("{0} m", Math.Round((cm600_test_result.CM600_file_type.pair3_length), 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair3_Value);
                    xgraphic.DrawString(string.Format("{0} m", Math.Round((cm600_test_result.CM600_file_type.pair4_length), 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair4_Value);
                }
                else
                {
                    xgraphic.DrawString(string.Format("{0} m", Math.Round((cm600_test_result.CM600_file_type.pair1_length) / 3.28, 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair1_Value);
                    xgraphic.DrawString(string.Format("{0} m", Math.Round((cm600_test_result.CM600_file_type.pair2_length) / 3.28, 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair2_Value);
                    xgraphic.DrawString(string.Format("{0} m", Math.Round((cm600_test_result.CM600_file_type.pair3_length) / 3.28, 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair3_Value);
                    xgraphic.DrawString(string.Format("{0} m", Math.Round((cm600_test_result.CM600_file_type.pair4_length) / 3.28, 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair4_Value);
                }
            }
            else
            {
                if ((cm600_test_result.CM600_file_type.mode & 32768) == 32768)
                {
                    xgraphic.DrawString(string.Format("{0} ft", Math.Round((cm600_test_result.CM600_file_type.pair1_length) * 3.28, 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair1_Value);
                    xgraphic.DrawString(string.Format("{0} ft", Math.Round((cm600_test_result.CM600_file_type.pair2_length) * 3.28, 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair2_Value);
                    xgraphic.DrawString(string.Format("{0} ft", Math.Round((cm600_test_result.CM600_file_type.pair3_length) * 3.28, 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair3_Value);
                    xgraphic.DrawString(string.Format("{0} ft", Math.Round((cm600_test_result.CM600_file_type.pair4_length) * 3.28, 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair4_Value);
                }
                else
                {
                    xgraphic.DrawString(string.Format("{0} ft", Math.Round((cm600_test_result.CM600_file_type.pair1_length), 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair1_Value);
                    xgraphic.DrawString(string.Format("{0} ft", Math.Round((cm600_test_result.CM600_file_type.pair2_length), 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair2_Value);
                    xgraphic.DrawString(string.Format("{0} ft", Math.Round((cm600_test_result.CM600_file_type.pair3_length), 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair3_Value);
                    xgraphic.DrawString(string.Format("{0} ft", Math.Round((cm600_test_result.CM600_file_type.pair4_length), 1, MidpointRounding.AwayFromZero)), defaultFont, solidBrush1, rect_Pair4_Value);
                }
            }

            // Masking with Mode.WIRE_ORDER leaves either that flag or zero. As a result, the if
            // below and the later switch make the same choice: flag set means T568B, clear means
            // T568A.
            Mode mode= (Mode)cm600_test_result.CM600_file_type.mode & Mode.WIRE_ORDER;
            if (((Mode)cm600_test_result.CM600_file_type.mode & Mode.WIRE_ORDER) == Mode.WIRE_ORDER)
            {
                xgraphic.DrawString(string.Format("T568B"), defaultFont, solidBrush1, rect_wire_Value);
            }
            else
            {
                xgraphic.DrawString(string.Format("T568A"), defaultFont, solidBrush1, rect_wire_Value);
            }
            // NVP is shown as a percentage by multiplying it by 100; the product is formatted as
            // is, with no rounding.
            xgraphic.DrawString((string.Format("{0} %", (cm600_test_result.CM600_file_type.NVP * 100))), defaultFont, solidBrush1, rect_nvp_Value);
            // Bit 128 of mode drives the PoE value: set prints Enable, clear prints Disable.
            if ((cm600_test_result.CM600_file_type.mode & 128) == 128)
            {
                xgraphic.DrawString(string.Format("Enable"), defaultFont, solidBrush1, rect_poe_Value);
            }
            else
            {
                xgraphic.DrawString(string.Format("Disable"), defaultFont, solidBrush1, rect_poe_Value);

            }
            string mapping_type = null;
            switch (mode)
            {
                case Mode.WIRE_ORDER:
                    mapping_type = "T568B";
                    break;
                default:
                    mapping_type = "T568A";

                    break;
            }

            // getWiremap combines x_val, Split_wire and pair_short with the mode flags into a wire
            // map result. getWireMapFromResult renders that as an image labelled with the four
            // pair names, in the T568A or T568B layout picked above, and DrawImage scales the
            // image into rect_wiremap.
            xgraphic.DrawImage(CopperPostProcessing.getWireMapFromResult(CM600PostProcessing.getWiremap(cm600_test_result.CM600_file_type.x_val, cm600_test_result.CM600_file_type.Split_wire,
                cm600_test_result.CM600_file_type.pair_short, (Mode)cm600_test_result.CM600_file_type.mode), "P12 P36 P45 P78", mapping_type, "CM600", 2), rect_wiremap);

            // PdfSharp allows only one XGraphics per page at a time, so this context must be
            // released before the footer opens another one on the page.
            xgraphic.Dispose();
        }
        /// <summary>
        /// Draws the page footer from top to bottom: a rule, the printed date and time with a
        /// signature label, a rule, the device and reporting software row, and a closing rule. It
        /// then adds the two vertical page borders, the page number and an icon. The rows are
        /// placed from the bottom of main_page rather than from rect_loc_y, so they land in the
        /// same spot on every page; rect_loc_x and width set the ends of the rules.
        /// </summary>
        public void createFooter_cm600(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, CM600TestResult cm600_test_result)
        {
            XFont titleFont = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            XFont footerFont = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XFont footer2Font = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            XSolidBrush solidBrush1 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush solidBrush2 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DarkBlue));
            XSolidBrush solidBrush3 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.LimeGreen));
            XSolidBrush solidBrush4 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));
            XSolidBrush solidBrush5 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.White));

            Point start_point = new Point(rect_loc_x, rect_loc_y + height);
            Point end_point = new Point(width, rect_loc_y + height);

            Color blackColor = Color.FromArgb((int)(0.0f * 255), (int)(0.0f * 255), (int)(0.0f * 255));
            XPen blackPen = new XPen(blackColor.ToXColor(), 0.5);
            XPen blackThickPen = new XPen(blackColor.ToXColor(), 1);

            XRect rect_area = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);
            int lines_gap = 15;
            int lengthWidth = 250;
            // Only the X, width and height of this rectangle feed the footer rows below, because
            // their vertical position is taken from the page height instead.
            XRect rect_area1_test_result = new XRect(rect_area.X, rect_area.Y + lines_gap, lengthWidth, 0);
            XRect rect_area2_test_result = new XRect(rect_area1_test_result.X + rect_area1_test_result.Width - 20, rect_area1_test_result.Y, lengthWidth, 0);
            XRect rect_area3_test_result = new XRect(rect_area1_test_result.X + rect_area1_test_result.Width + 45, rect_area1_test_result.Y + rect_area1_test_result.Height, 50, 0);

            Point start_point_header = new Point(rect_loc_x, rect_loc_y);
            Point end_point_header = new Point(width, rect_loc_y);

            Color blackColor2 = Color.FromArgb((int)(0.0f * 255), (int)(0.0f * 255), (int)(0.0f * 255));
            XPen blackPen2 = new XPen(blackColor2.ToXColor(), 1);

            XGraphics xgraphic = XGraphics.FromPdfPage(main_page);

            // The footer text row sits 40 points above the page bottom for any page_no, e.g. y =
            // 802 on an 842-point A4 page.
            XRect rect_one_area1_test_result = new XRect(rect_area1_test_result.X, page_no == 1 ? main_page.Height - 40 : main_page.Height - 40, rect_area1_test_result.Width, rect_area1_test_result.Height);
            // The rule sits 10 points above the printed row. Subtracting 8 undoes the 8-point
            // inset of rect_area, so the rule starts exactly at rect_loc_x.
            start_point = new Point((int)rect_one_area1_test_result.X - 8, (int)rect_one_area1_test_result.Y - 10);
            end_point = new Point(width, (int)rect_one_area1_test_result.Y - 10);
            xgraphic.DrawLine(blackPen, start_point, end_point);

            XRect rect_printed = new XRect(rect_one_area1_test_result.X, rect_one_area1_test_result.Y, rect_one_area1_test_result.Width, rect_one_area1_test_result.Height);
            xgraphic.DrawString(String.Format(GlobalStrings.Report_Printed + " : "), footerFont, solidBrush1, rect_printed);

            // The date and time start 50 points right of the printed label; the signature label is
            // placed 400 points in.
            XRect rect_time = new XRect(rect_printed.X + 50, rect_printed.Y, rect_printed.Width, rect_printed.Height);
            xgraphic.DrawString(string.Format("{0} {1}", date, datetime), footerFont, solidBrush1, rect_time);

            XRect rect_signature = new XRect(rect_one_area1_test_result.X + 400, rect_one_area1_test_result.Y, rect_one_area1_test_result.Width, rect_one_area1_test_result.Height);
            xgraphic.DrawString(String.Format(GlobalStrings.Report_Signature + " : "), footerFont, solidBrush1, rect_signature);

            // This rule, 5 points below the printed row, separates it from the software row that
            // follows 15 points further down.
            start_point = new Point((int)rect_one_area1_test_result.X - 8, (int)rect_one_area1_test_result.Y + 5);
            end_point = new Point(width, (int)rect_one_area1_test_result.Y + 5);
            xgraphic.DrawLine(blackPen, start_point, end_point);

            // Second footer row. Its value starts 100 points right of the label, the reporting
            // software label sits 400 points in, and the version from the eXportVer setting is
            // drawn 130 points after that label.
            XRect rect_0_device_software_name = new XRect(rect_one_area1_test_result.X, rect_one_area1_test_result.Y + 15, rect_one_area1_test_result.Width, rect_one_area1_test_result.Height);
            xgraphic.DrawString(String.Format("{0} : ", GlobalStrings.Report_Device_Software), footerFont, solidBrush1, rect_0_device_software_name);

            string deviceSoftwareVersion = String.Empty;

            XRect rect_rver = new XRect(rect_0_device_software_name.X + 100, rect_0_device_software_name.Y, rect_0_device_software_name.Width, rect_0_device_software_name.Height);
            xgraphic.DrawString(deviceSoftwareVersion, footerFont, solidBrush1, rect_rver);



            XRect rect_ssver = new XRect(rect_0_device_software_name.X + 400, rect_0_device_software_name.Y, rect_0_device_software_name.Width, rect_0_device_software_name.Height);
            xgraphic.DrawString(String.Format("{0} : ", GlobalStrings.Report_Reporting_Software), footerFont, solidBrush1, rect_ssver);

            XRect rect_rsver = new XRect(rect_ssver.X + 130, rect_ssver.Y, rect_ssver.Width, rect_ssver.Height);
            xgraphic.DrawString(String.Format(Properties.Settings.Default.eXportVer), footerFont, solidBrush1, rect_rsver);


            // This last rule, 5 points under the software row, also marks where the vertical page
            // borders end.
            start_point = new Point((int)rect_0_device_software_name.X - 8, (int)rect_0_device_software_name.Y + 5);
            end_point = new Point(width, (int)rect_0_device_software_name.Y + 5);
            xgraphic.DrawLine(blackPen, start_point, end_point);

            // The borders run from y = 10 down to that last rule, at x = 10 on the left and x =
            // width on the right. They use the 1-point pen, while the horizontal footer rules use
            // the 0.5-point one.
            Point start_point_from_root_right = new Point(width, 10);
            Point end_point_from_root_right = new Point(width, (int)rect_0_device_software_name.Y + 5);

            Point start_point_from_root_left = new Point(10, 10);
            Point end_point_from_root_left = new Point(10, (int)rect_0_device_software_name.Y + 5);

            xgraphic.DrawLine(blackThickPen, start_point_from_root_left, end_point_from_root_left);

            xgraphic.DrawLine(blackThickPen, start_point_from_root_right, end_point_from_root_right);


            // The page number is anchored by a zero-size rectangle 40 points left of width and 5
            // points above the page bottom.
            XRect rect_pageno = new XRect(width - 40, main_page.Height - 5, 0, 0);
            xgraphic.DrawString(String.Format("{0} : " + page_no, GlobalStrings.Report_Page), footer2Font, solidBrush1, rect_pageno);

            // The icon gets a 10 by 10 box 13 points above the bottom; its x is the page width
            // minus 585, e.g. 10 on a 595-point A4 page.
            XRect rect_page_constant = new XRect((int)((double)main_page.Width - 585), main_page.Height - 13, 10, 10);

            xgraphic.DrawImage(Properties.Resources.EVTARA_report_icon, rect_page_constant);

            xgraphic.Dispose();
        }

        /// <summary>
        /// Returns the divisor that fits an image inside a frame while keeping its aspect ratio.
        /// The width ratio is tried first and kept if the image height divided by it is below
        /// frame_height; otherwise the height ratio is returned. E.g. a 400 x 300 image in a 200 x
        /// 100 frame gives 400 / 200 = 2, but 300 / 2 = 150 is not below 100. So 300 / 100 = 3 is
        /// returned, and the image becomes about 133 x 100.
        /// </summary>
        double getScalingFactorInFrame(int img_width, int img_height, int frame_width, int frame_height)
        {
            double scaling_fact_width = (double)img_width / frame_width;
            if((img_height/scaling_fact_width)<frame_height)
            {
                return scaling_fact_width;
            }
            else
            {
                return (double)img_height / frame_height;
            }
        }

        #region Nested type: NetworkComplianceData

        /// <summary>
        /// Groups a pair count and a length in metres, both nullable so either can be absent, with
        /// the test limit grade they are checked against.
        /// </summary>
        private class NetworkComplianceData
        {
            public int? noOfPairs;
            public decimal? lengthInMeters;
            public TestLimitGrade limitGrade;
        }

        #endregion

        /// <summary>
        /// Starts a new PdfDocument in main_document and picks the font family that later XFont
        /// objects use. Japanese, Korean and both Chinese variants share
        /// LocalizationFonts.Font_Korean, and every other language gets the generic sans-serif
        /// family. Call it before createDetail_cm600 or createFooter_cm600, since both read
        /// font_type.
        /// </summary>
        public void createPDFDocument() 
        {
            main_document = new PdfDocument();

            switch ((LocalizationFonts.Language)Properties.Settings.Default.CurrentLanguage)
            {
                case LocalizationFonts.Language.Japanese:
                case LocalizationFonts.Language.Korean:
                case LocalizationFonts.Language.SimplifiedChinese:
                case LocalizationFonts.Language.TraditionalChinese:
                    font_type = new FontFamily(LocalizationFonts.Font_Korean);
                    break;
                default:
                    font_type = new FontFamily(GenericFontFamilies.SansSerif);
                    break;
            }
        }
        /// <summary>
        /// Writes main_document to file_path, but returns without writing when page_no is 0, so no
        /// file is produced in that case. When bLaunch is true, the saved path is then passed to
        /// Process.Start.
        /// </summary>
        public void savePDF(string file_path, bool bLaunch)
        {
            if (page_no == 0)
                return;

            main_document.Save(file_path);
            if (bLaunch == true)
            {
                System.Diagnostics.Process.Start(file_path);
            }
        }
    }
}
