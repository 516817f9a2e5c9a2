using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using eXport.APIs.ReportModule;
using eXport.Localization;
using eXport.Structure;

namespace eXport.APIs.PostProcessingModule
{
    /// <summary>
    /// Alien crosstalk (AXT) post processing: the power sum of the disturbers' crosstalk, the
    /// worst margins against the limit line and the victim list.
    /// </summary>
    public class AXTPostProcessing
    {
        /// <summary>
        /// Adds one disturber's crosstalk (0.01 dB) to a running power sum (0.01 dB): the powers
        /// 10^(-dB/10) add up. A running sum of 0 is empty, so the first value is taken as it is.
        /// </summary>
        public static int sumPSData(int power_sum, short value)
        {
            if (power_sum == 0)
                return value;
            double linear = Math.Pow(10, -power_sum / 1000.0) + Math.Pow(10, -value / 1000.0);
            return (int)Math.Round(-10 * Math.Log10(linear) * 100);
        }

        /// <summary>A value in 0.01 dB as dB.</summary>
        public static double getLogScaleValue(double value)
        {
            return value * 0.01;
        }

        /// <summary>The power sum of every disturber of the result, per pair and end.</summary>
        public static AxtSummationData getAxtSummationData(AXTStructure.OverallAXTFullTestResult axt_test_result, AxtSummationType type)
        {
            int points = axt_test_result.max_no_freq_point;
            AxtSummationData sum = new AxtSummationData
            {
                sum_local_pair12 = new float[points], sum_local_pair36 = new float[points],
                sum_local_pair45 = new float[points], sum_local_pair78 = new float[points],
                sum_remote_pair12 = new float[points], sum_remote_pair36 = new float[points],
                sum_remote_pair45 = new float[points], sum_remote_pair78 = new float[points]
            };
            if (axt_test_result.XT_data == null)
                return sum;
            foreach (AXTStructure.IndPSData ps in axt_test_result.XT_data)
            {
                bool next = type == AxtSummationType.PSANEXT;
                add(sum.sum_local_pair12, next ? ps.PSANEXT_local_12 : ps.PSAACRF_local_12);
                add(sum.sum_local_pair36, next ? ps.PSANEXT_local_36 : ps.PSAACRF_local_36);
                add(sum.sum_local_pair45, next ? ps.PSANEXT_local_45 : ps.PSAACRF_local_45);
                add(sum.sum_local_pair78, next ? ps.PSANEXT_local_78 : ps.PSAACRF_local_78);
                add(sum.sum_remote_pair12, next ? ps.PSANEXT_remote_12 : ps.PSAACRF_remote_12);
                add(sum.sum_remote_pair36, next ? ps.PSANEXT_remote_36 : ps.PSAACRF_remote_36);
                add(sum.sum_remote_pair45, next ? ps.PSANEXT_remote_45 : ps.PSAACRF_remote_45);
                add(sum.sum_remote_pair78, next ? ps.PSANEXT_remote_78 : ps.PSAACRF_remote_78);
            }
            return sum;
        }

        private static void add(float[] sum, List<short> values)
        {
            if (values == null)
                return;
            for (int i = 0; i < sum.Length && i < values.Count; i++)
                sum[i] = sumPSData((int)sum[i], values[i]);
        }

        /// <summary>
        /// The worst (smallest) margin of each of the four pairs at each end against the limit
        /// line, over the first max_no_freq_point points (margin = value - limit, both in dB; the
        /// frequency index is the point's index in the plot, from 0). The overall worst margin
        /// decides PASS (0 or more) or FAIL.
        /// </summary>
        public static void getWorstCaseMargin(PointPair[] local_12, PointPair[] local_36, PointPair[] local_45, PointPair[] local_78,
            PointPair[] remote_12, PointPair[] remote_36, PointPair[] remote_45, PointPair[] remote_78,
            PointPair[] limit, int max_no_freq_point, ref CopperStructure.TestResultWorstMargin worst_margin)
        {
            PointPair[][] local = { local_12, local_36, local_45, local_78 };
            PointPair[][] remote = { remote_12, remote_36, remote_45, remote_78 };
            worst_margin.Local = perPlot(local, limit, max_no_freq_point);
            worst_margin.Remote = perPlot(remote, limit, max_no_freq_point);
            worst_margin.f_worst_margin = float.MaxValue;
            for (int i = 0; i < local.Length; i++)
                worst_margin.f_worst_margin = Math.Min(worst_margin.f_worst_margin,
                    Math.Min(worst_margin.Local.f_worst_margin_per_plot[i], worst_margin.Remote.f_worst_margin_per_plot[i]));
            worst_margin.testResultType = worst_margin.f_worst_margin >= 0 ? CommonStructure.ResultType.PASS : CommonStructure.ResultType.FAIL;
        }

        private static CopperStructure.WorstMarginPerPlot perPlot(PointPair[][] plots, PointPair[] limit, int max_no_freq_point)
        {
            CopperStructure.WorstMarginPerPlot result = new CopperStructure.WorstMarginPerPlot
            {
                f_worst_margin_per_plot = new float[12],
                i_worst_margin_freq_per_plot = new int[12]
            };
            for (int p = 0; p < plots.Length; p++)
            {
                result.f_worst_margin_per_plot[p] = float.MaxValue;
                int points = Math.Min(max_no_freq_point, Math.Min(plots[p].Length, limit.Length));
                for (int i = 0; i < points; i++)
                {
                    float margin = (float)(plots[p][i].Y - limit[i].Y);
                    if (margin < result.f_worst_margin_per_plot[p])
                    {
                        result.f_worst_margin_per_plot[p] = margin;
                        result.i_worst_margin_freq_per_plot[p] = i;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The pair with the smallest margin of one end (its name, "12", "36", "45" or "78"),
        /// that margin and its 1-based frequency index.
        /// </summary>
        public static void getWorstCaseMarginPerPlot(CopperStructure.WorstMarginPerPlot worst_margin, out string worst_pair, out float margin, out int worst_freq_index)
        {
            int worst = 0;
            for (int p = 1; p < 4; p++)
                if (worst_margin.f_worst_margin_per_plot[p] < worst_margin.f_worst_margin_per_plot[worst])
                    worst = p;
            worst_pair = ((CopperStructure.PairwiseRF)worst).ToString().Replace("PAIR_", "");
            margin = worst_margin.f_worst_margin_per_plot[worst];
            worst_freq_index = worst_margin.i_worst_margin_freq_per_plot[worst] + 1;
        }

        /// <summary>The victim list shows the copper results by their cable label only.</summary>
        public static void getListOfVictim(DataGridView victim_list)
        {
            foreach (DataGridViewColumn column in victim_list.Columns)
                column.Visible = column.Name == GlobalStrings.Database_Cable_Label || column.DataPropertyName == GlobalStrings.Database_Cable_Label;
        }
    }
}
