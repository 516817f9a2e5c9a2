/*
 * Draws two sections of a fibre test PDF report with PDFsharp: a network-limits table that can
 * continue onto extra pages, and a power-meter wavelength table. createDetail_Network lists each
 * active limit with its overall loss result, next to a grid of compliant networks. Whenever either
 * column gets near the page bottom, it calls createPdfPage. It then draws the frame, printed date,
 * signature, software versions and page footer on whichever page it ends on. createPdfPage closes
 * the frame of the current page, stamps its number, increments the shared page_no field and
 * returns graphics for a fresh A4 page added to main_document. createDetail_PM_WV fills one
 * fixed-size block with the reading, limit and margin for a single wavelength.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.Content;
using eXport.Structure;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
	internal partial class PDFDetailReport
	{
		/// <summary>
		/// Rows start 15 points below the headers and move down 15 points each. Entries of
		/// Fiber_test_result.Results are read by index, so the collection must support indexing.
		/// The graphics object may be replaced by createPdfPage part-way through, so all later
		/// drawing, the footer included, goes to the last page created.
		/// </summary>
		public void createDetail_Network(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, FiberStructure.FiberTier1TestResult Fiber_test_result)
		{
			XFont main_font = new XFont(font_type, 14, XFontStyle.Bold, font_options);
			XFont normal_font = new XFont(font_type, 10, XFontStyle.Regular, font_options);
			XFont small_font = new XFont(font_type, 8, XFontStyle.Regular, font_options);

			XSolidBrush black_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
			XSolidBrush gray_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.LightGray));
			XSolidBrush green_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Green));
			XSolidBrush red_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));
			XSolidBrush white_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.White));

			XRect rect;
			// The content area is inset 8 points from rect_loc_x and is 10 points narrower than
			// width.
			XRect main_rect = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);

			int Pdf_Margin = 250;
			// Set at the first page break; after the loop it selects which set of closing lines is
			// drawn.
			bool edit_yes = false;

			// Three header cells: the limit-name column at the content's left edge, the result
			// column 230 points to its right (250 minus 20), and the compliant-network column 295
			// points right (250 plus 45). For example, with rect_loc_x 10 the columns start at x
			// 18, 248 and 313.
			XRect network_criteria_rect = new XRect(main_rect.X, main_rect.Y + 15, Pdf_Margin, 0);
			XRect network_criteria_rect2 = new XRect(network_criteria_rect.X + network_criteria_rect.Width - 20, network_criteria_rect.Y, Pdf_Margin, 0);
			XRect network_criteria_rect4 = new XRect(network_criteria_rect.X + network_criteria_rect.Width + 45, (network_criteria_rect.Y + network_criteria_rect.Height), 50, 0);

			Point pt_rect1 = new Point(rect_loc_x, rect_loc_y);
			Point pt_rect2 = new Point(width, rect_loc_y);
			XColor rect1_color = XColor.FromArgb(0, 0, 0);
			XPen rect1_pen = new XPen(rect1_color, 1);

			XGraphics gfx = XGraphics.FromPdfPage(main_page);

			Point l1_start = new Point(rect_loc_x, rect_loc_y + height);
			Point l1_end = new Point(width, rect_loc_y + height);
			XColor line1_color = XColor.FromArgb(0, 0, 0);
			XPen line2_pen = new XPen(line1_color, 0.5);
			XPen line1_pen = new XPen(line1_color, 1);

			gfx.DrawString(string.Format(Localization.GlobalStrings.TestResult_Network_Limits), normal_font, black_brush, network_criteria_rect);
			gfx.DrawString(string.Format(Localization.GlobalStrings.TestResult_Result), normal_font, black_brush, network_criteria_rect2);
			gfx.DrawString(string.Format(Localization.GlobalStrings.Report_Fiber_Compliant_Networks), normal_font, black_brush, network_criteria_rect4);

			XRect tag_test_RECT, tag_test_RECT2;
			bool first_page = true;
			int gap = 0;
			int coulmn_gap = 15;
			int column_no = 0; int net_cnt = 0;

			int net_tot_count = 0;

			// Counts the results by enumeration; this total is the stop value for both column
			// cursors below.
			foreach (FiberStructure.FiberNetworkResults networks in Fiber_test_result.Results)
			{
				net_tot_count++;

			}

			int test_data2 = 15;
			int gap_orig = 150;
			int gap2 = 0;

			// The first row cells sit one step below the headers. gap2 tracks the lowest Y drawn
			// so far and later sets where the frame's bottom line goes.
			tag_test_RECT = new XRect(network_criteria_rect.X, network_criteria_rect.Y + coulmn_gap, network_criteria_rect.Width, 0);
			tag_test_RECT2 = new XRect(network_criteria_rect2.X, network_criteria_rect2.Y + coulmn_gap, network_criteria_rect2.Width, 0);
			gap2 = (int)(tag_test_RECT2.Y);
			// The compliant-network grid starts on the same row, 45 points past the right edge of
			// the limit-name column.
			XRect tag_limit_RECT = new XRect(tag_test_RECT.X + tag_test_RECT.Width + 45, tag_test_RECT.Y, 50, 0);


			// Each pass fills as much of both columns as fits on the current page. The loop allows
			// at most ten passes and exits early once both cursors reach the total; with an empty
			// Results list this happens on the first pass.
			for (int page_loop = 0; page_loop < 10; page_loop++)
			{
				if (net_cnt == net_tot_count && column_no == net_tot_count)
				{
					break;
				}

				// Page break: if either column's last row is within 50 points of the bottom, the
				// current page's frame is closed at gap2 + 10 and a new page is started before
				// more rows are drawn.
				if ((int)tag_test_RECT2.Y >= (int)main_page.Height.Point - 50 || (int)tag_limit_RECT.Y >= (int)main_page.Height.Point - 50)
				{
					edit_yes = true;
					Point l2_start = new Point(rect_loc_x, gap2 + 10);
					Point l2_end = new Point(width, gap2 + 10);

					gfx.DrawLine(line1_pen, l2_start, l2_end);

					// On the first page the divider starts at the top of the section (header Y
					// minus 15, which is rect_loc_y). On later pages it starts at the reset header
					// Y of 10.
					if (first_page)
					{
						gap = (int)network_criteria_rect.Y - 15;
						first_page = false;
					}
					else
						gap = (int)network_criteria_rect.Y;

					Point l3_start = new Point((int)network_criteria_rect4.X - 5, gap);
					Point l3_end = new Point((int)network_criteria_rect4.X - 5, gap2 + 10);

					gfx.DrawLine(line2_pen, l3_start, l3_end);

					// The rect's Height is used by createPdfPage as the frame's bottom Y, not as a
					// height, so the side borders run from gap2 + 10 up to y 10.
					rect = new XRect(10, 10, (int)main_rect.Width, gap2 + 10);

					// createPdfPage disposes the graphics it receives, so the returned object must
					// replace gfx before any further drawing.
					gfx = createPdfPage(rect, gfx, line1_pen);

					// Positions on the new page: limit names at x 18, results at x 250 (10 + 240),
					// compliant networks at x 315. Limit rows start at y 25 and the grid starts at
					// y 20.
					network_criteria_rect.X = 18;
					network_criteria_rect.Y = 10;
					network_criteria_rect2.X = network_criteria_rect.Y + 240;
					network_criteria_rect2.Y = 10;
					tag_limit_RECT.X = network_criteria_rect2.X + 65;
					tag_limit_RECT.Y = 20;

				}


				// The row offset restarts on each pass, so the first limit row on a page sits 15
				// points below the header row.
				coulmn_gap = 15;
				// Left column: resumes at column_no, the first result not yet handled. A result
				// with LimitActive 0 is not drawn but still advances column_no.
				for (int i1 = column_no; i1 < net_tot_count; i1++)
				{
					if (Fiber_test_result.Results[i1].LimitActive > 0)
					{

						tag_test_RECT = new XRect(network_criteria_rect.X, network_criteria_rect.Y + coulmn_gap, network_criteria_rect.Width, 0);
						tag_test_RECT2 = new XRect(network_criteria_rect2.X, network_criteria_rect2.Y + coulmn_gap, network_criteria_rect2.Width, 0);
						coulmn_gap = coulmn_gap + 15;

						// limit_name is a byte buffer; it is decoded as ASCII and trailing NUL
						// padding is trimmed.
						gfx.DrawString(string.Format("{0}", System.Text.Encoding.ASCII.GetString(Fiber_test_result.Results[i1].limit_name).TrimEnd('\0')), normal_font, black_brush, tag_test_RECT);

						// The shown result combines the loss and fibre-length verdicts through
						// FiberPostProcessing. Only FAIL is drawn in red; every other value is
						// drawn in green.
						CommonStructure.ResultType LossFiberRes = PostProcessingModule.FiberPostProcessing.getTotalFiberResult_Loss(Fiber_test_result.Results[i1].resultPassFailLoss, Fiber_test_result.Results[i1].resultPassFail_fiberLength);

						if (LossFiberRes == CommonStructure.ResultType.FAIL)
							gfx.DrawString(string.Format("{0}", LossFiberRes), normal_font, red_brush, tag_test_RECT2);
						else
							gfx.DrawString(string.Format("{0}", LossFiberRes), normal_font, green_brush, tag_test_RECT2);
					}
					column_no++;

					// This check comes after column_no is incremented, so the row just drawn is
					// counted and the next pass resumes after it.
					if ((int)tag_test_RECT2.Y >= (int)main_page.Height.Point - 50)
						break;
				}
				// Right column: compliant names are laid out two per row, and temp_gap counts the
				// names drawn in this pass. When temp_gap is 0 or even, the name goes in the left
				// cell and the cursor moves 150 right. When it is odd, the name goes in the right
				// cell and the cursor moves 150 back left and 15 down. From x 313: first name at
				// 313, second at 463, third at 313 one row lower.
				int temp_gap = 0;
				for (int i2 = net_cnt; i2 < net_tot_count; i2++)
				{
					if (temp_gap == 0)
					{
						// A network counts as compliant only when both its loss and its
						// fibre-length results are PASS. Non-compliant entries are skipped but still
						// counted in net_cnt.
						if (Fiber_test_result.Results[i2].resultPassFailLoss == CommonStructure.ResultType.PASS && Fiber_test_result.Results[i2].resultPassFail_fiberLength == CommonStructure.ResultType.PASS)
						{
							gfx.DrawString(string.Format("{0}", System.Text.Encoding.ASCII.GetString(Fiber_test_result.Results[i2].limit_name).TrimEnd('\0')), normal_font, black_brush, tag_limit_RECT);

							tag_limit_RECT = new XRect(tag_limit_RECT.X + gap_orig, tag_limit_RECT.Y, 50, 0);

							gap2 = (int)tag_limit_RECT.Y;
							temp_gap++;
						}
						// Incremented whether or not the entry is drawn, so net_cnt reaches
						// net_tot_count once every result has been considered.
						net_cnt++;
						continue;
					}
					else if (temp_gap % 2 == 0)
					{
						if (Fiber_test_result.Results[i2].resultPassFailLoss == CommonStructure.ResultType.PASS && Fiber_test_result.Results[i2].resultPassFail_fiberLength == CommonStructure.ResultType.PASS)
						{
							gfx.DrawString(string.Format("{0}", System.Text.Encoding.ASCII.GetString(Fiber_test_result.Results[i2].limit_name).TrimEnd('\0')), normal_font, black_brush, tag_limit_RECT);

							tag_limit_RECT = new XRect(tag_limit_RECT.X + gap_orig, tag_limit_RECT.Y, 50, 0);

							gap2 = (int)tag_limit_RECT.Y;
							temp_gap++;
						}
						net_cnt++;
						continue;
					}
					else
					{
						if (Fiber_test_result.Results[i2].resultPassFailLoss == CommonStructure.ResultType.PASS && Fiber_test_result.Results[i2].resultPassFail_fiberLength == CommonStructure.ResultType.PASS)
						{
							gfx.DrawString(string.Format("{0}", System.Text.Encoding.ASCII.GetString(Fiber_test_result.Results[i2].limit_name).TrimEnd('\0')), normal_font, black_brush, tag_limit_RECT);

							tag_limit_RECT = new XRect(tag_limit_RECT.X - gap_orig, tag_limit_RECT.Y + test_data2, 50, 0);

							gap2 = (int)tag_limit_RECT.Y;
							temp_gap++;
						}
						net_cnt++;
						// The page-bottom check runs only in this branch, after a row's second
						// cell or after a non-compliant entry seen while temp_gap is odd.
						if ((int)tag_limit_RECT.Y >= (int)main_page.Height.Point - 50)
							break;
					}

				}

				// gap2 takes the larger Y of the two columns' last rows, so the next page-break
				// check and the closing lines sit below both columns.
				if (tag_test_RECT2.Y > tag_limit_RECT.Y)
					gap2 = (int)tag_test_RECT2.Y;
				else
					gap2 = (int)tag_limit_RECT.Y;




			}



			// After at least one page break, the final page gets its own top line at y 10, the
			// column divider from the reset header Y, and a bottom line at gap2 + 10.
			if (edit_yes)
			{
				Point l3_start = new Point((int)network_criteria_rect4.X - 5, (int)network_criteria_rect.Y);
				Point l3_end = new Point((int)network_criteria_rect4.X - 5, gap2 + 10);

				gfx.DrawLine(line2_pen, l3_start, l3_end);

				Point l1_start2 = new Point(rect_loc_x, 10);
				Point l1_end2 = new Point(width, 10);

				gfx.DrawLine(line1_pen, l1_start2, l1_end2);

				Point l4_start = new Point(rect_loc_x, gap2 + 10);
				Point l4_end = new Point(width, gap2 + 10);

				gfx.DrawLine(line1_pen, l4_start, l4_end);
			}
			else
			{
				// With no page break, the section's side borders run from y 10 to gap2 + 15, and
				// the divider starts at the header top (header Y minus 15).
				int start_line;


				start_line = 10;
				Point l3_start = new Point(rect_loc_x, start_line);
				Point l3_end = new Point(rect_loc_x, gap2 + 15);
				Point l8_start = new Point(width, start_line);
				Point l8_end = new Point(width, gap2 + 15);
				gfx.DrawLine(line1_pen, l3_start, l3_end);
				gfx.DrawLine(line1_pen, l8_start, l8_end);

				Point l6_start = new Point(rect_loc_x, gap2 + 15);
				Point l6_end = new Point(width, gap2 + 15);

				gfx.DrawLine(line1_pen, l6_start, l6_end);


				Point l9_start = new Point((int)network_criteria_rect4.X - 5, (int)network_criteria_rect.Y - 15);
				Point l9_end = new Point((int)network_criteria_rect4.X - 5, gap2 + 15);

				gfx.DrawLine(line2_pen, l9_start, l9_end);

			}

			// The footer block is anchored 40 points above the bottom of main_page. The software
			// row sits 15 points below the date row, and each row has a thin rule 5 points below
			// its text.
			XRect date_RECT = new XRect(network_criteria_rect.X, (double)main_page.Height - 40, network_criteria_rect.Width, network_criteria_rect.Height);

			XRect date_day_RECT = new XRect(date_RECT.X, date_RECT.Y, date_RECT.Width, date_RECT.Height);
			gfx.DrawString(string.Format(Localization.GlobalStrings.Report_Printed + " : "), normal_font, black_brush, date_day_RECT);

			XRect date_val_RECT = new XRect(date_day_RECT.X + 50, date_day_RECT.Y, date_day_RECT.Width, date_day_RECT.Height);
			gfx.DrawString(string.Format("{0} {1}", date, datetime), normal_font, black_brush, date_val_RECT);

			XRect sign_RECT = new XRect(date_RECT.X + 400, date_RECT.Y, date_RECT.Width, date_RECT.Height);
			gfx.DrawString(string.Format(Localization.GlobalStrings.Report_Signature + " : "), normal_font, black_brush, sign_RECT);

			Point l2_start1 = new Point((int)date_RECT.X - 8, (int)date_RECT.Y + 5);
			Point l2_end1 = new Point(width, (int)date_RECT.Y + 5);
			gfx.DrawLine(line2_pen, l2_start1, l2_end1);

			XRect software_RECT = new XRect(date_RECT.X, date_RECT.Y + 15, date_RECT.Width, date_RECT.Height);
			gfx.DrawString(string.Format("{0} : ", Localization.GlobalStrings.Report_Device_Software), normal_font, black_brush, software_RECT);

			string Dec_String;

			// The device software version comes from the test record; the reporting software
			// version comes from application settings.
			Dec_String = Fiber_test_result.autotest_info_common.localsoftver;



			XRect software_val_RECT = new XRect(software_RECT.X + 100, software_RECT.Y, software_RECT.Width, software_RECT.Height);
			gfx.DrawString(Dec_String, normal_font, black_brush, software_val_RECT);

			XRect software_val_RECT2 = new XRect(software_RECT.X + 400, software_RECT.Y, software_RECT.Width, software_RECT.Height);
			gfx.DrawString(string.Format("{0} : ", Localization.GlobalStrings.Report_Reporting_Software), normal_font, black_brush, software_val_RECT2);
			XRect software_val_RECT3 = new XRect(software_val_RECT2.X + 130, software_val_RECT2.Y, software_val_RECT2.Width, software_val_RECT2.Height);
			gfx.DrawString(string.Format(Properties.Settings.Default.eXportVer), normal_font, black_brush, software_val_RECT3);

			Point l2_start2 = new Point((int)software_RECT.X - 8, (int)software_RECT.Y + 5);
			Point l2_end2 = new Point(width, (int)software_RECT.Y + 5);
			gfx.DrawLine(line2_pen, l2_start2, l2_end2);



			Point v3_start1 = new Point(width, 10);
			Point v3_end1 = new Point(width, (int)software_RECT.Y + 5);

			Point v4_start1 = new Point(10, 10);
			Point v4_end1 = new Point(10, (int)software_RECT.Y + 5);


			XRect pdf_page_id_RECT = new XRect(width - 40, (double)main_page.Height - 5, 0, 0);


			// The footer helper receives the current graphics (possibly a later page), the page
			// number and border endpoints running from y 10 to just below the software row.
			FooterPageAndTextOrImageSectionInfo _rpt_footer_pg;
			_rpt_footer_pg = new FooterPageAndTextOrImageSectionInfo();

			_rpt_footer_pg.XGfx = gfx;
			_rpt_footer_pg.PdfMainPage = main_page;
			_rpt_footer_pg.VendorName = Properties.Settings.Default.VendorName;
			_rpt_footer_pg.PageNo = page_no;
			_rpt_footer_pg.XNormalFont = small_font;
			_rpt_footer_pg.XFontBrush = black_brush;
			_rpt_footer_pg.RectPageId = pdf_page_id_RECT;
			_rpt_footer_pg.Vpen = line2_pen;
			_rpt_footer_pg.VLineStart1 = new Point(10, 10);
			_rpt_footer_pg.VlineEnd1 = new Point(10, (int)software_RECT.Y + 5);
			_rpt_footer_pg.VLineStart2 = new Point(width, 10);
			_rpt_footer_pg.VLineEnd2 = new Point(width, (int)software_RECT.Y + 5);
			_rpt_footer_pg.RectLocX = 10;
			_rpt_footer_pg.EllpRadius = 7;


			IPdfReportCommonMethod CommonXMLTag_obj = new PDFReportCommon();
			CommonXMLTag_obj.CreateFooterPageAndTextOrImageSection(_rpt_footer_pg);

			// Releases the graphics of whichever page was drawn last.
			gfx.Dispose();
		}

		/// <summary>
		/// Closes the current page and opens the next. pdf_RECT is read as X = left edge, Y = top,
		/// Width + 10 = right edge and Height = bottom Y. With the call from createDetail_Network
		/// (X 10, Width width - 10), the right border lands at width, matching the section's other
		/// lines. The page label is stamped with page_no before the increment, so the new page's
		/// number is one higher. The passed gfx is disposed; only the returned object may be used.
		/// </summary>
		public XGraphics createPdfPage(XRect pdf_RECT, XGraphics gfx, XPen pen)
		{
			PdfPage page2 = main_document.AddPage();

			XFont small_font = new XFont(font_type, 8, XFontStyle.Regular, font_options);
			XSolidBrush black_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));

			int line_gap = 10;

			Point v1_start = new Point((int)pdf_RECT.X, (int)pdf_RECT.Height);
			Point v1_end = new Point((int)pdf_RECT.X, (int)pdf_RECT.Y);
			Point v2_start = new Point((int)pdf_RECT.Width + line_gap, (int)pdf_RECT.Height);
			Point v2_end = new Point((int)pdf_RECT.Width + line_gap, (int)pdf_RECT.Y);
			gfx.DrawLine(pen, v1_start, v1_end);
			gfx.DrawLine(pen, v2_start, v2_end);

			Point l1_start = new Point((int)pdf_RECT.X, (int)pdf_RECT.Y);
			Point l1_end = new Point((int)pdf_RECT.Width + 10, (int)pdf_RECT.Y);

			gfx.DrawLine(pen, l1_start, l1_end);

			// The page number is placed 22 points below the bottom line and 30 points left of
			// Width.
			XRect page_RECT = new XRect((int)(pdf_RECT.Width - 30), pdf_RECT.Height + 2 * 11, 0, 0);
			gfx.DrawString(string.Format("{0} : " + page_no, Localization.GlobalStrings.Report_Page), small_font, black_brush, page_RECT);
			page_no++;
			gfx.Dispose();

			// The new page is set to A4 regardless of the size of the page before it.
			XSize size = PageSizeConverter.ToSize(PdfSharp.PageSize.A4);

			page2.Height = size.Height;
			page2.Width = size.Width;

			// Get an XGraphics object for drawing

			gfx = XGraphics.FromPdfPage(page2);

			return gfx;
		}

		/// <summary>
		/// Draws a label column and a value column 275 points to its right, with five rows 15
		/// points apart: wavelength, result, loss, limit and margin. With rect_loc_y 100 the rows
		/// fall at y 115, 130, 145, 160 and 175. Only one wavelength is reported: wavelength1 if it
		/// is above zero, otherwise wavelength2 with the Lambda2 readings and limits.
		/// </summary>
		public void createDetail_PM_WV(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, FiberStructure.FiberTier1TestResult Fiber_test_result)
		{
			XFont normal_font = new XFont(font_type, 10, XFontStyle.Regular, font_options);
			XSolidBrush black_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
			XSolidBrush green_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Green));
			XSolidBrush red_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));

			XRect main_rect = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);

			int Update_Font_Size = 15;
			int Pdf_Margin = 250;
			int Pdf_Margin2 = 275;

			//PM REsult
			XRect tag_wave_RECT = new XRect(main_rect.X, main_rect.Y + Update_Font_Size, Pdf_Margin, 0);
			XRect tag_PM_TestResult_RECT = new XRect(tag_wave_RECT.X, tag_wave_RECT.Y + Update_Font_Size, Pdf_Margin, 0);
			XRect tag_PM_TestLoss_RECT = new XRect(tag_PM_TestResult_RECT.X, tag_PM_TestResult_RECT.Y + Update_Font_Size, Pdf_Margin, 0);
			XRect tag_PM_Limit_RECT = new XRect(tag_PM_TestLoss_RECT.X, tag_PM_TestLoss_RECT.Y + Update_Font_Size, Pdf_Margin, 0);
			XRect tag_PM_Margin_RECT = new XRect(tag_PM_Limit_RECT.X, tag_PM_Limit_RECT.Y + Update_Font_Size, Pdf_Margin, 0);
			XRect tag_wave1_RECT = new XRect(tag_wave_RECT.X + Pdf_Margin2, tag_wave_RECT.Y, Pdf_Margin, 0);
			XRect tag_PM_TestResult1_RECT = new XRect(tag_PM_TestResult_RECT.X + Pdf_Margin2, tag_PM_TestResult_RECT.Y, Pdf_Margin, 0);
			XRect tag_PM_TestLoss1_RECT = new XRect(tag_PM_TestLoss_RECT.X + Pdf_Margin2, tag_PM_TestLoss_RECT.Y, Pdf_Margin, 0);
			XRect tag_PM_Limit1_RECT = new XRect(tag_PM_Limit_RECT.X + Pdf_Margin2, tag_PM_Limit_RECT.Y, Pdf_Margin, 0);
			XRect tag_PM_Margin1_RECT = new XRect(tag_PM_Margin_RECT.X + Pdf_Margin2, tag_PM_Margin_RECT.Y, Pdf_Margin, 0);

			XRect tag_PM1_RECT = new XRect(tag_wave_RECT.X + Pdf_Margin2 + 250, tag_wave_RECT.Y, Pdf_Margin, 0);
			//Get all Point values which need to draw Tag
			Point pt_rect1 = new Point(rect_loc_x, rect_loc_y);
			Point pt_rect2 = new Point(width, rect_loc_y);
			XColor rect1_color = XColor.FromArgb(0, 0, 0);
			XPen rect1_pen = new XPen(rect1_color, 1.0);


			XGraphics gfx = XGraphics.FromPdfPage(main_page);

			// The block's top border is at rect_loc_y, and its bottom border is 25 points above
			// rect_loc_y + height.
			gfx.DrawLine(rect1_pen, pt_rect1, pt_rect2);

			Point l1_start = new Point(rect_loc_x, rect_loc_y + height - 25);
			Point l1_end = new Point(width, rect_loc_y + height - 25);
			XColor line1_color = XColor.FromArgb(0, 0, 0);
			XPen line2_pen = new XPen(line1_color, 0.5);
			XPen line1_pen = new XPen(line1_color, 1);

			gfx.DrawLine(line1_pen, l1_start, l1_end);

			gfx.DrawString(string.Format(Localization.GlobalStrings.TestResult_Wavelength + " : "), normal_font, black_brush, tag_wave_RECT);

			// A thin rule 5 points below each label row, except the margin row, separates the
			// rows.
			l1_start = new Point(rect_loc_x, (int)tag_wave_RECT.Y + 5);
			l1_end = new Point(width, (int)tag_wave_RECT.Y + 5);

			gfx.DrawLine(line2_pen, l1_start, l1_end);


			gfx.DrawString(string.Format(Localization.GlobalStrings.TestResult_Result), normal_font, black_brush, tag_PM_TestResult_RECT);

			l1_start = new Point(rect_loc_x, (int)tag_PM_TestResult_RECT.Y + 5);
			l1_end = new Point(width, (int)tag_PM_TestResult_RECT.Y + 5);

			gfx.DrawLine(line2_pen, l1_start, l1_end);

			gfx.DrawString(string.Format(Localization.GlobalStrings.TestResult_Loss + " (dB) "), normal_font, black_brush, tag_PM_TestLoss_RECT);

			l1_start = new Point(rect_loc_x, (int)tag_PM_TestLoss_RECT.Y + 5);
			l1_end = new Point(width, (int)tag_PM_TestLoss_RECT.Y + 5);

			gfx.DrawLine(line2_pen, l1_start, l1_end);


			gfx.DrawString(string.Format(Localization.GlobalStrings.TestResult_Limit + " (dB)"), normal_font, black_brush, tag_PM_Limit_RECT);

			l1_start = new Point(rect_loc_x, (int)tag_PM_Limit_RECT.Y + 5);
			l1_end = new Point(width, (int)tag_PM_Limit_RECT.Y + 5);

			gfx.DrawLine(line2_pen, l1_start, l1_end);

			gfx.DrawString(string.Format(Localization.GlobalStrings.TestResult_Margin + " (dB)"), normal_font, black_brush, tag_PM_Margin_RECT);

			// Vertical divider 10 points left of the value column, from one row above the
			// wavelength row to 10 points below the margin row.
			Point v3_start = new Point((int)(tag_wave1_RECT.X - 10), (int)(tag_wave1_RECT.Y - (Update_Font_Size)));
			Point v3_end = new Point((int)(tag_wave1_RECT.X - 10), (int)(tag_PM_Margin1_RECT.Y + 10));

			gfx.DrawLine(line2_pen, v3_start, v3_end);


			//PM Reading in font color and wave length etching
			if (Fiber_test_result.autotest_info_fiber.wavelength1 > 0)
			{
				gfx.DrawString(string.Format("{0}", (Fiber_test_result.autotest_info_fiber.wavelength1) + " nm"), normal_font, black_brush, tag_wave1_RECT);

				// A resultPassFailType of PASS is shown as pass. Any other value is shown as fail.
				if (Fiber_test_result.powerMeter.PowerMeterResultLambda1.resultPassFailType == CommonStructure.ResultType.PASS)
				{
					gfx.DrawString(string.Format("{0}", Localization.GlobalStrings.TestResult_Pass), normal_font, green_brush, tag_PM_TestResult1_RECT);
				}
				else
				{
					gfx.DrawString(string.Format("{0}", Localization.GlobalStrings.TestResult_Fail), normal_font, red_brush, tag_PM_TestResult1_RECT);
				}

				// Readings, margins and limits are stored in hundredths of a dB. Dividing by 100.0
				// and formatting with two decimals turns 352 into 3.52.
				gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.powerMeter.PowerMeterResultLambda1.resultData / 100.0), normal_font, black_brush, tag_PM_TestLoss1_RECT);
				gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.powerMeter.PowerMeterResultLambda1.margin / 100.0), normal_font, black_brush, tag_PM_Margin1_RECT);
				// The limit shown depends on two switches. A positive linkValidationActive selects
				// the link-validation limit; otherwise the loss-per-km limit is used. A probe name
				// containing "SM" (ordinal, case-sensitive match) picks the SM value; any other
				// name picks the MM value.
				if (Fiber_test_result.updatedFiberLimit.linkValidationActive > 0)
				{

					if (Fiber_test_result.autotest_info_common.localprobename.Contains("SM"))
					{
						gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.updatedFiberLimit.linkValidationLimitLambda1SM / 100.0), normal_font, black_brush, tag_PM_Limit1_RECT);
					}
					else
					{
						gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.updatedFiberLimit.linkValidationLimitLambda1MM / 100.0), normal_font, black_brush, tag_PM_Limit1_RECT);
					}
				}
				else
				{
					if (Fiber_test_result.autotest_info_common.localprobename.Contains("SM"))
					{
						gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1SM / 100.0), normal_font, black_brush, tag_PM_Limit1_RECT);
					}
					else
					{
						gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1MM / 100.0), normal_font, black_brush, tag_PM_Limit1_RECT);
					}
				}
			}
			else
			{
				// When wavelength1 is zero or negative, the second wavelength is reported instead,
				// with the same layout and limit selection using the Lambda2 fields.
				gfx.DrawString(string.Format("{0}", (Fiber_test_result.autotest_info_fiber.wavelength2) + " nm"), normal_font, black_brush, tag_wave1_RECT);

				if (Fiber_test_result.powerMeter.PowerMeterResultLambda2.resultPassFailType == CommonStructure.ResultType.PASS)
				{
					gfx.DrawString(string.Format("{0}", Localization.GlobalStrings.TestResult_Pass), normal_font, green_brush, tag_PM_TestResult1_RECT);
				}
				else
				{
					gfx.DrawString(string.Format("{0}", Localization.GlobalStrings.TestResult_Fail), normal_font, red_brush, tag_PM_TestResult1_RECT);
				}

				gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.powerMeter.PowerMeterResultLambda2.resultData / 100.0), normal_font, black_brush, tag_PM_TestLoss1_RECT);
				gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.powerMeter.PowerMeterResultLambda2.margin / 100.0), normal_font, black_brush, tag_PM_Margin1_RECT);

				if (Fiber_test_result.updatedFiberLimit.linkValidationActive > 0)
				{

					if (Fiber_test_result.autotest_info_common.localprobename.Contains("SM"))
					{
						gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.updatedFiberLimit.linkValidationLimitLambda2SM / 100.0), normal_font, black_brush, tag_PM_Limit1_RECT);
					}
					else
					{
						gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.updatedFiberLimit.linkValidationLimitLambda2MM / 100.0), normal_font, black_brush, tag_PM_Limit1_RECT);
					}
				}
				else
				{
					if (Fiber_test_result.autotest_info_common.localprobename.Contains("SM"))
					{
						gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2SM / 100.0), normal_font, black_brush, tag_PM_Limit1_RECT);
					}
					else
					{
						gfx.DrawString(string.Format("{0:0.00}", Fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2MM / 100.0), normal_font, black_brush, tag_PM_Limit1_RECT);
					}
				}
			}

			gfx.Dispose();

		}
	}
}
