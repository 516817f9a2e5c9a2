/*
 * Builds a tab-separated report of one test result in a StringBuilder and writes it to a file.
 * Call one create method per instance, then saveCSV. Each create method starts with the same
 * common caption rows, then adds its own summary rows and a measurement table. Nothing clears the
 * builder, so a second create call on the same instance appends a second report under the first.
 * Lengths follow the LengthUnit setting at the moment the row is built.
 */
using System;
using System.IO;
using System.Text;
using eXport.Properties;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.MPOLPStructure;

namespace eXport.APIs.ReportModule
{
    /// <summary>
    /// The detail of one test result as a tab-separated file, in the manner of CSVSummaryReport:
    /// the result's information as caption and value rows, then its measurements, one row a
    /// frequency, fibre or channel. saveCSV writes what the create call built.
    /// </summary>
    class CSVDetailReport
    {
        /// <summary>
        /// Holds the whole report text from every create call until saveCSV writes it; one instance
        /// therefore stands for one file.
        /// </summary>
        private StringBuilder sb = new StringBuilder();
        private const String seperator = "\t";

        /// <summary>
        /// Each argument becomes one tab-separated cell through its ToString, so enum values appear
        /// by their names.
        /// </summary>
        private void appendRow(params object[] cells)
        {
            sb.AppendLine(string.Join(seperator, cells));
        }

        /// <summary>
        /// A LengthUnit of 0 means metres and any other value means feet; lengthValue uses the same
        /// test, so the caption and the number stay in step.
        /// </summary>
        private string lengthCaption()
        {
            return Convert.ToInt32(Settings.Default.LengthUnit) == 0 ? "Length(m)" : "Length(ft)";
        }

        /// <summary>
        /// Takes metres: with the unit set to 0 the value passes unchanged, otherwise it is
        /// multiplied by LengthConvert.FTtoMFactor.
        /// </summary>
        private double lengthValue(double meters)
        {
            return Convert.ToInt32(Settings.Default.LengthUnit) == 0 ? meters : meters * LengthConvert.FTtoMFactor;
        }

        /// <summary>
        /// Every report type starts with these eleven rows in this order. The reporting software
        /// version comes from the settings, not from the stored result.
        /// </summary>
        private void appendCommonInfo(AutoTestInfoCommon info, ResultType overall_result)
        {
            appendRow("Cable ID", info.cablelabel);
            appendRow("Date/Time", info.testtimestamp);
            appendRow("OverAll Result", overall_result);
            appendRow("Limit Name", info.limitname);
            appendRow("Operator", info.operator_name);
            appendRow("Site", info.sitename);
            appendRow("Local Device", info.localtester);
            appendRow("Local Device S/No", info.localsn);
            appendRow("Remote Device S/No", info.remotesn);
            appendRow("Device Firmware Version", info.localsoftver);
            appendRow("Reporting Software Version", Settings.Default.eXportVer);
        }

        /// <summary>
        /// Writes the summary rows, one worst-margin row for each of the eight parameters, then a
        /// table with one row per swept frequency.
        /// </summary>
        public void createCopperCSVReport(CopperTestResult copper_test_result)
        {
            CopperTestResultSummary summary = copper_test_result.copper_summary;
            appendCommonInfo(copper_test_result.autotest_info_common, summary.overall_result);
            appendRow("Wiremap Result", summary.wiremap_result);
            appendRow(lengthCaption(), string.Format("{0:0.0}", lengthValue(summary.length.f_overall_length)));
            appendRow("Resistance(Ohm)", string.Format("{0:0.00}", summary.f_overall_resistance));
            appendRow("Parameter", "Result", "Worst Margin(dB)", "Frequency(MHz)");
            appendWorstMargin("Insertion Loss", summary.IL);
            appendWorstMargin("Return Loss", summary.RL);
            appendWorstMargin("NEXT", summary.NEXT);
            appendWorstMargin("PSNEXT", summary.PSNEXT);
            appendWorstMargin("ACRF", summary.ACRF);
            appendWorstMargin("PSACRF", summary.PSACRF);
            appendWorstMargin("ACRN", summary.ACRN);
            appendWorstMargin("PSACRN", summary.PSACRN);

            // One row a frequency point: the local pair-wise IL and RL, the IL limit and the
            // pair-combination NEXT.
            SweepFreq sweep = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq;
            RFCopperTestResults local = copper_test_result.copper_measurement_data.local_meas_data;
            string[] pairs = { "12", "36", "45", "78" };
            string[] combos = { "12-36", "12-45", "12-78", "36-45", "36-78", "45-78" };
            StringBuilder header = new StringBuilder("Frequency(MHz)");
            foreach (string pair in pairs)
                header.Append(seperator + "IL " + pair);
            header.Append(seperator + "IL Limit");
            foreach (string pair in pairs)
                header.Append(seperator + "RL " + pair);
            foreach (string combo in combos)
                header.Append(seperator + "NEXT " + combo);
            sb.AppendLine(header.ToString());
            // The row count is the smaller of the display point count and the frequency array
            // length. With 500 display points and 1001 stored frequencies, 500 rows are written. A
            // missing frequency array leaves the header with no rows under it.
            int points = sweep.i_sweep_freq == null ? 0 : Math.Min(sweep.i_total_freq_pts_display, sweep.i_sweep_freq.Length);
            for (int i = 0; i < points; i++)
            {
                StringBuilder row = new StringBuilder(sweep.i_sweep_freq[i].ToString());
                for (int p = 0; p < pairs.Length; p++)
                    row.Append(seperator + dataPoint(local.IL.pair_wise, p, i));
                // Wrapping the single limit line in a one-element array lets dataPoint apply the
                // same bounds checks as the pair-wise plots, with plot index 0.
                row.Append(seperator + dataPoint(new[] { copper_test_result.updated_limit.Limits_InsertionLoss }, 0, i));
                for (int p = 0; p < pairs.Length; p++)
                    row.Append(seperator + dataPoint(local.RL.pair_wise, p, i));
                for (int c = 0; c < combos.Length; c++)
                    row.Append(seperator + dataPoint(local.NEXT.pair_combo, c, i));
                sb.AppendLine(row.ToString());
            }
        }

        /// <summary>
        /// The margin is written with two decimals. The frequency cell is
        /// worstPlot.i_worst_margin_freq as stored, with no conversion.
        /// </summary>
        private void appendWorstMargin(string parameter, TestResultWorstMargin worst_margin)
        {
            appendRow(parameter, worst_margin.testResultType, string.Format("{0:0.00}", worst_margin.f_worst_margin), worst_margin.worstPlot.i_worst_margin_freq);
        }

        /// <summary>
        /// A missing plot array, plot or point gives an empty cell rather than an exception, so
        /// every row keeps the header's column count. For example, if pair_wise has two entries,
        /// the RL 45 and RL 78 cells stay empty.
        /// </summary>
        private static string dataPoint(TestPairDataPoints[] plots, int plot, int point)
        {
            if (plots == null || plot >= plots.Length || plots[plot].f_pair_data_points == null || point >= plots[plot].f_pair_data_points.Length)
                return string.Empty;
            return string.Format("{0:0.00}", plots[plot].f_pair_data_points[point]);
        }

        /// <summary>
        /// fiberLength 1234 is written as 123.4 m, or converted when feet are selected. The eight
        /// result rows cover wavelength 1 for fibres 1 and 2 in both directions, then wavelength 2
        /// in the same order.
        /// </summary>
        public void createFiberCSVReport(FiberTier1TestResult fiber_test_result)
        {
            appendCommonInfo(fiber_test_result.autotest_info_common, fiber_test_result.overallResult);
            appendRow("Test Method", fiber_test_result.autotest_info_fiber.testMethod);
            appendRow("Set Reference Date", fiber_test_result.autotest_info_fiber.setRefDate);
            // fiberLength is stored in tenths of a metre.
            appendRow(lengthCaption(), string.Format("{0:0.0}", lengthValue(fiber_test_result.fiberLength / 10.0)));
            appendRow("Fiber", "WaveLength (nm)", "Direction", "Loss(dB)", "Limit(dB)", "Margin(dB)", "Result");
            short w1 = fiber_test_result.autotest_info_fiber.wavelength1;
            short w2 = fiber_test_result.autotest_info_fiber.wavelength2;
            appendFiberResult("1", w1, "L -> R", fiber_test_result.fiber1.Wavelength1_LocalToRemote);
            appendFiberResult("1", w1, "R -> L", fiber_test_result.fiber1.Wavelength1_RemoteToLocal);
            appendFiberResult("2", w1, "L -> R", fiber_test_result.fiber2.Wavelength1_LocalToRemote);
            appendFiberResult("2", w1, "R -> L", fiber_test_result.fiber2.Wavelength1_RemoteToLocal);
            appendFiberResult("1", w2, "L -> R", fiber_test_result.fiber1.Wavelength2_LocalToRemote);
            appendFiberResult("1", w2, "R -> L", fiber_test_result.fiber1.Wavelength2_RemoteToLocal);
            appendFiberResult("2", w2, "L -> R", fiber_test_result.fiber2.Wavelength2_LocalToRemote);
            appendFiberResult("2", w2, "R -> L", fiber_test_result.fiber2.Wavelength2_RemoteToLocal);
        }

        /// <summary>
        /// Loss and margin are stored in hundredths of a dB; the limit is loss plus margin.
        /// </summary>
        private void appendFiberResult(string fiber, short wavelength, string direction, FiberResultData data)
        {
            // For resultData 150 and margin 250, the row reads loss 1.5, limit 4 and margin 2.5.
            appendRow(fiber, wavelength, direction, data.resultData / 100.0, (data.resultData + data.margin) / 100.0, data.margin / 100.0, data.resultPassFailType);
        }

        /// <summary>
        /// The MPO report has no length row, and its channels are written in a single table.
        /// </summary>
        public void CreateMPOCSVDetailReport(MpoTestResult mpo_test_result)
        {
            appendCommonInfo(mpo_test_result.MpoTestInfo.commonMPOInfo, mpo_test_result.overallResult);
            appendRow("Reference Method", mpo_test_result.ReferenceMethod);
            appendRow("Connection Method", mpo_test_result.ConnectionMethod);
            appendRow("Set Reference Date", mpo_test_result.setRefTime);
            appendChannels(mpo_test_result.ConnectionMap, mpo_test_result.power, mpo_test_result.loss, mpo_test_result.margin, mpo_test_result.result);
        }

        public void CreateMPOLPCSVDetailReport(MpolpTestResult mpolp_test_result)
        {
            appendCommonInfo(mpolp_test_result.MpoTestInfo.commonMPOInfo, mpolp_test_result.overallResult);
            appendRow("Reference Method", mpolp_test_result.ReferenceMethod);
            appendRow("Connection Method", mpolp_test_result.ConnectionMethod);
            appendRow("Set Reference Date", mpolp_test_result.setRefDate);
            // length and lengthlimit are stored in tenths of a metre.
            appendRow(lengthCaption(), string.Format("{0:0.0}", lengthValue(mpolp_test_result.length * 0.1)));
            appendRow("Length Result", mpolp_test_result.Length_Result);
            // Each wavelength gets a row with its value, followed by its own channel table. Both
            // tables use the one connection map of the result.
            foreach (MpolpWavelengthResult wavelength in new[] { mpolp_test_result.wavelength_W1, mpolp_test_result.wavelength_W2 })
            {
                appendRow("WaveLength (nm)", wavelength.Wavelength);
                appendChannels(mpolp_test_result.ConnectionMap, wavelength.power, wavelength.loss, wavelength.margin, wavelength.result);
            }
        }

        /// <summary>
        /// One row a channel, power, loss and margin in hundredths; a channel whose connection
        /// map entry is Pass_NoFirstChannel has no connection and no row.
        /// </summary>
        private void appendChannels(short[] connection_map, short[] power, short[] loss, short[] margin, ResultType[] result)
        {
            appendRow("Channel", "Remote Channel", "Power(dBm)", "Loss(dB)", "Margin(dB)", "Result");
            // The loss array sets the number of rows, and a null loss leaves only the header.
            // Shorter power, margin, result or map arrays leave empty cells instead of failing.
            for (int i = 0; loss != null && i < loss.Length; i++)
            {
                // The map entry is compared with the integer value of
                // ResultType.Pass_NoFirstChannel. A matching channel writes no row, and the
                // numbering of later rows is not shifted.
                if (connection_map != null && i < connection_map.Length && connection_map[i] == (int)ResultType.Pass_NoFirstChannel)
                    continue;
                // Channels are numbered from 1, and the remote channel is the map entry plus 1, so
                // a map entry of 0 is written as remote channel 1.
                appendRow(i + 1,
                          connection_map != null && i < connection_map.Length ? (connection_map[i] + 1).ToString() : string.Empty,
                          power != null && i < power.Length ? (power[i] / 100.0).ToString() : string.Empty,
                          loss[i] / 100.0,
                          margin != null && i < margin.Length ? (margin[i] / 100.0).ToString() : string.Empty,
                          result != null && i < result.Length ? result[i].ToString() : string.Empty);
            }
        }

        /// <summary>
        /// Writes the report as CSVSummaryReport does: UTF-16 with a byte-order mark, overwriting
        /// any file there.
        /// </summary>
        public void saveCSV(string Filepath)
        {
            // The second argument false replaces any existing file rather than appending to it.
            using (StreamWriter outfile = new StreamWriter(Filepath, false, Encoding.Unicode))
            {
                // WriteLine writes the builder's text and then one more line break after the last
                // row.
                outfile.WriteLine(sb);
            }
        }
    }
}
