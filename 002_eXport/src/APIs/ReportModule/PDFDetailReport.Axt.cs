using static eXport.Structure.AXTStructure;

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
            page_no++;
            AbstractPdfDetailedReport axt_report = new AxtPdfReportDetail(page_no);
            axt_report.CreatePdfDocument();
            axt_report.CreateTestReport(axt_test_result, main_document);
        }
    }
}
