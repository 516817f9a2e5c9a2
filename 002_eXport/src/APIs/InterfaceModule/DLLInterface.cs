// Stands in for the calls eXport made into the tester's native DLL: the pixel transform of plot
// points, the wire map picture and the recertification of a copper result against another
// limit. Written in managed code from the callers.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using eXport.Structure;

namespace eXport.APIs.InterfaceModule
{
    public static class DLLInterface
    {
        /// <summary>
        /// Pixel position of a value on an axis that grows with the value: start + (value - min) x scale.
        /// </summary>
        public static float getPixTransfrom(float min, float value, float scale, float start)
        {
            return start + (value - min) * scale;
        }

        /// <summary>
        /// Pixel position of a value on an axis drawn downwards from its maximum (screen Y):
        /// start + (max - value) x scale.
        /// </summary>
        public static float getPixTransfromInverted(float max, float value, float scale, float start)
        {
            return start + (max - value) * scale;
        }

        /// <summary>
        /// Draws the wire map into bmp_data as a 164 x 84, 24 bits per pixel picture (stride 492):
        /// the local pins 1-8 and shield on the left joined to the remote end on the right, each
        /// pin's error text (local, remote) beside it; an empty text means the pin is wired
        /// straight through.
        /// </summary>
        public static void getWireMapBmp(byte[] bmp_data, string pin1, string pin2, string pin3, string pin4,
            string pin5, string pin6, string pin7, string pin8, string shield,
            string pin1R, string pin2R, string pin3R, string pin4R, string pin5R,
            string pin6R, string pin7R, string pin8R, string shieldR, int bshield,
            string pairingType, string cablePairing, string probeType)
        {
            const int width = 164, height = 84, stride = 492;
            string[] local = { pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, shield };
            string[] remote = { pin1R, pin2R, pin3R, pin4R, pin5R, pin6R, pin7R, pin8R, shieldR };
            int rows = bshield > 0 ? 9 : 8;
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (Font font = new Font(FontFamily.GenericSansSerif, 6f))
                {
                    g.Clear(Color.White);
                    float rowHeight = (height - 2) / (float)rows;
                    for (int i = 0; i < rows; i++)
                    {
                        float y = 1 + i * rowHeight + rowHeight / 2;
                        string label = i < 8 ? (i + 1).ToString() : "S";
                        string error = ((local[i] ?? String.Empty).Trim('\0', ' ') + " " + (remote[i] ?? String.Empty).Trim('\0', ' ')).Trim();
                        Color color = error.Length == 0 ? Color.Green : Color.Red;
                        g.DrawString(label, font, Brushes.Black, 2, y - 5);
                        using (Pen pen = new Pen(color, 1.5f))
                            g.DrawLine(pen, 14, y, 80, y);
                        g.DrawString(label, font, Brushes.Black, 82, y - 5);
                        if (error.Length > 0)
                            g.DrawString(error, font, Brushes.Red, 94, y - 5);
                    }
                }
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int row = 0; row < height; row++)
                    Marshal.Copy(data.Scan0 + row * data.Stride, bmp_data, row * stride, Math.Min(stride, bmp_data.Length - row * stride));
                bmp.UnlockBits(data);
            }
        }

        /// <summary>
        /// Recertifies the copper result at result_ptr against the limit file (a CopperLimit
        /// record): the new limit lines replace the result's, and every RF parameter the result
        /// tested is judged again. Returns 0 when done, 1 when the file is not a limit record.
        /// </summary>
        public static int RecertifyTestResultNew(IntPtr result_ptr, string limit_file)
        {
            byte[] bytes = File.ReadAllBytes(limit_file);
            if (bytes.Length < Marshal.SizeOf(typeof(CopperLimit.TestLimit)))
                return 1;
            return RecertifyTestResult(result_ptr, CopperLimit.setBytesStructure(bytes));
        }

        /// <summary>Recertifies the copper result at result_ptr against the limit at limit_ptr.</summary>
        public static int RecertifyTestResult(IntPtr result_ptr, IntPtr limit_ptr)
        {
            return RecertifyTestResult(result_ptr, (CopperLimit.TestLimit)Marshal.PtrToStructure(limit_ptr, typeof(CopperLimit.TestLimit)));
        }

        private static int RecertifyTestResult(IntPtr result_ptr, CopperLimit.TestLimit limit)
        {
            CopperStructure.CopperTestResult result = (CopperStructure.CopperTestResult)Marshal.PtrToStructure(result_ptr, typeof(CopperStructure.CopperTestResult));
            CopperStructure.TestLimit updated = result.updated_limit;
            updated.chlimitVersion = limit.chlimitVersion;
            updated.chlimitDescription = limit.chlimitDescription;
            updated.chLimitName = limit.chLimitName;
            updated.chStandardName = limit.chStandardName;
            updated.i_max_limit_freq = limit.nMaxLimitFreq;
            updated.Limits_InsertionLoss.f_pair_data_points = limit.fLimits_InsertionLoss;
            updated.Limits_ReturnLoss.f_pair_data_points = limit.fLimits_ReturnLoss;
            updated.Limits_Next.f_pair_data_points = limit.fLimits_Next;
            updated.Limits_PsNext.f_pair_data_points = limit.fLimits_PsNext;
            updated.Limits_Acrf.f_pair_data_points = limit.fLimits_Acrf;
            updated.Limits_PsAcrf.f_pair_data_points = limit.fLimits_PsAcrf;
            updated.Limits_AcrN.f_pair_data_points = limit.fLimits_AcrN;
            updated.Limits_PsAcrN.f_pair_data_points = limit.fLimits_PsAcrN;
            result.updated_limit = updated;

            CopperStructure.CopperTestResultSummary summary = result.copper_summary;
            CopperStructure.RFCopperTestResults local = result.copper_measurement_data.local_meas_data;
            CopperStructure.RFCopperTestResults remote = result.copper_measurement_data.remote_meas_data;
            int points = result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts;
            CopperStructure.CopperTestParameter tested = summary.copper_parameters;
            bool fail = summary.wiremap_result == CommonStructure.ResultType.FAIL || summary.LengthAndDelay_Overall == CommonStructure.ResultType.FAIL;
            // Insertion loss passes below its limit; the other parameters pass above theirs.
            fail |= judge(tested, CopperStructure.CopperTestParameter.bIL, ref summary.IL, local.IL.pair_wise, remote.IL.pair_wise, limit.fLimits_InsertionLoss, points, false);
            fail |= judge(tested, CopperStructure.CopperTestParameter.bRL, ref summary.RL, local.RL.pair_wise, remote.RL.pair_wise, limit.fLimits_ReturnLoss, points, true);
            fail |= judge(tested, CopperStructure.CopperTestParameter.bNEXT, ref summary.NEXT, local.NEXT.pair_combo, remote.NEXT.pair_combo, limit.fLimits_Next, points, true);
            fail |= judge(tested, CopperStructure.CopperTestParameter.bPSNEXT, ref summary.PSNEXT, local.PSNEXT.pair_wise, remote.PSNEXT.pair_wise, limit.fLimits_PsNext, points, true);
            fail |= judge(tested, CopperStructure.CopperTestParameter.bACRF, ref summary.ACRF, local.ACRF.pair_combo_acrf, remote.ACRF.pair_combo_acrf, limit.fLimits_Acrf, points, true);
            fail |= judge(tested, CopperStructure.CopperTestParameter.bPSACRF, ref summary.PSACRF, local.PSACRF.pair_wise, remote.PSACRF.pair_wise, limit.fLimits_PsAcrf, points, true);
            fail |= judge(tested, CopperStructure.CopperTestParameter.bACRN, ref summary.ACRN, local.ACRN.pair_combo, remote.ACRN.pair_combo, limit.fLimits_AcrN, points, true);
            fail |= judge(tested, CopperStructure.CopperTestParameter.bPSACRN, ref summary.PSACRN, local.PSACRN.pair_wise, remote.PSACRN.pair_wise, limit.fLimits_PsAcrN, points, true);
            summary.overall_result = fail ? CommonStructure.ResultType.FAIL : CommonStructure.ResultType.PASS;
            result.copper_summary = summary;
            Marshal.StructureToPtr(result, result_ptr, true);
            return 0;
        }

        /// <summary>
        /// The worst margin of each plot at each end against the limit line (margin = value -
        /// limit, or limit - value for insertion loss; the frequency as the point's index), the
        /// overall worst and its result. Returns true when the parameter fails.
        /// </summary>
        private static bool judge(CopperStructure.CopperTestParameter tested, CopperStructure.CopperTestParameter parameter, ref CopperStructure.TestResultWorstMargin worst,
            CopperStructure.TestPairDataPoints[] local, CopperStructure.TestPairDataPoints[] remote, float[] limit, int points, bool above)
        {
            if ((tested & parameter) == 0 || limit == null)
                return false;
            worst.f_worst_margin = float.MaxValue;
            worst.Local = perPlot(local, limit, points, above, ref worst, CommonStructure.DeviceType.LOCAL);
            worst.Remote = perPlot(remote, limit, points, above, ref worst, CommonStructure.DeviceType.REMOTE);
            worst.testResultType = worst.f_worst_margin < 0 ? CommonStructure.ResultType.FAIL : CommonStructure.ResultType.PASS;
            return worst.testResultType == CommonStructure.ResultType.FAIL;
        }

        private static CopperStructure.WorstMarginPerPlot perPlot(CopperStructure.TestPairDataPoints[] plots, float[] limit, int points, bool above,
            ref CopperStructure.TestResultWorstMargin worst, CommonStructure.DeviceType device)
        {
            CopperStructure.WorstMarginPerPlot margins = new CopperStructure.WorstMarginPerPlot { f_worst_margin_per_plot = new float[12], i_worst_margin_freq_per_plot = new int[12] };
            for (int plot = 0; plots != null && plot < plots.Length && plot < 12; plot++)
            {
                float[] values = plots[plot].f_pair_data_points;
                margins.f_worst_margin_per_plot[plot] = float.MaxValue;
                for (int i = 0; values != null && i < points && i < values.Length && i < limit.Length; i++)
                {
                    float margin = above ? values[i] - limit[i] : limit[i] - values[i];
                    if (margin < margins.f_worst_margin_per_plot[plot])
                    {
                        margins.f_worst_margin_per_plot[plot] = margin;
                        margins.i_worst_margin_freq_per_plot[plot] = i;
                    }
                    if (margin < worst.f_worst_margin)
                    {
                        worst.f_worst_margin = margin;
                        worst.worstPlot.worst_plot_device = device;
                        worst.worstPlot.i_plot_pair_id = plot;
                        worst.worstPlot.f_worst_margin = margin;
                        worst.worstPlot.i_worst_margin_freq = i;
                    }
                }
            }
            return margins;
        }
    }
}
