/*
 * Draws the shared parts of a detail test report onto PdfSharp pages. These are a header with
 * logos and title, a boxed block of cable, limit, location and overall-result data, a boxed block
 * of tester and adapter data, and a footer. parseCommonInfo with a TestType copies one test record
 * into common_data, and every drawing method reads only from that object, so it must run first.
 * Each drawing method opens its own XGraphics on the page and lays text out column by column,
 * feeding the rectangle returned by one write into the next. It then disposes the graphics and
 * returns a corner of the area it used, so the caller can stack the next section from there. Value
 * columns depend on StringHeight, which createCommonInfo or setstringheight(PdfPage) sets from the
 * measured height of the date/time label.
 */
using System;
using System.Linq;
using System.Drawing;
using static eXport.Structure.CommonStructure;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using eXport.Localization;
using eXport.APIs.Misc;
using eXport.APIs.DatabaseModule;


namespace eXport.APIs.ReportModule.PDF
{
	/// <summary>
	/// Takes fonts, brushes, pens, margins and the write, insert, measure and region helpers from
	/// PDFObjWriter, and implements the ICommonPDFDetailReport sections on top of them.
	/// </summary>
	internal class PDFCommonTemplate : PDFObjWriter, ICommonPDFDetailReport
	{
		/// <summary>
		/// The single record that parseCommonInfo fills and every section method reads; the
		/// CommonData setter can replace it with a record prepared elsewhere.
		/// </summary>
		private DetailCommonData common_data = new DetailCommonData();

		/// <summary>
		/// Slot for a near-square vendor logo and for the result icon; the same 32 is also
		/// subtracted from the cable label wrap width and used in placing the result area.
		/// </summary>
		private const int SQUARE_WIDTH = 32;
		private const int SQUARE_HEIGHT = 32;
		/// <summary>
		/// Slot for a near-square company logo in the header.
		/// </summary>
		private const int COM_SQUARE_WIDTH = 25;
		private const int COM_SQUARE_HEIGHT = 25;
		/// <summary>
		/// Width of the slot for a wide logo of either kind; the height paired with it in the
		/// header is COM_SQUARE_HEIGHT.
		/// </summary>
		private const int RECT_WIDTH = 100;
		private const int RECT_HEIGHT = 25;
		/// <summary>
		/// Size of the image centered in the footer.
		/// </summary>
		private const int SML_RECT_WIDTH = 64;
		private const int SML_RECT_HEIGHT = 16;
		/// <summary>
		/// Location names containing this text are printed blank in createCommonInfo.
		/// </summary>
		protected const string STR_UNSPECIFIED = "Unspecified";

		private string formatNew;
		private string dteformat;
		private string tmeformat;
		private string[] PM_AM;
		private string[] dteFormat;
		private string stringdate;
		private string _culture;

		public void parseCommonInfo(AutoTestInfoCommon autotest_common_info, ResultType test_result,
									string report_title, Image company_logo, Image vendor_logo,
									string company_name, string reporting_software_ver, int page_no)
		{
		}

		/// <summary>
		/// Copies one test record into common_data without drawing anything: location names are
		/// normalized, an empty or null connector name or manufacturer becomes "NA", the timestamp
		/// is parsed into a DateTime and project_name is cleared.
		/// </summary>
		public void parseCommonInfo(AutoTestInfoCommon autotest_common_info, ResultType test_result,
									string report_title, Image company_logo, Image vendor_logo,
									string company_name, string reporting_software_ver, int page_no, TestType testType)
		{
			common_data.company_logo = company_logo;
			common_data.vendor_logo = vendor_logo;
			common_data.report_title = report_title;
			common_data.company_name = company_name;
			common_data.page_no = page_no;
			// The six location names go through StringHelper.NullToString; createCommonInfo later
			// calls Contains on each of them.
			common_data.site_name = StringHelper.NullToString(autotest_common_info.sitename);
			common_data.building_name = StringHelper.NullToString(autotest_common_info.building);
			common_data.floor_name = StringHelper.NullToString(autotest_common_info.floor);
			common_data.room_name = StringHelper.NullToString(autotest_common_info.room);
			common_data.rack_name = StringHelper.NullToString(autotest_common_info.rack);
			common_data.panel_name = StringHelper.NullToString(autotest_common_info.panel);
			common_data.local_device_name = autotest_common_info.localtester;
			common_data.local_sn = autotest_common_info.localsn;
			common_data.remote_sn = autotest_common_info.remotesn;
			common_data.local_probe_name = autotest_common_info.localprobename;
			common_data.remote_probe_name = autotest_common_info.remoteprobename;
			common_data.local_probe_sn = autotest_common_info.localprobesn;
			common_data.remote_probe_sn = autotest_common_info.remoteprobesn;
			common_data.local_caldue_date = autotest_common_info.localCalibDueDate;
			common_data.remote_caldue_date = autotest_common_info.remoteCalibDueDate;
			common_data.device_software_ver = autotest_common_info.localsoftver;
			common_data.reporting_software_ver = reporting_software_ver;
			common_data.operator_name = autotest_common_info.operator_name;
			common_data.cable_label = autotest_common_info.cablelabel;
			// These raw copies are replaced by the checks below, which turn null or empty values
			// into "NA".
			common_data.cable_manufacturer = autotest_common_info.cableManufacturer;
			common_data.connector_manufacturer = autotest_common_info.connectorManufacturer;
			common_data.site_note = autotest_common_info.siteNotes;
			common_data.site_address = autotest_common_info.siteAddress;
			common_data.site_contact = autotest_common_info.siteContact;
			common_data.project_name = string.Empty;
			common_data.test_type = testType;
			common_data.test_limit = autotest_common_info.limitname;
			// The pattern is the Database_1_0 date pattern, a space, then its time pattern, read
			// under Database_1_0.cultureInfo; a timestamp not in exactly that form throws
			// FormatException, leaving the fields above already set and those below unchanged.
			common_data.test_date_time = DateTime.ParseExact( autotest_common_info.testtimestamp, Database_1_0.ts_dd_MM_yyyy + " " + Database_1_0.ts_hh_mm_ss_tt, Database_1_0.cultureInfo);
			common_data.cable_name = autotest_common_info.cablename;

			// Null or empty gives "NA"; any other text, such as "ABC", is stored as it is.
			if ( autotest_common_info.connectorName != string.Empty && autotest_common_info.connectorName != null )
				common_data.connector_name = autotest_common_info.connectorName;
			else
				common_data.connector_name = "NA";

			// Same rule for the two manufacturer names, overwriting the raw copies made above.
			if ( autotest_common_info.cableManufacturer != string.Empty && autotest_common_info.cableManufacturer != null)
				common_data.cable_manufacturer = autotest_common_info.cableManufacturer;
			else
				common_data.cable_manufacturer = "NA";
			if ( autotest_common_info.connectorManufacturer != string.Empty && autotest_common_info.connectorManufacturer != null)
				common_data.connector_manufacturer = autotest_common_info.connectorManufacturer;
			else
				common_data.connector_manufacturer = "NA";

			// Set last, so if the timestamp parse throws, the result from any earlier call stays
			// in place.
			common_data.overall_result = test_result;
		}

		/// <summary>
		/// Draws the company logo at the left, the vendor logo at the right and the title centered,
		/// then returns a corner of a rectangle whose height is the last drawn logo's height plus
		/// StringSpaceMargin.
		/// </summary>
		public XRect createHeader(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
		{
			// Disposed before returning; PdfSharp allows one open XGraphics per page, so each
			// section must release it before the next one calls FromPdfPage.
			XGraphics x_graph = XGraphics.FromPdfPage(pdf_page);
			// Stays zero-sized when neither logo is drawn, so the header height is then just
			// StringSpaceMargin.
			XRect target_rect = new XRect();
			if (common_data.company_logo != null)
			{
				// A width/height ratio below 1.2 counts as square: a 200×180 logo (1.11) gets the
				// 25×25 slot, a 300×100 logo (3.0) gets 100×25.
				if ((double)common_data.company_logo.Width / common_data.company_logo.Height < 1.2)
					target_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(COM_SQUARE_WIDTH, COM_SQUARE_HEIGHT));
				else
					target_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(RECT_WIDTH, COM_SQUARE_HEIGHT));
				insertImage(common_data.company_logo, x_graph, target_rect, RectRegion.BottomLeft);
			}

			// A supplied vendor logo only switches the right-hand slot on; the image drawn, which
			// common_data then keeps, is an embedded resource.
			if (common_data.vendor_logo != null)
			{
				common_data.vendor_logo = Properties.Resources.Zalronex_vender_logo; 
				// Right-aligned placement: a square slot starts 32 left of the right edge, a wide
				// slot 100 left of it.
				if ((double)common_data.vendor_logo.Width / common_data.vendor_logo.Height < 1.2)
					target_rect = new XRect(new XPoint(origin_rect.X + origin_rect.Width - SQUARE_WIDTH, origin_rect.Y), new XSize(SQUARE_WIDTH, SQUARE_HEIGHT));
				else
					target_rect = new XRect(new XPoint(origin_rect.X + origin_rect.Width - RECT_WIDTH, origin_rect.Y), new XSize(RECT_WIDTH, COM_SQUARE_HEIGHT));
				insertImage(common_data.vendor_logo, x_graph, target_rect, RectRegion.BottomLeft);
			}

			// Zero-size anchor at the horizontal middle of the area; CenterAlign centers the title
			// on that point.
			XRect text_rect = new XRect(new XPoint(origin_rect.X + origin_rect.Width / 2, origin_rect.Y), new XSize());
			writeString(common_data.report_title, x_graph, HeaderFont, BlackBrush, CenterAlign, text_rect, RectRegion.BottomLeft);

			// Uses target_rect from the last logo drawn. A square company logo (25) followed by a
			// square vendor logo (32) gives 32 + StringSpaceMargin.
			origin_rect.Height = target_rect.Height + StringSpaceMargin;
			x_graph.Dispose();
			// The requested corner of the header area becomes the caller's origin for the next
			// section.
			return getRectRegionPoint(origin_rect, rect_region);
		}

		/// <summary>
		/// Draws the boxed test block. The cable label runs across the top, then two label/value
		/// column pairs for test data and location follow. The overall result text and icon sit in
		/// the top-right corner.
		/// </summary>
		public XRect createCommonInfo(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
		{
			XGraphics x_graph = XGraphics.FromPdfPage(pdf_page);
			float clabmaxwidth = 0;
			// The date/time label's height becomes the shared StringHeight used by value columns
			// here and in the device info sections.
			double height = getLongestStringHeight(x_graph, RegularFont, LeftJustified,
				new string[] {
					GlobalStrings.Report_Date_Time
				});

			base.setstringheight(height);
			// The box starts at full width and 2 × margin height and is grown from the columns as
			// they are written.
			XRect target_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y),
													new XSize(origin_rect.Width, 2 * StringSpaceMargin));

			// Text starts one margin in from the box's top-left corner.
			XRect text_rect = new XRect(new XPoint(target_rect.X + StringSpaceMargin,
															 target_rect.Y + StringSpaceMargin),
												  new XSize());

			// Measures the overall-result label in the header font plus the bold "Cable Label: "
			// prefix, both of which must fit beside the wrapped label value.
			double cableLabelwidth = x_graph.MeasureString(GlobalStrings.Database_Overall_Result, HeaderFont, RightJustified).Width +
							x_graph.MeasureString(string.Format("{0}: ",GlobalStrings.Database_Cable_Label), RegularBoldFont, LeftJustified).Width;

			// Wrap width for the cable label: area width minus two margins, the two measured
			// widths and one icon width. With width 500, margin 5 and widths 120 and 70, that is
			// 500 − 10 − 120 − 70 − 32 = 268.
			clabmaxwidth = (float)(origin_rect.Width - ( 2 * StringSpaceMargin) - cableLabelwidth - ( SQUARE_WIDTH));

			// The TopRight return puts the label value on the same row, directly after the prefix.
			text_rect = writeString(string.Format("{0}: ", GlobalStrings.Database_Cable_Label), x_graph,
										RegularBoldFont, BlackBrush, LeftJustified, text_rect, RectRegion.TopRight);

			// A long label wraps into extra rows within clabmaxwidth; the BottomLeft return lets
			// the columns start under the last wrapped row.
			text_rect = writeMultiRowsString(x_graph, RegularBoldFont, BlackBrush, LeftJustified,text_rect, RectRegion.BottomLeft, common_data.cable_label, (double)clabmaxwidth);

			double tempvalue = text_rect.X;
			// Moves X back by the prefix width so the columns below line up with the prefix's left
			// edge rather than the value's.
			text_rect.X = tempvalue - x_graph.MeasureString(string.Format("{0}: ", GlobalStrings.Database_Cable_Label), RegularBoldFont, LeftJustified).Width;
			// The box grows to cover the cable label rows before the columns are added.
			target_rect = getIncrementRectBoxSize(text_rect, target_rect, RectRegion.BottomLeft);

			// Six labels; the value column that follows must keep the same order and count so each
			// value sits on its label's row.
			text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
											 text_rect, RectRegion.TopRight,
											 new string[] {
												 string.Format("{0}: ", GlobalStrings.Report_Date_Time),
												 string.Format("{0}: ", GlobalStrings.Database_Limit),
												 string.Format("{0}: ", GlobalStrings.TestResult_Cable_Name),
												 string.Format("{0}: ", GlobalStrings.TestResult_Cable_Manufacturer),
												 string.Format("{0}: ", GlobalStrings.TestResult_Connector_Name),
												 string.Format("{0}: ", GlobalStrings.TestResult_Connector_Manufacturer)
											 });




			
			// Gap between a label column and its value column; the same gap is added before each
			// later column.
			text_rect.X += StringSpaceMargin;
			// The date uses the settings dateFormat and timeFomat joined by a space, in
			// Database_1_0.cultureInfo; the other values print as stored, including any "NA".
			text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
											 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
											 new string[] {
												 string.Format("{0}", common_data.test_date_time.ToString(Properties.Settings.Default.dateFormat + " "+ Properties.Settings.Default.timeFomat, Database_1_0.cultureInfo)),
												 string.Format("{0}", common_data.test_limit),
												 string.Format("{0}", common_data.cable_name),
												 string.Format("{0}", common_data.cable_manufacturer),
												 string.Format("{0}", common_data.connector_name),
												 string.Format("{0}", common_data.connector_manufacturer)
											 });
			text_rect.X += StringSpaceMargin;
			// Location labels start to the right of the test values, at the same top.
			text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
											 text_rect, RectRegion.TopRight,
											 new string[] {
												 string.Format("{0}: ", GlobalStrings.Context_Site),
												 string.Format("{0}: ", GlobalStrings.Context_Building),
												 string.Format("{0}: ", GlobalStrings.Context_Floor),
												 string.Format("{0}: ", GlobalStrings.Context_Room),
												 string.Format("{0}: ", GlobalStrings.Context_Rack),
												 string.Format("{0}: ", GlobalStrings.Context_Panel)
											 });

			// The box grows from the location label column before the location values are written.
			target_rect = getIncrementRectBoxSize(text_rect, target_rect, RectRegion.BottomLeft);
			text_rect.X += StringSpaceMargin;
			// String.Contains is ordinal and case-sensitive: "Unspecified" and "Rack Unspecified"
			// print blank, "unspecified" prints unchanged.
			text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
											 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
											 new string[] {
												 string.Format("{0}", common_data.site_name.Contains( STR_UNSPECIFIED) ? string.Empty : common_data.site_name),
												 string.Format("{0}", common_data.building_name.Contains( STR_UNSPECIFIED) ? string.Empty : common_data.building_name),
												 string.Format("{0}", common_data.floor_name.Contains( STR_UNSPECIFIED) ? string.Empty : common_data.floor_name),
												 string.Format("{0}", common_data.room_name.Contains( STR_UNSPECIFIED) ? string.Empty : common_data.room_name),
												 string.Format("{0}", common_data.rack_name.Contains( STR_UNSPECIFIED) ? string.Empty : common_data.rack_name),
												 string.Format("{0}", common_data.panel_name.Contains( STR_UNSPECIFIED) ? string.Empty : common_data.panel_name)
											 });
			text_rect.X += StringSpaceMargin;
			// The result area is placed from the origin's top-right corner, replacing the column
			// position. It goes down one margin and left by one margin plus 32 + 2 margins, so
			// with margin 5 the anchor is 47 left of the right edge.
			text_rect = getRectRegionPoint(origin_rect, RectRegion.TopRight);
			text_rect.Y += StringSpaceMargin;
			text_rect.X -= StringSpaceMargin;
			text_rect.X -= (SQUARE_WIDTH + 2 * StringSpaceMargin);
			// A 64×64 working area for the result text.
			text_rect.Height = 2 * SQUARE_WIDTH;
			text_rect.Width = 2 * SQUARE_HEIGHT;
			// Five result values are handled; any other value draws neither text nor icon. MPAS,
			// MFAI and INFO add "*" after the word.
			switch (common_data.overall_result)
			{
				case ResultType.PASS:
					// Only argument {1} is in the format, so just the pass word is drawn. The
					// returned rectangle is then moved right by two margins and set to 32×32 for
					// the icon.
					text_rect = writeString(string.Format("{1}", GlobalStrings.Database_Overall_Result, GlobalStrings.TestResult_Pass), x_graph, HeaderFont, GreenBrush, RightJustified, text_rect, RectRegion.TopRight);
					text_rect.X += (2 * StringSpaceMargin);
					text_rect.Height = SQUARE_WIDTH;
					text_rect.Width = SQUARE_HEIGHT;
					text_rect = insertImage(Properties.Resources.pass_report, x_graph, text_rect, RectRegion.BottomLeft);
					break;
				case ResultType.MPAS:
					text_rect = writeString(string.Format("{1}*", GlobalStrings.Database_Overall_Result, GlobalStrings.TestResult_Pass), x_graph, HeaderFont, GreenBrush, RightJustified, text_rect, RectRegion.TopRight);
					text_rect.X += (2 * StringSpaceMargin);
					text_rect.Height = SQUARE_WIDTH;
					text_rect.Width = SQUARE_HEIGHT;
					text_rect = insertImage(Properties.Resources.star_pass_report_new, x_graph, text_rect, RectRegion.BottomLeft);
					break;
				case ResultType.FAIL:
					text_rect = writeString(string.Format("{1}", GlobalStrings.Database_Overall_Result, GlobalStrings.TestResult_Fail), x_graph, HeaderFont, RedBrush, RightJustified, text_rect, RectRegion.TopRight);
					text_rect.X += (2 * StringSpaceMargin);
					text_rect.Height = SQUARE_WIDTH;
					text_rect.Width = SQUARE_HEIGHT;
					text_rect = insertImage(Properties.Resources.fail_report, x_graph, text_rect, RectRegion.BottomLeft);
					break;
				case ResultType.MFAI:
					text_rect = writeString(string.Format("{1}*", GlobalStrings.Database_Overall_Result, GlobalStrings.TestResult_Fail), x_graph, HeaderFont, RedBrush, RightJustified, text_rect, RectRegion.TopRight);
					text_rect.X += (2 * StringSpaceMargin);
					text_rect.Height = SQUARE_WIDTH;
					text_rect.Width = SQUARE_HEIGHT;
					text_rect = insertImage(Properties.Resources.star_fail_report_new, x_graph, text_rect, RectRegion.BottomLeft);
					break;
				case ResultType.INFO:
					text_rect = writeString(string.Format("{1}*", GlobalStrings.Database_Overall_Result, GlobalStrings.TestResult_Info), x_graph, HeaderFont, BlackBrush, RightJustified, text_rect, RectRegion.TopRight);
					text_rect.X += (2 * StringSpaceMargin);
					text_rect.Height = SQUARE_WIDTH;
					text_rect.Width = SQUARE_HEIGHT;
					text_rect = insertImage(Properties.Resources.info_report, x_graph, text_rect, RectRegion.BottomLeft);
					break;
			}

			// The border is drawn last, using the size accumulated from the columns.
			drawRectangleBox(RegularBlackPen, x_graph, target_rect, RectRegion.BottomLeft);

			// The caller's rectangle takes the box size, so the returned corner is measured from
			// the drawn box.
			origin_rect.Size = target_rect.Size;
			x_graph.Dispose();
			return getRectRegionPoint(origin_rect, rect_region);
		}

		/// <summary>
		/// Draws the device block in four columns: local labels, local values, remote labels,
		/// remote values. IncludeCalibrationDate adds a calibration row to each column, giving six
		/// rows instead of five. When displayremoteinfo is false, every remote value, operator name
		/// included, prints as "-" except the reporting software version. Calibration dates print
		/// as stored.
		/// </summary>
		public XRect createCommonDeviceInfo_old(PdfPage pdf_page, XRect origin_rect,
													 RectRegion rect_region, bool displayremoteinfo)
		{
			XGraphics x_graph = XGraphics.FromPdfPage(pdf_page);
			XRect target_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y),
													new XSize(origin_rect.Width, 2 * StringSpaceMargin));

			XRect text_rect = new XRect(new XPoint(target_rect.X + StringSpaceMargin,
															 target_rect.Y + StringSpaceMargin),
												  new XSize());
			// The setting is read at draw time, so changing it changes the row count of the next
			// report drawn.
			if (Properties.Settings.Default.IncludeCalibrationDate)
			{
				text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
												 text_rect, RectRegion.TopRight,
												 new string[] {
													 string.Format("{0}: ", GlobalStrings.DevInfo_Unit_Type),
													 string.Format("{0}: ", GlobalStrings.TestResult_Local_SN),
													 string.Format("{0}: ", GlobalStrings.Report_Local_Adapter),
													 string.Format("{0}: ", GlobalStrings.Report_Local_Adapter_SrNo),
													 string.Format("{0}: ", GlobalStrings.Report_Local_Cal_Date),
													 string.Format("{0}: ", GlobalStrings.Report_Device_Software)
												 });
				// The box size is taken from this first label column only; later columns are
				// written without growing it.
				target_rect = getIncrementRectBoxSize(text_rect, target_rect, RectRegion.BottomLeft);
				text_rect.X += StringSpaceMargin;
				text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
												 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
												 new string[] {
													 string.Format("{0}", common_data.local_device_name),
													 string.Format("{0}", common_data.local_sn),
													 string.Format("{0}", common_data.local_probe_name),
													 string.Format("{0}", common_data.local_probe_sn),
													 string.Format("{0}", common_data.local_caldue_date),
													 string.Format("{0}", common_data.device_software_ver)
												 });
				text_rect.X += StringSpaceMargin;
				text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
												 RectRegion.TopRight,
												 new string[] {
												 string.Format("{0}: ", GlobalStrings.Context_Operator_Name),
												 string.Format("{0}: ", GlobalStrings.TestResult_Remote_SN),
												 string.Format("{0}: ", GlobalStrings.Report_Remote_Adapter),
												 string.Format("{0}: ", GlobalStrings.Report_Remote_Adapter_SrNo),
												 string.Format("{0}: ", GlobalStrings.Report_Remote_Cal_Date),
												 string.Format("{0}: ", GlobalStrings.Report_Reporting_Software)
											 });
				text_rect.X += StringSpaceMargin;
				// Hiding remote data still keeps the reporting software version on the last row,
				// since it belongs to this program rather than the remote unit.
				if (displayremoteinfo)
				{
					text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
													 RectRegion.TopRight, UnsymFont, StringHeight,
													 new string[] {
													 string.Format("{0}", common_data.operator_name),
													 string.Format("{0}", common_data.remote_sn),
													 string.Format("{0}", common_data.remote_probe_name),
													 string.Format("{0}", common_data.remote_probe_sn),
													 string.Format("{0}", common_data.remote_caldue_date),
													string.Format("{0}", common_data.reporting_software_ver)
												 });
				}
				else
				{
					text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
													 RectRegion.TopRight, UnsymFont, StringHeight,
													 new string[] { string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", common_data.reporting_software_ver) });
				}
			}
			else
			{
				text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
												 text_rect, RectRegion.TopRight,
												 new string[] {
													 string.Format("{0}: ", GlobalStrings.DevInfo_Unit_Type),
													 string.Format("{0}: ", GlobalStrings.TestResult_Local_SN),
													 string.Format("{0}: ", GlobalStrings.Report_Local_Adapter),
													 string.Format("{0}: ", GlobalStrings.Report_Local_Adapter_SrNo),
													 string.Format("{0}: ", GlobalStrings.Report_Device_Software)
												 });
				target_rect = getIncrementRectBoxSize(text_rect, target_rect, RectRegion.BottomLeft);
				text_rect.X += StringSpaceMargin;
				text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
												 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
												 new string[] {
													 string.Format("{0}", common_data.local_device_name),
													 string.Format("{0}", common_data.local_sn),
													 string.Format("{0}", common_data.local_probe_name),
													 string.Format("{0}", common_data.local_probe_sn),
													 string.Format("{0}", common_data.device_software_ver)
												 });
				text_rect.X += StringSpaceMargin;
				text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
												 text_rect, RectRegion.TopRight,
												 new string[] {
													 string.Format("{0}: ", GlobalStrings.Context_Operator_Name),
													 string.Format("{0}: ", GlobalStrings.TestResult_Remote_SN),
													 string.Format("{0}: ", GlobalStrings.Report_Remote_Adapter),
													 string.Format("{0}: ", GlobalStrings.Report_Remote_Adapter_SrNo),
													 string.Format("{0}: ", GlobalStrings.Report_Reporting_Software)
												 });
				text_rect.X += StringSpaceMargin;
				if (displayremoteinfo)
				{
					text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
													 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
													 new string[] {
														 string.Format("{0}", common_data.operator_name),
														 string.Format("{0}", common_data.remote_sn),
														 string.Format("{0}", common_data.remote_probe_name),
														 string.Format("{0}", common_data.remote_probe_sn),
														 string.Format("{0}", common_data.reporting_software_ver)
													 });
				}
				else
				{
					text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
													 RectRegion.TopRight, UnsymFont, StringHeight,
													 new string[] { string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", common_data.reporting_software_ver) });
				}
			}
			drawRectangleBox(RegularBlackPen, x_graph, target_rect, RectRegion.BottomLeft);

            origin_rect.Size = target_rect.Size;
			x_graph.Dispose();
			return getRectRegionPoint(origin_rect, rect_region);
		}

        /// <summary>
        /// Same four-column device block as createCommonDeviceInfo_old, differing only in the
        /// operator row. With IncludeCalibrationDate off, both the operator label and its value are
        /// blank. With it on and remote data hidden, the operator value is blank rather than "-".
        /// </summary>
        public XRect createCommonDeviceInfo(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region, bool displayremoteinfo)
        {

            XGraphics x_graph = XGraphics.FromPdfPage(pdf_page);
            XRect target_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y),
                                                    new XSize(origin_rect.Width, 2 * StringSpaceMargin));

            XRect text_rect = new XRect(new XPoint(target_rect.X + StringSpaceMargin,
                                                             target_rect.Y + StringSpaceMargin),
                                                  new XSize());

            if (Properties.Settings.Default.IncludeCalibrationDate)
            {
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight,
                                                 new string[] {
                                                     string.Format("{0}: ", GlobalStrings.DevInfo_Unit_Type),
                                                     string.Format("{0}: ", GlobalStrings.TestResult_Local_SN),
                                                     string.Format("{0}: ", GlobalStrings.Report_Local_Adapter),
                                                     string.Format("{0}: ", GlobalStrings.Report_Local_Adapter_SrNo),
                                                     string.Format("{0}: ", GlobalStrings.Report_Local_Cal_Date),
                                                     string.Format("{0}: ", GlobalStrings.Report_Device_Software)
                                                 });
                // As in the other device blocks, only this first label column sizes the box.
                target_rect = getIncrementRectBoxSize(text_rect, target_rect, RectRegion.BottomLeft);
                text_rect.X += StringSpaceMargin;
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                 new string[] {
                                                     string.Format("{0}", common_data.local_device_name),
                                                     string.Format("{0}", common_data.local_sn),
                                                     string.Format("{0}", common_data.local_probe_name),
                                                     string.Format("{0}", common_data.local_probe_sn),
                                                     string.Format("{0}", common_data.local_caldue_date),
                                                     string.Format("{0}", common_data.device_software_ver)
                                                 });
                text_rect.X += StringSpaceMargin;
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
                                                 RectRegion.TopRight,
                                                 new string[] {
                                                 string.Format("{0}: ", GlobalStrings.Context_Operator_Name),
                                                 string.Format("{0}: ", GlobalStrings.TestResult_Remote_SN),
                                                 string.Format("{0}: ", GlobalStrings.Report_Remote_Adapter),
                                                 string.Format("{0}: ", GlobalStrings.Report_Remote_Adapter_SrNo),
                                                 string.Format("{0}: ", GlobalStrings.Report_Remote_Cal_Date),
                                                 string.Format("{0}: ", GlobalStrings.Report_Reporting_Software)
                                             });
                text_rect.X += StringSpaceMargin;
                if (displayremoteinfo)
                {
                    text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
                                                     RectRegion.TopRight, UnsymFont, StringHeight,
                                                     new string[] {
                                                     string.Format("{0}", common_data.operator_name),
                                                     string.Format("{0}", common_data.remote_sn),
                                                     string.Format("{0}", common_data.remote_probe_name),
                                                     string.Format("{0}", common_data.remote_probe_sn),
                                                     string.Format("{0}", common_data.remote_caldue_date),
                                                    string.Format("{0}", common_data.reporting_software_ver)
                                                 });
                }
                else
                {
                    // The leading empty entry blanks the operator row; the array keeps six entries
                    // to match the six labels.
                    text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
                                                     RectRegion.TopRight, UnsymFont, StringHeight,
                                                     new string[] {string.Empty,
														 string.Format("{0}", "-"),
														 string.Format("{0}", "-"),
														 string.Format("{0}", "-"),
														 string.Format("{0}", "-"),
														 string.Format("{0}", common_data.reporting_software_ver) });
                }
            }
            else
            {
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight,
                                                 new string[] {
													 string.Format("{0}: ", GlobalStrings.DevInfo_Unit_Type),
													 string.Format("{0}: ", GlobalStrings.TestResult_Local_SN),
													 string.Format("{0}: ", GlobalStrings.Report_Local_Adapter),
													 string.Format("{0}: ", GlobalStrings.Report_Local_Adapter_SrNo),
													 string.Format("{0}: ", GlobalStrings.Report_Device_Software)
                                                 });
                target_rect = getIncrementRectBoxSize(text_rect, target_rect, RectRegion.BottomLeft);
                text_rect.X += StringSpaceMargin;
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                 new string[] {
													 string.Format("{0}", common_data.local_device_name),
													 string.Format("{0}", common_data.local_sn),
													 string.Format("{0}", common_data.local_probe_name),
													 string.Format("{0}", common_data.local_probe_sn),
													 string.Format("{0}", common_data.device_software_ver)
                                                 });
                text_rect.X += StringSpaceMargin;
                // An empty first label keeps the remote columns five rows tall, aligned with the
                // local ones, while leaving out the operator row.
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight,
                                                 new string[] {
													 string.Empty,
													 string.Format("{0}: ", GlobalStrings.TestResult_Remote_SN),
													 string.Format("{0}: ", GlobalStrings.Report_Remote_Adapter),
													 string.Format("{0}: ", GlobalStrings.Report_Remote_Adapter_SrNo),
													 string.Format("{0}: ", GlobalStrings.Report_Reporting_Software)
                                                 });
                text_rect.X += StringSpaceMargin;
                // Both branches begin with an empty entry to match the blank operator label above.
                if (displayremoteinfo)
                {
                    text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                     text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                     new string[] {
														 string.Empty,
														 string.Format("{0}", common_data.remote_sn),
														 string.Format("{0}", common_data.remote_probe_name),
														 string.Format("{0}", common_data.remote_probe_sn),
														 string.Format("{0}", common_data.reporting_software_ver)
                                                     });
                }
                else
                {
                    text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
													RectRegion.TopRight, UnsymFont, StringHeight,
													new string[] { string.Empty, string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", "-"), string.Format("{0}", common_data.reporting_software_ver) });
                }
            }
            drawRectangleBox(RegularBlackPen, x_graph, target_rect, RectRegion.BottomLeft);

            origin_rect.Size = target_rect.Size;
            x_graph.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }

        /// <summary>
        /// Device block without adapter rows. The local side shows unit type, serial, an optional
        /// calibration date and device software. The remote side shows operator, serial, an
        /// optional calibration date and reporting software. Calibration dates are reformatted when
        /// they parse.
        /// </summary>
        public XRect createCommonDeviceInfo_MPOLP(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region, bool displayremoteinfo)
        {

            XGraphics x_graph = XGraphics.FromPdfPage(pdf_page);
            XRect target_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y),
                                                    new XSize(origin_rect.Width, 2 * StringSpaceMargin));

            XRect text_rect = new XRect(new XPoint(target_rect.X + StringSpaceMargin,
                                                             target_rect.Y + StringSpaceMargin),
                                                  new XSize());

			// The raw strings are the fallback printed when parsing fails.
			string local_cal_due_date_to_print = common_data.local_caldue_date;
			string remote_cal_due_date_to_print = common_data.remote_caldue_date;
			// Either of two Database_1_0 patterns is accepted, parsed with the invariant culture.
			string[] format = { Database_1_0.ts_d_M_yyyy, Database_1_0.ts_dd_MM_yyyy };
			DateTime localDate = DateTime.Now;
			DateTime remoteDate = DateTime.Now;
			// TryParseExact returns false for null, empty or mismatched input and overwrites
			// localDate, so the DateTime.Now starting values are never printed.
			if (DateTime.TryParseExact(common_data.local_caldue_date, format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out localDate))
			{
				// Reformatted with the settings dateFormat in Database_1_0.cultureInfo, the same
				// culture used for the test date.
				local_cal_due_date_to_print = localDate.ToString(Properties.Settings.Default.dateFormat, Database_1_0.cultureInfo);
			}
			if (DateTime.TryParseExact(common_data.remote_caldue_date, format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out remoteDate))
			{
				remote_cal_due_date_to_print = remoteDate.ToString(Properties.Settings.Default.dateFormat, Database_1_0.cultureInfo);
			}
            if (Properties.Settings.Default.IncludeCalibrationDate)
            {
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight,
                                                 new string[] {
                                                     string.Format("{0}: ", GlobalStrings.DevInfo_Unit_Type),
                                                     string.Format("{0}: ", GlobalStrings.TestResult_MPOLP_SN),
													 string.Format("{0}: ", GlobalStrings.Report_Local_Cal_Date),
                                                     string.Format("{0}: ", GlobalStrings.Report_Device_Software)
                                                 });
                // Only the first label column sizes the box.
                target_rect = getIncrementRectBoxSize(text_rect, target_rect, RectRegion.BottomLeft);
                text_rect.X += StringSpaceMargin;
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                 new string[] {
                                                     string.Format("{0}", common_data.local_device_name),
                                                     string.Format("{0}", common_data.local_sn),
													string.Format("{0}", local_cal_due_date_to_print),
                                                     string.Format("{0}", common_data.device_software_ver)
                                                 });
                text_rect.X += StringSpaceMargin;
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
                                                 RectRegion.TopRight,
                                                 new string[] {
                                                 string.Format("{0}: ", GlobalStrings.Context_Operator_Name),
                                                 string.Format("{0}: ", GlobalStrings.TestResult_MPOLS_SN),
                                                 string.Format("{0}: ", GlobalStrings.Report_Remote_Cal_Date),
												 string.Format("{0}: ", GlobalStrings.Report_Reporting_Software)
                                             });
                text_rect.X += StringSpaceMargin;
                if (displayremoteinfo)
                {
                    text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
                                                     RectRegion.TopRight, UnsymFont, StringHeight,
                                                     new string[] {
                                                     string.Format("{0}", common_data.operator_name),
                                                     string.Format("{0}", common_data.remote_sn),
													 string.Format("{0}", remote_cal_due_date_to_print),
                                                    string.Format("{0}", common_data.reporting_software_ver)
                                                 });
                }
                else
                {
                    // Four entries to match the four remote labels; only the reporting version
                    // survives when remote data is hidden.
                    text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
                                                     RectRegion.TopRight, UnsymFont, StringHeight,
                                                     new string[] {
														 string.Format("{0}", "-"),
														 string.Format("{0}", "-"),
														 string.Format("{0}", "-"),
														 string.Format("{0}", common_data.reporting_software_ver) });
                }
            }
            else
            {
                // Without calibration rows each column has three rows; the remote side starts with
                // a blank row in place of the operator.
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight,
                                                 new string[] {
													 string.Format("{0}: ",GlobalStrings.DevInfo_Unit_Type),
													 string.Format("{0}: ", GlobalStrings.TestResult_Local_SN),
													 string.Format("{0}: ", GlobalStrings.Report_Device_Software)
                                                 });
                target_rect = getIncrementRectBoxSize(text_rect, target_rect, RectRegion.BottomLeft);
                text_rect.X += StringSpaceMargin;
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                 new string[] {
													 string.Format("{0}", common_data.local_device_name),
													 string.Format("{0}", common_data.local_sn),
													 string.Format("{0}", common_data.device_software_ver)
                                                 });
                text_rect.X += StringSpaceMargin;
                text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                 text_rect, RectRegion.TopRight,
                                                 new string[] {
                                                     string.Empty,
                                                     string.Format("{0}: ", GlobalStrings.TestResult_Remote_SN),
                                                     string.Format("{0}: ", GlobalStrings.Report_Reporting_Software)
                                                 });
                text_rect.X += StringSpaceMargin;
                if (displayremoteinfo)
                {
                    text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified,
                                                     text_rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                     new string[] {
                                                         string.Empty,
														 string.Format("{0}", common_data.remote_sn),
														 string.Format("{0}", common_data.reporting_software_ver)
                                                     });
                }
                else
                {
                    text_rect = writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, text_rect,
                                                    RectRegion.TopRight, UnsymFont, StringHeight,
                                                    new string[] { string.Empty, string.Format("{0}", "-"), string.Format("{0}", common_data.reporting_software_ver) });
                }
            }
            drawRectangleBox(RegularBlackPen, x_graph, target_rect, RectRegion.BottomLeft);

            origin_rect.Size = target_rect.Size;
            x_graph.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }
		
		/// <summary>
		/// Draws one band: print time and company name at the left, an embedded image in the
		/// middle, and a signature line and page number at the right. origin_rect is not resized,
		/// so the returned corner is of the rectangle as passed.
		/// </summary>
		public XRect createFooter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
		{
			XGraphics x_graph = XGraphics.FromPdfPage(pdf_page);
			// The text band starts one margin plus 12 below the origin's top and one margin in
			// from its left.
			XRect target_rect = new XRect(new XPoint(origin_rect.X + StringSpaceMargin,
															   origin_rect.Y + StringSpaceMargin + 12),
													new XSize());
			// DateTime.Now.ToString() formats in the current thread culture, unlike the
			// Database_1_0.cultureInfo used for test dates; the company name comes through
			// CommonData.
			writeMultiRowsString(x_graph, RegularFont, BlackBrush, LeftJustified, target_rect,
				RectRegion.TopRight, string.Format("{0}: {1}", GlobalStrings.Report_Printed, System.DateTime.Now.ToString()), CommonData.company_name);

			// Centered image: with width 500 the left edge is origin.X + 250 − 32 = origin.X +
			// 218.
			target_rect = new XRect(new XPoint(origin_rect.X + origin_rect.Width / 2 - SML_RECT_WIDTH / 2,
				origin_rect.Y + StringSpaceMargin + 12), new XSize(SML_RECT_WIDTH, SML_RECT_HEIGHT));
			
			insertImage(Properties.Resources.J_Reporter_Report, x_graph, target_rect, RectRegion.BottomLeft);
			
			// Zero-size anchor one margin in from the right edge; RightJustified makes both rows
			// end there.
			target_rect = new XRect(new XPoint(origin_rect.X + origin_rect.Width - StringSpaceMargin, origin_rect.Y + StringSpaceMargin + 12), new XSize());
			writeMultiRowsString(x_graph, RegularFont, BlackBrush, RightJustified, target_rect,
				RectRegion.BottomLeft, string.Format("{0}:______________________", GlobalStrings.Report_Signature),
				string.Format("{0}: {1}", GlobalStrings.Report_Page,
					common_data.page_no)
				);
			

			x_graph.Dispose();
			return getRectRegionPoint(origin_rect, rect_region);

			
		}
		
		/// <summary>
		/// Exposes the shared record; setting it replaces what every later section draws.
		/// </summary>
		public DetailCommonData CommonData
		{
			get { return common_data; }
			set { common_data = value; }
		}
		
		/// <summary>
		/// Returns cableLabel unchanged when it has at most length characters, otherwise leaves the
		/// shortening to PDFSummaryReport.ShortenerMid. A 10-character label with length 10 comes
		/// back as is; with length 8 it is delegated.
		/// </summary>
		public string FindCableLenth(string cableLabel,int length)
		{
			// Convert.ToInt16 throws OverflowException for labels longer than 32767 characters,
			// and a null cableLabel throws at .Length.
			int cablabellength=Convert.ToInt16(cableLabel.Length);

            if (cablabellength <= length)
            {

                return cableLabel;
            }
            else
            {
                return PDFSummaryReport.ShortenerMid(cableLabel, length);
            }
		}
		
		/// <summary>
		/// Sets the shared StringHeight exactly as createCommonInfo does. It must run before a
		/// device info section when createCommonInfo has not run, because the value columns are
		/// spaced by StringHeight.
		/// </summary>
		public void setstringheight(PdfPage pdf_page)
		{
			XGraphics x_graph = XGraphics.FromPdfPage(pdf_page);
            double height = getLongestStringHeight(x_graph,RegularFont,LeftJustified,
				new string[] { GlobalStrings.Report_Date_Time});
			
            base.setstringheight(height);
			// Released here for the same one-XGraphics-per-page reason as in the section methods.
			x_graph.Dispose();
		}
	}
}
