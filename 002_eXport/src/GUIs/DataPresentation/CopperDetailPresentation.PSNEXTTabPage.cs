/*
 * Builds the PSNEXT tab of the copper detail form from one copper test result: it turns the sweep
 * data into ten ZedGraph point lists, draws them in zedGraphControlPSNEXT, and fills
 * dataGridViewPSNEXT with one worst-case row per pair. The point lists are fields of the form, so
 * each call replaces them with new lists before the sweep loop fills them. The x value of every
 * point is the sweep frequency divided by 1000, which matches the MHz axis title. The cable's pair
 * count decides, per pair, whether its curves receive points and whether it gets a grid row. The
 * worstValue menu item selects where the grid's worst figures come from: CopperPostProcessing
 * recomputes them from the raw arrays, or the stored summary supplies them. The same item also
 * selects how the grid is sorted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using eXport.Structure;
using ZedGraph;
using eXport.Localization;
using eXport.APIs.PostProcessingModule;
using static eXport.Structure.CopperStructure;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// Rebuilds the whole PSNEXT tab: the curve data, the graph pane and the grid. When
        /// showAsOverview is false the graph fills its tab without a title. When it is true the
        /// graph is sized to snapshot_size with its title shown. The ps_validity result and the
        /// worst-margin pair index order (0 to 3 for pairs 12, 36, 45, 78) must stay in step
        /// between the plotting and the grid sections, because both index pair_wise the same way.
        /// </summary>
        private void loadPSNEXTTabPage(bool showAsOverview)
        {
            // Fresh lists on each call stop points from an earlier load being appended to the new
            // ones. The curves added further down take these new list objects, so the graph shows
            // only what this call adds.
            PSNEXT_limit = new PointPairList();
            PSNEXT_limit_dB_rule = new PointPairList();

            // Local and remote lists are kept separate per pair so each can be drawn as its own
            // coloured curve.
            PSNEXT_local_pair12 = new PointPairList();
            PSNEXT_local_pair36 = new PointPairList();
            PSNEXT_local_pair45 = new PointPairList();
            PSNEXT_local_pair78 = new PointPairList();

            PSNEXT_remote_pair12 = new PointPairList();
            PSNEXT_remote_pair36 = new PointPairList();
            PSNEXT_remote_pair45 = new PointPairList();
            PSNEXT_remote_pair78 = new PointPairList();

            // The validity flags come from the cable's number of pairs. A pair flagged invalid
            // keeps an empty list but still gets a curve added below, so the legend set stays
            // fixed. Only its points and its grid row are left out.
            CopperPostProcessing.PSFourPairsValidity ps_validity = CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);
            // The count of displayed points bounds every index read in this loop. The sweep
            // frequency array, the limit array and all eight pair arrays must each hold at least
            // i_total_freq_pts_display entries.
            for (int f = 0; f < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; ++f)
            {
                // Only frequencies up to the limit's maximum frequency take part in the limit
                // curves and get tags carrying the limit value. For example, with i_max_limit_freq
                // at 250, a sweep value of 300000 becomes 300, so 250 >= 300 fails and the point
                // takes the else branch below.
                if (copper_test_result.updated_limit.i_max_limit_freq >= (Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0))
                {
                    // A limit value of exactly -1001 keeps that index off both limit curves. The
                    // pair points at the same index are still added below, and their tags still
                    // receive the raw limit value.
                    double limit_data = Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]);
                    if (-1001 != limit_data)
                    {
                        // The split into two limit curves applies only when the limit grade is 19
                        // or more and the summary's parameter flags include the 3 dB rule bit.
                        // Otherwise every valid limit point goes on the single red limit curve.
                        if ((int)copper_test_result.updated_limit.LimitGrade >= 19 &&
                            ((int)copper_test_result.copper_summary.copper_parameters &
                            (int)CopperTestParameter.b3dBrule) > 0)
                        {
                            // Indices below IL_4dB_freqPts go on the green dB-rule curve and the
                            // rest on the red limit curve. With IL_4dB_freqPts at 10, indices 0 to
                            // 9 land in PSNEXT_limit_dB_rule and index 10 onward in PSNEXT_limit.
                            if (f >= copper_test_result.info_3dB_rule.IL_4dB_freqPts)
                                PSNEXT_limit.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]),
                                    generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f])));
                            else
                                PSNEXT_limit_dB_rule.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]),
                                    generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f])));
                        }
                        else
                            PSNEXT_limit.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]),
                                generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f])));
                    }
                    
                    // Inside the limit range, each pair tag is built with the limit at the same
                    // index and a false flag. The else branch below uses the shorter call with no
                    // limit. Pair_wise index 0 is pair 12, and this mapping is repeated for the
                    // remote side.
                    if (ps_validity.validPS12)
                        PSNEXT_local_pair12.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_12, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[f]),Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]),false));
                    if (ps_validity.validPS36)
                        PSNEXT_local_pair36.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_36, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[f]), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]), false));
                    if (ps_validity.validPS45)
                        PSNEXT_local_pair45.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_45, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[f]), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]), false));
                    if (ps_validity.validPS78)
                        PSNEXT_local_pair78.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_78, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[f]), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]), false));

                    // Remote pairs are compared with the same Limits_PsNext array as the local
                    // pairs. There is no separate remote limit.
                    if (ps_validity.validPS12)
                        PSNEXT_remote_pair12.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_12, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[f]), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]),false));
                    if (ps_validity.validPS36)
                        PSNEXT_remote_pair36.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_36, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[f]), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]), false));
                    if (ps_validity.validPS45)
                        PSNEXT_remote_pair45.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_45, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[f]),Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]), false));
                    if (ps_validity.validPS78)
                        PSNEXT_remote_pair78.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_78, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[f]), Convert.ToDouble(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[f]), false));
                }
                else
                {
                    // Past the limit's maximum frequency the measured curves keep going, so the
                    // plot covers the whole displayed sweep. Their tags, however, carry only the
                    // label, frequency and measured value.
                    if (ps_validity.validPS12)
                        PSNEXT_local_pair12.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_12, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[f])));
                    if (ps_validity.validPS36)
                        PSNEXT_local_pair36.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_36, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[f])));
                    if (ps_validity.validPS45)
                        PSNEXT_local_pair45.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_45, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[f])));
                    if (ps_validity.validPS78)
                        PSNEXT_local_pair78.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_78, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[f])));
                    // As in the limited branch, remote points are added after the local ones for
                    // the same index. Each list still grows in frequency order.
                    if (ps_validity.validPS12)
                        PSNEXT_remote_pair12.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_12, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[f])));
                    if (ps_validity.validPS36)
                        PSNEXT_remote_pair36.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_36, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[f])));
                    if (ps_validity.validPS45)
                        PSNEXT_remote_pair45.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_45, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[f])));
                    if (ps_validity.validPS78)
                        PSNEXT_remote_pair78.Add((Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0), Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[f]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_78, Convert.ToDouble(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[f]) / 1000.0, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[f])));
                }
            }

            // Objects and curves from a previous load are cleared first. Otherwise calling this
            // again, for instance when switching between tab and overview, would stack duplicate
            // curves and markers.
            zedGraphControlPSNEXT.GraphPane.GraphObjList.Clear();
            zedGraphControlPSNEXT.GraphPane.CurveList.Clear();

            zedGraphControlPSNEXT.GraphPane.Title.Text = GlobalStrings.TestResult_PSNEXT;
            // The tab view fills its parent, so the pane title is hidden there. The overview uses
            // a fixed size taken from the form's snapshot_size and shows the title so the image
            // stands alone.
            if (!showAsOverview)
            {
                zedGraphControlPSNEXT.Dock = DockStyle.Fill;
                zedGraphControlPSNEXT.GraphPane.Title.IsVisible = false;
            }
            else
            {
                zedGraphControlPSNEXT.Dock = DockStyle.None;
                zedGraphControlPSNEXT.Size = this.snapshot_size;
                zedGraphControlPSNEXT.GraphPane.Title.IsVisible = true;
            }

            // The axis units are fixed text appended to the localized captions. This is why the
            // sweep values are divided by 1000 before plotting.
            zedGraphControlPSNEXT.GraphPane.XAxis.Title.Text = String.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
            zedGraphControlPSNEXT.GraphPane.YAxis.Title.Text = String.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);

            // joinCurves receives the dB-rule list first and the main limit list second. It runs
            // before either list is handed to AddCurve, so whatever it changes in them is part of
            // what gets drawn.
            joinCurves(PSNEXT_limit_dB_rule, PSNEXT_limit);
            // Both limit curves carry the same Limit label, so they differ on the graph only by
            // colour: green for the dB-rule part, red for the rest. When the 3 dB rule split does
            // not apply, the green curve gets no points from the loop.
            zedGraphControlPSNEXT.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, PSNEXT_limit_dB_rule, Color.Green, SymbolType.None);
            zedGraphControlPSNEXT.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, PSNEXT_limit, Color.Red, SymbolType.None);
            // The curves use the LOCAL_/REMOTE_ names as legend labels, while the point tags above
            // use the L_-prefixed names. Every pair has its own fixed colour, and all eight curves
            // are added whatever the validity flags say.
            zedGraphControlPSNEXT.GraphPane.AddCurve(LOCAL_PAIR_12, PSNEXT_local_pair12, Color.Orange, SymbolType.None);
            zedGraphControlPSNEXT.GraphPane.AddCurve(LOCAL_PAIR_36, PSNEXT_local_pair36, Color.Coral, SymbolType.None);
            zedGraphControlPSNEXT.GraphPane.AddCurve(LOCAL_PAIR_45, PSNEXT_local_pair45, Color.Blue, SymbolType.None);
            zedGraphControlPSNEXT.GraphPane.AddCurve(LOCAL_PAIR_78, PSNEXT_local_pair78, Color.Brown, SymbolType.None);
            zedGraphControlPSNEXT.GraphPane.AddCurve(REMOTE_PAIR_12, PSNEXT_remote_pair12, Color.OliveDrab, SymbolType.None);
            zedGraphControlPSNEXT.GraphPane.AddCurve(REMOTE_PAIR_36, PSNEXT_remote_pair36, Color.Fuchsia, SymbolType.None);
            zedGraphControlPSNEXT.GraphPane.AddCurve(REMOTE_PAIR_45, PSNEXT_remote_pair45, Color.ForestGreen, SymbolType.None);
            zedGraphControlPSNEXT.GraphPane.AddCurve(REMOTE_PAIR_78, PSNEXT_remote_pair78, Color.Purple, SymbolType.None);

            // Runs only after all ten curves are in the pane, so it can act on the complete curve
            // list.
            refreshPSNEXTPairsWithCheckState();

            // The pane settings and the limit marker are applied last, once the curves and axis
            // titles are in place.
            setGraphPaneSettings(zedGraphControlPSNEXT);
            drawLimitMarker(zedGraphControlPSNEXT.GraphPane);

            //start filling datagridview and calculate worst margin per plot and its corresponding upper limit and test value
            WorstMarginPerPlot remote_worst_margin;
            // Both worst-margin results are assigned on each path of the if below, so the grid
            // code can read them unconditionally.
            WorstMarginPerPlot local_worst_margin;
            // With the worst-value option checked, the worst points are recomputed from the raw
            // arrays. Otherwise the figures already stored in the copper summary are used, and the
            // grid is later sorted differently too.
            if (worstValueToolStripMenuItem.Checked)
            {
                // The search covers the limit array from index 0 to the index found for the
                // limit's maximum frequency, over the four local pair arrays in pair_wise order.
                // The per-plot result arrays then use indices 0 to 3 for pairs 12, 36, 45 and 78,
                // as the grid rows below expect.
                local_worst_margin = CopperPostProcessing.calculateWorstValueForPairWise(
                    copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                    0,
                    CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                    true,
                    new float[][] { copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points });

                // Same call as for the local side, with the same limit array and index range, over
                // the four remote pair arrays.
                remote_worst_margin = CopperPostProcessing.calculateWorstValueForPairWise(
                    copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                    0,
                    CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                    true,
                    new float[][] { copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points, copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points, copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points, copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points });
            }
            else
            {
                // The summary values are taken as they are. Their worst-margin indices must still
                // be valid indices into the sweep, limit and pair arrays read below.
                local_worst_margin = copper_test_result.copper_summary.PSNEXT.Local;
                remote_worst_margin = copper_test_result.copper_summary.PSNEXT.Remote;
            }

            // The rows are cleared so that reloading the tab does not append a second set.
            dataGridViewPSNEXT.Rows.Clear();

            // Each valid pair adds an empty row and then fills it through the last row's index.
            // The measured value and the margin are rounded to two decimals away from zero, so
            // -35.125 shows as -35.13. The limit at the same index is passed unrounded, and the
            // frequency is divided by 1000 like the plot's x values.
            if (ps_validity.validPS12)
            {
                dataGridViewPSNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewPSNEXT.Rows[dataGridViewPSNEXT.Rows.Count - 1],
                        LOCAL_PAIR_12, L_LOCAL_PAIR_12, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[local_worst_margin.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[local_worst_margin.i_worst_margin_freq_per_plot[0]],
                        Convert.ToDouble(Math.Round(local_worst_margin.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                        (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[local_worst_margin.i_worst_margin_freq_per_plot[0]] / 1000
                    );
            }
            // Uses worst-margin slot 1, which pairs with pair_wise[1] and the 36 labels. Changing
            // one index without the others would mix pairs in the row.
            if (ps_validity.validPS36)
            {
                dataGridViewPSNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewPSNEXT.Rows[dataGridViewPSNEXT.Rows.Count - 1],
                        LOCAL_PAIR_36, L_LOCAL_PAIR_36, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[local_worst_margin.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[local_worst_margin.i_worst_margin_freq_per_plot[1]],
                        Convert.ToDouble(Math.Round(local_worst_margin.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                        (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[local_worst_margin.i_worst_margin_freq_per_plot[1]] / 1000
                    );
            }
            // Slot 2 goes with pair_wise[2] and the 45 labels, following the same row-filling
            // pattern.
            if (ps_validity.validPS45)
            {
                dataGridViewPSNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewPSNEXT.Rows[dataGridViewPSNEXT.Rows.Count - 1],
                        LOCAL_PAIR_45, L_LOCAL_PAIR_45, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[local_worst_margin.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[local_worst_margin.i_worst_margin_freq_per_plot[2]],
                        Convert.ToDouble(Math.Round(local_worst_margin.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                        (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[local_worst_margin.i_worst_margin_freq_per_plot[2]] / 1000
                    );
            }
            // Slot 3 goes with pair_wise[3] and the 78 labels. It is the last local row.
            if (ps_validity.validPS78)
            {
                dataGridViewPSNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewPSNEXT.Rows[dataGridViewPSNEXT.Rows.Count - 1],
                        LOCAL_PAIR_78, L_LOCAL_PAIR_78, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[local_worst_margin.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[local_worst_margin.i_worst_margin_freq_per_plot[3]],
                        Convert.ToDouble(Math.Round(local_worst_margin.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                        (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[local_worst_margin.i_worst_margin_freq_per_plot[3]] / 1000
                    );
            }

            // Remote rows are added after all local rows, so before sorting the grid lists local
            // 12 to 78 followed by remote 12 to 78. Only valid pairs appear.
            if (ps_validity.validPS12)
            {
                dataGridViewPSNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewPSNEXT.Rows[dataGridViewPSNEXT.Rows.Count - 1],
                        REMOTE_PAIR_12, L_REMOTE_PAIR_12, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[remote_worst_margin.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[remote_worst_margin.i_worst_margin_freq_per_plot[0]],
                        Convert.ToDouble(Math.Round(remote_worst_margin.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                        (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[remote_worst_margin.i_worst_margin_freq_per_plot[0]] / 1000
                    );
            }
            // Remote pair 36 reads remote_worst_margin slot 1 and remote pair_wise[1], but its
            // limit still comes from the shared Limits_PsNext array.
            if (ps_validity.validPS36)
            {
                dataGridViewPSNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewPSNEXT.Rows[dataGridViewPSNEXT.Rows.Count - 1],
                        REMOTE_PAIR_36, L_REMOTE_PAIR_36, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[remote_worst_margin.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[remote_worst_margin.i_worst_margin_freq_per_plot[1]],
                        Convert.ToDouble(Math.Round(remote_worst_margin.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                        (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[remote_worst_margin.i_worst_margin_freq_per_plot[1]] / 1000
                    );
            }
            // Remote pair 45 uses slot 2 of the remote result for the measured value, the limit,
            // the margin and the frequency.
            if (ps_validity.validPS45)
            {
                dataGridViewPSNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewPSNEXT.Rows[dataGridViewPSNEXT.Rows.Count - 1],
                        REMOTE_PAIR_45, L_REMOTE_PAIR_45, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[remote_worst_margin.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[remote_worst_margin.i_worst_margin_freq_per_plot[2]],
                        Convert.ToDouble(Math.Round(remote_worst_margin.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                        (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[remote_worst_margin.i_worst_margin_freq_per_plot[2]] / 1000
                    );
            }
            // Remote pair 78 uses slot 3. With all four pairs valid the grid ends with eight rows.
            if (ps_validity.validPS78)
            {
                dataGridViewPSNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewPSNEXT.Rows[dataGridViewPSNEXT.Rows.Count - 1],
                        REMOTE_PAIR_78, L_REMOTE_PAIR_78, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[remote_worst_margin.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero),
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[remote_worst_margin.i_worst_margin_freq_per_plot[3]],
                        Convert.ToDouble(Math.Round(remote_worst_margin.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                        (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[remote_worst_margin.i_worst_margin_freq_per_plot[3]] / 1000
                    );
            }

            // The sort follows the same menu option as the source of the worst figures:
            // worst-value mode sorts by value, and summary mode sorts by margin.
            if (worstValueToolStripMenuItem.Checked)
                sortValueDGV(dataGridViewPSNEXT);
            else
                sortMarginDGV(dataGridViewPSNEXT);
        }
    }
}
