/*
 * Builds the detail view for whichever cable-parameter tab the user picks, and fully builds the
 * insertion loss tab. The tab handler only dispatches; loadILTabPage reads the form's shared
 * copper_test_result, fills five point lists (one limit and four pairs), and redraws the insertion
 * loss ZedGraph pane from them. It then fills the insertion loss grid with one worst-value row per
 * pair in the cable's pair set. The grid is sorted by value or by margin, following the check
 * state of the worst-value menu item. Sweep frequencies are multiplied by 0.001 (or divided by
 * 1000) so points and table rows match the MHz axis.
 */
using eXport.APIs.PostProcessingModule;
using static eXport.Structure.CopperStructure;
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using eXport.Localization;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// Finds the selected page by comparing it with each known tab page and calls that page's
        /// loader. If the selection matches none of them, nothing is redrawn. Loaders that take a
        /// flag get false here, so the graph fills its tab with no title instead of using the fixed
        /// overview snapshot size.
        /// </summary>
        private void tabControlCableParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if this handler is ever attached to a sender
            // that is not a TabControl.
            TabControl tabControl = (TabControl)sender;

            if (tabControl.SelectedTab.Equals(tabPageInsertionLoss))
                loadILTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPageReturnLoss))
                loadRLTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPageNEXT))
                loadNEXTTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPagePSNEXT))
                loadPSNEXTTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPageACRF))
                loadACRFTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPagePSACRF))
                loadPSACRFTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPageACRN))
                loadACRNTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPagePSACRN))
                loadPSACRNTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPageLengthDelay))
                loadLengthDelayTabPage();
            else if (tabControl.SelectedTab.Equals(tabPageResistance))
                loadResistanceTabPage();
            else if (tabControl.SelectedTab.Equals(tabPageNEXTLocator))
                loadNEXTLocatorTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPageRLLocator))
                loadRLLocatorTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPageImpedance))
                loadImpedanceTabPage(false);
            else if (tabControl.SelectedTab.Equals(tabPagePlotsOverview))
                loadPlotsOverviewTabPage();
        }

        /// <summary>
        /// showAsOverview only changes the layout: true gives a fixed snapshot_size with the title
        /// shown, and false docks the graph to fill its tab with the title hidden. The data, curves
        /// and table are rebuilt the same way in both modes on every call.
        /// </summary>
        private void loadILTabPage(bool showAsOverview)
        {
            // The lists are replaced rather than appended to, so calling this again, for example
            // on each tab switch, does not pile duplicate points onto the previous curves.
            IL_limit = new PointPairList();
            IL_pair12 = new PointPairList();
            IL_pair36 = new PointPairList();
            IL_pair45 = new PointPairList();
            IL_pair78 = new PointPairList();
            CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // Walks only the first i_total_freq_pts_display sweep points. Every sweep, limit and
            // pair array read below is indexed by i, so each must hold at least that many entries.
            for (int i = 0; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; ++i)
            {
                // The limit applies only up to i_max_limit_freq, compared in MHz. For example,
                // with a maximum of 250 and a sweep entry of 300000, 300000 × 0.001 = 300 > 250,
                // so the else branch plots the pair points with no limit point and with tags that
                // carry no limit value.
                if (copper_test_result.updated_limit.i_max_limit_freq >= copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001)
                {
                    // A limit value equal to -1001 is left out of the limit curve, but the pair
                    // points at the same frequency are still added below with that value passed
                    // into their tags.
                    double encoding = Convert.ToDouble(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[i]);
                    if (-1001d != encoding)
                        IL_limit.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[i]), generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[i])));
                    // Pairs map to fixed pair_wise slots: P12 to 0, P36 to 1, P45 to 2 and P78 to
                    // 3. A pair missing from cableNoOfPairs leaves its list empty, so its curve is
                    // still added later but has no points. These tags get the limit value and a
                    // true flag, unlike the tags built past the limit range.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                        IL_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[i]), generateCurveLineTagMHz(L_PAIR_12, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[i]), Convert.ToDouble(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[i]), true));
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        IL_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[i]), generateCurveLineTagMHz(L_PAIR_36, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[i]), Convert.ToDouble(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[i]), true));
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        IL_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[i]), generateCurveLineTagMHz(L_PAIR_45, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[i]), Convert.ToDouble(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[i]), true));
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        IL_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[i]), generateCurveLineTagMHz(L_PAIR_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[i]), Convert.ToDouble(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[i]), true));
                }
                else
                {
                    // Past the limit range, each pair point's tag is built from the label,
                    // frequency and measured value only.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                        IL_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[i]), generateCurveLineTagMHz(L_PAIR_12, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[i])));
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        IL_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[i]), generateCurveLineTagMHz(L_PAIR_36, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[i])));
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        IL_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[i]), generateCurveLineTagMHz(L_PAIR_45, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[i])));
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        IL_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[i]), generateCurveLineTagMHz(L_PAIR_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[i])));
                }
            }

            // Both lists are cleared first so curves and graphic objects from an earlier load do
            // not stay on the pane beside the new ones.
            zedGraphControlInsertionLoss.GraphPane.GraphObjList.Clear();
            zedGraphControlInsertionLoss.GraphPane.CurveList.Clear();
            zedGraphControlInsertionLoss.GraphPane.Title.Text = GlobalStrings.TestResult_Insertion_Loss;
            if (showAsOverview)
            {
                zedGraphControlInsertionLoss.Dock = DockStyle.None;
                zedGraphControlInsertionLoss.Size = snapshot_size;
                zedGraphControlInsertionLoss.GraphPane.Title.IsVisible = true;
            }
            else
            {
                zedGraphControlInsertionLoss.Dock = DockStyle.Fill;
                zedGraphControlInsertionLoss.GraphPane.Title.IsVisible = false;
            }

            // The axis units in these titles are fixed text. The 0.001 scaling in the loop is what
            // makes the X values fit the MHz label.
            zedGraphControlInsertionLoss.GraphPane.XAxis.Title.Text = string.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
            zedGraphControlInsertionLoss.GraphPane.YAxis.Title.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);
            // All five curves are always added in this order (limit first, then pairs 12, 36, 45
            // and 78), even when a pair's list is empty.
            zedGraphControlInsertionLoss.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, IL_limit, Color.Red, SymbolType.Triangle);
            zedGraphControlInsertionLoss.GraphPane.AddCurve(PAIR_12, IL_pair12, Color.Orange, SymbolType.Triangle);
            zedGraphControlInsertionLoss.GraphPane.AddCurve(PAIR_36, IL_pair36, Color.Coral, SymbolType.Triangle);
            zedGraphControlInsertionLoss.GraphPane.AddCurve(PAIR_45, IL_pair45, Color.Blue, SymbolType.Triangle);
            zedGraphControlInsertionLoss.GraphPane.AddCurve(PAIR_78, IL_pair78, Color.Brown, SymbolType.Triangle);

            // These run after every curve has been added, so the pair check-state refresh, pane
            // settings and limit marker all act on the newly built curve list.
            refreshILPairsWithCheckState();
            setGraphPaneSettings(zedGraphControlInsertionLoss);
            drawLimitMarker(zedGraphControlInsertionLoss.GraphPane);

            // The per-pair worst point comes from one of two sources. If the worst-value menu item
            // is checked, it is computed from the raw limit and four pair arrays, starting at
            // index 0 and bounded by the index that getMaxLimitSweepFreqIndex derives from the
            // maximum limit frequency. Otherwise the precomputed IL.Local summary is used. Either
            // way, entries 0 to 3 of wmpp line up with the pair_wise slots.
            WorstMarginPerPlot wmpp;
            if (worstValueToolStripMenuItem.Checked)
                wmpp = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points,
                                                                           0,
                                                                           CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                          copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                          copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                           false,
                                                                           copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points,
                                                                           copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points,
                                                                           copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points,
                                                                           copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points);
            else
                wmpp = copper_test_result.copper_summary.IL.Local;

            // The grid is cleared and then refilled with only the pairs present in cableNoOfPairs,
            // in the same order of 12, 36, 45, 78.
            dataGridViewInsertionLoss.Rows.Clear();
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {
                dataGridViewInsertionLoss.Rows.Add();
                // Each new row is reached as the last row right after Rows.Add. The measured value
                // and the margin are rounded to two places with midpoints away from zero, so 1.125
                // becomes 1.13. The limit is shown unrounded, and the frequency at the worst index
                // is divided by 1000, so 100000 shows as 100.
                inputWorstValues2Row(dataGridViewInsertionLoss.Rows[dataGridViewInsertionLoss.Rows.Count - 1],
                                     PAIR_12, L_PAIR_12,
                                     Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[wmpp.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero),
                                     copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[wmpp.i_worst_margin_freq_per_plot[0]],
                                     Convert.ToDouble(Math.Round(wmpp.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[wmpp.i_worst_margin_freq_per_plot[0]] / 1000.0f);
            }

            // Same as the P12 row, but reads pair_wise slot 1 and wmpp entry 1.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                dataGridViewInsertionLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewInsertionLoss.Rows[dataGridViewInsertionLoss.Rows.Count - 1],
                                     PAIR_36, L_PAIR_36,
                                     Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[wmpp.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                                     copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[wmpp.i_worst_margin_freq_per_plot[1]],
                                     Convert.ToDouble(Math.Round(wmpp.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[wmpp.i_worst_margin_freq_per_plot[1]] / 1000.0f);
            }

            // Same as the P12 row, but reads pair_wise slot 2 and wmpp entry 2.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                dataGridViewInsertionLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewInsertionLoss.Rows[dataGridViewInsertionLoss.Rows.Count - 1],
                                     PAIR_45, L_PAIR_45,
                                     Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[wmpp.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero),
                                     copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[wmpp.i_worst_margin_freq_per_plot[2]],
                                     Convert.ToDouble(Math.Round(wmpp.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[wmpp.i_worst_margin_freq_per_plot[2]] / 1000.0f);
            }

            // Same as the P12 row, but reads pair_wise slot 3 and wmpp entry 3.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                dataGridViewInsertionLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewInsertionLoss.Rows[dataGridViewInsertionLoss.Rows.Count - 1],
                                     PAIR_78, L_PAIR_78,
                                     Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[wmpp.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero),
                                     copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[wmpp.i_worst_margin_freq_per_plot[3]],
                                     Convert.ToDouble(Math.Round(wmpp.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[wmpp.i_worst_margin_freq_per_plot[3]] / 1000.0f);
            }

            // The sort follows the same menu check state that chose the worst-point source, so
            // computed worst values are ordered by value and summary results are ordered by
            // margin.
            if (worstValueToolStripMenuItem.Checked)
                sortValueDGV(dataGridViewInsertionLoss);
            else
                sortMarginDGV(dataGridViewInsertionLoss);
        }
    }
}
