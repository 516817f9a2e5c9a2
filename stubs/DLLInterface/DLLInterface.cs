// Stands in for the tester's native DLL that eXport calls: the pixel transform of plot points,
// the wire map picture and the recertification of a copper result against another limit. The
// result and limit records it reads and writes are eXport's own (eXport.Structure), laid out as
// the DLL knows them: it finds their types in the calling program by name.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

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

        /// <summary>An eXport.Structure type of the calling program, by its name there.</summary>
        private static Type record(string name)
        {
            return Type.GetType("eXport.Structure." + name + ", eXport", true);
        }

        /// <summary>A value of an eXport.Structure enum, by its name.</summary>
        private static dynamic value(string type, string name)
        {
            return Enum.Parse(record(type), name);
        }

        /// <summary>
        /// Recertifies the copper result at result_ptr against the limit file (a CopperLimit
        /// record): the new limit lines replace the result's, and every RF parameter the result
        /// tested is judged again. Returns 0 when done, 1 when the file is not a limit record.
        /// </summary>
        public static int RecertifyTestResultNew(IntPtr result_ptr, string limit_file)
        {
            byte[] bytes = File.ReadAllBytes(limit_file);
            if (bytes.Length < Marshal.SizeOf(record("CopperLimit+TestLimit")))
                return 1;
            IntPtr limit_ptr = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, limit_ptr, bytes.Length);
                return RecertifyTestResult(result_ptr, limit_ptr);
            }
            finally
            {
                Marshal.FreeHGlobal(limit_ptr);
            }
        }

        /// <summary>Recertifies the copper result at result_ptr against the limit at limit_ptr.</summary>
        public static int RecertifyTestResult(IntPtr result_ptr, IntPtr limit_ptr)
        {
            dynamic limit = Marshal.PtrToStructure(limit_ptr, record("CopperLimit+TestLimit"));
            dynamic result = Marshal.PtrToStructure(result_ptr, record("CopperStructure+CopperTestResult"));
            dynamic updated = result.updated_limit;
            updated.chlimitVersion = limit.chlimitVersion;
            updated.chlimitDescription = limit.chlimitDescription;
            updated.chLimitName = limit.chLimitName;
            updated.chStandardName = limit.chStandardName;
            updated.i_max_limit_freq = limit.nMaxLimitFreq;
            updated.Limits_InsertionLoss = line(updated.Limits_InsertionLoss, limit.fLimits_InsertionLoss);
            updated.Limits_ReturnLoss = line(updated.Limits_ReturnLoss, limit.fLimits_ReturnLoss);
            updated.Limits_Next = line(updated.Limits_Next, limit.fLimits_Next);
            updated.Limits_PsNext = line(updated.Limits_PsNext, limit.fLimits_PsNext);
            updated.Limits_Acrf = line(updated.Limits_Acrf, limit.fLimits_Acrf);
            updated.Limits_PsAcrf = line(updated.Limits_PsAcrf, limit.fLimits_PsAcrf);
            updated.Limits_AcrN = line(updated.Limits_AcrN, limit.fLimits_AcrN);
            updated.Limits_PsAcrN = line(updated.Limits_PsAcrN, limit.fLimits_PsAcrN);
            result.updated_limit = updated;

            dynamic summary = result.copper_summary;
            dynamic local = result.copper_measurement_data.local_meas_data;
            dynamic remote = result.copper_measurement_data.remote_meas_data;
            int points = result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts;
            object tested = summary.copper_parameters;
            dynamic fail_result = value("CommonStructure+ResultType", "FAIL");
            bool fail = summary.wiremap_result == fail_result || summary.LengthAndDelay_Overall == fail_result;
            // Insertion loss passes below its limit; the other parameters pass above theirs. A record
            // goes to judge and perPlot as an object, which they fill in place (a dynamic argument
            // would hand them a copy).
            dynamic worst = summary.IL;
            fail |= judge(tested, "bIL", (object)worst, (Array)local.IL.pair_wise, (Array)remote.IL.pair_wise, (float[])limit.fLimits_InsertionLoss, points, false);
            summary.IL = worst;
            worst = summary.RL;
            fail |= judge(tested, "bRL", (object)worst, (Array)local.RL.pair_wise, (Array)remote.RL.pair_wise, (float[])limit.fLimits_ReturnLoss, points, true);
            summary.RL = worst;
            worst = summary.NEXT;
            fail |= judge(tested, "bNEXT", (object)worst, (Array)local.NEXT.pair_combo, (Array)remote.NEXT.pair_combo, (float[])limit.fLimits_Next, points, true);
            summary.NEXT = worst;
            worst = summary.PSNEXT;
            fail |= judge(tested, "bPSNEXT", (object)worst, (Array)local.PSNEXT.pair_wise, (Array)remote.PSNEXT.pair_wise, (float[])limit.fLimits_PsNext, points, true);
            summary.PSNEXT = worst;
            worst = summary.ACRF;
            fail |= judge(tested, "bACRF", (object)worst, (Array)local.ACRF.pair_combo_acrf, (Array)remote.ACRF.pair_combo_acrf, (float[])limit.fLimits_Acrf, points, true);
            summary.ACRF = worst;
            worst = summary.PSACRF;
            fail |= judge(tested, "bPSACRF", (object)worst, (Array)local.PSACRF.pair_wise, (Array)remote.PSACRF.pair_wise, (float[])limit.fLimits_PsAcrf, points, true);
            summary.PSACRF = worst;
            worst = summary.ACRN;
            fail |= judge(tested, "bACRN", (object)worst, (Array)local.ACRN.pair_combo, (Array)remote.ACRN.pair_combo, (float[])limit.fLimits_AcrN, points, true);
            summary.ACRN = worst;
            worst = summary.PSACRN;
            fail |= judge(tested, "bPSACRN", (object)worst, (Array)local.PSACRN.pair_wise, (Array)remote.PSACRN.pair_wise, (float[])limit.fLimits_PsAcrN, points, true);
            summary.PSACRN = worst;
            summary.overall_result = fail ? fail_result : value("CommonStructure+ResultType", "PASS");
            result.copper_summary = summary;
            Marshal.StructureToPtr(result, result_ptr, true);
            return 0;
        }

        /// <summary>The limit line record pairs holding the values.</summary>
        private static dynamic line(dynamic pairs, float[] values)
        {
            pairs.f_pair_data_points = values;
            return pairs;
        }

        /// <summary>
        /// Fills worst with the worst margin of each plot at each end against the limit line
        /// (margin = value - limit, or limit - value for insertion loss; the frequency as the
        /// point's index), the overall worst and its result. Returns true when the parameter
        /// fails; an untested parameter is left as it is.
        /// </summary>
        private static bool judge(object tested, string parameter, object worst, Array local, Array remote, float[] limit, int points, bool above)
        {
            if (((dynamic)tested & value("CopperStructure+CopperTestParameter", parameter)) == 0 || limit == null)
                return false;
            dynamic worst_margin = worst;
            dynamic plot = worst_margin.worstPlot;
            worst_margin.f_worst_margin = float.MaxValue;
            worst_margin.Local = perPlot(local, limit, points, above, worst, (object)plot, (object)value("CommonStructure+DeviceType", "LOCAL"));
            worst_margin.Remote = perPlot(remote, limit, points, above, worst, (object)plot, (object)value("CommonStructure+DeviceType", "REMOTE"));
            worst_margin.worstPlot = plot;
            worst_margin.testResultType = value("CommonStructure+ResultType", worst_margin.f_worst_margin < 0 ? "FAIL" : "PASS");
            return worst_margin.f_worst_margin < 0;
        }

        private static dynamic perPlot(Array plots, float[] limit, int points, bool above, object worst_margin, object worst_plot_of, object device)
        {
            dynamic worst = worst_margin;
            dynamic worst_plot = worst_plot_of;
            dynamic margins = Activator.CreateInstance(record("CopperStructure+WorstMarginPerPlot"));
            margins.f_worst_margin_per_plot = new float[12];
            margins.i_worst_margin_freq_per_plot = new int[12];
            for (int plot = 0; plots != null && plot < plots.Length && plot < 12; plot++)
            {
                float[] values = ((dynamic)plots.GetValue(plot)).f_pair_data_points;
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
                        worst_plot.worst_plot_device = (dynamic)device;
                        worst_plot.i_plot_pair_id = plot;
                        worst_plot.f_worst_margin = margin;
                        worst_plot.i_worst_margin_freq = i;
                    }
                }
            }
            return margins;
        }
    }
}
