/*
 * Renders the wavelength section of a fiber test detail report onto a PDF page as a fixed grid of
 * eight rows and eight data columns. Each data column is one combination of two wavelengths, two
 * fibers and two directions. createDetail_WV first computes every cell position as an XRect,
 * derived from a stack of row rectangles plus fixed horizontal steps. It then draws the border and
 * separator lines, the row captions, the headers and finally the per-cell values from the
 * FiberTier1TestResult. Loss, margin and absolute readings are divided by 100.0 and printed with
 * two decimals, and pass/fail cells are green or red.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Drawing.Layout;
using static eXport.Structure.FiberStructure;
using ResultPassFailType = eXport.Structure.CommonStructure.ResultType;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
	partial class PDFDetailReport
	{
		/// <summary>
		/// The section box starts at (rect_loc_x, rect_loc_y) and is height tall. width is used as
		/// the absolute x where every horizontal line ends, not as an offset from rect_loc_x. Draw
		/// order inside the method does not matter for placement, because all positions are
		/// computed before anything is drawn.
		/// </summary>
		public void createDetail_WV(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, FiberTier1TestResult Fiber_test_result)
		{
			//Font Initializing
			XFont font_content = new XFont(font_type, 10, XFontStyle.Regular, font_options);

			//Color Initializing
			XSolidBrush brush_black = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
			// Green and red are used only for the PASS/FAIL text in the Result row; all captions,
			// headers and numbers are drawn in black.
			XSolidBrush brush_green = new XSolidBrush(XColor.FromKnownColor(XKnownColor.LimeGreen));
			XSolidBrush brush_red = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));

			//DetailTest Parameter Rectangle Area Initialzing
			XRect rectangle_area = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);

			//Default offset and distance settings
			int column_default_offset = 15;
			// column_default_distance is the width given to every text rectangle; all of them have
			// zero height, so text is placed by their X and Y.
			int column_default_distance = 250;
			// Horizontal step from the caption column to the first data column.
			int column_default_distance2 = 100;			
			// Horizontal step between neighbouring data columns, so data columns sit at offsets
			// 100, 160, 220, ..., 520 from the caption X.
			int column_default_distance3 = 60;

			//Drawing column XArea Initialzing
			XRect mcolumn0_area = new XRect(rectangle_area.X, rectangle_area.Y + column_default_offset, column_default_distance, 0);
			XRect mcolumn1_area = new XRect(mcolumn0_area.X, mcolumn0_area.Y + column_default_offset, column_default_distance, 0);
			XRect mcolumn2_area = new XRect(mcolumn1_area.X, mcolumn1_area.Y + column_default_offset, column_default_distance, 0);
			XRect mcolumn3_area = new XRect(mcolumn2_area.X, mcolumn2_area.Y + column_default_offset, column_default_distance, 0);
			XRect mcolumn4_area = new XRect(mcolumn3_area.X, mcolumn3_area.Y + column_default_offset, column_default_distance, 0);
			XRect mcolumn5_area = new XRect(mcolumn4_area.X, mcolumn4_area.Y + column_default_offset, column_default_distance, 0);
			XRect mcolumn6_area = new XRect(mcolumn5_area.X, mcolumn5_area.Y + column_default_offset, column_default_distance, 0);
			XRect mcolumn7_area = new XRect(mcolumn6_area.X, mcolumn6_area.Y + column_default_offset, column_default_distance, 0);
             

			// Wavelength 1 header on row 0 at offset 100 + 80 = 180, above its four data columns
			// at offsets 100 to 280.
			XRect column1_area = new XRect(mcolumn0_area.X + column_default_distance2 + 80, mcolumn0_area.Y, column_default_distance, 0);
			// Fiber 1 header of wavelength 1 on row 1 at offset 130, between its L->R column (100)
			// and R->L column (160).
			XRect column2_area = new XRect(mcolumn1_area.X + (130), mcolumn1_area.Y, column_default_distance, 0);

			// column5 to column10, at offset 100 on rows 2 to 7, hold wavelength 1, fiber 1, L->R.
			// Each following group of six rectangles repeats rows 2 to 7 one 60-point step further
			// right.
			XRect column5_area = new XRect(mcolumn2_area.X + column_default_distance2, mcolumn2_area.Y, column_default_distance, 0);
			XRect column6_area = new XRect(mcolumn3_area.X + column_default_distance2, mcolumn3_area.Y, column_default_distance, 0);
			XRect column7_area = new XRect(mcolumn4_area.X + column_default_distance2, mcolumn4_area.Y, column_default_distance, 0);
			XRect column8_area = new XRect(mcolumn5_area.X + column_default_distance2, mcolumn5_area.Y, column_default_distance, 0);
			XRect column9_area = new XRect(mcolumn6_area.X + column_default_distance2, mcolumn6_area.Y, column_default_distance, 0);
			XRect column10_area = new XRect(mcolumn7_area.X + column_default_distance2, mcolumn7_area.Y, column_default_distance, 0);
			

			// column11 to column16 at offset 160: wavelength 1, fiber 1, R->L.
			XRect column11_area = new XRect(column5_area.X + (column_default_distance3), column5_area.Y, column_default_distance, 0);
			XRect column12_area = new XRect(column6_area.X + (column_default_distance3), column6_area.Y, column_default_distance, 0);
			XRect column13_area = new XRect(column7_area.X + (column_default_distance3), column7_area.Y, column_default_distance, 0);
			XRect column14_area = new XRect(column8_area.X + (column_default_distance3), column8_area.Y, column_default_distance, 0);
			XRect column15_area = new XRect(column9_area.X + (column_default_distance3), column9_area.Y, column_default_distance, 0);
			XRect column16_area = new XRect(column10_area.X + (column_default_distance3), column10_area.Y, column_default_distance, 0);

			// Fiber 2 header of wavelength 1 at 130 + 120 = 250, between its columns at 220 and
			// 280. column20 to column25 (offset 220) hold its L->R cells.
			XRect column19_area = new XRect(column2_area.X + 120, column2_area.Y, column_default_distance, 0);
			XRect column20_area = new XRect(column11_area.X + (column_default_distance3), column11_area.Y, column_default_distance, 0);
			XRect column21_area = new XRect(column12_area.X + (column_default_distance3), column12_area.Y, column_default_distance, 0);
			XRect column22_area = new XRect(column13_area.X + (column_default_distance3), column13_area.Y, column_default_distance, 0);
			XRect column23_area = new XRect(column14_area.X + (column_default_distance3), column14_area.Y, column_default_distance, 0);
			XRect column24_area = new XRect(column15_area.X + (column_default_distance3), column15_area.Y, column_default_distance, 0);
			XRect column25_area = new XRect(column16_area.X + (column_default_distance3), column16_area.Y, column_default_distance, 0);

			// Wavelength 2 header at 180 + 250 = 430, above the data columns at offsets 340 to
			// 520.
			XRect column28_area = new XRect(column1_area.X + 250, column1_area.Y, column_default_distance, 0);
			// Fiber 1 header of wavelength 2 at 250 + 120 = 370, between its columns at 340 and
			// 400.
			XRect column29_area = new XRect(column19_area.X + 120, column19_area.Y, column_default_distance, 0);
			// column30 to column35 at offset 280: wavelength 1, fiber 2, R->L.
			XRect column30_area = new XRect(column20_area.X + (column_default_distance3), column20_area.Y, column_default_distance, 0);
			XRect column31_area = new XRect(column21_area.X + (column_default_distance3), column21_area.Y, column_default_distance, 0);
			XRect column32_area = new XRect(column22_area.X + (column_default_distance3), column22_area.Y, column_default_distance, 0);
			XRect column33_area = new XRect(column23_area.X + (column_default_distance3), column23_area.Y, column_default_distance, 0);
			XRect column34_area = new XRect(column24_area.X + (column_default_distance3), column24_area.Y, column_default_distance, 0);
			XRect column35_area = new XRect(column25_area.X + (column_default_distance3), column25_area.Y, column_default_distance, 0);

			// Fiber 2 header of wavelength 2 at 370 + 120 = 490, between its columns at 460 and
			// 520. column39 to column44 (offset 340) hold wavelength 2, fiber 1, L->R.
			XRect column38_area = new XRect(column29_area.X + 120, column29_area.Y, column_default_distance, 0);
			XRect column39_area = new XRect(column30_area.X + (column_default_distance3), column30_area.Y, column_default_distance, 0);
			XRect column40_area = new XRect(column31_area.X + (column_default_distance3), column31_area.Y, column_default_distance, 0);
			XRect column41_area = new XRect(column32_area.X + (column_default_distance3), column32_area.Y, column_default_distance, 0);
			XRect column42_area = new XRect(column33_area.X + (column_default_distance3), column33_area.Y, column_default_distance, 0);
			XRect column43_area = new XRect(column34_area.X + (column_default_distance3), column34_area.Y, column_default_distance, 0);
			XRect column44_area = new XRect(column35_area.X + (column_default_distance3), column35_area.Y, column_default_distance, 0);
			// column45 to column50 at offset 400: wavelength 2, fiber 1, R->L.
			XRect column45_area = new XRect(column39_area.X + column_default_distance3, column39_area.Y, column_default_distance, 0);
			XRect column46_area = new XRect(column40_area.X + column_default_distance3, column40_area.Y, column_default_distance, 0);
			XRect column47_area = new XRect(column41_area.X + column_default_distance3, column41_area.Y, column_default_distance, 0);
			XRect column48_area = new XRect(column42_area.X + (column_default_distance3), column42_area.Y, column_default_distance, 0);
			XRect column49_area = new XRect(column43_area.X + (column_default_distance3), column43_area.Y, column_default_distance, 0);
			XRect column50_area = new XRect(column44_area.X + (column_default_distance3), column44_area.Y, column_default_distance, 0);
			// column51 to column56 at offset 460: wavelength 2, fiber 2, L->R.
			XRect column51_area = new XRect(column45_area.X + (column_default_distance3), column45_area.Y, column_default_distance, 0);
			XRect column52_area = new XRect(column46_area.X + (column_default_distance3), column46_area.Y, column_default_distance, 0);
			XRect column53_area = new XRect(column47_area.X + (column_default_distance3), column47_area.Y, column_default_distance, 0);
			XRect column54_area = new XRect(column48_area.X + (column_default_distance3), column48_area.Y, column_default_distance, 0);
			XRect column55_area = new XRect(column49_area.X + (column_default_distance3), column49_area.Y, column_default_distance, 0);
			XRect column56_area = new XRect(column50_area.X + (column_default_distance3), column50_area.Y, column_default_distance, 0);
			// column57 to column62 at offset 520: wavelength 2, fiber 2, R->L, the last data
			// column.
			XRect column57_area = new XRect(column51_area.X + (column_default_distance3), column51_area.Y, column_default_distance, 0);
			XRect column58_area = new XRect(column52_area.X + (column_default_distance3), column52_area.Y, column_default_distance, 0);
			XRect column59_area = new XRect(column53_area.X + (column_default_distance3), column53_area.Y, column_default_distance, 0);
			XRect column60_area = new XRect(column54_area.X + (column_default_distance3), column54_area.Y, column_default_distance, 0);
			XRect column61_area = new XRect(column55_area.X + (column_default_distance3), column55_area.Y, column_default_distance, 0);
			XRect column62_area = new XRect(column56_area.X + (column_default_distance3), column56_area.Y, column_default_distance, 0);

			// Top border of the section, drawn with a 1-point pen from rect_loc_x to x = width.
			Point start_point = new Point(rect_loc_x, rect_loc_y);
			Point end_point = new Point(width, rect_loc_y);

			XColor line_color = XColor.FromArgb(0, 0, 0);
			XPen line_style = new XPen(line_color, 1);
			// All drawing below goes through this one graphics object, which is disposed at the
			// end of the method.
			XGraphics g = XGraphics.FromPdfPage(main_page);

			//Subject Title Line generating
			g.DrawLine(line_style, start_point, end_point);

			// Bottom border at rect_loc_y + height, also 1 point thick. The separators between
			// rows use the thinner 0.5-point pen.
			start_point = new Point(rect_loc_x, rect_loc_y + height);
			end_point = new Point(width, rect_loc_y + height);

			line_color = XColor.FromArgb(0, 0, 0);
			XPen line_style2 = new XPen(line_color, 0.5);
			XPen line_style3 = new XPen(line_color, 1);
			
			//Contents Line generating
			g.DrawLine(line_style3, start_point, end_point);
			// The format string has no placeholder, so the string.Empty argument is ignored and
			// the caption is just the localized label followed by " : ".
			g.DrawString(string.Format(eXport.Localization.GlobalStrings.TestResult_Wavelength + " : ", string.Empty), font_content, brush_black, mcolumn0_area);

			// Separators sit 5 points below each row's Y, within the 15-point gap before the next
			// row. One is drawn under each of rows 0 to 6; none is drawn under row 7.
			start_point = new Point(rect_loc_x, (int)mcolumn0_area.Y + 5);
			end_point = new Point(width, (int)mcolumn0_area.Y + 5);
			
			g.DrawLine(line_style2, start_point, end_point);
			// Rows 1 and 2 carry the fiber and direction headers and get no caption in the left
			// column.
			start_point = new Point(rect_loc_x, (int)mcolumn1_area.Y + 5);
			end_point = new Point(width, (int)mcolumn1_area.Y + 5);
			
			g.DrawLine(line_style2, start_point, end_point);

			start_point = new Point(rect_loc_x, (int)mcolumn2_area.Y + 5);
			end_point = new Point(width, (int)mcolumn2_area.Y + 5);
			
			g.DrawLine(line_style2, start_point, end_point);

			// Row 3 caption; the PASS/FAIL results for every column appear on this row.
			g.DrawString(string.Format(eXport.Localization.GlobalStrings.TestResult_Result + " : ", string.Empty), font_content, brush_black, mcolumn3_area);
			start_point = new Point(rect_loc_x, (int)mcolumn3_area.Y + 5);
			end_point = new Point(width, (int)mcolumn3_area.Y + 5);
			
			g.DrawLine(line_style2, start_point, end_point);


			// Units are appended outside the localized text, so translations supply only the word,
			// not "(dB)" or "(dBm)".
			g.DrawString(string.Format(eXport.Localization.GlobalStrings.TestResult_Loss + " (dB) ", string.Empty), font_content, brush_black, mcolumn4_area);
			start_point = new Point(rect_loc_x, (int)mcolumn4_area.Y + 5);
			end_point = new Point(width, (int)mcolumn4_area.Y + 5);
			
			g.DrawLine(line_style2, start_point, end_point);
			g.DrawString(string.Format(eXport.Localization.GlobalStrings.TestResult_Limit + " (dB)", string.Empty), font_content, brush_black, mcolumn5_area);
			start_point = new Point(rect_loc_x, (int)mcolumn5_area.Y + 5);
			end_point = new Point(width, (int)mcolumn5_area.Y + 5);
			
			g.DrawLine(line_style2, start_point, end_point);

			g.DrawString(string.Format(eXport.Localization.GlobalStrings.TestResult_Margin + " (dB)", string.Empty), font_content, brush_black, mcolumn6_area);
			start_point = new Point(rect_loc_x, (int)mcolumn6_area.Y + 5);
			end_point = new Point(width, (int)mcolumn6_area.Y + 5);
			
			g.DrawLine(line_style2, start_point, end_point);
			g.DrawString(string.Format(eXport.Localization.GlobalStrings.TestResult_Absolute + " (dBm)", string.Empty), font_content, brush_black, mcolumn7_area);

			// Each vertical divider sits 15 points left of a data column and ends 5 points below
			// row 7. Its top sets its reach: this one and the column39 divider start at the top
			// border and separate captions from wavelength 1 and wavelength 1 from wavelength 2.
			// Fiber dividers start at row 0's separator, and direction dividers at row 1's.
			// Example with rect_loc_y = 100: row 0 Y is 115, so 115 - 15 = 100, the top border.
			start_point = new Point((int)column5_area.X - column_default_offset, (int)column1_area.Y - column_default_offset);
			end_point = new Point((int)column5_area.X - column_default_offset, (int)column10_area.Y + 5);
			g.DrawLine(line_style2, start_point, end_point);

			// Direction divider at offset 145. column11.Y - 10 equals row 1's separator (row2.Y -
			// 10 = row1.Y + 5), so it spans only rows 2 to 7.
			start_point = new Point((int)column11_area.X - column_default_offset, (int)column11_area.Y - 10);
			end_point = new Point((int)column11_area.X - column_default_offset, (int)column10_area.Y + 5);
			g.DrawLine(line_style2, start_point, end_point);

			// Fiber divider at offset 205. Starting at column19.Y - 10 (row 0's separator), it
			// also crosses the Fiber 1 / Fiber 2 header row.
			start_point = new Point((int)column20_area.X - column_default_offset, (int)column19_area.Y - 10);
			end_point = new Point((int)column20_area.X - column_default_offset, (int)column10_area.Y + 5);
			g.DrawLine(line_style2, start_point, end_point);

			// Direction divider inside wavelength 1, fiber 2, at offset 265.
			start_point = new Point((int)column30_area.X - column_default_offset, (int)column30_area.Y - 10);
			end_point = new Point((int)column30_area.X - column_default_offset, (int)column10_area.Y + 5);
			g.DrawLine(line_style2, start_point, end_point);

			// Wavelength divider at offset 325, running from the top border so it also splits the
			// wavelength header row.
			start_point = new Point((int)column39_area.X - column_default_offset, (int)column28_area.Y - column_default_offset);
			end_point = new Point((int)column39_area.X - column_default_offset, (int)column10_area.Y + 5);
			g.DrawLine(line_style2, start_point, end_point);

			// Direction divider inside wavelength 2, fiber 1, at offset 385.
			start_point = new Point((int)column45_area.X - column_default_offset, (int)column45_area.Y - 10);
			end_point = new Point((int)column45_area.X - column_default_offset, (int)column10_area.Y + 5);
			g.DrawLine(line_style2, start_point, end_point);

			// Fiber divider inside wavelength 2 at offset 445, starting at row 0's separator like
			// the one at 205.
			start_point = new Point((int)column51_area.X - column_default_offset, (int)column38_area.Y - 10);
			end_point = new Point((int)column51_area.X - column_default_offset, (int)column10_area.Y + 5);
			g.DrawLine(line_style2, start_point, end_point);

			// Direction divider inside wavelength 2, fiber 2, at offset 505.
			start_point = new Point((int)column57_area.X - column_default_offset, (int)column57_area.Y - 10);
			end_point = new Point((int)column57_area.X - column_default_offset, (int)column10_area.Y + 5);
			g.DrawLine(line_style2, start_point, end_point);

			// The wavelength value is concatenated with " nm" as it stands, with no number
			// formatting applied.
			g.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_fiber.wavelength1 + " nm"), font_content, brush_black, column1_area);
			g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fiber + " 1"), font_content, brush_black, column2_area);
			// Direction labels are drawn unconditionally, even where the single-direction test
			// method leaves the cells under them empty.
			g.DrawString(string.Format("{0}", "L->R"), font_content, brush_black, column5_area);

			// Only the PASS value prints Pass in green; every other resultPassFailType value
			// prints Fail in red.
			if (Fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultPassFailType == ResultPassFailType.PASS)
				g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Pass), font_content, brush_green, column6_area);
			else
				g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fail), font_content, brush_red, column6_area);


			// Loss is resultData / 100.0 shown with two decimals, so a stored 250 prints as
			// "2.50".
			g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData / 100.0), font_content, brush_black, column7_area);



			// Limit is not stored; it is derived as loss plus margin. With resultData 250 and
			// margin 150, (250 + 150) / 100.0 prints "4.00", and the margin cell below shows
			// "1.50".
			g.DrawString(string.Format("{0:0.00}", (Fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData + Fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin) / 100.0), font_content, brush_black, column8_area);
			g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin / 100.0), font_content, brush_black, column9_area);

			// A zero calibration reading is shown as absent. The else branch passes "-" as the
			// format string, which has no placeholder, so the argument is ignored and a dash is
			// printed.
			if (Fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote != 0)
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote / 100.0), font_content, brush_black, column10_area);
			else
				g.DrawString(string.Format("-", Fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote / 100.0), font_content, brush_black, column10_area);


			// These labels and the Fiber 2 header are drawn before the test-method check, so they
			// appear in every mode.
			g.DrawString(string.Format("{0}", "R->L"), font_content, brush_black, column11_area);
			g.DrawString(string.Format("{0}", "L->R"), font_content, brush_black, column20_area);
			g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fiber + " 2"), font_content, brush_black, column19_area);


			// Unless testMethod is exactly "Single Direction" (ordinal, case-sensitive
			// comparison), the fiber 1 R->L and fiber 2 L->R cells of wavelength 1 are filled. In
			// single-direction mode those two columns keep only their direction labels, while
			// fiber 1 L->R and fiber 2 R->L are always filled.
			if (Fiber_test_result.autotest_info_fiber.testMethod != "Single Direction")
			{

				if (Fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultPassFailType == ResultPassFailType.PASS)
					g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Pass), font_content, brush_green, column12_area);
				else
					g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fail), font_content, brush_red, column12_area);


				// Same loss, limit and margin derivation as the L->R column, using the
				// RemoteToLocal result of fiber 1.
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData / 100.0), font_content, brush_black, column13_area);
				g.DrawString(string.Format("{0:0.00}", (Fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData + Fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin) / 100.0), font_content, brush_black, column14_area);
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin / 100.0), font_content, brush_black, column15_area);

				if (Fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal != 0)
					g.DrawString(string.Format("{0:0.00}", Fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal / 100.0), font_content, brush_black, column16_area);
				else
					g.DrawString(string.Format("-", Fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal / 100.0), font_content, brush_black, column16_area);

				// Fiber 2 L->R result, drawn at offset 220 only in bidirectional mode.
				if (Fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultPassFailType == ResultPassFailType.PASS)
					g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Pass), font_content, brush_green, column21_area);
				else
					g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fail), font_content, brush_red, column21_area);

				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData / 100.0), font_content, brush_black, column22_area);
				g.DrawString(string.Format("{0:0.00}", (Fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData + Fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin) / 100.0), font_content, brush_black, column23_area);
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin / 100.0), font_content, brush_black, column24_area);

				// The absolute value here reads dbm_Wavelength1_LocalToRemote, the same
				// calibration field used for fiber 1's L->R column. caliData is indexed by
				// wavelength and direction only, not by fiber.
				if (Fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote != 0)
					g.DrawString(string.Format("{0:0.00}", Fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote / 100.0), font_content, brush_black, column25_area);
				else
					g.DrawString(string.Format("-", Fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote / 100.0), font_content, brush_black, column25_area);

			}

			// Fiber 2 R->L for wavelength 1 (offset 280) is filled whatever the test method.
			g.DrawString(string.Format("{0}", "R->L"), font_content, brush_black, column30_area);

			// Same PASS/FAIL coloring rule as the other result cells.
			if (Fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultPassFailType == ResultPassFailType.PASS)
				g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Pass), font_content, brush_green, column31_area);
			else
				g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fail), font_content, brush_red, column31_area);


			g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData / 100.0), font_content, brush_black, column32_area);
			g.DrawString(string.Format("{0:0.00}", (Fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData + Fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin) / 100.0), font_content, brush_black, column33_area);
			g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin / 100.0), font_content, brush_black, column34_area);

			// This absolute cell shares dbm_Wavelength1_RemoteToLocal with fiber 1's R->L column
			// at offset 160.
			if (Fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal != 0)
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal / 100.0), font_content, brush_black, column35_area);
			else
				g.DrawString(string.Format("-", Fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal / 100.0), font_content, brush_black, column35_area);

			// Headers for wavelength 2 are drawn here rather than with the wavelength 1 headers;
			// their positions were fixed earlier, so the order only affects code layout.
			g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fiber + " 1"), font_content, brush_black, column29_area);
			g.DrawString(string.Format("{0}", "L->R"), font_content, brush_black, column39_area);

			// Wavelength 2, fiber 1, L->R (offset 340) is filled in every test mode.
			if (Fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultPassFailType == ResultPassFailType.PASS)
				g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Pass), font_content, brush_green, column40_area);
			else
				g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fail), font_content, brush_red, column40_area);


			// Loss, limit and margin use the same divide-by-100.0 rule and the same
			// loss-plus-margin limit as the wavelength 1 cells.
			g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData / 100.0), font_content, brush_black, column41_area);
			g.DrawString(string.Format("{0:0.00}", (Fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData + Fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin) / 100.0), font_content, brush_black, column42_area);
			g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin / 100.0), font_content, brush_black, column43_area);

			// A zero wavelength 2 L->R calibration value again prints a dash instead of 0.00.
			if (Fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote != 0)
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote / 100.0), font_content, brush_black, column44_area);
			else
				g.DrawString(string.Format("-", Fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote / 100.0), font_content, brush_black, column44_area);

			// The wavelength 2 header uses wavelength2, printed as it stands with " nm" appended.
			g.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_fiber.wavelength2 + " nm"), font_content, brush_black, column28_area);
			g.DrawString(string.Format("{0}", "R->L"), font_content, brush_black, column45_area);
			g.DrawString(string.Format("{0}", "L->R"), font_content, brush_black, column51_area);
			g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fiber + " 2"), font_content, brush_black, column38_area);



			// The same single-direction rule applies to wavelength 2. The fiber 1 R->L cells
			// (offset 400) and fiber 2 L->R cells (offset 460) are filled only when testMethod is
			// not "Single Direction".
			if (Fiber_test_result.autotest_info_fiber.testMethod != "Single Direction")
			{

				if (Fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultPassFailType == ResultPassFailType.PASS)
					g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Pass), font_content, brush_green, column46_area);
				else
					g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fail), font_content, brush_red, column46_area);


				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData / 100.0), font_content, brush_black, column47_area);
				g.DrawString(string.Format("{0:0.00}", (Fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData + Fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin) / 100.0), font_content, brush_black, column48_area);
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin / 100.0), font_content, brush_black, column49_area);

				if (Fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal != 0)
					g.DrawString(string.Format("{0:0.00}", Fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal / 100.0), font_content, brush_black, column50_area);
				else
					g.DrawString(string.Format("-", Fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal / 100.0), font_content, brush_black, column50_area);

				// Fiber 2 L->R for wavelength 2 uses its own fiber2 result for pass/fail, loss,
				// limit and margin.
				if (Fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultPassFailType == ResultPassFailType.PASS)
					g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Pass), font_content, brush_green, column52_area);
				else
					g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fail), font_content, brush_red, column52_area);

				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData / 100.0), font_content, brush_black, column53_area);
				g.DrawString(string.Format("{0:0.00}", (Fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData + Fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin) / 100.0), font_content, brush_black, column54_area);
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin / 100.0), font_content, brush_black, column55_area);

				// As with wavelength 1, the fiber 2 L->R absolute value reuses the calibration
				// field shown for fiber 1 L->R.
				if (Fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote != 0)
					g.DrawString(string.Format("{0:0.00}", Fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote / 100.0), font_content, brush_black, column56_area);
				else
					g.DrawString(string.Format("-", Fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote / 100.0), font_content, brush_black, column56_area);

			}

			// Wavelength 2, fiber 2, R->L (offset 520) is filled in every test mode.
			g.DrawString(string.Format("{0}", "R->L"), font_content, brush_black, column57_area);

			if (Fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultPassFailType == ResultPassFailType.PASS)
				g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Pass), font_content, brush_green, column58_area);
			else
				g.DrawString(string.Format("{0}", eXport.Localization.GlobalStrings.TestResult_Fail), font_content, brush_red, column58_area);

			// Loss, limit (resultData + margin) and margin for the last column, each divided by
			// 100.0.
			g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData / 100.0), font_content, brush_black, column59_area);
			g.DrawString(string.Format("{0:0.00}", (Fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData + Fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin) / 100.0), font_content, brush_black, column60_area);
			g.DrawString(string.Format("{0:0.00}", Fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin / 100.0), font_content, brush_black, column61_area);

			// Absolute cell of the last column; it shares dbm_Wavelength2_RemoteToLocal with fiber
			// 1's R->L column at offset 400.
			if (Fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal != 0)
				g.DrawString(string.Format("{0:0.00}", Fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal / 100.0), font_content, brush_black, column62_area);
			else
				g.DrawString(string.Format("-", Fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal / 100.0), font_content, brush_black, column62_area);

			// PDFsharp allows only one active XGraphics per page. Disposing this one finishes the
			// section's drawing and lets later code open a new XGraphics on main_page.
			g.Dispose();

		}
	}
}
