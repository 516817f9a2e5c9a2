using static eXport.Structure.AXTStructure;
using static eXport.Structure.CopperStructure;

namespace eXport.APIs.ReportModule
{
    partial class PDFDetailReport
    {
        /// <summary>
        /// Adds the alien-crosstalk page of one result to this document: AxtPdfReportDetail draws
        /// it onto main_document, numbered on from the pages already here.
        /// </summary>
        public void createAXTTestReport(OverallAXTFullTestResult axt_test_result)
        {
            addDetailedPage(new AxtPdfReportDetail(page_no + 1), axt_test_result);
        }

        /// <summary>
        /// Adds the page of one copper result to this document, drawn by CopperPdfReportDetail.
        /// </summary>
        public void createCopperTestReport(CopperTestResult copper_test_result)
        {
            addDetailedPage(new CopperPdfReportDetail(page_no + 1), copper_test_result);
        }

        private void addDetailedPage(AbstractPdfDetailedReport report, object test_result)
        {
            page_no++;
            report.CreatePdfDocument();
            report.CreateTestReport(test_result, main_document);
        }
    }
}
