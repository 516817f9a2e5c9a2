using eXport.Structure;
using eXport.Localization;
using PdfSharp.Pdf;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.AXTStructure;

namespace eXport.APIs.ReportModule
{
    /// <summary>
    /// Renders one alien-crosstalk page: header, PSANEXT section, ACR-F section, disturber list,
    /// then a version line pinned near the page bottom.
    /// </summary>
    public class AxtPdfReportDetail : AbstractPdfDetailedReport
    {
        private const MediumUnderTest MEDIUM_UNDER_TEST = MediumUnderTest.AXT;

        #region Constructors

        /// <summary>
        /// Page number defaults to 0 for a report that starts a new document.
        /// </summary>
        public AxtPdfReportDetail() : base(0) { }

        public AxtPdfReportDetail(int pageNumber) : base(pageNumber) { }

        #endregion

        #region Testmethods

        public override void CreateTestReport(object testResultObj, PdfDocument pdfExistingDocument)
        {
            PdfPageDimensions pageDimensions = new PdfPageDimensions();
            // The cast throws if the caller passes any other result type; testResultObj itself is
            // still handed on uncast to the content and footer sections.
            OverallAXTFullTestResult testResult = (OverallAXTFullTestResult)testResultObj;
            // Assigned in both branches below, so it is never null by the time sections are drawn.
            PdfPage currentPdfPage = null;

            // Create a new PDF page to start the report section within
            if (pdfExistingDocument == null)
            {
                // A new pdf page and new document is being created to begin the overall report (new document)
                PdfPageInfo pdfPageInfo = CreatePdfPage();
                currentPdfPage = pdfPageInfo.pdfPage;

            }
            else
            {
                // A new pdf page is being created to continue the overall report
                currentPdfPage = pdfExistingDocument.AddPage();
            }

            // Get the default header width from the current pdf page created
            int headerWidth = GetHeaderWidthBasedFromPage(currentPdfPage);

            // Common declarations
            ResultType testResultType = testResult.overallResult;
            AutoTestInfoCommon autotestInfo = testResult.autotest_info_common;

            /* ************* Header Report Section started ************* */
    
            eXport.APIs.ReportModule.AbstractPdfDetailedReport.HeaderInfo headerInfo =
                new AbstractPdfDetailedReport.HeaderInfo();

            headerInfo.pdfPage = currentPdfPage;
            headerInfo.rectLocX = 10;
            headerInfo.rectLocY = 10;
            headerInfo.width = headerWidth;
            headerInfo.height = 100;
            headerInfo.ellp_radius = 7;
            headerInfo.reportTitle = GlobalStrings.Report_AXT_Title;
            headerInfo.overallResult = testResultType;
            headerInfo.autoTestInfoCommon = autotestInfo;

            // IMPORTANT: Use pageDimensions to get starting and end locations for the next coming section
            pageDimensions = CreateHeader(headerInfo);


            /* ************* Content Section Started ************* */
            ContentInfo contentInfo = new ContentInfo();

            contentInfo.pdfPage = currentPdfPage;
            contentInfo.rectLocX = 10;
            // Each section starts at the endingY returned by the previous one, so the sections
            // must be built in this order; reordering them makes them overlap.
            contentInfo.rectLocY = pageDimensions.endingY; // y start from top
            contentInfo.width = headerWidth;
            contentInfo.height = 90;
            contentInfo.mediumUnderTest = MediumUnderTest.AXT;
            contentInfo.testResult = testResultObj;

            // Create psanext off XT part of report first and then acr-f below that ...
            contentInfo.lossType = Loss.PSANEXT;
            pageDimensions = CreateContent(contentInfo);

            // Create the acr-f content section below the psanext section
            contentInfo = new ContentInfo();

            contentInfo.pdfPage = currentPdfPage;
            contentInfo.rectLocX = 10;
            contentInfo.rectLocY = pageDimensions.endingY;
            contentInfo.width = headerWidth;
            contentInfo.height = 90;
            contentInfo.mediumUnderTest = MediumUnderTest.AXT;
            contentInfo.testResult = testResultObj;
            contentInfo.lossType = Loss.PSAACRF;
            pageDimensions = CreateContent(contentInfo);

            /* ************* Content Section Ended ************* */

            /* ************* Footer Section Started ************* */
            FooterInfo footerInfo = new FooterInfo();

            // Create first footer for disturber
            footerInfo.pdfPage = currentPdfPage;
            footerInfo.rectLocX = 10;
            footerInfo.rectLocY = pageDimensions.endingY;
            footerInfo.width = headerWidth;
            footerInfo.height = 50;
            footerInfo.mediumUnderTest = MediumUnderTest.AXT;
            // Taken from the page number given to the constructor; the parameterless constructor
            // passes 0.
            footerInfo.pageNumber = PdfPageNumber;
            footerInfo.time = GetDefaultTimeFormat();
            footerInfo.date = GetDefaultDateFormat();
            footerInfo.testResult = testResultObj;
            footerInfo.footerType = FooterType.DisturberList;
            footerInfo.autoTestInfoCommon = autotestInfo;

            // Use pageDimensions to get starting and end locations for the next coming section
            pageDimensions = CreateFooter(footerInfo);

            // Create second footer for versions
            footerInfo = new FooterInfo();

            footerInfo.pdfPage = currentPdfPage;
            footerInfo.rectLocX = 10;
            // Anchored 30 units above the page bottom rather than below the disturber list, so the
            // version line sits in the same place however tall the sections above grow.
            footerInfo.rectLocY = (int)(currentPdfPage.Height - 30);
            footerInfo.width = headerWidth;
            footerInfo.height = 15;
            footerInfo.mediumUnderTest = MediumUnderTest.AXT;
            footerInfo.pageNumber = PdfPageNumber;
            footerInfo.time = GetDefaultTimeFormat();
            footerInfo.date = GetDefaultDateFormat();
            footerInfo.footerType = FooterType.Version;
            footerInfo.autoTestInfoCommon = autotestInfo;

            // Use pageDimensions to get starting and end locations for the next coming section
            pageDimensions = CreateFooter(footerInfo);


            /* ************* Footer Section Ended ************* */

        }

        #endregion

    }
}
