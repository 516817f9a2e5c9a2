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

        /// <summary>
        /// Power, loss and margin are held in hundredths (of a dBm, a dB): 125 shows as 1.25.
        /// </summary>
        public void inputTestResult(MpoTestResult mpo_test_result)
        {
            this.mpo_test_result = mpo_test_result;
            showHeader(string.Format("{0} - {1}", GlobalStrings.TestResult_MPO, mpo_test_result.MpoTestInfo.commonMPOInfo.cablelabel),
                mpo_test_result.overallResult,
                GlobalStrings.TestResult_Channel, GlobalStrings.TestResult_Connections, GlobalStrings.TestResult_Abs_Power + " (dBm)",
                GlobalStrings.TestResult_Loss + " (dB)", GlobalStrings.TestResult_Margin + " (dB)", GlobalStrings.TestResult_Result);
            int channels = mpo_test_result.loss == null ? 0 : mpo_test_result.loss.Length;
            for (int i = 0; i < channels; i++)
                dataGridViewResult.Rows.Add(i + 1,
                    mpo_test_result.ConnectionMap == null ? "" : mpo_test_result.ConnectionMap[i].ToString(),
                    mpo_test_result.power == null ? "" : (mpo_test_result.power[i] / 100.0).ToString("0.00"),
                    (mpo_test_result.loss[i] / 100.0).ToString("0.00"),
                    mpo_test_result.margin == null ? "" : (mpo_test_result.margin[i] / 100.0).ToString("0.00"),
                    mpo_test_result.result == null ? "" : mpo_test_result.result[i].ToString());
        }

        internal override void createPDFReport(PDFReport pdf_report)
        {
            pdf_report.createPDFReport<MpoTestResult>(mpo_test_result);
        }
    }
}
