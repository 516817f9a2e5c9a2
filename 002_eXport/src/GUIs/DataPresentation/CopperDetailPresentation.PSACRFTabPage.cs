/*
 * Builds the PS ACRF view of a copper test result: a ZedGraph chart and a grid of the worst points
 * per pair, for both the local and remote ends. One pass over the displayed sweep points fills
 * nine point lists: one limit curve, and one curve for each of the four pairs at each end. Which
 * pairs get points and rows depends on the pair set derived from the cable's pair count. The chart
 * is then cleared and rebuilt, and the grid is refilled from either freshly computed worst values
 * or the stored summary, depending on the worst-value menu item.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using eXport.APIs.PostProcessingModule;
using static eXport.Structure.CopperStructure;
using eXport.APIs;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        #region Function
        /// <summary>
        /// Rebuilds both the PS ACRF chart and the worst-value grid from copper_test_result every
        /// time it is called. When showAsOverview is true, the chart is laid out at a fixed
        /// snapshot size with its title shown, instead of filling its container.
        /// </summary>
        private void loadPSACRFTabPage(bool showAsOverview)
        {
            // New lists are made on every call, so points from an earlier load are dropped instead
            // of being added to again. This list holds only limit points that lie at or below the
            // maximum limit frequency and are not -1001.
            PSACRF_limit = new ZedGraph.PointPairList();
            PSACRF_local_pair12 = new ZedGraph.PointPairList();
            PSACRF_local_pair36 = new ZedGraph.PointPairList();
            PSACRF_local_pair45 = new ZedGraph.PointPairList();
            PSACRF_local_pair78 = new ZedGraph.PointPairList();

            // The remote lists mirror the local ones one-for-one and follow the same pair validity
            // flags.
            PSACRF_remote_pair12 = new ZedGraph.PointPairList();
            PSACRF_remote_pair36 = new ZedGraph.PointPairList();
            PSACRF_remote_pair45 = new ZedGraph.PointPairList();
            PSACRF_remote_pair78 = new ZedGraph.PointPairList();

            // The four flags come only from the cable's pair count. Each flag gates the local and
            // the remote curve of its pair, and later their grid rows as well. An invalid pair's
            // lists stay empty, but its curve is still added to the pane further down.
            CopperPostProcessing.PSFourPairsValidity pair_validity = 
                CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // Walks only the first i_total_freq_pts_display sweep points. The sweep frequency
            // array, the limit array and every pair's data array must each have at least that many
            // entries, or indexing throws.
            for (int index = 0; index < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; index++)
            {
                // Sweep frequencies are multiplied by 0.001 before they are compared or plotted,
                // so i_max_limit_freq is compared in the same scaled unit as the MHz axis. For
                // example, a stored 250000 becomes 250.0: with a limit maximum of 250 it takes
                // this branch, while 250001 (250.001) falls to the else branch.
                if (copper_test_result.updated_limit.i_max_limit_freq >=
                    (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001))
                {
                    // The limit is read and converted here only to test it against -1001. The Add
                    // call below converts the same array element again for the plotted value and
                    // the tag.
                    double limit_data = Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]);
                    // Limit points equal to -1001 are skipped, which leaves a gap in the limit
                    // curve. The pair curves below are still filled at that frequency, and their
                    // tags still receive the raw -1001 value as the limit.
                    if (-1001d != limit_data)
                    {
                        // Each point gets a tag string built from the curve name, the frequency in
                        // MHz and the value; ZedGraph keeps it as the point's Tag.
                        PSACRF_limit.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]),
                            generateCurveLineTagMHz(Localization.GlobalStrings.TestResult_Limit,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index])));
                    }

                    // Inside the limit range, each pair's tag is built with the limit value at the
                    // same index and a trailing false. Beyond the range (the else branch), the tag
                    // gets only the name, frequency and value.
                    if (pair_validity.validPS12)
                    {
                        // The pair_wise array is indexed by the copperpair_t value cast to int, so
                        // the enum order must match the order in which the pair data are stored.
                        PSACRF_local_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_12,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[index]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]), false));
                    }

                    if (pair_validity.validPS36)
                    {
                        PSACRF_local_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_36,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[index]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]), false));
                    }

                    if (pair_validity.validPS45)
                    {
                        PSACRF_local_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_45,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[index]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]), false));
                    }

                    if (pair_validity.validPS78)
                    {
                        PSACRF_local_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_LOCAL_PAIR_78,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[index]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]), false));
                    }

                    // The remote pairs repeat the local logic point for point. Only the data
                    // source (remote_meas_data) and the tag names differ, and the same four
                    // validity flags apply.
                    if (pair_validity.validPS12)
                    {
                        PSACRF_remote_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_12,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[index]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]), false));
                    }

                    if (pair_validity.validPS36)
                    {
                        PSACRF_remote_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_36,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[index]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]), false));
                    }

                    if (pair_validity.validPS45)
                    {
                        PSACRF_remote_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_45,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[index]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]), false));
                    }

                    if (pair_validity.validPS78)
                    {
                        PSACRF_remote_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_78,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[index]),
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[index]), false));
                    }
                }
                else
                {
                    // Past the maximum limit frequency, pair data are still plotted so the curves
                    // run across the whole displayed sweep. The limit curve gets nothing here and
                    // ends at the last in-range point.
                    if (pair_validity.validPS12)
                    {
                        // This tag overload is called without the limit value, so out-of-range
                        // points carry no limit in their tag.
                        PSACRF_local_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[index])
                            , generateCurveLineTagMHz(L_LOCAL_PAIR_12,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[index])));
                    }

                    if (pair_validity.validPS36)
                    {
                        PSACRF_local_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[index])
                            , generateCurveLineTagMHz(L_LOCAL_PAIR_36,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[index])));
                    }

                    if (pair_validity.validPS45)
                    {
                        PSACRF_local_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[index]),
                             generateCurveLineTagMHz(L_LOCAL_PAIR_45,
                             copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[index])));
                    }

                    if (pair_validity.validPS78)
                    {
                        PSACRF_local_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[index]),
                             generateCurveLineTagMHz(L_LOCAL_PAIR_78,
                             copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[index])));
                    }

                    // Remote pairs outside the limit range are handled in the same way as the
                    // local ones above.
                    if (pair_validity.validPS12)
                    {
                        PSACRF_remote_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[index]),
                             generateCurveLineTagMHz(L_REMOTE_PAIR_12,
                             copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[index])));
                    }

                    if (pair_validity.validPS36)
                    {
                        PSACRF_remote_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[index]),
                             generateCurveLineTagMHz(L_REMOTE_PAIR_36,
                             copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[index])));
                    }

                    if (pair_validity.validPS45)
                    {
                        PSACRF_remote_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[index]),
                            generateCurveLineTagMHz(L_REMOTE_PAIR_45,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[index])));
                    }

                    if (pair_validity.validPS78)
                    {
                        PSACRF_remote_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[index]),
                             generateCurveLineTagMHz(L_REMOTE_PAIR_78,
                             copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[index] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[index])));
                    }
                }
            }

            // Both the graph object list and the curve list are emptied before the rebuild.
            // Without this, a repeated call would stack a second set of nine curves, and older
            // graph objects, on top of the first.
            zedGraphControlPSACRF.GraphPane.GraphObjList.Clear();
            zedGraphControlPSACRF.GraphPane.CurveList.Clear();

            // The title text is set in both layouts. Only its visibility depends on
            // showAsOverview.
            zedGraphControlPSACRF.GraphPane.Title.Text = Localization.GlobalStrings.TestResult_PSACRF;

            // The overview layout undocks the control so the explicit snapshot_size takes effect;
            // a docked control would be resized by its parent. The normal layout fills the
            // container and hides the title.
            if (showAsOverview)
            {
                // Dock must be None before Size is assigned. Otherwise a Fill dock left over from
                // an earlier normal-mode call would override the size.
                zedGraphControlPSACRF.Dock = DockStyle.None;
                zedGraphControlPSACRF.Size = snapshot_size;
                zedGraphControlPSACRF.GraphPane.Title.IsVisible = true;
            }
            else
            {
                // Fill docking takes its size from the parent, so any earlier snapshot size no
                // longer applies.
                zedGraphControlPSACRF.Dock = DockStyle.Fill;
                zedGraphControlPSACRF.GraphPane.Title.IsVisible = false;
            }

            // The axis units are written into the titles. They hold because the X values were
            // scaled by 0.001 when the lists were built.
            zedGraphControlPSACRF.GraphPane.XAxis.Title.Text = string.Format("{0} (MHz)", Localization.GlobalStrings.TestResult_Frequency);
            zedGraphControlPSACRF.GraphPane.YAxis.Title.Text = string.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Magnitude);

            // Curves are added in a fixed order: the limit first, then local pairs 12, 36, 45 and
            // 78, then the remote pairs in the same order. All nine are added even when some lists
            // are empty because their pair is not valid. Symbols are turned off so each curve
            // draws as a plain line.
            zedGraphControlPSACRF.GraphPane.AddCurve(Localization.GlobalStrings.TestResult_Limit, PSACRF_limit, Color.Red, ZedGraph.SymbolType.None);
            // The legend label uses LOCAL_PAIR_12, while the point tags built above use
            // L_LOCAL_PAIR_12. The two name sets are passed separately and also appear side by
            // side in the grid rows.
            zedGraphControlPSACRF.GraphPane.AddCurve(LOCAL_PAIR_12, PSACRF_local_pair12, Color.Orange, ZedGraph.SymbolType.None);
            zedGraphControlPSACRF.GraphPane.AddCurve(LOCAL_PAIR_36, PSACRF_local_pair36, Color.Coral, ZedGraph.SymbolType.None);
            zedGraphControlPSACRF.GraphPane.AddCurve(LOCAL_PAIR_45, PSACRF_local_pair45, Color.Blue, ZedGraph.SymbolType.None);
            zedGraphControlPSACRF.GraphPane.AddCurve(LOCAL_PAIR_78, PSACRF_local_pair78, Color.Brown, ZedGraph.SymbolType.None);
            // The remote curves use colours distinct from the local ones, so both ends can be read
            // on one pane.
            zedGraphControlPSACRF.GraphPane.AddCurve(REMOTE_PAIR_12, PSACRF_remote_pair12, Color.OliveDrab, ZedGraph.SymbolType.None);
            zedGraphControlPSACRF.GraphPane.AddCurve(REMOTE_PAIR_36, PSACRF_remote_pair36, Color.Fuchsia, ZedGraph.SymbolType.None);
            zedGraphControlPSACRF.GraphPane.AddCurve(REMOTE_PAIR_45, PSACRF_remote_pair45, Color.ForestGreen, ZedGraph.SymbolType.None);
            zedGraphControlPSACRF.GraphPane.AddCurve(REMOTE_PAIR_78, PSACRF_remote_pair78, Color.DarkGray, ZedGraph.SymbolType.None);

            // Runs only after all nine curves are in the pane, so the pane already holds this
            // load's curves when it is called.
            refreshPSACRFPairsWithCheckState();

            // Shared pane settings are applied after the curves, title and axis labels are set up.
            setGraphPaneSettings(zedGraphControlPSACRF);

            // The limit marker is drawn last. GraphObjList was cleared at the start of the
            // rebuild, so graph objects from an earlier load do not remain alongside it.
            drawLimitMarker(zedGraphControlPSACRF.GraphPane);

            #region Display data

            // In worst-value mode, the worst points are computed fresh from the raw local data.
            // The scan covers indices 0 up to the index returned by getMaxLimitSweepFreqIndex for
            // the maximum limit frequency, uses the PS ACRF limit array, and passes true. The four
            // arrays are passed in pair_wise order 0 to 3, so the per-plot results at positions 0
            // to 3 belong to those arrays. Otherwise, the precomputed local PS ACRF summary is
            // used as it stands.
            WorstMarginPerPlot pswcMARGIN_local_psacrf = worstValueToolStripMenuItem.Checked ?
            CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, 0,
            CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display), true,
                new float[][] {    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points }) :

                    copper_test_result.copper_summary.PSACRF.Local;

            // Same choice for the remote end: fresh worst values computed from the remote pair
            // data, or the stored remote summary. The result's positions 0 to 3 again follow the
            // order of the arrays passed in.
            WorstMarginPerPlot pswcMARGIN_remote_psacrf = worstValueToolStripMenuItem.Checked ?
            CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, 0,
            CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display), true,
                new float[][] {copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points }) :

                     copper_test_result.copper_summary.PSACRF.Remote;

            // The grid is cleared so each call shows only the current pairs. Rows are added only
            // for valid pairs, local ones first and then remote, and the sort at the end sets
            // their final order.
            dataGridViewPSACRF.Rows.Clear();
            // The row for a pair appears only when the chart was given that pair's data, so the
            // grid and the plotted curves stay in step.
            if (pair_validity.validPS12)
            {
                // Rows.Add() appends an empty row, and Rows[Count - 1] then picks that same row
                // for inputWorstValues2Row to fill.
                dataGridViewPSACRF.Rows.Add();
                // The row gets the pair's value at its worst index, rounded to two decimals with
                // midpoints away from zero (-12.125 becomes -12.13). It also gets the unrounded
                // limit at that index, the rounded margin, and the frequency divided by 1000f
                // (100000 shows as 100). Position 0 of the worst-margin result is paired here with
                // COPPER_PAIR_12's data.
                inputWorstValues2Row(dataGridViewPSACRF.Rows[dataGridViewPSACRF.Rows.Count - 1], LOCAL_PAIR_12, L_LOCAL_PAIR_12,
                Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero),
                copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[0]],
                Convert.ToDouble(Math.Round(pswcMARGIN_local_psacrf.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[0]] / 1000f);
            }

            if (pair_validity.validPS36)
            {
                dataGridViewPSACRF.Rows.Add();
                inputWorstValues2Row(dataGridViewPSACRF.Rows[dataGridViewPSACRF.Rows.Count - 1], LOCAL_PAIR_36, L_LOCAL_PAIR_36,
                    Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[1]],
                    Convert.ToDouble(Math.Round(pswcMARGIN_local_psacrf.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[1]] / 1000f);
            }

            if (pair_validity.validPS45)
            {
                dataGridViewPSACRF.Rows.Add();
                inputWorstValues2Row(dataGridViewPSACRF.Rows[dataGridViewPSACRF.Rows.Count - 1], LOCAL_PAIR_45, L_LOCAL_PAIR_45,
                    Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[2]],
                    Convert.ToDouble(Math.Round(pswcMARGIN_local_psacrf.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[2]] / 1000f);
            }

            if (pair_validity.validPS78)
            {
                dataGridViewPSACRF.Rows.Add();
                inputWorstValues2Row(dataGridViewPSACRF.Rows[dataGridViewPSACRF.Rows.Count - 1], LOCAL_PAIR_78, L_LOCAL_PAIR_78,
                    Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[3]],
                    Convert.ToDouble(Math.Round(pswcMARGIN_local_psacrf.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[pswcMARGIN_local_psacrf.i_worst_margin_freq_per_plot[3]] / 1000f);
            }

            // The remote rows use pswcMARGIN_remote_psacrf with the same positions 0 to 3 as the
            // local rows, and the same rounding and frequency scaling.
            if (pair_validity.validPS12)
            {
                dataGridViewPSACRF.Rows.Add();
                inputWorstValues2Row(dataGridViewPSACRF.Rows[dataGridViewPSACRF.Rows.Count - 1], REMOTE_PAIR_12, L_REMOTE_PAIR_12,
                    Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_12].f_pair_data_points[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[0]],
                    Convert.ToDouble(Math.Round(pswcMARGIN_remote_psacrf.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[0]] / 1000f);
            }

            if (pair_validity.validPS36)
            {
                dataGridViewPSACRF.Rows.Add();
                inputWorstValues2Row(dataGridViewPSACRF.Rows[dataGridViewPSACRF.Rows.Count - 1], REMOTE_PAIR_36, L_REMOTE_PAIR_36,
                    Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_36].f_pair_data_points[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[1]],
                    Convert.ToDouble(Math.Round(pswcMARGIN_remote_psacrf.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[1]] / 1000f);
            }

            if (pair_validity.validPS45)
            {
                dataGridViewPSACRF.Rows.Add();
                inputWorstValues2Row(dataGridViewPSACRF.Rows[dataGridViewPSACRF.Rows.Count - 1], REMOTE_PAIR_45, L_REMOTE_PAIR_45,
                    Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_45].f_pair_data_points[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[2]],
                    Convert.ToDouble(Math.Round(pswcMARGIN_remote_psacrf.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[2]] / 1000f);
            }

            if (pair_validity.validPS78)
            {
                dataGridViewPSACRF.Rows.Add();
                inputWorstValues2Row(dataGridViewPSACRF.Rows[dataGridViewPSACRF.Rows.Count - 1], REMOTE_PAIR_78, L_REMOTE_PAIR_78,
                    Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[(int)copperpair_t.COPPER_PAIR_78].f_pair_data_points[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero),
                    copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[3]],
                    Convert.ToDouble(Math.Round(pswcMARGIN_remote_psacrf.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[pswcMARGIN_remote_psacrf.i_worst_margin_freq_per_plot[3]] / 1000f);
            }

            // The grid is sorted to match the mode that produced its values: sortValueDGV in
            // worst-value mode, sortMarginDGV otherwise. Rows are added in pair order, so without
            // this sort they would stay in that order.
            if (worstValueToolStripMenuItem.Checked)
            {
                // Sorting happens only after all rows exist, so it covers both local and remote
                // rows.
                sortValueDGV(dataGridViewPSACRF);
            }
            else
            {
                // The same menu flag chose between the computed and the summary worst points
                // above, so the sort follows that choice.
                sortMarginDGV(dataGridViewPSACRF);
            }
            #endregion
        }
        #endregion
    }
}
