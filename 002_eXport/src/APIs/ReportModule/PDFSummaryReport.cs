/*
 * Builds a multi-page A4 summary report in PDF with PdfSharp. For each site in a results table it
 * draws a table of test records: type icon, cable label, limit, result icon, length, margin and
 * timestamp. Each site table is followed by totals grouped by test type, and the last site by
 * grand totals and a footer. Callers create the document with createPDFDocument, draw it with
 * createSummary and write it with savePDF; main_document and font_type are set only by the first
 * of these. createDetail sizes columns with GetLongestStrings and calls createPdfPage when the
 * running y position nears the page bottom, which hands back a new XGraphics that must replace the
 * old one.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using eXport.APIs.DatabaseModule;
using eXport.GUIs.Main;
using eXport.Localization;
using static eXport.Structure.SummaryStructure;

using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp;
using eXport.Properties;
using eXport.APIs.ReportModule.PDF;
using TestType = eXport.Structure.CommonStructure.TestType;
using ResultType = eXport.Structure.CommonStructure.ResultType;
using FontFamily = eXport.APIs.ReportModule.PdfFontFamily;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
	/// <summary>
	/// Draws through helpers inherited from PDFObjWriter (writeString, insertImage,
	/// writeMultiRowsString, writeMultiRowsString_rint, getRectRegionPoint, fonts, brushes, pens
	/// and StringSpaceMargin). It also holds a separate PDFObjWriter instance for the font type and
	/// for string-width lookups.
	/// </summary>
	public  class PDFSummaryReport : PDFObjWriter
	{	
		/// <summary>
		/// Page margins in points; in this class they are used to build the footer rectangle at the
		/// end of createDetail.
		/// </summary>
		private const int PAGE_TOP_MARGIN = 20;
		private const int PAGE_BOTTOM_MARGIN = 20;
		private const int PAGE_LEFT_MARGIN = 50;
		private const int PAGE_RIGHT_MARGIN = 20;
		/// <summary>
		/// Logo box for images whose width/height ratio is under 1.2 in createHeader; wider images
		/// get the RECT_WIDTH x RECT_HEIGHT box instead.
		/// </summary>
		private const int SQUARE_WIDTH = 32;
		private const int SQUARE_HEIGHT = 32;
		private const int RECT_WIDTH = 100;
		private const int RECT_HEIGHT = 25;
		private const int SML_RECT_WIDTH = 64;
		private const int SML_RECT_HEIGHT = 16;
		/// <summary>
		/// Unicode encoding with default embedding; the XFonts built in createPdfPage and
		/// createDetail all pass these options.
		/// </summary>
		private XPdfFontOptions font_options = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);
		/// <summary>
		/// Set by createPDFDocument. createSummary, createPdfPage and savePDF dereference it, so
		/// that call has to come first.
		/// </summary>
		private PdfDocument main_document ;
		/// <summary>
		/// Copied from PDF_Writer.Fonttype in createPDFDocument and used for the 8-point regular
		/// and bold fonts.
		/// </summary>
		private FontFamily font_type;
		/// <summary>
		/// Counts pages stamped by createPdfPage. It starts at 0 and rises by one before each
		/// stamp, so the first stamp reads 1.
		/// </summary>
		private int page_no;
		/// <summary>
		/// Separate writer instance, used here for Fonttype and getLongestStringWidth rather than
		/// for drawing.
		/// </summary>
		private IPDFObjWriter PDF_Writer;
		//=============template specific====================
		private ICommonPDFDetailReport CommonPDFDetailReport;
		/// <summary>
		/// Width cap in points for the margin column heading; a wider heading is split into two
		/// lines by GetMarginStrings.
		/// </summary>
		private float MAX_MARGIN_CLM = 40f;
		/// <summary>
		/// Width cap for the limit column. Limit cells are middle-shortened to this width, and
		/// GetLongestStrings clips the measured limit width to it.
		/// </summary>
		private float MAX_LIMIT_CLM = 152f;
		/// <summary>
		/// Starting width cap for the cable label column. GetLongestStrings enlarges this field by
		/// the room the limit column leaves unused, and as a field the raised value carries into
		/// later calls on the same instance.
		/// </summary>
		private float MAX_CABLE_CLM = 75f;
		public string testtype;
		public string All;
		/// <summary>
		/// Result of splitting a string into at most two lines: FLine fits the width, SLine holds
		/// the remainder (empty when nothing was split), and bMultiline records whether a split
		/// happened.
		/// </summary>
		struct Marginclm
		{
			public string FLine;
			public string SLine;
			public bool bMultiline;
		}
		/// <summary>
		/// Widths in points (the lng fields) and texts (the s fields) of the widest cable label and
		/// limit, plus the chosen margin heading text and the width of its wider wrapped line.
		/// </summary>
		struct longestStrings
		{
			public double lngcableLabel;
			public string slngcableLabel;
			public double lnglimit;
			public string slnglimit;
			public string Margin;
			public double lngMargin;
		}
		/// <summary>
		/// Creates the helper writer and the common template object used for width lookups and
		/// label shortening; no document exists until createPDFDocument runs.
		/// </summary>
		public PDFSummaryReport()
		{
			PDF_Writer=new PDFObjWriter();
			CommonPDFDetailReport = new PDFCommonTemplate();

		}
			
		/// <summary>
		/// Adds the first A4 page, draws the header and passes both inputs to createDetail, which
		/// draws everything else including the footer and disposes the graphics. The result list
		/// only feeds column widths and the margin heading; the rows drawn come from dtSummary.
		/// </summary>
		public void createSummary(List<SummaryResult> result,DataTable dtSummary){

			PdfPage main_page= main_document.AddPage() ;
			// PageSizeConverter gives A4 in points (595 x 842), and the header and page-break
			// arithmetic in this class works from those sizes.
			XSize page_size = PageSizeConverter.ToSize(PageSize.A4) ;
			main_page.Height = page_size.Height;
			main_page.Width = page_size.Width;
			main_page.Orientation = PdfSharp.PageOrientation.Portrait;          
			// This graphics object is handed to createDetail, which replaces it on page breaks and
			// disposes the last one.
			XGraphics gfx= XGraphics.FromPdfPage(main_page);
			int HEADER_LOC = 20;
			// The header and detail areas start 10 points in and are 595 - 10 = 585 points wide on
			// A4.
			int width = (int) (main_page.Width.Point - 10);
			int graph_bottom_legend_height=30;

			XRect header_rect=new XRect(10, HEADER_LOC,width, graph_bottom_legend_height);

			//========================
			//create header
			//========================
			createHeader(main_page, header_rect, gfx);
			
			int legend_detail_start_x = 10;
			// The detail block starts at y = 30 + 40 = 70. createDetail puts the site label there
			// and the table headings 15 points lower at 85, the same y used for headings after
			// page breaks.
			int legend_detail_start_y = graph_bottom_legend_height + 40;
			XRect origin_rect=new XRect(legend_detail_start_x,legend_detail_start_y, width,graph_bottom_legend_height);
			createDetail(main_page,origin_rect,HEADER_LOC,gfx,result,dtSummary);
		}

		//==================================================================================================
		//create report header at top of each main_page
		//if have logo images
		//==================================================================================================
		//input XRect origin_rect: specify the drawing area
		//input PdfPage main_page: assign the main_page to create(draw) the header


		public void createHeader (PdfPage main_page, XRect origin_rect, XGraphics gfx) {
			// img_width holds the box of the most recently placed logo and starts empty, so its
			// height is 0 when no logo is drawn.
			XRect img_width;
			img_width=new XRect();
			XRect info_rect;
			Image company_logo=null;
			// The vendor logo resource is tested for null here and replaced by a second vendor
			// resource inside the branch before it is drawn.
			Image zalronex_logo = Properties.Resources.wirexpert_vendor_logo;
			// The stored company logo setting is turned into bytes and then into an Image. When
			// the setting is null, no company logo is drawn on the left.
			if (Properties.Settings.Default.CompanyLogo != null) {
				company_logo= CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Properties.Settings.Default.CompanyLogo.ToArray()));				
			}
			
			if(company_logo!= null)
			{
				// The aspect ratio picks the box. A 200 x 100 logo (ratio 2.0) gets the 100 x 25
				// rectangle, and a 100 x 100 logo (ratio 1.0) gets the 32 x 32 square. The cast to
				// double keeps the ratio from being truncated to a whole number.
				if ((double)company_logo.Width / company_logo.Height < 1.2) {
					img_width = new XRect (new XPoint (origin_rect.X, origin_rect.Y), new XSize (SQUARE_WIDTH, SQUARE_HEIGHT));
				} else {
					img_width = new XRect (new XPoint (origin_rect.X, origin_rect.Y), new XSize (RECT_WIDTH, RECT_HEIGHT));
				}
								
				insertImage (company_logo, gfx, img_width, RectRegion.BottomLeft);
			}//if 
			
			// The vendor logo sits against the right edge. For the 585-wide header starting at x =
			// 10, a square box starts at 10 + 585 - 32 = 563 and a rectangle at 10 + 585 - 100 -
			// 20 = 475.
			if (zalronex_logo != null) {
				zalronex_logo = Properties.Resources.Zalronex_vender_logo;
				if ((double)zalronex_logo.Width / zalronex_logo.Height < 1.2)
				{
					img_width = new XRect (new XPoint (origin_rect.X + origin_rect.Width - (SQUARE_WIDTH), origin_rect.Y), new XSize (SQUARE_WIDTH, SQUARE_HEIGHT));
				}
				else
				{
					img_width = new XRect (new XPoint (origin_rect.X + origin_rect.Width - RECT_WIDTH-20, origin_rect.Y), new XSize (RECT_WIDTH, RECT_HEIGHT));
				}
				insertImage (zalronex_logo, gfx, img_width, RectRegion.BottomLeft);
			}//if		
			
			// The title is anchored at the horizontal centre of the header with a zero size, and
			// CenterAlign places the text around that point.
			info_rect = new XRect(new XPoint(origin_rect.X + origin_rect.Width / 2, origin_rect.Y),new XSize());
			writeString(GlobalStrings.Report_Summary_Title, gfx, HeaderFont, BlackBrush, CenterAlign, info_rect, RectRegion.BottomLeft);

			origin_rect.Height = img_width.Height;
		}//end of createHeader
		
		/// <summary>
		/// Draws one line StringSpaceMargin + 12 points below origin_rect.Y: the print date and
		/// time left-justified at the left edge, a 64 x 16 image centred, and a signature line
		/// right-justified at the right edge.
		/// </summary>
		public void createFooter(PdfPage pdf_page, XRect origin_rect, XGraphics gfx)
		{
			XRect footer_pos=new XRect(
				new XPoint(origin_rect.X + StringSpaceMargin, origin_rect.Y + StringSpaceMargin+12),
			                           new XSize());
			// DateTime.Now.ToString() uses the current culture's default format, unlike the table
			// timestamps, which use the configured date and time formats.
			writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, footer_pos, RectRegion.BottomLeft, string.Format("{0}: {1}", GlobalStrings.Report_Printed, DateTime.Now.ToString()));
			
			// Centring example: with the footer rectangle at x = 50 and 525 wide, the image starts
			// at 50 + 262.5 - 32 = 280.5.
			footer_pos=new XRect(new XPoint(
				origin_rect.X + (origin_rect.Width) / 2-32, origin_rect.Y + StringSpaceMargin+12),
				                     new XSize(64, 16));
			insertImage(Properties.Resources.J_Reporter_Report, gfx, footer_pos, RectRegion.BottomLeft);
			footer_pos = new XRect(new XPoint(
				origin_rect.X + origin_rect.Width - StringSpaceMargin, origin_rect.Y + StringSpaceMargin+12),
				                  new XSize());
			
			// The zero-size rectangle at the right edge serves as an anchor point; RightJustified
			// makes the text end there.
			writeMultiRowsString(gfx, RegularFont, BlackBrush, RightJustified, footer_pos, RectRegion.BottomLeft, string.Format("{0}:______________________", GlobalStrings.Report_Signature));
			
		}//end of createFooter
		
		//==================================================================================================
		
		public XRect getIncrementRectBoxSize (XRect source_rect, XRect dest_rect, RectRegion rect_region) {
			// Grows dest_rect by source_rect's size in the direction rect_region names and returns
			// the grown copy. XRect is a struct, so callers must assign the result. Example:
			// BottomLeft with a dest height of 20 and a source height of 100 gives 120. TopLeft
			// and any other region return dest_rect unchanged.
			switch (rect_region) {
			case RectRegion.TopRight://add a board in the right
				dest_rect.Width += source_rect.Width;
				break;
			case RectRegion.BottomLeft://add a board at bottom
				dest_rect.Height += source_rect.Height;
				break;
			case RectRegion.BottomRight://add a board at bottom in the rigt
				dest_rect.Width += source_rect.Width;
				dest_rect.Height += source_rect.Height;
				break;
			case RectRegion.TopLeft:
				break;
			default:
				break;
			}
			return dest_rect;
		}//end of incrementRectBoxSize
		
		/// <summary>
		/// Strokes rect with pen, then returns the base-class getRectRegionPoint result for the
		/// region. The callers in this class discard that return value.
		/// </summary>
		public XRect drawRectangleBox (XPen pen, XGraphics gfx, XRect rect, RectRegion rect_region) {
			gfx.DrawRectangle(pen, rect);
			rect = getRectRegionPoint (rect, rect_region);
			return rect;
		}//end of drawRectangleBox
		
		/// <summary>
		/// Finishes the current page and starts the next. The page number and footer image go onto
		/// the page gfx still draws on, then gfx is disposed and a new A4 page with its header is
		/// opened. Callers must replace their gfx with the returned object, because the one they
		/// passed in is disposed here.
		/// </summary>
		public XGraphics createPdfPage(XRect pdf_RECT,XGraphics gfx,XPen pen)
		{
			XFont FONT = new XFont(font_type, 8, XFontStyle.Regular, font_options);
			XBrush BRUSH = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
			// New pages are appended after those already in main_document, so pages come out in
			// call order.
			PdfPage main_page = main_document.AddPage();
			XSize page_size = PageSizeConverter.ToSize(PageSize.A4) ;
			main_page.Height = page_size.Height;
			main_page.Width = page_size.Width;
			main_page.Orientation = PdfSharp.PageOrientation.Portrait;          
			page_no++;
			// The page number sits 35 points left of pdf_RECT.Width and 15 points above the
			// bottom: with a width of 585 on A4 that is (550, 827). main_page here is the new
			// page, but both pages are A4, so its height also fits the page being finished.
			XRect rect = new XRect( (int) (pdf_RECT.Width - 35), main_page.Height.Point - 15,0,0 ) ;
			gfx.DrawString(string.Format("Page : " + page_no), FONT, BRUSH, rect);
			
			// The footer image is 64 x 16 at x = pdf_RECT.X, with its top 24 points above the
			// bottom edge (818 on A4).
			XRect img_position=new XRect( (int) (pdf_RECT.X), main_page.Height.Point - 24, 64, 16) ;
			gfx.DrawImage(Properties.Resources.J_Reporter_Report, img_position);
			// Disposing gfx ends drawing on the finished page before a graphics object is opened
			// for the new one.
			gfx.Dispose ();
			gfx = XGraphics.FromPdfPage(main_page);
			
			// Same header geometry as createSummary, so headers line up from page to page.
			int HEADER_LOC = 20;
			int width = (int) (main_page.Width.Point - 10);
			int graph_bottom_legend_height=30;
			
			XRect header_rect=new XRect(10, HEADER_LOC,width, graph_bottom_legend_height);
			
			//========================
			//create header
			//========================
			createHeader(main_page, header_rect, gfx);
			return gfx;
		}
		
		
		/// <summary>
		/// Finds how many leading characters of s fit within len points. It drops one character
		/// from the end at a time and re-measures until the prefix fits. Example: a 7-character
		/// string at 10 points per character with len 40 shrinks to 4 characters (loc = 3) and
		/// returns 4. A string that already fits returns its full length.
		/// </summary>
		private int GetStringLocation(string s,
		                              XGraphics gfx,
		                              XFont font,
		                              XBrush brush,
		                              XStringFormat string_format,
		                              float len )
		{
			XSize ph_len = gfx.MeasureString(s,
			                                 font,
			                                 string_format);
			int loc=0;
			int l = s.Length;
			while( ph_len.Width > len  )
			{
				loc++;
				string str = s.Substring(0,l-loc);
				ph_len = gfx.MeasureString(str,
				                           font,
				                           string_format);
			}
			return l-loc;
		}
		/// <summary>
		/// Splits s into two lines when its measured width exceeds length. Multi-word text breaks
		/// at spaces. Whole words move to the first line while its length plus the next word's
		/// length stays below the fitting character count from GetStringLocation, and the remaining
		/// words go to the second line. Single-word text is cut at that count. Text that fits comes
		/// back as FLine with an empty SLine.
		/// </summary>
		private Marginclm GetMarginStrings(string s,
		                                   XGraphics gfx,
		                                   XFont font,
		                                   XBrush brush,
		                                   XStringFormat string_format,
		                                   float length)
		{
			Marginclm ret = new Marginclm();
			XSize ph_len;
			int slocindex=0;
			int i=0;
			string sFline = string.Empty,
			       sSline = string.Empty,
			       sl1 = string.Empty,
			       sl2 = string.Empty;
			
			
			// The full width is measured first, so GetStringLocation's character-by-character
			// search runs only when a split is needed.
			ph_len = gfx.MeasureString(s,
			                           font,
			                           string_format);
			
			if(ph_len.Width > length)
			{
				slocindex = GetStringLocation(s,
				                              gfx,
				                              font,
				                              brush,
				                              string_format,
				                              length);
				
				// Example: 'Worst Margin (dB)' with a fitting count of 8 gives the first line
				// 'Worst' (0 + 5 < 8, then 5 + 6 is not below 8) and the second line 'Margin
				// (dB)'. The test counts characters without the joining space.
				string[] parts = s.Split(new char[] { ' ' });
				if(parts.Length > 1)
				{
					while(sFline.Length+parts[i].Length < slocindex)
					{
						if(sFline == string.Empty)
						{
							sFline = parts[i];
						}
						else
						{
							sFline = sFline + " " + parts[i];
						}
						i++;
					}
					ret.FLine = sFline;
					// The for loop continues from the first word that did not fit, so no word is
					// dropped or repeated between the two lines.
					for(;i<parts.Length;i++)
					{
						if(sSline == string.Empty)
						{
							sSline = parts[i];
						}
						else
						{
							sSline = sSline + " " + parts[i];
						}
					}
					ret.SLine = sSline;
				}
				else
				{
					// For a single word, the first slocindex characters stay on the first line and
					// the rest move down, without a hyphen.
					sFline = s.Substring(0,slocindex);
					sSline = s.Substring(slocindex);
					ret.FLine = sFline;
					ret.SLine = sSline;
				}
				ret.bMultiline = true;
			}
			else
			{
				ret.bMultiline = false;
				ret.FLine = s;
				ret.SLine = string.Empty;
			}
			return ret;
		}
		/// <summary>
		/// Draws the first line of s at point and the second line one line-height lower, using the
		/// FLine height in the same font. When s fits, the second DrawString writes an empty
		/// string. Returns whether s was split, so the caller can push the rows down. point is a
		/// PointF struct, so moving it here does not move the caller's point.
		/// </summary>
		private bool Format_PrintString(string s,
		                                XGraphics gfx,
		                                XFont font,
		                                XBrush brush,
		                                PointF point,
		                                XStringFormat string_format,
		                                float length)
		{
			Marginclm str = GetMarginStrings(s,
			                                 gfx,
			                                 font,
			                                 brush,
			                                 string_format,
			                                 length);
			XSize ph_len = gfx.MeasureString(str.FLine,
			                                 font,
			                                 string_format);
			gfx.DrawString(str.FLine,
			               font,
			               brush,
			               point);
			point.Y = point.Y+(float)ph_len.Height;
			gfx.DrawString(str.SLine,
			               font,
			               brush,
			               point);
			return str.bMultiline;
			
			
		}
		/// <summary>
		/// Makes one pass over the results. It finds the widest cable label and limit text, and
		/// collects the distinct test types and, for fiber rows, the distinct wavelength strings.
		/// From those it picks and measures the margin column heading, then applies the column
		/// caps.
		/// </summary>
		private longestStrings GetLongestStrings(XGraphics gfx,
		                                         XFont font,
		                                         XStringFormat string_format,
		                                         XBrush font_brush,
		                                         List<SummaryResult> result)
		{
			// lsMargins holds the distinct test types in the results. lsLamda holds distinct
			// Str_worst_lamda values, added for FIBER_MM and FIBER_SM rows only.
			List<TestType> lsMargins = new List<TestType>();
			List<string> lsLamda = new List<string>();
			
			longestStrings ret = new longestStrings();
			
			// Starting at MinValue lets the first measured text win. With an empty list, the
			// heading widths measured later take over.
			ret.lngcableLabel = double.MinValue;
			ret.lnglimit = double.MinValue;
			
			for(int i=0;i<result.Count;i++)
			{
				if(!lsMargins.Contains(result[i].test_type) || i==0)
				{
					lsMargins.Add(result[i].test_type);
				}
				if(!lsLamda.Contains(result[i].Str_worst_lamda) || i==0)
				{
					if(result[i].test_type == TestType.FIBER_MM ||
					   result[i].test_type == TestType.FIBER_SM)
					{
						lsLamda.Add(result[i].Str_worst_lamda);
					}
				}
				// Widths are measured in the regular font; the bold headings drawn later are
				// measured separately below.
				XSize ph_len = gfx.MeasureString(result[i].cable_label,
				                                 font,
				                                 string_format);
				if(ph_len.Width > ret.lngcableLabel)
				{
					ret.slngcableLabel = result[i].cable_label;		
					ret.lngcableLabel = ph_len.Width;					
				}
				
				ph_len = gfx.MeasureString(result[i].limit,
				                           font,
				                           string_format);
				if(ph_len.Width > ret.lnglimit)
				{
					ret.slnglimit = result[i].limit;		
					ret.lnglimit = ph_len.Width;					
				}
			}
			// Heading choice: a lone COPPER type uses the NEXT margin label. Fiber alone, or
			// FIBER_SM with FIBER_MM, uses the worst-margin label when more than one wavelength
			// string was seen, and otherwise the first result's wavelength string with no unit.
			// Any other mix, including an empty list, uses the generic margin label with (dB).
			if(lsMargins.Count == 1)
			{
				if(lsMargins[0] == TestType.COPPER)
				{
					ret.Margin = string.Format("{0} (dB)",GlobalStrings.Database_NEXT_Margin);
				}
				else if(lsMargins[0] == TestType.FIBER_MM || lsMargins[0] == TestType.FIBER_SM)
				{
					if(lsLamda.Count > 1 )
					{
						ret.Margin = string.Format("{0} (dB)",GlobalStrings.Menustrip_Worst_Margin);
					}
					else
					{
						// Every result in this branch is fiber, so result[0] carries the single
						// wavelength string.
						ret.Margin = result[0].Str_worst_lamda;
					}
				}
				else
				{
					ret.Margin = string.Format("{0} (dB)",GlobalStrings.TestResult_Margin);
				}
			}
			else if(lsMargins.Count ==2)
			{
				if(lsMargins.Contains(TestType.FIBER_SM) && lsMargins.Contains(TestType.FIBER_MM))
				{
					if(lsLamda.Count > 1 )
					{
						ret.Margin = string.Format("{0} (dB)",GlobalStrings.Menustrip_Worst_Margin);
					}
					else
					{
						ret.Margin = result[0].Str_worst_lamda;
					}
				}
				else
				{
					ret.Margin = string.Format("{0} (dB)",GlobalStrings.TestResult_Margin);
				}
			}
			else
			{
				ret.Margin = string.Format("{0} (dB)",GlobalStrings.TestResult_Margin);
			}
			// The heading width is the wider of its two lines after splitting at MAX_MARGIN_CLM,
			// so the column is sized for the wrapped heading rather than the full string.
			Marginclm clm_str = GetMarginStrings(ret.Margin,
			                                     gfx,
			                                     font,
			                                     font_brush,
			                                     string_format,
			                                     MAX_MARGIN_CLM);
			XSize f_margin = gfx.MeasureString(clm_str.FLine,
			                                   font,
			                                   string_format);
			XSize s_margin = gfx.MeasureString(clm_str.SLine,
			                                   font,
			                                   string_format);
			ret.lngMargin = f_margin.Width > s_margin.Width?f_margin.Width:s_margin.Width;
			// The column headings set a floor: a column is at least as wide as its heading text
			// measured in the same font.
			XSize ph_width = gfx.MeasureString(GlobalStrings.Context_Cable_Label,
			                                   font,
			                                   string_format);
			if(ph_width.Width > ret.lngcableLabel)
			{
				ret.lngcableLabel = ph_width.Width;
			}
			ph_width = gfx.MeasureString(GlobalStrings.TestResult_Limit,
			                             font,
			                             string_format);
			if(ph_width.Width > ret.lnglimit)
			{
				ret.lnglimit = ph_width.Width;
			}
			// The limit column is capped at 152 points, and the widest limit text is passed
			// through FindCableLenth with 30.
			if(ret.lnglimit > MAX_LIMIT_CLM)
			{
				ret.slnglimit = CommonPDFDetailReport.FindCableLenth(ret.slnglimit,30);
				ret.lnglimit = MAX_LIMIT_CLM;
			}
			// The cable column takes the room the limit column leaves unused. With lnglimit at
			// 100, the cap becomes 75 + 152 - 100 = 127 and the column width is set to 127; the
			// field keeps the raised value.
			if(ret.lngcableLabel > MAX_CABLE_CLM)
			{
				MAX_CABLE_CLM += MAX_LIMIT_CLM - (float)ret.lnglimit;
				ret.slngcableLabel = CommonPDFDetailReport.FindCableLenth(ret.slngcableLabel,30);
				ret.lngcableLabel = MAX_CABLE_CLM;
			}
			return ret;
		}
		/// <summary>
		/// Decides whether a row's margin cell shows '-' (true) or the NEXT_Margin value (false).
		/// COPPER, FIBER_SM, FIBER_MM and OLTS85 return false. The listed types and any type not
		/// named return true.
		/// </summary>
		private bool Checkifshow_(string t)
		{
			TestType test_type = eXport.Structure.CommonStructure.getTestTypeFromString(t);
			if(test_type == TestType.ALL ||
			   test_type == TestType.POWER_METER ||
			   test_type == TestType.MPO ||
			   test_type == TestType.INSPECTION_PROBE||
			   test_type == TestType.OTDR||
			   test_type == TestType.OFDR||
			   test_type == TestType.CM600 ||
			   test_type == TestType.AXT  ||
			   test_type == TestType.FLUKE ||
			   test_type == TestType.OLTS85_IP||
			   test_type == TestType.MPOLP ||
			   test_type == TestType.MPOLP_IP)
			{
				return true;
			}
			if(test_type == TestType.COPPER ||
			   test_type == TestType.FIBER_SM ||
			   test_type == TestType.FIBER_MM ||
			   test_type == TestType.OLTS85)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Draws the whole report body. Sites are sorted by name, and each gets a heading row, one
		/// line per record and a boxed totals block; grand totals and the footer follow on the last
		/// page. gfx is replaced whenever createPdfPage starts a new page and is disposed at the
		/// end, so the caller must not use its own graphics object afterwards. Per-site tallies are
		/// added to the total_ tallies in each totals block and then reset.
		/// </summary>
		public void createDetail(PdfPage main_page, XRect p_RECT, int HEADER_LOC, XGraphics gfx, List<SummaryResult> result1,DataTable dtSummary)
		{
			XFont FONT = new XFont(font_type, 8, XFontStyle.Regular, font_options);
			XFont BOLDED = new XFont(font_type, 8, XFontStyle.Bold, font_options);
			XBrush BRUSH = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
			
			string cable_label="";
			//=============template specific====================
			float overall_length_=0;
			// Rows step 15 points apart; str_size_mid (13) is part of every column offset below.
			float str_size_max=15;
			float str_size_mid=13;
			// Receives the line count of each cable label; more than one line pushes the following
			// rows down.
			int enum_size=0;
			int height_change_count=0;
			int height_change=15;
			// Space in points between the cable label column and the limit column.
			double gap = 12;
			double icon_smallsquare = 12;
			string sLimit = string.Empty;
			//=============end of template specific====================
			DateTime timestenp1;
			float column_x;
			XRect headerRECT0, headerRECT1;
			// With Near alignment, strings are measured and drawn left-aligned from their points.
			XStringFormat string_format = new XStringFormat{Alignment = XStringAlignment.Near};
			//=========longest string==================================
			longestStrings clm_lngstr = GetLongestStrings(gfx,
			                                              FONT,
			                                              string_format,
			                                              BRUSH,
			                                              result1);
			
			// The y at which the next totals block starts; it is reset to 60 after a page break.
			int lastyloc=0;
			string sLengthUnit=default(string);
			
			// LengthUnit 0 selects metres and any other value feet. Only the heading unit changes
			// here; lengths are printed as stored.
			if(Properties.Settings.Default.LengthUnit == 0)
			{
				sLengthUnit = "m";
			}
			else
			{
				sLengthUnit = "ft";
			}
			//=========column positions of the detail table=========
			PointF dtSummaryLocation = new PointF((float)p_RECT.X,(float)p_RECT.Y);
			
			// Column x positions are built from left to right from the table origin. With origin x
			// = 10, the site label sits at 10 + 13 + 15 - 11 - 7 = 20 and the cable label at 27
			// (its heading 15 points lower). The limit column starts at 27 + the widest cable
			// label + 12.
			PointF sitetextLocation = new PointF(dtSummaryLocation.X + str_size_mid + 15 - 11 - 7, dtSummaryLocation.Y);
			
			dtSummaryLocation.Y += 15;
			PointF cable_labeltextLocation = new PointF (dtSummaryLocation.X + str_size_mid + 15 - 11, dtSummaryLocation.Y);
			
			column_x = (float)(str_size_mid + dtSummaryLocation.X + 15 - 11 + clm_lngstr.lngcableLabel + gap);
			PointF limittextLocation = new PointF(column_x, dtSummaryLocation.Y);
			
			// Each later column starts after the previous column's width plus 13, less an overlap
			// of 7 or 8 points. Example: a limit column at 114 that is 152 wide puts the result
			// column at 114 + 13 - 8 + 152 = 271.
			column_x = (float)(str_size_mid + column_x - 8 + clm_lngstr.lnglimit);
			PointF testresultlocation = new PointF(column_x, cable_labeltextLocation.Y);
			
			// The result and length column widths come from their heading text alone.
			column_x = (float)(str_size_mid + column_x - 8 + PDF_Writer.getLongestStringWidth(gfx,
			                                                                                 FONT,
			                                                                                 string_format,
			                                                                                 new string[]{GlobalStrings.TestResult_Result}));
			PointF testResultTextLocation = new PointF(column_x, cable_labeltextLocation.Y);
			
			column_x = (float)(str_size_mid + column_x - 7 + PDF_Writer.getLongestStringWidth(gfx,
			                                                                                 FONT,
			                                                                                 string_format,
			                                                                                 new string[]{string.Format("{0} ({1})",GlobalStrings.TestResult_Length,sLengthUnit)}));
			PointF NextMarginTextLocation = new PointF(column_x, cable_labeltextLocation.Y);
			
			column_x = (float)(str_size_mid + column_x - 8 + clm_lngstr.lngMargin);
			PointF DataTimeLocation = new PointF(column_x, limittextLocation.Y);
			
			//=========row positions of the detail table=========
			PointF cable_labelrowLocation = cable_labeltextLocation;
			// Row positions start from the heading positions; only their Y changes per row, and X
			// stays with its column.
			PointF resultrowLocation = testresultlocation;
			PointF lengthrowLocation = testResultTextLocation;
			PointF limitrowLocation = limittextLocation;
			PointF marginrowLocation = NextMarginTextLocation;
			PointF datetimerowLocation = DataTimeLocation;
			
			XColor legend_col=XColor.FromArgb(0,0,0);
			// This pen is passed to createPdfPage; the table boxes are drawn with RegularBlackPen.
			XPen legend_pen = new XPen(legend_col,0.5);//thickness,red ,green ,blue
			
			// Running y of the current record row.
			float row_y=0;
			
			//counters of the current site
			int cu_pass_count=0;
			// Per-site tallies: each test-type group has a pass count, a fail count and a summed
			// length, reset after each site's totals block.
			int cu_fail_count=0;
			int fiber_pass_count=0;
			int fiber_fail_count=0;
			int inspection_probe_pass_count = 0;
			int inspection_probe_fail_count = 0;
			int mpo_pass_count = 0;
			int mpo_fail_count = 0;
			int power_meter_pass_count = 0;
			int power_meter_fail_count = 0;
			int otdr_pass_count = 0;
			int otdr_fail_count = 0;
			int cm600_pass_count = 0;
			int cm600_fail_count = 0;
			int ofdr_pass_count = 0;
			int ofdr_fail_count = 0;
			int fluke_pass_count = 0;
			int fluke_fail_count = 0;

			double fiber_length  =0;
			double cu_length = 0;
			double mpo_length = 0;
			double inspection_probe_length = 0;
			double power_meter_length = 0;
			double otdr_length  =0;
			double cm600_length= 0;
			double ofdr_length = 0;
			double fluke_length = 0;
			
			// The y of the next site's headings, set after each totals block.
			float legend_y_value_change=85;
			
			//counters of all sites
			int total_cu_pass_count=0;
			// Whole-report tallies, fed from the per-site tallies when each site's totals block is
			// drawn.
			int total_cu_fail_count=0;
			int total_fiber_pass_count=0;
			int total_fiber_fail_count=0;
			int total_inspection_probe_pass_count=0;
			int total_inspection_probe_fail_count=0;
			int total_mpo_pass_count=0;
			int total_mpo_fail_count=0;
			int total_power_meter_pass_count=0;
			int total_power_meter_fail_count=0;
			int total_otdr_pass_count=0;
			int total_otdr_fail_count=0;
			int total_cm600_pass_count=0;
			int total_cm600_fail_count=0;
			int total_ofdr_pass_count=0;
			int total_ofdr_fail_count=0;
			int total_fluke_pass_count=0;
			int total_fluke_fail_count=0;

			double total_fiber_length=0;
			double total_cu_length=0;
			double total_mpo_length=0;
			double total_inspection_probe_length=0;
			double total_power_meter_length=0;
			double total_otdr_length=0;
			double total_cm600_length=0;
			double total_ofdr_length=0;
			double total_fluke_length=0;
			
			// Distinct SITE values from the table's default view, sorted ascending, drive the
			// outer loop. A table with no rows yields no sites, and only the grand-total heading
			// and the footer are drawn.
			DataView view1 = dtSummary.DefaultView;
			DataTable SiteSummary=view1.ToTable(true,new string[]{"SITE"});
			DataRow[] rows = SiteSummary.Select(null, "SITE ASC");
			foreach (DataRow s in rows) {
				// The site label is drawn once per site, 15 points above the column headings.
				gfx.DrawString(string.Format("{0}:  {1}", GlobalStrings.Context_Site, s["SITE"].ToString()), BOLDED, BRUSH, sitetextLocation);
				
				//===================================================
				//add strings in summary table header
				//===================================================
				gfx.DrawString(string.Format(GlobalStrings.Context_Cable_Label), BOLDED, BRUSH, cable_labeltextLocation);//"Cable ID"
				
				gfx.DrawString(string.Format(GlobalStrings.TestResult_Limit), BOLDED, BRUSH, limittextLocation);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_Result), BOLDED, BRUSH, testresultlocation);
				
				gfx.DrawString(string.Format("{0} ({1})",GlobalStrings.TestResult_Length,sLengthUnit), BOLDED, BRUSH, testResultTextLocation);
				// The margin heading may wrap to two lines. When it does, row_y starts one bold
				// line lower so the first record clears the heading.
				bool bMultiline = Format_PrintString(clm_lngstr.Margin,
				                                     gfx,
				                                     BOLDED,
				                                     BRUSH,
				                                     NextMarginTextLocation,
				                                     string_format,
				                                     MAX_MARGIN_CLM);
				// The date/time heading is drawn after the margin heading so both share the
				// heading row.
				gfx.DrawString(string.Format(GlobalStrings.Report_Date_Time), BOLDED, BRUSH, DataTimeLocation);
				
				if(bMultiline)
				{
					row_y = cable_labelrowLocation.Y + 
					        (float)gfx.MeasureString(clm_lngstr.Margin,
					                                 BOLDED,
					                                 string_format).Height;
				}
				else
				{
					row_y = cable_labelrowLocation.Y;
				}
				
				// The table box begins 10 points above the heading row with a height of HEADER_LOC
				// (20); the row area is added before it is drawn.
				headerRECT0 =  new XRect(dtSummaryLocation.X, cable_labelrowLocation.Y - 10, p_RECT.Width - 20, HEADER_LOC);
				headerRECT1 = headerRECT0;
				
				enum_size=1;
				int label_string_height =0;
				// Line height of regular text, measured from the table's first row. A site
				// reaching this point means the table has at least one row.
				XSize string_header_height = gfx.MeasureString(dtSummary.Rows[0].ItemArray[1].ToString(),FONT,string_format);
				// Pulls the first row up 5 points, since the loop adds 15 before each row.
				row_y -= 5;
				// Selects this site's rows, ordered by TEST_TYPE then Natural_Cable_Label. Single
				// quotes in the site name are doubled to keep the filter expression valid: a site
				// named North's Hall becomes SITE= 'North''s Hall'.
				foreach(DataRow row in dtSummary.Select("SITE= '" + s["SITE"].ToString().Replace("'", "''") + "'", "TEST_TYPE, Natural_Cable_Label"))
				{
					row_y += str_size_max;
					
					cable_label = row["Cable_Label"].ToString();
					// The unboxing cast requires Overall_Length to be a float (System.Single)
					// column; any other stored type throws InvalidCastException.
					overall_length_ = (float)row["Overall_Length"]; 
					sLimit = row["Limit"].ToString();
					// The timestamp goes through its string form and is parsed with the current
					// culture.
					timestenp1 = Convert.ToDateTime(row["Time_Stamp"].ToString());
					
					// The page-break test uses the previous row's Y. On A4 (842) it breaks at 788,
					// or at 778 when the last cable label wrapped. main_page is the first page,
					// but every page shares its A4 height.
					if(cable_labelrowLocation.Y >=  (int)(main_page.Height.Point) - 44-((label_string_height==0)?10:20))
					{
						// Closes the box on this page; its height runs from the heading row to the
						// last row, plus any extra label line.
						headerRECT0 = new XRect(dtSummaryLocation.X, cable_labelrowLocation.Y, p_RECT.Width, HEADER_LOC);
						XRect newpage_boxpre = new XRect(headerRECT0.X, headerRECT0.Y, p_RECT.Width-20, cable_labelrowLocation.Y-cable_labeltextLocation.Y+label_string_height);
						headerRECT1 = getIncrementRectBoxSize(newpage_boxpre, headerRECT1, RectRegion.BottomLeft);
						drawRectangleBox(RegularBlackPen, gfx, headerRECT1, RectRegion.BottomLeft);
						
						// Headings on a continued page go at y = 85, matching the first page's
						// heading row.
						cable_labeltextLocation.Y = 85;
						limittextLocation.Y = 85;
						testresultlocation.Y = 85;
						testResultTextLocation.Y = 85;
						NextMarginTextLocation.Y = 85;
						DataTimeLocation.Y = 85;
						
						// gfx now draws on the new page; the old object was disposed inside
						// createPdfPage.
						gfx = createPdfPage(headerRECT0,gfx,legend_pen);
						//=============================================
						//header of the detail table in this page
						//=============================================
						gfx.DrawString(string.Format(GlobalStrings.Context_Cable_Label), BOLDED, BRUSH, cable_labeltextLocation);//"Cable ID"
						// The site label is not redrawn on continued pages; only the column
						// headings are.
						gfx.DrawString(string.Format(GlobalStrings.TestResult_Result), BOLDED, BRUSH, testresultlocation);
						gfx.DrawString(string.Format("{0} ({1})",GlobalStrings.TestResult_Length,sLengthUnit), BOLDED, BRUSH, testResultTextLocation);
						bMultiline = Format_PrintString(clm_lngstr.Margin,
						                                gfx,
						                                BOLDED,
						                                BRUSH,
						                                NextMarginTextLocation,
						                                string_format,
						                                MAX_MARGIN_CLM);
						gfx.DrawString(string.Format(GlobalStrings.TestResult_Limit), BOLDED, BRUSH, limittextLocation);
						gfx.DrawString(string.Format(GlobalStrings.Report_Date_Time), BOLDED, BRUSH, DataTimeLocation);
						
						// The first row on the new page lands at 85 + 15 = 100, plus the margin
						// heading height when it wraps, minus the 5 below.
						if(bMultiline)
						{
							row_y = cable_labeltextLocation.Y + str_size_max + 
							        (float)gfx.MeasureString(clm_lngstr.Margin,
							                                 FONT,
							                                 string_format).Height;
						}
						else
						{
							row_y = cable_labeltextLocation.Y + str_size_max;
						}
						// The new box starts at the continued headings (y = 75) with the base
						// 20-point height.
						headerRECT1 = new XRect(dtSummaryLocation.X,
						                        cable_labeltextLocation.Y - 10,
						                        p_RECT.Width - 20, HEADER_LOC);
						row_y -= 5;
					}
					// The text cells share row_y. The result icon is lifted 7 points because
					// images are placed by their top-left corner.
					cable_labelrowLocation.Y = row_y;
					resultrowLocation.Y = row_y - 7;
					lengthrowLocation.Y = row_y;
					marginrowLocation.Y = row_y;
					limitrowLocation.Y = row_y;
					datetimerowLocation.Y = row_y;
					
					// The 12 x 12 type icon sits 14 points left of the cable label and 8.5 points
					// above its y. FIBER_MM and FIBER_SM share one icon, and types not listed
					// here, such as OLTS85, get none.
					if(row["Test_Type"].ToString()==TestType.COPPER.ToString())
					{
						gfx.DrawImage(Properties.Resources.CU_icon,cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					else if(row["Test_Type"].ToString()==TestType.FIBER_MM.ToString() || row["Test_Type"].ToString()==TestType.FIBER_SM.ToString())
					{
						gfx.DrawImage(Properties.Resources.fx_SM_icon, cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					else if((row["Test_Type"].ToString()==TestType.INSPECTION_PROBE.ToString())||
					        (row["Test_Type"].ToString()==TestType.MPOLP_IP.ToString()) ||
					        (row["Test_Type"].ToString()==TestType.OLTS85_IP.ToString()))
					{
						gfx.DrawImage(Properties.Resources.ip_icon, cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					else if(row["Test_Type"].ToString()==TestType.MPO.ToString())
					{
						gfx.DrawImage(Properties.Resources.MPO_icon, cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					else if(row["Test_Type"].ToString()==TestType.MPOLP.ToString())
					{
						gfx.DrawImage(Properties.Resources.MPO_icon, cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					else if(row["Test_Type"].ToString()==TestType.POWER_METER.ToString())
					{
						gfx.DrawImage(Properties.Resources.pm_icon, cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					else if(row["Test_Type"].ToString()==TestType.OTDR.ToString())
					{
						gfx.DrawImage(Properties.Resources.otdr_icon, cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					else if(row["Test_Type"].ToString()==TestType.CM600.ToString())
					{
						gfx.DrawImage(Properties.Resources.CM_icon, cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					else if(row["Test_Type"].ToString()==TestType.OFDR.ToString())
					{
						gfx.DrawImage(Properties.Resources.ofdr_icon, cable_labelrowLocation.X - icon_smallsquare- 2, cable_labelrowLocation.Y-8.5,icon_smallsquare,icon_smallsquare);
					}
					
					XPoint clm_Point = new XPoint(cable_labelrowLocation.X,cable_labelrowLocation.Y);
					XSize ph_size = new XSize();
					XRect clm_Rect = new XRect(clm_Point,
                                               ph_size);
					// The cable label is written within MAX_CABLE_CLM and may wrap; the return
					// value is the number of lines used.
					enum_size = writeMultiRowsString_rint(gfx,FONT,BRUSH,string_format, clm_Rect,
					                                      RectRegion.BottomLeft, cable_label,MAX_CABLE_CLM);
					// Extra lines push the later rows down. With a 10-point line height and 2
					// lines, row_y grows by 20 - 15 + StringSpaceMargin. A label_string_height of
					// 13 also lowers the next page-break threshold by 10.
					if(enum_size >1)
					{
						row_y = (float)string_header_height.Height*enum_size - str_size_max + row_y + StringSpaceMargin;
						label_string_height=13;
					}
					else
					{
						label_string_height=0;
					}
					
					if(row["Overall_Result"].ToString() == ResultType.PASS.ToString())
					{
						// The result icon is 12 x 12 and is drawn only for the five result values
						// tested here.
						gfx.DrawImage(Properties.Resources.pass_report,resultrowLocation.X, resultrowLocation.Y,icon_smallsquare, icon_smallsquare);
					}
					else if(row["Overall_Result"].ToString() ==ResultType.FAIL.ToString())
					{
						gfx.DrawImage(Properties.Resources.fail_report,resultrowLocation.X, resultrowLocation.Y,icon_smallsquare, icon_smallsquare);
					}
					else if(row["Overall_Result"].ToString() ==ResultType.MFAI.ToString())
					{
						gfx.DrawImage(Properties.Resources.star_fail_report_new,resultrowLocation.X, resultrowLocation.Y,icon_smallsquare, icon_smallsquare);
					}
					else if(row["Overall_Result"].ToString() ==ResultType.MPAS.ToString())
					{
						gfx.DrawImage(Properties.Resources.star_pass_report_new,resultrowLocation.X, resultrowLocation.Y,icon_smallsquare, icon_smallsquare);
					}
					else if(row["Overall_Result"].ToString() ==ResultType.INFO.ToString())
					{
						gfx.DrawImage(Properties.Resources.info_report,resultrowLocation.X, resultrowLocation.Y,icon_smallsquare, icon_smallsquare);
					}
					
					// PASS, MPAS and INFO count as passes. Any other result, including FAIL, MFAI
					// or an unrecognised value, counts as a fail. The length is summed in either
					// case.
					if(row["Overall_Result"].ToString() ==ResultType.PASS.ToString() ||
					   row["Overall_Result"].ToString() ==ResultType.MPAS.ToString() ||
					   row["Overall_Result"].ToString() ==ResultType.INFO.ToString())
					{
						// Grouping: FIBER_MM, FIBER_SM and OLTS85 count as fiber;
						// INSPECTION_PROBE, MPOLP_IP and OLTS85_IP as inspection probe; MPO and
						// MPOLP as MPO. A type that matches no branch, such as ALL, is counted
						// nowhere.
						if(row["Test_Type"].ToString()==TestType.COPPER.ToString())
						{
							cu_length+=overall_length_;
							cu_pass_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.FIBER_MM.ToString() || row["Test_Type"].ToString()==TestType.FIBER_SM.ToString() || row["Test_Type"].ToString()==TestType.OLTS85.ToString())
						{
							fiber_length+=overall_length_;
							fiber_pass_count++;
						}
						else if((row["Test_Type"].ToString()==TestType.INSPECTION_PROBE.ToString()) ||
						        (row["Test_Type"].ToString()==TestType.MPOLP_IP.ToString()) ||
						        (row["Test_Type"].ToString()==TestType.OLTS85_IP.ToString()))
						{
							inspection_probe_length+=overall_length_;
							inspection_probe_pass_count++;
						}
						else if((row["Test_Type"].ToString()==TestType.MPO.ToString()) ||
						        (row["Test_Type"].ToString()==TestType.MPOLP.ToString()))
						{
							mpo_length+=overall_length_;
							mpo_pass_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.POWER_METER.ToString())
						{
							power_meter_length+=overall_length_;
							power_meter_pass_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.OTDR.ToString())
						{
							otdr_length+=overall_length_;
							otdr_pass_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.CM600.ToString())
						{
							cm600_length+=overall_length_;
							cm600_pass_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.OFDR.ToString())
						{
							ofdr_length+=overall_length_;
							ofdr_pass_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.FLUKE.ToString())
						{
							fluke_length+=overall_length_;
							fluke_pass_count++;
						}
						
					}
					else
					{
						if(row["Test_Type"].ToString()==TestType.COPPER.ToString())
						{
							cu_length+=overall_length_;
							cu_fail_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.FIBER_MM.ToString() || row["Test_Type"].ToString()==TestType.FIBER_SM.ToString() || row["Test_Type"].ToString()==TestType.OLTS85.ToString())
						{
							fiber_length+=overall_length_;
							fiber_fail_count++;
						}
						else if((row["Test_Type"].ToString()==TestType.INSPECTION_PROBE.ToString()) ||
						        (row["Test_Type"].ToString()==TestType.MPOLP_IP.ToString()) ||
						        (row["Test_Type"].ToString()==TestType.OLTS85_IP.ToString()))
						{
							inspection_probe_length+=overall_length_;
							inspection_probe_fail_count++;
						}
						else if((row["Test_Type"].ToString()==TestType.MPO.ToString()) ||
						        (row["Test_Type"].ToString()==TestType.MPOLP.ToString()))
						{
							mpo_length+=overall_length_;
							mpo_fail_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.POWER_METER.ToString())
						{
							power_meter_length+=overall_length_;
							power_meter_fail_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.OTDR.ToString())
						{
							otdr_length+=overall_length_;
							otdr_fail_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.CM600.ToString())
						{
							cm600_length+=overall_length_;
							cm600_fail_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.OFDR.ToString())
						{
							ofdr_length+=overall_length_;
							ofdr_fail_count++;
						}
						else if(row["Test_Type"].ToString()==TestType.FLUKE.ToString())
						{
							fluke_length+=overall_length_;
							fluke_fail_count++;
						}
					}
					
					// The row length is printed unrounded; only the totals are rounded.
					gfx.DrawString(string.Format("{0}", overall_length_), FONT, BRUSH, lengthrowLocation);
					
					// The limit text is middle-shortened to fit MAX_LIMIT_CLM (152 points).
					gfx.DrawString(string.Format("{0}", ShortenerMid_PDF(gfx,
					                                                     FONT,
					                                                     string_format,
					                                                     sLimit,
					                                                     MAX_LIMIT_CLM)), FONT, BRUSH, limitrowLocation);
					
					// Convert.ToInt16 rounds fractional values and throws for non-numeric text,
					// DBNull or values outside the Int16 range. Margins of -120 or below print
					// nothing; other values print '-' or the value, depending on Checkifshow_.
					if (Convert.ToInt16(row["NEXT_Margin"])>-120)
					{
						if(Checkifshow_(row["Test_Type"].ToString()))
						{
							gfx.DrawString("-", FONT, BRUSH, marginrowLocation);
						}
						else
						{
							gfx.DrawString(string.Format("{0}", row["NEXT_Margin"].ToString()), FONT, BRUSH, marginrowLocation);
						}
					}
					else
					{
						gfx.DrawString(string.Empty, FONT, BRUSH, marginrowLocation);
					}
					// The timestamp uses the configured date and time formats joined by a space,
					// in the culture from Database_1_0.
					gfx.DrawString(string.Format("{0}", timestenp1.ToString(Settings.Default.dateFormat + " " + Settings.Default.timeFomat,Database_1_0.cultureInfo)), FONT, BRUSH, datetimerowLocation);
				}

				// After the last row, the box is closed to include it, with its height running
				// from the heading row to row_y.
				cable_labelrowLocation.Y = row_y;
				XRect newpage_box = new XRect(headerRECT0.X, headerRECT0.Y, p_RECT.Width - 20, cable_labelrowLocation.Y - cable_labeltextLocation.Y);
				headerRECT1 = getIncrementRectBoxSize(newpage_box, headerRECT1, RectRegion.BottomLeft);
				drawRectangleBox(RegularBlackPen, gfx, headerRECT1, RectRegion.BottomLeft);
				
				// The totals block starts 20 points below the last row.
				lastyloc = Convert.ToInt16(cable_labelrowLocation.Y+20);
				
				// When fewer than 150 points remain (y at or above 692 on A4), the totals block
				// moves to a new page at y = 60.
				if(cable_labelrowLocation.Y >= (int)(main_page.Height.Point) - 150)
				{
					headerRECT0=new XRect(dtSummaryLocation.X,cable_labelrowLocation.Y,p_RECT.Width,HEADER_LOC);
					gfx=createPdfPage(headerRECT0,gfx,legend_pen);
					lastyloc = 60;
					cable_labelrowLocation.Y=lastyloc;
				}

				//----------Create Site Total Info----------------------------------
				XRect total_info_rect = new XRect(14, lastyloc + 5, 10, 0);
				
				// The totals box starts 10 points above its heading with a height of 2 *
				// StringSpaceMargin; the type lines are added before it is drawn.
				headerRECT1 = new XRect(new XPoint(dtSummaryLocation.X, total_info_rect.Y - 10), new XSize(p_RECT.Width - 20, StringSpaceMargin*2));
				
				XRect Record_Pass_Fail = new XRect(total_info_rect.X+total_info_rect.Width+190, total_info_rect.Y,  total_info_rect.Width, total_info_rect.Height);
				XRect COPPER = new XRect(Record_Pass_Fail.X+Record_Pass_Fail.Width+110,Record_Pass_Fail.Y,Record_Pass_Fail.Width, Record_Pass_Fail.Height);
				
				XRect TotalLength=new XRect(COPPER.X+COPPER.Width+120,COPPER.Y, COPPER.Width, COPPER.Height);
				
				gfx.DrawString(string.Format("{0}: {1}",GlobalStrings.Report_Summary_Site_Total_Records, s["SITE"].ToString()), BOLDED, BRUSH, total_info_rect);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_Pass), BOLDED, BRUSH, Record_Pass_Fail);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_Fail), BOLDED, BRUSH, COPPER);
				gfx.DrawString(string.Format("{0} ({1})",GlobalStrings.TestResult_Length,sLengthUnit), BOLDED, BRUSH, TotalLength);
				
				//----Display Total according to types regardless of if TestType is included--------
				
				height_change=15;
				height_change_count=0;

				// Type lines are indented to x = 39 and use the same 214, 334 and 464 columns; the
				// first line sits 15 points below the heading.
				XRect test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + height_change, total_info_rect.Width, total_info_rect.Height);
				XRect type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
				XRect type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
				XRect type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);
				
				// Each group with records adds one line and folds its tallies into the grand
				// totals; groups with none are skipped and leave no gap. Lengths are rounded to
				// two decimals away from zero, so 2.125 prints 2.13.
				if(cu_pass_count > 0 || cu_fail_count > 0)
				{
					total_cu_pass_count += cu_pass_count;
					total_cu_fail_count += cu_fail_count;
					total_cu_length += cu_length;
					height_change_count=height_change_count+1;
					gfx.DrawImage(Properties.Resources.CU_icon, test_type_site.X - icon_smallsquare- 2, test_type_site.Y-8.5,icon_smallsquare,icon_smallsquare);
					
					gfx.DrawString(string.Format(GlobalStrings.TestResult_Copper), FONT, BRUSH, test_type_site);
					gfx.DrawString(string.Format("{0}",cu_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",cu_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(cu_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);
				}
				
				if(fiber_pass_count > 0 || fiber_fail_count > 0)
				{
					total_fiber_pass_count += fiber_pass_count;
					total_fiber_fail_count += fiber_fail_count;
					total_fiber_length += fiber_length;
					height_change_count=height_change_count+1;
					// Line n of the block goes at heading y + n * 15, where n counts only the
					// groups already drawn.
					test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + (height_change_count * height_change), total_info_rect.Width, total_info_rect.Height);
					type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
					type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
					type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);
					
					gfx.DrawImage(Properties.Resources.fx_SM_icon, test_type_site.X - icon_smallsquare- 2, test_type_site.Y-8.5,icon_smallsquare,icon_smallsquare);

					gfx.DrawString(string.Format(GlobalStrings.TestResult_Fiber), FONT, BRUSH, test_type_site);
					gfx.DrawString(string.Format("{0}",fiber_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",fiber_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(fiber_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);
				}

				if(inspection_probe_pass_count > 0 || inspection_probe_fail_count>0)
				{
					total_inspection_probe_pass_count += inspection_probe_pass_count;
					total_inspection_probe_fail_count += inspection_probe_fail_count;
					total_inspection_probe_length += inspection_probe_length;
					height_change_count=height_change_count+1;
					test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + (height_change_count * height_change), total_info_rect.Width, total_info_rect.Height);
					type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
					type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
					type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);
					gfx.DrawImage(Properties.Resources.ip_icon, test_type_site.X - icon_smallsquare- 2, test_type_site.Y-8.5,icon_smallsquare,icon_smallsquare);
					gfx.DrawString(string.Format(GlobalStrings.TestResult_Inspection_Probe), FONT, BRUSH, test_type_site);
					gfx.DrawString(string.Format("{0}",inspection_probe_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",inspection_probe_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(inspection_probe_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);
				}

				if(mpo_pass_count > 0 || mpo_fail_count>0)
				{
					total_mpo_pass_count += mpo_pass_count;
					total_mpo_fail_count += mpo_fail_count;
					total_mpo_length += mpo_length;
					height_change_count=height_change_count+1;
					test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + (height_change_count * height_change), total_info_rect.Width, total_info_rect.Height);
					type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
					type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
					type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);
					gfx.DrawImage(Properties.Resources.MPO_icon, test_type_site.X - icon_smallsquare- 2, test_type_site.Y-8.5,icon_smallsquare,icon_smallsquare);
					gfx.DrawString(string.Format(GlobalStrings.TestResult_MPO), FONT, BRUSH, test_type_site);	
					gfx.DrawString(string.Format("{0}",mpo_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",mpo_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(mpo_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);						
				}

				if(power_meter_pass_count > 0 || power_meter_fail_count>0)
				{
					total_power_meter_pass_count += power_meter_pass_count;
					total_power_meter_fail_count += power_meter_fail_count;
					total_power_meter_length += power_meter_length;
					height_change_count=height_change_count+1;
					test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + (height_change_count * height_change), total_info_rect.Width, total_info_rect.Height);
					type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
					type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
					type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);
					gfx.DrawImage(Properties.Resources.pm_icon, test_type_site.X - icon_smallsquare - 2, test_type_site.Y-8.5,icon_smallsquare,icon_smallsquare);
					gfx.DrawString(string.Format(GlobalStrings.TestResult_Power_Meter), FONT, BRUSH, test_type_site);
					gfx.DrawString(string.Format("{0}",power_meter_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",power_meter_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(power_meter_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);
				}

				if(otdr_pass_count > 0 || otdr_fail_count>0)
				{
					total_otdr_pass_count += otdr_pass_count;
					total_otdr_fail_count += otdr_fail_count;
					total_otdr_length += otdr_length;
					height_change_count=height_change_count+1;
					test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + (height_change_count * height_change), total_info_rect.Width, total_info_rect.Height);
					type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
					type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
					type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);
					
					gfx.DrawImage(Properties.Resources.otdr_icon, test_type_site.X - icon_smallsquare - 2, test_type_site.Y-8.5,icon_smallsquare,icon_smallsquare);
					gfx.DrawString(string.Format(GlobalStrings.TestResult_OTDR), FONT, BRUSH, test_type_site);
					gfx.DrawString(string.Format("{0}",otdr_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",otdr_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(otdr_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);
				}

				if(cm600_pass_count > 0 || cm600_fail_count>0)
				{
					total_cm600_pass_count += cm600_pass_count;
					total_cm600_fail_count += cm600_fail_count;
					total_cm600_length += cm600_length;
					height_change_count=height_change_count+1;
					test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + (height_change_count * height_change), total_info_rect.Width, total_info_rect.Height);
					type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
					type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
					type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);
					gfx.DrawImage(Properties.Resources.CM_icon, test_type_site.X - icon_smallsquare - 2, test_type_site.Y-8.5,icon_smallsquare,icon_smallsquare);
					gfx.DrawString(string.Format(GlobalStrings.TestResult_CM600), FONT, BRUSH, test_type_site);
					gfx.DrawString(string.Format("{0}",cm600_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",cm600_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(cm600_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);							
				}

				if(ofdr_pass_count > 0 || ofdr_fail_count>0)
				{
					total_ofdr_pass_count += ofdr_pass_count;
					total_ofdr_fail_count += ofdr_fail_count;
					total_ofdr_length += ofdr_length;
					height_change_count=height_change_count+1;
					test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + (height_change_count * height_change), total_info_rect.Width, total_info_rect.Height);
					type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
					type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
					type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);
					gfx.DrawImage(Properties.Resources.ofdr_icon, test_type_site.X - icon_smallsquare - 2, test_type_site.Y-8.5,icon_smallsquare,icon_smallsquare);
					gfx.DrawString(string.Format(GlobalStrings.TestResult_OFDR), FONT, BRUSH, test_type_site);	
					gfx.DrawString(string.Format("{0}",ofdr_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",ofdr_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(ofdr_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);						
				}

				if(fluke_pass_count > 0 || fluke_fail_count>0)
				{
					total_fluke_pass_count += fluke_pass_count;
					total_fluke_fail_count += fluke_fail_count;
					total_fluke_length += fluke_length;
					height_change_count=height_change_count+1;
					test_type_site = new XRect(total_info_rect.X + 25, total_info_rect.Y + (height_change_count * height_change), total_info_rect.Width, total_info_rect.Height);
					type_count_site = new XRect(test_type_site.X + test_type_site.Width + 165,  test_type_site.Y, test_type_site.Width, test_type_site.Height);
					type_failcount_site = new XRect(type_count_site.X + type_count_site.Width + 110,type_count_site.Y, type_count_site.Width, type_count_site.Height);
					type_length_site = new XRect(type_failcount_site.X + type_failcount_site.Width + 120,type_failcount_site.Y, type_failcount_site.Width, type_failcount_site.Height);

					// This group's line has no icon.
					gfx.DrawString(string.Format(GlobalStrings.TestResult_Fluke), FONT, BRUSH, test_type_site);
					gfx.DrawString(string.Format("{0}",fluke_pass_count), FONT, BRUSH, type_count_site);
					gfx.DrawString(string.Format("{0}",fluke_fail_count), FONT, BRUSH, type_failcount_site);
					gfx.DrawString(string.Format("{0}",Math.Round(fluke_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length_site);
				}
				
				// The next content starts 10 points below the last type line, or below the first
				// line's slot when no group was drawn.
				lastyloc = Convert.ToInt16(test_type_site.Y+10);
				
				// The box grows by one 15-point line per drawn group plus 2 * StringSpaceMargin.
				XRect newpage_box_=new XRect(headerRECT1.X, headerRECT1.Y,p_RECT.Width-20, height_change_count*height_change+2*StringSpaceMargin);
				
				headerRECT1 = getIncrementRectBoxSize(newpage_box_, headerRECT1, RectRegion.BottomLeft);
				drawRectangleBox(RegularBlackPen, gfx, headerRECT1, RectRegion.BottomLeft);
				
				// The next site's headings go at 85 when the bottom is near or lastyloc is 45 or
				// less. Otherwise they go 40 points below lastyloc: 300 gives 340, with the site
				// label 15 higher at 325.
				if(cable_labelrowLocation.Y >= (int)(main_page.Height.Point) - 44 || lastyloc<=45)
				{
					legend_y_value_change = 85;
				}
				else
				{
					legend_y_value_change = lastyloc+str_size_max+25;
				}
				sitetextLocation.Y = legend_y_value_change -15;
				cable_labeltextLocation.Y = legend_y_value_change;
				limittextLocation.Y = legend_y_value_change;
				testresultlocation.Y = legend_y_value_change;
				testResultTextLocation.Y = legend_y_value_change;
				NextMarginTextLocation.Y = legend_y_value_change;
				DataTimeLocation.Y = legend_y_value_change;
				cable_labelrowLocation.Y = legend_y_value_change;
				
				// Clearing the per-site tallies keeps one site's counts out of the next site's
				// totals.
				cu_pass_count=0;
				cu_fail_count=0;
				fiber_pass_count=0;
				fiber_fail_count=0;
				inspection_probe_pass_count=0;
				inspection_probe_fail_count=0;
				mpo_pass_count=0;
				mpo_fail_count=0;
				power_meter_pass_count=0;
				power_meter_fail_count=0;
				otdr_pass_count=0;
				otdr_fail_count=0;
				cm600_pass_count=0;
				cm600_fail_count=0;
				ofdr_pass_count=0;
				ofdr_fail_count=0;
				fluke_pass_count=0;
				fluke_fail_count=0;
				fiber_length=0;
				cu_length=0;
				mpo_length=0;
				inspection_probe_length=0;
				power_meter_length=0;
				otdr_length=0;
				cm600_length=0;
				ofdr_length=0;
				fluke_length=0;
			}
			// The grand totals also move to a new page when fewer than 150 points remain.
			if(cable_labelrowLocation.Y >= (int)(main_page.Height.Point) - 150)
			{
				headerRECT0=new XRect(dtSummaryLocation.X,cable_labelrowLocation.Y,p_RECT.Width,HEADER_LOC);
				gfx=createPdfPage(headerRECT0,gfx,legend_pen);
				lastyloc = 60;
			}

			//----------Create Total Info----------------------------------
			
			XRect total_info_rect1 = new XRect(14, lastyloc+15, 10, 0);
			
			// The grand totals use the same column layout as the site totals, placed 15 points
			// below lastyloc instead of 5.
			headerRECT1 = new XRect(new XPoint(dtSummaryLocation.X, total_info_rect1.Y - 10), new XSize(p_RECT.Width - 20, StringSpaceMargin*2));
			
			XRect Record_Pass_Fail1 = new XRect(total_info_rect1.X+total_info_rect1.Width+190, total_info_rect1.Y,  total_info_rect1.Width, total_info_rect1.Height);
			XRect COPPER1 = new XRect(Record_Pass_Fail1.X+Record_Pass_Fail1.Width+110,Record_Pass_Fail1.Y,Record_Pass_Fail1.Width, Record_Pass_Fail1.Height);
			
			XRect TotalLength1=new XRect(COPPER1.X+COPPER1.Width+120,COPPER1.Y, COPPER1.Width, COPPER1.Height);
			
			gfx.DrawString(string.Format(GlobalStrings.Report_Summary_Total_Records), BOLDED, BRUSH, total_info_rect1);
			gfx.DrawString(string.Format(GlobalStrings.TestResult_Pass), BOLDED, BRUSH, Record_Pass_Fail1);
			gfx.DrawString(string.Format(GlobalStrings.TestResult_Fail), BOLDED, BRUSH, COPPER1);
			gfx.DrawString(string.Format("{0} ({1})",GlobalStrings.TestResult_Length,sLengthUnit), BOLDED, BRUSH, TotalLength1);
			
			//----Display Total according to types regardless of if TestType is included--------
			
			height_change=15;
			height_change_count=0;
			
			XRect test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + height_change, total_info_rect1.Width, total_info_rect1.Height);
			XRect type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
			XRect type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
			XRect type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);
			
			// A grand-total line appears for each group that had records at any site.
			if(total_cu_pass_count > 0 || total_cu_fail_count > 0)
			{
				height_change_count=height_change_count+1;
				gfx.DrawImage(Properties.Resources.CU_icon, test_type.X - icon_smallsquare- 2, test_type.Y-8.5,icon_smallsquare,icon_smallsquare);
				
				gfx.DrawString(string.Format(GlobalStrings.TestResult_Copper), FONT, BRUSH, test_type);
				gfx.DrawString(string.Format("{0}",total_cu_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_cu_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_cu_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);
			}
			
			if(total_fiber_pass_count > 0 || total_fiber_fail_count > 0)
			{
				height_change_count=height_change_count+1;
				test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + (height_change_count * height_change), total_info_rect1.Width, total_info_rect1.Height);
				type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
				type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
				type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);
				
				gfx.DrawImage(Properties.Resources.fx_SM_icon, test_type.X - icon_smallsquare- 2, test_type.Y-8.5,icon_smallsquare,icon_smallsquare);

				gfx.DrawString(string.Format(GlobalStrings.TestResult_Fiber), FONT, BRUSH, test_type);
				gfx.DrawString(string.Format("{0}",total_fiber_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_fiber_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_fiber_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);
			}

			if(total_inspection_probe_pass_count > 0 || total_inspection_probe_fail_count>0)
			{
				height_change_count=height_change_count+1;
				test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + (height_change_count * height_change), total_info_rect1.Width, total_info_rect1.Height);
				type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
				type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
				type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);
				gfx.DrawImage(Properties.Resources.ip_icon, test_type.X - icon_smallsquare- 2, test_type.Y-8.5,icon_smallsquare,icon_smallsquare);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_Inspection_Probe), FONT, BRUSH, test_type);
				gfx.DrawString(string.Format("{0}",total_inspection_probe_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_inspection_probe_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_inspection_probe_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);
			}

			if(total_mpo_pass_count > 0 || total_mpo_fail_count>0)
			{
				height_change_count=height_change_count+1;
				test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + (height_change_count * height_change), total_info_rect1.Width, total_info_rect1.Height);
				type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
				type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
				type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);
				gfx.DrawImage(Properties.Resources.MPO_icon, test_type.X - icon_smallsquare- 2, test_type.Y-8.5,icon_smallsquare,icon_smallsquare);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_MPO), FONT, BRUSH, test_type);	
				gfx.DrawString(string.Format("{0}",total_mpo_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_mpo_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_mpo_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);						
			}

			if(total_power_meter_pass_count > 0 || total_power_meter_fail_count>0)
			{
				height_change_count=height_change_count+1;
				test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + (height_change_count * height_change), total_info_rect1.Width, total_info_rect1.Height);
				type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
				type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
				type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);
				gfx.DrawImage(Properties.Resources.pm_icon, test_type.X - icon_smallsquare - 2, test_type.Y-8.5,icon_smallsquare,icon_smallsquare);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_Power_Meter), FONT, BRUSH, test_type);
				gfx.DrawString(string.Format("{0}",total_power_meter_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_power_meter_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_power_meter_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);
			}

			if(total_otdr_pass_count > 0 || total_otdr_fail_count>0)
			{
				height_change_count=height_change_count+1;
				test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + (height_change_count * height_change), total_info_rect1.Width, total_info_rect1.Height);
				type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
				type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
				type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);
				
				gfx.DrawImage(Properties.Resources.otdr_icon, test_type.X - icon_smallsquare- 2, test_type.Y-8.5,icon_smallsquare,icon_smallsquare);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_OTDR), FONT, BRUSH, test_type);
				gfx.DrawString(string.Format("{0}",total_otdr_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_otdr_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_otdr_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);
			}

			if(total_cm600_pass_count > 0 || total_cm600_fail_count>0)
			{
				height_change_count=height_change_count+1;
				test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + (height_change_count * height_change), total_info_rect1.Width, total_info_rect1.Height);
				type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
				type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
				type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);
				gfx.DrawImage(Properties.Resources.CM_icon, test_type.X - icon_smallsquare - 2, test_type.Y-8.5,icon_smallsquare,icon_smallsquare);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_CM600), FONT, BRUSH, test_type);
				gfx.DrawString(string.Format("{0}",total_cm600_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_cm600_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_cm600_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);							
			}

			if(total_ofdr_pass_count > 0 || total_ofdr_fail_count>0)
			{
				height_change_count=height_change_count+1;
				test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + (height_change_count * height_change), total_info_rect1.Width, total_info_rect1.Height);
				type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
				type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
				type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);
				gfx.DrawImage(Properties.Resources.ofdr_icon, test_type.X - icon_smallsquare - 2, test_type.Y-8.5,icon_smallsquare,icon_smallsquare);
				gfx.DrawString(string.Format(GlobalStrings.TestResult_OFDR), FONT, BRUSH, test_type);	
				gfx.DrawString(string.Format("{0}",total_ofdr_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_ofdr_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_ofdr_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);						
			}

			if(total_fluke_pass_count > 0 || total_fluke_fail_count>0)
			{
				height_change_count=height_change_count+1;
				test_type = new XRect(total_info_rect1.X + 25, total_info_rect1.Y + (height_change_count * height_change), total_info_rect1.Width, total_info_rect1.Height);
				type_count = new XRect(test_type.X + test_type.Width + 165,  test_type.Y, test_type.Width, test_type.Height);
				type_failcount = new XRect(type_count.X + type_count.Width + 110,type_count.Y, type_count.Width, type_count.Height);
				type_length = new XRect(type_failcount.X + type_failcount.Width + 120,type_failcount.Y, type_failcount.Width, type_failcount.Height);

				gfx.DrawString(string.Format(GlobalStrings.TestResult_Fluke), FONT, BRUSH, test_type);
				gfx.DrawString(string.Format("{0}",total_fluke_pass_count), FONT, BRUSH, type_count);
				gfx.DrawString(string.Format("{0}",total_fluke_fail_count), FONT, BRUSH, type_failcount);
				gfx.DrawString(string.Format("{0}",Math.Round(total_fluke_length,2,MidpointRounding.AwayFromZero)), FONT, BRUSH, type_length);
			}
			
			// The box height covers the drawn grand-total lines plus 2 * StringSpaceMargin.
			XRect newpage_box_1=new XRect(headerRECT1.X, headerRECT1.Y,p_RECT.Width-20, height_change_count*height_change+2*StringSpaceMargin);
		
			headerRECT1 = getIncrementRectBoxSize(newpage_box_1, headerRECT1, RectRegion.BottomLeft);
			drawRectangleBox(RegularBlackPen, gfx, headerRECT1, RectRegion.BottomLeft);
			//--------------------------------
			XSize page_size = PageSizeConverter.ToSize(PageSize.A4);
			// Footer geometry: a 525 x 802 area inside the page margins. Its Y moves to 20 + 802 -
			// 20 = 802, and createFooter draws below that.
			XRect rect1 = new XRect(new XPoint(PAGE_LEFT_MARGIN, PAGE_TOP_MARGIN), 
			                        new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
			
			XRect footer_rect = rect1;
			footer_rect.Y += rect1.Height - PAGE_BOTTOM_MARGIN;
			// The footer goes on the last page only; earlier pages get their page number and image
			// from createPdfPage.
			createFooter(main_page,footer_rect,gfx);
			// Disposing here ends drawing on the last page; the document still needs savePDF to be
			// written.
			gfx.Dispose();
		}
		
		//==================================================================================================
		public static string ShortenerMid(string str, int len) {
			if (str == null)
				return string.Empty;
			if (len <= 25)
				len = 20;
			string a = str;
			int l = a.Length / 2;
			int m = l - 1;
			int n = l + 1;
			string c = a;

			while(c.Length > len) {
				string p = a.Substring(0,m);
				string r = a.Substring(n,a.Length - n);
				string s = p + "..." + r;
				c = s;
				m--;
				n++;
			}

			return c;
		}
		/// <summary>
		/// Uses the same middle cut as ShortenerMid, but stops on the measured width in points,
		/// re-measured after each cut, instead of the character count. null gives an empty string,
		/// and text that already fits comes back unchanged.
		/// </summary>
		public static string ShortenerMid_PDF(XGraphics gfx, XFont font,XStringFormat string_format, string str, float len) {
			if (str == null)
				return string.Empty;
			XSize ph_size = gfx.MeasureString(str, font, string_format);
			if(ph_size.Width <= len)
				return str;

			string a = str;
			int l = a.Length / 2;
			int m = l - 1;
			int n = l + 1;
			string c = a;

			while(ph_size.Width > len) {
				string p = a.Substring(0,m);
				string r = a.Substring(n,a.Length - n);
				string s = p + "..." + r;
				c = s;
				ph_size = gfx.MeasureString(c,
				                            font,
				                            string_format );
				m--;
				n++;
			}

			return c;
		}
		/// <summary>
		/// Replaces each character in the regex class (parentheses, slash, backslash, comma,
		/// semicolon, colon, period, pipe, tilde and the other listed punctuation) with one space.
		/// Example: 'A/B:C' becomes 'A B C'.
		/// </summary>
		public  static string OmitingChar(string input)
		{
			string omiting="[(/)(\\\\),;:.|~!@#$%^*()}{?<>`&\"\"]";
			string change_to=" ";
			Regex writing=new Regex(omiting);
			string changed_string=writing.Replace(input,change_to);
			return changed_string;

		}//===========================================================
		/// <summary>
		/// Both ratios come from int division, so they are whole numbers. Example: a 250 x 100
		/// image in a 100 x 80 frame gives a width ratio of 2, and 100 / 2 = 50 &lt; 80 returns 2.
		/// A zero frame width throws DivideByZeroException.
		/// </summary>
		private double getScalingFactorInFrame(int img_width, int img_height, int frame_width, int frame_height) {
			double img_ratio = img_width / frame_width;
			if((img_height / img_ratio) < frame_height) {	//현재 이미지의 폭을 프레임의 폭에 맞출때, 이미지의 높이가 프레임의 높이보다 작아야 성립
				return img_ratio;
			} else {	//그렇지않은 경우에는 폭은 프레임의 폭보다 커지므로 높이와 높이를 기준으로 배율을 잡는다.
				return (img_height / frame_height);
			}
		}

		/// <summary>
		/// Must run before createSummary and savePDF. Calling it again starts a fresh document, but
		/// page_no is not reset.
		/// </summary>
		public void createPDFDocument(){
			main_document = new PdfDocument();
			font_type = PDF_Writer.Fonttype;
		}
		//===========================================================
		//
		//===========================================================
		public void savePDF(string file_path){
			// Writes every page added so far to file_path.
			main_document.Save(file_path);
		}

		/// <summary>
		/// Returns true when the value's text parses as a Decimal in the current culture. A parse
		/// failure, or a null value whose ToString call throws, is caught and returns false.
		/// </summary>
		private bool isNumber(object p_Value)
		{
		  try {
			return Decimal.Parse(p_Value.ToString ()).GetType().Equals(typeof(Decimal));
		  }	
		  catch (Exception)
		  {
			return false;
		  }
		}
	}
}
