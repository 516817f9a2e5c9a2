/*
 * Shows one MPO result as one table row for each entry of the loss array, with channels numbered
 * from 1. Each row gets its connection from ConnectionMap at the same index, or an empty string
 * when there is no map. The power, loss, margin and result arrays are passed whole together with
 * the index, and addChannelRow picks that channel's values from them. The stored result is what
 * createPDFReport hands to the report.
 */
using eXport.Localization;
using eXport.APIs.ReportModule.PDF;
using static eXport.Structure.MPOStructure;

namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// Detail window of an MPO result: for each channel under test its connection, power, loss,
    /// margin and verdict.
    /// </summary>
    public class MPODetailPresentation : ResultDetailPresentation
    {
        private MpoTestResult mpo_test_result;

        public MPODetailPresentation()
        {
        }

        public MPODetailPresentation(MpoTestResult mpo_test_result)
        {
            inputTestResult(mpo_test_result);
        }

        public void inputTestResult(MpoTestResult mpo_test_result)
        {
            this.mpo_test_result = mpo_test_result;
            showHeader(string.Format("{0} - {1}", GlobalStrings.TestResult_MPO, mpo_test_result.MpoTestInfo.commonMPOInfo.cablelabel),
                mpo_test_result.overallResult,
                GlobalStrings.TestResult_Channel, GlobalStrings.TestResult_Connections, GlobalStrings.TestResult_Abs_Power + " (dBm)",
                GlobalStrings.TestResult_Loss + " (dB)", GlobalStrings.TestResult_Margin + " (dB)", GlobalStrings.TestResult_Result);
            // The loss array alone sets the row count, and a null array gives no rows. When
            // ConnectionMap is present it must be at least as long as loss.
            int channels = mpo_test_result.loss == null ? 0 : mpo_test_result.loss.Length;
            for (int i = 0; i < channels; i++)
                addChannelRow(i + 1, mpo_test_result.ConnectionMap == null ? "" : mpo_test_result.ConnectionMap[i].ToString(),
                    mpo_test_result.power, mpo_test_result.loss, mpo_test_result.margin, mpo_test_result.result, i);
        }

        internal override void createPDFReport(PDFReport pdf_report)
        {
            pdf_report.createPDFReport<MpoTestResult>(mpo_test_result);
        }
    }
}
