using System;
using System.Text;
using eXport.Localization;
using eXport.APIs.ReportModule.PDF;
using static eXport.Structure.FiberStructure;

namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// Detail window of a fiber (single-mode, multimode) or power meter result: loss, margin and
    /// verdict of each fiber, wavelength and direction, the length and the network limits.
    /// </summary>
    public class FiberDetailPresentation : ResultDetailPresentation
    {
        private FiberTier1TestResult fiber_test_result;

        public FiberDetailPresentation()
        {
        }

        public FiberDetailPresentation(FiberTier1TestResult fiber_test_result)
        {
            inputTestResult(fiber_test_result);
        }

        public void inputTestResult(FiberTier1TestResult fiber_test_result)
        {
            this.fiber_test_result = fiber_test_result;
            AutoTestInfoFiber info = fiber_test_result.autotest_info_fiber;
            showHeader(string.Format("{0} - {1}", GlobalStrings.TestResult_Fiber, fiber_test_result.autotest_info_common.cablelabel),
                fiber_test_result.overallResult,
                GlobalStrings.TestResult_Fiber, GlobalStrings.TestResult_Wavelength, GlobalStrings.TestResult_Direction,
                GlobalStrings.TestResult_Loss + " (dB)", GlobalStrings.TestResult_Margin + " (dB)", GlobalStrings.TestResult_Result);
            addFiberRows("1", fiber_test_result.fiber1, info);
            addFiberRows("2", fiber_test_result.fiber2, info);
            dataGridViewResult.Rows.Add(GlobalStrings.TestResult_Length, "", "", string.Format("{0:0.0} m", fiber_test_result.fiberLength * 0.1), "", fiber_test_result.resultPassFail_fiberLength);
            dataGridViewResult.Rows.Add(GlobalStrings.TestResult_Refractive_Index, "", "", fiber_test_result.fRefractiveIndex, "", "");
            if (fiber_test_result.Results != null)
                foreach (FiberNetworkResults network_result in fiber_test_result.Results)
                    if (network_result.LimitActive > 0)
                        dataGridViewResult.Rows.Add(GlobalStrings.TestResult_Network_Limits, Encoding.ASCII.GetString(network_result.limit_name).TrimEnd('\0'), "",
                            "", "", network_result.resultPassFailLoss);
        }

        private void addFiberRows(string fiber, FiberResult result, AutoTestInfoFiber info)
        {
            addRow(fiber, info.wavelength1, GlobalStrings.TestResult_Local + " > " + GlobalStrings.TestResult_Remote, result.Wavelength1_LocalToRemote);
            addRow(fiber, info.wavelength1, GlobalStrings.TestResult_Remote + " > " + GlobalStrings.TestResult_Local, result.Wavelength1_RemoteToLocal);
            addRow(fiber, info.wavelength2, GlobalStrings.TestResult_Local + " > " + GlobalStrings.TestResult_Remote, result.Wavelength2_LocalToRemote);
            addRow(fiber, info.wavelength2, GlobalStrings.TestResult_Remote + " > " + GlobalStrings.TestResult_Local, result.Wavelength2_RemoteToLocal);
        }

        /// <summary>
        /// Loss and margin are held in hundredths of a dB: 125 shows as 1.25.
        /// </summary>
        private void addRow(string fiber, short wavelength, string direction, FiberResultData data)
        {
            dataGridViewResult.Rows.Add(fiber, wavelength + " nm", direction, (data.resultData / 100.0).ToString("0.00"), (data.margin / 100.0).ToString("0.00"), data.resultPassFailType);
        }

        /// <summary>
        /// A network-limit margin in dB as the reports print it ("1.25"); a margin that holds no
        /// measurement (not a number, or the top of the stored range) gives an empty string.
        /// </summary>
        public string checkNetworkMarginLimit(float margin)
        {
            if (float.IsNaN(margin) || Math.Abs(margin) >= short.MaxValue / 100f)
                return String.Empty;
            return margin.ToString("0.00");
        }

        internal override void createPDFReport(PDFReport pdf_report)
        {
            pdf_report.createPDFReport<FiberTier1TestResult>(fiber_test_result);
        }
    }
}
