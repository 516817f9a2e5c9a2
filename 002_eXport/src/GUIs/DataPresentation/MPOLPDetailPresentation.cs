/*
 * Shows one MPO-LP result: rows for every channel at the first wavelength, then at the second,
 * then rows for expected polarity, reference scheme and length. Each wavelength adds one row for
 * each entry of its loss array, labelled with the wavelength and a channel number counted from 1.
 * The stored result is what createPDFReport hands to the report.
 */
using eXport.Localization;
using eXport.APIs.ReportModule.PDF;
using static eXport.Structure.MPOLPStructure;

namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// Detail window of an MPO-LP result: per wavelength and channel the power, loss, margin and
    /// verdict, then the polarity and length.
    /// </summary>
    public class MPOLPDetailPresentation : ResultDetailPresentation
    {
        private MpolpTestResult mpolp_test_result;

        public MPOLPDetailPresentation()
        {
        }

        public MPOLPDetailPresentation(MpolpTestResult mpolp_test_result)
        {
            inputTestResult(mpolp_test_result);
        }

        public void inputTestResult(MpolpTestResult mpolp_test_result)
        {
            this.mpolp_test_result = mpolp_test_result;
            showHeader(string.Format("{0} - {1}", GlobalStrings.TestResult_MPOLP, mpolp_test_result.MpoTestInfo.commonMPOInfo.cablelabel),
                mpolp_test_result.overallResult,
                GlobalStrings.TestResult_Wavelength, GlobalStrings.TestResult_Channel, GlobalStrings.TestResult_Abs_Power + " (dBm)",
                GlobalStrings.TestResult_Loss + " (dB)", GlobalStrings.TestResult_Margin + " (dB)", GlobalStrings.TestResult_Result);
            // W1 rows always come before W2 rows, so the table lists channels grouped by
            // wavelength.
            addWavelengthRows(mpolp_test_result.wavelength_W1);
            addWavelengthRows(mpolp_test_result.wavelength_W2);
            // The summary rows are padded with empty strings to the six columns of the header.
            // Only the length row fills the last column, with its verdict.
            dataGridViewResult.Rows.Add(GlobalStrings.TestResult_Expected_Polarity, mpolp_test_result.Expected_Polarity, "", "", "", "");
            dataGridViewResult.Rows.Add(GlobalStrings.TestResult_Reference_Scheme, mpolp_test_result.ReferenceScheme, "", "", "", "");
            // The length is printed as stored, followed by " m".
            dataGridViewResult.Rows.Add(GlobalStrings.TestResult_Length, mpolp_test_result.length + " m", "", "", "", mpolp_test_result.Length_Result);
        }

        private void addWavelengthRows(MpolpWavelengthResult w)
        {
            // A null loss array gives no rows for that wavelength. The power, margin and result
            // arrays must be at least as long as loss.
            int channels = w.loss == null ? 0 : w.loss.Length;
            // The wavelength label is the number plus " nm", so 850 gives "850 nm", and channel i
            // is shown as i + 1.
            for (int i = 0; i < channels; i++)
                addChannelRow(w.Wavelength + " nm", i + 1, w.power, w.loss, w.margin, w.result, i);
        }

        internal override void createPDFReport(PDFReport pdf_report)
        {
            pdf_report.createPDFReport<MpolpTestResult>(mpolp_test_result);
        }
    }
}
