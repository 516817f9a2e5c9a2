/*
 * Builds the return loss tab of the copper detail form from the stored copper test result. One
 * pass over the displayed sweep points fills two lists. The first is a limit list, split in two by
 * point index when a parameter bit is set. The second is up to four local and four remote pair
 * lists, each picked by a pair code in the cable's pair string. The lists are then added to the
 * ZedGraph pane as curves, and helpers reapply the pairs' check state, pane settings and limit
 * markers. Last, the grid gets one worst-case row per present pair, local first then remote, and
 * is sorted by value or by margin depending on the worst value menu item.
 */
using eXport.APIs.PostProcessingModule;
using eXport.Localization;
using static eXport.Structure.CopperStructure;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZedGraph;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        #region Constants
        /// <summary>
        /// Untranslated names for the eight pair curves. They serve as the ZedGraph curve labels
        /// and as the first name handed to each grid row, while the matching L_ field goes to the
        /// point tags and alongside it to inputWorstValues2Row.
        /// </summary>
        private const string LOCAL_PAIR_12 = "Local Pair 12";
        private const string LOCAL_PAIR_36 = "Local Pair 36";
        private const string LOCAL_PAIR_45 = "Local Pair 45";
        private const string LOCAL_PAIR_78 = "Local Pair 78";
        /// <summary>
        /// Remote names mirror the local ones; each pair suffix matches a cable pair code (P12,
        /// P36, P45, P78) that the loader tests before reading that pair.
        /// </summary>
        private const string REMOTE_PAIR_12 = "Remote Pair 12";
        private const string REMOTE_PAIR_36 = "Remote Pair 36";
        private const string REMOTE_PAIR_45 = "Remote Pair 45";
        private const string REMOTE_PAIR_78 = "Remote Pair 78";
        #endregion

        #region Global Variables
        /// <summary>
        /// Graph, grid and menu item for this tab. Every load clears the graph's curves and the
        /// grid's rows, and the menu item's check state decides both where worst values come from
        /// and how the rows are sorted.
        /// </summary>
        private ZedGraphControl zedGraphControlReturnLoss;
        private DataGridView dataGridViewReturnLoss;
        private ToolStripMenuItem worstValueToolStripMenuItem;

        /// <summary>
        /// Limit points at or above index IL_3dB_freqPts when bit 0x40000 of copper_parameters is
        /// set, or every kept limit point when that bit is clear; drawn in red.
        /// </summary>
        private PointPairList RL_limit;
        /// <summary>
        /// Limit points whose index is below IL_3dB_freqPts, filled only when bit 0x40000 is set,
        /// so it stays empty otherwise; drawn in green.
        /// </summary>
        private PointPairList RL_limit_dB_rule;
        /// <summary>
        /// Measured points, one list per pair and side. Index k of pair_wise maps 0 to pair 12, 1
        /// to 36, 2 to 45 and 3 to 78. Lists for pairs missing from the cable stay empty but are
        /// still added to the pane as curves.
        /// </summary>
        private PointPairList RL_local_pair12;
        private PointPairList RL_local_pair36;
        private PointPairList RL_local_pair45;
        private PointPairList RL_local_pair78;
        /// <summary>
        /// Remote lists use the same pair-to-index mapping but read remote_meas_data.
        /// </summary>
        private PointPairList RL_remote_pair12;
        private PointPairList RL_remote_pair36;
        private PointPairList RL_remote_pair45;
        private PointPairList RL_remote_pair78;
        /// <summary>
        /// Size the graph control takes when the tab is loaded as an overview snapshot instead of
        /// being docked to fill.
        /// </summary>
        private Size snapshot_size;
        /// <summary>
        /// Labels passed to generateCurveLineTagMHz and inputWorstValues2Row. They are read but
        /// never set in the loader, so any label text must be assigned before loadRLTabPage runs.
        /// </summary>
        private string L_LOCAL_PAIR_12, L_LOCAL_PAIR_36, L_LOCAL_PAIR_45, L_LOCAL_PAIR_78, L_REMOTE_PAIR_12, L_REMOTE_PAIR_36, L_REMOTE_PAIR_45, L_REMOTE_PAIR_78;
        #endregion

        #region Common Initialization
        /// <summary>
        /// Rebuilds all return loss data for the tab from copper_test_result; showAsOverview picks
        /// a fixed-size graph with a title over a docked graph without one. Every list is recreated
        /// and the graph and grid are cleared before filling, so calling it again replaces earlier
        /// curves and rows rather than appending to them.
        /// </summary>
        private void loadRLTabPage(bool showAsOverview)
        {
            // initial
            RL_limit = new PointPairList();
            // Fresh lists on each call, so points from an earlier load are dropped; the pane
            // receives these new lists below.
            RL_limit_dB_rule = new PointPairList();
            RL_local_pair12 = new PointPairList();
            RL_local_pair36 = new PointPairList();
            RL_local_pair45 = new PointPairList();
            RL_local_pair78 = new PointPairList();
            RL_remote_pair12 = new PointPairList();
            RL_remote_pair36 = new PointPairList();
            RL_remote_pair45 = new PointPairList();
            RL_remote_pair78 = new PointPairList();

            CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // Walks only the first i_total_freq_pts_display sweep points. i_sweep_freq, the return
            // loss limit array and each pair_wise array read here must have at least that many
            // entries. Each raw sweep value times 0.001 is the x value on the MHz axis; for
            // example, 100000 becomes 100.
            for (int i = 0; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i++)
            {
                // Points at or below i_max_limit_freq get a limit point and a tag that carries the
                // limit. Beyond it, only measured points are added, with tags built without a
                // limit. For example, with i_max_limit_freq 250, a sweep value of 300000 gives
                // 300, which fails the test and takes the else branch.
                if (copper_test_result.updated_limit.i_max_limit_freq >= 
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001)
                {
                    // Limit
                    double limit_value = Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]);
                    // A stored value of -1001 adds no point to either limit curve at this index,
                    // while the pair points for the same index are still added below.
                    if (-1001 != limit_value)
                    {
                        // When bit 0x40000 of copper_parameters is set, limit points are split by
                        // index between the two limit lists; otherwise all go to RL_limit. For
                        // example, 0x40001 & 0x40000 gives 0x40000, which is above zero, so the
                        // split applies.
                        if (((int)copper_test_result.copper_summary.copper_parameters & 0x40000) > 0)
                        {
                            // Indices from IL_3dB_freqPts upward go to RL_limit. With
                            // IL_3dB_freqPts 5, indices 0 to 4 go to RL_limit_dB_rule and index 5
                            // onward goes to RL_limit.
                            if (i >= copper_test_result.info_3dB_rule.IL_3dB_freqPts)
                            {
                                RL_limit.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                    Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]),
                                    generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                    Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i])));
                            }
                            else
                            {
                                // Same x, y and tag as the RL_limit branch; only the target list
                                // differs.
                                RL_limit_dB_rule.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                    Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]),
                                    generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                    Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i])));
                            }
                        }
                        else
                        {
                            // Bit clear: every limit point that passed the -1001 check lands here.
                            RL_limit.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]),
                                generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i])));
                        }
                    }

                    // Local Part
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12")) {
                        // Each pair point uses the same x as the limit point and the measured
                        // value as y. Its tag is built from the pair label, frequency, measured
                        // value, limit and false. The pair code test decides whether pair_wise[0]
                        // is read at all.
                        RL_local_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_LOCAL_PAIR_12, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[i]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]), false));
                    }
                    // P36 maps to pair_wise[1]; the same index is used for the remote side and for
                    // slot 1 of the worst-value arrays in the table.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        RL_local_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_LOCAL_PAIR_36, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[i]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]), false));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        RL_local_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_LOCAL_PAIR_45, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[i]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]), false));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        RL_local_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_LOCAL_PAIR_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[i]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]), false));
                    }

                    // Remote Part
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Remote points read remote_meas_data with the same index mapping and the
                        // same limit value in the tag. The local and remote lists for a pair are
                        // gated by the same pair code test, so both fill or both stay empty.
                        RL_remote_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[i]), 
                                   generateCurveLineTagMHz(L_REMOTE_PAIR_12, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[i]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]), false));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        RL_remote_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[i]), 
                                   generateCurveLineTagMHz(L_REMOTE_PAIR_36, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[i]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]), false));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        RL_remote_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[i]), 
                                   generateCurveLineTagMHz(L_REMOTE_PAIR_45, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[i]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]), false));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        RL_remote_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, 
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[i]), 
                                   generateCurveLineTagMHz(L_REMOTE_PAIR_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[i]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i]), false));
                    }
                }
                else
                {
                    // Local Part
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Beyond the limit range the tag overload takes only label, frequency and
                        // measured value, so no limit or flag goes into these tags.
                        RL_local_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_LOCAL_PAIR_12, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[i])));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        RL_local_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_LOCAL_PAIR_36, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[i])));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        RL_local_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_LOCAL_PAIR_45, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[i])));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        RL_local_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_LOCAL_PAIR_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[i])));
                    }

                    // Remote Part
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        RL_remote_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_REMOTE_PAIR_12, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[i])));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        RL_remote_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_REMOTE_PAIR_36, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[i])));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        RL_remote_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, 
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[i]),
                                   generateCurveLineTagMHz(L_REMOTE_PAIR_45, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[i])));
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        RL_remote_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, 
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[i]), 
                                   generateCurveLineTagMHz(L_REMOTE_PAIR_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[i])));
                    }
                }
            }

            // Drops graph objects and curves from any earlier load; without this, a second call
            // would stack duplicate curves on the pane.
            zedGraphControlReturnLoss.GraphPane.GraphObjList.Clear();
            zedGraphControlReturnLoss.GraphPane.CurveList.Clear();

            // Set the titles and axis labels
            zedGraphControlReturnLoss.GraphPane.Title.Text = GlobalStrings.TestResult_Return_Loss;
            
            // Overview mode undocks the control so snapshot_size takes effect, since Fill docking
            // would size the control to its parent instead.
            if (showAsOverview)
            {
                zedGraphControlReturnLoss.Dock = DockStyle.None;
                zedGraphControlReturnLoss.Size = snapshot_size;
                zedGraphControlReturnLoss.GraphPane.Title.IsVisible = true;
            }
            else
            {
                // Normal tab view fills the page and hides the pane title set above.
                zedGraphControlReturnLoss.Dock = DockStyle.Fill;
                zedGraphControlReturnLoss.GraphPane.Title.IsVisible = false;
            }

            // Axis titles append fixed units to localized words; the MHz unit matches the 0.001
            // scaling applied to sweep values in the loop.
            zedGraphControlReturnLoss.GraphPane.XAxis.Title.Text = string.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
            zedGraphControlReturnLoss.GraphPane.YAxis.Title.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);
            
            // Called after both limit lists are complete and before either is added to the pane,
            // so the curves are built from the lists as joinCurves leaves them.
            joinCurves(RL_limit_dB_rule, RL_limit);
            // Both limit curves share the localized Limit label, green for the part below
            // IL_3dB_freqPts and red for the rest. Either curve may be empty, depending on the
            // parameter bit and on -1001 values.
            zedGraphControlReturnLoss.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, RL_limit_dB_rule, Color.Green, SymbolType.Triangle);
            // The eight pair curves follow in a fixed order: local 12, 36, 45 and 78, then remote
            // in the same order. Each is labeled with its untranslated constant, and all eight are
            // added even when a pair is absent from the cable.
            zedGraphControlReturnLoss.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, RL_limit, Color.Red, SymbolType.Triangle);

            // Add curves
            zedGraphControlReturnLoss.GraphPane.AddCurve(LOCAL_PAIR_12, RL_local_pair12, Color.Orange, SymbolType.Triangle);
            zedGraphControlReturnLoss.GraphPane.AddCurve(LOCAL_PAIR_36, RL_local_pair36, Color.Coral, SymbolType.Triangle);
            zedGraphControlReturnLoss.GraphPane.AddCurve(LOCAL_PAIR_45, RL_local_pair45, Color.Blue, SymbolType.Triangle);
            zedGraphControlReturnLoss.GraphPane.AddCurve(LOCAL_PAIR_78, RL_local_pair78, Color.Brown, SymbolType.Triangle);
            zedGraphControlReturnLoss.GraphPane.AddCurve(REMOTE_PAIR_12, RL_remote_pair12, Color.OliveDrab, SymbolType.Triangle);
            zedGraphControlReturnLoss.GraphPane.AddCurve(REMOTE_PAIR_36, RL_remote_pair36, Color.Fuchsia, SymbolType.Triangle);
            zedGraphControlReturnLoss.GraphPane.AddCurve(REMOTE_PAIR_45, RL_remote_pair45, Color.ForestGreen, SymbolType.Triangle);
            zedGraphControlReturnLoss.GraphPane.AddCurve(REMOTE_PAIR_78, RL_remote_pair78, Color.DarkGray, SymbolType.Triangle);

            // Runs after all ten curves exist on the pane; pane settings and limit markers are
            // applied to the same pane after it.
            refreshRLPairsWithCheckState();

            // Set Graph Pane Settings
            setGraphPaneSettings(zedGraphControlReturnLoss);

            // Draw marks to point out the areas that is lower than limit
            drawLimitMarker(zedGraphControlReturnLoss.GraphPane);

            // Table
            WorstMarginPerPlot worst_local, worst_remote;
            // Checked: worst values are recomputed from the raw arrays. Unchecked: the values
            // stored in copper_summary.RL are used as they stand.
            if (worstValueToolStripMenuItem.Checked)
            {
                // The search covers index 0 up to the index getMaxLimitSweepFreqIndex derives from
                // i_max_limit_freq, the sweep array and the displayed point count. It takes all
                // four local pair arrays, whether or not each pair is present in the cable.
                worst_local = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                    0,
                    CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                    true,
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points,
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points,
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points,
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points);

                // Same call on remote_meas_data; both sides share the limit array and the index
                // range.
                worst_remote = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                    0,
                    CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                    true,
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points,
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points,
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points,
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points);
            }
            else
            {
                // The stored summaries supply the same per-plot index and margin arrays that the
                // rows below read by pair index 0 to 3.
                worst_local = copper_test_result.copper_summary.RL.Local;
                worst_remote = copper_test_result.copper_summary.RL.Remote;
            }
            // input
            dataGridViewReturnLoss.Rows.Clear();
            // Rows are rebuilt from scratch: local rows for the present pairs first, then remote
            // rows, then one sort over all of them.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12")) {
                // Adds an empty row and fills the last row, which is the one just added.
                dataGridViewReturnLoss.Rows.Add();
                // The worst index in i_worst_margin_freq_per_plot[0] selects the measured value,
                // limit and sweep value at one point. Measured value and margin are rounded to two
                // places away from zero; for example, 3.125 becomes 3.13. The sweep value divided
                // by 1000f gives the frequency; for example, 100000 gives 100.
                inputWorstValues2Row(dataGridViewReturnLoss.Rows[dataGridViewReturnLoss.Rows.Count - 1],
                    LOCAL_PAIR_12, L_LOCAL_PAIR_12,
                    Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[worst_local.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[worst_local.i_worst_margin_freq_per_plot[0]],
                    Convert.ToDouble(Math.Round(worst_local.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_local.i_worst_margin_freq_per_plot[0]] / 1000f); 
            }

            // The pair 36 row uses slot 1 of the worst arrays together with pair_wise[1].
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                dataGridViewReturnLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewReturnLoss.Rows[dataGridViewReturnLoss.Rows.Count - 1],
                    LOCAL_PAIR_36, L_LOCAL_PAIR_36,
                    Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[worst_local.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[worst_local.i_worst_margin_freq_per_plot[1]],
                    Convert.ToDouble(Math.Round(worst_local.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_local.i_worst_margin_freq_per_plot[1]] / 1000f);
            }
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                dataGridViewReturnLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewReturnLoss.Rows[dataGridViewReturnLoss.Rows.Count - 1],
                    LOCAL_PAIR_45, L_LOCAL_PAIR_45,
                    Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[worst_local.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[worst_local.i_worst_margin_freq_per_plot[2]],
                    Convert.ToDouble(Math.Round(worst_local.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_local.i_worst_margin_freq_per_plot[2]] / 1000f);
            }
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                dataGridViewReturnLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewReturnLoss.Rows[dataGridViewReturnLoss.Rows.Count - 1],
                    LOCAL_PAIR_78, L_LOCAL_PAIR_78,
                    Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[worst_local.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[worst_local.i_worst_margin_freq_per_plot[3]],
                    Convert.ToDouble(Math.Round(worst_local.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_local.i_worst_margin_freq_per_plot[3]] / 1000f);
            }
            // Remote rows follow the same layout with worst_remote and remote_meas_data, under the
            // same pair code tests as the local rows.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {
                dataGridViewReturnLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewReturnLoss.Rows[dataGridViewReturnLoss.Rows.Count - 1],
                            REMOTE_PAIR_12, L_REMOTE_PAIR_12,
                            Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[worst_remote.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero),
                            copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[worst_remote.i_worst_margin_freq_per_plot[0]],
                            Convert.ToDouble(Math.Round(worst_remote.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_remote.i_worst_margin_freq_per_plot[0]] / 1000f); 
            }
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                dataGridViewReturnLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewReturnLoss.Rows[dataGridViewReturnLoss.Rows.Count - 1],
                    REMOTE_PAIR_36, L_REMOTE_PAIR_36,
                    Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[worst_remote.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[worst_remote.i_worst_margin_freq_per_plot[1]],
                    Convert.ToDouble(Math.Round(worst_remote.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_remote.i_worst_margin_freq_per_plot[1]] / 1000f);
            }
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                dataGridViewReturnLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewReturnLoss.Rows[dataGridViewReturnLoss.Rows.Count - 1],
                    REMOTE_PAIR_45, L_REMOTE_PAIR_45,
                    Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[worst_remote.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[worst_remote.i_worst_margin_freq_per_plot[2]],
                    Convert.ToDouble(Math.Round(worst_remote.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_remote.i_worst_margin_freq_per_plot[2]] / 1000f);
            }
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                dataGridViewReturnLoss.Rows.Add();
                inputWorstValues2Row(dataGridViewReturnLoss.Rows[dataGridViewReturnLoss.Rows.Count - 1],
                    REMOTE_PAIR_78, L_REMOTE_PAIR_78,
                    Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[worst_remote.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[worst_remote.i_worst_margin_freq_per_plot[3]],
                    Convert.ToDouble(Math.Round(worst_remote.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_remote.i_worst_margin_freq_per_plot[3]] / 1000f);
            }
            // Sorting follows the same menu check that chose the worst-value source: by value when
            // checked, by margin otherwise.
            if (worstValueToolStripMenuItem.Checked)
            {
                sortValueDGV(dataGridViewReturnLoss);
            }
            else
            {
                sortMarginDGV(dataGridViewReturnLoss);
            }
        }
        #endregion
    }
}
