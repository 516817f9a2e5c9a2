/*
 * Draws the fiber-test detail block and the page footer of a PDF report onto an existing PdfSharp
 * page. createDetail_Limit lays out two columns of labels and values (length, limit, delay, index,
 * reference scheme, measurement, connectors, splices and optional calibration dates) taken from a
 * FiberTier1TestResult. createDetail_PM_FOOTER draws the printed date, signature, device and
 * reporting-software rows near the bottom of the page, then passes the page-number and side-border
 * geometry to PDFReportCommon. Each method opens its own XGraphics on the page and disposes it
 * before returning. Fonts come from the class members font_type and font_options, and unit and
 * display choices come from Settings.Default.
 */
using System.Drawing;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

using eXport.Localization;
using eXport.Structure;
using static eXport.Structure.FiberStructure;
using eXport.Properties;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    internal partial class PDFDetailReport 
	{
		/// <summary>
		/// Every position is worked out from rect_loc_x and rect_loc_y. The horizontal rules run to
		/// the x coordinate given by width, so width is used as a right-hand x position rather than
		/// a span.
		/// </summary>
		public void createDetail_Limit(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height,FiberTier1TestResult Fiber_test_result)
		{
			XFont normal_font_bold = new XFont(font_type,14,XFontStyle.Bold ,font_options);
            XFont normal_font = new XFont(font_type, 10, XFontStyle.Regular ,font_options);

            XSolidBrush font_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush font_brush4 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DarkBlue));
            XSolidBrush font_brush3 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));

			// margin_top is both the row pitch and the gap between the left column's 250-wide text
			// box and the right column. With rect_loc_y = 100, the six left rows sit at y = 115,
			// 130, 145, 160, 175 and 190.
			int margin_top=15;
			int width_text_length=250;

			// Values are placed at fixed offsets from their labels: 100 to the right in the left
			// column and 150 to the right in the right column.
			int length_add_width = 100;
            int loss_add_width1 = 150;

			// The header rect is inset by 8 from rect_loc_x. All rows start from its X and Y, so
			// with rect_loc_x = 10 the labels start at x = 18.
			XRect column_header_rect = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);

            // Each left-column rect is chained from the one above it, adding margin_top to Y.
            // Reordering or removing one shifts every row below it.
            XRect col_length = new XRect(column_header_rect.X, column_header_rect.Y + margin_top, width_text_length, 0);
            XRect col_length_limit = new XRect(col_length.X, col_length.Y + margin_top, width_text_length, 0);
            XRect col_propagational_deley = new XRect(col_length_limit.X, col_length_limit.Y + margin_top, width_text_length, 0);
            XRect col_refractive_index = new XRect(col_propagational_deley.X, col_propagational_deley.Y + margin_top, width_text_length, 0);
            XRect col_reference_scheme = new XRect(col_refractive_index.X, col_refractive_index.Y + margin_top, width_text_length, 0);
            XRect col_measurement = new XRect(col_reference_scheme.X, col_reference_scheme.Y + margin_top, width_text_length, 0);

			// Right-column labels sit at left X + 250 + 15 and share the Y of left rows 1 to 4
			// (the rect heights are 0). With rect_loc_x = 10 this gives x = 283, so their values
			// land at 433.
			XRect col_connectors = new XRect(col_length.X + col_length.Width + margin_top, col_length.Y + col_length.Height, 50, 0);
			XRect col_splices = new XRect(col_length_limit.X + col_length_limit.Width + margin_top, col_length_limit.Y + col_length_limit.Height, 50, 0);
			XRect col_local_cal_due_date = new XRect(col_propagational_deley.X + col_propagational_deley.Width + margin_top, col_propagational_deley.Y + col_propagational_deley.Height, 50, 0);
			XRect col_remote_cal_due_date = new XRect(col_refractive_index.X + col_refractive_index.Width + margin_top, col_refractive_index.Y + col_refractive_index.Height, 50, 0);
            
            // Value rects keep the label's Y so each value prints on the same line as its label.
            XRect col_val_length = new XRect(col_length.X + length_add_width, col_length.Y, width_text_length, 0);
            XRect col_val_length_limit = new XRect(col_length_limit.X + length_add_width, col_length_limit.Y, width_text_length, 0);
            XRect col_val_propagational_deley = new XRect(col_propagational_deley.X + length_add_width, col_propagational_deley.Y, width_text_length, 0);
            XRect col_val_refractive_index = new XRect(col_refractive_index.X + length_add_width, col_refractive_index.Y, width_text_length, 0);
            XRect col_val_reference_scheme = new XRect(col_reference_scheme.X + length_add_width, col_reference_scheme.Y, width_text_length, 0);
            XRect col_val_measurement = new XRect(col_measurement.X + length_add_width, col_measurement.Y, width_text_length, 0);

			XRect col_val_connectors = new XRect(col_connectors.X + loss_add_width1, col_connectors.Y, 50, 0);
			XRect col_val_splices = new XRect(col_splices.X + loss_add_width1, col_splices.Y, 50, 0);

			XRect col_val_remote_cal_due_date = new XRect(col_remote_cal_due_date.X + loss_add_width1, col_remote_cal_due_date.Y, width_text_length, 0);
			XRect col_val_local_cal_due_date = new XRect(col_local_cal_due_date.X + loss_add_width1, col_local_cal_due_date.Y, width_text_length, 0);

			// System.Drawing.Point holds ints; the casts below truncate fractional rect
			// coordinates before the lines are drawn.
			Point top_point1 = new Point(rect_loc_x, rect_loc_y);
			Point top_point2 = new Point(width, rect_loc_y);
			XColor color = XColor.FromArgb(0, 0, 0);
			XPen column_pen = new XPen(color, 1);

			// PdfSharp lets only one XGraphics work on a page at a time, so the caller must not
			// hold another one on main_page while this runs.
			XGraphics Xgfx = XGraphics.FromPdfPage(main_page);

			Xgfx.DrawLine(column_pen, top_point1, top_point2);

			Point line1 = new Point(rect_loc_x, rect_loc_y + height);
			Point line2 = new Point(width, rect_loc_y + height);
			XColor row_color = XColor.FromArgb(0, 0, 0);
			XPen row_pen = new XPen(row_color, 0.5);
			XPen bottom_pen = new XPen(row_color, 1);

			Xgfx.DrawLine(bottom_pen, line1, line2);

			// After each of the first five labels, a thin 0.5 rule is drawn 5 below that label's Y
			// to separate the rows. No rule follows the Measurement row because the bottom border
			// at rect_loc_y + height closes the block.
			Xgfx.DrawString(string.Format(GlobalStrings.TestResult_Length+" : ", new object[0]), normal_font, font_brush, col_length);
			line1 = new Point(rect_loc_x, (int)(col_length.Y) + 5);
			line2 = new Point(width, (int)(col_length.Y) + 5);
			Xgfx.DrawLine(row_pen, line1, line2);


			Xgfx.DrawString(string.Format(GlobalStrings.TestResult_Length_Limit+" : ", new object[0]), normal_font, font_brush, col_length_limit);
			line1 = new Point(rect_loc_x, (int)(col_length_limit.Y) + 5);
			line2 = new Point(width, (int)(col_length_limit.Y) + 5);
			Xgfx.DrawLine(row_pen, line1, line2);

			Xgfx.DrawString(string.Format(GlobalStrings.TestResult_Propagational_Delay +" : ", new object[0]), normal_font, font_brush, col_propagational_deley);
			line1 = new Point(rect_loc_x, (int)(col_propagational_deley.Y) + 5);
			line2 = new Point(width, (int)(col_propagational_deley.Y) + 5);
			Xgfx.DrawLine(row_pen, line1, line2);

			Xgfx.DrawString(string.Format(GlobalStrings.TestResult_Refractive_Index+" : ", new object[0]), normal_font, font_brush, col_refractive_index);
			line1 = new Point(rect_loc_x, (int)(col_refractive_index.Y) + 5);
			line2 = new Point(width, (int)(col_refractive_index.Y) + 5);
			Xgfx.DrawLine(row_pen, line1, line2);

			Xgfx.DrawString(string.Format(GlobalStrings.TestResult_Reference_Scheme+" : ", new object[0]), normal_font, font_brush, col_reference_scheme);
			line1 = new Point(rect_loc_x, (int)(col_reference_scheme.Y) + 5);
			line2 = new Point(width, (int)(col_reference_scheme.Y) + 5);
			Xgfx.DrawLine(row_pen, line1, line2);

			Xgfx.DrawString(string.Format(GlobalStrings.TestResult_Measurement + " : ", new object[0]), normal_font, font_brush, col_measurement);
			
			// The vertical divider sits 10 left of the right column. It runs from the first row's
			// Y minus 15, which equals rect_loc_y, down to 10 below the Measurement row, so it
			// spans the whole block.
			Point line1_v = new Point((int)(col_connectors.X - 10 ), (int)(col_connectors.Y)-15);
			Point line2_v = new Point((int)(col_connectors.X - 10), (int)(col_val_measurement.Y) + 10);

			Xgfx.DrawLine(row_pen, line1_v, line2_v);

			Xgfx.DrawString(string.Format(GlobalStrings.TestResult_Connectors+" : ", new object[0]), normal_font, font_brush, col_connectors);

			Xgfx.DrawString(string.Format(GlobalStrings.TestResult_Splices+" : ", new object[0]), normal_font, font_brush, col_splices);
			
			// When the setting is off, both the labels and the values for the two calibration
			// dates are skipped, leaving right-column rows 3 and 4 blank.
			if (Settings.Default.IncludeCalibrationDate)
			{
				Xgfx.DrawString(string.Format(GlobalStrings.Report_Local_Cal_Date+" : ", new object[0]), normal_font, font_brush, col_local_cal_due_date);
				Xgfx.DrawString(string.Format(GlobalStrings.Report_Remote_Cal_Date+" : ", new object[0]), normal_font, font_brush, col_remote_cal_due_date);

				Xgfx.DrawString(string.Format("{0}",Fiber_test_result.autotest_info_common.localCalibDueDate), normal_font, font_brush, col_val_local_cal_due_date);
				Xgfx.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_common.remoteCalibDueDate), normal_font, font_brush, col_val_remote_cal_due_date);
			}

			// LengthUnit 0 prints metres; any other value prints feet, using a factor of 3.28
			// applied after the stored length is scaled by 0.1.
			if (Settings.Default.LengthUnit == 0)
			{	if(Fiber_test_result.updatedFiberLimit.lengthLimit <= Fiber_test_result.fiberLength * 0.1)
					Xgfx.DrawString(string.Format("{0:0.00} m", Fiber_test_result.fiberLength * 0.1), normal_font, font_brush3, col_val_length);
				else
					Xgfx.DrawString(string.Format("{0:0.00} m", Fiber_test_result.fiberLength * 0.1), normal_font, font_brush, col_val_length);
				Xgfx.DrawString(string.Format("{0:0.00} m", Fiber_test_result.updatedFiberLimit.lengthLimit), normal_font, font_brush, col_val_length_limit);
			}
			else
			{
				// The comparison uses the metre values before conversion, so feet mode colours the
				// same cases red as metre mode. For example, 1234 gives "404.75 ft".
				if (Fiber_test_result.updatedFiberLimit.lengthLimit <= Fiber_test_result.fiberLength * 0.1)
					Xgfx.DrawString(string.Format("{0:0.00} ft", (Fiber_test_result.fiberLength * 0.1) * 3.28), normal_font, font_brush3, col_val_length);
				else
					Xgfx.DrawString(string.Format("{0:0.00} ft", (Fiber_test_result.fiberLength * 0.1) * 3.28), normal_font, font_brush, col_val_length);
				Xgfx.DrawString(string.Format("{0:0.00} ft", Fiber_test_result.updatedFiberLimit.lengthLimit * 3.28), normal_font, font_brush, col_val_length_limit);
			}
			// The stored delay is scaled by 0.1 before printing, so 52 becomes "5.20 ns". The
			// refractive index is printed with three decimals, so 1.4682 becomes "1.468".
			Xgfx.DrawString(string.Format("{0:0.00} ns", Fiber_test_result.propDelay * 0.1), normal_font, font_brush, col_val_propagational_deley);
			Xgfx.DrawString(string.Format("{0:0.000}", Fiber_test_result.fRefractiveIndex), normal_font, font_brush, col_val_refractive_index);
			Xgfx.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_fiber.calibMethod), normal_font, font_brush, col_val_reference_scheme);
			// Measurement combines two fields as "testMethod - rxConfig".
			Xgfx.DrawString(string.Format("{0} - {1}", Fiber_test_result.autotest_info_fiber.testMethod, Fiber_test_result.autotest_info_fiber.rxConfig), normal_font, font_brush, col_val_measurement);
			Xgfx.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_fiber.connectors), normal_font, font_brush, col_val_connectors);
			Xgfx.DrawString(string.Format("{0}", Fiber_test_result.autotest_info_fiber.splice), normal_font, font_brush, col_val_splices);

            // Disposing releases the page, so the next section can open its own XGraphics on it.
            Xgfx.Dispose();
	    }

        /// <summary>
        /// Footer rows are positioned from the page height, not from rect_loc_y. rect_loc_x only
        /// sets the left edge, which is rect_loc_x + 8, through title_header_rect and top_color.
        /// </summary>
        public void createDetail_PM_FOOTER(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, FiberTier1TestResult Fiber_test_result)
        {
			XFont normal_font_bold = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            XFont normal_font = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XFont normal_font1 = new XFont(font_type, 8, XFontStyle.Regular, font_options);

			XSolidBrush font_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush font_brush2 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DarkBlue));
			XSolidBrush font_brush3 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.LimeGreen));
			XSolidBrush font_brush4 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));
			XSolidBrush font_brush5 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.White));
			
			// These offsets are 100 for the device-version value and the signature spacing (4 ×
			// 100 = 400) and 50 for the printed date.
			int length_add_width = 100;
			int length_add_width2 = 50;

			Point top_point1 = new Point(rect_loc_x, rect_loc_y + height);
			Point top_point2 = new Point(width, rect_loc_y + height);
			XColor color2 = XColor.FromArgb(0, 0, 0);
			XPen column_pen2 = new XPen(color2, 0.5);
			XPen column_pen1 = new XPen(color2, 1);
	        XRect title_header_rect = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);

	        int row_height = 15;
	        int width_text2 = 250;
	        // top_color fixes the footer's left X and its 250 text width. footer_header_rect
	        // reuses both values below.
	        XRect top_color = new XRect(title_header_rect.X, title_header_rect.Y + row_height, width_text2, 0);
	        XRect top_result = new XRect(top_color.X + top_color.Width - 20, top_color.Y, width_text2, 0);
	        XRect result_text = new XRect(top_color.X + top_color.Width + 45, top_color.Y + top_color.Height, 50, 0);
	        //overall result text
	        Point top_points1 = new Point(rect_loc_x, rect_loc_y);
	        Point top_points2 = new Point(width, rect_loc_y);
	        XColor colors2 = XColor.FromArgb(0, 0, 0);
	        XPen column_pens2 = new XPen(colors2, 1);


			XGraphics Xgfx = XGraphics.FromPdfPage(main_page);

			// The footer starts 40 above the page bottom. On a page 842 high that is y = 802, with
			// a rule at 792, another at 807, the software row at 817 and its rule at 822.
			XRect footer_header_rect = new XRect(top_color.X, (double)main_page.Height - 40, top_color.Width, top_color.Height);
			//footer line
			top_point1 = new Point((int)footer_header_rect.X - 8 ,(int)footer_header_rect.Y - 10);
			top_point2 = new Point(width, (int)footer_header_rect.Y - 10);

			Xgfx.DrawLine(column_pen2, top_point1, top_point2);

			XRect col_date_time1 = new XRect(footer_header_rect.X, footer_header_rect.Y, footer_header_rect.Width, footer_header_rect.Height);
			Xgfx.DrawString(string.Format(GlobalStrings.Report_Printed + " : ", new object[0]), normal_font, font_brush, col_date_time1);

			// The date and time come from the class members date and datetime. They print 50 to
			// the right of the "Printed" label.
			XRect col_date_time = new XRect(col_date_time1.X+length_add_width2, col_date_time1.Y, col_date_time1.Width, col_date_time1.Height);
			Xgfx.DrawString(string.Format("{0} {1}", date, datetime), normal_font, font_brush, col_date_time);

			// The signature label sits 400 right of the footer's left edge, on the same line as
			// the printed date.
			XRect col_sign = new XRect(footer_header_rect.X + length_add_width * 4, footer_header_rect.Y, footer_header_rect.Width, footer_header_rect.Height);

			Xgfx.DrawString(string.Format(GlobalStrings.Report_Signature+" : ", new object[0]), normal_font, font_brush, col_sign);

			//footer line
			top_point1 = new Point((int)footer_header_rect.X - 8, (int)(footer_header_rect.Y + 5));
			top_point2 = new Point(width, (int)(footer_header_rect.Y + 5));

			Xgfx.DrawLine(column_pen2, top_point1, top_point2);

			// The software row is 15 below the date row. The device version comes from the test
			// result's localsoftver.
			XRect col_device_software = new XRect(footer_header_rect.X, footer_header_rect.Y + 15, footer_header_rect.Width, footer_header_rect.Height);
			Xgfx.DrawString(string.Format("{0} : ", GlobalStrings.Report_Device_Software), normal_font, font_brush, col_device_software);

			string device_version = Fiber_test_result.autotest_info_common.localsoftver;
			XRect col_view_device_version = new XRect(col_device_software.X + length_add_width, col_device_software.Y, col_device_software.Width, col_device_software.Height);
			Xgfx.DrawString(device_version, normal_font, font_brush, col_view_device_version);

			// The reporting-software label is 400 right of the device label, and its value is
			// another 130 further right.
			XRect col_software = new XRect(col_device_software.X + 400, col_device_software.Y, col_device_software.Width, col_device_software.Height);
			Xgfx.DrawString(string.Format("{0} : ", GlobalStrings.Report_Reporting_Software), normal_font, font_brush, col_software);

			XRect col_view_software = new XRect(col_software.X + 130, col_software.Y, col_software.Width, col_software.Height);
			Xgfx.DrawString(string.Format(Settings.Default.eXportVer, new object[0]), normal_font, font_brush, col_view_software);

			//footer line
			top_point1 = new Point((int)col_device_software.X - 8, (int)(col_device_software.Y + 5));
			top_point2 = new Point(width, (int)(col_device_software.Y + 5));

			Xgfx.DrawLine(column_pen2, top_point1, top_point2);

			// These two vertical lines run from y = 10 down to the last footer rule, at x = 10 and
			// at x = width. Their names keep the first/second pairing used by the common footer
			// helper.
			Point linev1_second_page = new Point(width, 10);
			Point linev2_second_page = new Point(width, (int)col_device_software.Y + 5);

			Point linev1_first_page = new Point(10, 10);
			Point linev2_first_page = new Point(10, (int)col_device_software.Y + 5);

			// The page-number box is placed 40 left of width and 5 above the page bottom, with
			// zero size.
			XRect col_page_no = new XRect(width - 40, (double)main_page.Height - 5, 0, 0);

            FooterPageAndTextOrImageSectionInfo lPdf_FooterPageAndTextOrImageSectionInfo;
            IPdfReportCommonMethod lFiberPdfReportCommon = new PDFReportCommon();

            // The helper receives this method's XGraphics along with the page, font, brush, pen
            // and geometry. Because of that, it has to run before Xgfx is disposed. page_no is a
            // class member, and the vendor name comes from settings.
            lPdf_FooterPageAndTextOrImageSectionInfo = new FooterPageAndTextOrImageSectionInfo();
            lPdf_FooterPageAndTextOrImageSectionInfo.XGfx = Xgfx;
            lPdf_FooterPageAndTextOrImageSectionInfo.PdfMainPage = main_page;
            lPdf_FooterPageAndTextOrImageSectionInfo.VendorName = Settings.Default.VendorName;
            lPdf_FooterPageAndTextOrImageSectionInfo.PageNo = page_no;
            lPdf_FooterPageAndTextOrImageSectionInfo.XNormalFont = normal_font1;
            lPdf_FooterPageAndTextOrImageSectionInfo.XFontBrush = font_brush;
            lPdf_FooterPageAndTextOrImageSectionInfo.RectPageId = col_page_no;
            lPdf_FooterPageAndTextOrImageSectionInfo.Vpen = column_pen2;
            lPdf_FooterPageAndTextOrImageSectionInfo.VLineStart1 = linev1_first_page;
            lPdf_FooterPageAndTextOrImageSectionInfo.VlineEnd1 = linev2_first_page;
            lPdf_FooterPageAndTextOrImageSectionInfo.VLineStart2 = linev1_second_page;
            lPdf_FooterPageAndTextOrImageSectionInfo.VLineEnd2 = linev2_second_page;
            lPdf_FooterPageAndTextOrImageSectionInfo.RectLocX = 10;
            lPdf_FooterPageAndTextOrImageSectionInfo.EllpRadius = 7;

            // The shared footer routine draws the remaining footer elements with the values
            // gathered above.
            lFiberPdfReportCommon.CreateFooterPageAndTextOrImageSection(lPdf_FooterPageAndTextOrImageSectionInfo);

            // Disposal comes after the helper call because the helper draws through the same Xgfx.
            Xgfx.Dispose();
        }
    }
}
