/*
 * Fills the PSACRN tab of the copper detail form with a ZedGraph plot and a data grid of
 * worst-case rows. One pass over the displayed sweep points fills point lists for the limit and
 * for four local and four remote pairs, with tags built by generateCurveLineTagMHz. The pane is
 * then cleared and given its titles, and all ten curves are added before the check-state refresh,
 * pane settings and limit marker run. Worst margins are either recomputed from the full arrays or
 * taken from the stored summary, depending on worstValueToolStripMenuItem. One grid row is written
 * per valid pair, and the grid is sorted in a way that follows the same menu choice.
 */
using System;
using System.Windows.Forms;
using ZedGraph;
using eXport.Localization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Data.SqlServerCe;
using static eXport.Structure.CopperStructure;
using eXport.APIs.PostProcessingModule;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// load copper p-SACRN data into zedgraph
        /// </summary>
        /// <param name="showAsOverview"></param>
        void loadPSACRNTabPage(bool showAsOverview)
        {
            // Each call gives every list field a new object, so reloading the tab starts from
            // empty lists and the curves added further down point at the lists built here.
            PSACRN_limit = new PointPairList();
            PSACRN_limit_dB_rule = new PointPairList();

            // One list per pair slot; pair_wise index 0, 1, 2 and 3 feed the 12, 36, 45 and 78
            // lists, and the plot, worst-value arrays and grid rows all use that same order.
            PSACRN_local_pair12 = new PointPairList();
            PSACRN_local_pair36 = new PointPairList();
            PSACRN_local_pair45 = new PointPairList();
            PSACRN_local_pair78 = new PointPairList();

            PSACRN_remote_pair12 = new PointPairList();
            PSACRN_remote_pair36 = new PointPairList();
            PSACRN_remote_pair45 = new PointPairList();
            PSACRN_remote_pair78 = new PointPairList();

            // The four flags come from the cable's pair count, and each flag gates both the points
            // for that pair and its grid row. A pair whose flag is false keeps an empty list, so
            // its curve is still added but draws nothing.
            CopperPostProcessing.PSFourPairsValidity _psValidity = CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // Only used to test the limit point against the -1001 value; the Add calls below read
            // the array again rather than using this variable.
            double limit_value;
            // i indexes the sweep frequencies, the limit array and every pair array together, so
            // each of these must hold at least i_total_freq_pts_display entries.
            for (int i = 0; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i++)
            {
                // The sweep value times 0.001 is the X value in the MHz units named on the axis,
                // and it is compared with i_max_limit_freq. For example, 250000 gives 250, which
                // falls in this branch when i_max_limit_freq is 250, while 250100 gives 250.1 and
                // goes to the else branch, where no limit point is made.
                if (copper_test_result.updated_limit.i_max_limit_freq >= copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001)
                {
                    // The limit array is indexed by the same i as the sweep, so limit and
                    // measurement points line up one to one.
                    limit_value = Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]);
                    // A limit entry equal to -1001 is left out of both limit lists, but the pair
                    // points for that frequency are still added below.
                    if (-1001d != limit_value)
                    {
                        #region Add Reference Limit Graph
                        // The split into two limit lists only happens for grades from 19 upward
                        // and only when the result carries the 3 dB rule bit. In
                        // every other case, all limit points go into PSACRN_limit and the dB-rule
                        // list stays empty.
                        if ((int)copper_test_result.updated_limit.LimitGrade >= 19
                                  && (copper_test_result.copper_summary.copper_parameters & CopperTestParameter.b3dBrule) > 0)
                        {
                            // Indices below IL_4dB_freqPts go to the dB-rule list and the rest go
                            // to the main limit list. For example, with IL_4dB_freqPts = 10,
                            // points 0 to 9 form the green segment and point 10 onward forms the
                            // red one.
                            if (i >= copper_test_result.info_3dB_rule.IL_4dB_freqPts)
                                PSACRN_limit.Add(
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]),
                                   generateCurveLineTagMHz(
                                        GlobalStrings.TestResult_Limit,
                                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                        Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i])));
                            else
                                PSACRN_limit_dB_rule.Add(
                                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                    Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]),
                                    generateCurveLineTagMHz(
                                         GlobalStrings.TestResult_Limit,
                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                        Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i])));
                        }
                        else
                        {
                            // Grade below 19, or the rule bit is not set: the whole in-range limit
                            // goes into the single red curve.
                            PSACRN_limit.Add(
                             copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                             Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]),
                             generateCurveLineTagMHz(
                                  GlobalStrings.TestResult_Limit,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i])));
                        }
                        #endregion
                    }

                    #region Add Local Pair
                    // Inside the limit range the tag call also gets the limit at this index and
                    // false. The out-of-range branch below uses the shorter overload that takes no
                    // limit. The limit passed here is read even when it is -1001.
                    if (_psValidity.validPS12)
                        PSACRN_local_pair12.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_LOCAL_PAIR_12,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i]),
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]), false));
                    // Slot 1 of the local PSACRN data, drawn only when validPS36 is set.
                    if (_psValidity.validPS36)
                        PSACRN_local_pair36.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_LOCAL_PAIR_36,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i]),
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]), false));
                    // Slot 2 of the local PSACRN data, drawn only when validPS45 is set.
                    if (_psValidity.validPS45)
                        PSACRN_local_pair45.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_LOCAL_PAIR_45,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i]),
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]), false));
                    // Slot 3 of the local PSACRN data, drawn only when validPS78 is set.
                    if (_psValidity.validPS78)
                        PSACRN_local_pair78.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_LOCAL_PAIR_78,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i]),
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]), false));
                    #endregion

                    #region Add Remote Pair
                    // The remote block repeats the local one using remote_meas_data and the
                    // L_REMOTE tag labels, with the same validity flags and the same slot order.
                    if (_psValidity.validPS12)
                        PSACRN_remote_pair12.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_REMOTE_PAIR_12,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i]),
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]), false));
                    // Remote slot 1, gated by validPS36.
                    if (_psValidity.validPS36)
                        PSACRN_remote_pair36.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_REMOTE_PAIR_36,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i]),
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]), false));
                    // Remote slot 2, gated by validPS45.
                    if (_psValidity.validPS45)
                        PSACRN_remote_pair45.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_REMOTE_PAIR_45,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i]),
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]), false));
                    // Remote slot 3, gated by validPS78.
                    if (_psValidity.validPS78)
                        PSACRN_remote_pair78.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_REMOTE_PAIR_78,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i]),
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i]), false));
                    #endregion
                }
                else
                {
                    #region Add Local & Remote Pair
                    // Above the limit's top frequency, measurements are still plotted, so the pair
                    // curves run past the end of the limit curve. Their tags use the overload
                    // without a limit value.
                    if (_psValidity.validPS12)
                    {
                        // Same X and Y as in the limited branch; only the tag call differs.
                        PSACRN_local_pair12.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_LOCAL_PAIR_12,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i])));
                    }
                    if (_psValidity.validPS36)
                    {
                        PSACRN_local_pair36.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_LOCAL_PAIR_36,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i])));
                    }
                    if (_psValidity.validPS45)
                    {
                        PSACRN_local_pair45.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_LOCAL_PAIR_45,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i])));
                    }
                    if (_psValidity.validPS78)
                    {
                        PSACRN_local_pair78.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_LOCAL_PAIR_78,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i])));
                    }

                    // Remote points beyond the limit range, added after the four local ones at the
                    // same index i.
                    if (_psValidity.validPS12)
                    {
                        PSACRN_remote_pair12.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_REMOTE_PAIR_12,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i])));
                    }
                    if (_psValidity.validPS36)
                    {
                        PSACRN_remote_pair36.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_REMOTE_PAIR_36,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i])));
                    }
                    if (_psValidity.validPS45)
                    {
                        PSACRN_remote_pair45.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_REMOTE_PAIR_45,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i])));
                    }
                    if (_psValidity.validPS78)
                    {
                        PSACRN_remote_pair78.Add(
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i]),
                            generateCurveLineTagMHz(
                                L_REMOTE_PAIR_78,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i])));
                    }
                    #endregion
                }
            }


            // Both lists are cleared before any curve is added. Without this, a reload would stack
            // a second set of ten curves and the old graph objects on the pane.
            zedGraphControlPSACRN.GraphPane.GraphObjList.Clear();
            zedGraphControlPSACRN.GraphPane.CurveList.Clear();

            zedGraphControlPSACRN.GraphPane.Title.Text = GlobalStrings.TestResult_PSACRN;

            // Overview mode undocks the control and fixes it at snapshot_size with the pane title
            // shown. Tab mode docks it to fill and hides the title.
            if (showAsOverview)
            {
                zedGraphControlPSACRN.Dock = DockStyle.None;
                zedGraphControlPSACRN.Size = snapshot_size;
                zedGraphControlPSACRN.GraphPane.Title.IsVisible = true;
            }
            else
            {
                zedGraphControlPSACRN.Dock = DockStyle.Fill;
                zedGraphControlPSACRN.GraphPane.Title.IsVisible = false;
            }

            // The axis titles state MHz and dB. The X values above are the sweep values scaled by
            // 0.001.
            zedGraphControlPSACRN.GraphPane.XAxis.Title.Text = string.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
            zedGraphControlPSACRN.GraphPane.YAxis.Title.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);

            // Called after the loop has finished both limit lists and before they become curves,
            // with the dB-rule list first and the main limit list second.
            joinCurves(PSACRN_limit_dB_rule, PSACRN_limit);
            #region Add curves
            // The dB-rule segment is drawn green and the rest of the limit red, both under the
            // same legend text. The limit curves come first in CurveList, then four local curves,
            // then four remote ones, ten in all on every call.
            zedGraphControlPSACRN.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, PSACRN_limit_dB_rule, Color.Green, SymbolType.None);
            zedGraphControlPSACRN.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, PSACRN_limit, Color.Red, SymbolType.None);

            // The legend uses the LOCAL_PAIR_xx names, while the point tags above used the
            // L_LOCAL_PAIR_xx labels.
            zedGraphControlPSACRN.GraphPane.AddCurve(LOCAL_PAIR_12, PSACRN_local_pair12, Color.Orange, SymbolType.None);
            zedGraphControlPSACRN.GraphPane.AddCurve(LOCAL_PAIR_36, PSACRN_local_pair36, Color.Coral, SymbolType.None);
            zedGraphControlPSACRN.GraphPane.AddCurve(LOCAL_PAIR_45, PSACRN_local_pair45, Color.Blue, SymbolType.None);
            zedGraphControlPSACRN.GraphPane.AddCurve(LOCAL_PAIR_78, PSACRN_local_pair78, Color.Brown, SymbolType.None);

            // The remote curves follow the local curves in CurveList, with the same pair order 12,
            // 36, 45, 78.
            zedGraphControlPSACRN.GraphPane.AddCurve(REMOTE_PAIR_12, PSACRN_remote_pair12, Color.OliveDrab, SymbolType.None);
            zedGraphControlPSACRN.GraphPane.AddCurve(REMOTE_PAIR_36, PSACRN_remote_pair36, Color.Fuchsia, SymbolType.None);
            zedGraphControlPSACRN.GraphPane.AddCurve(REMOTE_PAIR_45, PSACRN_remote_pair45, Color.ForestGreen, SymbolType.None);
            zedGraphControlPSACRN.GraphPane.AddCurve(REMOTE_PAIR_78, PSACRN_remote_pair78, Color.Purple, SymbolType.None);
            #endregion
            // Runs only after all ten curves exist, so it acts on the curves just built for this
            // load.
            refreshPSACRNPairsWithCheckState();
            setGraphPaneSettings(zedGraphControlPSACRN);
            drawLimitMarker(zedGraphControlPSACRN.GraphPane);
            WorstMarginPerPlot localWorst;
            WorstMarginPerPlot remoteWorst;
            // When checked, worst points are recomputed from the raw arrays over indices 0 up to
            // the index getMaxLimitSweepFreqIndex returns for i_max_limit_freq. Otherwise the
            // per-side results stored in copper_summary are used as they stand.
            if (worstValueToolStripMenuItem.Checked)
            {
                // The four arrays are passed in slot order 0 to 3, so entry k of the returned
                // per-plot arrays belongs to pair_wise[k]. The grid rows below rely on that.
                localWorst = CopperPostProcessing.calculateWorstValueForPairWise(
                    copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points,
                    0,
                    CopperPostProcessing.getMaxLimitSweepFreqIndex(
                        copper_test_result.updated_limit.i_max_limit_freq,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                    true,
                    new float[][]
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points
                    });

                // Same call for the remote side, with the same limit array, start index, end index
                // and flag.
                remoteWorst = CopperPostProcessing.calculateWorstValueForPairWise(
                    copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points,
                    0,
                    CopperPostProcessing.getMaxLimitSweepFreqIndex(
                        copper_test_result.updated_limit.i_max_limit_freq,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                    true,
                    new float[][]
                        {
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points
                        });
               
            }
            else
            {
                // Taken from the summary without any recalculation.
                localWorst = copper_test_result.copper_summary.PSACRN.Local;
                remoteWorst = copper_test_result.copper_summary.PSACRN.Remote;
            }

            #region Bind DataGridView

            // Rows are cleared first so a reload does not append a second set.
            dataGridViewPSACRN.Rows.Clear();

            #region local
            #region worst value << 12 >>
            // Each row is added empty and then filled through the last row index. The measurement
            // at the worst index is rounded to two places away from zero, so 3.125 becomes 3.13
            // rather than 3.12. The limit value is passed unrounded, the margin is rounded the
            // same way, and the sweep value divided by 1000f gives the frequency in MHz.
            if (_psValidity.validPS12)
            {
                dataGridViewPSACRN.Rows.Add();
                inputWorstValues2Row(
                        dataGridViewPSACRN.Rows[dataGridViewPSACRN.Rows.Count - 1],
                        LOCAL_PAIR_12,
                        L_LOCAL_PAIR_12,
                        Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[localWorst.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[localWorst.i_worst_margin_freq_per_plot[0]],
                        Convert.ToDouble(Math.Round(localWorst.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[localWorst.i_worst_margin_freq_per_plot[0]] / 1000f);
            }
            #endregion

            #region worst value << 36 >>
            // Row for slot 1, using entry 1 of the worst index and margin arrays.
            if (_psValidity.validPS36)
            {
                dataGridViewPSACRN.Rows.Add();
                inputWorstValues2Row(
                        dataGridViewPSACRN.Rows[dataGridViewPSACRN.Rows.Count - 1],
                        LOCAL_PAIR_36,
                        L_LOCAL_PAIR_36,
                        Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[localWorst.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[localWorst.i_worst_margin_freq_per_plot[1]],
                        Convert.ToDouble(Math.Round(localWorst.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[localWorst.i_worst_margin_freq_per_plot[1]] / 1000f);
            }
            #endregion

            #region worst value << 45 >>
            // Row for slot 2, using entry 2 of the worst arrays.
            if (_psValidity.validPS45)
            {
                dataGridViewPSACRN.Rows.Add();
                inputWorstValues2Row(
                        dataGridViewPSACRN.Rows[dataGridViewPSACRN.Rows.Count - 1],
                        LOCAL_PAIR_45,
                        L_LOCAL_PAIR_45,
                        Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[localWorst.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[localWorst.i_worst_margin_freq_per_plot[2]],
                        Convert.ToDouble(Math.Round(localWorst.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[localWorst.i_worst_margin_freq_per_plot[2]] / 1000f);
            }
            #endregion

            #region worst value << 78 >>
            // Row for slot 3, using entry 3 of the worst arrays.
            if (_psValidity.validPS78)
            {
                dataGridViewPSACRN.Rows.Add();
                inputWorstValues2Row(
                        dataGridViewPSACRN.Rows[dataGridViewPSACRN.Rows.Count - 1],
                        LOCAL_PAIR_78,
                        L_LOCAL_PAIR_78,
                        Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[localWorst.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[localWorst.i_worst_margin_freq_per_plot[3]],
                        Convert.ToDouble(Math.Round(localWorst.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[localWorst.i_worst_margin_freq_per_plot[3]] / 1000f);
            }
            #endregion
            #endregion

            #region remote
            #region worst value << 12 >>
            // Remote rows are added after the local rows, so before sorting the grid holds up to
            // eight rows with the local ones first. A missing pair simply has no row.
            if (_psValidity.validPS12)
            {
                dataGridViewPSACRN.Rows.Add();
                inputWorstValues2Row(
                        dataGridViewPSACRN.Rows[dataGridViewPSACRN.Rows.Count - 1],
                        REMOTE_PAIR_12,
                        L_REMOTE_PAIR_12,
                        Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[remoteWorst.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero), 
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[remoteWorst.i_worst_margin_freq_per_plot[0]],
                        Convert.ToDouble(Math.Round(remoteWorst.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[remoteWorst.i_worst_margin_freq_per_plot[0]] / 1000f);
            }
            #endregion

            #region worst value << 36 >>
            // Remote slot 1, indexed through remoteWorst entry 1.
            if (_psValidity.validPS36)
            {
                dataGridViewPSACRN.Rows.Add();
                inputWorstValues2Row(
                        dataGridViewPSACRN.Rows[dataGridViewPSACRN.Rows.Count - 1],
                        REMOTE_PAIR_36,
                    L_REMOTE_PAIR_36,
                        Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[remoteWorst.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[remoteWorst.i_worst_margin_freq_per_plot[1]],
                        Convert.ToDouble(Math.Round(remoteWorst.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[remoteWorst.i_worst_margin_freq_per_plot[1]] / 1000f);
            }
            #endregion

            #region worst value << 45 >>
            // Remote slot 2, indexed through remoteWorst entry 2.
            if (_psValidity.validPS45)
            {
                dataGridViewPSACRN.Rows.Add();
                inputWorstValues2Row(
                        dataGridViewPSACRN.Rows[dataGridViewPSACRN.Rows.Count - 1],
                        REMOTE_PAIR_45,
                        L_REMOTE_PAIR_45, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[remoteWorst.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero), 
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[remoteWorst.i_worst_margin_freq_per_plot[2]],
                        Convert.ToDouble(Math.Round(remoteWorst.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[remoteWorst.i_worst_margin_freq_per_plot[2]] / 1000f);
            }
            #endregion

            #region worst value << 78 >>
            // Remote slot 3, indexed through remoteWorst entry 3.
            if (_psValidity.validPS78)
            {
                dataGridViewPSACRN.Rows.Add();
                inputWorstValues2Row(
                        dataGridViewPSACRN.Rows[dataGridViewPSACRN.Rows.Count - 1],
                        REMOTE_PAIR_78,
                        L_REMOTE_PAIR_78,
                        Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[remoteWorst.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero), 
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[remoteWorst.i_worst_margin_freq_per_plot[3]],
                        Convert.ToDouble(Math.Round(remoteWorst.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[remoteWorst.i_worst_margin_freq_per_plot[3]] / 1000f);
            }
            #endregion
            #endregion
            // The sort follows the mode that chose the worst points: sortValueDGV when they were
            // just recomputed, sortMarginDGV when they came from the summary.
            if (worstValueToolStripMenuItem.Checked)
                sortValueDGV(dataGridViewPSACRN);
            else
                sortMarginDGV(dataGridViewPSACRN);
            #endregion
        }
    }
}
