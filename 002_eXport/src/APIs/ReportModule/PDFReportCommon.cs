using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Drawing;
using eXport.Localization;
using eXport.Properties;

namespace eXport.APIs.ReportModule
{
    /// <summary>
    /// Container for the variable to describe footer page information
    /// </summary>
    public class FooterPageAndTextOrImageSectionInfo
    {
        public FooterPageAndTextOrImageSectionInfo()
        { }
        public XGraphics XGfx;
        public PdfPage PdfMainPage;
        public string VendorName;
        /// <summary>
        /// This is nullable, so a null page number is printed as an empty string after the label.
        /// </summary>
        public int? PageNo;
        public XFont XNormalFont;
        public XSolidBrush XFontBrush;
        public XRect RectPageId;
        public XPen Vpen;
        public Point VLineStart1;
        public Point VlineEnd1;
        public Point VLineStart2;
        public Point VLineEnd2;
        public int? RectLocX;
        public int? EllpRadius;
    }

	/// <summary>
	/// PDF report commom with footer and common texts implemented
	/// </summary>
	public class PDFReportCommon : IPdfReportCommonMethod
	{

        /// <summary>
        /// created the footer page number and vendor label                          
        /// </summary>
        /// <param name="info">graphics, color, page no etc.</param>
        public void CreateFooterPageAndTextOrImageSection(FooterPageAndTextOrImageSectionInfo info)
        { 
			info.XGfx.DrawLine(info.Vpen, info.VLineStart1, info.VlineEnd1);
			info.XGfx.DrawLine(info.Vpen, info.VLineStart2, info.VLineEnd2);

			XRect rectPageId = info.RectPageId;

            // The logo sits 585 points in from the right edge and 13 points above the bottom, so
            // on narrow pages it moves off the page to the left.
            XRect rectPageLogo = new XRect((int)((info.PdfMainPage.Width) - 585), info.PdfMainPage.Height - 13, 10, 10);

			// The page number is added to the format string itself rather than passed as an
			// argument, so the number is never read as a format placeholder.
			info.XGfx.DrawString(string.Format("{0} : " + info.PageNo, GlobalStrings.Report_Page), info.XNormalFont, info.XFontBrush, rectPageId);
			info.XGfx.DrawImage(Resources.EVTARA_report_icon, rectPageLogo);
        }
               
	}

	
}
