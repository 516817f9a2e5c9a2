/*
 * Builds A4 portrait PDF test reports with PdfSharp, adding one page per test result to a single
 * document held by the instance. Callers must call createPDFDocument first, then createPDFReport
 * once per result, then savePDFDocument to write the file. createPDFReport picks a branch by the
 * exact generic type of the result. Each branch adds a page, loads the company logo from settings,
 * passes the shared header data to the common template, then draws header, common info, optional
 * device info and test-specific sections, feeding each call the rectangle the previous one
 * returned, and ends with a footer at a fixed height. The document, page counter and template
 * objects are instance state kept across calls.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp;
using System;

using static eXport.Structure.CommonStructure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.MPOLPStructure;
using static eXport.Structure.OTDRStructure;
using static eXport.Structure.OFDRStructure;
using static eXport.Structure.InspectionProbeStructure;
using static eXport.Structure.CM600Structure;

namespace eXport.APIs.ReportModule.PDF
{
    /// <summary>
    /// Base class for PDF report generators; every public method is virtual, so a subclass can
    /// replace any step, but createPDFReport depends on createPDFPage having a document to add
    /// pages to.
    /// </summary>
    public abstract class AbstractPDFReport
    {
        /// <summary>
        /// Margins in points; the content rectangle in createPDFReport starts at (50, 20), matching
        /// the left and top values, and its size subtracts all four from the page size.
        /// </summary>
        private const int PAGE_TOP_MARGIN = 20;
        private const int PAGE_BOTTOM_MARGIN = 20;
        private const int PAGE_LEFT_MARGIN = 50;
        private const int PAGE_RIGHT_MARGIN = 20;

        // records the document
        private PdfDocument main_document;
        /// <summary>
        /// Counts pages added through createPDFPage on this instance and is passed to
        /// parseCommonInfo for each report page; createPDFDocument does not reset it.
        /// </summary>
        private int page_no;

        // PDF generator
        ICommonPDFDetailReport common_template;
        /// <summary>
        /// One template per test family, built once in the constructor and reused by every
        /// createPDFReport call; each branch sets its template's result property before asking it
        /// to draw, so the template always draws the most recently assigned result.
        /// </summary>
        ICopperPDFDetailReport copper_template;
        IFiberPDFDetailReport fiber_template;
        IMPOPDFDetailReport mpo_template;
        IMPOLPPDFDetailReport mpolp_template;
        IInspectionProbePDFDetailReport ip_template;
        ICM600PDFDetailReport cm600_template;
        IOTDRPDFDetailReport otdr_template;
        IOFDRPDFDetailReport ofdr_template;


        // temp variables
        private String RESULT;

        // constructor
        public AbstractPDFReport()
        {
            // All templates are created up front, so the type branches in createPDFReport never
            // need a null check before using them.
            common_template = new PDFCommonTemplate();
            copper_template = new PDFCopperTemplate();
            fiber_template = new PDFFiberTemplate();
            mpo_template = new PDFMPOTemplate();
            mpolp_template = new PDFMPOLPTemplate();
            ip_template = new PDFInspectionProbeTemplate();
            cm600_template = new PDFCM600Template();
            otdr_template = new PDFOTDRTemplate();
            ofdr_template = new PDFOFDRTemplate();
        }

        #region public methods
        /// <summary>
        /// Must run before createPDFPage or createPDFReport, which add pages to main_document;
        /// calling it again replaces any unsaved document.
        /// </summary>
        public virtual void createPDFDocument()
        {
            // A fresh document has no pages; pages come only from createPDFPage.
            main_document = new PdfDocument();
            main_document.Options.ColorMode = PdfColorMode.Rgb;
            // Compressing content streams shrinks the saved file without changing what is drawn.
            main_document.Options.CompressContentStreams = true;
        }

        /// <summary>
        /// Adds one A4 portrait page to main_document and bumps page_no; main_document.AddPage
        /// throws a NullReferenceException if createPDFDocument was never called.
        /// </summary>
        public virtual PdfPage createPDFPage()
        {
            PdfPage page = main_document.AddPage();
            // Incremented before the page is returned, so the first page of an instance is
            // numbered 1 when createPDFReport passes page_no on.
            page_no++;

            // PdfSharp converts A4 to points, about 595 wide by 842 high; width and height are set
            // explicitly rather than relying on the page default.
            XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
            page.Height = page_size.Height;
            page.Width = page_size.Width;
            page.Orientation = PageOrientation.Portrait;
            return page;
        }

        /**
         * save the main document to a specific filepath
         */
        public virtual void savePDFDocument(String filepath)
        {
            // With no document yet created, save does nothing and no file is written, rather than
            // throwing.
            if (main_document != null)
            {
                main_document.Save(filepath);
            }
        }

        /**
         * createPDFDocument() must be called before this function
         */
        public virtual void createPDFReport<T>(T test_result)
        {
            #region ----- copper -----
            // Shared by the copper and fiber branches; each of them sets it before use, so this
            // initial value is never what they pass on.
            bool ShowAdaptor = true;
            // Dispatch compares typeof(T) exactly, so a derived type, or a call with T inferred as
            // object, matches no branch and the method returns having added no page.
            if (typeof(T) == typeof(CopperTestResult))
            {
                // T is known to equal CopperTestResult here, so the conversion only restores the
                // static type for field access.
                CopperTestResult result = (CopperTestResult)Convert.ChangeType(test_result, typeof(CopperTestResult));

                // create page
                PdfPage root_page = createPDFPage();
                // Same page size createPDFPage applied, used to size the drawing area.
                XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
                // The content area inside the margins; for A4 about 595 x 842 points this is about
                // 525 wide (595 - 50 - 20) and 802 high (842 - 20 - 20), starting at (50, 20).
                XRect rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                // Starts equal to rect but is overwritten at once by createHeader; rect itself is
                // kept unchanged for placing the footer.
                XRect sub_rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                // Stays null when no logo is stored in settings, and is passed to parseCommonInfo
                // either way.
                System.Drawing.Image CompanyLogo = null;
                // The copper branch calls setstringheight on the new page before any header or
                // section is drawn; no other branch calls it.
                common_template.setstringheight(root_page);
                if (eXport.Properties.Settings.Default.CompanyLogo != null)
                {
                    // Converts the stored logo setting to an array, then to bytes, then to an
                    // image; this runs for every report page since no image is cached between
                    // calls.
                    CompanyLogo = eXport.GUIs.Main.CompanyDetails.byteArrayToImage(eXport.GUIs.Main.CompanyDetails.objectToByteArray(eXport.Properties.Settings.Default.CompanyLogo.ToArray()));
                }

                // Copper ResultsPage will not have the AutoPassFail result when Copper Parameters is Length, Delay Length and Delay Skew and WireMap
                // Hence set the string as "-"
                if (result.copper_summary.copper_parameters == (CopperTestParameter.bLength | CopperTestParameter.bDealy | CopperTestParameter.bDelayskew)
                    || result.copper_summary.copper_parameters == (CopperTestParameter.bWiremap))
                {
                    // Changed before parseCommonInfo runs, so the common info handed to the
                    // template already carries the dash.
                    result.autotest_info_common.limitname = "-";
                }

                // parse common information
                common_template.parseCommonInfo(
                    result.autotest_info_common,
                    result.copper_summary.overall_result,
                    eXport.Localization.GlobalStrings.Report_Copper_Title,
                    CompanyLogo,
                    eXport.Properties.Resources.wirexpert_vendor_logo,
                    eXport.Properties.Settings.Default.CompanyName,
                    eXport.Properties.Settings.Default.eXportVer,
                    page_no,
                    TestType.COPPER);

                // create header
                sub_rect = common_template.createHeader(root_page, rect, RectRegion.BottomLeft);

                // create common information
                sub_rect = common_template.createCommonInfo(root_page, sub_rect, RectRegion.BottomLeft);

                // copper template
                copper_template.CopperTestResult = result;

                // The adaptor row is hidden when the parameters are exactly length, delay and
                // delay skew, or when any bDQDelayskew bit is set; any other set that shares no
                // bit with bDQDelayskew shows it.
                if ((result.copper_summary.copper_parameters == (CopperTestParameter.bLength | CopperTestParameter.bDealy | CopperTestParameter.bDelayskew))
                    || ((result.copper_summary.copper_parameters & CopperTestParameter.bDQDelayskew) > 0))
                {
                    // Passed to createCommonDeviceInfo below; the copper template result has
                    // already been assigned at this point.
                    ShowAdaptor = false;
                }
                else
                {
                    ShowAdaptor = true;
                }
                // create common device information
                sub_rect = common_template.createCommonDeviceInfo(root_page, sub_rect, RectRegion.BottomLeft, ShowAdaptor);

                // Wire map takes precedence: the length and delay table below is drawn only when
                // the wire map bit is clear and the parameter set is exactly length, delay and
                // delay skew, so at most one of the two appears.
                if ((result.copper_summary.copper_parameters & CopperTestParameter.bWiremap) > 0)
                {
                    sub_rect = copper_template.createWireMapParameter(root_page, sub_rect, RectRegion.BottomLeft);
                }
                else if (result.copper_summary.copper_parameters == (CopperTestParameter.bLength | CopperTestParameter.bDealy | CopperTestParameter.bDelayskew))
                {
                    // Matches the same exact set that hid the adaptor row and replaced the limit
                    // name with a dash above.
                    sub_rect = copper_template.createLengthDelayParameter(root_page, sub_rect, RectRegion.BottomLeft);
                }
                // From here each section is tested on its own bit and drawn in fixed order:
                // insertion loss, return loss, NEXT, ACRF, ACRN, power sum, network compliance;
                // each gets the rectangle returned by the previous drawn section, so skipping one
                // changes where the next one receives its area.
                if ((result.copper_summary.copper_parameters & CopperTestParameter.bInsertLoss) > 0)
                {
                    sub_rect = copper_template.createILParameter(root_page, sub_rect, RectRegion.BottomLeft);
                }
                if ((result.copper_summary.copper_parameters & CopperTestParameter.bReturnLoss) > 0)
                {
                    sub_rect = copper_template.createRLParameter(root_page, sub_rect, RectRegion.BottomLeft);
                }
                if ((result.copper_summary.copper_parameters & CopperTestParameter.bNEXT) > 0)
                {
                    sub_rect = copper_template.createNEXTParameter(root_page, sub_rect, RectRegion.BottomLeft);
                }
                if ((result.copper_summary.copper_parameters & CopperTestParameter.bACRF) > 0)
                {
                    sub_rect = copper_template.createACRFParameter(root_page, sub_rect, RectRegion.BottomLeft);
                }
                if ((result.copper_summary.copper_parameters & CopperTestParameter.bACRN) > 0)
                {
                    sub_rect = copper_template.createACRNParameter(root_page, sub_rect, RectRegion.BottomLeft);
                }
                // A single power-sum section covers all three PS parameters; it is drawn once when
                // any of the three bits is set.
                if (((result.copper_summary.copper_parameters & CopperTestParameter.bPSNEXT) > 0) ||
                   ((result.copper_summary.copper_parameters & CopperTestParameter.bPSACRF) > 0) ||
                   ((result.copper_summary.copper_parameters & CopperTestParameter.bPSACRN) > 0))
                {
                    sub_rect = copper_template.createPSParameter(root_page, sub_rect, RectRegion.BottomLeft);
                }
                // Network compliance needs the bCol bit and two more checks on the overall result
                // and parameter set.
                if ((result.copper_summary.copper_parameters & CopperTestParameter.bCol) > 0)
                {
                    // The overall result is compared as text; RESULT is an instance field, so it
                    // keeps the last copper result string after the call.
                    RESULT = result.copper_summary.overall_result.ToString();
                    // Any result other than "FAIL" or "MFAI" allows the section, unless the
                    // parameter set is exactly length, delay and delay skew.
                    if ((RESULT != "FAIL") && (RESULT != "MFAI") &&
                        (result.copper_summary.copper_parameters
                        != (CopperTestParameter.bLength | CopperTestParameter.bDealy | CopperTestParameter.bDelayskew)))
                    {
                        // Drawn last among the copper sections, so it receives whatever area the
                        // preceding sections left.
                        sub_rect = copper_template.createNetworkCompliant(root_page, sub_rect, RectRegion.BottomLeft);
                    }
                }

                // create footer
                sub_rect = rect;
                // The footer does not follow the sections; sub_rect is reset to the content area
                // and moved down by its height less 20, so for A4 Y is about 20 + 802 - 20 = 802
                // regardless of how much was drawn above.
                sub_rect.Y += rect.Height - 20;
                // Runs on every page, even when few or no copper sections were drawn.
                sub_rect = common_template.createFooter(root_page, sub_rect, RectRegion.BottomLeft);

                // Ends the copper case; the remaining branches follow the same page, header,
                // sections and footer pattern.
                return;
            }
            #endregion

            #region ----- fiber -----
            else if (typeof(T) == typeof(FiberTier1TestResult))
            {
                // T equals FiberTier1TestResult here, so the conversion only restores the static
                // type.
                FiberTier1TestResult result = (FiberTier1TestResult)Convert.ChangeType(test_result, typeof(FiberTier1TestResult));

                // create page
                PdfPage root_page = createPDFPage();
                XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
                // Same content-area geometry as the copper branch; this branch does not call
                // setstringheight before drawing.
                XRect rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                XRect sub_rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                System.Drawing.Image CompanyLogo = null;
                // Logo is loaded from settings exactly as in the copper branch, null when no logo
                // is stored.
                if (eXport.Properties.Settings.Default.CompanyLogo != null)
                {
                    CompanyLogo = eXport.GUIs.Main.CompanyDetails.byteArrayToImage(eXport.GUIs.Main.CompanyDetails.objectToByteArray(eXport.Properties.Settings.Default.CompanyLogo.ToArray()));
                }
                // parse common information
                common_template.parseCommonInfo(
                    result.autotest_info_common,
                    result.overallResult,
                    eXport.Localization.GlobalStrings.Report_Fiber_Title,
                    CompanyLogo,
                    eXport.Properties.Resources.wirexpert_vendor_logo,
                    eXport.Properties.Settings.Default.CompanyName,
                    eXport.Properties.Settings.Default.eXportVer,
                    page_no,
                    TestType.FIBER_MM);

                // create header
                sub_rect = common_template.createHeader(root_page, rect, RectRegion.BottomLeft);

                // create common information
                sub_rect = common_template.createCommonInfo(root_page, sub_rect, RectRegion.BottomLeft);

                // fiber template
                fiber_template.FiberTestResult = result;

                // The adaptor row is hidden for power-meter tests (IsPowerMeter above 0) or when
                // rxConfig contains the case-sensitive text Loopback; otherwise it is shown.
                if ((result.autotest_info_fiber.IsPowerMeter > 0) || result.autotest_info_fiber.rxConfig.Contains(@"Loopback"))
                {
                    ShowAdaptor = false;
                }
                else
                {
                    ShowAdaptor = true;
                }
                // create common device information
                sub_rect = common_template.createCommonDeviceInfo(root_page, sub_rect, RectRegion.BottomLeft, ShowAdaptor);

                // create hardware information
                if (result.autotest_info_fiber.IsPowerMeter <= 0)
                {
                    // The fiber configuration block appears only when IsPowerMeter is zero or
                    // negative, the same condition under which createFiberLoss is chosen below.
                    sub_rect = fiber_template.createFiberConfig(root_page, sub_rect, RectRegion.BottomLeft);
                }

                // Exactly one loss section is drawn: the power-meter loss when IsPowerMeter is
                // above 0, otherwise the fiber loss.
                if (result.autotest_info_fiber.IsPowerMeter > 0)
                {
                    sub_rect = fiber_template.createPowerMeterLoss(root_page, sub_rect, RectRegion.BottomLeft);
                }
                else
                {
                    sub_rect = fiber_template.createFiberLoss(root_page, sub_rect, RectRegion.BottomLeft);
                }
                // Tested with == 0, so a negative IsPowerMeter gets the configuration and fiber
                // loss sections but neither network limits nor network compliance.
                if (result.autotest_info_fiber.IsPowerMeter == 0)
                {
                    // Network limits need enableNetworkActive equal to 1 and fiber_test_params
                    // equal to 0 or 1; any other value of either skips the section.
                    if (result.enableNetworkActive == 1)
                    {
                        if (result.fiber_test_params == 1 || result.fiber_test_params == 0)
                        {
                            sub_rect = fiber_template.createNetworkLimits(root_page, sub_rect, RectRegion.BottomLeft);
                        }
                    }


                    // Compliance depends only on the overall result's text being exactly PASS, not
                    // on whether network limits were drawn.
                    if (result.overallResult.ToString() == @"PASS")
                    {
                        sub_rect = fiber_template.createNetworkCompliance(root_page, sub_rect, RectRegion.BottomLeft);
                    }
                }

                // create footer
                sub_rect = rect;
                // Footer placed at the same fixed height as in the copper branch, independent of
                // the sections above.
                sub_rect.Y += rect.Height - 20;
                sub_rect = common_template.createFooter(root_page, sub_rect, RectRegion.BottomLeft);

                return;
            }
            #endregion

            #region ----- mpolp -----
            else if (typeof(T) == typeof(MpolpTestResult))
            {
                // MPOLP results take their common info from MpoTestInfo.commonMPOInfo and use the
                // fiber title, with TestType.MPOLP telling the common template which kind of
                // report it is.
                MpolpTestResult result = (MpolpTestResult)Convert.ChangeType(test_result, typeof(MpolpTestResult));

                // create page
                PdfPage root_page = createPDFPage();
                XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
                XRect rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                XRect sub_rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                System.Drawing.Image CompanyLogo = null;
                if (eXport.Properties.Settings.Default.CompanyLogo != null)
                {
                    CompanyLogo = eXport.GUIs.Main.CompanyDetails.byteArrayToImage(eXport.GUIs.Main.CompanyDetails.objectToByteArray(eXport.Properties.Settings.Default.CompanyLogo.ToArray()));
                }
                // parse common information
                common_template.parseCommonInfo(
                    result.MpoTestInfo.commonMPOInfo,
                    result.overallResult,
                    eXport.Localization.GlobalStrings.Report_Fiber_Title,
                    CompanyLogo,
                    eXport.Properties.Resources.wirexpert_vendor_logo,
                    eXport.Properties.Settings.Default.CompanyName,
                    eXport.Properties.Settings.Default.eXportVer,
                    page_no,
                    TestType.MPOLP);

                // create header
                sub_rect = common_template.createHeader(root_page, rect, RectRegion.BottomLeft);

                // create common information
                sub_rect = common_template.createCommonInfo(root_page, sub_rect, RectRegion.BottomLeft);

                // create common device information
                sub_rect = common_template.createCommonDeviceInfo_MPOLP(root_page, sub_rect, RectRegion.BottomLeft, true);

                // mpolp template
                mpolp_template.MPOLPTestResult = result;

                // create hardware information
                sub_rect = mpolp_template.createMPOLPConfig(root_page, sub_rect, RectRegion.BottomLeft);

                // Follows the configuration block and is the last section before the footer; both
                // calls come after MPOLPTestResult is assigned, which they depend on.
                sub_rect = mpolp_template.createMPOLPLoss(root_page, sub_rect, RectRegion.BottomLeft);

                // create footer
                sub_rect = rect;
                sub_rect.Y += rect.Height - 20;
                sub_rect = common_template.createFooter(root_page, sub_rect, RectRegion.BottomLeft);

                return;
            }
            #endregion

            #region ----- mpo -----
            else if (typeof(T) == typeof(MpoTestResult))
            {
                // MPO shares the MPOLP header setup but uses the plain device-info call with the
                // adaptor row hidden.
                MpoTestResult result = (MpoTestResult)Convert.ChangeType(test_result, typeof(MpoTestResult));

                // create page
                PdfPage root_page = createPDFPage();
                XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
                XRect rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                XRect sub_rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                System.Drawing.Image CompanyLogo = null;
                if (eXport.Properties.Settings.Default.CompanyLogo != null)
                {
                    CompanyLogo = eXport.GUIs.Main.CompanyDetails.byteArrayToImage(eXport.GUIs.Main.CompanyDetails.objectToByteArray(eXport.Properties.Settings.Default.CompanyLogo.ToArray()));
                }
                // parse common information
                common_template.parseCommonInfo(
                    result.MpoTestInfo.commonMPOInfo,
                    result.overallResult,
                    eXport.Localization.GlobalStrings.Report_Fiber_Title,
                    CompanyLogo,
                    eXport.Properties.Resources.wirexpert_vendor_logo,
                    eXport.Properties.Settings.Default.CompanyName,
                    eXport.Properties.Settings.Default.eXportVer,
                    page_no,
                    TestType.MPO);

                // create header
                sub_rect = common_template.createHeader(root_page, rect, RectRegion.BottomLeft);

                // create common information
                sub_rect = common_template.createCommonInfo(root_page, sub_rect, RectRegion.BottomLeft);

                // create common device information
                sub_rect = common_template.createCommonDeviceInfo(root_page, sub_rect, RectRegion.BottomLeft, false);

                // mpo template
                mpo_template.MPOTestResult = result;

                // create hardware information
                sub_rect = mpo_template.createMPOConfig(root_page, sub_rect, RectRegion.BottomLeft);

                // Polarity is drawn between the configuration and loss sections, each placed from
                // the rectangle the previous call returned.
                sub_rect = mpo_template.createMPOPolarity(root_page, sub_rect, RectRegion.BottomLeft);

                // The loss table is the final section before the footer.
                sub_rect = mpo_template.createMPOLoss(root_page, sub_rect, RectRegion.BottomLeft);

                // create footer
                sub_rect = rect;
                sub_rect.Y += rect.Height - 20;
                sub_rect = common_template.createFooter(root_page, sub_rect, RectRegion.BottomLeft);
                return;
            }
            #endregion

            #region ----- inspection probe -----
            else if (typeof(T) == typeof(InspectionProbeTestResult))
            {
                // The overall verdict comes from getIPOverallPassFail over the zone data, computed
                // at report time and passed to parseCommonInfo.
                InspectionProbeTestResult result = (InspectionProbeTestResult)Convert.ChangeType(test_result, typeof(InspectionProbeTestResult));

                // create page
                PdfPage root_page = createPDFPage();
                XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
                XRect rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                XRect sub_rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                System.Drawing.Image CompanyLogo = null;
                if (eXport.Properties.Settings.Default.CompanyLogo != null)
                {
                    CompanyLogo = eXport.GUIs.Main.CompanyDetails.byteArrayToImage(eXport.GUIs.Main.CompanyDetails.objectToByteArray(eXport.Properties.Settings.Default.CompanyLogo.ToArray()));
                }
                // parse common information
                common_template.parseCommonInfo(
                    result.autotest_info_common,
                    APIs.PostProcessingModule.IPPostProcessing.getIPOverallPassFail(result.zone),
                    eXport.Localization.GlobalStrings.Report_Inspection_Probe_Title,
                    CompanyLogo,
                    eXport.Properties.Resources.wirexpert_vendor_logo,
                    eXport.Properties.Settings.Default.CompanyName,
                    eXport.Properties.Settings.Default.eXportVer,
                    page_no,
                    TestType.INSPECTION_PROBE);

                // create header
                sub_rect = common_template.createHeader(root_page, rect, RectRegion.BottomLeft);

                // create common information
                sub_rect = common_template.createCommonInfo(root_page, sub_rect, RectRegion.BottomLeft);

                // create common device information
                sub_rect = common_template.createCommonDeviceInfo(root_page, sub_rect, RectRegion.BottomLeft, false);

                // ip template
                ip_template.IPTestResult = result;

                // create hardware information
                sub_rect = ip_template.createIPZone(root_page, sub_rect, RectRegion.BottomLeft);
                // Images follow the zone section and receive the rectangle it returned;
                // IPTestResult must be assigned before both calls.
                sub_rect = ip_template.createIPImages(root_page, sub_rect, RectRegion.BottomLeft);

                // create footer
                sub_rect = rect;
                sub_rect.Y += rect.Height - 20;
                sub_rect = common_template.createFooter(root_page, sub_rect, RectRegion.BottomLeft);

                return;
            }
            #endregion

            #region ----- cm600 -----
            else if (typeof(T) == typeof(CM600TestResult))
            {
                // CM600 reports skip createCommonDeviceInfo: after the common info block the only
                // section is the CM600 parameter table.
                CM600TestResult result = (CM600TestResult)Convert.ChangeType(test_result, typeof(CM600TestResult));

                // create page
                PdfPage root_page = createPDFPage();
                XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
                XRect rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                XRect sub_rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                System.Drawing.Image CompanyLogo = null;
                if (eXport.Properties.Settings.Default.CompanyLogo != null)
                {
                    CompanyLogo = eXport.GUIs.Main.CompanyDetails.byteArrayToImage(eXport.GUIs.Main.CompanyDetails.objectToByteArray(eXport.Properties.Settings.Default.CompanyLogo.ToArray()));
                }
                // parse common information
                common_template.parseCommonInfo(
                    result.autotest_info_common,
                    result.overall_result,
                    eXport.Localization.GlobalStrings.Report_CM600_Title,
                    CompanyLogo,
                    eXport.Properties.Resources.wirexpert_vendor_logo,
                    eXport.Properties.Settings.Default.CompanyName,
                    eXport.Properties.Settings.Default.eXportVer,
                    page_no,
                    TestType.CM600);

                // create header
                sub_rect = common_template.createHeader(root_page, rect, RectRegion.BottomLeft);

                // create common information
                sub_rect = common_template.createCommonInfo(root_page, sub_rect, RectRegion.BottomLeft);

                // cm600 template
                cm600_template.CM600TestResult = result;

                // create hardware information
                sub_rect = cm600_template.createCM600Parameter(root_page, sub_rect, RectRegion.BottomLeft);

                // create footer
                sub_rect = rect;
                sub_rect.Y += rect.Height - 20;
                sub_rect = common_template.createFooter(root_page, sub_rect, RectRegion.BottomLeft);

                return;
            }
            #endregion

            #region ----- otdr -----
            else if (typeof(T) == typeof(OTDRData))
            {
                // OTDR results keep their common data in autotest_common_info, and the verdict
                // passed to the header comes from getEVTARAPassFail over the whole result; like
                // CM600, no device-info block is drawn.
                OTDRData result = (OTDRData)Convert.ChangeType(test_result, typeof(OTDRData));

                // create page
                PdfPage root_page = createPDFPage();
                XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
                XRect rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                XRect sub_rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                System.Drawing.Image CompanyLogo = null;
                if (eXport.Properties.Settings.Default.CompanyLogo != null)
                {
                    CompanyLogo = eXport.GUIs.Main.CompanyDetails.byteArrayToImage(eXport.GUIs.Main.CompanyDetails.objectToByteArray(eXport.Properties.Settings.Default.CompanyLogo.ToArray()));
                }
                // parse common information
                common_template.parseCommonInfo(
                    result.autotest_common_info,
                    APIs.PostProcessingModule.OTDRPostProcessing.getEVTARAPassFail(result),
                    eXport.Localization.GlobalStrings.Report_OTDR_Title,
                    CompanyLogo,
                    eXport.Properties.Resources.wirexpert_vendor_logo,
                    eXport.Properties.Settings.Default.CompanyName,
                    eXport.Properties.Settings.Default.eXportVer,
                    page_no,
                    TestType.OTDR);

                // create header
                sub_rect = common_template.createHeader(root_page, rect, RectRegion.BottomLeft);

                // create common information
                sub_rect = common_template.createCommonInfo(root_page, sub_rect, RectRegion.BottomLeft);

                // otdr template
                otdr_template.OTDRTestResult = result;

                // create hardware information
                sub_rect = otdr_template.createOTDRConfig(root_page, sub_rect, RectRegion.BottomLeft);
                // The trace graph is placed below the configuration block, using the rectangle
                // that block returned.
                sub_rect = otdr_template.createOTDRTraceGraph(root_page, sub_rect, RectRegion.BottomLeft);
                // The events table comes last before the footer; reordering these three calls
                // would change which area each section is given.
                sub_rect = otdr_template.createOTDREvents(root_page, sub_rect, RectRegion.BottomLeft);
                // create footer
                sub_rect = rect;
                sub_rect.Y += rect.Height - 20;
                sub_rect = common_template.createFooter(root_page, sub_rect, RectRegion.BottomLeft);

                return;
            }
            #endregion

            #region ----- ofdr -----
            else if (typeof(T) == typeof(OFDRTestResults))
            {
                // OFDR reports use the OTDR title text but pass TestType.OFDR, and draw device
                // info with the adaptor row hidden.
                OFDRTestResults result = (OFDRTestResults)Convert.ChangeType(test_result, typeof(OFDRTestResults));

                // create page
                PdfPage root_page = createPDFPage();
                XSize page_size = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
                XRect rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                XRect sub_rect = new XRect(new XPoint(50, 20), new XSize(page_size.Width - PAGE_LEFT_MARGIN - PAGE_RIGHT_MARGIN, page_size.Height - PAGE_TOP_MARGIN - PAGE_BOTTOM_MARGIN));
                System.Drawing.Image CompanyLogo = null;
                if (eXport.Properties.Settings.Default.CompanyLogo != null)
                {
                    CompanyLogo = eXport.GUIs.Main.CompanyDetails.byteArrayToImage(eXport.GUIs.Main.CompanyDetails.objectToByteArray(eXport.Properties.Settings.Default.CompanyLogo.ToArray()));
                }
                // parse common information
                common_template.parseCommonInfo(
                    result.autotest_info_common,
                    result.overallResult,
                    eXport.Localization.GlobalStrings.Report_OTDR_Title,
                    CompanyLogo,
                    eXport.Properties.Resources.wirexpert_vendor_logo,
                    eXport.Properties.Settings.Default.CompanyName,
                    eXport.Properties.Settings.Default.eXportVer,
                    page_no,
                    TestType.OFDR);

                // create header
                sub_rect = common_template.createHeader(root_page, rect, RectRegion.BottomLeft);

                // create common information
                sub_rect = common_template.createCommonInfo(root_page, sub_rect, RectRegion.BottomLeft);

                // create common device information
                sub_rect = common_template.createCommonDeviceInfo(root_page, sub_rect, RectRegion.BottomLeft, false);

                // Must be set before createEventResults, which is the only OFDR-specific section
                // drawn.
                ofdr_template.OFDRTestResult = result;
                // The single OFDR section receives the rectangle returned by the device-info
                // block.
                sub_rect = ofdr_template.createEventResults(root_page, sub_rect, RectRegion.BottomLeft);


                // create footer
                sub_rect = rect;
                // Footer placed at the same fixed height as in every other branch; a result type
                // matching none of the branches adds no page and draws no footer.
                sub_rect.Y += rect.Height - 20;
                sub_rect = common_template.createFooter(root_page, sub_rect, RectRegion.BottomLeft);

                return;
            }
            #endregion
        }
        #endregion
    }
}
