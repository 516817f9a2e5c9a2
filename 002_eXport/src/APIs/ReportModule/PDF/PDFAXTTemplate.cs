/*
 * Holds an AXT full test result for a PDF writer through a read/write property; the constructor
 * does no work.
 */
namespace eXport.APIs.ReportModule.PDF
{
    class PDFAXTTemplate:PDFObjWriter
    {
        private eXport.Structure.AXTStructure.OverallAXTFullTestResult axt_test_result;

        public eXport.Structure.AXTStructure.OverallAXTFullTestResult AXTTestResult
        {
            get { return axt_test_result; }
            set { axt_test_result = value; }
        }

        public PDFAXTTemplate()
        {

        }
    }
}
