/*
 * Draws detailed PDF test reports with PDFsharp, while a derived class decides the pages and
 * sections in CreateTestReport. CreatePdfDocument must run first: it opens main_document and picks
 * the font every section uses. CreatePdfPage then adds numbered A4 pages, and SavePdf writes,
 * closes and drops the document. Each section method takes a parameter object, draws with its own
 * XGraphics and returns the Y where it ends. CreateContent turns a copper or AXT result into
 * worst-pair figures and curve lists. CreateGraphPane scales those lists once, on the local pass,
 * and draws a local chart and, where remote data applies, a remote chart on the same scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

using System.Diagnostics;
using ZedGraph;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

using eXport;
using eXport.Structure;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.OFDRStructure;
using static eXport.Structure.AXTStructure;
using eXport.APIs.PostProcessingModule;
using eXport.APIs.Misc;
using eXport.GUIs.Main;
using eXport.Localization;
using eXport.Properties;
using eXport.APIs.InterfaceModule;
using FontFamily = eXport.APIs.ReportModule.PdfFontFamily;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    /// <summary>
    /// Holds at most one document at a time in main_document. A derived report supplies the
    /// starting page number through the protected constructor and chooses in CreateTestReport which
    /// pages and sections to draw. The nested parameter classes carry page, position and result
    /// data into the section methods, so each section method takes a single argument.
    /// </summary>
    public abstract class AbstractPdfDetailedReport
    {
        // Header
        protected const int RECT_HEADER_HEIGHT = 100;
        /// <summary>
        /// CreateFooter passes this value as RectLocX to the shared footer section that
        /// PDFReportCommon draws.
        /// </summary>
        protected const int RECT_LOC_X = 10;
        protected const int RECT_LOC_Y = 10;

        /// <summary>
        /// CreateFooter passes this constant as EllpRadius to the shared footer routine.
        /// CreateHeader uses its own ellp_radius argument as the inset of the logo slot.
        /// </summary>
        protected const int ELLP_RADIUS = 7;

        // Detail
        protected const int DETAIL_LOC_HEIGHT = 100;

        // String constants
        protected const string STR_UNSPECIFIED_SENTENCE_CASE = "Unspecified";
        protected const string STR_UNSPECIFIED_ALLCAPS = "UNSPECIFIED";
        /// <summary>
        /// Also the marker CreateGraphPane looks for in GraphPaneInfo.typeWireXpert. A value
        /// containing this text triggers the shared scale calculation and plots the local curve
        /// list; any other value plots the remote list with the scale already stored.
        /// </summary>
        protected const string STR_LOCAL_SENTENCE_CASE = "Local";
        /// <summary>
        /// CreateContent puts this into typeWireXpert for the second chart, so CreateGraphPane
        /// skips rescaling and draws lstRemotePlotData.
        /// </summary>
        protected const string STR_REMOTE_SENTENCE_CASE = "Remote";
        /// <summary>
        /// Compared with the uppercased local probe name through Contains, so a probe name with
        /// "coax" in any letter case anywhere in it switches IL and RL to the single-plot layout.
        /// The same text is then printed as the worst pair.
        /// </summary>
        protected const string CBL_TYPE_COAX = "COAX";

        // Panel
        protected const int PANEL_HEIGHT = 90;

        // pdf related
        protected const int STARTING_PAGE_NUM_NEW_PDF = 0;

        /// <summary>
        /// The document that all page and section methods draw into. CreatePdfDocument creates it;
        /// SavePdf and the finalizer close and dispose it and set it to null. CreatePdfPage called
        /// before CreatePdfDocument, or after SavePdf, therefore throws NullReferenceException.
        /// </summary>
        protected PdfDocument main_document;
        /// <summary>
        /// Shared by every XFont built in this class. Unicode encoding lets localized labels with
        /// characters outside a single-byte character set be written into the PDF.
        /// </summary>
        protected XPdfFontOptions font_options = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);
        /// <summary>
        /// Null until CreatePdfDocument sets it from the language setting. Every section method
        /// builds its fonts from it, so the whole report uses one family.
        /// </summary>
        protected FontFamily font_type;

        /// <summary>
        /// Selects the branch CreateContent runs. PSAACRF and PSANEXT read an AXT result and the
        /// other six read a copper result. PSVALUE alone draws a table without charts.
        /// </summary>
        public enum Loss
        {
            IL, RL, NEXT, ACRF, ACRN, PSVALUE, PSANEXT, PSAACRF
        }

        /// <summary>
        /// CreateContent prepares scale data and result icons only for AXT and Copper. With Fibre
        /// or OFDR nothing is prepared, so the loss branches fail on null data.
        /// </summary>
        public enum MediumUnderTest
        {
            Copper, Fibre, AXT, OFDR
        }

        /// <summary>
        /// Chooses what CreateFooter writes in its body: a compliance line for copper cables, the
        /// printed-at and software-version block, or the numbered AXT disturber names.
        /// </summary>
        public enum FooterType
        {
            Network, Version, DisturberList
        }

        /// <summary>
        /// Backing field of PdfPageNumber. Only the constructor and CreatePdfPage change it.
        /// </summary>
        private int mPageNo;

        /// <summary>
        /// Builds the whole report into main_document. SaveFromWindow calls it right after
        /// CreatePdfDocument and passes null for pdfExistingDocument, so an implementation must
        /// accept null there.
        /// </summary>
        public abstract void CreateTestReport(object testResultObj, PdfDocument pdfExistingDocument);

        #region Public Funnctions

        /// <summary>
        /// Must run before any page or section method. It replaces main_document with an empty
        /// document and sets font_type. Calling it again starts a new report and drops the
        /// reference to the previous document.
        /// </summary>
        public void CreatePdfDocument()
        {
            main_document = new PdfDocument();

            // The language setting is read on every call, so a language change takes effect with
            // the next document. Simplified and Traditional Chinese, Japanese and Korean all map
            // to LocalizationFonts.Font_Korean; every other language uses the generic sans-serif
            // family.
            switch (Settings.Default.CurrentLanguage)
            {
                case (int)LocalizationFonts.Language.SimplifiedChinese:
                case (int)LocalizationFonts.Language.TraditionalChinese:
                case (int)LocalizationFonts.Language.Japanese:
                case (int)LocalizationFonts.Language.Korean:
                    font_type = new FontFamily(LocalizationFonts.Font_Korean);
                    break;
                default:
                    font_type = new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
                    break;
            }
        }

        /// <summary>
        /// Writes the report of a detail window's result where the user picks. The window title is
        /// replaced by its file-safe form before the dialog opens, whether the user saves or
        /// cancels, and names the file offered. The report is built before the save, so only a
        /// failure to save (a locked or read-only target) is reported, and the export abandoned.
        /// </summary>
        public void SaveFromWindow(System.Windows.Forms.Form window, object testResultObj)
        {
            // The dialog offers only .pdf files and, through DefaultExt, appends the pdf extension
            // when the typed name has none.
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.DefaultExt = "pdf";
            saveFileDialog.Title = string.Format("{0} PDF", GlobalStrings.Dialog_Save_As);
            saveFileDialog.Filter = "Adobe Reader Document(*.pdf)|*.pdf";
            window.Text = PDFSummaryReport.OmitingChar(window.Text);
            saveFileDialog.FileName = string.Format("{0}.pdf", window.Text);
            // Cancel builds nothing and leaves main_document as it was. Only OK runs the create,
            // build and save steps below, in that order.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The document must exist before CreateTestReport draws into it. This call also
                // picks the font for the current language.
                CreatePdfDocument();
                CreateTestReport(testResultObj, null);
                try
                {
                    // Saving closes and disposes the document, then opens the file because launch
                    // is true. An exception from either step ends up in the catch below.
                    SavePdf(saveFileDialog.FileName, true);
                }
                catch
                {
                    // The same message is shown for every exception type thrown while saving or
                    // launching, and nothing is rethrown.
                    CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
        }

        /// <summary>
        /// Finishes a report by writing main_document to filename and then releasing it. After this
        /// call main_document is null, so the instance needs CreatePdfDocument again before another
        /// report. An exception from Save leaves the document set, for the finalizer to close.
        /// </summary>
        public void SavePdf(string filename, bool launch)
        {
            // The order is save, close, dispose, then clear the field, so the finalizer later
            // finds nothing to release.
            main_document.Save(filename);
            main_document.Close();
            main_document.Dispose();
            main_document = null;

            GC.Collect();   // For the LockBit issue

            // With launch true, the path of the written and released file goes to Process.Start.
            if (launch)
            {
                Process.Start(filename);
            }
        }

        #endregion

        #region De
        /// <summary>
        /// Finalizer. It releases a document that was created but never passed through SavePdf, for
        /// example when CreateTestReport threw inside SaveFromWindow. A saved report has
        /// main_document set to null, so then nothing happens.
        /// </summary>
        ~AbstractPdfDetailedReport()
        {
            if (main_document != null)
            {
                main_document.Close();
                main_document.Dispose();
                main_document = null;
            }
        }
        #endregion

        #region Creation Functions

        /// <summary>
        /// Stores the number that page numbering starts from. CreatePdfPage adds one before each
        /// page, so a start of 0 numbers the first page 1.
        /// </summary>
        protected AbstractPdfDetailedReport(int pageNumber)
        {
            this.PdfPageNumber = pageNumber;

        }

        /// <summary>
        /// Number of the most recently added page. The setter is private: derived reports can read
        /// the number, but only the constructor and CreatePdfPage advance it.
        /// </summary>
        protected int PdfPageNumber
        {
            get
            {
                return mPageNo;
            }

            private set
            {
                mPageNo = value;
            }
        }


        /// <summary>
        /// Create PDF pages
        /// </summary>
        /// <returns></returns>
        protected PdfPageInfo CreatePdfPage()
        {
            // Returns the new page together with its A4 size in points, so callers can compute
            // positions without reading the page back.
            PdfPageInfo pageInfo = new PdfPageInfo();
            // The counter is raised before the page is added. PdfPageNumber therefore equals the
            // constructor's start plus the number of pages added so far, which is the number of
            // the page returned.
            this.PdfPageNumber = PdfPageNumber + 1;

            // Needs CreatePdfDocument to have run. With a null main_document this throws
            // NullReferenceException.
            PdfPage main_page = main_document.AddPage();
            // PDFsharp gives A4 as 595 by 842 points. The page is set to this size in portrait,
            // and the same size is returned in the info.
            XSize xsize_page = PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.A4);

            main_page.Height = xsize_page.Height;
            main_page.Width = xsize_page.Width;
            main_page.Orientation = PdfSharp.PageOrientation.Portrait;


            pageInfo.pdfPage = main_page;
            pageInfo.xSize = xsize_page;

            return pageInfo;
        }


        /// <summary>
        /// Result of CreatePdfPage: the added page and its size in points.
        /// </summary>
        public class PdfPageInfo
        {
            public PdfPage pdfPage;
            public XSize xSize;
        }

        /// <summary>
        /// Returned by each section method. endingY is the page Y at the bottom edge of the
        /// section, which a caller can use as the top of the next section.
        /// </summary>
        public class PdfPageDimensions
        {
            public int endingY;
        }

        #endregion
        #region Helper Functions

        /// <summary>
        /// Drawable width between 5-point side margins, truncated to int. An A4 page 595 points
        /// wide gives 585.
        /// </summary>
        protected int GetHeaderWidthBasedFromPage(PdfPage pdfPage)
        {
            // margin @5 widths per sides
            return (int)(pdfPage.Width.Point - (5d + 5d));
        }

        /// <summary>
        /// Brush for a margin figure: red when the margin is negative, black for zero or positive.
        /// For example, -0.3 is red and 0 is black. A new brush is made per call.
        /// </summary>
        protected XSolidBrush getPassFailColorFromMargin(double margin)
        {
            if (margin < 0)
                return new XSolidBrush(XColors.Red);
            return new XSolidBrush(XColors.Black);
        }

        /// <summary>
        /// Current local time on a 12-hour clock, with the AM/PM designator of the current culture.
        /// For example, 15:07 prints as 03:07 PM in an English culture.
        /// </summary>
        protected String GetDefaultTimeFormat()
        {
            return DateTime.Now.ToString("hh:mm tt");
        }

        /// <summary>
        /// Current local date. The pattern is the LongDatePattern string from the resources, while
        /// month and day names still follow the current culture.
        /// </summary>
        protected string GetDefaultDateFormat()
        {
            return DateTime.Now.ToString(Resources.LongDatePattern);
        }

        /// <summary>
        /// Brush for a measured value against its limit: red when the value exceeds the limit,
        /// black when it is equal or below. For example, value 520 with limit 498 gives 498 - 520 =
        /// -22, so red. CreateContent colours both a value and its margin with this.
        /// </summary>
        protected XSolidBrush getPassFailColorFromMargin(double value, double limit)
        {
            if ((limit - value) < 0)
                return new XSolidBrush(XColors.Red);
            return new XSolidBrush(XColors.Black);
        }

        #endregion
        #region Show Report Functions

        /// <summary>
        /// Axis range of a chart. CreateContent fills minX and maxX from the sweep. The local pass
        /// of CreateGraphPane fills minY and maxY from the data and rounds all four in place. The
        /// remote pass reads them unchanged, so both charts share one scale.
        /// </summary>
        public class MinMaxFloatXY
        {
            public float maxX;
            public float maxY;
            public float minY;
            public float minX;
        }

        /// <summary>
        /// Everything CreateGraphPane needs for one chart. CreateContent reuses one instance for
        /// the local and the remote chart, changing only the rectangle and typeWireXpert between
        /// the two calls.
        /// </summary>
        public class GraphPaneInfo
        {
            public PdfPage pdfPage;
            public XRect xRectGraphPane;
            public XGraphics xGfx;
            public List<PointPairList> lstPlotData;
            public List<PointPairList> lstRemotePlotData;
            public string typeWireXpert;
            public MinMaxFloatXY minMaxFloatXy;
        }


        /// <summary>
        /// Search for max Value.
        /// </summary>
        /// <param name="plotdata"></param>
        /// <param name="remote_plotdata"></param>
        /// <param name="minmaxfloatXy"></param>
        protected void Y_getMaxValue(List<PointPairList> plotdata, List<PointPairList> remote_plotdata, MinMaxFloatXY minmaxfloatXy)
        {
            // Both maxima start at 0 and both minima at float.MaxValue. So maxY never falls below
            // 0, and empty lists leave the minimum at float.MaxValue. For example, local curves
            // all between -40 and -2 give maxY 0 and minY -40.
            float maxY = 0;
            float remoteMaxY = 0;
            float point = 0;
            float minY = float.MaxValue;
            float remoteMinY = float.MaxValue;


            // Scans every Y value of every local curve, limit curves included, because
            // CreateContent puts the limit curves into the same lists. Each value is narrowed to
            // float before it is compared.
            foreach (PointPairList list in plotdata)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    point = (float)list[i].Y;
                    if (point > maxY)
                        maxY = point;

                    if (point < minY)
                        minY = point;
                }
            }

            // The remote curves are scanned the same way. The remote list is empty for IL, so
            // remoteMinY stays at float.MaxValue and only the local values decide.
            foreach (PointPairList list in remote_plotdata)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    point = (float)list[i].Y;
                    if (point > remoteMaxY)
                        remoteMaxY = point;
                    if (point < remoteMinY)
                        remoteMinY = point;
                }
            }

            // The smaller of the two minima and the larger of the two maxima are stored, so one
            // range covers both charts. The X fields are left as the caller set them.
            if (minY < remoteMinY)
            {
                minmaxfloatXy.minY = minY;
            }
            else
            {
                minmaxfloatXy.minY = remoteMinY;
            }

            if (maxY > remoteMaxY)
            {
                minmaxfloatXy.maxY = maxY;
            }
            else
            {
                minmaxfloatXy.maxY = remoteMaxY;
            }
        }

        /// <summary>
        /// Rounds to the nearest division of 20
        /// Ex : MaxY is 19
        /// 19/20 = 0
        /// 0 * 20 = 0
        /// 19 % 20 = 19
        /// > 0,  return 20
        /// return 0 * 20 + 20 = 20
        /// 
        /// Ex : MaxY is 21
        /// 21/20 = 1
        /// 20
        /// 21% 20 = 1 > 0 Return 20
        /// 
        /// Ex; MaxY == 20
        /// 20 / 20 = 1
        /// 20 
        /// 20 % 20 = 0 Return 0
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        protected float Round(float x)
        {
            // Negative input is truncated toward zero instead. For -25, (int)(-1.25) = -1 gives
            // -20, and -25 % 20 = -5 adds nothing, so the result is -20; -5 gives 0.
            return ((int)(x / 20) * 20) + (x % 20 > 0 ? 20 : 0);
        }

        /// <summary>
        /// Rounds one end of the X axis. Values from 0 to 10 become 0, so a first sweep frequency
        /// of 1 MHz puts the axis start at 0; a maxX of 10 or less also becomes 0.
        /// </summary>
        protected float Roundtozero_X(float x)
        {
   
            if (x < 0 || x > 10f)
            {
                if (x < 0)
                {
                    // Negative values are rounded away from zero to a multiple of 10. For example,
                    // -13 becomes 13, then 10 + 10 = 20, returned as -20; -30 stays -30.
                    x = System.Math.Abs(x);
                    x = ((int)(x / 10) * 10) + (x % 10 > 0 ? 10 : 0);
                    return -x;
                }
                // Above 10, the value goes to the nearest multiple of 10 using Math.Round's
                // default round-half-to-even. So 250 stays 250, 14 gives 10, 15 gives 20, and 25
                // also gives 20.
                return (int)System.Math.Round(x / 10d) * 10;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Rounds the lower end of the Y axis. Values from 0 to 50 become 0, so curves that stay
        /// between 0 and 50 dB get an axis starting at 0.
        /// </summary>
        protected float Roundtozero(float x)
        {

            if (x < 0 || x > 50f)
            {
                if (x < 0)
                {
                    // Negative values are rounded away from zero to a multiple of 20. For example,
                    // -7 becomes -20, and -45 becomes 40 + 20 = 60, returned as -60.
                    x = System.Math.Abs(x);
                    x = ((int)(x / 20) * 20) + (x % 20 > 0 ? 20 : 0);
                    return -x;
                }
                return (int)System.Math.Round(x / 20d) * 10;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Integer form of Round(float): 45 gives 40 + 20 = 60, and 40 stays 40. Integer division
        /// and % truncate toward zero, so -25 gives -20.
        /// </summary>
        protected int Round(int x)
        {
            return (x / 20 * 20) + (x % 20 > 0 ? 20 : 0);
        }

        /// <summary>
        /// Returns the position of the smallest margin; callers map that position to a pair through
        /// their pair array. Strict &lt; keeps the first of equal minima, so [3.1, -0.4, 2.0, -0.4]
        /// gives 1. An empty list, or one with no value below double.MaxValue (NaN included), gives
        /// 0.
        /// </summary>
        protected int FindMinWorstpair(List<double> worstpair)
        {
            double min = double.MaxValue;
            int index = 0;
            for (int i = 0; i < worstpair.Count; i++)
            {
                if (worstpair[i] < min)
                {
                    min = worstpair[i];
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// Same search over Int16 values. A list where every value equals Int16.MaxValue also gives
        /// 0.
        /// </summary>
        protected int FindMinWorstpair(List<Int16> worstpair)
        {
            Int16 min = Int16.MaxValue;
            int index = 0;
            for (int i = 0; i < worstpair.Count; i++)
            {
                if (worstpair[i] < min)
                {
                    min = worstpair[i];
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// create graph layout
        /// </summary>
        /// <param name="graphPaneInfo"></param>
        protected void CreateGraphPane(GraphPaneInfo graphPaneInfo)
        {
            // Unpacks the chart settings. minMaxFloatXy is the shared object from GraphPaneInfo,
            // so the rounding done below is seen by the caller and by the next chart drawn with
            // the same info.
            PdfPage pdfPage = graphPaneInfo.pdfPage;
            XRect xRectGraphPane = graphPaneInfo.xRectGraphPane;
            // Drawing goes to the caller's XGraphics, which stays open here. CreateContent
            // disposes it after both charts are drawn.
            XGraphics gfx = graphPaneInfo.xGfx;
            List<PointPairList> plotdatalist = graphPaneInfo.lstPlotData;
            List<PointPairList> remote_plotdatalist = graphPaneInfo.lstRemotePlotData;
            string provider = graphPaneInfo.typeWireXpert;
            MinMaxFloatXY minMaxFloatXy = graphPaneInfo.minMaxFloatXy;
            // Set while drawing the Y labels, when a middle label is drawn and the range goes
            // below 0. drawCurve then adds a black line at value 0 across the chart.
            bool flg_zero_line = false;

            XSolidBrush brush = new XSolidBrush(XColors.Black);
            XColor color = XColor.FromArgb(0, 0, 0);
            XPen axis_pen = new XPen(color, 0.5);

            // Only the local pass computes the range, from both the local and the remote lists,
            // and rounds it in place. The remote chart, drawn afterwards with the same object,
            // skips this, so both charts get identical axes. Drawing the remote chart first would
            // leave minY and maxY at the 0 that CreateContent starts them with.
            if (provider.Contains(STR_LOCAL_SENTENCE_CASE))
            {
                Y_getMaxValue(plotdatalist, remote_plotdatalist, minMaxFloatXy);
                // The rounding reads the values back from the same object. For example, maxX 250
                // stays 250, minX 1 becomes 0, maxY 3.2 becomes 20 and minY -41.7 becomes -60.
                minMaxFloatXy.maxX = Roundtozero_X(graphPaneInfo.minMaxFloatXy.maxX);
                minMaxFloatXy.minX = Roundtozero_X(graphPaneInfo.minMaxFloatXy.minX);
                minMaxFloatXy.maxY = Round(graphPaneInfo.minMaxFloatXy.maxY);
                minMaxFloatXy.minY = Roundtozero(graphPaneInfo.minMaxFloatXy.minY);
            }

            // Target spacing in points between ticks. The actual step is the chart size divided
            // evenly by the number of whole 30-point divisions that fit.
            const int X_GRID_SPACING = 30;
            const int Y_GRID_SPACING = 30;

            // X axis
            int x_axis_start = Convert.ToInt16(xRectGraphPane.X);
            // The X axis ends 20 points short of the pane's right edge, leaving room for labels.
            // Convert.ToInt16 rounds to the nearest whole point and throws OverflowException
            // outside the Int16 range.
            int x_axis_end = Convert.ToInt16(xRectGraphPane.X + xRectGraphPane.Width - 20d);
            int graph_width = x_axis_end - x_axis_start;
            // The X axis sits 20 points above the pane bottom. Page Y grows downwards, so a larger
            // Y is lower on the page.
            int x_axis_y = Convert.ToInt16(xRectGraphPane.Y + xRectGraphPane.Height - 20d);

            System.Drawing.PointF x_axis_start_point = new System.Drawing.PointF(x_axis_start, x_axis_y);
            System.Drawing.PointF x_axis_end_point = new System.Drawing.PointF(x_axis_end, x_axis_y);
            gfx.DrawLine(axis_pen, x_axis_start_point, x_axis_end_point);

            // Y axis
            int y_axis_x = Convert.ToInt16(xRectGraphPane.X);
            // The Y axis runs from the pane top down to the X axis, so graph_height is the pane
            // height less 20.
            int y_axis_top = Convert.ToInt16(xRectGraphPane.Y);
            int y_axis_bottom = Convert.ToInt16(xRectGraphPane.Y + xRectGraphPane.Height - 20d);
            int graph_height = y_axis_bottom - y_axis_top;

            System.Drawing.PointF graph_origin = new System.Drawing.PointF(y_axis_x, y_axis_top);
            System.Drawing.PointF y_axis_end_point = new System.Drawing.PointF(y_axis_x, y_axis_bottom);
            gfx.DrawLine(axis_pen, graph_origin, y_axis_end_point);

            // 6-point labels, centered horizontally on their anchor point.
            XFont font = new XFont(font_type, 6, XFontStyle.Regular, font_options);
            XStringFormat format = new XStringFormat();
            format.Alignment = XStringAlignment.Center;

            // X ticks, grid and labels
            int x_divisions = graph_width / X_GRID_SPACING;
            // Both lines use integer division. A pane 190 wide gives graph_width 170, 170 / 30 = 5
            // divisions and a step of 170 / 5 = 34 points. A graph_width below 30 gives 0
            // divisions, and this line then throws DivideByZeroException.
            int x_step = graph_width / x_divisions;
            // Labels count up from 0 in equal parts of maxX, and minX does not shift them. For
            // example, maxX 250 over 5 divisions labels the ticks 50, 100, 150, 200 and 250.
            float x_label_step = minMaxFloatXy.maxX / x_divisions;
            float x_label = 0f;
            float tick_x1 = x_axis_start;
            float tick_x2 = y_axis_x;
            // Each X tick spans from 3 points above the axis to 2 points below it. tick_x1 and
            // tick_x2 both start at the pane's left X, so the ticks are vertical.
            float tick_y1 = x_axis_y - 8 + 5;
            float tick_y2 = x_axis_y - 8 + 10;
            float grid_top = 0f;

            // Ticks start one step right of the origin, so the last tick lands on the axis end: 5
            // steps of 34 from X reach X + 170.
            for (int i = 1; i <= x_divisions; i++)
            {
                tick_x1 += x_step;
                tick_x2 += x_step;
                x_label += x_label_step;

                System.Drawing.PointF tick_start = new System.Drawing.PointF(tick_x1, tick_y1);
                System.Drawing.PointF tick_end = new System.Drawing.PointF(tick_x2, tick_y2);
                // Ticks are drawn in black at 0.5 points and grid lines in light gray at 0.1
                // points.
                XPen tick_pen = new XPen(XColor.FromArgb(0, 0, 0), 0.5);
                gfx.DrawLine(tick_pen, tick_start, tick_end);

                // Computed once. tick_y2 - graph_height - 2 works out to x_axis_y - graph_height,
                // the top of the Y axis, so every grid line reaches the top of the chart.
                if (i == 1)
                    grid_top = tick_y2 - graph_height - 2f;

                // Each grid line rises from the upper end of its tick to grid_top.
                System.Drawing.PointF grid_start = new System.Drawing.PointF(tick_x1, tick_y1);
                System.Drawing.PointF grid_end = new System.Drawing.PointF(tick_x2, grid_top);
                XPen grid_pen = new XPen(XColor.FromKnownColor(XKnownColor.LightGray), 0.1);
                gfx.DrawLine(grid_pen, grid_start, grid_end);

                // The label is anchored at the lower end of the tick, below the axis, and printed
                // without decimals, so 33.3 prints as 33.
                gfx.DrawString(string.Format("{0}", x_label.ToString("0")), font, brush, tick_end, format);
            }

            // Y ticks, grid and labels
            int y_tick_left = Convert.ToInt16(xRectGraphPane.X - 3d);
            // Y ticks reach 3 points left of the axis. y_tick_base is the pane bottom, 20 points
            // below the X axis.
            int y_tick_right = Convert.ToInt16(xRectGraphPane.X + 3d);
            int y_tick_base = Convert.ToInt16(xRectGraphPane.Y + xRectGraphPane.Height);

            int y_divisions = graph_height / Y_GRID_SPACING;
            // Same division as for X. A graph_height of 70 gives 2 divisions of 35 points; a
            // graph_height below 30 makes this line throw DivideByZeroException.
            int y_step = graph_height / y_divisions;

            float tick_left = y_tick_left;
            float tick_right = y_tick_right;
            float tick_top = y_tick_base;
            float tick_bottom = y_tick_base;
            XPen y_grid_pen = new XPen(XColor.FromKnownColor(XKnownColor.LightGray), 0.1);

            // Runs once more than there are divisions, and each label is drawn one step below its
            // own tick. With 2 divisions of 35: pass 1 puts a tick 35 above the axis and the minY
            // label at the axis. Pass 2 puts a tick at the top and the middle label 35 up. Pass 3
            // draws only the maxY label at the top, because its tick would fall outside the chart.
            for (int i = 1; i <= y_divisions + 1; i++)
            {
                float y_label;

                if (i == 1)
                {
                    // The first step also removes the 20 points between the pane bottom and the X
                    // axis, so the first tick sits exactly one step above the axis.
                    tick_top = tick_top - y_step - 20f;
                    tick_bottom = tick_bottom - y_step - 20f;

                    // With the inverted setting, the bottom label shows maxY and the top label
                    // shows minY. The same setting switches the transform drawCurve uses for Y.
                    if (!Settings.Default.IsYAxisInverted)
                        y_label = minMaxFloatXy.minY;
                    else
                        y_label = minMaxFloatXy.maxY;
                }
                else if (i == y_divisions + 1)
                {
                    tick_top -= y_step;
                    tick_bottom -= y_step;

                    if (!Settings.Default.IsYAxisInverted)
                        y_label = minMaxFloatXy.maxY;
                    else
                        y_label = minMaxFloatXy.minY;
                }
                else
                {
                    // Every label between the first and the last shows the midpoint of the range.
                    // For example, -60 and 20 give -20.
                    y_label = (minMaxFloatXy.maxY + minMaxFloatXy.minY) / 2f;
                    // The zero line is requested only from a middle pass. With a single division
                    // (graph_height 30 to 59) no zero line is drawn, even when minY is negative.
                    if (minMaxFloatXy.minY < 0)
                        flg_zero_line = true;

                    tick_top -= y_step;
                    tick_bottom -= y_step;
                }

                // Y ticks run from 3 points left of the axis to the axis. Grid lines run from the
                // axis across the whole graph_width.
                System.Drawing.PointF tick_start = new System.Drawing.PointF(tick_left, tick_top);
                System.Drawing.PointF tick_end = new System.Drawing.PointF(tick_right - 3f, tick_bottom);
                XPen tick_pen = new XPen(XColor.FromArgb(0, 0, 0), 0.5);
                System.Drawing.PointF grid_start = new System.Drawing.PointF(tick_left + 3f, tick_top);
                System.Drawing.PointF grid_end = new System.Drawing.PointF(tick_right + graph_width - 3f, tick_bottom);

                // The extra last pass draws only its label; its tick and grid line would lie above
                // the chart.
                if (i <= y_divisions)
                {
                    gfx.DrawLine(tick_pen, tick_start, tick_end);
                    gfx.DrawLine(y_grid_pen, grid_start, grid_end);
                }

                // Labels sit 10 points left of the tick and 2 points above the height one step
                // below it, and are printed without decimals.
                System.Drawing.PointF label_point = new System.Drawing.PointF(tick_left - 10f, tick_top + y_step - 2f);
                gfx.DrawString(string.Format("{0}", y_label.ToString("0")), font, brush, label_point, format);
            }

            // Unit captions: dB just above the top-left corner of the pane, and MHz centered under
            // the X axis, 7 points below it.
            gfx.DrawString("dB", font, brush, xRectGraphPane.X - 3d, xRectGraphPane.Y - 6d);
            gfx.DrawString("MHz", font, brush, xRectGraphPane.X + xRectGraphPane.Width / 2d, x_axis_y + 7, format);

            // The local chart plots the local curve list and the remote chart the remote list.
            // Both use the range stored in minMaxFloatXy.
            if (provider.Contains(STR_LOCAL_SENTENCE_CASE))
            {
                // The return keeps the remote list from also being drawn into the local chart.
                drawCurve(pdfPage, graph_width, graph_height, graph_origin, minMaxFloatXy.maxX, minMaxFloatXy.maxY, minMaxFloatXy.minX, minMaxFloatXy.minY, plotdatalist, gfx, flg_zero_line);
                return;
            }

            drawCurve(pdfPage, graph_width, graph_height, graph_origin, minMaxFloatXy.maxX, minMaxFloatXy.maxY, minMaxFloatXy.minX, minMaxFloatXy.minY, remote_plotdatalist, gfx, flg_zero_line);
        }

        /// <summary>
        /// Create the curve for the chart
        /// </summary>
        /// <param name="main_page"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="minX"></param>
        /// <param name="minY"></param>
        /// <param name="plotdata"></param>
        /// <param name="gfx"></param>
        private void drawCurve(PdfPage main_page, float width, float height,
           System.Drawing.PointF Graph_start, float maxX, float maxY, float minX, float minY,
           List<PointPairList> plotdata, XGraphics gfx, bool flg_zero_line)
        {
            // This pen is replaced for each curve by a 0.1-point pen in the colour named by that
            // curve's tag.
            XPen pen = new XPen(XColors.Blue, 0.5);

            // A range with maxX equal to minX, or maxY equal to minY (plot data all zero), has no
            // extent to scale: its curves are drawn along the axis at the chart's edge.
            float width_per_unit = maxX > minX ? width / (maxX - minX) : 0f;
            float height_per_unit = maxY > minY ? height / (maxY - minY) : 0f;

            float freq_point = 0;
            float value = 0;

            // Number of whole frequency steps used for the zero line. maxX 250 gives 250 points,
            // at X = 0, 1, ..., 249.
            int size = (int)maxX;
            // Curves are drawn in list order, so the limit curves that CreateContent adds first
            // end up beneath the pair curves.
            foreach (PointPairList list in plotdata)
            {
                System.Drawing.PointF[] points = new System.Drawing.PointF[list.Count];

                int index = 0;
                // The colour comes from the first point's Tag, which must be the name of an
                // XKnownColor such as "Red". Enum.Parse throws ArgumentException for any other
                // text, and a curve with no points throws at list[0].
                String tag = list[index].Tag.ToString();
                XKnownColor xkc = (XKnownColor)Enum.Parse(typeof(XKnownColor), tag);
                pen = new XPen(XColor.FromKnownColor(xkc), 0.1);

                // Upright chart. X goes through the plain DLLInterface transform with minX and the
                // horizontal scale; Y goes through the inverted transform with maxY and the
                // vertical scale. Both are placed relative to the pane's top-left corner
                // Graph_start.
                if (!Settings.Default.IsYAxisInverted)
                {
                    for (index = 0; index < list.Count; index++)
                    {
                        freq_point = (float)list[index].X;
                        value = (float)list[index].Y;

                        points[index].X = APIs.InterfaceModule.DLLInterface.getPixTransfrom(minX, freq_point, width_per_unit, Graph_start.X);
                        points[index].Y = APIs.InterfaceModule.DLLInterface.getPixTransfromInverted(maxY, value, height_per_unit, Graph_start.Y);
                    }

                }
                else
                {
                    // Inverted chart. Y uses the plain transform, with the magnitude of minY in
                    // place of maxY.
                    for (index = 0; index < list.Count; index++)
                    {
                        freq_point = (float)list[index].X;
                        value = (float)list[index].Y;

                        points[index].X = APIs.InterfaceModule.DLLInterface.getPixTransfrom(minX, freq_point, width_per_unit, Graph_start.X);
                        points[index].Y = APIs.InterfaceModule.DLLInterface.getPixTransfrom(Math.Abs(minY), value, height_per_unit, Graph_start.Y);
                    }
                }

                // Draws the curve as one polyline through its points, in order.
                gfx.DrawLines(pen, points);
            }

            XFont f = new XFont(font_type, 6, XFontStyle.Regular, font_options);
            XStringFormat format = new XStringFormat();
            format.Alignment = XStringAlignment.Center;
            XSolidBrush xbs = new XSolidBrush(XColors.Black);

            // Zero line: one point per whole frequency from 0 to size - 1, all at value 0, drawn
            // in black over the curves. It needs a maxX of at least 1; with size 0, the index size
            // - 1 below throws IndexOutOfRangeException.
            if (flg_zero_line)
            {
                System.Drawing.PointF[] points = new System.Drawing.PointF[size];

                if (!Settings.Default.IsYAxisInverted)
                {
                    for (int i = 0; i < size; i++)
                    {
                        points[i].X = APIs.InterfaceModule.DLLInterface.getPixTransfrom(minX, i, width_per_unit, Graph_start.X);
                        points[i].Y = APIs.InterfaceModule.DLLInterface.getPixTransfromInverted(maxY, 0, height_per_unit, Graph_start.Y);
                    }
                }
                else
                {
                    for (int i = 0; i < size; i++)
                    {
                        points[i].X = APIs.InterfaceModule.DLLInterface.getPixTransfrom(minX, i, width_per_unit, Graph_start.X);
                        points[i].Y = APIs.InterfaceModule.DLLInterface.getPixTransfrom(Math.Abs(minY), 0, height_per_unit, Graph_start.Y);
                    }
                }

                // Graph_start is a PointF struct passed by value, so moving it to place the "0"
                // label leaves the caller's origin unchanged. The label goes 12 points left of the
                // chart and 2 points above the zero line.
                Graph_start.Y = points[size - 1].Y;
                Graph_start.X = Graph_start.X - 12f;
                Graph_start.Y = Graph_start.Y - 2f;

                // The format string has no placeholders, so this prints the text 0.
                gfx.DrawString(string.Format("0", new object[0]), f, xbs, Graph_start, format);

                pen = new XPen(XColors.Black, 0.5);
                gfx.DrawLines(pen, points);
            }
        }

        #region Needed for the Creation of Header, Details, Footer,  and Content

        /// <summary>
        /// Draws the report header: rules along its top and bottom edges, the title, the site,
        /// operator and cable label fields on the left, up to five location fields on the right,
        /// the result icon and word, and the company logo and name.
        /// </summary>
        protected PdfPageDimensions CreateHeader(HeaderInfo headerInfo)
        {
            // Unpacks the header settings. autoTestInfoCommon must hold non-null building, room,
            // panel, floor and rack strings, since each one is tested with Contains below.
            int x_pos = headerInfo.rectLocX;
            int y_pos = headerInfo.rectLocY;
            int width = headerInfo.width;
            int height = headerInfo.height;
            int ellp_radius = headerInfo.ellp_radius;
            string reportTitle = headerInfo.reportTitle;
            ResultType overallResult = headerInfo.overallResult;
            AutoTestInfoCommon autoTestInfoCommon = headerInfo.autoTestInfoCommon;

            // 14-point bold for the title and the result word; 8-point regular for all field text.
            XFont font = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            XFont font_small = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            XSolidBrush brush = new XSolidBrush(XColors.Black);
            XSolidBrush brush2 = new XSolidBrush(XColors.DarkBlue);

            XStringFormat xStrAllFormat = new XStringFormat();
            xStrAllFormat.Alignment = XStringAlignment.Center;

            XStringFormat xStrAlignRight = new XStringFormat();
            xStrAlignRight.Alignment = XStringAlignment.Far;

            // The header rectangle is 10 narrower than width. The result icon is placed from that
            // narrowed width: 35 points left of it and 5 below the top.
            XRect header_xrect = new XRect(x_pos, y_pos, width - 10, height);
            // Square of side ellp_radius, used only to inset the logo slot from the header corner.
            Size ellp_size = new Size(ellp_radius, ellp_radius);

            // Placeholder 20-by-20 logo slot. When a logo is configured, the slot is replaced by
            // one of the logo's own size.
            XRect serial_xrect = new XRect(header_xrect.X + ellp_size.Width, header_xrect.Y + ellp_size.Height, 20, 20);
            XRect sitename_xrect = new XRect(serial_xrect.X + serial_xrect.Width, serial_xrect.Y + serial_xrect.Height / 2, 50, 0);
            XRect result_xrect = new XRect(header_xrect.Width - 35, header_xrect.Y + 5, 40, 40);
            XRect result_label_xrect = new XRect(result_xrect.X - 1, result_xrect.Y + 45, 40, 0);
            // Title anchor, 240 points right of the company-name anchor. With rectLocX 10 and
            // radius 7, the slot starts at 17, the name at 37 and the title rectangle at 277.
            XRect thisisLongTest_xrect = new XRect(sitename_xrect.X + sitename_xrect.Width + 190, sitename_xrect.Y + sitename_xrect.Height - 10, 50, 0);

            // Left-column rows start 42 points below the top of the logo slot and step 12 points.
            // With rectLocY 10 and radius 7, the Site, Operator and Cable label rows sit at 59, 71
            // and 83.
            XRect wireXpertType_xrect = new XRect(serial_xrect.X, serial_xrect.Y + serial_xrect.Height + 12 + 10, 250, 0);
            XRect operator_name_xrect = new XRect(wireXpertType_xrect.X, wireXpertType_xrect.Y + wireXpertType_xrect.Height + 12, 250, 0);
            XRect cableId_xrect = new XRect(operator_name_xrect.X, operator_name_xrect.Y + operator_name_xrect.Height + 12, 250, 0);

            // The right column starts 250 points right of the left column, on the Site row. Values
            // in both columns are drawn 100 points right of their labels.
            XRect building_label_xrect = new XRect(wireXpertType_xrect.X + wireXpertType_xrect.Width, wireXpertType_xrect.Y + wireXpertType_xrect.Height, 50, 0);

            XRect sitename_value_xrect = new XRect(wireXpertType_xrect.X + 100, wireXpertType_xrect.Y, 250, 0);
            XRect operator_name_value_xrect = new XRect(operator_name_xrect.X + 100, operator_name_xrect.Y, 250, 0);
            XRect cableId_value_xrect2 = new XRect(cableId_xrect.X + 100, cableId_xrect.Y, 50, 0);

            XRect building_value_xrect = new XRect(building_label_xrect.X + 100, building_label_xrect.Y, 250, 0);
            // Each location field's rectangles depend on whether the field before it was shown, so
            // they are assigned in the chain below.
            XRect room_lable_xrect, room_value_xrect;
            XRect panel_lable_xrect, panel_value_xrect;
            XRect floor_lable_xrect, floor_value_xrect;
            XRect rack_lable_xrect, rack_value_xrect;


            // The top rule runs from rectLocX to width at rectLocY. The bottom rule covers the
            // same span at rectLocY + height.
            System.Drawing.Point line_header_col1 = new System.Drawing.Point(headerInfo.rectLocX, headerInfo.rectLocY);
            System.Drawing.Point line_header_col2 = new System.Drawing.Point(headerInfo.width, headerInfo.rectLocY);

            XColor color = XColor.FromArgb(0, 0, 0);
            XPen pen = new XPen(color, 1);

            // One XGraphics serves the whole header and is disposed before the method returns.
            XGraphics gfx = XGraphics.FromPdfPage(headerInfo.pdfPage);

            gfx.DrawLine(pen, line_header_col1, line_header_col2);

            // Horizontal line for the header
            System.Drawing.Point line_header_horizontal_start = new System.Drawing.Point(headerInfo.rectLocX, headerInfo.rectLocY + headerInfo.height);
            System.Drawing.Point line_header_horizontal_end = new System.Drawing.Point(headerInfo.width, headerInfo.rectLocY + headerInfo.height);

            XColor horizontal_color = XColor.FromArgb(0, 0, 0);
            XPen horizontal_pen = new XPen(horizontal_color, 1);

            gfx.DrawLine(horizontal_pen, line_header_horizontal_start, line_header_horizontal_end);
            // Title and the three left-column captions with their values. Values are written as
            // given; nothing shortens them to fit the 250-point rectangles.
            gfx.DrawString(string.Format("{0}", reportTitle), font, brush, thisisLongTest_xrect, xStrAllFormat);
            gfx.DrawString(string.Format("{0} :", @GlobalStrings.Context_Site), font_small, brush, wireXpertType_xrect);
            gfx.DrawString(string.Format("{0} :", GlobalStrings.TestResult_Operator), font_small, brush, operator_name_xrect);
            gfx.DrawString(string.Format("{0} :", GlobalStrings.Context_Cable_Label), font_small, brush, cableId_xrect);

            gfx.DrawString(string.Format("{0}", autoTestInfoCommon.sitename), font_small, brush, sitename_value_xrect);
            gfx.DrawString(string.Format("{0}", autoTestInfoCommon.operator_name), font_small, brush, operator_name_value_xrect);
            gfx.DrawString(string.Format("{0}", autoTestInfoCommon.cablelabel), font_small, brush, cableId_value_xrect2);

            // Location fields fill the right column from the top. A field whose text contains
            // "Unspecified" is drawn as empty text and hands its rectangles to the next field, so
            // the shown fields close up without gaps. For example, with the building unspecified,
            // the room takes the building row. Contains is case-sensitive, so only that exact
            // casing hides a field.
            if (autoTestInfoCommon.building.Contains(STR_UNSPECIFIED_SENTENCE_CASE))
            {
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, building_label_xrect);
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, building_value_xrect);

                room_lable_xrect = building_label_xrect;
                room_value_xrect = building_value_xrect;
            }
            else
            {
                gfx.DrawString(string.Format("{0} :", GlobalStrings.Context_Building), font_small, brush, building_label_xrect);
                gfx.DrawString(string.Format("{0}", autoTestInfoCommon.building), font_small, brush, building_value_xrect);

                // A shown building pushes the room slot one 12-point row down. Each later shown
                // field does the same for the field after it.
                room_lable_xrect = new XRect(building_label_xrect.X, building_label_xrect.Y + building_label_xrect.Height + 12, 250, 0);
                room_value_xrect = new XRect(room_lable_xrect.X + 100, room_lable_xrect.Y, 250, 0);
            }

            if (autoTestInfoCommon.room.Contains(STR_UNSPECIFIED_SENTENCE_CASE))
            {
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, room_lable_xrect);
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, room_value_xrect);

                panel_lable_xrect = room_lable_xrect;
                panel_value_xrect = room_value_xrect;
            }
            else
            {
                panel_lable_xrect = new XRect(room_lable_xrect.X, room_lable_xrect.Y + room_lable_xrect.Height + 12, 250, 0);
                panel_value_xrect = new XRect(panel_lable_xrect.X + 100, panel_lable_xrect.Y, 250, 0);
                gfx.DrawString(string.Format("{0} :", GlobalStrings.Context_Room), font_small, brush, room_lable_xrect);
                gfx.DrawString(string.Format("{0}", autoTestInfoCommon.room), font_small, brush, room_value_xrect);

            }
            if (autoTestInfoCommon.panel.Contains(STR_UNSPECIFIED_SENTENCE_CASE))
            {
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, panel_value_xrect);
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, panel_lable_xrect);

                floor_lable_xrect = panel_lable_xrect;
                floor_value_xrect = panel_value_xrect;
            }
            else
            {
                floor_lable_xrect = new XRect(panel_lable_xrect.X, panel_lable_xrect.Y + panel_lable_xrect.Height + 12, 250, 0);
                floor_value_xrect = new XRect(floor_lable_xrect.X + 100, floor_lable_xrect.Y, 250, 0);
                gfx.DrawString(string.Format("{0} :", GlobalStrings.Context_Panel), font_small, brush, panel_lable_xrect);
                gfx.DrawString(string.Format("{0}", autoTestInfoCommon.panel), font_small, brush, panel_value_xrect);
            }
            if (autoTestInfoCommon.floor.Contains(STR_UNSPECIFIED_SENTENCE_CASE))
            {
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, floor_value_xrect);
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, floor_lable_xrect);

                rack_lable_xrect = floor_lable_xrect;
                rack_value_xrect = floor_value_xrect;
            }
            else
            {
                rack_lable_xrect = new XRect(floor_lable_xrect.X, floor_lable_xrect.Y + floor_lable_xrect.Height + 12, 250, 0);
                rack_value_xrect = new XRect(rack_lable_xrect.X + 100, rack_lable_xrect.Y, 250, 0);
                gfx.DrawString(string.Format("{0} :", GlobalStrings.Context_Floor), font_small, brush, floor_lable_xrect);
                gfx.DrawString(string.Format("{0}", autoTestInfoCommon.floor), font_small, brush, floor_value_xrect);
            }
            // Rack is the last field in the chain, so its rectangles are not passed on.
            if (autoTestInfoCommon.rack.Contains(STR_UNSPECIFIED_SENTENCE_CASE))
            {
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, rack_lable_xrect);
                gfx.DrawString(string.Format("{0}", ""), font_small, brush, rack_value_xrect);
            }
            else
            {
                gfx.DrawString(string.Format("{0} :", GlobalStrings.Context_Rack), font_small, brush, rack_lable_xrect);
                gfx.DrawString(string.Format("{0}", autoTestInfoCommon.rack), font_small, brush, rack_value_xrect);
            }
            

            // The result icon and word are drawn unless the caller turns includePassFailCheckImage
            // off. A result type other than the five listed draws neither.
            if (headerInfo.includePassFailCheckImage)
            {
                // result images
                switch (overallResult)
                {
                    case ResultType.PASS:
                        gfx.DrawImage(Resources.pass_report, result_xrect);
                        // The result word is right-aligned to the icon's left edge plus 39 points,
                        // 45 points below the icon top.
                        gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Pass), font, brush, result_label_xrect, xStrAlignRight);
                        break;
                    case ResultType.FAIL:
                        gfx.DrawImage(Resources.fail_report, result_xrect);
                        gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Fail), font, brush, result_label_xrect, xStrAlignRight);
                        break;
                    case ResultType.MFAI:
                        gfx.DrawImage(Resources.star_fail_report, result_xrect);
                        gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Star_Fail), font, brush, result_label_xrect, xStrAlignRight);
                        break;
                    case ResultType.MPAS:
                        gfx.DrawImage(Resources.star_pass_report, result_xrect);
                        gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Star_Pass), font, brush, result_label_xrect, xStrAlignRight);
                        break;
                    case ResultType.INFO:
                        gfx.DrawImage(Resources.info_report, result_xrect);
                        gfx.DrawString(string.Format("{0}", GlobalStrings.TestResult_Info), font, brush, result_label_xrect, xStrAlignRight);
                        break;
                }
            }

            // company logo
            if (Settings.Default.CompanyLogo != null)
            {
                // With a logo configured, the slot takes the decoded image's width and height, and
                // the logo is drawn at that size from the slot corner.
                serial_xrect = new XRect(header_xrect.X + ellp_size.Width, header_xrect.Y + ellp_size.Height,
                    CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Settings.Default.CompanyLogo.ToArray())).Width,
                    CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Settings.Default.CompanyLogo.ToArray())).Height);
                gfx.DrawImage(CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Settings.Default.CompanyLogo.ToArray())), serial_xrect);
            }

            // Recomputed after the logo step, so the company name starts right of whichever slot
            // is in use and halfway down it. A 20-point slot puts the name 10 below the slot top;
            // a logo 60 high puts it 30 below.
            sitename_xrect = new XRect(serial_xrect.X + serial_xrect.Width, serial_xrect.Y + serial_xrect.Height / 2, 50, 0);

            // The company name is drawn in dark blue, after everything else in the header.
            gfx.DrawString(Settings.Default.CompanyName, font_small, brush2, sitename_xrect);
            gfx.Dispose();
            // endingY is the Y of the bottom rule, the same whatever number of location rows was
            // shown.
            return new PdfPageDimensions() { endingY = headerInfo.rectLocY + headerInfo.height };
        }

        /// <summary>
        /// Inputs for CreateHeader. width also sets the right end of the rules.
        /// includePassFailCheckImage defaults to true, so the result icon appears unless a caller
        /// clears it.
        /// </summary>
        public class HeaderInfo
        {
            public PdfPage pdfPage;
            public int rectLocX;
            public int rectLocY;
            public int width;
            public int height;
            public int ellp_radius;
            public string reportTitle;
            public ResultType overallResult;
            public AutoTestInfoCommon autoTestInfoCommon;
            public bool includePassFailCheckImage = true;
        }

        /// <summary>
        /// Hook for a details section. The base throws NotSupportedException, so only a derived
        /// report that overrides it can call it.
        /// </summary>
        protected virtual PdfPageDimensions CreateDetails(DetailInfo detailInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inputs for CreateDetails, in the same shape as ContentInfo but without the loss type.
        /// </summary>
        public class DetailInfo
        {
            public PdfPage pdfPage;
            public int rectLocX;
            public int rectLocY;
            public int width;
            public int height;
            public object testResult;
            public MediumUnderTest mediumUnderTest;
        }

        /// <summary>
        /// Draws the footer body chosen by footerType. It then hands the page, its XGraphics, the
        /// page number, the vendor name and edge points to PDFReportCommon for the shared
        /// page-number and text-or-image section. Returns y_pos + height as endingY.
        /// </summary>
        protected PdfPageDimensions CreateFooter(FooterInfo footerInfo)
        {
            PdfPage pdfPage = footerInfo.pdfPage;

            int x_pos = footerInfo.rectLocX;
            int y_pos = footerInfo.rectLocY;
            int width = footerInfo.width;
            int height = footerInfo.height;
            MediumUnderTest mediumUnderTest = footerInfo.mediumUnderTest;
            int pageNumber = footerInfo.pageNumber;
            string date = footerInfo.date;
            string time = footerInfo.time;
            FooterType footerType = footerInfo.footerType;
            // Read for every footer type, so autoTestInfoCommon must be set even for network and
            // disturber footers; otherwise this throws NullReferenceException.
            string localsoftver = footerInfo.autoTestInfoCommon.localsoftver;

            XSolidBrush brush = new XSolidBrush(XColors.Black);

            // 10-point font for captions and version texts; 8-point for the compliance text and
            // disturber names.
            XFont gfont = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XFont font_small = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            XColor color = XColor.FromArgb(0, 0, 0);
            XPen pen = new XPen(color, 1);

            XGraphics gfx = XGraphics.FromPdfPage(pdfPage);

            // Vertical lines for footer
            System.Drawing.Point line_footer_col1 = new System.Drawing.Point(x_pos, x_pos);
            System.Drawing.Point line_footer_col2 = new System.Drawing.Point(x_pos, y_pos + height);

            System.Drawing.Point line_footer_col3 = new System.Drawing.Point(width, x_pos);
            System.Drawing.Point line_footer_col4 = new System.Drawing.Point(width, y_pos + height);

            // Bottom rule of the footer at y_pos + height. Only the Version footer draws it here.
            System.Drawing.Point horizontalLine1 = new System.Drawing.Point(x_pos, y_pos + height);
            System.Drawing.Point horizontalLine2 = new System.Drawing.Point(width, y_pos + height);

            // Text anchor 10 points in from the footer corner. Every footer type positions its
            // text from this rectangle.
            XRect footer_xrect = new XRect(x_pos + 10, y_pos + 10, 50, 0);

            switch (footerType)
            {
                // Network footer: only copper results print anything.
                case FooterType.Network:
                    XRect footer_xrect_shifted = new XRect(footer_xrect.X + 100, footer_xrect.Y, footer_xrect.Width, footer_xrect.Height);
                    if (mediumUnderTest == MediumUnderTest.Copper)
                    {
                        CopperTestResult copperTestResult = (CopperTestResult)footerInfo.testResult;

                        // The pair-count text must be non-empty and split into at least four
                        // space-separated words, such as "4 pair UTP cable". A shorter text prints
                        // nothing.
                        if (copperTestResult.autotest_info_copper.cableNoOfPairs != null && copperTestResult.autotest_info_copper.cableNoOfPairs != "")
                        {
                            String[] split_ver = copperTestResult.autotest_info_copper.cableNoOfPairs.Split(' ');
                            if (split_ver.Length >= 4)
                            {
                                gfx.DrawString(
                                    String.Format("{0}: ", GlobalStrings.TestResult_Network_Compliance), gfont, brush, footer_xrect);
                                // The fixed compliance text starts 10 points after the measured
                                // width of the caption, so it follows the caption in any language.
                                XSize xSize_test = gfx.MeasureString(String.Format("{0}: ", GlobalStrings.TestResult_Network_Compliance), gfont);
                                footer_xrect_shifted.X = footer_xrect.X + xSize_test.Width + 10;

                                gfx.DrawString(
                                        String.Format("100BASE-T, 1000BASE-T, 10GBASE-T (manufacturer should state AXT compliance)"), font_small, brush, footer_xrect_shifted);
                            }
                        }
                    }
                    break;
                case FooterType.DisturberList:
                    // A disturber list exists only for AXT results. Any other medium throws
                    // NotSupportedException before this footer draws anything.
                    if (mediumUnderTest != MediumUnderTest.AXT)
                        throw new NotSupportedException("This is only for AXT!");

                    OverallAXTFullTestResult axtTestResult = (OverallAXTFullTestResult)footerInfo.testResult;
                    XRect footer_xrect_disturberlist_shifted = new XRect(footer_xrect.X + 100, footer_xrect.Y, footer_xrect.Width, footer_xrect.Height);

                    gfx.DrawString(
                                        String.Format("Disturber List:"), gfont, brush, footer_xrect);
                    // Names are indented 30 points. The first name sits 15 points below the
                    // caption, because each entry moves down 15 before it is drawn.
                    footer_xrect_disturberlist_shifted.X = footer_xrect.X + 30;
                    int index = 1;
                    foreach (IndPSData indPSData in axtTestResult.XT_data)
                    {
                        const int DISTURBER_INCREMENT_ON_EVERY_YPOS = 15;
                        footer_xrect_disturberlist_shifted.Y += DISTURBER_INCREMENT_ON_EVERY_YPOS;

                        // Entries are numbered from 1 in XT_data order, each printed as the
                        // number, ".) " and the disturber name.
                        gfx.DrawString(
                                        String.Format((index++) + ".) " + indPSData.disturber_name), font_small, brush, footer_xrect_disturberlist_shifted);
                    }

                    break;
                // Version footer. A printed-at line and a signature caption sit 35 points above
                // the anchor, with a rule 30 above it. The device and reporting software versions
                // go on the anchor row, followed by the bottom rule.
                case FooterType.Version:
                    XRect report_printed_xrect = new XRect(footer_xrect.X, footer_xrect.Y - 35, footer_xrect.Width, footer_xrect.Height);
                    gfx.DrawString(
                        String.Format(GlobalStrings.Report_Printed + " : "), gfont, brush, report_printed_xrect);

                    // Date and time follow the caption at a fixed 50-point offset (the caption
                    // rectangle's width), not at the measured width of the caption text.
                    XRect date_time_xrect = new XRect(report_printed_xrect.X + report_printed_xrect.Width, report_printed_xrect.Y, report_printed_xrect.Width, report_printed_xrect.Height);
                    gfx.DrawString(
                        String.Format("{0} {1}", date, time), gfont, brush, date_time_xrect);

                    // Signature caption, 400 points right of the printed-at line.
                    XRect signiture_xrect = new XRect(footer_xrect.X + 400, footer_xrect.Y - 35, footer_xrect.Width, footer_xrect.Height);
                    gfx.DrawString(
                        String.Format(GlobalStrings.Report_Signature + " : "), gfont, brush, signiture_xrect);

                    // Rule from 10 points left of the anchor to width, between the printed-at line
                    // and the version row.
                    System.Drawing.Point xRect20_col1 = new System.Drawing.Point((int)footer_xrect.X - 10, (int)footer_xrect.Y - 30);
                    System.Drawing.Point xRect20_col2 = new System.Drawing.Point(width, (int)footer_xrect.Y - 30);

                    gfx.DrawLine(pen, xRect20_col1, xRect20_col2);

                    gfx.DrawString(
                        String.Format("{0} : ", GlobalStrings.Report_Device_Software), gfont, brush, footer_xrect);

                    XRect dateandtime_xrect = new XRect(footer_xrect.X + 80, footer_xrect.Y, footer_xrect.Width, footer_xrect.Height);

                    // Device software version from the test result, 80 points right of its
                    // caption.
                    gfx.DrawString(localsoftver, gfont, brush, dateandtime_xrect);

                    XRect reporting_software_xrect = new XRect(footer_xrect.X + 400, footer_xrect.Y, footer_xrect.Width, footer_xrect.Height);
                    gfx.DrawString(
                        String.Format("{0} : ", GlobalStrings.Report_Reporting_Software), gfont, brush, reporting_software_xrect);
                    // Reporting software version from the settings, 130 points right of its
                    // caption. The setting's text is passed to String.Format as the format string.
                    XRect e_export_ver_xrect = new XRect(reporting_software_xrect.X + 130, reporting_software_xrect.Y, reporting_software_xrect.Width, reporting_software_xrect.Height);

                    gfx.DrawString(
                        String.Format(Settings.Default.eXportVer), gfont, brush, e_export_ver_xrect);
                    gfx.DrawLine(pen, horizontalLine1, horizontalLine2);
                    break;
            }

            // bottom - right
            XRect page_xrect = new XRect((int)(pdfPage.Width.Point - 50d), pdfPage.Height.Point - 5, 0, 0);

            // 8-point font for the page number, anchored 50 points left of the page's right edge
            // and 5 above its bottom.
            XFont font = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            // All footer types share this step. PDFReportCommon draws the page number and the
            // vendor section with this method's XGraphics, so gfx is disposed only after that call
            // returns.
            FooterPageAndTextOrImageSectionInfo footerPageAndTextOrImageSectionInfo = new FooterPageAndTextOrImageSectionInfo();

            footerPageAndTextOrImageSectionInfo.XGfx = gfx;
            footerPageAndTextOrImageSectionInfo.PdfMainPage = pdfPage;
            footerPageAndTextOrImageSectionInfo.VendorName = Settings.Default.VendorName;
            footerPageAndTextOrImageSectionInfo.PageNo = pageNumber;
            footerPageAndTextOrImageSectionInfo.XNormalFont = font;
            footerPageAndTextOrImageSectionInfo.XFontBrush = brush;
            footerPageAndTextOrImageSectionInfo.RectPageId = page_xrect;
            footerPageAndTextOrImageSectionInfo.Vpen = pen;
            footerPageAndTextOrImageSectionInfo.VLineStart1 = line_footer_col1;
            footerPageAndTextOrImageSectionInfo.VlineEnd1 = line_footer_col2;
            footerPageAndTextOrImageSectionInfo.VLineStart2 = line_footer_col3;
            footerPageAndTextOrImageSectionInfo.VLineEnd2 = line_footer_col4;
            footerPageAndTextOrImageSectionInfo.RectLocX = RECT_LOC_X;
            footerPageAndTextOrImageSectionInfo.EllpRadius = ELLP_RADIUS;

            IPdfReportCommonMethod pdfReportCommonMethod = new PDFReportCommon();

            pdfReportCommonMethod.CreateFooterPageAndTextOrImageSection(footerPageAndTextOrImageSectionInfo);

            gfx.Dispose();

            // endingY is y_pos + height, the Y of the footer's bottom rule.
            return new PdfPageDimensions() { endingY = line_footer_col2.Y };
        }

        /// <summary>
        /// Inputs for CreateFooter. testResult must be a CopperTestResult for a copper network
        /// footer and an OverallAXTFullTestResult for a disturber list. date and time are printed
        /// as given.
        /// </summary>
        public class FooterInfo
        {
            public PdfPage pdfPage;
            public int rectLocX;
            public int rectLocY;
            public int width;
            public int height;
            public object testResult;
            public MediumUnderTest mediumUnderTest;
            public FooterType footerType;
            public String date;
            public String time;
            public int pageNumber;
            public AutoTestInfoCommon autoTestInfoCommon;
        }

        /// <summary>
        /// Create PDF content PAGE
        /// </summary>
        /// <param name="contentInfo"></param>
        /// <returns></returns>
        protected PdfPageDimensions CreateContent(ContentInfo contentInfo)
        {
            // Unpacks the section settings. mediumUnderTest must match the result type: AXT casts
            // testResult to OverallAXTFullTestResult and Copper to CopperTestResult, and a wrong
            // type throws InvalidCastException at that cast.
            PdfPage pdfPage = contentInfo.pdfPage;

            int x_pos = contentInfo.rectLocX;
            int y_pos = contentInfo.rectLocY;
            int width = contentInfo.width;
            int height = contentInfo.height;
            Loss lossType = contentInfo.lossType;
            MediumUnderTest mediumUnderTest = contentInfo.mediumUnderTest;
            // Set by each loss branch to true where it filled remote figures and a remote curve
            // list. That triggers the Remote column and the second chart.
            bool isRemoteValid = false;


            object
                testResult = contentInfo.testResult;
            // Starting value only. The medium and loss branches overwrite it with the result type
            // whose icon is drawn.
            ResultType
                results = ResultType.FAIL;

            XSolidBrush brush = new XSolidBrush(XColors.Black);

            // font
            XFont contentFontNexus = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            // Captions use 10-point type; labels and figures use 8-point. boldNexusFont is built
            // with the Regular style.
            XFont boldNexusFont = new XFont(font_type, 8, XFontStyle.Regular, font_options);
            XFont nexusFont = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            // test result
            string worst_pair = string.Empty;
            // Local figures for the worst pair: the value at the worst frequency, the limit there,
            // the margin and the frequency in MHz.
            double max_point = 0;
            float limit = 0;
            double margin = 0;
            double freq_point = 0;

            // The same figures for the remote end. They are printed only when isRemoteValid is
            // true.
            string worst_pair_remote = string.Empty;
            double max_point_remote = 0;
            float limit_remote = 0;
            double margin_remote = 0;
            double freq_point_remote = 0;


            // line color
            XColor color = XColor.FromArgb(0, 0, 0);
            XPen pen = new XPen(color, 1);

            XGraphics gfx = XGraphics.FromPdfPage(pdfPage);

            // bottom line
            System.Drawing.Point xRect20_row2 = new System.Drawing.Point(x_pos, height + y_pos);
            // Bottom rule of the section at y_pos + height, from x_pos to width.
            System.Drawing.Point xRect20_row3 = new System.Drawing.Point(width, height + y_pos);


            // rectangles
            XRect content_xrect = new XRect(x_pos, y_pos, 10, 10);
            // Layout from the top-left corner (x, y). The 10-point result icon sits at (x, y) and
            // the caption at (x + 15, y + 10). The Local and Remote column headers sit at x + 90
            // and x + 130, 20 points down.
            XRect result_xrect = new XRect(content_xrect.X + 15, content_xrect.Y + 10, 50, 0);
            XRect local_label_xrect = new XRect(content_xrect.X + 90, content_xrect.Y + 20, 50, 0);
            XRect remote_header_xrect = new XRect(content_xrect.X + 130, content_xrect.Y + 20, 50, 0);
            XRect impedance_xrect = new XRect(content_xrect.X + 90, content_xrect.Y + 10, 50, 0);

            // Label rows start 12 points below the column headers and step 12 points. For y = 100
            // they sit at 132, 144, 156, 168 and 180.
            XRect worst_pair_xrect = new XRect(result_xrect.X - 5, local_label_xrect.Y + 12, 250, 0);
            XRect min_value_xrect = new XRect(worst_pair_xrect.X, worst_pair_xrect.Y + worst_pair_xrect.Height + 12, 250, 0);
            XRect max_value_xrect = new XRect(min_value_xrect.X, min_value_xrect.Y + min_value_xrect.Height + 12, 250, 0);
            XRect margin_xrect = new XRect(max_value_xrect.X, max_value_xrect.Y + max_value_xrect.Height + 12, 250, 0);
            XRect freq_xrect = new XRect(margin_xrect.X, margin_xrect.Y + margin_xrect.Height + 12, 250, 0);

            // Local values are drawn 80 points right of their labels.
            XRect worst_pair_xrect_value = new XRect(worst_pair_xrect.X + 90 - 10, worst_pair_xrect.Y, 250, 0);
            XRect min_value_xrect_value = new XRect(min_value_xrect.X + 90 - 10, min_value_xrect.Y, 250, 0);
            XRect max_value_Xrect_value = new XRect(max_value_xrect.X + 90 - 10, max_value_xrect.Y, 250, 0);
            XRect margin_xrect_value = new XRect(margin_xrect.X + 90 - 10, margin_xrect.Y, 250, 0);
            XRect freq_xrect_value = new XRect(freq_xrect.X + 90 - 10, freq_xrect.Y, 250, 0);

            // Remote values are drawn 120 points right of their labels, 40 right of the local
            // ones.
            XRect worst_pair_xrect_value_others = new XRect(worst_pair_xrect.X + 130 - 10, worst_pair_xrect.Y, 250, 0);
            XRect min_value_xrect_value_others = new XRect(min_value_xrect.X + 130 - 10, min_value_xrect.Y, 250, 0);
            XRect max_value_Xrect_value_others = new XRect(max_value_xrect.X + 130 - 10, max_value_xrect.Y, 250, 0);
            XRect margin_xrect_value_others = new XRect(margin_xrect.X + 130 - 10, margin_xrect.Y, 250, 0);
            XRect freq_xrect_value_others = new XRect(freq_xrect.X + 130 - 10, freq_xrect.Y, 250, 0);

            // A third set of value rectangles at the local offset. PSVALUE moves it to the PSACRF
            // remote column.
            XRect worst_pair_xrect_value_others_generic = new XRect(worst_pair_xrect.X + 90 - 10, worst_pair_xrect.Y, 250, 0);
            XRect min_value_xrect_value_others_generic = new XRect(min_value_xrect.X + 90 - 10, min_value_xrect.Y, 250, 0);
            XRect max_value_Xrect_value_others_generic = new XRect(max_value_xrect.X + 90 - 10, max_value_xrect.Y, 250, 0);
            XRect margin_xrect_value_others_generic = new XRect(margin_xrect.X + 90 - 10, margin_xrect.Y, 250, 0);
            XRect freq_xrect_value_others_generic = new XRect(freq_xrect.X + 90 - 10, freq_xrect.Y, 250, 0);

            // chart
            XRect chart_xrect = new XRect(impedance_xrect.X + impedance_xrect.Width + 195, impedance_xrect.Y - 15, 120, 80);
            // Side table of the IL layout, placed from chart_xrect, which begins 335 points right
            // of x. Column headers sit 25 points down from chart_xrect, then come the NVP, delay,
            // skew and resistance rows, 15 points apart.
            XRect value_header_xrect = new XRect(chart_xrect.X + 140, chart_xrect.Y + 25, 50, 0);
            XRect limit_header_xrect = new XRect(chart_xrect.X + 165, chart_xrect.Y + 25, 50, 0);
            XRect margin_header_xrect = new XRect(chart_xrect.X + 205, chart_xrect.Y + 25, 50, 0);

            XRect limit_xrect = new XRect(chart_xrect.X + 55, chart_xrect.Y + 40, 50, 0);
            XRect prod_distance_xrect = new XRect(chart_xrect.X + 55, chart_xrect.Y + 55, 50, 0);
            XRect prop_distance_xrect = new XRect(chart_xrect.X + 55, chart_xrect.Y + 70, 50, 0);
            XRect resistance_xrect = new XRect(chart_xrect.X + 55, chart_xrect.Y + 85, 50, 0);

            // Values are drawn 90 points right of each row label.
            XRect limit_value_xrect = new XRect(limit_xrect.X + 90, limit_xrect.Y, 50, 0);

            XRect prod_distance_value_xrect = new XRect(prod_distance_xrect.X + 90, prod_distance_xrect.Y, 50, 0);
            XRect prop_distance_value_xrect = new XRect(prop_distance_xrect.X + 90, prop_distance_xrect.Y, 50, 0);
            XRect resistance_value_xrect = new XRect(resistance_xrect.X + 90, resistance_xrect.Y, 50, 0);

            // The limits of the delay, skew and resistance rows are drawn in these rectangles, 122
            // points right of the labels.
            XRect prod_distance_unit_xrect = new XRect(prod_distance_xrect.X + 90 + 32, prod_distance_xrect.Y, 50, 0);
            XRect prop_distance_unit_xrect = new XRect(prop_distance_xrect.X + 90 + 32, prop_distance_xrect.Y, 50, 0);
            XRect resistance_unit_xrect = new XRect(resistance_xrect.X + 90 + 32, resistance_xrect.Y, 50, 0);

            // The margins of those rows go here, 155 points right of the labels.
            XRect prod_distance_image_xrect = new XRect(prod_distance_xrect.X + 90 + 65, prod_distance_xrect.Y, 50, 0);
            XRect prop_distance_image_xrect = new XRect(prop_distance_xrect.X + 90 + 65, prop_distance_xrect.Y, 50, 0);
            XRect resistance_image_xrect = new XRect(resistance_xrect.X + 90 + 65, resistance_xrect.Y, 50, 0);



            // drawpoint
            MinMaxFloatXY minMaxFloatXY = null;

            // Curves for the local chart and the remote chart. A limit curve is added to both
            // lists as the same object.
            List<PointPairList> plotdatalist = new List<PointPairList>();
            List<PointPairList> remote_plotdatalist = new List<PointPairList>();


            // Tag colours kept as names. drawCurve parses each name back to an XKnownColor, so
            // every tag must stay a valid colour name.
            var legends_1 = XKnownColor.Red.ToString();
            var legends_2 = XKnownColor.Orange.ToString();
            var legends_3 = XKnownColor.Thistle.ToString();
            var legends_5 = XKnownColor.Blue.ToString();
            var legends_4 = XKnownColor.Green.ToString();
            var legends_6 = XKnownColor.Olive.ToString();
            var legends_7 = XKnownColor.Fuchsia.ToString();
            var legends_8 = XKnownColor.Chocolate.ToString();
            var legends_9 = XKnownColor.Coral.ToString();
            var legends_10 = XKnownColor.Brown.ToString();
            var legends_11 = XKnownColor.DarkOrchid.ToString();
            var legends_12 = XKnownColor.DarkTurquoise.ToString();
            var legendsColor = XKnownColor.Purple.ToString();


            // AXT pair colours in pair order 12, 36, 45, 78: Orange, Coral, Brown and Green
            // locally; DarkOrchid, DarkTurquoise, Blue and Purple remotely.
            string[] col_Real = { legends_2, legends_9, legends_10, legends_4 };
            string[] col_Fake = { legends_11, legends_12, legends_5, legendsColor };

            // True only for PSVALUE, which draws its own table and skips the common block with the
            // Local column and the charts.
            bool isValidTest = false;
            // Set from a PASS or MPAS result. While true, margins are printed in black even when
            // negative, instead of being coloured by sign.
            bool is3db = false;

            Dictionary<ResultType, DrawingImageInfoBasedFromTestResult> drawingImageInfoBasedDict = null;
            // Scratch list of per-plot worst margins, refilled before each FindMinWorstpair call.
            // Its positions map to pairs through pairswiseRF, pairsComboRF or pairsComboACRF.
            List<double> lstWorstMarginPerPlot = new List<double>();
            // Per-pair and per-combination validity taken from the copper pair count. A curve
            // whose flag is false is left out of the charts.
            CopperPostProcessing.PSFourPairsValidity om_cable_valid = default(CopperPostProcessing.PSFourPairsValidity);
            // Position-to-pair tables. Each branch fills the one it uses before looking up the
            // found position.
            PairwiseRF[] pairswiseRF = new PairwiseRF[4];
            PairComboRF[] pairsComboRF = new PairComboRF[6];
            PairComboACRF[] pairsComboACRF = new PairComboACRF[12];
            int iStart;
            int worstPairIndex = 0;
            // Highest frequency and its limit value in the lower-index limit segment, used to join
            // that segment to the other one.
            double max_freq_point = 0;
            double max_val_limit = 0;

            // The medium switch sets one of these; the other stays null.
            OverallAXTFullTestResult axtTestResult = default(OverallAXTFullTestResult);
            CopperTestResult copperTestResult = default(CopperTestResult);

            // Prepares the icon dictionary and the X range for the two supported media. Fibre and
            // OFDR prepare nothing.
            switch (mediumUnderTest)
            {
                case MediumUnderTest.AXT:
                    axtTestResult = (OverallAXTFullTestResult)testResult;

                    // For AXT the X axis counts frequency points and the point index serves as X.
                    // For example, 500 points give an axis from 0 to 500.
                    freq_point = axtTestResult.max_no_freq_point;
                    freq_point_remote = freq_point;

                    drawingImageInfoBasedDict = GetDrawingImageInfoDict();

                    minMaxFloatXY = new MinMaxFloatXY();
                    minMaxFloatXY.maxX = axtTestResult.max_no_freq_point;

                    // The AXT icon shows the overall result. isRemoteValid is set because both AXT
                    // branches build remote curves and figures.
                    results = axtTestResult.overallResult;
                    isValidTest = false;
                    isRemoteValid = true;
                    break;
                case MediumUnderTest.Copper:
                    copperTestResult = (CopperTestResult)contentInfo.testResult;

                    // Validity flags come from the cable's pair-count text and decide which pair
                    // curves are charted.
                    om_cable_valid = CopperPostProcessing.getPSValidity(copperTestResult.autotest_info_copper.cableNoOfPairs);
                    pairswiseRF = new PairwiseRF[4];

                    // Sweep frequencies are multiplied by 0.001 to get the MHz shown on the axis:
                    // 1000 becomes 1 and 250000 becomes 250. The maximum is the last displayed
                    // point, rounded to a whole MHz, so 249600 gives 250.
                    float minFreqSweep = (float)(copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[0] * 0.001f);
                    float maxFreqSweep = (float)Math.Round(copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display - 1] * 0.001f);

                    minMaxFloatXY = new MinMaxFloatXY();
                    minMaxFloatXY.minX = minFreqSweep;
                    minMaxFloatXY.maxX = maxFreqSweep;

                    drawingImageInfoBasedDict = GetDrawingImageInfoDict();
                    lstWorstMarginPerPlot.Clear();

                    break;
            }

            // Each branch fills the local and remote figures and curve lists and draws the result
            // icon and caption. The common block after the switch prints the figures and draws the
            // charts.
            switch (lossType)
            {
                case Loss.PSAACRF:
                    {

                        PointPairList
                            plot_limit = new PointPairList(),

                            plot_pair12_local = new PointPairList(),
                            plot_pair36_local = new PointPairList(),
                            plot_pair45_local = new PointPairList(),
                            plot_pair78_local = new PointPairList(),

                            plot_pair12_remote = new PointPairList(),
                            plot_pair36_remote = new PointPairList(),
                            plot_pair45_remote = new PointPairList(),
                            plot_pair78_remote = new PointPairList();

                        // The AXT icon uses the overall result set above, not a per-loss result.
                        gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, content_xrect);
                        gfx.DrawString(string.Format("PSAACRF : "), contentFontNexus, brush, result_xrect);

                        // Per-pair power-sum data for this loss type. The limit and pair curves
                        // below use the frequency point index as X.
                        AxtSummationData axtSumData = AXTPostProcessing.getAxtSummationData(axtTestResult, AxtSummationType.PSAACRF);

                        // Limit curve over the limit's own point count, tagged red.
                        for (int en = 0; en < axtTestResult.limit_data.max_no_freq_point; en++)
                        {
                            float freq = en;
                            plot_limit.Add(freq, axtTestResult.limit_data.PSAACRF_limit[en], legends_1);
                        }

                        // Each value is converted with getLogScaleValue before plotting.
                        // tagLabelIndex restarts at 0 for each side, so local pairs take col_Real
                        // and remote pairs col_Fake, in the order 12, 36, 45, 78.
                        for (int un = 0; un < axtTestResult.max_no_freq_point; un++)
                        {
                            float freq = un;

                            int tagLabelIndex = 0;
                            plot_pair12_local.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_local_pair12[un]), col_Real[tagLabelIndex++]);
                            plot_pair36_local.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_local_pair36[un]), col_Real[tagLabelIndex++]);
                            plot_pair45_local.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_local_pair45[un]), col_Real[tagLabelIndex++]);
                            plot_pair78_local.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_local_pair78[un]), col_Real[tagLabelIndex++]);

                            tagLabelIndex = 0;
                            plot_pair12_remote.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_remote_pair12[un]), col_Fake[tagLabelIndex++]);
                            plot_pair36_remote.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_remote_pair36[un]), col_Fake[tagLabelIndex++]);
                            plot_pair45_remote.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_remote_pair45[un]), col_Fake[tagLabelIndex++]);
                            plot_pair78_remote.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_remote_pair78[un]), col_Fake[tagLabelIndex++]);
                        }

                        // Both lists start with the same limit curve, so it appears in both
                        // charts, beneath the pairs.
                        plotdatalist.Add(plot_limit);
                        plotdatalist.Add(plot_pair12_local);
                        plotdatalist.Add(plot_pair36_local);
                        plotdatalist.Add(plot_pair45_local);
                        plotdatalist.Add(plot_pair78_local);

                        remote_plotdatalist.Add(plot_limit);
                        remote_plotdatalist.Add(plot_pair12_remote);
                        remote_plotdatalist.Add(plot_pair36_remote);
                        remote_plotdatalist.Add(plot_pair45_remote);
                        remote_plotdatalist.Add(plot_pair78_remote);

                        // Fills the PSAACRF worst-margin record of the result from the local and
                        // remote pair curves, measured against the limit.
                        AXTPostProcessing.getWorstCaseMargin(
                            plot_pair12_local.ToArray(), plot_pair36_local.ToArray(),
                            plot_pair45_local.ToArray(), plot_pair78_local.ToArray(),

                            plot_pair12_remote.ToArray(), plot_pair36_remote.ToArray(),
                            plot_pair45_remote.ToArray(), plot_pair78_remote.ToArray(),

                            plot_limit.ToArray(), axtTestResult.max_no_freq_point, ref axtTestResult.PSAACRF_worst_margin);

                        float worst_margin;
                        int worst_freq_index;

                        // The limit is read at point worst_freq_index - 1, and the frequency shown
                        // is worst_freq_index itself. The printed value is not read from the data
                        // but derived as limit plus margin; for example, limit -30 and margin 5.2
                        // give -24.8.
                        AXTPostProcessing.getWorstCaseMarginPerPlot(axtTestResult.PSAACRF_worst_margin.Local, out worst_pair, out worst_margin, out worst_freq_index);
                        limit = (float)plot_limit[worst_freq_index - 1].Y;
                        margin = worst_margin;
                        max_point = limit + margin;
                        freq_point = worst_freq_index;

                        // The remote figures come from the remote part of the same record, derived
                        // the same way.
                        AXTPostProcessing.getWorstCaseMarginPerPlot(axtTestResult.PSAACRF_worst_margin.Remote, out worst_pair_remote, out worst_margin, out worst_freq_index);
                        limit_remote = (float)plot_limit[worst_freq_index - 1].Y;
                        margin_remote = worst_margin;
                        max_point_remote = limit_remote + margin_remote;
                        freq_point_remote = worst_freq_index;
                    }
                    break;

                // Same steps as PSAACRF, using the PSANEXT limit and summation data and the
                // PSANEXT worst-margin record.
                case Loss.PSANEXT:
                    {
                        PointPairList
                            plot_limit = new PointPairList(),

                            plot_pair12_local = new PointPairList(),
                            plot_pair36_local = new PointPairList(),
                            plot_pair45_local = new PointPairList(),
                            plot_pair78_local = new PointPairList(),

                            plot_pair12_remote = new PointPairList(),
                            plot_pair36_remote = new PointPairList(),
                            plot_pair45_remote = new PointPairList(),
                            plot_pair78_remote = new PointPairList();

                        gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, content_xrect);
                        gfx.DrawString(string.Format("PSANEXT : "), contentFontNexus, brush, result_xrect);

                        AxtSummationData axtSumData = AXTPostProcessing.getAxtSummationData(axtTestResult, AxtSummationType.PSANEXT);

                        for (int en = 0; en < axtTestResult.limit_data.max_no_freq_point; en++)
                        {
                            float freq = en;
                            plot_limit.Add(freq, axtTestResult.limit_data.PSANEXT_limit[en], legends_1);
                        }

                        for (int un = 0; un < axtTestResult.max_no_freq_point; un++)
                        {
                            float freq = un;

                            int tagLabelIndex = 0;
                            plot_pair12_local.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_local_pair12[un]), col_Real[tagLabelIndex++]);
                            plot_pair36_local.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_local_pair36[un]), col_Real[tagLabelIndex++]);
                            plot_pair45_local.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_local_pair45[un]), col_Real[tagLabelIndex++]);
                            plot_pair78_local.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_local_pair78[un]), col_Real[tagLabelIndex++]);

                            tagLabelIndex = 0;
                            plot_pair12_remote.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_remote_pair12[un]), col_Fake[tagLabelIndex++]);
                            plot_pair36_remote.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_remote_pair36[un]), col_Fake[tagLabelIndex++]);
                            plot_pair45_remote.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_remote_pair45[un]), col_Fake[tagLabelIndex++]);
                            plot_pair78_remote.Add(freq, AXTPostProcessing.getLogScaleValue(axtSumData.sum_remote_pair78[un]), col_Fake[tagLabelIndex++]);
                        }

                        plotdatalist.Add(plot_limit);
                        plotdatalist.Add(plot_pair12_local);
                        plotdatalist.Add(plot_pair36_local);
                        plotdatalist.Add(plot_pair45_local);
                        plotdatalist.Add(plot_pair78_local);

                        remote_plotdatalist.Add(plot_limit);
                        remote_plotdatalist.Add(plot_pair12_remote);
                        remote_plotdatalist.Add(plot_pair36_remote);
                        remote_plotdatalist.Add(plot_pair45_remote);
                        remote_plotdatalist.Add(plot_pair78_remote);

                        AXTPostProcessing.getWorstCaseMargin(
                            plot_pair12_local.ToArray(), plot_pair36_local.ToArray(),
                            plot_pair45_local.ToArray(), plot_pair78_local.ToArray(),

                            plot_pair12_remote.ToArray(), plot_pair36_remote.ToArray(),
                            plot_pair45_remote.ToArray(), plot_pair78_remote.ToArray(),

                            plot_limit.ToArray(), axtTestResult.max_no_freq_point, ref axtTestResult.PSANEXT_worst_margin);

                        float worst_margin;
                        int worst_freq_index;

                        AXTPostProcessing.getWorstCaseMarginPerPlot(axtTestResult.PSANEXT_worst_margin.Local, out worst_pair, out worst_margin, out worst_freq_index);
                        limit = (float)plot_limit[worst_freq_index - 1].Y;
                        margin = worst_margin;
                        max_point = limit + margin;
                        freq_point = worst_freq_index;

                        AXTPostProcessing.getWorstCaseMarginPerPlot(axtTestResult.PSANEXT_worst_margin.Remote, out worst_pair_remote, out worst_margin, out worst_freq_index);
                        limit_remote = (float)plot_limit[worst_freq_index - 1].Y;
                        margin_remote = worst_margin;
                        max_point_remote = limit_remote + margin_remote;
                        freq_point_remote = worst_freq_index;
                    }
                    break;
                // Insertion loss: local figures, a single chart and the delay, skew and resistance
                // side table. IL builds no remote figures or remote curves.
                case Loss.IL:
                    {
                        PointPairList
                            plot_limit = new PointPairList(),

                            plot_pair12 = new PointPairList(),
                            plot_pair36 = new PointPairList(),
                            plot_pair45 = new PointPairList(),
                            plot_pair78 = new PointPairList();

                        // A coax probe compares only plot 0, so worstPairIndex is 0 and the
                        // figures come from PAIR_12's slot, labelled COAX. Otherwise the four pair
                        // margins are compared.
                        if (copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                        {
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.IL.Local.f_worst_margin_per_plot[0]);
                            worst_pair = CBL_TYPE_COAX;
                        }
                        else
                        {
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.IL.Local.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.IL.Local.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.IL.Local.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.IL.Local.f_worst_margin_per_plot[3]);
                        }

                        // Maps list positions 0 to 3 to the pair enum. The enum's integer value
                        // then indexes the measurement and summary arrays.
                        pairswiseRF[0] = PairwiseRF.PAIR_12;
                        pairswiseRF[1] = PairwiseRF.PAIR_36;
                        pairswiseRF[2] = PairwiseRF.PAIR_45;
                        pairswiseRF[3] = PairwiseRF.PAIR_78;

                        // The smallest margin wins. For example, margins 3.1, -0.4, 2.0 and 5.5
                        // pick position 1, which is PAIR_36, printed as 36.
                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        if (!copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                            worst_pair = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                        // All four figures are read at the chosen pair's worst-margin frequency
                        // index. Value and margin are rounded to 2 decimals with midpoints away
                        // from zero (1.125 becomes 1.13); the limit is taken as stored.
                        max_point = Convert.ToDouble(Math.Round(copperTestResult.copper_measurement_data.local_meas_data.IL.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.IL.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero));
                        limit = copperTestResult.updated_limit.Limits_InsertionLoss.f_pair_data_points[copperTestResult.copper_summary.IL.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                        margin = Math.Round(copperTestResult.copper_summary.IL.Local.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);

                        // Frequency of the worst point, in MHz.
                        freq_point = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.IL.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;
                        // The section icon shows the IL result type.
                        results = copperTestResult.copper_summary.IL.testResultType;


                        gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, content_xrect);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Insertion_Loss + " : "), contentFontNexus, brush, result_xrect);

                        float[] pairwiseIL_p12 = copperTestResult.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points;
                        float[] pairwiseIL_p36 = copperTestResult.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points;
                        float[] pairwiseIL_p45 = copperTestResult.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points;
                        float[] pairwiseIL_p78 = copperTestResult.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points;

                        float[] ilLimit = copperTestResult.updated_limit.Limits_InsertionLoss.f_pair_data_points;

                        // Only every other sweep point is charted. The start is 0 or 1 to match
                        // the parity of the worst-margin index, so the worst point is among those
                        // plotted: index 37 starts at 1 and plots 1, 3, ..., 37.
                        if (copperTestResult.copper_summary.IL.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]] % 2 == 0)
                            iStart = 0;
                        else
                            iStart = 1;

                        // Loops over displayed points only. The pair curves run to the end of the
                        // displayed sweep.
                        for (int i = iStart; i < copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += 2)
                        {
                            float freq = (float)(copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001f);

                            // Limit points are kept only up to i_max_limit_freq. With 250, the
                            // limit curve ends at the last plotted point at or below 250 MHz.
                            if (copperTestResult.updated_limit.i_max_limit_freq >= freq)
                                plot_limit.Add(freq, ilLimit[i], legends_1);

                            plot_pair12.Add(freq, pairwiseIL_p12[i], legends_2);
                            plot_pair36.Add(freq, pairwiseIL_p36[i], legends_3);
                            plot_pair45.Add(freq, pairwiseIL_p45[i], legends_5);
                            plot_pair78.Add(freq, pairwiseIL_p78[i], legendsColor);
                        }

                        // The limit goes in first, then each pair whose validity flag is set.
                        plotdatalist.Add(plot_limit);

                        if (om_cable_valid.valid12)
                            plotdatalist.Add(plot_pair12);

                        if (om_cable_valid.valid36)
                            plotdatalist.Add(plot_pair36);

                        if (om_cable_valid.valid45)
                            plotdatalist.Add(plot_pair45);

                        if (om_cable_valid.valid78)
                            plotdatalist.Add(plot_pair78);

                        // The IL layout moves the Value, Limit and Margin headers left by 15, 7
                        // and 10 points.
                        value_header_xrect.X -= 15;
                        limit_header_xrect.X -= 7;
                        margin_header_xrect.X -= 10;

                        //Values
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Value), boldNexusFont, brush, value_header_xrect, XStringFormat.Center);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Limit), boldNexusFont, brush, limit_header_xrect, XStringFormat.Center);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Margin), boldNexusFont, brush, margin_header_xrect, XStringFormat.Center);

                        // The extra empty argument changes the text only if the localized caption
                        // contains a {0} placeholder.
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Cable_NVP + " : ", ""), nexusFont, brush, limit_xrect);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Propagational_Delay + " (ns):", ""), nexusFont, brush, prod_distance_xrect);

                        // NVP is printed divided by 10 with one or two decimals, so 695 prints as
                        // 69.5.
                        gfx.DrawString(string.Format("{0:0.0#}",  copperTestResult.autotest_info_copper.cableNVP/10d), nexusFont, brush, limit_value_xrect);

                        // The delay shown is the worst of the four pair round-trip delays, as
                        // returned by getWorstPropDelay.
                        double r_worstDelay_d = CopperPostProcessing.getWorstPropDelay(copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12,
                            copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36,
                            copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45,
                            copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78);

                        // One result for delay, from the four pair results and the skew result,
                        // and one for resistance, from the four pair results and the resistance
                        // delta. Both are drawn as icons beside the table rows.
                        ResultType r_worstPropDelayResult = CopperPostProcessing.getPropDelayResult(copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12,
                                 copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36,
                                 copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45,
                                 copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78,
                                 copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew);

                        ResultType r_worstResistancelResult = CopperPostProcessing.getPropDelayResult(copperTestResult.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12,
                                 copperTestResult.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36,
                                 copperTestResult.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45,
                                 copperTestResult.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78,
                                 copperTestResult.copper_measurement_data.mis_meas_data.DC_resistance_result.resistance_delta);

                        // prop delay
                        gfx.DrawString(string.Format("{0:0.0#}", r_worstDelay_d), nexusFont,
                            getPassFailColorFromMargin(r_worstDelay_d, copperTestResult.limit_ldi.Limit_delay), prod_distance_value_xrect);
                        

                        // The margin column shows limit minus delay, coloured by the same rule as
                        // the value. Delay 520 against limit 498 prints -22 in red.
                        gfx.DrawString(string.Format("{0:0.0#}", copperTestResult.limit_ldi.Limit_delay - r_worstDelay_d), nexusFont,
                            getPassFailColorFromMargin(r_worstDelay_d, copperTestResult.limit_ldi.Limit_delay), prod_distance_image_xrect);
                        gfx.DrawString(string.Format("{0:0.0#}", copperTestResult.limit_ldi.Limit_delay), nexusFont, brush, prod_distance_unit_xrect);

                        // A coax probe has no skew row: the resistance row moves up into the skew
                        // row's rectangles.
                        if (copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                        {
                            resistance_xrect = prop_distance_xrect;
                            resistance_value_xrect = prop_distance_value_xrect;
                            resistance_image_xrect = prop_distance_image_xrect;
                            resistance_unit_xrect = prop_distance_unit_xrect;
                        }
                        else
                        {
                            //delay_skew
                            gfx.DrawString(string.Format(GlobalStrings.TestResult_Delay_Skew + " (ns):", ""), nexusFont, brush, prop_distance_xrect);
                            // Skew value and skew margin are red when the skew exceeds its limit.
                            gfx.DrawString(string.Format("{0:0.0#}", copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew), nexusFont,
                                getPassFailColorFromMargin(copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew, copperTestResult.limit_ldi.Limit_delay_skew), prop_distance_value_xrect);
                            gfx.DrawString(string.Format("{0:0.0#}", copperTestResult.limit_ldi.Limit_delay_skew - copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew), nexusFont,
                                getPassFailColorFromMargin(copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew, copperTestResult.limit_ldi.Limit_delay_skew), prop_distance_image_xrect);
                            gfx.DrawString(string.Format("{0:0.0#}", copperTestResult.limit_ldi.Limit_delay_skew), nexusFont, brush, prop_distance_unit_xrect);
                        }


                        //resistance
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Resistance + " (Ohm): ", ""), nexusFont, brush, resistance_xrect);

                        // Resistance is rounded to one decimal with midpoints away from zero (8.25
                        // prints 8.3) and is red when above the loop resistance limit.
                        gfx.DrawString(string.Format("{0:0.0#}", System.Math.Round(copperTestResult.copper_summary.f_overall_resistance, 1, MidpointRounding.AwayFromZero)), nexusFont,
                            getPassFailColorFromMargin(copperTestResult.copper_summary.f_overall_resistance, copperTestResult.limit_ldi.Limit_loop_resistance), resistance_value_xrect);

                        // A loop resistance limit equal to 9999 prints dashes in the margin and
                        // limit columns instead of figures.
                        if (copperTestResult.limit_ldi.Limit_loop_resistance != 9999f)
                        {
                            gfx.DrawString(string.Format("{0:0.0#}", System.Math.Round((double)(copperTestResult.limit_ldi.Limit_loop_resistance - copperTestResult.copper_summary.f_overall_resistance), 1, MidpointRounding.AwayFromZero)), nexusFont,
                            getPassFailColorFromMargin(copperTestResult.copper_summary.f_overall_resistance, copperTestResult.limit_ldi.Limit_loop_resistance), resistance_image_xrect);
                            gfx.DrawString(string.Format("{0:0.0#}", copperTestResult.limit_ldi.Limit_loop_resistance), nexusFont, brush, resistance_unit_xrect);
                        }
                        else
                        {
                            gfx.DrawString(string.Format("{0}", "-"), nexusFont, brush, resistance_image_xrect);
                            gfx.DrawString(string.Format("{0}", "-"), nexusFont, brush, resistance_unit_xrect);
                        }


                        // Status icons, 10 points square, 12 points left of the table rows and 5
                        // points down.
                        XRect ncs_prop_distance_value_xrect = new XRect(limit_xrect.X - 12, limit_xrect.Y + 5, 10, 10);
                        XRect ncs_pair_skew_value_xrect = new XRect(prod_distance_xrect.X - 12, prod_distance_xrect.Y + 5, 10, 10);
                        XRect ncs_resistance_value_xrect = new XRect(prop_distance_xrect.X - 12, prop_distance_xrect.Y + 5, 10, 10);

                        gfx.DrawImage(drawingImageInfoBasedDict[r_worstPropDelayResult].bmp, ncs_prop_distance_value_xrect);

                        // A coax probe draws no skew icon and puts the resistance icon where the
                        // skew icon would be.
                        if (copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                        {
                            ncs_resistance_value_xrect = ncs_pair_skew_value_xrect;
                        }
                        else
                        {
                            // results is reused for the skew icon. The section icon was already
                            // drawn, so it is not affected.
                            results = copperTestResult.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew;
                            gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, ncs_pair_skew_value_xrect);
                        }

                        gfx.DrawImage(drawingImageInfoBasedDict[r_worstResistancelResult].bmp, ncs_resistance_value_xrect);

                        isRemoteValid = false;
                        isValidTest = false;
                    }
                    break;
                // Return loss: local and remote worst pairs, and a limit that can be drawn in two
                // segments.
                case Loss.RL:
                    {
                        PointPairList
                            plot_limit = new PointPairList(),

                            plot_pair12 = new PointPairList(),
                            plot_pair36 = new PointPairList(),
                            plot_pair45 = new PointPairList(),
                            plot_pair78 = new PointPairList();

                        PointPairList
                            remote_plot_limit = new PointPairList(),

                            remote_plot_pair12 = new PointPairList(),
                            remote_plot_pair36 = new PointPairList(),
                            remote_plot_pair45 = new PointPairList(),
                            remote_plot_pair78 = new PointPairList();

                        // Local

                        if (copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                        {
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Local.f_worst_margin_per_plot[0]);
                            worst_pair = CBL_TYPE_COAX;
                        }
                        else
                        {
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Local.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Local.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Local.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Local.f_worst_margin_per_plot[3]);
                        }

                        pairswiseRF[0] = PairwiseRF.PAIR_12;
                        pairswiseRF[1] = PairwiseRF.PAIR_36;
                        pairswiseRF[2] = PairwiseRF.PAIR_45;
                        pairswiseRF[3] = PairwiseRF.PAIR_78;

                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        if (!copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                            worst_pair = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                        // Local figures, read as in the IL branch but from the RL arrays and the
                        // return-loss limit.
                        max_point = Convert.ToDouble(Math.Round(copperTestResult.copper_measurement_data.local_meas_data.RL.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero));
                        limit = copperTestResult.updated_limit.Limits_ReturnLoss.f_pair_data_points[copperTestResult.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                        margin = Convert.ToDouble(Math.Round(copperTestResult.copper_summary.RL.Local.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero));
                        freq_point = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;

                        // Remote
                        lstWorstMarginPerPlot.Clear();

                        // The remote side is also treated as coax based on the local probe name.
                        // Its worst pair is picked from the remote margins alone, so it can differ
                        // from the local one.
                        if (copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                        {
                            worst_pair_remote = CBL_TYPE_COAX;
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Remote.f_worst_margin_per_plot[0]);
                        }
                        else
                        {
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Remote.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Remote.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Remote.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.RL.Remote.f_worst_margin_per_plot[3]);
                        }

                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        if (!copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                            worst_pair_remote = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                        // Remote figures, read from the remote measurement and the remote
                        // worst-margin indices.
                        max_point_remote = Convert.ToDouble(Math.Round(copperTestResult.copper_measurement_data.remote_meas_data.RL.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero));
                        limit_remote = copperTestResult.updated_limit.Limits_ReturnLoss.f_pair_data_points[copperTestResult.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                        margin_remote = Convert.ToDouble(Math.Round(copperTestResult.copper_summary.RL.Remote.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero));
                        freq_point_remote = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;

                        // The section icon and is3db both come from the RL result type.
                        results = copperTestResult.copper_summary.RL.testResultType;

                        gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, content_xrect);
                        is3db = Set3dbFlagToTrueIfPassOrMpas(results);

                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Return_Loss + " : "), contentFontNexus, brush, result_xrect);

                        float[] local_pairwiseRL_p12 = copperTestResult.copper_measurement_data.local_meas_data.RL.pair_wise[(int)PairwiseRF.PAIR_12].f_pair_data_points;
                        float[] local_pairwiseRL_p36 = copperTestResult.copper_measurement_data.local_meas_data.RL.pair_wise[(int)PairwiseRF.PAIR_36].f_pair_data_points;
                        float[] local_pairwiseRL_p45 = copperTestResult.copper_measurement_data.local_meas_data.RL.pair_wise[(int)PairwiseRF.PAIR_45].f_pair_data_points;
                        float[] local_pairwiseRL_p78 = copperTestResult.copper_measurement_data.local_meas_data.RL.pair_wise[(int)PairwiseRF.PAIR_78].f_pair_data_points;

                        float[] remote_pairwiseRL_p12 = copperTestResult.copper_measurement_data.remote_meas_data.RL.pair_wise[(int)PairwiseRF.PAIR_12].f_pair_data_points;
                        float[] remote_pairwiseRL_p36 = copperTestResult.copper_measurement_data.remote_meas_data.RL.pair_wise[(int)PairwiseRF.PAIR_36].f_pair_data_points;
                        float[] remote_pairwiseRL_p45 = copperTestResult.copper_measurement_data.remote_meas_data.RL.pair_wise[(int)PairwiseRF.PAIR_45].f_pair_data_points;
                        float[] remote_pairwiseRL_p78 = copperTestResult.copper_measurement_data.remote_meas_data.RL.pair_wise[(int)PairwiseRF.PAIR_78].f_pair_data_points;

                        float[] rlLimit = copperTestResult.updated_limit.Limits_ReturnLoss.f_pair_data_points;

                        if (copperTestResult.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]] % 2 == 0)
                            iStart = 0;
                        else
                            iStart = 1;

                        bool is3dbValid = false;
                        bool is4dbValid = false;

                        for (int i = iStart; i < copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += 2)
                        {
                            float freq = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001f;

                            if (copperTestResult.updated_limit.i_max_limit_freq >= freq)
                            {
                                // filter the blue / red limit only, the actual limit is updated in other places.
                                if (((int)copperTestResult.copper_summary.copper_parameters & (int)Copper_Parameters.RL_COMPLETE_3dB_Limit) > 0)
                                {
                                    // With the RL_COMPLETE_3dB_Limit bit set, the limit is split
                                    // at info_3dB_rule.IL_3dB_freqPts. Points from that index on
                                    // go to remote_plot_limit, tagged Red; earlier points go to
                                    // plot_limit, tagged Green. Without the bit, every limit point
                                    // goes to remote_plot_limit.
                                    if (i >= copperTestResult.info_3dB_rule.IL_3dB_freqPts)
                                    {
                                        // BLUE
                                        is3dbValid = true;
                                        remote_plot_limit.Add(freq, rlLimit[i], legends_1);
                                    }
                                    else
                                    {
                                        // RED
                                        is4dbValid = true;

                                        // Overwritten at each earlier point, so after the loop
                                        // these hold the highest frequency and limit value of the
                                        // plot_limit segment.
                                        max_freq_point = freq;
                                        max_val_limit = rlLimit[i];

                                        plot_limit.Add(freq, rlLimit[i], legends_4);
                                    }
                                }
                                else
                                {
                                    is3dbValid = true;
                                    remote_plot_limit.Add(freq, rlLimit[i], legends_1);
                                }

                            }

                            // Local pairs are tagged Red, Thistle, Blue and Purple; remote pairs
                            // Orange, Thistle, Blue and Purple.
                            plot_pair12.Add(freq, local_pairwiseRL_p12[i], legends_1);
                            plot_pair36.Add(freq, local_pairwiseRL_p36[i], legends_3);
                            plot_pair45.Add(freq, local_pairwiseRL_p45[i], legends_5);
                            plot_pair78.Add(freq, local_pairwiseRL_p78[i], legendsColor);

                            remote_plot_pair12.Add(freq, remote_pairwiseRL_p12[i], legends_2);
                            remote_plot_pair36.Add(freq, remote_pairwiseRL_p36[i], legends_3);
                            remote_plot_pair45.Add(freq, remote_pairwiseRL_p45[i], legends_5);
                            remote_plot_pair78.Add(freq, remote_pairwiseRL_p78[i], legendsColor);
                        }

                        // for RED

                        if (is4dbValid)
                        {
                            // When both segments exist, the last point of plot_limit is copied
                            // into remote_plot_limit, which is then sorted by X. The second
                            // segment thus starts where the first ends, for example joining 10 MHz
                            // to the points from 11.3 MHz up.
                            if (is3dbValid)
                            {
                                // add a point in order to close up the graph.
                                remote_plot_limit.Add(max_freq_point, max_val_limit, legends_1);

                                // sort to ascending order which is reorder for the 11,11.3 ,12 , and so on.
                                remote_plot_limit.Sort();
                            }
                        }

                        // Add the Objects for the graph
                        if (is4dbValid)
                        {
                            // Whichever limit segments exist go into both lists, ahead of the pair
                            // curves.
                            plotdatalist.Add(plot_limit);
                            remote_plotdatalist.Add( plot_limit);
                        }

                        if (is3dbValid)
                        {
                            plotdatalist.Add(remote_plot_limit);
                            remote_plotdatalist.Add(remote_plot_limit);
                        }

                        // Pair curves follow, each only if its pair is valid for the cable, local
                        // ones into the local list and remote ones into the remote list.
                        if (om_cable_valid.valid12)
                            plotdatalist.Add(plot_pair12);

                        if (om_cable_valid.valid36)
                            plotdatalist.Add(plot_pair36);

                        if (om_cable_valid.valid45)
                            plotdatalist.Add(plot_pair45);

                        if (om_cable_valid.valid78)
                            plotdatalist.Add(plot_pair78);

                        if (om_cable_valid.valid12)
                            remote_plotdatalist.Add(remote_plot_pair12);

                        if (om_cable_valid.valid36)
                            remote_plotdatalist.Add(remote_plot_pair36);

                        if (om_cable_valid.valid45)
                            remote_plotdatalist.Add(remote_plot_pair45);

                        if (om_cable_valid.valid78)
                            remote_plotdatalist.Add(remote_plot_pair78);

                        isValidTest = false;
                        isRemoteValid = true;
                    }
                    break;
                // Near-end crosstalk over the six pair combinations, for both the local and the
                // remote end.
                case Loss.NEXT:
                    {
                        PointPairList
                            plot_limit = new PointPairList(),

                            plot_pair1236 = new PointPairList(),
                            plot_pair1245 = new PointPairList(),
                            plot_pair1278 = new PointPairList(),
                            plot_pair3645 = new PointPairList(),
                            plot_pair3678 = new PointPairList(),
                            plot_pair4578 = new PointPairList();

                        PointPairList
                            remote_plot_limit = new PointPairList(),

                            remote_plot_pair1236 = new PointPairList(),
                            remote_plot_pair1245 = new PointPairList(),
                            remote_plot_pair1278 = new PointPairList(),
                            remote_plot_pair3645 = new PointPairList(),
                            remote_plot_pair3678 = new PointPairList(),
                            remote_plot_pair4578 = new PointPairList();
                        // local

                        lstWorstMarginPerPlot.Clear();
                        // Margins in combination order 1236, 1245, 1278, 3645, 3678, 4578,
                        // matching the order of pairsComboRF below.
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Local.f_worst_margin_per_plot[0]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Local.f_worst_margin_per_plot[1]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Local.f_worst_margin_per_plot[2]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Local.f_worst_margin_per_plot[3]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Local.f_worst_margin_per_plot[4]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Local.f_worst_margin_per_plot[5]);

                        pairsComboRF[0] = PairComboRF.PAIR_1236;
                        pairsComboRF[1] = PairComboRF.PAIR_1245;
                        pairsComboRF[2] = PairComboRF.PAIR_1278;
                        pairsComboRF[3] = PairComboRF.PAIR_3645;
                        pairsComboRF[4] = PairComboRF.PAIR_3678;
                        pairsComboRF[5] = PairComboRF.PAIR_4578;

                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        // The enum name becomes the printed pair: PAIR_1236 becomes 1236 and then
                        // 12-36.
                        worst_pair = pairsComboRF[worstPairIndex].ToString().Replace("PAIR_", "");
                        string tmp = worst_pair.Substring(0, 2);
                        tmp += "-" + worst_pair.Substring(2, 2);
                        worst_pair = tmp;

                        // Figures are read at the worst combination's worst-margin frequency and
                        // rounded as in the IL branch.
                        max_point = Math.Round(copperTestResult.copper_measurement_data.local_meas_data.NEXT.pair_combo[(int)pairsComboRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                        limit = copperTestResult.updated_limit.Limits_Next.f_pair_data_points[copperTestResult.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]];
                        margin = Math.Round(copperTestResult.copper_summary.NEXT.Local.f_worst_margin_per_plot[(int)pairsComboRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                        freq_point = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]] * 0.001f;

                        // remote
                        lstWorstMarginPerPlot.Clear();
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Remote.f_worst_margin_per_plot[0]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Remote.f_worst_margin_per_plot[1]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Remote.f_worst_margin_per_plot[2]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Remote.f_worst_margin_per_plot[3]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Remote.f_worst_margin_per_plot[4]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.NEXT.Remote.f_worst_margin_per_plot[5]);

                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        worst_pair_remote = pairsComboRF[worstPairIndex].ToString().Replace("PAIR_", "");
                        tmp = worst_pair_remote.Substring(0, 2);
                        tmp += "-" + worst_pair_remote.Substring(2, 2);
                        worst_pair_remote = tmp;

                        max_point_remote = Math.Round(copperTestResult.copper_measurement_data.remote_meas_data.NEXT.pair_combo[(int)pairsComboRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                        limit_remote = copperTestResult.updated_limit.Limits_Next.f_pair_data_points[copperTestResult.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]];
                        margin_remote = Math.Round(copperTestResult.copper_summary.NEXT.Remote.f_worst_margin_per_plot[(int)pairsComboRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                        freq_point_remote = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]] * 0.001f;

                        results = copperTestResult.copper_summary.NEXT.testResultType;

                        gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, content_xrect);
                        is3db = Set3dbFlagToTrueIfPassOrMpas(results);

                        // Need to filter red/blue based from Limit and info_3db
                        float[] local_pairwiseNEXT_p1236 = copperTestResult.copper_measurement_data.local_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_1236].f_pair_data_points;
                        float[] local_pairwiseNEXT_p1245 = copperTestResult.copper_measurement_data.local_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_1245].f_pair_data_points;
                        float[] local_pairwiseNEXT_p1278 = copperTestResult.copper_measurement_data.local_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_1278].f_pair_data_points;
                        float[] local_pairwiseNEXT_p3645 = copperTestResult.copper_measurement_data.local_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_3645].f_pair_data_points;
                        float[] local_pairwiseNEXT_p3678 = copperTestResult.copper_measurement_data.local_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_3678].f_pair_data_points;
                        float[] local_pairwiseNEXT_p4578 = copperTestResult.copper_measurement_data.local_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_4578].f_pair_data_points;

                        float[] remote_pairwiseNEXT_p1236 = copperTestResult.copper_measurement_data.remote_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_1236].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p1245 = copperTestResult.copper_measurement_data.remote_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_1245].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p1278 = copperTestResult.copper_measurement_data.remote_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_1278].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p3645 = copperTestResult.copper_measurement_data.remote_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_3645].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p3678 = copperTestResult.copper_measurement_data.remote_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_3678].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p4578 = copperTestResult.copper_measurement_data.remote_meas_data.NEXT.pair_combo[(int)PairComboRF.PAIR_4578].f_pair_data_points;

                        float[] nextLimit = copperTestResult.updated_limit.Limits_Next.f_pair_data_points;

                        gfx.DrawString(string.Format(GlobalStrings.TestResult_NEXT + " : "), contentFontNexus, brush, result_xrect);

                        if (copperTestResult.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]] % 2 == 0)
                            iStart = 0;
                        else
                            iStart = 1;

                        bool is3dbValid = false;
                        bool is4dbValid = false;

                        for (int i = iStart; i < copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += 2)
                        {
                            float freq = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001f;

                            if (copperTestResult.updated_limit.i_max_limit_freq >= freq)
                            {
                                // filter the blue / red limit only, the actual limit is updated in other places.
                                if ((int)copperTestResult.updated_limit.LimitGrade >= (int)TestLimitGrade.Limit_CAT_6A &&
                                    ((int)copperTestResult.copper_summary.copper_parameters & (int)Copper_Parameters.RL_COMPLETE_3dB_Limit) > 0)
                                {
                                    // The limit is split only when LimitGrade is at or above
                                    // Limit_CAT_6A in enum order and the RL_COMPLETE_3dB_Limit bit
                                    // is set; here the split index is IL_4dB_freqPts. Otherwise
                                    // the whole limit goes to remote_plot_limit.
                                    if (i >= copperTestResult.info_3dB_rule.IL_4dB_freqPts)
                                    {
                                        // BLUE
                                        is3dbValid = true;
                                        remote_plot_limit.Add(freq, nextLimit[i], legends_1);
                                    }
                                    else
                                    {
                                        // RED
                                        is4dbValid = true;

                                        max_freq_point = freq;
                                        max_val_limit = nextLimit[i];
                                        plot_limit.Add(freq, nextLimit[i], legends_4);
                                    }
                                }
                                else
                                {
                                    is3dbValid = true;
                                    remote_plot_limit.Add(freq, nextLimit[i], legends_1);
                                }
                            }

                            // Colours per combination: Orange, Thistle, Blue, Purple, Olive and
                            // Fuchsia, the same for both ends.
                            plot_pair1236.Add(freq, local_pairwiseNEXT_p1236[i], legends_2);
                            plot_pair1245.Add(freq, local_pairwiseNEXT_p1245[i], legends_3);
                            plot_pair1278.Add(freq, local_pairwiseNEXT_p1278[i], legends_5);
                            plot_pair3645.Add(freq, local_pairwiseNEXT_p3645[i], legendsColor);
                            plot_pair3678.Add(freq, local_pairwiseNEXT_p3678[i], legends_6);
                            plot_pair4578.Add(freq, local_pairwiseNEXT_p4578[i], legends_7);

                            remote_plot_pair1236.Add(freq, remote_pairwiseNEXT_p1236[i], legends_2);
                            remote_plot_pair1245.Add(freq, remote_pairwiseNEXT_p1245[i], legends_3);
                            remote_plot_pair1278.Add(freq, remote_pairwiseNEXT_p1278[i], legends_5);
                            remote_plot_pair3645.Add(freq, remote_pairwiseNEXT_p3645[i], legendsColor);
                            remote_plot_pair3678.Add(freq, remote_pairwiseNEXT_p3678[i], legends_6);
                            remote_plot_pair4578.Add(freq, remote_pairwiseNEXT_p4578[i], legends_7);
                        }

                        // Joins the two limit segments as in the RL branch.
                        if (is4dbValid)
                        {
                            if (is3dbValid)
                            {
                                // add a point in order to close up the graph.
                                remote_plot_limit.Add(max_freq_point, max_val_limit, legends_1);

                                // sort to ascending order which is reorder for the 11,11.3 ,12 , and so on.
                                remote_plot_limit.Sort();
                            }
                        }

                        // Add the Objects for the graph
                        if (is4dbValid)
                        {
                            plotdatalist.Add(plot_limit);
                            remote_plotdatalist.Add(plot_limit);
                        }

                        if (is3dbValid)
                        {
                            plotdatalist.Add(remote_plot_limit);
                            remote_plotdatalist.Add (remote_plot_limit);
                        }

                        if (om_cable_valid.valid1236)
                            plotdatalist.Add(plot_pair1236);

                        if (om_cable_valid.valid1245)
                            plotdatalist.Add(plot_pair1245);

                        if (om_cable_valid.valid1278)
                            plotdatalist.Add(plot_pair1278);

                        if (om_cable_valid.valid3645)
                            plotdatalist.Add(plot_pair3645);

                        if (om_cable_valid.valid3678)
                            plotdatalist.Add(plot_pair3678);

                        if (om_cable_valid.valid4578)
                            plotdatalist.Add(plot_pair4578);

                        if (om_cable_valid.valid1236)
                            remote_plotdatalist.Add(remote_plot_pair1236);

                        if (om_cable_valid.valid1245)
                            remote_plotdatalist.Add(remote_plot_pair1245);

                        if (om_cable_valid.valid1278)
                            remote_plotdatalist.Add(remote_plot_pair1278);

                        if (om_cable_valid.valid3645)
                            remote_plotdatalist.Add(remote_plot_pair3645);

                        if (om_cable_valid.valid3678)
                            remote_plotdatalist.Add(remote_plot_pair3678);

                        if (om_cable_valid.valid4578)
                            remote_plotdatalist.Add(remote_plot_pair4578);

                        isValidTest = false;
                        isRemoteValid = true;
                    }
                    break;
                // Far-end crosstalk over twelve ordered combinations, with one unsplit limit
                // curve.
                case Loss.ACRF:
                    {
                        PointPairList
                            plot_limit = new PointPairList(),

                            plot_pair1236 = new PointPairList(),
                            plot_pair1245 = new PointPairList(),
                            plot_pair1278 = new PointPairList(),

                            plot_pair3612 = new PointPairList(),
                            plot_pair3645 = new PointPairList(),
                            plot_pair3678 = new PointPairList(),

                            plot_pair4512 = new PointPairList(),
                            plot_pair4536 = new PointPairList(),
                            plot_pair4578 = new PointPairList(),

                            plot_pair7812 = new PointPairList(),
                            plot_pair7836 = new PointPairList(),
                            plot_pair7845 = new PointPairList();

                        PointPairList
                            remote_plot_pair1236 = new PointPairList(),
                            remote_plot_pair1245 = new PointPairList(),
                            remote_plot_pair1278 = new PointPairList(),

                            remote_plot_pair3612 = new PointPairList(),
                            remote_plot_pair3645 = new PointPairList(),
                            remote_plot_pair3678 = new PointPairList(),

                            remote_plot_pair4512 = new PointPairList(),
                            remote_plot_pair4536 = new PointPairList(),
                            remote_plot_pair4578 = new PointPairList(),

                            remote_plot_pair7812 = new PointPairList(),
                            remote_plot_pair7836 = new PointPairList(),
                            remote_plot_pair7845 = new PointPairList();

                        // Local
                        lstWorstMarginPerPlot.Clear();
                        // The twelve margins are gathered in the index order 7, 8, 0, 1, 9, 10, 2,
                        // 3, 11, 6, 4, 5. The position of the smallest, not its source index, then
                        // selects the entry of pairsComboACRF whose integer value reads the
                        // figures.
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[7]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[8]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[0]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[1]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[9]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[10]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[2]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[3]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[11]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[6]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[4]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[5]);

                        pairsComboACRF[0] = PairComboACRF.PAIR_ACRF_1236;
                        pairsComboACRF[1] = PairComboACRF.PAIR_ACRF_1245;
                        pairsComboACRF[2] = PairComboACRF.PAIR_ACRF_1278;
                        pairsComboACRF[3] = PairComboACRF.PAIR_ACRF_3612;
                        pairsComboACRF[4] = PairComboACRF.PAIR_ACRF_3645;
                        pairsComboACRF[5] = PairComboACRF.PAIR_ACRF_3678;
                        pairsComboACRF[6] = PairComboACRF.PAIR_ACRF_4512;
                        pairsComboACRF[7] = PairComboACRF.PAIR_ACRF_4536;
                        pairsComboACRF[8] = PairComboACRF.PAIR_ACRF_4578;
                        pairsComboACRF[9] = PairComboACRF.PAIR_ACRF_7812;
                        pairsComboACRF[10] = PairComboACRF.PAIR_ACRF_7836;
                        pairsComboACRF[11] = PairComboACRF.PAIR_ACRF_7845;

                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        // PAIR_ACRF_7812 becomes 7812 and then 78-12.
                        worst_pair = pairsComboACRF[worstPairIndex].ToString().Replace("PAIR_ACRF_", "");
                        string tmp = worst_pair.Substring(0, 2);
                        tmp += "-" + worst_pair.Substring(2, 2);
                        worst_pair = tmp;

                        // Figures are read through the chosen combination's enum value from the
                        // ACRF arrays and the ACRF limit.
                        max_point = Math.Round(copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)pairsComboACRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[(int)pairsComboACRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                        limit = copperTestResult.updated_limit.Limits_Acrf.f_pair_data_points[copperTestResult.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[(int)pairsComboACRF[worstPairIndex]]];
                        margin = Math.Round(copperTestResult.copper_summary.ACRF.Local.f_worst_margin_per_plot[(int)pairsComboACRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                        freq_point = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[(int)pairsComboACRF[worstPairIndex]]] * 0.001f;

                        // remote
                        lstWorstMarginPerPlot.Clear();
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[7]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[8]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[0]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[1]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[9]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[10]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[2]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[3]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[11]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[6]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[4]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[5]);

                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        worst_pair_remote = pairsComboACRF[worstPairIndex].ToString().Replace("PAIR_ACRF_", "");
                        tmp = worst_pair_remote.Substring(0, 2);
                        tmp += "-" + worst_pair_remote.Substring(2, 2);
                        worst_pair_remote = tmp;

                        max_point_remote = Math.Round(copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)pairsComboACRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[(int)pairsComboACRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                        limit_remote = copperTestResult.updated_limit.Limits_Acrf.f_pair_data_points[copperTestResult.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[(int)pairsComboACRF[worstPairIndex]]];
                        margin_remote = Math.Round(copperTestResult.copper_summary.ACRF.Remote.f_worst_margin_per_plot[(int)pairsComboACRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                        freq_point_remote = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[(int)pairsComboACRF[worstPairIndex]]] * 0.001f;

                        results = copperTestResult.copper_summary.ACRF.testResultType;

                        gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, content_xrect);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_ACRF + " : "), contentFontNexus, brush, result_xrect);

                        float[] local_pairwiseNEXT_p7812 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_7812].f_pair_data_points;
                        float[] local_pairwiseNEXT_p7836 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_7836].f_pair_data_points;
                        float[] local_pairwiseNEXT_p3612 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_3612].f_pair_data_points;
                        float[] local_pairwiseNEXT_p1236 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_1236].f_pair_data_points;
                        float[] local_pairwiseNEXT_p7845 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_7845].f_pair_data_points;
                        float[] local_pairwiseNEXT_p1245 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_1245].f_pair_data_points;
                        float[] local_pairwiseNEXT_p3645 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_3645].f_pair_data_points;
                        float[] local_pairwiseNEXT_p4512 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_4512].f_pair_data_points;
                        float[] local_pairwiseNEXT_p4536 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_4536].f_pair_data_points;
                        float[] local_pairwiseNEXT_p1278 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_1278].f_pair_data_points;
                        float[] local_pairwiseNEXT_p3678 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_3678].f_pair_data_points;
                        float[] local_pairwiseNEXT_p4578 = copperTestResult.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_4578].f_pair_data_points;

                        float[] remote_pairwiseNEXT_p7812 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_7812].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p7836 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_7836].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p3612 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_3612].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p1236 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_1236].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p7845 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_7845].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p1245 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_1245].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p3645 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_3645].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p4512 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_4512].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p4536 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_4536].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p1278 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_1278].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p3678 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_3678].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p4578 = copperTestResult.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)PairComboACRF.PAIR_ACRF_4578].f_pair_data_points;

                        float[] rlLimit = copperTestResult.updated_limit.Limits_Acrf.f_pair_data_points;

                        if (copperTestResult.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)pairsComboACRF[worstPairIndex]] % 2 == 0)
                            iStart = 0;
                        else
                            iStart = 1;

                        for (int i = iStart; i < copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += 2)
                        {
                            float freq = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001f;

                            // The limit is a single red curve up to i_max_limit_freq, shared by
                            // both lists.
                            if (copperTestResult.updated_limit.i_max_limit_freq >= freq)
                            {
                                plot_limit.Add(freq, rlLimit[i], legends_1);
                            }

                            // Colours in order: Orange, Coral, Brown, Thistle, DarkOrchid,
                            // DarkTurquoise, Blue, Purple twice, Olive, Fuchsia and Chocolate, the
                            // same at both ends.
                            plot_pair7812.Add(freq, local_pairwiseNEXT_p7812[i], legends_2);
                            plot_pair7836.Add(freq, local_pairwiseNEXT_p7836[i], legends_9);
                            plot_pair3612.Add(freq, local_pairwiseNEXT_p3612[i], legends_10);
                            plot_pair1236.Add(freq, local_pairwiseNEXT_p1236[i], legends_3);
                            plot_pair7845.Add(freq, local_pairwiseNEXT_p7845[i], legends_11);
                            plot_pair1245.Add(freq, local_pairwiseNEXT_p1245[i], legends_12);
                            plot_pair3645.Add(freq, local_pairwiseNEXT_p3645[i], legends_5);
                            plot_pair4512.Add(freq, local_pairwiseNEXT_p4512[i], legendsColor);
                            plot_pair4536.Add(freq, local_pairwiseNEXT_p4536[i], legendsColor);
                            plot_pair1278.Add(freq, local_pairwiseNEXT_p1278[i], legends_6);
                            plot_pair3678.Add(freq, local_pairwiseNEXT_p3678[i], legends_7);
                            plot_pair4578.Add(freq, local_pairwiseNEXT_p4578[i], legends_8);

                            remote_plot_pair7812.Add(freq, remote_pairwiseNEXT_p7812[i], legends_2);
                            remote_plot_pair7836.Add(freq, remote_pairwiseNEXT_p7836[i], legends_9);
                            remote_plot_pair3612.Add(freq, remote_pairwiseNEXT_p3612[i], legends_10);
                            remote_plot_pair1236.Add(freq, remote_pairwiseNEXT_p1236[i], legends_3);
                            remote_plot_pair7845.Add(freq, remote_pairwiseNEXT_p7845[i], legends_11);
                            remote_plot_pair1245.Add(freq, remote_pairwiseNEXT_p1245[i], legends_12);
                            remote_plot_pair3645.Add(freq, remote_pairwiseNEXT_p3645[i], legends_5);
                            remote_plot_pair4512.Add(freq, remote_pairwiseNEXT_p4512[i], legendsColor);
                            remote_plot_pair4536.Add(freq, remote_pairwiseNEXT_p4536[i], legendsColor);
                            remote_plot_pair1278.Add(freq, remote_pairwiseNEXT_p1278[i], legends_6);
                            remote_plot_pair3678.Add(freq, remote_pairwiseNEXT_p3678[i], legends_7);
                            remote_plot_pair4578.Add(freq, remote_pairwiseNEXT_p4578[i], legends_8);
                        }

                        // Local
                        plotdatalist.Add(plot_limit);

                        if (om_cable_valid.valid1236)
                            plotdatalist.Add(plot_pair7812);

                        if (om_cable_valid.valid1245)
                            plotdatalist.Add(plot_pair7836);

                        if (om_cable_valid.valid1278)
                            plotdatalist.Add(plot_pair3612);

                        if (om_cable_valid.valid1236)
                            plotdatalist.Add(plot_pair1236);

                        if (om_cable_valid.valid3645)
                            plotdatalist.Add(plot_pair7845);

                        if (om_cable_valid.valid3678)
                            plotdatalist.Add(plot_pair1245);

                        if (om_cable_valid.valid1245)
                            plotdatalist.Add(plot_pair3645);

                        if (om_cable_valid.valid3645)
                            plotdatalist.Add(plot_pair4512);

                        if (om_cable_valid.valid4578)
                            plotdatalist.Add(plot_pair4536);

                        if (om_cable_valid.valid3678)
                            plotdatalist.Add(plot_pair1278);

                        if (om_cable_valid.valid4578)
                            plotdatalist.Add(plot_pair3678);

                        if (om_cable_valid.valid1278)
                            plotdatalist.Add(plot_pair4578);

                        // REMOTE
                        remote_plotdatalist.Add(plot_limit);

                        if (om_cable_valid.valid1236)
                            remote_plotdatalist.Add(remote_plot_pair7812);

                        if (om_cable_valid.valid1245)
                            remote_plotdatalist.Add(remote_plot_pair7836);

                        if (om_cable_valid.valid1278)
                            remote_plotdatalist.Add(remote_plot_pair3612);

                        if (om_cable_valid.valid1236)
                            remote_plotdatalist.Add(remote_plot_pair1236);

                        if (om_cable_valid.valid3645)
                            remote_plotdatalist.Add(remote_plot_pair7845);

                        if (om_cable_valid.valid3678)
                            remote_plotdatalist.Add(remote_plot_pair1245);

                        if (om_cable_valid.valid1245)
                            remote_plotdatalist.Add(remote_plot_pair3645);

                        if (om_cable_valid.valid3645)
                            remote_plotdatalist.Add(remote_plot_pair4512);

                        if (om_cable_valid.valid4578)
                            remote_plotdatalist.Add(remote_plot_pair4536);

                        if (om_cable_valid.valid3678)
                            remote_plotdatalist.Add(remote_plot_pair1278);

                        if (om_cable_valid.valid4578)
                            remote_plotdatalist.Add(remote_plot_pair3678);

                        if (om_cable_valid.valid1278)
                            remote_plotdatalist.Add(remote_plot_pair4578);

                        isValidTest = false;
                        isRemoteValid = true;
                    }
                    break;
                // Same steps as NEXT, read from the ACRN arrays and Limits_AcrN.
                case Loss.ACRN:
                    {

                        PointPairList
                            plot_limit = new PointPairList(),

                            plot_pair1236 = new PointPairList(),
                            plot_pair1245 = new PointPairList(),
                            plot_pair1278 = new PointPairList(),
                            plot_pair3645 = new PointPairList(),
                            plot_pair3678 = new PointPairList(),
                            plot_pair4578 = new PointPairList();

                        PointPairList
                            remote_plot_limit = new PointPairList(),

                            remote_plot_pair1236 = new PointPairList(),
                            remote_plot_pair1245 = new PointPairList(),
                            remote_plot_pair1278 = new PointPairList(),
                            remote_plot_pair3645 = new PointPairList(),
                            remote_plot_pair3678 = new PointPairList(),
                            remote_plot_pair4578 = new PointPairList();


                        lstWorstMarginPerPlot.Clear();
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Local.f_worst_margin_per_plot[0]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Local.f_worst_margin_per_plot[1]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Local.f_worst_margin_per_plot[2]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Local.f_worst_margin_per_plot[3]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Local.f_worst_margin_per_plot[4]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Local.f_worst_margin_per_plot[5]);

                        pairsComboRF[0] = PairComboRF.PAIR_1236;
                        pairsComboRF[1] = PairComboRF.PAIR_1245;
                        pairsComboRF[2] = PairComboRF.PAIR_1278;
                        pairsComboRF[3] = PairComboRF.PAIR_3645;
                        pairsComboRF[4] = PairComboRF.PAIR_3678;
                        pairsComboRF[5] = PairComboRF.PAIR_4578;

                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        worst_pair = pairsComboRF[worstPairIndex].ToString().Replace("PAIR_", "");
                        string tmp = worst_pair.Substring(0, 2);
                        tmp += "-" + worst_pair.Substring(2, 2);
                        worst_pair = tmp;

                        max_point = Math.Round(copperTestResult.copper_measurement_data.local_meas_data.ACRN.pair_combo[(int)pairsComboRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                        limit = copperTestResult.updated_limit.Limits_AcrN.f_pair_data_points[copperTestResult.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]];
                        margin = Math.Round(copperTestResult.copper_summary.ACRN.Local.f_worst_margin_per_plot[(int)pairsComboRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                        freq_point = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]] * 0.001f;

                        // remote
                        lstWorstMarginPerPlot.Clear();
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Remote.f_worst_margin_per_plot[0]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Remote.f_worst_margin_per_plot[1]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Remote.f_worst_margin_per_plot[2]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Remote.f_worst_margin_per_plot[3]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Remote.f_worst_margin_per_plot[4]);
                        lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.ACRN.Remote.f_worst_margin_per_plot[5]);

                        worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);

                        worst_pair_remote = pairsComboRF[worstPairIndex].ToString().Replace("PAIR_", "");
                        tmp = worst_pair_remote.Substring(0, 2);
                        tmp += "-" + worst_pair_remote.Substring(2, 2);
                        worst_pair_remote = tmp;

                        max_point_remote = Math.Round(copperTestResult.copper_measurement_data.remote_meas_data.ACRN.pair_combo[(int)pairsComboRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                        limit_remote = copperTestResult.updated_limit.Limits_AcrN.f_pair_data_points[copperTestResult.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]];
                        margin_remote = Math.Round(copperTestResult.copper_summary.ACRN.Remote.f_worst_margin_per_plot[(int)pairsComboRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                        freq_point_remote = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]]] * 0.001f;

                        results = copperTestResult.copper_summary.ACRN.testResultType;

                        gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, content_xrect);
                        is3db = Set3dbFlagToTrueIfPassOrMpas(results);

                        gfx.DrawString(string.Format(GlobalStrings.TestResult_ACRN + " : "), contentFontNexus, brush, result_xrect);

                        float[] local_pairwiseNEXT_p1236 = copperTestResult.copper_measurement_data.local_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_1236].f_pair_data_points;
                        float[] local_pairwiseNEXT_p1245 = copperTestResult.copper_measurement_data.local_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_1245].f_pair_data_points;
                        float[] local_pairwiseNEXT_p1278 = copperTestResult.copper_measurement_data.local_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_1278].f_pair_data_points;
                        float[] local_pairwiseNEXT_p3645 = copperTestResult.copper_measurement_data.local_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_3645].f_pair_data_points;
                        float[] local_pairwiseNEXT_p3678 = copperTestResult.copper_measurement_data.local_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_3678].f_pair_data_points;
                        float[] local_pairwiseNEXT_p4578 = copperTestResult.copper_measurement_data.local_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_4578].f_pair_data_points;

                        float[] remote_pairwiseNEXT_p1236 = copperTestResult.copper_measurement_data.remote_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_1236].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p1245 = copperTestResult.copper_measurement_data.remote_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_1245].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p1278 = copperTestResult.copper_measurement_data.remote_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_1278].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p3645 = copperTestResult.copper_measurement_data.remote_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_3645].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p3678 = copperTestResult.copper_measurement_data.remote_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_3678].f_pair_data_points;
                        float[] remote_pairwiseNEXT_p4578 = copperTestResult.copper_measurement_data.remote_meas_data.ACRN.pair_combo[(int)PairComboRF.PAIR_4578].f_pair_data_points;

                        float[] rlLimit = copperTestResult.updated_limit.Limits_AcrN.f_pair_data_points;

                        if (copperTestResult.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)pairsComboRF[worstPairIndex]] % 2 == 0)
                            iStart = 0;
                        else
                            iStart = 1;

                        bool is3dbValid = false;
                        bool is4dbValid = false;

                        for (int i = iStart; i < copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += 2)
                        {
                            float freq = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001f;

                            if (copperTestResult.updated_limit.i_max_limit_freq >= freq)
                            {
                                // filter the blue / red limit only, the actual limit is updated in other places.
                                if ((int)copperTestResult.updated_limit.LimitGrade >= (int)TestLimitGrade.Limit_CAT_6A &&
                                    ((int)copperTestResult.copper_summary.copper_parameters & (int)Copper_Parameters.RL_COMPLETE_3dB_Limit) > 0)
                                {

                                    // Split at IL_4dB_freqPts under the same grade and bit test as
                                    // NEXT.
                                    if (i >= copperTestResult.info_3dB_rule.IL_4dB_freqPts)
                                    {
                                        // BLUE
                                        is3dbValid = true;
                                        remote_plot_limit.Add(freq, rlLimit[i], legends_1);
                                    }
                                    else
                                    {
                                        // RED
                                        is4dbValid = true;

                                        max_freq_point = freq;
                                        max_val_limit = rlLimit[i];

                                        plot_limit.Add(freq, rlLimit[i], legends_4);
                                    }
                                }
                                else
                                {
                                    is3dbValid = true;
                                    remote_plot_limit.Add(freq, rlLimit[i], legends_1);
                                }

                            }

                            plot_pair1236.Add(freq, local_pairwiseNEXT_p1236[i], legends_2);
                            plot_pair1245.Add(freq, local_pairwiseNEXT_p1245[i], legends_3);
                            plot_pair1278.Add(freq, local_pairwiseNEXT_p1278[i], legends_5);
                            plot_pair3645.Add(freq, local_pairwiseNEXT_p3645[i], legendsColor);
                            plot_pair3678.Add(freq, local_pairwiseNEXT_p3678[i], legends_6);
                            plot_pair4578.Add(freq, local_pairwiseNEXT_p4578[i], legends_7);

                            remote_plot_pair1236.Add(freq, remote_pairwiseNEXT_p1236[i], legends_2);
                            remote_plot_pair1245.Add(freq, remote_pairwiseNEXT_p1245[i], legends_3);
                            remote_plot_pair1278.Add(freq, remote_pairwiseNEXT_p1278[i], legends_5);
                            remote_plot_pair3645.Add(freq, remote_pairwiseNEXT_p3645[i], legendsColor);
                            remote_plot_pair3678.Add(freq, remote_pairwiseNEXT_p3678[i], legends_6);
                            remote_plot_pair4578.Add(freq, remote_pairwiseNEXT_p4578[i], legends_7);
                        }

                        // for RED

                        if (is4dbValid)
                        {
                            if (is3dbValid)
                            {
                                // add a point in order to close up the graph.
                                remote_plot_limit.Add(max_freq_point, max_val_limit, legends_1);

                                // sort to ascending order which is reorder for the 11,11.3 ,12 , and so on.
                                remote_plot_limit.Sort();
                            }
                        }

                        // Add the Objects for the graph
                        if (is4dbValid)
                        {
                            plotdatalist.Add(plot_limit);
                            remote_plotdatalist.Add(plot_limit);
                        }

                        if (is3dbValid)
                        {
                            plotdatalist.Add(remote_plot_limit);
                            remote_plotdatalist.Add(remote_plot_limit);
                        }

                        if (om_cable_valid.valid1236)
                            plotdatalist.Add(plot_pair1236);

                        if (om_cable_valid.valid1245)
                            plotdatalist.Add(plot_pair1245);

                        if (om_cable_valid.valid1278)
                            plotdatalist.Add(plot_pair1278);

                        if (om_cable_valid.valid3645)
                            plotdatalist.Add(plot_pair3645);

                        if (om_cable_valid.valid3678)
                            plotdatalist.Add(plot_pair3678);

                        if (om_cable_valid.valid4578)
                            plotdatalist.Add(plot_pair4578);

                        if (om_cable_valid.valid1236)
                            remote_plotdatalist.Add(remote_plot_pair1236);

                        if (om_cable_valid.valid1245)
                            remote_plotdatalist.Add(remote_plot_pair1245);

                        if (om_cable_valid.valid1278)
                            remote_plotdatalist.Add(remote_plot_pair1278);

                        if (om_cable_valid.valid3645)
                            remote_plotdatalist.Add(remote_plot_pair3645);

                        if (om_cable_valid.valid3678)
                            remote_plotdatalist.Add(remote_plot_pair3678);

                        if (om_cable_valid.valid4578)
                            remote_plotdatalist.Add(remote_plot_pair4578);

                        isRemoteValid = true;
                        isValidTest = false;
                    }
                    break;
                // Power-sum table only, with no chart: up to three sections (PSNEXT, PSACRF and
                // PSACRN), each with local and remote figures. A section is drawn only when its
                // bit is set in copper_parameters, and each takes the next free slot to the right.
                case Loss.PSVALUE:
                    {
                        isValidTest = true;
                        isRemoteValid = false;

                        bool isPSNextValid = false;
                        bool isPSAcrfValid = false;

                        // PSNEXT
                        worst_pair_xrect = new XRect(result_xrect.X - 5, result_xrect.Y + 15 + 12, 250, 0);
                        // The label rows start 27 points below the caption anchor, at y + 37
                        // against y + 32 in the chart layout.
                        min_value_xrect = new XRect(worst_pair_xrect.X, worst_pair_xrect.Y + worst_pair_xrect.Height + 12, 250, 0);
                        max_value_xrect = new XRect(min_value_xrect.X, min_value_xrect.Y + min_value_xrect.Height + 12, 250, 0);
                        margin_xrect = new XRect(max_value_xrect.X, max_value_xrect.Y + max_value_xrect.Height + 12, 250, 0);
                        freq_xrect = new XRect(margin_xrect.X, margin_xrect.Y + margin_xrect.Height + 12, 250, 0);

                        // Row captions are drawn once, at the left, for all sections. The extra
                        // argument matters only if a caption holds a {0}.
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Worst_Pair + " : ", worst_pair), nexusFont, brush, worst_pair_xrect);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Value + "  (dB) : ", max_point), nexusFont, brush, min_value_xrect);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Limit + "  (dB) : ", limit), nexusFont, brush, max_value_xrect);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Margin + "  (dB) : ", margin), nexusFont, brush, margin_xrect);
                        gfx.DrawString(string.Format(GlobalStrings.TestResult_Frequency + "  (MHz) : ", freq_point), nexusFont, brush, freq_xrect);

                        //local
                        if (((int)copperTestResult.copper_summary.copper_parameters & (int)Copper_Parameters.PS_NEXT_Valid) > 0)
                        {
                            // Recorded so that PSACRF and PSACRN know the first slot is taken.
                            isPSNextValid = true;

                            results = copperTestResult.copper_summary.PSNEXT.testResultType;

                            // PSNEXT takes the first slot: icon 95 points right of x, caption at x
                            // + 105, Local and Remote headers at x + 90 and x + 130.
                            gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, new XRect(content_xrect.X + 95, content_xrect.Y, 10, 10));
                            is3db = Set3dbFlagToTrueIfPassOrMpas(results);

                            gfx.DrawString(string.Format(GlobalStrings.TestResult_PSNEXT + " : "), contentFontNexus, brush, result_xrect.X + 90, result_xrect.Y);
                            gfx.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), nexusFont, brush, result_xrect.X + 75, result_xrect.Y + 12);
                            gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), nexusFont, brush, result_xrect.X + 115, result_xrect.Y + 12);

                            // Local
                            lstWorstMarginPerPlot.Clear();
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[3]);

                            pairswiseRF[0] = PairwiseRF.PAIR_12;
                            pairswiseRF[1] = PairwiseRF.PAIR_36;
                            pairswiseRF[2] = PairwiseRF.PAIR_45;
                            pairswiseRF[3] = PairwiseRF.PAIR_78;

                            worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);
                            worst_pair = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                            max_point = Math.Round(copperTestResult.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                            limit = copperTestResult.updated_limit.Limits_PsNext.f_pair_data_points[copperTestResult.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                            margin = Math.Round(copperTestResult.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                            freq_point = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;

                            // Local values 80 points right of the labels; the remote values below
                            // go 120 right.
                            worst_pair_xrect_value = new XRect(worst_pair_xrect.X + 80, worst_pair_xrect.Y, 250, 0);
                            min_value_xrect_value = new XRect(min_value_xrect.X + 80, min_value_xrect.Y, 250, 0);
                            max_value_Xrect_value = new XRect(max_value_xrect.X + 80, max_value_xrect.Y, 250, 0);
                            margin_xrect_value = new XRect(margin_xrect.X + 80, margin_xrect.Y, 250, 0);
                            freq_xrect_value = new XRect(freq_xrect.X + 80, freq_xrect.Y, 250, 0);

                            // The 0.0 format does not apply to a string, so the pair name prints
                            // as is.
                            gfx.DrawString(string.Format("{0:0.0}", worst_pair), nexusFont, brush, worst_pair_xrect_value);
                            gfx.DrawString(string.Format("{0:0.0}", max_point), nexusFont, brush, min_value_xrect_value);
                            gfx.DrawString(string.Format("{0:0.0}", limit), nexusFont, brush, max_value_Xrect_value);
                            // With a PASS or MPAS result the margin is black; otherwise it is red
                            // when negative.
                            if (is3db)
                                gfx.DrawString(string.Format("{0:0.0}", margin), nexusFont, brush, margin_xrect_value);
                            else
                                gfx.DrawString(string.Format("{0:0.0}", margin), nexusFont, getPassFailColorFromMargin(margin), margin_xrect_value);
                            gfx.DrawString(string.Format("{0:0.00#}", freq_point), nexusFont, brush, freq_xrect_value);

                            // Remote
                            lstWorstMarginPerPlot.Clear();
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[3]);

                            worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);
                            worst_pair_remote = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                            max_point_remote = Math.Round(copperTestResult.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                            limit_remote = copperTestResult.updated_limit.Limits_PsNext.f_pair_data_points[copperTestResult.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                            margin_remote = Math.Round(copperTestResult.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                            freq_point_remote = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;

                            worst_pair_xrect_value_others = new XRect(worst_pair_xrect.X + 120, worst_pair_xrect.Y, 250, 0);
                            min_value_xrect_value_others = new XRect(min_value_xrect.X + 120, min_value_xrect.Y, 250, 0);
                            max_value_Xrect_value_others = new XRect(max_value_xrect.X + 120, max_value_xrect.Y, 250, 0);
                            margin_xrect_value_others = new XRect(margin_xrect.X + 120, margin_xrect.Y, 250, 0);
                            freq_xrect_value_others = new XRect(freq_xrect.X + 120, freq_xrect.Y, 250, 0);

                            gfx.DrawString(string.Format("{0:0.0}", worst_pair_remote), nexusFont, brush, worst_pair_xrect_value_others);
                            gfx.DrawString(string.Format("{0:0.0}", max_point_remote), nexusFont, brush, min_value_xrect_value_others);
                            gfx.DrawString(string.Format("{0:0.0}", limit_remote), nexusFont, brush, max_value_Xrect_value_others);

                            if (is3db)
                                gfx.DrawString(string.Format("{0:0.0}", margin_remote), nexusFont, brush, margin_xrect_value_others);
                            else
                                gfx.DrawString(string.Format("{0:0.0}", margin_remote), nexusFont, getPassFailColorFromMargin(margin_remote), margin_xrect_value_others);
                            gfx.DrawString(string.Format("{0:0.00#}", freq_point_remote), nexusFont, brush, freq_xrect_value_others);
                        }

                        // PSACRF

                        if (((int)copperTestResult.copper_summary.copper_parameters & (int)Copper_Parameters.PS_ACRF_Valid) > 0)
                        {
                            // PSACRF is read whenever its bit is set. Its slot depends on whether
                            // PSNEXT was drawn.
                            lstWorstMarginPerPlot.Clear();
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRF.Local.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRF.Local.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRF.Local.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRF.Local.f_worst_margin_per_plot[3]);

                            pairswiseRF[0] = PairwiseRF.PAIR_12;
                            pairswiseRF[1] = PairwiseRF.PAIR_36;
                            pairswiseRF[2] = PairwiseRF.PAIR_45;
                            pairswiseRF[3] = PairwiseRF.PAIR_78;

                            worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);
                            worst_pair = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                            max_point = Math.Round(copperTestResult.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                            limit = copperTestResult.updated_limit.Limits_PsAcrf.f_pair_data_points[copperTestResult.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                            margin = Math.Round(copperTestResult.copper_summary.PSACRF.Local.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                            freq_point = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;

                            XRect psacrf_value_xrect, psacrf_limit_xrect, psacrf_delta_value_xrect, psacrf_margin_value_xrect, psacrf_frequency_value_xrect;

                            // After PSNEXT, it takes the second slot: icon at x + 245 and local
                            // values 230 points right of the labels, remote 50 further. Drawn
                            // alone, it takes the first slot at the PSNEXT positions.
                            if (isPSNextValid)
                            {
                                results = copperTestResult.copper_summary.PSACRF.testResultType;

                                gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, new XRect(content_xrect.X + 245, content_xrect.Y, 10, 10));
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_PSACRF + " : "), contentFontNexus, brush, result_xrect.X + 240, result_xrect.Y);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), nexusFont, brush, result_xrect.X + 225, result_xrect.Y + 12);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), nexusFont, brush, result_xrect.X + 275, result_xrect.Y + 12);

                                psacrf_value_xrect = new XRect(worst_pair_xrect_value_others.X + 110, worst_pair_xrect_value_others.Y, 250, 0);
                                psacrf_limit_xrect = new XRect(min_value_xrect_value_others.X + 110, min_value_xrect_value_others.Y, 250, 0);
                                psacrf_delta_value_xrect = new XRect(max_value_Xrect_value_others.X + 110, max_value_Xrect_value_others.Y, 250, 0);
                                psacrf_margin_value_xrect = new XRect(margin_xrect_value_others.X + 110, margin_xrect_value_others.Y, 250, 0);
                                psacrf_frequency_value_xrect = new XRect(freq_xrect_value_others.X + 110, freq_xrect_value_others.Y, 250, 0);
                            }
                            else
                            {
                                results = copperTestResult.copper_summary.PSACRF.testResultType;

                                gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, new XRect(content_xrect.X + 95, content_xrect.Y, 10, 10));
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_PSACRF + " : "), contentFontNexus, brush, result_xrect.X + 90, result_xrect.Y);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), nexusFont, brush, result_xrect.X + 75, result_xrect.Y + 12);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), nexusFont, brush, result_xrect.X + 115, result_xrect.Y + 12);

                                psacrf_value_xrect = new XRect(worst_pair_xrect.X + 80, worst_pair_xrect.Y, 250, 0);
                                psacrf_limit_xrect = new XRect(min_value_xrect.X + 80, min_value_xrect.Y, 250, 0);
                                psacrf_delta_value_xrect = new XRect(max_value_xrect.X + 80, max_value_xrect.Y, 250, 0);
                                psacrf_margin_value_xrect = new XRect(margin_xrect.X + 80, margin_xrect.Y, 250, 0);
                                psacrf_frequency_value_xrect = new XRect(freq_xrect.X + 80, freq_xrect.Y, 250, 0);
                            }

                            // Recorded for PSACRN's choice of slot.
                            isPSAcrfValid = true;

                            gfx.DrawString(string.Format("{0:0.0}", worst_pair), nexusFont, brush, psacrf_value_xrect);
                            gfx.DrawString(string.Format("{0:0.0}", max_point), nexusFont, brush, psacrf_limit_xrect);
                            gfx.DrawString(string.Format("{0:0.0}", limit), nexusFont, brush, psacrf_delta_value_xrect);
                            gfx.DrawString(string.Format("{0:0.0}", margin), nexusFont, getPassFailColorFromMargin(margin), psacrf_margin_value_xrect);
                            gfx.DrawString(string.Format("{0:0.00#}", freq_point), nexusFont, brush, psacrf_frequency_value_xrect);

                            // Remote
                            lstWorstMarginPerPlot.Clear();
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[3]);

                            worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);
                            worst_pair_remote = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                            max_point_remote = Math.Round(copperTestResult.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                            limit_remote = copperTestResult.updated_limit.Limits_PsAcrf.f_pair_data_points[copperTestResult.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                            margin_remote = Math.Round(copperTestResult.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                            freq_point_remote = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;

                            // PSACRF remote values go 50 points right of its local values. PSACRN
                            // positions its third slot from these.
                            worst_pair_xrect_value_others_generic = new XRect(psacrf_value_xrect.X + 50, worst_pair_xrect.Y, 250, 0);
                            min_value_xrect_value_others_generic = new XRect(psacrf_limit_xrect.X + 50, min_value_xrect.Y, 250, 0);
                            max_value_Xrect_value_others_generic = new XRect(psacrf_delta_value_xrect.X + 50, max_value_xrect.Y, 250, 0);
                            margin_xrect_value_others_generic = new XRect(psacrf_margin_value_xrect.X + 50, margin_xrect.Y, 250, 0);
                            freq_xrect_value_others_generic = new XRect(psacrf_frequency_value_xrect.X + 50, freq_xrect.Y, 250, 0);

                            gfx.DrawString(string.Format("{0:0.0}", worst_pair_remote), nexusFont, brush, worst_pair_xrect_value_others_generic);
                            gfx.DrawString(string.Format("{0:0.0}", max_point_remote), nexusFont, brush, min_value_xrect_value_others_generic);
                            gfx.DrawString(string.Format("{0:0.0}", limit_remote), nexusFont, brush, max_value_Xrect_value_others_generic);
                            gfx.DrawString(string.Format("{0:0.0}", margin_remote), nexusFont, getPassFailColorFromMargin(margin_remote), margin_xrect_value_others_generic);
                            gfx.DrawString(string.Format("{0:0.00#}", freq_point_remote), nexusFont, brush, freq_xrect_value_others_generic);
                        }

                        // PSACRN
                        if (((int)copperTestResult.copper_summary.copper_parameters & (int)Copper_Parameters.PS_ACRN_Valid) > 0)
                        {

                            lstWorstMarginPerPlot.Clear();

                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRN.Local.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRN.Local.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRN.Local.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRN.Local.f_worst_margin_per_plot[3]);

                            pairswiseRF[0] = PairwiseRF.PAIR_12;
                            pairswiseRF[1] = PairwiseRF.PAIR_36;
                            pairswiseRF[2] = PairwiseRF.PAIR_45;
                            pairswiseRF[3] = PairwiseRF.PAIR_78;

                            worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);
                            worst_pair = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                            max_point = Math.Round(copperTestResult.copper_measurement_data.local_meas_data.PSACRN.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                            limit = copperTestResult.updated_limit.Limits_PsAcrN.f_pair_data_points[copperTestResult.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                            margin = Math.Round(copperTestResult.copper_summary.PSACRN.Local.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                            freq_point = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;

                            XRect psacrn_value_xrect, psacrn_limit_xrect, psacrn_delta_value_xrect, psacrn_margin_value_xrect, psacrn_frequency_value_xrect;

                            // PSACRN takes the third slot when both earlier sections were drawn,
                            // with values 100 points right of the PSACRF remote column. It takes
                            // the second slot after only PSNEXT or only PSACRF, and the first slot
                            // when it is alone.
                            if (isPSNextValid && isPSAcrfValid != false)
                            {
                                results = copperTestResult.copper_summary.PSACRN.testResultType;

                                // Third slot: icon at x + 395 and caption at x + 405.
                                gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, new XRect(content_xrect.X + 395, content_xrect.Y, 10, 10));
                                is3db = Set3dbFlagToTrueIfPassOrMpas(results);

                                gfx.DrawString(string.Format(GlobalStrings.TestResult_PSACRN + " : "), contentFontNexus, brush, result_xrect.X + 390, result_xrect.Y);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), nexusFont, brush, result_xrect.X + 375, result_xrect.Y + 12);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), nexusFont, brush, result_xrect.X + 425, result_xrect.Y + 12);

                                psacrn_value_xrect = new XRect(worst_pair_xrect_value_others_generic.X + 100, worst_pair_xrect.Y, 250, 0);
                                psacrn_limit_xrect = new XRect(min_value_xrect_value_others_generic.X + 100, min_value_xrect.Y, 250, 0);
                                psacrn_delta_value_xrect = new XRect(max_value_Xrect_value_others_generic.X + 100, max_value_xrect.Y, 250, 0);
                                psacrn_margin_value_xrect = new XRect(margin_xrect_value_others_generic.X + 100, margin_xrect.Y, 250, 0);
                                psacrn_frequency_value_xrect = new XRect(freq_xrect_value_others_generic.X + 100, freq_xrect.Y, 250, 0);

                            }
                            else if (isPSNextValid && isPSAcrfValid == false)
                            {
                                results = copperTestResult.copper_summary.PSACRN.testResultType;

                                gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, new XRect(content_xrect.X + 245, content_xrect.Y, 10, 10));
                                is3db = Set3dbFlagToTrueIfPassOrMpas(results);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_PSACRN + " : "), contentFontNexus, brush, result_xrect.X + 240, result_xrect.Y);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), nexusFont, brush, result_xrect.X + 225, result_xrect.Y + 12);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), nexusFont, brush, result_xrect.X + 275, result_xrect.Y + 12);

                                psacrn_value_xrect = new XRect(worst_pair_xrect_value_others.X + 110, worst_pair_xrect_value_others.Y, 250, 0);
                                psacrn_limit_xrect = new XRect(min_value_xrect_value_others.X + 110, min_value_xrect_value_others.Y, 250, 0);
                                psacrn_delta_value_xrect = new XRect(max_value_Xrect_value_others.X + 110, max_value_Xrect_value_others.Y, 250, 0);
                                psacrn_margin_value_xrect = new XRect(margin_xrect_value_others.X + 110, margin_xrect_value_others.Y, 250, 0);
                                psacrn_frequency_value_xrect = new XRect(freq_xrect_value_others.X + 110, freq_xrect_value_others.Y, 250, 0);

                            }
                            else if (isPSNextValid == false && isPSAcrfValid != false)
                            {
                                results = copperTestResult.copper_summary.PSACRN.testResultType;

                                gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, new XRect(content_xrect.X + 245, content_xrect.Y, 10, 10));
                                is3db = Set3dbFlagToTrueIfPassOrMpas(results);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_PSACRN + " : "), contentFontNexus, brush, result_xrect.X + 240, result_xrect.Y);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), nexusFont, brush, result_xrect.X + 225, result_xrect.Y + 12);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), nexusFont, brush, result_xrect.X + 275, result_xrect.Y + 12);

                                // When PSNEXT was not drawn, the remote-column rectangles still
                                // hold the positions set at the top of the method, measured from
                                // the chart layout's rows. This branch builds on them and adds 10
                                // points down.
                                psacrn_value_xrect = new XRect(worst_pair_xrect_value_others.X + 110, worst_pair_xrect_value_others.Y + 10, 250, 0);
                                psacrn_limit_xrect = new XRect(min_value_xrect_value_others.X + 110, min_value_xrect_value_others.Y + 10, 250, 0);
                                psacrn_delta_value_xrect = new XRect(max_value_Xrect_value_others.X + 110, max_value_Xrect_value_others.Y + 10, 250, 0);
                                psacrn_margin_value_xrect = new XRect(margin_xrect_value_others.X + 110, margin_xrect_value_others.Y + 10, 250, 0);
                                psacrn_frequency_value_xrect = new XRect(freq_xrect_value_others.X + 110, freq_xrect_value_others.Y + 10, 250, 0);

                            }
                            else
                            {
                                results = copperTestResult.copper_summary.PSACRN.testResultType;
                                gfx.DrawImage(drawingImageInfoBasedDict[results].bmp, new XRect(content_xrect.X + 95, content_xrect.Y, 10, 10));
                                is3db = Set3dbFlagToTrueIfPassOrMpas(results);

                                gfx.DrawString(string.Format(GlobalStrings.TestResult_PSACRN + " : "), contentFontNexus, brush, result_xrect.X + 90, result_xrect.Y);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), nexusFont, brush, result_xrect.X + 75, result_xrect.Y + 12);
                                gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), nexusFont, brush, result_xrect.X + 115, result_xrect.Y + 12);

                                psacrn_value_xrect = new XRect(worst_pair_xrect.X + 80, worst_pair_xrect.Y, 250, 0);
                                psacrn_limit_xrect = new XRect(min_value_xrect.X + 80, min_value_xrect.Y, 250, 0);
                                psacrn_delta_value_xrect = new XRect(max_value_xrect.X + 80, max_value_xrect.Y, 250, 0);
                                psacrn_margin_value_xrect = new XRect(margin_xrect.X + 80, margin_xrect.Y, 250, 0);
                                psacrn_frequency_value_xrect = new XRect(freq_xrect.X + 80, freq_xrect.Y, 250, 0);
                            }

                            gfx.DrawString(string.Format("{0:0.0}", worst_pair), nexusFont, brush, psacrn_value_xrect);
                            gfx.DrawString(string.Format("{0:F1}", max_point), nexusFont, brush, psacrn_limit_xrect);
                            gfx.DrawString(string.Format("{0:0.0}", limit), nexusFont, brush, psacrn_delta_value_xrect);

                            if (is3db)
                                gfx.DrawString(string.Format("{0:0.0}", margin), nexusFont, brush, psacrn_margin_value_xrect);
                            else
                                gfx.DrawString(string.Format("{0:0.0}", margin), nexusFont, getPassFailColorFromMargin(margin), psacrn_margin_value_xrect);
                            gfx.DrawString(string.Format("{0:0.00#}", freq_point), nexusFont, brush, psacrn_frequency_value_xrect);

                            // Remote
                            lstWorstMarginPerPlot.Clear();
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[0]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[1]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[2]);
                            lstWorstMarginPerPlot.Add(copperTestResult.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[3]);

                            worstPairIndex = FindMinWorstpair(lstWorstMarginPerPlot);
                            worst_pair_remote = pairswiseRF[worstPairIndex].ToString().Replace("PAIR_", "");

                            max_point_remote = Math.Round(copperTestResult.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[(int)pairswiseRF[worstPairIndex]].f_pair_data_points[copperTestResult.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]], 2, MidpointRounding.AwayFromZero);
                            limit_remote = copperTestResult.updated_limit.Limits_PsAcrN.f_pair_data_points[copperTestResult.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]];
                            margin_remote = Math.Round(copperTestResult.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[(int)pairswiseRF[worstPairIndex]], 2, MidpointRounding.AwayFromZero);
                            freq_point_remote = copperTestResult.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copperTestResult.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[(int)pairswiseRF[worstPairIndex]]] * 0.001f;

                            // Remote values 50 points right of the PSACRN local values, on the
                            // shared label rows.
                            XRect psacrn_value_remote_xrect = new XRect(psacrn_value_xrect.X + 50, worst_pair_xrect.Y, 250, 0);
                            XRect psacrn_limit_remote_xrect = new XRect(psacrn_limit_xrect.X + 50, min_value_xrect.Y, 250, 0);
                            XRect psacrn_delta_value_remote_xrect = new XRect(psacrn_delta_value_xrect.X + 50, max_value_xrect.Y, 250, 0);
                            XRect psacrn_margin_value_remote_xrect = new XRect(psacrn_margin_value_xrect.X + 50, margin_xrect.Y, 250, 0);
                            XRect psacrn_frequency_value_remote_xrect = new XRect(psacrn_frequency_value_xrect.X + 50, freq_xrect.Y, 250, 0);

                            gfx.DrawString(string.Format("{0:0.0}", worst_pair_remote), nexusFont, brush, psacrn_value_remote_xrect);
                            gfx.DrawString(string.Format("{0:0.0}", max_point_remote), nexusFont, brush, psacrn_limit_remote_xrect);
                            gfx.DrawString(string.Format("{0:0.0}", limit_remote), nexusFont, brush, psacrn_delta_value_remote_xrect);

                            if (is3db)
                                gfx.DrawString(string.Format("{0:0.0}", margin_remote), nexusFont, brush, psacrn_margin_value_remote_xrect);
                            else
                                gfx.DrawString(string.Format("{0:0.0}", margin_remote), nexusFont, getPassFailColorFromMargin(margin_remote), psacrn_margin_value_remote_xrect);

                            gfx.DrawString(string.Format("{0:0.00#}", freq_point_remote), nexusFont, brush, psacrn_frequency_value_remote_xrect);
                        }

                        // Closing rule of the PSVALUE section. The other branches draw theirs in
                        // the common block below.
                        gfx.DrawLine(pen, xRect20_row2, xRect20_row3);
                    }
                    break;
            }

            // Common block for every branch except PSVALUE: Local header, five captions, the local
            // figures and the local chart, plus the remote column and chart when isRemoteValid is
            // set.
            if (isValidTest == false)
            {
                //Local
                gfx.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), nexusFont, brush, local_label_xrect);

                // The extra argument is used only if the localized caption contains a {0}
                // placeholder; otherwise the captions print as they are.
                gfx.DrawString(string.Format(GlobalStrings.TestResult_Worst_Pair + " : ", worst_pair), nexusFont, brush, worst_pair_xrect);
                gfx.DrawString(string.Format(GlobalStrings.TestResult_Value + "  (dB) : ", max_point), nexusFont, brush, min_value_xrect);
                gfx.DrawString(string.Format(GlobalStrings.TestResult_Limit + "  (dB) : ", limit), nexusFont, brush, max_value_xrect);
                gfx.DrawString(string.Format(GlobalStrings.TestResult_Margin + "  (dB) : ", margin), nexusFont, brush, margin_xrect);
                gfx.DrawString(string.Format(GlobalStrings.TestResult_Frequency + "  (MHz) : ", freq_point), nexusFont, brush, freq_xrect);

                // Figures get one decimal and the frequency two or three: 31.25 MHz prints 31.25
                // and 100 MHz prints 100.00. The worst pair string ignores the numeric format.
                gfx.DrawString(string.Format("{0:0.0}", worst_pair), nexusFont, brush, worst_pair_xrect_value);
                gfx.DrawString(string.Format("{0:0.0}", max_point), nexusFont, brush, min_value_xrect_value);
                gfx.DrawString(string.Format("{0:0.0}", limit), nexusFont, brush, max_value_Xrect_value);

                if (is3db)
                    gfx.DrawString(string.Format("{0:0.0}", margin), nexusFont, brush, margin_xrect_value);
                else
                    gfx.DrawString(string.Format("{0:0.0}", margin), nexusFont, getPassFailColorFromMargin(margin), margin_xrect_value);

                gfx.DrawString(string.Format("{0:0.00#}", freq_point), nexusFont, brush, freq_xrect_value);

                // Graph Local
                XRect graph_xrect_local = new XRect(worst_pair_xrect_value.X + 90 + 20, y_pos + 15, 190, height - 10);

                // The local chart starts 110 points right of the local value column (at x + 200)
                // and 15 points below the section top. It is 190 wide and height - 10 tall, which
                // gives 5 X divisions.
                GraphPaneInfo graphPaneInfo = new GraphPaneInfo();
                graphPaneInfo.pdfPage = pdfPage;
                graphPaneInfo.xRectGraphPane = graph_xrect_local;
                graphPaneInfo.xGfx = gfx;
                graphPaneInfo.lstPlotData = plotdatalist;
                graphPaneInfo.lstRemotePlotData = remote_plotdatalist;
                graphPaneInfo.typeWireXpert = STR_LOCAL_SENTENCE_CASE;
                // The same MinMaxFloatXY goes to both charts. The local call below rounds it and
                // fills the Y range, and the remote call then reuses it.
                graphPaneInfo.minMaxFloatXy = minMaxFloatXY;

                // Must be drawn before the remote chart, because only this call computes the
                // shared range.
                CreateGraphPane(graphPaneInfo);
                
                //Remote
                if (isRemoteValid)
                {
                    gfx.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), nexusFont, brush, remote_header_xrect);

                    gfx.DrawString(string.Format("{0:0.0}", worst_pair_remote), nexusFont, brush, worst_pair_xrect_value_others);
                    gfx.DrawString(string.Format("{0:0.0}", max_point_remote), nexusFont, brush, min_value_xrect_value_others);
                    gfx.DrawString(string.Format("{0:0.0}", limit_remote), nexusFont, brush, max_value_Xrect_value_others);

                    if (is3db)
                        gfx.DrawString(string.Format("{0:0.0}", margin_remote), nexusFont, brush, margin_xrect_value_others);
                    else
                        gfx.DrawString(string.Format("{0:0.0}", margin_remote), nexusFont, getPassFailColorFromMargin(margin_remote), margin_xrect_value_others);

                    gfx.DrawString(string.Format("{0:0.00#}", freq_point_remote), nexusFont, brush, freq_xrect_value_others);

                    // The remote chart sits 5 points right of the local one, at the same size.
                    XRect graph_xrect_remote = new XRect(graph_xrect_local.X + graph_xrect_local.Width + 5, graph_xrect_local.Y, 190, height - 10);

                    // Only the rectangle and the marker change; the curve lists and the range stay
                    // as they were set for the local chart.
                    graphPaneInfo.xRectGraphPane = graph_xrect_remote;
                    graphPaneInfo.typeWireXpert = STR_REMOTE_SENTENCE_CASE;

                    CreateGraphPane(graphPaneInfo);
                }
                
                // Bottom rule of the section, across the full width.
                gfx.DrawLine(pen, xRect20_row2, xRect20_row3);

            }

            // Ends this section's drawing. Header, footer and content each open and dispose their
            // own XGraphics on the page.
            gfx.Dispose();

            // endingY is rectLocY + height, however much the branch drew.
            return new PdfPageDimensions() { endingY = contentInfo.rectLocY + contentInfo.height };
        }

        /// <summary>
        /// Inputs for CreateContent. lossType picks the branch and must suit mediumUnderTest and
        /// the runtime type of testResult.
        /// </summary>
        public class ContentInfo
        {
            public PdfPage pdfPage;
            public int rectLocX;
            public int rectLocY;
            public int width;
            public int height;
            public object testResult;
            public MediumUnderTest mediumUnderTest;
            public Loss lossType;
        }

        #endregion

        /// <summary>
        /// Wraps a result icon bitmap as a value of the icon dictionary.
        /// </summary>
        public class DrawingImageInfoBasedFromTestResult
        {
            public Bitmap bmp;

            public DrawingImageInfoBasedFromTestResult(Bitmap bmp)
            {
                this.bmp = bmp;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call, with icons for PASS, FAIL, MFAI, MPAS and INFO.
        /// Looking up any other ResultType throws KeyNotFoundException, so a result outside these
        /// five stops CreateContent at its icon.
        /// </summary>
        protected Dictionary<ResultType, DrawingImageInfoBasedFromTestResult> GetDrawingImageInfoDict()
        {
            return new Dictionary<ResultType, DrawingImageInfoBasedFromTestResult>
                {
                    {ResultType.PASS, new DrawingImageInfoBasedFromTestResult(Resources.pass_report)},
                    {ResultType.FAIL, new DrawingImageInfoBasedFromTestResult(Resources.fail_report)},
                    {ResultType.MFAI, new DrawingImageInfoBasedFromTestResult(Resources.star_fail_report)},
                    {ResultType.MPAS, new DrawingImageInfoBasedFromTestResult(Resources.star_pass_report)},
                    {ResultType.INFO, new DrawingImageInfoBasedFromTestResult(Resources.info_report)},
                };
        }

        /// <summary>
        /// True for PASS and MPAS only. CreateContent uses it to print margins in plain black
        /// instead of colouring them by sign.
        /// </summary>
        bool Set3dbFlagToTrueIfPassOrMpas(ResultType resultType)
        {
            switch (resultType)
            {
                case ResultType.PASS:
                case ResultType.MPAS:
                    return true;
                default:
                    return false;
            }
        }

        #endregion
    }
}
