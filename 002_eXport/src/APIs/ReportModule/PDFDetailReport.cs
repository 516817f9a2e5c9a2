/*
 * Draws one measurement section of a copper cable test report onto a PDF page. A section has a
 * result icon and title, a worst-margin table with local and remote columns, and, for most
 * measurement kinds, one or two frequency charts. createContent picks its data path from the Loss
 * value and uses minWorstpair to find the worst pair or pair combination. It then reads that
 * pair's measured value, limit, margin and frequency from the CopperTestResult and samples the
 * traces into ZedGraph point lists. A shared block after the switch writes the table and passes
 * the lists to createGraphPane, while the PS case instead places up to three power-sum tables side
 * by side and builds no chart. Before any case runs, the method sets the instance fields minX and
 * maxX and calls apply3dBRule, and at the end it disposes its XGraphics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using eXport.Localization;
using static eXport.Structure.CommonStructure;
using System.Drawing;
using eXport.APIs.PostProcessingModule;
using eXport.Properties;
using static eXport.Structure.CopperStructure;
using ZedGraph;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    partial class PDFDetailReport
    {       
        #region Content

        /// <summary>
        /// Renders one report section into the band whose top-left corner is (loss_loc_x,
        /// loss_loc_y) and whose height is given; width is used only as the right end of the
        /// separator line under the section. The copper_test_result must carry sweep frequencies,
        /// per-pair traces, summary margins and limits for the requested loss_type, because every
        /// case indexes those arrays directly with no range checks. Layout rects are built first,
        /// then the switch fills the worst-margin variables and line lists, and then the shared
        /// table and chart code runs.
        /// </summary>
        public void createContent(PdfPage main_page, int loss_loc_x, int loss_loc_y, int width, int height, CopperTestResult copper_test_result, Loss loss_type)
        {
            // Brush and fonts shared by every drawing call in the section. All three fonts use the
            // instance's font_type and font_options: titles are 10 points, and table headings and
            // cells are 8 points.
            XSolidBrush black_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XFont title_font = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XFont result_table_font = new XFont(font_type, 8, XFontStyle.Regular, font_options);
            XFont worst_margin_info_font = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            // y_padding is the vertical step between table rows. Because rect_height is 0, every
            // row rect has zero height, so each row sits exactly 12 units below the previous one.
            // With loss_loc_y = 100 the five local rows fall at Y 132, 144, 156, 168 and 180.
            int y_padding = 12;
            int column_width = 250;

            // Values for the local column, which IL uses as its worst-margin column. Each case
            // overwrites them. For a Loss value without a case they keep these defaults, and the
            // shared table then prints an empty pair label and zeros.
            string worst_margin_pair = string.Empty;
            double worst_margin_value = 0;
            float worst_margin_limit = 0;
            double worst_margin = 0;
            double worst_margin_freq = 0;

            // Values for the right-hand column. RL, NEXT, ACRF, ACRN and the PS tables fill them
            // from the Remote summaries. IL fills them after the switch from
            // getPairWiseWorstValue, so for IL they hold the worst value rather than remote data.
            string worst_margin_pair_remote = string.Empty;
            double worst_margin_value_remote = 0;
            float worst_margin_limit_remote = 0;
            double worst_margin_remote = 0;
            double worst_margin_freq_remote = 0;

            // Horizontal offsets of the table headings from the section's left edge. The value
            // columns are placed at first_column_x - 10 and second_column_x - 10, which puts them
            // 80 and 120 units right of the row labels, directly under the Local and Remote
            // headings. The PS case uses the same 80 and 120 offsets directly.
            int first_column_x = 90;
            int second_column_x = 130;
            int title_width = 50;
            int rect_height = 0;

            // drawRemote makes the shared block draw the remote column and a second chart.
            // isPassed is set only by a PASS or MPAS summary and makes margins print with the
            // black brush instead of the getPassFailColorFromMargin brush. isSetFonts is set only
            // by the PS case, and when set it skips the shared block entirely.
            bool drawRemote = false;
            bool isPassed = false;
            bool isSetFonts = false;
            // Scratch values reused by every case. fstart is the first sweep index that the chart
            // sampling loop reads, and strPairCombo assembles the 'xx-yy' label for
            // pair-combination results.
            int fstart;
            string strPairCombo;

            // One-unit black pen for the separator line drawn under the finished section.
            XPen black_pen = new XPen(XColor.FromArgb(0, 0, 0), 1);
            // A single XGraphics draws everything in this section and is disposed at the very end
            // of the method. The separator runs horizontally along the band's bottom edge
            // (loss_loc_y + height), from loss_loc_x to width.
            XGraphics graph = XGraphics.FromPdfPage(main_page);
            Point start_line = new Point(loss_loc_x, loss_loc_y + height);
            Point end_line = new Point(width, loss_loc_y + height);

            // Testresult Local
            int textresult_loc_x = 15;

            // Ten-by-ten box for the section's result icon at the band's top-left corner; every
            // other position below is derived from it. With loss_loc_x = 20 and loss_loc_y = 100,
            // the section title starts at (35, 110), the Local heading at (110, 120) and the
            // Remote heading at (150, 120).
            XRect test_result_rect = new XRect(loss_loc_x, loss_loc_y, 10, 10);

            // The title sits 15 right of the icon and 10 below its top. The two column headings
            // are 20 below the icon's top, and local_title, 10 below, serves only as the origin
            // for the delay block further right.
            XRect test_result_title_y = new XRect(test_result_rect.X + textresult_loc_x, test_result_rect.Y + y_padding - 2, title_width, rect_height);
            XRect worst_margin_title = new XRect(test_result_rect.X + first_column_x, test_result_rect.Y + 20, title_width, rect_height);
            XRect worst_value_title = new XRect(test_result_rect.X + second_column_x, test_result_rect.Y + 20, title_width, rect_height);
            XRect local_title = new XRect(test_result_rect.X + first_column_x, test_result_rect.Y + 10, title_width, rect_height);

            //set result
            XRect test_result_worst_pair = new XRect(test_result_title_y.X - 5, worst_margin_title.Y + 12, column_width, rect_height);
            // Each row rect is placed below the previous one by its zero height plus y_padding, so
            // the five labels are spaced 12 apart. Their X is the title's X minus 5, which is 30
            // in the running example. The PS case rebuilds these five rects from a different
            // starting Y.
            XRect test_result_value = new XRect(test_result_worst_pair.X, test_result_worst_pair.Y + test_result_worst_pair.Height + y_padding, column_width, rect_height);
            XRect test_result_limit = new XRect(test_result_value.X, test_result_value.Y + test_result_value.Height + y_padding, column_width, rect_height);
            XRect test_result_margin = new XRect(test_result_limit.X, test_result_limit.Y + test_result_limit.Height + y_padding, column_width, rect_height);
            XRect test_result_frequency = new XRect(test_result_margin.X, test_result_margin.Y + test_result_margin.Height + y_padding, column_width, rect_height);

            // First value column: row label X plus first_column_x - 10, that is plus 80. In the
            // example the values start at X 110, directly under the Local heading. The PS case
            // rebuilds these rects at the same offset from its own rows.
            XRect first_column_local_worst_pair = new XRect(test_result_worst_pair.X + first_column_x - 10, test_result_worst_pair.Y, column_width, rect_height);
            XRect first_column_local_value = new XRect(test_result_value.X + first_column_x - 10, test_result_value.Y, column_width, rect_height);
            XRect first_column_local_limit = new XRect(test_result_limit.X + first_column_x - 10, test_result_limit.Y, column_width, rect_height);
            XRect first_column_local_margin = new XRect(test_result_margin.X + first_column_x - 10, test_result_margin.Y, column_width, rect_height);
            XRect first_column_local_frequency = new XRect(test_result_frequency.X + first_column_x - 10, test_result_frequency.Y, column_width, rect_height);

            // Second value column: row label X plus 120, under the Remote heading at X 150 in the
            // example. RL, NEXT, ACRF and ACRN write remote values here, and IL writes its
            // worst-value results here.
            XRect second_column_local_worst_pair = new XRect(test_result_worst_pair.X + second_column_x - 10, test_result_worst_pair.Y, column_width, rect_height);
            XRect second_column_local_value = new XRect(test_result_value.X + second_column_x - 10, test_result_value.Y, column_width, rect_height);
            XRect second_column_local_limit = new XRect(test_result_limit.X + second_column_x - 10, test_result_limit.Y, column_width, rect_height);
            XRect second_column_local_margin = new XRect(test_result_margin.X + second_column_x - 10, test_result_margin.Y, column_width, rect_height);
            XRect second_column_local_frequency = new XRect(test_result_frequency.X + second_column_x - 10, test_result_frequency.Y, column_width, rect_height);

            // third_column_* start at the first column's positions and are drawn only by the PS
            // case. That case overwrites them to sit title_width (50) right of its PSACRF local
            // column, and PSACRN may then chain its own placement from them.
            XRect third_column_worst_pair = new XRect(test_result_worst_pair.X + first_column_x - 10, test_result_worst_pair.Y, column_width, rect_height);
            XRect third_column_value = new XRect(test_result_value.X + first_column_x - 10, test_result_value.Y, column_width, rect_height);
            XRect third_column_limit = new XRect(test_result_limit.X + first_column_x - 10, test_result_limit.Y, column_width, rect_height);
            XRect third_column_margin = new XRect(test_result_margin.X + first_column_x - 10, test_result_margin.Y, column_width, rect_height);
            XRect third_column_frequency = new XRect(test_result_frequency.X + first_column_x - 10, test_result_frequency.Y, column_width, rect_height);

            // Right-hand block, drawn only by IL, for the NVP, delay, skew and resistance rows.
            // Its origin is local_title.X + 50 + 195, which is loss_loc_x + 335 (355 in the
            // example), and it starts 5 units above the band's top. The header row is 25 below
            // that origin, and the four data rows are 40, 55, 70 and 85 below it.
            XRect test_result_title = new XRect(local_title.X + local_title.Width + 195, local_title.Y - 15, 120, 80);
            XRect value_title = new XRect(test_result_title.X + 140, test_result_title.Y + 25, title_width, rect_height);
            XRect limit_title = new XRect(test_result_title.X + 165, test_result_title.Y + 25, title_width, rect_height);
            XRect margin_title = new XRect(test_result_title.X + 205, test_result_title.Y + 25, title_width, rect_height);

            // Row labels sit 55 right of the block origin and 15 apart vertically. In the example
            // they start at X 410, with Y from 135 down to 180 in steps of 15.
            XRect cable_nvp_title = new XRect(test_result_title.X + 55, test_result_title.Y + 40, title_width, rect_height);
            XRect delay_title = new XRect(test_result_title.X + 55, test_result_title.Y + 55, title_width, rect_height);
            XRect delay_skew_title = new XRect(test_result_title.X + 55, test_result_title.Y + 70, title_width, rect_height);
            XRect resistance_title = new XRect(test_result_title.X + 55, test_result_title.Y + 85, title_width, rect_height);

            // Value cells start 90 right of the labels (X 500 in the example). The limit cells sit
            // 32 further right (532) and the margin cells 65 further right (565), all on the same
            // Y as their label.
            XRect cable_nvp_bit = new XRect(cable_nvp_title.X + 90, cable_nvp_title.Y, title_width, rect_height);
            XRect delay_bit = new XRect(delay_title.X + 90, delay_title.Y, title_width, rect_height);
            XRect delay_skew_bit = new XRect(delay_skew_title.X + 90, delay_skew_title.Y, title_width, rect_height);
            XRect resistance_bit = new XRect(resistance_title.X + 90, resistance_title.Y, title_width, rect_height);

            XRect delay_limit_bit = new XRect(delay_bit.X + 32, delay_bit.Y, title_width, rect_height);
            XRect delay_skew_limit_bit = new XRect(delay_skew_bit.X + 32, delay_skew_bit.Y, title_width, rect_height);
            XRect resistance_limit_bit = new XRect(resistance_bit.X + 32, resistance_bit.Y, title_width, rect_height);

            XRect delay_margin_bit = new XRect(delay_bit.X + 65, delay_bit.Y, title_width, rect_height);
            XRect delay_skew_margin_bit = new XRect(delay_skew_bit.X + 65, delay_skew_bit.Y, title_width, rect_height);
            XRect resistance_margin_bit = new XRect(resistance_bit.X + 65, resistance_bit.Y, title_width, rect_height);

            // Point lists passed to createGraphPane. Each case adds its limit line or lines first,
            // then one trace for each valid pair or combination, so list order follows that
            // sequence. IL never adds to remote_lines, so it stays empty for IL.
            List<PointPairList> local_lines = new List<PointPairList>();
            List<PointPairList> remote_lines = new List<PointPairList>();

            // Worst-margin candidates for the current search, in the order expected by il,
            // next_nexRL or acrf. The position that minWorstpair returns is turned into a pair by
            // looking it up in the matching array.
            List<double> WP_value_list = new List<double>();

            // Position returned by the most recent minWorstpair call. Several cases run a local
            // search and then a remote search, so later reads see the remote result.
            int WP_pair_index = 0;
            // Position-to-enum tables for four pairs, six pair combinations and twelve ACRF
            // combinations. They are filled inside each case before minWorstpair's result is used.
            // The enum value, cast to int, then indexes both the measurement arrays and the
            // summary arrays.
            PairwiseRF[] il = new PairwiseRF[4];
            PairComboRF[] next_nexRL = new PairComboRF[6];
            PairComboACRF[] acrf = new PairComboACRF[12];

            // Color names stored as the tag of each ZedGraph point, passed as the third argument
            // of PointPairList.Add. They travel with the point lists into createGraphPane. Limit
            // points use RED or GREEN, and traces use the rest.
            string RED = "RED";
            string ORANGE = "ORANGE";
            string THISTLE = "THISTLE";
            string BLUE = "BLUE";
            string GREEN = "GREEN";
            string OLIVEDRAB = "OLIVEDRAB";
            string FUCHSIA = "FUCHSIA";
            string CHOCOLATE = "CHOCOLATE";
            string CORAL = "CORAL";
            string BROWN = "BROWN";
            string DARKORCHID = "DARKORCHID";
            string DARKTURQUOISE = "DARKTURQUOISE";
            string YELLOW = "YELLOW";

            // local_chart is the box for the current chart and is reassigned before the remote
            // chart is drawn. special_freq and special_limit keep the last green limit point of
            // the current case, so the red limit line can be joined to it after the loop.
            XRect local_chart;
            double special_freq = 0;
            double special_limit = 0;
            // Sweep frequencies are multiplied by 0.001 to give the MHz shown in the tables and
            // used as chart X values. A sweep entry of 250000 becomes 250.
            float freq_scale = 0.001f;

            // minX is the first sweep frequency. maxX is the last displayed one, rounded to a
            // whole number with the default banker's rounding, so 100.5 gives 100 and 101.5 gives
            // 102. With i_total_freq_pts_display = 1001 the last value read is i_sweep_freq[1000].
            // A display count of 0 makes that index -1 and throws before anything is drawn.
            minX = (float)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[0] * freq_scale);
            maxX = (float)Math.Round((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display - 1] * freq_scale));
            // Validity flags for each pair and pair combination, derived from the cable's number
            // of pairs. Every trace below is added to the chart lists only when its flag is set.
            // Adding the limit lines does not depend on these flags.
            CopperPostProcessing.PSFourPairsValidity pair_validity = CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);
            // Called once, before the switch, with the loss kind and the IL 3 dB and 4 dB
            // frequency-point indices. RL, NEXT and ACRN read the same info_3dB_rule indices later
            // to split their limit lines into green and red parts.
            apply3dBRule(loss_type, copper_test_result.info_3dB_rule.IL_3dB_freqPts, copper_test_result.info_3dB_rule.IL_4dB_freqPts);

            XRect ps_worst_pair_rect, ps_value_rect, ps_limit_rect, ps_margin_rect, ps_frequency_rect;

            // Each case computes the worst-margin values, draws its icon and title, and fills the
            // line lists. A Loss value with no case leaves every list empty and every value at its
            // default, and then runs the shared table block after the switch.
            switch (loss_type)
            {
                // IL builds local data only: one worst-margin column, four per-pair traces and a
                // single red limit line. It also draws the NVP, delay, skew and resistance block
                // on the right and sets drawRemote to false.
                case Loss.IL:
                    WP_value_list.Clear();
                    // A probe name containing CBL_TYPE_COAX or CBL_TYPE_N, after upper-casing, is
                    // handled as a single-pair case. Only the first summary margin enters the
                    // search, and the pair label is the coax constant.
                    if (copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX) || copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_N))
                    {
                        WP_value_list.Add(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[0]);
                        worst_margin_pair = CBL_TYPE_COAX;
                    }
                    else
                    {
                        WP_value_list.Add(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[3]);
                        worst_margin_pair = il[WP_pair_index].ToString().Replace("PAIR_", "");
                    }

                    // Mapping from list position to pair for the four-pair searches: positions 0
                    // to 3 become pairs 12, 36, 45 and 78.
                    il[0] = PairwiseRF.PAIR_12;
                    il[1] = PairwiseRF.PAIR_36;
                    il[2] = PairwiseRF.PAIR_45;
                    il[3] = PairwiseRF.PAIR_78;

                    // The search result selects the worst pair. For non-coax probes the label is
                    // the enum name without its 'PAIR_' prefix, so PAIR_36 prints as 36.
                    WP_pair_index = minWorstpair(WP_value_list);
                    if (!copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX) && !copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_N))
                    {
                        worst_margin_pair = il[WP_pair_index].ToString().Replace("PAIR_", "");
                    }
                    // The worst value is the measured IL of the chosen pair at that pair's
                    // worst-margin frequency index, rounded to two decimals with midpoints away
                    // from zero. For example, 12.125 becomes 12.13, and the table later shows it
                    // as 12.1. Limit, margin and frequency come from the same index, so all four
                    // table cells describe one sweep point.
                    worst_margin_value = Convert.ToDouble(Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero));
                    // The limit is read unrounded from the updated limit curve at the same sweep
                    // index as the value. Margin is taken from the summary and rounded the same
                    // way as the value, not recomputed as limit minus value.
                    worst_margin_limit = copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                    worst_margin = Math.Round((double)copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero);
                    // Frequency of the worst point in MHz. For example, i_sweep_freq at that index
                    // = 100000 gives 100.
                    worst_margin_freq = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;
                    // The icon is chosen from the five result types, and any other value leaves
                    // the box empty. IL never sets isPassed, so its margins always go through
                    // getPassFailColorFromMargin.
                    if (copper_test_result.copper_summary.IL.testResultType == ResultType.PASS)
                    {
                        graph.DrawImage(Resources.pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.IL.testResultType == ResultType.FAIL)
                    {
                        graph.DrawImage(Resources.fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.IL.testResultType == ResultType.MFAI)
                    {
                        graph.DrawImage(Resources.star_fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.IL.testResultType == ResultType.MPAS)
                    {
                        graph.DrawImage(Resources.star_pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.IL.testResultType == ResultType.INFO)
                    {
                        graph.DrawImage(Resources.info_report, test_result_rect);
                    }
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Insertion_Loss + " : "), title_font, black_brush, test_result_title_y);

                    // The four IL traces in pair_wise order 0 to 3, which matches the il mapping.
                    // The limit array is indexed with the same sweep index as the traces.
                    List<float[]> FarEndIL = new List<float[]>();
                    float[] InsertionLossLimit;
                    PointPairList il_limit_line = new PointPairList();
                    PointPairList il12_line = new PointPairList();
                    PointPairList il36_line = new PointPairList();
                    PointPairList il45_line = new PointPairList();
                    PointPairList il78_line = new PointPairList();

                    FarEndIL.Add(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points);
                    FarEndIL.Add(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points);
                    FarEndIL.Add(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points);
                    FarEndIL.Add(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points);
                    InsertionLossLimit = copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points;

                    // Create Far-End Insertion Loss Line
                    fstart = copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]] %
                        Settings.Default.CopperSettingResolutionPoint;
                    // fstart is the worst-margin index modulo the resolution setting, so stepping
                    // from fstart by that setting always lands on the worst point. With a
                    // resolution of 4 and a worst index of 37, fstart is 1 and the loop samples 1,
                    // 5, 9, …, 37, and so on up to the last displayed point. A resolution setting
                    // of 0 would throw at the modulo.
                    for (int i = fstart; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += Settings.Default.CopperSettingResolutionPoint)
                    {
                        float local_freq = (float)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * freq_scale);
                        // A limit point is added only while the frequency is at or below
                        // i_max_limit_freq, which is compared in MHz here. So the red line stops
                        // where the limit ends, while the pair traces continue across the full
                        // display range.
                        if (copper_test_result.updated_limit.i_max_limit_freq >= local_freq)
                        {
                            il_limit_line.Add(local_freq, InsertionLossLimit[i], RED);
                        }
                        // Traces are sampled at every visited index whatever the limit cutoff,
                        // each tagged with its own color.
                        il12_line.Add(local_freq, FarEndIL[0][i], ORANGE);
                        il36_line.Add(local_freq, FarEndIL[1][i], THISTLE);
                        il45_line.Add(local_freq, FarEndIL[2][i], BLUE);
                        il78_line.Add(local_freq, FarEndIL[3][i], YELLOW);
                    }

                    // The limit line goes in first, then each valid pair in 12, 36, 45, 78 order.
                    local_lines.Add(il_limit_line);

                    if (pair_validity.valid12)
                    {
                        local_lines.Add(il12_line);
                    }
                    if (pair_validity.valid36)
                    {
                        local_lines.Add(il36_line);
                    }
                    if (pair_validity.valid45)
                    {
                        local_lines.Add(il45_line);
                    }
                    if (pair_validity.valid78)
                    {
                        local_lines.Add(il78_line);
                    }

                    /* Title result table */
                    value_title.X -= 15;
                    // These nudges place the centered headers over the table on the right.
                    // Measured from loss_loc_x, the value, limit and margin headers end up
                    // centered at 485, 518 and 555. The value, limit and margin cells they head
                    // begin at 480, 512 and 545.
                    limit_title.X -= 7;
                    margin_title.X -= 10;
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Value), result_table_font, black_brush, value_title, XStringFormats.Center);
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Limit), result_table_font, black_brush, limit_title, XStringFormats.Center);
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Margin), result_table_font, black_brush, margin_title, XStringFormats.Center);

                    /* Testresult table*/
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Cable_NVP + " : "), worst_margin_info_font, black_brush, cable_nvp_title);
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Propagational_Delay + " (ns):"), worst_margin_info_font, black_brush, delay_title);

                    // The NVP is divided by 10 before printing, so a stored 695 prints as 69.5.
                    // The '0.0#' format shows one or two decimals.
                    graph.DrawString(string.Format("{0:0.0#}", copper_test_result.autotest_info_copper.cableNVP / 10.0), worst_margin_info_font, black_brush, cable_nvp_bit);
                    
                    // propDelayResult is the worst propagation delay across the four round-trip
                    // delays. delayResult merges the four pair results and the skew result into
                    // one icon state. resistanceResult uses the same helper on the DC resistance
                    // pair results and the resistance delta.
                    double propDelayResult = CopperPostProcessing.getWorstPropDelay(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36,
                        copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78);
                    ResultType delayResult = CopperPostProcessing.getPropDelayResult(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36,
                        copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew);
                    ResultType resistanceResult = CopperPostProcessing.getPropDelayResult(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12, copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36,
                        copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45, copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78, copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.resistance_delta);
                    
                    // The delay value's brush comes from comparing it with Limit_delay through the
                    // two-argument getPassFailColorFromMargin.
                    graph.DrawString(string.Format("{0:0.0#}", propDelayResult), worst_margin_info_font, getPassFailColorFromMargin(propDelayResult, copper_test_result.limit_ldi.Limit_delay), delay_bit);
                    
                    // When checkVersion returns true for the local software version, or the delay
                    // limit equals 99999, the margin and limit cells show dashes. string.Format
                    // with the format '-' has no placeholder, so the extra argument is ignored and
                    // only '-' is drawn.
                    if (CopperPostProcessing.checkVersion("6.2.0", copper_test_result.autotest_info_common.localsoftver) || copper_test_result.limit_ldi.Limit_delay == 99999)
                    {
                        graph.DrawString(string.Format("-", copper_test_result.limit_ldi.Limit_delay - propDelayResult), worst_margin_info_font, getPassFailColorFromMargin(propDelayResult, copper_test_result.limit_ldi.Limit_delay), delay_margin_bit);
                        graph.DrawString(string.Format("-", copper_test_result.limit_ldi.Limit_delay), worst_margin_info_font, black_brush, delay_limit_bit);
                    }
                    else
                    {
                        // Otherwise the margin is limit minus value. A limit of 555 and a delay of
                        // 420.5 print 134.5 as the margin and 555.0 as the limit.
                        graph.DrawString(string.Format("{0:0.0#}", copper_test_result.limit_ldi.Limit_delay - propDelayResult), worst_margin_info_font, getPassFailColorFromMargin(propDelayResult, copper_test_result.limit_ldi.Limit_delay), delay_margin_bit);
                        graph.DrawString(string.Format("{0:0.0#}", copper_test_result.limit_ldi.Limit_delay), worst_margin_info_font, black_brush, delay_limit_bit);
                    }

                    // Coax probes have no skew row. The four resistance rects are moved into the
                    // skew row so the block has no empty line, and the skew label, value, limit
                    // and margin are not drawn.
                    if (copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                    {
                        resistance_title = delay_skew_title;
                        resistance_bit = delay_skew_bit;
                        resistance_margin_bit = delay_skew_margin_bit;
                        resistance_limit_bit = delay_skew_limit_bit;
                    }
                    else
                    {
                        graph.DrawString(string.Format(GlobalStrings.TestResult_Delay_Skew + " (ns):"), worst_margin_info_font, black_brush, delay_skew_title);
                        // Skew value and margin are compared with Limit_delay_skew. The same
                        // version check, or a skew limit of 99999, switches the margin and limit
                        // cells to dashes.
                        graph.DrawString(string.Format("{0:0.0#}", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew), worst_margin_info_font, getPassFailColorFromMargin(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew, copper_test_result.limit_ldi.Limit_delay_skew), delay_skew_bit);
                        if (CopperPostProcessing.checkVersion("6.2.0", copper_test_result.autotest_info_common.localsoftver) || copper_test_result.limit_ldi.Limit_delay_skew == 99999)
                        {
                            graph.DrawString(string.Format("-", copper_test_result.limit_ldi.Limit_delay_skew - copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew), worst_margin_info_font,
                                getPassFailColorFromMargin(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew, copper_test_result.limit_ldi.Limit_delay_skew), delay_skew_margin_bit);
                            graph.DrawString(string.Format("-", copper_test_result.limit_ldi.Limit_delay_skew), worst_margin_info_font, black_brush, delay_skew_limit_bit);
                        }
                        else
                        {
                            graph.DrawString(string.Format("{0:0.0#}", copper_test_result.limit_ldi.Limit_delay_skew - copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew), worst_margin_info_font,
                                getPassFailColorFromMargin(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew, copper_test_result.limit_ldi.Limit_delay_skew), delay_skew_margin_bit);
                            graph.DrawString(string.Format("{0:0.0#}", copper_test_result.limit_ldi.Limit_delay_skew), worst_margin_info_font, black_brush, delay_skew_limit_bit);
                        }
                    }
                    // After a coax swap this label lands in the skew row. Otherwise it stays in
                    // the fourth row.
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Resistance + " (Ohm): "), worst_margin_info_font, black_brush, resistance_title);
                    // The overall resistance is rounded to one decimal with midpoints away from
                    // zero before formatting, so 12.25 shows as 12.3.
                    graph.DrawString(string.Format("{0:0.0#}", Math.Round(copper_test_result.copper_summary.f_overall_resistance, 1,
                                                        MidpointRounding.AwayFromZero)), worst_margin_info_font, getPassFailColorFromMargin(copper_test_result.copper_summary.f_overall_resistance, copper_test_result.limit_ldi.Limit_loop_resistance), resistance_bit);

                    // A loop-resistance limit of 9999 prints dashes for both margin and limit.
                    // Otherwise the margin is limit minus resistance, rounded to one decimal, so
                    // 25 - 12.25 = 12.75 shows as 12.8.
                    if (copper_test_result.limit_ldi.Limit_loop_resistance != 9999)
                    {
                        graph.DrawString(string.Format("{0:0.0#}", Math.Round(copper_test_result.limit_ldi.Limit_loop_resistance - copper_test_result.copper_summary.f_overall_resistance, 1,
                                                        MidpointRounding.AwayFromZero)), worst_margin_info_font, getPassFailColorFromMargin(copper_test_result.copper_summary.f_overall_resistance, copper_test_result.limit_ldi.Limit_loop_resistance), resistance_margin_bit);
                        graph.DrawString(string.Format("{0:0.0#}", copper_test_result.limit_ldi.Limit_loop_resistance), worst_margin_info_font, black_brush, resistance_limit_bit);
                    }
                    else
                    {
                        graph.DrawString(string.Format("{0}", "-"), worst_margin_info_font, black_brush, resistance_margin_bit);
                        graph.DrawString(string.Format("{0}", "-"), worst_margin_info_font, black_brush, resistance_limit_bit);
                    }

                    // Each icon rect is built from the row above and moved down 5, so its 10-unit
                    // box ends exactly at the Y of the row it marks. For example, the delay icon
                    // spans from the NVP row + 5 to the delay row, and the NVP row itself has no
                    // icon.
                    XRect delay_icon_rect = new XRect(cable_nvp_title.X - 12, cable_nvp_title.Y + 5, 10, 10);
                    XRect delay_skew_icon_rect = new XRect(delay_title.X - 12, delay_title.Y + 5, 10, 10);
                    XRect resistance_icon_rect = new XRect(delay_skew_title.X - 12, delay_skew_title.Y + 5, 10, 10);

                    // The delay icon shows the combined delayResult rather than only the
                    // propagation delay value.
                    if (delayResult == ResultType.PASS)
                    {
                        graph.DrawImage(Resources.pass_report, delay_icon_rect);
                    }
                    else if (delayResult == ResultType.FAIL)
                    {
                        graph.DrawImage(Resources.fail_report, delay_icon_rect);
                    }
                    else if (delayResult == ResultType.MFAI)
                    {
                        graph.DrawImage(Resources.star_fail_report, delay_icon_rect);
                    }
                    else if (delayResult == ResultType.MPAS)
                    {
                        graph.DrawImage(Resources.star_pass_report, delay_icon_rect);
                    }
                    else if (delayResult == ResultType.INFO)
                    {
                        graph.DrawImage(Resources.info_report, delay_icon_rect);
                    }

                    // For coax the resistance icon takes the skew icon's slot, matching the text
                    // move above, and no skew icon is drawn. For other probes the skew icon comes
                    // from round_trip_delay_result.delay_skew.
                    if (copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
                    {
                        resistance_icon_rect = delay_skew_icon_rect;
                    }
                    else if (copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew == ResultType.PASS)
                    {
                        graph.DrawImage(Resources.pass_report, delay_skew_icon_rect);
                    }
                    else if (copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew == ResultType.FAIL)
                    {
                        graph.DrawImage(Resources.fail_report, delay_skew_icon_rect);
                    }
                    else if (copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew == ResultType.MFAI)
                    {
                        graph.DrawImage(Resources.star_fail_report, delay_skew_icon_rect);
                    }
                    else if (copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew == ResultType.MPAS)
                    {
                        graph.DrawImage(Resources.star_pass_report, delay_skew_icon_rect);
                    }
                    else if (copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew == ResultType.INFO)
                    {
                        graph.DrawImage(Resources.info_report, delay_skew_icon_rect);
                    }

                    // The resistance icon is drawn in its current slot: the fourth row normally,
                    // or the skew row for coax.
                    if (resistanceResult == ResultType.PASS)
                    {
                        graph.DrawImage(Resources.pass_report, resistance_icon_rect);
                    }
                    else if (resistanceResult == ResultType.FAIL)
                    {
                        graph.DrawImage(Resources.fail_report, resistance_icon_rect);
                    }
                    else if (resistanceResult == ResultType.MFAI)
                    {
                        graph.DrawImage(Resources.star_fail_report, resistance_icon_rect);
                    }
                    else if (resistanceResult == ResultType.MPAS)
                    {
                        graph.DrawImage(Resources.star_pass_report, resistance_icon_rect);
                    }
                    else if (resistanceResult == ResultType.INFO)
                    {
                        graph.DrawImage(Resources.info_report, resistance_icon_rect);
                    }
                    // IL writes its main table in the IL-specific branch after the switch.
                    // drawRemote and isSetFonts both false, together with loss_type == IL, route
                    // it there.
                    drawRemote = false;
                    isSetFonts = false;
                    break;
                // RL reports separate local and remote worst margins and draws two charts. With
                // the SpecialRL option selected, its limit line can split into a green part and a
                // red part.
                case Loss.RL:
                    WP_value_list.Clear();
                    if (copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX) || copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_N))
                    {
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[0]);
                        worst_margin_pair = CBL_TYPE_COAX;
                    }
                    else
                    {
                        worst_margin_pair = il[WP_pair_index].ToString().Replace("PAIR_", "");
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[3]);
                    }

                    il[0] = PairwiseRF.PAIR_12;
                    il[1] = PairwiseRF.PAIR_36;
                    il[2] = PairwiseRF.PAIR_45;
                    il[3] = PairwiseRF.PAIR_78;

                    // The local search runs first. WP_pair_index then selects the local worst
                    // pair's value, limit, margin and frequency.
                    WP_pair_index = minWorstpair(WP_value_list);
                    if (!copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX) && !copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_N))
                    {
                        worst_margin_pair = il[WP_pair_index].ToString().Replace("PAIR_", "");
                    }
 
                    worst_margin_value = Convert.ToDouble(Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero));
                    worst_margin_limit = copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                    worst_margin = Convert.ToDouble(Math.Round(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero));
                    worst_margin_freq = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;
                    // The list is cleared and refilled with the remote margins. il keeps the same
                    // mapping, so the remote search reuses it.
                    WP_value_list.Clear();

                    if (copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX) || copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_N))
                    {
                        worst_margin_pair_remote = CBL_TYPE_COAX;
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[0]);
                    }
                    else
                    {
                        worst_margin_pair_remote = il[WP_pair_index].ToString().Replace("PAIR_", "");
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[3]);
                    }

                    // From here on WP_pair_index holds the remote search result. The fstart
                    // computed below therefore reads the local worst-frequency index of the pair
                    // this remote search picked.
                    WP_pair_index = minWorstpair(WP_value_list);
                    if (!copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX) && !copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_N))
                    {
                        worst_margin_pair_remote = il[WP_pair_index].ToString().Replace("PAIR_", "");
                    }
 
                    // Remote values come from remote_meas_data and the RL.Remote summary, while
                    // the limit curve is the same one used for the local column.
                    worst_margin_value_remote = Convert.ToDouble(Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero));
                    worst_margin_limit_remote = copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                    worst_margin_remote = Convert.ToDouble(Math.Round(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero));
                    worst_margin_freq_remote = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;
                
                    // Only PASS and MPAS set isPassed, which turns the margins in both the local
                    // and remote columns of the shared table black.
                    if (copper_test_result.copper_summary.RL.testResultType == ResultType.PASS)
                    {
                        isPassed = true;
                        graph.DrawImage(Resources.pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.RL.testResultType == ResultType.FAIL)
                    {
                        graph.DrawImage(Resources.fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.RL.testResultType == ResultType.MFAI)
                    {
                        graph.DrawImage(Resources.star_fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.RL.testResultType == ResultType.MPAS)
                    {
                        isPassed = true;
                        graph.DrawImage(Resources.star_pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.RL.testResultType == ResultType.INFO)
                    {
                        graph.DrawImage(Resources.info_report, test_result_rect);
                    }
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Return_Loss + " : "), title_font, black_brush, test_result_title_y);

                    // The four local and four remote RL traces are gathered in pair_wise order 0
                    // to 3. rl_local_pass and rl_local_fail hold the green and red limit parts and
                    // are shared by both charts.
                    List<float[]> ReturnLoss_Local = new List<float[]>();
                    List<float[]> ReturnLoss_Remote = new List<float[]>();
                    float[] ReturnLoss_Limit;
                    PointPairList rl_local_fail = new PointPairList();
                    PointPairList rl_local_pass = new PointPairList();
                    PointPairList rl12_local_line = new PointPairList();
                    PointPairList rl36_local_line = new PointPairList();
                    PointPairList rl45_local_line = new PointPairList();
                    PointPairList rl78_local_line = new PointPairList();
                    PointPairList rl12_remote_line = new PointPairList();
                    PointPairList rl36_remote_line = new PointPairList();
                    PointPairList rl45_remote_line = new PointPairList();
                    PointPairList rl78_remote_line = new PointPairList();

                    ReturnLoss_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points);
                    ReturnLoss_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points);
                    ReturnLoss_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points);
                    ReturnLoss_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points);

                    ReturnLoss_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points);
                    ReturnLoss_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points);
                    ReturnLoss_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points);
                    ReturnLoss_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points);

                    ReturnLoss_Limit = copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points;

                    // Create Return Loss Lines
                    fstart = copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]] %
                        Settings.Default.CopperSettingResolutionPoint;
                    // rl_special and rl_normal record whether any limit point landed before or at
                    // or after the IL 3 dB index. The limit is split only when the SpecialRL bit
                    // is set in copper_parameters. Otherwise every point goes to the red list.
                    bool rl_special = false;
                    bool rl_normal = false;
                    for (int i = fstart; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += Settings.Default.CopperSettingResolutionPoint)
                    {
                        float local_freq = (float)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * freq_scale);
                        if (copper_test_result.updated_limit.i_max_limit_freq >= local_freq)
                        {
                            // With SpecialRL selected, limit points whose sweep index is below
                            // IL_3dB_freqPts go to the green list and the rest to the red list.
                            // With a 3 dB index of 20, a resolution of 4 and fstart 1, points 1 to
                            // 17 are green and 21 onward are red.
                            if (((int)copper_test_result.copper_summary.copper_parameters & (int)ConfigSelection.PlotRL_Selection.SpecialRL) > 0)
                            {
                                if (i >= copper_test_result.info_3dB_rule.IL_3dB_freqPts)
                                {
                                    rl_normal = true;
                                    rl_local_fail.Add(local_freq, ReturnLoss_Limit[i], RED);
                                }
                                else
                                {
                                    rl_special = true;
                                    // special_freq and special_limit are overwritten on every
                                    // green point. Since i only increases, they end up holding the
                                    // highest-frequency green point.
                                    special_freq = local_freq;
                                    special_limit = ReturnLoss_Limit[i];
                                    rl_local_pass.Add(local_freq, ReturnLoss_Limit[i], GREEN);
                                }
                            }
                            else
                            {
                                rl_normal = true;
                                rl_local_fail.Add(local_freq, ReturnLoss_Limit[i], RED);
                            }
                        }
                        // Local and remote traces are added at every sampled index, independent of
                        // the limit cutoff. The remote traces reuse the local frequency for their
                        // X values.
                        rl12_local_line.Add(local_freq, ReturnLoss_Local[0][i], ORANGE);
                        rl36_local_line.Add(local_freq, ReturnLoss_Local[1][i], THISTLE);
                        rl45_local_line.Add(local_freq, ReturnLoss_Local[2][i], BLUE);
                        rl78_local_line.Add(local_freq, ReturnLoss_Local[3][i], YELLOW);
                        rl12_remote_line.Add(local_freq, ReturnLoss_Remote[0][i], ORANGE);
                        rl36_remote_line.Add(local_freq, ReturnLoss_Remote[1][i], THISTLE);
                        rl45_remote_line.Add(local_freq, ReturnLoss_Remote[2][i], BLUE);
                        rl78_remote_line.Add(local_freq, ReturnLoss_Remote[3][i], YELLOW);
                    }

                    // When both parts exist, the last green point is appended to the red list and
                    // the list is re-sorted. PointPairList.Sort orders by X by default, so the red
                    // line begins where the green one ends. In the example, point 17 goes in front
                    // of red points 21, 25 and onward.
                    if (rl_special)
                    {
                        if (rl_normal)
                        {
                            rl_local_fail.Add(special_freq, special_limit, RED);
                            rl_local_fail.Sort();
                        }
                    }

                    // The green part is charted only when it has at least two points. Both charts
                    // receive the same green and red list objects.
                    if (rl_special && rl_local_pass.Count > 1)
                    {
                        local_lines.Add(rl_local_pass);
                        remote_lines.Add(rl_local_pass);
                    }

                    if (rl_normal)
                    {
                        local_lines.Add(rl_local_fail);
                        remote_lines.Add(rl_local_fail);
                    }

                    // Local traces come first, then remote traces, each filtered by the same four
                    // pair validity flags.
                    if (pair_validity.valid12)
                    {
                        local_lines.Add(rl12_local_line);
                    }
                    if (pair_validity.valid36)
                    {
                        local_lines.Add(rl36_local_line);
                    }
                    if (pair_validity.valid45)
                    {
                        local_lines.Add(rl45_local_line);
                    }
                    if (pair_validity.valid78)
                    {
                        local_lines.Add(rl78_local_line);
                    }
                    
                    if (pair_validity.valid12)
                    {
                        remote_lines.Add(rl12_remote_line);
                    }
                    if (pair_validity.valid36)
                    {
                        remote_lines.Add(rl36_remote_line);
                    }
                    if (pair_validity.valid45)
                    {
                        remote_lines.Add(rl45_remote_line);
                    }
                    if (pair_validity.valid78)
                    {
                        remote_lines.Add(rl78_remote_line);
                    }
                    // drawRemote set to true makes the shared block draw the Remote column and a
                    // second chart.
                    isSetFonts = false;
                    drawRemote = true;
                    break;
                // NEXT works on six pair combinations instead of four pairs. Positions 0 to 5 of
                // the margin list map to 1236, 1245, 1278, 3645, 3678 and 4578 through next_nexRL.
                case Loss.NEXT:
                    WP_value_list.Clear();
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[0]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[1]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[2]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[3]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[4]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[5]);

                    next_nexRL[0] = PairComboRF.PAIR_1236;
                    next_nexRL[1] = PairComboRF.PAIR_1245;
                    next_nexRL[2] = PairComboRF.PAIR_1278;
                    next_nexRL[3] = PairComboRF.PAIR_3645;
                    next_nexRL[4] = PairComboRF.PAIR_3678;
                    next_nexRL[5] = PairComboRF.PAIR_4578;

                    WP_pair_index = minWorstpair(WP_value_list);
                    // Label formatting: PAIR_1245 loses its prefix to become 1245, and is then
                    // split after two characters into 12-45. Substring needs at least four
                    // characters, and every name placed in next_nexRL has exactly four after the
                    // prefix.
                    worst_margin_pair = next_nexRL[WP_pair_index].ToString().Replace("PAIR_", "");
                    strPairCombo = worst_margin_pair.Substring(0, 2);
                    strPairCombo = strPairCombo + "-" + worst_margin_pair.Substring(2, 2);

                    worst_margin_pair = strPairCombo;
                    // The value is read from the chosen combination's local NEXT trace at that
                    // combination's worst-frequency index and rounded to two decimals. Limit,
                    // margin and frequency come from that same index.
                    worst_margin_value = Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[(int)next_nexRL[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_limit = copper_test_result.updated_limit.Limits_Next.f_pair_data_points[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]];
                    worst_margin = Math.Round(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[(int)next_nexRL[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero);

                    worst_margin_freq = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]] * freq_scale;
                    
                    WP_value_list.Clear();
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[0]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[1]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[2]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[3]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[4]);
                    WP_value_list.Add(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[5]);

                    // The remote search reuses next_nexRL. WP_pair_index now holds the remote
                    // result, which also drives fstart below.
                    WP_pair_index = minWorstpair(WP_value_list);

                    worst_margin_pair_remote = next_nexRL[WP_pair_index].ToString().Replace("PAIR_", "");
                    strPairCombo = worst_margin_pair_remote.Substring(0, 2);
                    strPairCombo = strPairCombo + "-" + worst_margin_pair_remote.Substring(2, 2);

                    worst_margin_pair_remote = strPairCombo;

                    // Remote value, limit, margin and frequency follow the same pattern, reading
                    // remote_meas_data and the NEXT.Remote summary.
                    worst_margin_value_remote = Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[(int)next_nexRL[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_limit_remote = copper_test_result.updated_limit.Limits_Next.f_pair_data_points[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]];
                    worst_margin_remote = Math.Round(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[(int)next_nexRL[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_freq_remote = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]] * freq_scale;
                    // PASS and MPAS set isPassed, so both margin columns print in black.
                    if (copper_test_result.copper_summary.NEXT.testResultType == ResultType.PASS)
                    {
                        isPassed = true;
                        graph.DrawImage(Resources.pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.NEXT.testResultType == ResultType.FAIL)
                    {
                        graph.DrawImage(Resources.fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.NEXT.testResultType == ResultType.MFAI)
                    {
                        graph.DrawImage(Resources.star_fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.NEXT.testResultType == ResultType.MPAS)
                    {
                        isPassed = true;
                        graph.DrawImage(Resources.star_pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.NEXT.testResultType == ResultType.INFO)
                    {
                        graph.DrawImage(Resources.info_report, test_result_rect);
                    }

                    // Six local and six remote NEXT traces in pair_combo order 0 to 5, plus the
                    // green and red limit parts that both charts share.
                    List<float[]> NEXT_Result = new List<float[]>();
                    List<float[]> NEXT_Result_Remote = new List<float[]>();
                    float[] NEXT_Limit;
                    PointPairList next_local_pass = new PointPairList();
                    PointPairList next_local_fail = new PointPairList();
                    PointPairList next1236_local_line = new PointPairList();
                    PointPairList next1245_local_line = new PointPairList();
                    PointPairList next1278_local_line = new PointPairList();
                    PointPairList next3645_local_line = new PointPairList();
                    PointPairList next3678_local_line = new PointPairList();
                    PointPairList next4578_local_line = new PointPairList();
                    PointPairList next1236_remote_line = new PointPairList();
                    PointPairList next1245_remote_line = new PointPairList();
                    PointPairList next1278_remote_line = new PointPairList();
                    PointPairList next3645_remote_line = new PointPairList();
                    PointPairList next3678_remote_line = new PointPairList();
                    PointPairList next4578_remote_line = new PointPairList();

                    NEXT_Result.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points);
                    NEXT_Result.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points);
                    NEXT_Result.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points);
                    NEXT_Result.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points);
                    NEXT_Result.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points);
                    NEXT_Result.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points);

                    NEXT_Result_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points);
                    NEXT_Result_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points);
                    NEXT_Result_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points);
                    NEXT_Result_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points);
                    NEXT_Result_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points);
                    NEXT_Result_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points);

                    NEXT_Limit = copper_test_result.updated_limit.Limits_Next.f_pair_data_points;

                    graph.DrawString(string.Format(GlobalStrings.TestResult_NEXT + " : "), title_font, black_brush, test_result_title_y);

                    // Same sampling rule as IL: the start offset is the worst-frequency index
                    // modulo the resolution setting, so the worst point is among the sampled ones.
                    fstart = copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]] %
                        Settings.Default.CopperSettingResolutionPoint;
                    bool next_special = false;
                    bool next_normal = false;
                    for (int i = fstart; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += Settings.Default.CopperSettingResolutionPoint)
                    {
                        float local_freq = (float)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * freq_scale);
                        if (copper_test_result.updated_limit.i_max_limit_freq >= local_freq)
                        {
                            // The limit splits only when LimitGrade cast to int is at least 19 and
                            // the SpecialNEXT bit is set. The split point is IL_4dB_freqPts
                            // instead of the 3 dB index used by RL. Otherwise every in-range point
                            // goes to the red list.
                            if ((int)copper_test_result.updated_limit.LimitGrade >= 19 && ((int)copper_test_result.copper_summary.copper_parameters & (int)ConfigSelection.PlotNEXT_Selection.SpecialNEXT) > 0)
                            {
                                if (i >= copper_test_result.info_3dB_rule.IL_4dB_freqPts)
                                {
                                    next_normal = true;
                                    next_local_fail.Add(local_freq, NEXT_Limit[i], RED);
                                }
                                else
                                {
                                    next_special = true;
                                    special_freq = local_freq;
                                    special_limit = NEXT_Limit[i];
                                    next_local_pass.Add(local_freq, NEXT_Limit[i], GREEN);
                                }
                            }
                            else
                            {
                                next_normal = true;
                                next_local_fail.Add(local_freq, NEXT_Limit[i], RED);
                            }
                        }
                        // Six combinations get six colors. The first four reuse the ORANGE,
                        // THISTLE, BLUE and YELLOW order of the pair traces, and the last two add
                        // OLIVEDRAB and FUCHSIA.
                        next1236_local_line.Add(local_freq, NEXT_Result[0][i], ORANGE);
                        next1245_local_line.Add(local_freq, NEXT_Result[1][i], THISTLE);
                        next1278_local_line.Add(local_freq, NEXT_Result[2][i], BLUE);
                        next3645_local_line.Add(local_freq, NEXT_Result[3][i], YELLOW);
                        next3678_local_line.Add(local_freq, NEXT_Result[4][i], OLIVEDRAB);
                        next4578_local_line.Add(local_freq, NEXT_Result[5][i], FUCHSIA);
                        next1236_remote_line.Add(local_freq, NEXT_Result_Remote[0][i], ORANGE);
                        next1245_remote_line.Add(local_freq, NEXT_Result_Remote[1][i], THISTLE);
                        next1278_remote_line.Add(local_freq, NEXT_Result_Remote[2][i], BLUE);
                        next3645_remote_line.Add(local_freq, NEXT_Result_Remote[3][i], YELLOW);
                        next3678_remote_line.Add(local_freq, NEXT_Result_Remote[4][i], OLIVEDRAB);
                        next4578_remote_line.Add(local_freq, NEXT_Result_Remote[5][i], FUCHSIA);
                    }
                    // Same joining step as RL: the last green point is added to the red list and
                    // the list is sorted by X, so the two parts meet.
                    if (next_special)
                    {
                        if (next_normal)
                        {
                            next_local_fail.Add(special_freq, special_limit, RED);
                            next_local_fail.Sort();
                        }
                    }
                    // The green part is charted only with at least two points, and the same list
                    // objects go to both charts.
                    if (next_special && next_local_pass.Count > 1)
                    {
                        local_lines.Add(next_local_pass);
                        remote_lines.Add(next_local_pass);
                    }

                    if (next_normal)
                    {
                        local_lines.Add(next_local_fail);
                        remote_lines.Add(next_local_fail);
                    }

                    // Each combination trace is added only when its validity flag is set, local
                    // first and then remote.
                    if (pair_validity.valid1236)
                    {
                        local_lines.Add(next1236_local_line);
                    }
                    if (pair_validity.valid1245)
                    {
                        local_lines.Add(next1245_local_line);
                    }
                    if (pair_validity.valid1278)
                    {
                        local_lines.Add(next1278_local_line);
                    }
                    if (pair_validity.valid3645)
                    {
                        local_lines.Add(next3645_local_line);
                    }
                    if (pair_validity.valid3678)
                    {
                        local_lines.Add(next3678_local_line);
                    }
                    if (pair_validity.valid4578)
                    {
                        local_lines.Add(next4578_local_line);
                    }

                    if (pair_validity.valid1236)
                    {
                        remote_lines.Add(next1236_remote_line);
                    }
                    if (pair_validity.valid1245)
                    {
                        remote_lines.Add(next1245_remote_line);
                    }
                    if (pair_validity.valid1278)
                    {
                        remote_lines.Add(next1278_remote_line);
                    }
                    if (pair_validity.valid3645)
                    {
                        remote_lines.Add(next3645_remote_line);
                    }
                    if (pair_validity.valid3678)
                    {
                        remote_lines.Add(next3678_remote_line);
                    }
                    if (pair_validity.valid4578)
                    {
                        remote_lines.Add(next4578_remote_line);
                    }
                    isSetFonts = false;
                    drawRemote = true;
                    break;
                // ACRF uses twelve directed combinations. The margin list is built from summary
                // positions 7, 8, 0, 1, 9, 10, 2, 3, 11, 6, 4 and 5, and acrf gives the enum for
                // each list position. After the search, the enum value cast to int, not the list
                // position, indexes the summary and measurement arrays.
                case Loss.ACRF:
                    WP_value_list.Clear();
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[7]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[8]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[0]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[1]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[9]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[10]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[2]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[3]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[11]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[6]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[4]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[5]);

                    acrf[0] = PairComboACRF.PAIR_ACRF_1236;
                    acrf[1] = PairComboACRF.PAIR_ACRF_1245;
                    acrf[2] = PairComboACRF.PAIR_ACRF_1278;
                    acrf[3] = PairComboACRF.PAIR_ACRF_3612;
                    acrf[4] = PairComboACRF.PAIR_ACRF_3645;
                    acrf[5] = PairComboACRF.PAIR_ACRF_3678;
                    acrf[6] = PairComboACRF.PAIR_ACRF_4512;
                    acrf[7] = PairComboACRF.PAIR_ACRF_4536;
                    acrf[8] = PairComboACRF.PAIR_ACRF_4578;
                    acrf[9] = PairComboACRF.PAIR_ACRF_7812;
                    acrf[10] = PairComboACRF.PAIR_ACRF_7836;
                    acrf[11] = PairComboACRF.PAIR_ACRF_7845;

                    WP_pair_index = minWorstpair(WP_value_list);
                    // The 'PAIR_ACRF_' prefix is stripped and the four digits are split, so
                    // PAIR_ACRF_3612 prints as 36-12.
                    worst_margin_pair = acrf[WP_pair_index].ToString().Replace("PAIR_ACRF_", "");
                    strPairCombo = worst_margin_pair.Substring(0, 2);
                    strPairCombo = strPairCombo + "-" + worst_margin_pair.Substring(2, 2);

                    worst_margin_pair = strPairCombo;
                    // Local value, limit, margin and frequency for the chosen combination, all
                    // read at its worst-frequency index with the ACRF limit curve.
                    worst_margin_value = Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[(int)acrf[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[(int)acrf[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_limit = copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[(int)acrf[WP_pair_index]]];
                    worst_margin = Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[(int)acrf[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_freq = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[(int)acrf[WP_pair_index]]] * freq_scale;

                    WP_value_list.Clear();
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[7]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[8]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[0]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[1]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[9]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[10]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[2]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[3]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[11]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[6]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[4]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[5]);

                    // The remote search uses the same list order and the same acrf table. Its
                    // WP_pair_index also decides fstart below.
                    WP_pair_index = minWorstpair(WP_value_list);

                    worst_margin_pair_remote = acrf[WP_pair_index].ToString().Replace("PAIR_ACRF_", "");
                    strPairCombo = worst_margin_pair_remote.Substring(0, 2);
                    strPairCombo = strPairCombo + "-" + worst_margin_pair_remote.Substring(2, 2);

                    worst_margin_pair_remote = strPairCombo;
                    worst_margin_value_remote = Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[(int)acrf[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[(int)acrf[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_limit_remote = copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[(int)acrf[WP_pair_index]]];
                    worst_margin_remote = Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[(int)acrf[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_freq_remote = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[(int)acrf[WP_pair_index]]] * freq_scale;
                    
                    // ACRF never sets isPassed, so its margins are always drawn with the
                    // getPassFailColorFromMargin brush.
                    if (copper_test_result.copper_summary.ACRF.testResultType == ResultType.PASS)
                    {
                        graph.DrawImage(Resources.pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.ACRF.testResultType == ResultType.FAIL)
                    {
                        graph.DrawImage(Resources.fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.ACRF.testResultType == ResultType.MFAI)
                    {
                        graph.DrawImage(Resources.star_fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.ACRF.testResultType == ResultType.MPAS)
                    {
                        graph.DrawImage(Resources.star_pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.ACRF.testResultType == ResultType.INFO)
                    {
                        graph.DrawImage(Resources.info_report, test_result_rect);
                    }
                    graph.DrawString(string.Format(GlobalStrings.TestResult_ACRF + " : "), title_font, black_brush, test_result_title_y);

                    // Twelve local and twelve remote trace slots, plus one red limit line that
                    // both charts share.
                    List<float[]> AcrFar_Local = new List<float[]>();
                    List<float[]> AcrFar_Remote = new List<float[]>();
                    float[] AcrFar_Limit;
                    PointPairList acrf_limit_line = new PointPairList();
                    PointPairList acrfL0_line = new PointPairList();
                    PointPairList acrfL1_line = new PointPairList();
                    PointPairList acrfL2_line = new PointPairList();
                    PointPairList acrfL3_line = new PointPairList();
                    PointPairList acrfL4_line = new PointPairList();
                    PointPairList acrfL5_line = new PointPairList();
                    PointPairList acrfL6_line = new PointPairList();
                    PointPairList acrfL7_line = new PointPairList();
                    PointPairList acrfL8_line = new PointPairList();
                    PointPairList acrfL9_line = new PointPairList();
                    PointPairList acrfL10_line = new PointPairList();
                    PointPairList acrfL11_line = new PointPairList();
                    PointPairList acrfR0_line = new PointPairList();
                    PointPairList acrfR1_line = new PointPairList();
                    PointPairList acrfR2_line = new PointPairList();
                    PointPairList acrfR3_line = new PointPairList();
                    PointPairList acrfR4_line = new PointPairList();
                    PointPairList acrfR5_line = new PointPairList();
                    PointPairList acrfR6_line = new PointPairList();
                    PointPairList acrfR7_line = new PointPairList();
                    PointPairList acrfR8_line = new PointPairList();
                    PointPairList acrfR9_line = new PointPairList();
                    PointPairList acrfR10_line = new PointPairList();
                    PointPairList acrfR11_line = new PointPairList();

                    // Traces are gathered in the position order 7, 8, 0, 1, 9, 10, 2, 3, 11, 4, 5,
                    // 6, which differs from the margin list in its last three entries. Each list
                    // slot keeps its own color.
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points);
                    AcrFar_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points);

                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points);
                    AcrFar_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points);

                    AcrFar_Limit = copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points;

                    // Start offset for sampling: the local worst-frequency index of the
                    // combination picked by the remote search, modulo the resolution setting.
                    fstart = copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[(int)acrf[WP_pair_index]] %
                        Settings.Default.CopperSettingResolutionPoint;
                    for (int i = fstart; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += Settings.Default.CopperSettingResolutionPoint)
                    {
                        float local_freq = (float)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * freq_scale);
                        // ACRF has no green and red split. Its single red limit line is cut off at
                        // i_max_limit_freq.
                        if (copper_test_result.updated_limit.i_max_limit_freq >= local_freq)
                        {
                            acrf_limit_line.Add(local_freq, AcrFar_Limit[i], RED);
                        }
                        // Each slot has its own color, except slots 7 and 8, which both use
                        // YELLOW.
                        acrfL0_line.Add(local_freq, AcrFar_Local[0][i], ORANGE);
                        acrfL1_line.Add(local_freq, AcrFar_Local[1][i], CORAL);
                        acrfL2_line.Add(local_freq, AcrFar_Local[2][i], BROWN);
                        acrfL3_line.Add(local_freq, AcrFar_Local[3][i], THISTLE);
                        acrfL4_line.Add(local_freq, AcrFar_Local[4][i], DARKORCHID);
                        acrfL5_line.Add(local_freq, AcrFar_Local[5][i], DARKTURQUOISE);
                        acrfL6_line.Add(local_freq, AcrFar_Local[6][i], BLUE);
                        acrfL7_line.Add(local_freq, AcrFar_Local[7][i], YELLOW);
                        acrfL8_line.Add(local_freq, AcrFar_Local[8][i], YELLOW);
                        acrfL9_line.Add(local_freq, AcrFar_Local[9][i], OLIVEDRAB);
                        acrfL10_line.Add(local_freq, AcrFar_Local[10][i], FUCHSIA);
                        acrfL11_line.Add(local_freq, AcrFar_Local[11][i], CHOCOLATE);

                        acrfR0_line.Add(local_freq, AcrFar_Remote[0][i], ORANGE);
                        acrfR1_line.Add(local_freq, AcrFar_Remote[1][i], CORAL);
                        acrfR2_line.Add(local_freq, AcrFar_Remote[2][i], BROWN);
                        acrfR3_line.Add(local_freq, AcrFar_Remote[3][i], THISTLE);
                        acrfR4_line.Add(local_freq, AcrFar_Remote[4][i], DARKORCHID);
                        acrfR5_line.Add(local_freq, AcrFar_Remote[5][i], DARKTURQUOISE);
                        acrfR6_line.Add(local_freq, AcrFar_Remote[6][i], BLUE);
                        acrfR7_line.Add(local_freq, AcrFar_Remote[7][i], YELLOW);
                        acrfR8_line.Add(local_freq, AcrFar_Remote[8][i], YELLOW);
                        acrfR9_line.Add(local_freq, AcrFar_Remote[9][i], OLIVEDRAB);
                        acrfR10_line.Add(local_freq, AcrFar_Remote[10][i], FUCHSIA);
                        acrfR11_line.Add(local_freq, AcrFar_Remote[11][i], CHOCOLATE);
                    }
                    // Each trace slot is gated by one combination flag: slots 0 and 3 by 1236, 1
                    // and 6 by 1245, 2 and 11 by 1278, 4 and 7 by 3645, 5 and 9 by 3678, and 8 and
                    // 10 by 4578. So each valid combination adds two traces.
                    local_lines.Add(acrf_limit_line);

                    if (pair_validity.valid1236)
                    {
                        local_lines.Add(acrfL0_line);
                    }
                    if (pair_validity.valid1245)
                    {
                        local_lines.Add(acrfL1_line);
                    }
                    if (pair_validity.valid1278)
                    {
                        local_lines.Add(acrfL2_line);
                    }
                    if (pair_validity.valid1236)
                    {
                        local_lines.Add(acrfL3_line);
                    }
                    if (pair_validity.valid3645)
                    {
                        local_lines.Add(acrfL4_line);
                    }
                    if (pair_validity.valid3678)
                    {
                        local_lines.Add(acrfL5_line);
                    }
                    if (pair_validity.valid1245)
                    {
                        local_lines.Add(acrfL6_line);
                    }
                    if (pair_validity.valid3645)
                    {
                        local_lines.Add(acrfL7_line);
                    }
                    if (pair_validity.valid4578)
                    {
                        local_lines.Add(acrfL8_line);
                    }
                    if (pair_validity.valid3678)
                    {
                        local_lines.Add(acrfL9_line);
                    }
                    if (pair_validity.valid4578)
                    {
                        local_lines.Add(acrfL10_line);
                    }
                    if (pair_validity.valid1278)
                    {
                        local_lines.Add(acrfL11_line);
                    }

                    // The remote chart gets the same limit line object and the same slot gating as
                    // the local chart.
                    remote_lines.Add(acrf_limit_line);

                    if (pair_validity.valid1236)
                    {
                        remote_lines.Add(acrfR0_line);
                    }
                    if (pair_validity.valid1245)
                    {
                        remote_lines.Add(acrfR1_line);
                    }
                    if (pair_validity.valid1278)
                    {
                        remote_lines.Add(acrfR2_line);
                    }
                    if (pair_validity.valid1236)
                    {
                        remote_lines.Add(acrfR3_line);
                    }
                    if (pair_validity.valid3645)
                    {
                        remote_lines.Add(acrfR4_line);
                    }
                    if (pair_validity.valid3678)
                    {
                        remote_lines.Add(acrfR5_line);
                    }
                    if (pair_validity.valid1245)
                    {
                        remote_lines.Add(acrfR6_line);
                    }
                    if (pair_validity.valid3645)
                    {
                        remote_lines.Add(acrfR7_line);
                    }
                    if (pair_validity.valid4578)
                    {
                        remote_lines.Add(acrfR8_line);
                    }
                    if (pair_validity.valid3678)
                    {
                        remote_lines.Add(acrfR9_line);
                    }
                    if (pair_validity.valid4578)
                    {
                        remote_lines.Add(acrfR10_line);
                    }
                    if (pair_validity.valid1278)
                    {
                        remote_lines.Add(acrfR11_line);
                    }

                    isSetFonts = false;
                    drawRemote = true;
                    break;
                // ACRN mirrors NEXT: six combinations mapped through next_nexRL, separate local
                // and remote searches, and a limit that may split at the IL 4 dB index.
                case Loss.ACRN:
                    WP_value_list.Clear();
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[0]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[1]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[2]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[3]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[4]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[5]);

                    next_nexRL[0] = PairComboRF.PAIR_1236;
                    next_nexRL[1] = PairComboRF.PAIR_1245;
                    next_nexRL[2] = PairComboRF.PAIR_1278;
                    next_nexRL[3] = PairComboRF.PAIR_3645;
                    next_nexRL[4] = PairComboRF.PAIR_3678;
                    next_nexRL[5] = PairComboRF.PAIR_4578;

                    WP_pair_index = minWorstpair(WP_value_list);
                    worst_margin_pair = next_nexRL[WP_pair_index].ToString().Replace("PAIR_", "");
                    strPairCombo = worst_margin_pair.Substring(0, 2);
                    strPairCombo = strPairCombo + "-" + worst_margin_pair.Substring(2, 2);

                    worst_margin_pair = strPairCombo;
                    // Local value, limit, margin and frequency for the chosen combination, read at
                    // its worst-frequency index with the ACRN limit curve.
                    worst_margin_value = Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[(int)next_nexRL[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_limit = copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]];
                    worst_margin = Math.Round(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[(int)next_nexRL[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_freq = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]] * freq_scale;

                    WP_value_list.Clear();
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[0]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[1]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[2]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[3]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[4]);
                    WP_value_list.Add(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[5]);

                    // Remote search. From here WP_pair_index refers to the remote worst
                    // combination, and fstart below uses it.
                    WP_pair_index = minWorstpair(WP_value_list);

                    worst_margin_pair_remote = next_nexRL[WP_pair_index].ToString().Replace("PAIR_", "");
                    strPairCombo = worst_margin_pair_remote.Substring(0, 2);
                    strPairCombo = strPairCombo + "-" + worst_margin_pair_remote.Substring(2, 2);

                    worst_margin_pair_remote = strPairCombo;
                    worst_margin_value_remote = Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[(int)next_nexRL[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_limit_remote = copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]];
                    worst_margin_remote = Math.Round(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[(int)next_nexRL[WP_pair_index]], 2,
                                                    MidpointRounding.AwayFromZero);
                    worst_margin_freq_remote = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]]] * freq_scale;
                    
                    // PASS and MPAS set isPassed, which makes both margin columns print in black.
                    if (copper_test_result.copper_summary.ACRN.testResultType == ResultType.PASS)
                    {
                        isPassed = true;
                        graph.DrawImage(Resources.pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.ACRN.testResultType == ResultType.FAIL)
                    {
                        graph.DrawImage(Resources.fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.ACRN.testResultType == ResultType.MFAI)
                    {
                        graph.DrawImage(Resources.star_fail_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.ACRN.testResultType == ResultType.MPAS)
                    {
                        isPassed = true;
                        graph.DrawImage(Resources.star_pass_report, test_result_rect);
                    }
                    else if (copper_test_result.copper_summary.ACRN.testResultType == ResultType.INFO)
                    {
                        graph.DrawImage(Resources.info_report, test_result_rect);
                    }
                    graph.DrawString(string.Format(GlobalStrings.TestResult_ACRN + " : "), title_font, black_brush, test_result_title_y);

                    // Six local and six remote ACRN traces in pair_combo order 0 to 5, plus green
                    // and red limit lists that both charts share.
                    List<float[]> AcrN_Local = new List<float[]>();
                    List<float[]> AcrN_Remote = new List<float[]>();
                    float[] AcrN_Limit;
                    PointPairList acrn_local_fail = new PointPairList();
                    PointPairList acrn_local_pass = new PointPairList();
                    PointPairList acrn1236_local_line = new PointPairList();
                    PointPairList acrn1245_local_line = new PointPairList();
                    PointPairList acrn1278_local_line = new PointPairList();
                    PointPairList acrn3645_local_line = new PointPairList();
                    PointPairList acrn3678_local_line = new PointPairList();
                    PointPairList acrn4578_local_line = new PointPairList();
                    PointPairList acrn1236_remote_line = new PointPairList();
                    PointPairList acrn1245_remote_line = new PointPairList();
                    PointPairList acrn1278_remote_line = new PointPairList();
                    PointPairList acrn3645_remote_line = new PointPairList();
                    PointPairList acrn3678_remote_line = new PointPairList();
                    PointPairList acrn4578_remote_line = new PointPairList();

                    AcrN_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points);
                    AcrN_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points);
                    AcrN_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points);
                    AcrN_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points);
                    AcrN_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points);
                    AcrN_Local.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points);

                    AcrN_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points);
                    AcrN_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points);
                    AcrN_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points);
                    AcrN_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points);
                    AcrN_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points);
                    AcrN_Remote.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points);

                    AcrN_Limit = copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points;

                    // ACRN uses a fixed step of 4 here instead of the resolution setting. With a
                    // worst index of 37, fstart is 1 and the loop reads 1, 5, 9 and onward, so the
                    // worst point is still included.
                    fstart = copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[(int)next_nexRL[WP_pair_index]] %
                        4;
                    bool acrn_special = false;
                    bool acrn_normal = false;
                    for (int i = fstart; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i += 4)
                    {
                        float local_freq = (float)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * freq_scale);
                        if (copper_test_result.updated_limit.i_max_limit_freq >= local_freq)
                        {
                            // Same split rule as NEXT: LimitGrade of at least 19 plus the
                            // SpecialNEXT bit, with the split at IL_4dB_freqPts.
                            if ((int)copper_test_result.updated_limit.LimitGrade >= 19 && ((int)copper_test_result.copper_summary.copper_parameters & (int)ConfigSelection.PlotNEXT_Selection.SpecialNEXT) > 0)
                            {
                                if (i >= copper_test_result.info_3dB_rule.IL_4dB_freqPts)
                                {
                                    acrn_normal = true;
                                    acrn_local_fail.Add(local_freq, AcrN_Limit[i], RED);
                                }
                                else
                                {
                                    acrn_special = true;
                                    special_freq = local_freq;
                                    special_limit = AcrN_Limit[i];
                                    acrn_local_pass.Add(local_freq, AcrN_Limit[i], GREEN);
                                }
                            }
                            else
                            {
                                acrn_normal = true;
                                acrn_local_fail.Add(local_freq, AcrN_Limit[i], RED);
                            }
                        }
                        acrn1236_local_line.Add(local_freq, AcrN_Local[0][i], ORANGE);
                        acrn1245_local_line.Add(local_freq, AcrN_Local[1][i], THISTLE);
                        acrn1278_local_line.Add(local_freq, AcrN_Local[2][i], BLUE);
                        acrn3645_local_line.Add(local_freq, AcrN_Local[3][i], YELLOW);
                        acrn3678_local_line.Add(local_freq, AcrN_Local[4][i], OLIVEDRAB);
                        acrn4578_local_line.Add(local_freq, AcrN_Local[5][i], FUCHSIA);
                        acrn1236_remote_line.Add(local_freq, AcrN_Remote[0][i], ORANGE);
                        acrn1245_remote_line.Add(local_freq, AcrN_Remote[1][i], THISTLE);
                        acrn1278_remote_line.Add(local_freq, AcrN_Remote[2][i], BLUE);
                        acrn3645_remote_line.Add(local_freq, AcrN_Remote[3][i], YELLOW);
                        acrn3678_remote_line.Add(local_freq, AcrN_Remote[4][i], OLIVEDRAB);
                        acrn4578_remote_line.Add(local_freq, AcrN_Remote[5][i], FUCHSIA);
                    }
                    // When both parts exist, the last green point joins the red list, which is
                    // then sorted by X.
                    if (acrn_special)
                    {
                        if (acrn_normal)
                        {
                            acrn_local_fail.Add(special_freq, special_limit, RED);
                            acrn_local_fail.Sort();
                        }
                    }
                    // The green part is added whenever any green point exists, even a single one.
                    if (acrn_special)
                    {
                        local_lines.Add(acrn_local_pass);
                        remote_lines.Add(acrn_local_pass);
                    }

                    if (acrn_normal)
                    {
                        local_lines.Add(acrn_local_fail);
                        remote_lines.Add(acrn_local_fail);
                    }

                    // Combination traces are gated by the six validity flags, local first and then
                    // remote.
                    if (pair_validity.valid1236)
                    {
                        local_lines.Add(acrn1236_local_line);
                    }
                    if (pair_validity.valid1245)
                    {
                        local_lines.Add(acrn1245_local_line);
                    }
                    if (pair_validity.valid1278)
                    {
                        local_lines.Add(acrn1278_local_line);
                    }
                    if (pair_validity.valid3645)
                    {
                        local_lines.Add(acrn3645_local_line);
                    }
                    if (pair_validity.valid3678)
                    {
                        local_lines.Add(acrn3678_local_line);
                    }
                    if (pair_validity.valid4578)
                    {
                        local_lines.Add(acrn4578_local_line);
                    }

                    if (pair_validity.valid1236)
                    {
                        remote_lines.Add(acrn1236_remote_line);
                    }
                    if (pair_validity.valid1245)
                    {
                        remote_lines.Add(acrn1245_remote_line);
                    }
                    if (pair_validity.valid1278)
                    {
                        remote_lines.Add(acrn1278_remote_line);
                    }
                    if (pair_validity.valid3645)
                    {
                        remote_lines.Add(acrn3645_remote_line);
                    }
                    if (pair_validity.valid3678)
                    {
                        remote_lines.Add(acrn3678_remote_line);
                    }
                    if (pair_validity.valid4578)
                    {
                        remote_lines.Add(acrn4578_remote_line);
                    }
                    drawRemote = true;
                    isSetFonts = false;
                    break;
                // The PS case draws up to three power-sum tables, PSNEXT, PSACRF and PSACRN, each
                // with a local and a remote column. They are placed left to right in the order
                // they are enabled by bits in copper_parameters. isSetFonts skips the shared
                // block, so no chart is built, and the separator is drawn inside this case.
                case Loss.PSVALUE:
                    isSetFonts = true;
                    drawRemote = false;

                    // check_PSNEXT and check_PSACRF tell later tables how many slots are already
                    // taken, which decides their X offsets.
                    bool check_PSNEXT = false;
                    bool check_PSACRF = false;

                    // The rows are rebuilt starting 27 below the title's Y (15 plus y_padding),
                    // then 12 apart. With loss_loc_y = 100 they fall at 137, 149, 161, 173 and
                    // 185, five below the non-PS rows.
                    test_result_worst_pair = new XRect(test_result_title_y.X - 5, test_result_title_y.Y + 15 + y_padding, column_width, rect_height);
                    test_result_value = new XRect(test_result_worst_pair.X, test_result_worst_pair.Y + test_result_worst_pair.Height + y_padding, column_width, rect_height);
                    test_result_limit = new XRect(test_result_value.X, test_result_value.Y + test_result_value.Height + y_padding, column_width, rect_height);
                    test_result_margin = new XRect(test_result_limit.X, test_result_limit.Y + test_result_limit.Height + y_padding, column_width, rect_height);
                    test_result_frequency = new XRect(test_result_margin.X, test_result_margin.Y + test_result_margin.Height + y_padding, column_width, rect_height);
                    // The row labels are drawn once and shared by all three tables.
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Worst_Pair + " : ", worst_margin_pair), worst_margin_info_font, black_brush, test_result_worst_pair);
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Value + "  (dB) : ", worst_margin_value), worst_margin_info_font, black_brush, test_result_value);
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Limit + "  (dB) : ", worst_margin_limit), worst_margin_info_font, black_brush, test_result_limit);
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Margin + "  (dB) : ", worst_margin), worst_margin_info_font, black_brush, test_result_margin);
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Frequency + "  (MHz) : ", worst_margin_freq), worst_margin_info_font, black_brush, test_result_frequency);

                    // PSNEXT, when selected, always takes the first slot. Its icon is at X + 95
                    // from the section edge and its title at + 90, with the Local and Remote
                    // headings at + 75 and + 115 from the title X.
                    if (((int)copper_test_result.copper_summary.copper_parameters & (int)ConfigSelection.CopperTest_Selection.PSNEXT) > 0)
                    {
                        check_PSNEXT = true;
                        if (copper_test_result.copper_summary.PSNEXT.testResultType == ResultType.PASS)
                        {
                            isPassed = true;
                            graph.DrawImage(Resources.pass_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                        }
                        else if (copper_test_result.copper_summary.PSNEXT.testResultType == ResultType.FAIL)
                        {
                            graph.DrawImage(Resources.fail_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                        }
                        else if (copper_test_result.copper_summary.PSNEXT.testResultType == ResultType.MFAI)
                        {
                            graph.DrawImage(Resources.star_fail_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                        }
                        else if (copper_test_result.copper_summary.PSNEXT.testResultType == ResultType.MPAS)
                        {
                            isPassed = true;
                            graph.DrawImage(Resources.star_pass_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                        }
                        else if (copper_test_result.copper_summary.PSNEXT.testResultType == ResultType.INFO)
                        {
                            graph.DrawImage(Resources.info_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                        }
                        graph.DrawString(string.Format(GlobalStrings.TestResult_PSNEXT + " : "), title_font, black_brush, test_result_title_y.X + 90, test_result_title_y.Y);
                        graph.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 75, test_result_title_y.Y + 12);
                        graph.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 115, test_result_title_y.Y + 12);

                        WP_value_list.Clear();
                        WP_value_list.Add(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[3]);

                        // The PS results are per pair, so the four-pair il mapping is reused for
                        // every PS search.
                        il[0] = PairwiseRF.PAIR_12;
                        il[1] = PairwiseRF.PAIR_36;
                        il[2] = PairwiseRF.PAIR_45;
                        il[3] = PairwiseRF.PAIR_78;
                        WP_pair_index = minWorstpair(WP_value_list);
                        worst_margin_pair = il[WP_pair_index].ToString().Replace("PAIR_", "");
                        worst_margin_value = Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_limit = copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                        worst_margin = Math.Round(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_freq = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;

                        /* Result table for Local*/
                        first_column_local_worst_pair = new XRect(test_result_worst_pair.X + 80, test_result_worst_pair.Y, column_width, rect_height);
                        // The local column is 80 right of the row labels. In the example that is
                        // 110, under the Local heading at title X 35 + 75.
                        first_column_local_value = new XRect(test_result_value.X + 80, test_result_value.Y, column_width, rect_height);
                        first_column_local_limit = new XRect(test_result_limit.X + 80, test_result_limit.Y, column_width, rect_height);
                        first_column_local_margin = new XRect(test_result_margin.X + 80, test_result_margin.Y, column_width, rect_height);
                        first_column_local_frequency = new XRect(test_result_frequency.X + 80, test_result_frequency.Y, column_width, rect_height);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_pair), worst_margin_info_font, black_brush, first_column_local_worst_pair);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_value), worst_margin_info_font, black_brush, first_column_local_value);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_limit), worst_margin_info_font, black_brush, first_column_local_limit);
                        // A PASS or MPAS PSNEXT result prints the margin in black. Otherwise the
                        // one-argument getPassFailColorFromMargin picks the brush from the margin
                        // alone.
                        if (isPassed)
                        {
                            graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, black_brush, first_column_local_margin);
                        }
                        else
                        {
                            graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, getPassFailColorFromMargin(worst_margin), first_column_local_margin);
                        }
                        graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq), worst_margin_info_font, black_brush, first_column_local_frequency);
                        
                        WP_value_list.Clear();
                        WP_value_list.Add(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[3]);

                        // The remote search reuses il. Its worst pair's values are read from
                        // remote_meas_data.PSNEXT and the PSNEXT.Remote summary.
                        WP_pair_index = minWorstpair(WP_value_list);
                        worst_margin_pair_remote = il[WP_pair_index].ToString().Replace("PAIR_", "");
                        worst_margin_value_remote = Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_limit_remote = copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                        worst_margin_remote = Math.Round(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_freq_remote = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;

                        // The remote column is at row X + 120, under the Remote heading at title X
                        // + 115 (150 in the example). PSACRF and PSACRN chain their own positions
                        // from these rects.
                        second_column_local_worst_pair = new XRect(test_result_worst_pair.X + 120, test_result_worst_pair.Y, column_width, rect_height);
                        second_column_local_value = new XRect(test_result_value.X + 120, test_result_value.Y, column_width, rect_height);
                        second_column_local_limit = new XRect(test_result_limit.X + 120, test_result_limit.Y, column_width, rect_height);
                        second_column_local_margin = new XRect(test_result_margin.X + 120, test_result_margin.Y, column_width, rect_height);
                        second_column_local_frequency = new XRect(test_result_frequency.X + 120, test_result_frequency.Y, column_width, rect_height);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_pair_remote), worst_margin_info_font, black_brush, second_column_local_worst_pair);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_value_remote), worst_margin_info_font, black_brush, second_column_local_value);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_limit_remote), worst_margin_info_font, black_brush, second_column_local_limit);
                        if (isPassed)
                        {
                            graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, black_brush, second_column_local_margin);
                        }
                        else
                        {
                            graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, getPassFailColorFromMargin(worst_margin_remote), second_column_local_margin);
                        }
                        graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq_remote), worst_margin_info_font, black_brush, second_column_local_frequency);
                    }
                        
                    // PSACRF takes the second slot when PSNEXT ran, and the first slot otherwise.
                    // Its local values are computed before the icon is drawn. It never sets
                    // isPassed, but isPassed may already be true from PSNEXT.
                    if (((int)copper_test_result.copper_summary.copper_parameters & (int)ConfigSelection.CopperTest_Selection.PSACRF) > 0)
                    {
                        WP_value_list.Clear();
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[3]);

                        il[0] = PairwiseRF.PAIR_12;
                        il[1] = PairwiseRF.PAIR_36;
                        il[2] = PairwiseRF.PAIR_45;
                        il[3] = PairwiseRF.PAIR_78;
                        WP_pair_index = minWorstpair(WP_value_list);
                        worst_margin_pair = il[WP_pair_index].ToString().Replace("PAIR_", "");
                        worst_margin_value = Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_limit = copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                        worst_margin = Math.Round(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_freq = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;

                        if (check_PSNEXT)
                        {
                            // Second-slot icon at X + 245, 150 right of the first slot's icon,
                            // with its title and headings moved by the same 150.
                            if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.PASS)
                            {
                                graph.DrawImage(Resources.pass_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.FAIL)
                            {
                                graph.DrawImage(Resources.fail_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.MFAI)
                            {
                                graph.DrawImage(Resources.star_fail_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.MPAS)
                            {
                                graph.DrawImage(Resources.star_pass_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.INFO)
                            {
                                graph.DrawImage(Resources.info_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            graph.DrawString(string.Format(GlobalStrings.TestResult_PSACRF + " : "), title_font, black_brush, test_result_title_y.X + 240, test_result_title_y.Y);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 225, test_result_title_y.Y + 12);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 275, test_result_title_y.Y + 12);

                            // Second slot: the local column is 110 right of the PSNEXT remote
                            // column, which is row X + 230, and its remote column is 50 further at
                            // + 280. These line up with the headings at title X + 225 and + 275.
                            ps_worst_pair_rect = new XRect(second_column_local_worst_pair.X + 110, second_column_local_worst_pair.Y, column_width, rect_height);
                            ps_value_rect = new XRect(second_column_local_value.X + 110, second_column_local_value.Y, column_width, rect_height);
                            ps_limit_rect = new XRect(second_column_local_limit.X + 110, second_column_local_limit.Y, column_width, rect_height);
                            ps_margin_rect = new XRect(second_column_local_margin.X + 110, second_column_local_margin.Y, column_width, rect_height);
                            ps_frequency_rect = new XRect(second_column_local_frequency.X + 110, second_column_local_frequency.Y, column_width, rect_height);
                        }
                        else
                        {
                            if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.PASS)
                            {
                                graph.DrawImage(Resources.pass_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.FAIL)
                            {
                                graph.DrawImage(Resources.fail_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.MFAI)
                            {
                                graph.DrawImage(Resources.star_fail_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.MPAS)
                            {
                                graph.DrawImage(Resources.star_pass_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRF.testResultType == ResultType.INFO)
                            {
                                graph.DrawImage(Resources.info_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            graph.DrawString(string.Format(GlobalStrings.TestResult_PSACRF + " : "), title_font, black_brush, test_result_title_y.X + 90, test_result_title_y.Y);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 75, test_result_title_y.Y + 12);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 115, test_result_title_y.Y + 12);

                            // First slot when PSNEXT is off: the local column is at row X + 80,
                            // the same position PSNEXT would use.
                            ps_worst_pair_rect = new XRect(test_result_worst_pair.X + 80, test_result_worst_pair.Y, column_width, rect_height);
                            ps_value_rect = new XRect(test_result_value.X + 80, test_result_value.Y, column_width, rect_height);
                            ps_limit_rect = new XRect(test_result_limit.X + 80, test_result_limit.Y, column_width, rect_height);
                            ps_margin_rect = new XRect(test_result_margin.X + 80, test_result_margin.Y, column_width, rect_height);
                            ps_frequency_rect = new XRect(test_result_frequency.X + 80, test_result_frequency.Y, column_width, rect_height);
                        }
                        // Recorded so PSACRN knows the PSACRF slot is taken.
                        check_PSACRF = true;
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_pair), worst_margin_info_font, black_brush, ps_worst_pair_rect);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_value), worst_margin_info_font, black_brush, ps_value_rect);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_limit), worst_margin_info_font, black_brush, ps_limit_rect);
                        // PSACRF margins always use the one-argument margin brush, whatever
                        // isPassed holds.
                        graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, getPassFailColorFromMargin(worst_margin), ps_margin_rect);
                        graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq), worst_margin_info_font, black_brush, ps_frequency_rect);

                        WP_value_list.Clear();
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[3]);

                        // The remote search picks the worst remote pair, and its values fill the
                        // third_column rects.
                        WP_pair_index = minWorstpair(WP_value_list);
                        worst_margin_pair_remote = il[WP_pair_index].ToString().Replace("PAIR_", "");
                        worst_margin_value_remote = Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_limit_remote = copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                        worst_margin_remote = Math.Round(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_freq_remote = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;

                        // The remote column sits title_width (50) right of the PSACRF local
                        // column. third_column_* keep these positions, and PSACRN chains from them
                        // when both earlier tables ran.
                        third_column_worst_pair = new XRect(ps_worst_pair_rect.X + title_width, test_result_worst_pair.Y, column_width, rect_height);
                        third_column_value = new XRect(ps_value_rect.X + title_width, test_result_value.Y, column_width, rect_height);
                        third_column_limit = new XRect(ps_limit_rect.X + title_width, test_result_limit.Y, column_width, rect_height);
                        third_column_margin = new XRect(ps_margin_rect.X + title_width, test_result_margin.Y, column_width, rect_height);
                        third_column_frequency = new XRect(ps_frequency_rect.X + title_width, test_result_frequency.Y, column_width, rect_height);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_pair_remote), worst_margin_info_font, black_brush, third_column_worst_pair);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_value_remote), worst_margin_info_font, black_brush, third_column_value);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_limit_remote), worst_margin_info_font, black_brush, third_column_limit);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, getPassFailColorFromMargin(worst_margin_remote), third_column_margin);
                        graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq_remote), worst_margin_info_font, black_brush, third_column_frequency);
                    }

                    // PSACRN has four placements depending on which earlier tables ran. After
                    // both, it takes the third slot: icon at + 395, local column at row X + 380
                    // and remote column at + 430. After exactly one of them it takes the second
                    // slot, and otherwise the first.
                    if (((int)copper_test_result.copper_summary.copper_parameters & (int)ConfigSelection.CopperTest_Selection.PSACRN) > 0)
                    {
                        WP_value_list.Clear();
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[3]);

                        il[0] = PairwiseRF.PAIR_12;
                        il[1] = PairwiseRF.PAIR_36;
                        il[2] = PairwiseRF.PAIR_45;
                        il[3] = PairwiseRF.PAIR_78;
                        // Local worst pair for PSACRN, read with the PsAcrN limit curve at its
                        // worst-frequency index.
                        WP_pair_index = minWorstpair(WP_value_list);
                        worst_margin_pair = il[WP_pair_index].ToString().Replace("PAIR_", "");
                        worst_margin_value = Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_limit = copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                        worst_margin = Math.Round(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_freq = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;

                        if (check_PSNEXT && check_PSACRF)
                        {
                            if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.PASS)
                            {
                                isPassed = true;
                                graph.DrawImage(Resources.pass_report, test_result_rect.X + 395, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.FAIL)
                            {
                                graph.DrawImage(Resources.fail_report, test_result_rect.X + 395, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.MFAI)
                            {
                                graph.DrawImage(Resources.star_fail_report, test_result_rect.X + 395, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.MPAS)
                            {
                                isPassed = true;
                                graph.DrawImage(Resources.star_pass_report, test_result_rect.X + 395, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.INFO)
                            {
                                graph.DrawImage(Resources.info_report, test_result_rect.X + 395, test_result_rect.Y, 10, 10);
                            }
                            graph.DrawString(string.Format(GlobalStrings.TestResult_PSACRN + " : "), title_font, black_brush, test_result_title_y.X + 390, test_result_title_y.Y);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 375, test_result_title_y.Y + 12);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 425, test_result_title_y.Y + 12);

                            // Third slot: the local column is 100 right of the PSACRF remote
                            // column, so row X + 280 + 100 = + 380, under the heading at title X +
                            // 375.
                            ps_worst_pair_rect = new XRect(third_column_worst_pair.X + 100, test_result_worst_pair.Y, column_width, rect_height);
                            ps_value_rect = new XRect(third_column_value.X + 100, test_result_value.Y, column_width, rect_height);
                            ps_limit_rect = new XRect(third_column_limit.X + 100, test_result_limit.Y, column_width, rect_height);
                            ps_margin_rect = new XRect(third_column_margin.X + 100, test_result_margin.Y, column_width, rect_height);
                            ps_frequency_rect = new XRect(third_column_frequency.X + 100, test_result_frequency.Y, column_width, rect_height);
                        }
                        else if (check_PSNEXT && !check_PSACRF)
                        {
                            if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.PASS)
                            {
                                isPassed = true;
                                graph.DrawImage(Resources.pass_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.FAIL)
                            {
                                graph.DrawImage(Resources.fail_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.MFAI)
                            {
                                graph.DrawImage(Resources.star_fail_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.MPAS)
                            {
                                isPassed = true;
                                graph.DrawImage(Resources.star_pass_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.INFO)
                            {
                                graph.DrawImage(Resources.info_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            graph.DrawString(string.Format(GlobalStrings.TestResult_PSACRN + " : "), title_font, black_brush, test_result_title_y.X + 240, test_result_title_y.Y);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 225, test_result_title_y.Y + 12);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 275, test_result_title_y.Y + 12);

                            // PSNEXT only: second_column_local_* were rebuilt by PSNEXT, so this
                            // table lands at row X + 230, where PSACRF would otherwise go.
                            ps_worst_pair_rect = new XRect(second_column_local_worst_pair.X + 110, second_column_local_worst_pair.Y, column_width, rect_height);
                            ps_value_rect = new XRect(second_column_local_value.X + 110, second_column_local_value.Y, column_width, rect_height);
                            ps_limit_rect = new XRect(second_column_local_limit.X + 110, second_column_local_limit.Y, column_width, rect_height);
                            ps_margin_rect = new XRect(second_column_local_margin.X + 110, second_column_local_margin.Y, column_width, rect_height);
                            ps_frequency_rect = new XRect(second_column_local_frequency.X + 110, second_column_local_frequency.Y, column_width, rect_height);
                        }
                        else if (!check_PSNEXT && check_PSACRF)
                        {
                            if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.PASS)
                            {
                                isPassed = true;
                                graph.DrawImage(Resources.pass_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.FAIL)
                            {
                                graph.DrawImage(Resources.fail_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.MFAI)
                            {
                                graph.DrawImage(Resources.star_fail_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.MPAS)
                            {
                                isPassed = true;
                                graph.DrawImage(Resources.star_pass_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.INFO)
                            {
                                graph.DrawImage(Resources.info_report, test_result_rect.X + 245, test_result_rect.Y, 10, 10);
                            }
                            graph.DrawString(string.Format(GlobalStrings.TestResult_PSACRN + " : "), title_font, black_brush, test_result_title_y.X + 240, test_result_title_y.Y);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 225, test_result_title_y.Y + 12);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 275, test_result_title_y.Y + 12);

                            // PSACRF only: second_column_local_* still hold the positions set at
                            // the top of the method, which were built from the non-PS row start.
                            // The rows here are placed 10 below those positions.
                            ps_worst_pair_rect = new XRect(second_column_local_worst_pair.X + 110, second_column_local_worst_pair.Y + 10, column_width, rect_height);
                            ps_value_rect = new XRect(second_column_local_value.X + 110, second_column_local_value.Y + 10, column_width, rect_height);
                            ps_limit_rect = new XRect(second_column_local_limit.X + 110, second_column_local_limit.Y + 10, column_width, rect_height);
                            ps_margin_rect = new XRect(second_column_local_margin.X + 110, second_column_local_margin.Y + 10, column_width, rect_height);
                            ps_frequency_rect = new XRect(second_column_local_frequency.X + 110, second_column_local_frequency.Y + 10, column_width, rect_height);
                        }
                        else
                        {
                            if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.PASS)
                            {
                                isPassed = true;
                                graph.DrawImage(Resources.pass_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.FAIL)
                            {
                                graph.DrawImage(Resources.fail_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.MFAI)
                            {
                                graph.DrawImage(Resources.star_fail_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.MPAS)
                            {
                                isPassed = true;
                                graph.DrawImage(Resources.star_pass_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            else if (copper_test_result.copper_summary.PSACRN.testResultType == ResultType.INFO)
                            {
                                graph.DrawImage(Resources.info_report, test_result_rect.X + 95, test_result_rect.Y, 10, 10);
                            }
                            graph.DrawString(string.Format(GlobalStrings.TestResult_PSACRN + " : "), title_font, black_brush, test_result_title_y.X + 90, test_result_title_y.Y);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 75, test_result_title_y.Y + 12);
                            graph.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), worst_margin_info_font, black_brush, test_result_title_y.X + 115, test_result_title_y.Y + 12);

                            // No earlier PS table: first slot, with the local column at row X +
                            // 80.
                            ps_worst_pair_rect = new XRect(test_result_worst_pair.X + 80, test_result_worst_pair.Y, column_width, rect_height);
                            ps_value_rect = new XRect(test_result_value.X + 80, test_result_value.Y, column_width, rect_height);
                            ps_limit_rect = new XRect(test_result_limit.X + 80, test_result_limit.Y, column_width, rect_height);
                            ps_margin_rect = new XRect(test_result_margin.X + 80, test_result_margin.Y, column_width, rect_height);
                            ps_frequency_rect = new XRect(test_result_frequency.X + 80, test_result_frequency.Y, column_width, rect_height);
                        }

                        graph.DrawString(string.Format("{0:0.0}", worst_margin_pair), worst_margin_info_font, black_brush, ps_worst_pair_rect);
                        graph.DrawString(string.Format("{0:F1}", worst_margin_value), worst_margin_info_font, black_brush, ps_value_rect);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_limit), worst_margin_info_font, black_brush, ps_limit_rect);
                        // isPassed can carry over from the PSNEXT table, since nothing in this
                        // case clears it. A PASS or MPAS from either table prints these margins in
                        // black.
                        if (isPassed)
                        {
                            graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, black_brush, ps_margin_rect);
                        }
                        else
                        {
                            graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, getPassFailColorFromMargin(worst_margin), ps_margin_rect);
                        }
                        graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq), worst_margin_info_font, black_brush, ps_frequency_rect);

                        WP_value_list.Clear();
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[0]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[1]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[2]);
                        WP_value_list.Add(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[3]);

                        WP_pair_index = minWorstpair(WP_value_list);
                        worst_margin_pair_remote = il[WP_pair_index].ToString().Replace("PAIR_", "");
                        worst_margin_value_remote = Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[(int)il[WP_pair_index]].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_limit_remote = copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]];
                        worst_margin_remote = Math.Round(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[(int)il[WP_pair_index]], 2,
                                                        MidpointRounding.AwayFromZero);
                        worst_margin_freq_remote = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[(int)il[WP_pair_index]]] * freq_scale;

                        /* Result table for Remote*/
                        XRect remote_worst_pair_ = new XRect(ps_worst_pair_rect.X + title_width, test_result_worst_pair.Y, column_width, rect_height);
                        // The remote column sits title_width (50) right of the PSACRN local column
                        // chosen above, on the same row Y values.
                        XRect remote_value_ = new XRect(ps_value_rect.X + title_width, test_result_value.Y, column_width, rect_height);
                        XRect remote_limit_ = new XRect(ps_limit_rect.X + title_width, test_result_limit.Y, column_width, rect_height);
                        XRect remote_margin_ = new XRect(ps_margin_rect.X + title_width, test_result_margin.Y, column_width, rect_height);
                        XRect remote_freq_ = new XRect(ps_frequency_rect.X + title_width, test_result_frequency.Y, column_width, rect_height);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_pair_remote), worst_margin_info_font, black_brush, remote_worst_pair_);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_value_remote), worst_margin_info_font, black_brush, remote_value_);
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_limit_remote), worst_margin_info_font, black_brush, remote_limit_);
                        if (isPassed)
                        {
                            graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, black_brush, remote_margin_);
                        }
                        else
                        {
                            graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, getPassFailColorFromMargin(worst_margin_remote), remote_margin_);
                        }
                        graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq_remote), worst_margin_info_font, black_brush, remote_freq_);
                    }
                    /* DRAW SEPERATE LINE */
                    graph.DrawLine(black_pen, start_line, end_line); 
                    // The separator line above is the only bottom line for the PS case, because
                    // the post-switch blocks do not run for it.
                    break;
            }

            // Shared table and charts for RL, NEXT, ACRF, ACRN and any Loss value without a case.
            // PS is skipped through isSetFonts, and IL has its own branch below.
            if (!isSetFonts && loss_type != Loss.IL)
            {
                // Local heading over the first column. The row labels are the same five used by
                // IL, on the rows built at the top of the method.
                graph.DrawString(string.Format(GlobalStrings.TestResult_Local + " : "), worst_margin_info_font, black_brush, worst_margin_title);
                /* Result table for Local*/
                graph.DrawString(string.Format(GlobalStrings.TestResult_Worst_Pair + " : ", worst_margin_pair), worst_margin_info_font, black_brush, test_result_worst_pair);
                graph.DrawString(string.Format(GlobalStrings.TestResult_Value + "  (dB) : ", worst_margin_value), worst_margin_info_font, black_brush, test_result_value);
                graph.DrawString(string.Format(GlobalStrings.TestResult_Limit + "  (dB) : ", worst_margin_limit), worst_margin_info_font, black_brush, test_result_limit);
                graph.DrawString(string.Format(GlobalStrings.TestResult_Margin + "  (dB) : ", worst_margin), worst_margin_info_font, black_brush, test_result_margin);
                graph.DrawString(string.Format(GlobalStrings.TestResult_Frequency + "  (MHz) : ", worst_margin_freq), worst_margin_info_font, black_brush, test_result_frequency);
                // '{0:0.0}' has no effect on the pair label, because a string ignores format
                // specifiers, so '12-36' prints unchanged. Numeric values print with one decimal,
                // and the frequency with two or three.
                graph.DrawString(string.Format("{0:0.0}", worst_margin_pair), worst_margin_info_font, black_brush, first_column_local_worst_pair);
                graph.DrawString(string.Format("{0:0.0}", worst_margin_value), worst_margin_info_font, black_brush, first_column_local_value);
                graph.DrawString(string.Format("{0:0.0}", worst_margin_limit), worst_margin_info_font, black_brush, first_column_local_limit);
                // isPassed from a PASS or MPAS summary prints the margin in black. Otherwise its
                // brush comes from the margin's sign through getPassFailColorFromMargin.
                if (isPassed)
                {
                    graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, black_brush, first_column_local_margin);
                }
                else
                {
                    graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, getPassFailColorFromMargin(worst_margin), first_column_local_margin);
                }
                graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq), worst_margin_info_font, black_brush, first_column_local_frequency);
                // The local chart's left edge is 110 right of the first value column, which is
                // loss_loc_x + 200. It is 190 wide, starts 15 below the band's top and is height -
                // 10 tall. Both line lists are passed, tagged 'Local'.
                local_chart = new XRect(first_column_local_worst_pair.X + first_column_x + 20, (loss_loc_y + 15), 190, height - 10);
                createGraphPane(main_page, local_chart, graph, local_lines, remote_lines, "Local");

                // Set for RL, NEXT, ACRF and ACRN. It adds the Remote column and a second chart.
                if (drawRemote)
                {
                    /* Result table for Remote*/
                    graph.DrawString(string.Format(GlobalStrings.TestResult_Remote + " : "), worst_margin_info_font, black_brush, worst_value_title);
                    // Remote values go into the second column, under the Remote heading, using the
                    // same formats and margin coloring rule as the local column.
                    graph.DrawString(string.Format("{0:0.0}", worst_margin_pair_remote), worst_margin_info_font, black_brush, second_column_local_worst_pair);
                    graph.DrawString(string.Format("{0:0.0}", worst_margin_value_remote), worst_margin_info_font, black_brush, second_column_local_value);
                    graph.DrawString(string.Format("{0:0.0}", worst_margin_limit_remote), worst_margin_info_font, black_brush, second_column_local_limit);
                    if (isPassed)
                    {
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, black_brush, second_column_local_margin);
                    }
                    else
                    {
                        graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, getPassFailColorFromMargin(worst_margin_remote), second_column_local_margin);
                    }
                    graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq_remote), worst_margin_info_font, black_brush, second_column_local_frequency);
                    // The remote chart is 5 units right of the local one, at loss_loc_x + 395,
                    // with the same width, top and height, tagged 'Remote'.
                    local_chart = new XRect(local_chart.X + local_chart.Width + 5, local_chart.Y, 190, height - 10);
                    createGraphPane(main_page, local_chart, graph, local_lines, remote_lines, "Remote");
                }
                /* DRAW SEPERATE LINE */
                graph.DrawLine(black_pen, start_line, end_line);
            }
            else if (loss_type == Loss.IL)
            {
                // IL relabels its two columns as worst margin and worst value. The headings move
                // left by 30 and 10, to X 80 and 140 when loss_loc_x is 20.
                worst_margin_title.X -= 30;
                worst_value_title.X -= 10;
                graph.DrawString(string.Format(GlobalStrings.Menustrip_Worst_Margin + " : "), worst_margin_info_font, black_brush, worst_margin_title);
                // The row labels and local column use the IL worst-margin pair computed in the
                // switch.
                graph.DrawString(string.Format(GlobalStrings.TestResult_Worst_Pair + " : ", worst_margin_pair), worst_margin_info_font, black_brush, test_result_worst_pair);
                graph.DrawString(string.Format(GlobalStrings.TestResult_Value + "  (dB) : ", worst_margin_value), worst_margin_info_font, black_brush, test_result_value);
                graph.DrawString(string.Format(GlobalStrings.TestResult_Limit + "  (dB) : ", worst_margin_limit), worst_margin_info_font, black_brush, test_result_limit);
                graph.DrawString(string.Format(GlobalStrings.TestResult_Margin + "  (dB) : ", worst_margin), worst_margin_info_font, black_brush, test_result_margin);
                graph.DrawString(string.Format(GlobalStrings.TestResult_Frequency + "  (MHz) : ", worst_margin_freq), worst_margin_info_font, black_brush, test_result_frequency);
                graph.DrawString(string.Format("{0:0.0}", worst_margin_pair), worst_margin_info_font, black_brush, first_column_local_worst_pair);
                graph.DrawString(string.Format("{0:0.0}", worst_margin_value), worst_margin_info_font, black_brush, first_column_local_value);
                graph.DrawString(string.Format("{0:0.0}", worst_margin_limit), worst_margin_info_font, black_brush, first_column_local_limit);
                if (isPassed)
                {
                    graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, black_brush, first_column_local_margin);
                }
                else
                {
                    graph.DrawString(string.Format("{0:0.0}", worst_margin), worst_margin_info_font, getPassFailColorFromMargin(worst_margin), first_column_local_margin);
                }
                graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq), worst_margin_info_font, black_brush, first_column_local_frequency);
                // Same chart box as the shared block: left edge at loss_loc_x + 200, 190 wide.
                // remote_lines is empty for IL.
                local_chart = new XRect(first_column_local_worst_pair.X + first_column_x + 20, (loss_loc_y + 15), 190, height - 10);
                createGraphPane(main_page, local_chart, graph, local_lines, remote_lines, "Local");

                // The second column comes from getPairWiseWorstValue, which fills the remote
                // variables through out parameters. Here those variables carry the worst-value
                // results, not remote data. For coax probes the pair label is then replaced by the
                // coax constant.
                CopperPostProcessing.getPairWiseWorstValue(copper_test_result, out worst_margin_pair_remote, out worst_margin_value_remote, out worst_margin_limit_remote, out worst_margin_remote, out worst_margin_freq_remote);
                if (copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX) || copper_test_result.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_N))
                {
                    worst_margin_pair_remote = CBL_TYPE_COAX;
                }
                graph.DrawString(string.Format(GlobalStrings.Menustrip_Worst_Value + " : "), worst_margin_info_font, black_brush, worst_value_title);
                graph.DrawString(string.Format("{0:0.0}", worst_margin_pair_remote), worst_margin_info_font, black_brush, second_column_local_worst_pair);
                graph.DrawString(string.Format("{0:0.0}", worst_margin_value_remote), worst_margin_info_font, black_brush, second_column_local_value);
                graph.DrawString(string.Format("{0:0.0}", worst_margin_limit_remote), worst_margin_info_font, black_brush, second_column_local_limit);
                // IL never sets isPassed, so this margin is always drawn with the
                // getPassFailColorFromMargin brush.
                if (isPassed)
                {
                    graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, black_brush, second_column_local_margin);
                }
                else
                {
                    graph.DrawString(string.Format("{0:0.0}", worst_margin_remote), worst_margin_info_font, getPassFailColorFromMargin(worst_margin_remote), second_column_local_margin);
                }
                graph.DrawString(string.Format("{0:0.00#}", worst_margin_freq_remote), worst_margin_info_font, black_brush, second_column_local_frequency);
                // Separator under the IL section, using the same endpoints as the other paths.
                graph.DrawLine(black_pen, start_line, end_line);
            }
            // Disposing ends this XGraphics' drawing on main_page. PDFsharp allows only one
            // XGraphics per page at a time, so further drawing on the page must come after this
            // call.
            graph.Dispose();
        }

        #endregion Content
    }
}
