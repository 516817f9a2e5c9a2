/*
 * Fills the NEXT tab of the copper detail form from the shared copper_test_result. One pass over
 * the displayed sweep points builds the limit point lists and twelve measured point lists, one per
 * pair combination for each of the local and remote ends, filling only the combinations whose two
 * pairs appear in cableNoOfPairs. Those lists, held in the form's NEXT_ fields, then replace every
 * curve on zedGraphControlNEXT, which is laid out either as a fixed-size snapshot or docked to
 * fill the page. Last, dataGridViewNEXT is rebuilt with one worst-case row per present combination
 * and end, taken from a fresh calculation or from the stored summary depending on
 * worstValueToolStripMenuItem, and sorted to match.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using PdfSharp.Drawing;
using ZedGraph;
using eXport.Localization;
using eXport.APIs.PostProcessingModule;
using eXport.Structure;
using eXport.APIs;

namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// This presentation exists out of one <see cref="TabControl"/> which has all <see cref="TabPage"/>'s which represent the
    /// copperplots
    /// </summary>
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// Rebuilds the whole NEXT tab each time it is called, so nothing from an earlier call
        /// survives: the point lists are replaced, the pane's objects and curves are cleared, and
        /// the grid rows are cleared before refilling. Calling it again after a layout or menu
        /// change therefore does not stack duplicate curves or rows. showAsOverview true gives the
        /// snapshot layout (no docking, size snapshot_size, visible title). False docks the graph
        /// to fill its container and hides the title.
        /// </summary>
        private void loadNEXTTabPage(bool showAsOverview)
        {
            // The limit is held in two lists. NEXT_limit_dB_rule takes the part of the limit
            // before the 3 dB rule split index and NEXT_limit takes the rest, as decided in the
            // loop below. Outside that case only NEXT_limit receives points from the loop.
            NEXT_limit = new PointPairList();
            NEXT_limit_dB_rule = new PointPairList();

            // One list per pair combination and end. Each list is fed from a fixed pair_combo
            // index: 1236 from 0, 1245 from 1, 1278 from 2, 3645 from 3, 3678 from 4 and 4578 from
            // 5. The same mapping is used for the curves and for the worst-value rows further
            // down, so the indices must stay in step in all three places.
            NEXT_local_pair1236 = new PointPairList();
            NEXT_local_pair1245 = new PointPairList();
            NEXT_local_pair1278 = new PointPairList();

            NEXT_local_pair3645 = new PointPairList();
            NEXT_local_pair3678 = new PointPairList();

            NEXT_local_pair4578 = new PointPairList();

            // The remote lists use the same combination indices, read from remote_meas_data. They
            // are guarded by exactly the same pair tests as the local lists, so a combination's
            // local and remote lists are always filled or left empty together.
            NEXT_remote_pair1236 = new PointPairList();
            NEXT_remote_pair1245 = new PointPairList();
            NEXT_remote_pair1278 = new PointPairList();

            NEXT_remote_pair3645 = new PointPairList();
            NEXT_remote_pair3678 = new PointPairList();

            NEXT_remote_pair4578 = new PointPairList();

            CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // Only the displayed sweep points are visited, i from 0 to i_total_freq_pts_display -
            // 1. The sweep frequency array, the limit array and every present pair_combo array are
            // indexed with the same i, so each must hold at least that many entries. With a count
            // of zero, every list stays empty and the graph gets curves with no points.
            for (int i = 0; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i++)
            {
                // Sweep frequencies are multiplied by 0.001 to match the MHz unit the X axis is
                // labelled with, e.g. a stored 100000 becomes 100. A point whose scaled frequency
                // is at or below i_max_limit_freq is inside the limit's range: it may add a limit
                // point, and its measured tags also carry the limit value. With i_max_limit_freq
                // at 250 and a point stored as 300000 (300), the else branch runs instead and adds
                // only measured points.
                if (copper_test_result.updated_limit.i_max_limit_freq >= copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001)
                {
                    // Only the two limit lists depend on this marker check. The measured points
                    // below are added for every in-range index whatever the limit value there, so
                    // a gap in the limit curve does not open a gap in the measured curves.
                    double limit = Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]);
                    //Use ambiguity float value (-1001) to mark where the limit display in log(freq)

                    if (limit != -1001)
                    {
                        // For limit grade 19 or higher with the 3 dB rule bit set, the limit
                        // is split at index IL_4dB_freqPts. Points before it go to
                        // NEXT_limit_dB_rule (drawn green), and points from it onward go to
                        // NEXT_limit (drawn red). Any other grade puts every valid limit point in
                        // NEXT_limit, leaving the dB-rule list empty.
                        if ((int)copper_test_result.updated_limit.LimitGrade >= 19 && (copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.b3dBrule) > 0)
                        {
                            // The split index counts sweep points, not frequency. For example,
                            // with IL_4dB_freqPts at 10, indices 0 to 9 go to the dB-rule list and
                            // 10 onward go to NEXT_limit. A split index of 0 sends every valid
                            // point to NEXT_limit, and one at or above the in-range point count
                            // leaves NEXT_limit empty and puts everything on the green curve.
                            if (i >= copper_test_result.info_3dB_rule.IL_4dB_freqPts)
                            {
                                // Limit points get the short tag overload: label, scaled frequency
                                // and limit value. The X and Y values repeat the ones in the tag,
                                // so a change to the frequency scaling must be made in both
                                // arguments.
                                NEXT_limit.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i])
                                    , generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i])));
                            }
                            else
                            {
                                NEXT_limit_dB_rule.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i])
                                    , generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i])));
                            }
                        }
                        else
                        {
                            NEXT_limit.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i])
                                , generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001, Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i])));
                        }
                    }

                    // Each measured block is guarded by a plain substring test that both pairs of
                    // its combination occur in cableNoOfPairs. For a value containing P12 and P36
                    // but neither P45 nor P78, only combination 0 is filled at each end and the
                    // other ten lists stay empty. The same twelve tests are repeated in the else
                    // branch and again for the grid rows, so a change to how present pairs are
                    // detected has to be made in all three places.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Inside the limit range, each tag is built from the combination label,
                        // the scaled frequency, the measured NEXT value and the limit value at the
                        // same index, plus a trailing false. The plain overload used past the
                        // limit range takes neither of the last two. The plotted Y value is the
                        // measured value for pair_combo[0], converted from its stored element to
                        // double.
                        NEXT_local_pair1236.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_LOCAL_PAIR_1236, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        NEXT_local_pair1245.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[i])
                             , generateCurveLineTagMHz(L_LOCAL_PAIR_1245, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_local_pair1278.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[i])
                             , generateCurveLineTagMHz(L_LOCAL_PAIR_1278, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    // Combination 3 pairs P36 with P45. It is the first of the three combinations
                    // that do not involve P12, so a cable string without P12 can still fill
                    // combinations 3 to 5.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        NEXT_local_pair3645.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[i])
                             , generateCurveLineTagMHz(L_LOCAL_PAIR_3645, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_local_pair3678.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_LOCAL_PAIR_3678, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_local_pair4578.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_LOCAL_PAIR_4578, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    // Remote-end counterparts of the six local blocks above. They read
                    // remote_meas_data with the same combination indices and put the same limit
                    // value at index i into each tag, so local and remote points for a frequency
                    // are compared against one shared limit.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        NEXT_remote_pair1236.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_1236, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        NEXT_remote_pair1245.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_1245, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_remote_pair1278.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_1278, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        NEXT_remote_pair3645.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_3645, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_remote_pair3678.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_3678, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_remote_pair4578.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_4578, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[i]),
                                                                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i]), false));
                    }
                }
                else
                {
                    // Past the limit range, the same twelve lists keep growing, so each present
                    // combination gets one point for every displayed index whether or not a limit
                    // covers it. The tag overload here takes only label, frequency and measured
                    // value. As a result, a measured list can be longer than the limit lists,
                    // which end at the last in-range index.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        NEXT_local_pair1236.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_LOCAL_PAIR_1236, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        NEXT_local_pair1245.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[i])
                             , generateCurveLineTagMHz(L_LOCAL_PAIR_1245, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_local_pair1278.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[i])
                             , generateCurveLineTagMHz(L_LOCAL_PAIR_1278, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        NEXT_local_pair3645.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[i])
                             , generateCurveLineTagMHz(L_LOCAL_PAIR_3645, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_local_pair3678.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_LOCAL_PAIR_3678, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_local_pair4578.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_LOCAL_PAIR_4578, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[i])));
                    }

                    // Remote counterparts for the out-of-range part of the sweep, using the same
                    // pair tests and indices as the local blocks just above.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        NEXT_remote_pair1236.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_1236, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        NEXT_remote_pair1245.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_1245, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_remote_pair1278.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_1278, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        NEXT_remote_pair3645.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_3645, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_remote_pair3678.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_3678, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[i])));
                    }

                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        NEXT_remote_pair4578.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001
                            , Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[i])
                            , generateCurveLineTagMHz(L_REMOTE_PAIR_4578, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001,
                                                                            Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[i])));
                    }
                }
            }

            //Clear current Graph data
            zedGraphControlNEXT.GraphPane.GraphObjList.Clear();
            // Curves are cleared together with the graph objects, so the AddCurve calls below
            // start from an empty list and the pane ends up holding only the curves this call
            // adds. The title text is set on every call but is only made visible in the overview
            // layout.
            zedGraphControlNEXT.GraphPane.CurveList.Clear();
            zedGraphControlNEXT.GraphPane.Title.Text = GlobalStrings.TestResult_NEXT;
            if (showAsOverview)
            {
                // Docking is switched off so that the fixed snapshot_size takes effect; a control
                // docked with Fill is sized by its container, and an explicit Size would not
                // stick.
                zedGraphControlNEXT.Dock = DockStyle.None;
                zedGraphControlNEXT.Size = snapshot_size;
                zedGraphControlNEXT.GraphPane.Title.IsVisible = true;
            }
            else
            {
                // Fill docking sizes the graph to its container. No Size is set in this branch, so
                // any size left over from an earlier overview call is overridden by the docking.
                zedGraphControlNEXT.Dock = DockStyle.Fill;
                zedGraphControlNEXT.GraphPane.Title.IsVisible = false;
            }
            // The axis titles are localized, with the unit appended in brackets. The MHz label
            // matches the 0.001 scaling of sweep frequencies in the loop and the division by 1000f
            // in the grid rows.
            zedGraphControlNEXT.GraphPane.XAxis.Title.Text = string.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
            zedGraphControlNEXT.GraphPane.YAxis.Title.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);

            // joinCurves gets the dB-rule list first and NEXT_limit second, and it runs before
            // either list is attached to the pane. Whatever it changes in them is what gets drawn.
            joinCurves(NEXT_limit_dB_rule, NEXT_limit);
            // Both limit curves carry the same localized Limit label: green for the dB-rule part
            // and red for the rest. When the split does not apply, the loop gives the green
            // curve's list no points, so only the red curve shows loop data.
            zedGraphControlNEXT.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, NEXT_limit_dB_rule, Color.Green, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, NEXT_limit, Color.Red, SymbolType.None);

            // All twelve measured curves are added, even for combinations left empty, so this
            // method always adds fourteen curves in a fixed order: two limits, six local, six
            // remote. A curve's position therefore does not depend on which pairs the cable has.
            // Curve labels use the plain names, while the tags above and the grid rows below also
            // pass the L_ names.
            zedGraphControlNEXT.GraphPane.AddCurve(LOCAL_PAIR_1236, NEXT_local_pair1236, Color.Orange, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(LOCAL_PAIR_1245, NEXT_local_pair1245, Color.Coral, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(LOCAL_PAIR_1278, NEXT_local_pair1278, Color.Blue, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(LOCAL_PAIR_3645, NEXT_local_pair3645, Color.Brown, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(LOCAL_PAIR_3678, NEXT_local_pair3678, Color.OliveDrab, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(LOCAL_PAIR_4578, NEXT_local_pair4578, Color.Fuchsia, SymbolType.None);

            // The remote curves follow the local ones in the same combination order, each with its
            // own colour, so the two ends of one combination can be told apart on the plot.
            zedGraphControlNEXT.GraphPane.AddCurve(REMOTE_PAIR_1236, NEXT_remote_pair1236, Color.ForestGreen, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(REMOTE_PAIR_1245, NEXT_remote_pair1245, Color.DarkGray, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(REMOTE_PAIR_1278, NEXT_remote_pair1278, Color.DarkOrchid, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(REMOTE_PAIR_3645, NEXT_remote_pair3645, Color.DarkTurquoise, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(REMOTE_PAIR_3678, NEXT_remote_pair3678, Color.SteelBlue, SymbolType.None);
            zedGraphControlNEXT.GraphPane.AddCurve(REMOTE_PAIR_4578, NEXT_remote_pair4578, Color.Chocolate, SymbolType.None);

            // These three calls come only after all fourteen curves exist. They act on the filled
            // pane; moving any of them above the AddCurve block would make it run before the new
            // curves are there.
            refreshNEXTPairsWithCheckState();
            setGraphPaneSettings(zedGraphControlNEXT);
            drawLimitMarker(zedGraphControlNEXT.GraphPane);

            // Both variables are assigned in both branches below, which C# requires before they
            // are read when building the rows.
            CopperStructure.WorstMarginPerPlot per_plot_local, per_plot_remote;
            // When the worst-value menu item is checked, the worst points are recomputed from the
            // raw arrays; otherwise the stored summary margins are used. Either way, each result
            // is read at positions 0 to 5 of f_worst_margin_per_plot and
            // i_worst_margin_freq_per_plot, indexed like pair_combo, and each stored index must be
            // valid for the sweep, limit and measurement arrays.
            if (worstValueToolStripMenuItem.Checked)
            {
                // The arguments are the limit array, a start index of 0, and an end index from
                // getMaxLimitSweepFreqIndex that maps i_max_limit_freq onto the displayed sweep.
                // They are followed by true and the six local arrays in pair_combo order. All six
                // arrays are passed even for absent combinations, so the result positions line up
                // with the indices the rows below read.
                per_plot_local = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_Next.f_pair_data_points, 0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display), true,
                    new float[][]{
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points});
                // Same calculation for the remote end, with the same limit array and index range
                // but the six remote arrays, giving per_plot_remote the same layout as
                // per_plot_local.
                per_plot_remote = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_Next.f_pair_data_points, 0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display), true,
                    new float[][]{
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points,
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points,
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points,
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points,
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points,
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points});
            }
            else
            {
                // The stored summary is used as it is. Its Local and Remote entries feed the local
                // and remote rows in the same way the calculated results would.
                per_plot_local = copper_test_result.copper_summary.NEXT.Local;
                per_plot_remote = copper_test_result.copper_summary.NEXT.Remote;
            }

            // Rows from any earlier call are removed, so the grid holds only the rows added below:
            // one per present combination and end, at most twelve.
            dataGridViewNEXT.Rows.Clear();

            // Each present combination appends an empty row and fills the last one, Rows.Count -
            // 1, which is the row just appended. Every value comes from the combination's worst
            // index k = i_worst_margin_freq_per_plot[0]. The measured value at k is rounded to two
            // places away from zero (e.g. -35.125 becomes -35.13), and the limit at k is passed
            // unrounded. The stored worst margin is rounded the same way as the measured value.
            // The frequency at k is divided by 1000f, so 100000 shows as 100.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                     , LOCAL_PAIR_1236
                     , L_LOCAL_PAIR_1236
                     , Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero)
                     , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[0]]
                     , Convert.ToDouble(Math.Round(per_plot_local.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero))
                     , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_local.i_worst_margin_freq_per_plot[0]] / 1000f));
            }

            // Combination 1 (P12 with P45) reads index 1 in both the worst-margin result and
            // pair_combo. Each row block must keep these two indices equal, or it would show one
            // combination's value beside another's margin.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {

                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                     , LOCAL_PAIR_1245
                     , L_LOCAL_PAIR_1245
                     , Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero)
                     , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[1]]
                     , Convert.ToDouble(Math.Round(per_plot_local.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero))
                     , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_local.i_worst_margin_freq_per_plot[1]] / 1000f));
            }

            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {

                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                     , LOCAL_PAIR_1278
                     , L_LOCAL_PAIR_1278
                     , Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero)
                     , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[2]]
                     , Convert.ToDouble(Math.Round(per_plot_local.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero))
                     , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_local.i_worst_margin_freq_per_plot[2]] / 1000f));
            }

            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {

                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                     , LOCAL_PAIR_3645
                     , L_LOCAL_PAIR_3645
                     , Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero)
                     , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[3]]
                     , Convert.ToDouble(Math.Round(per_plot_local.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero))
                     , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_local.i_worst_margin_freq_per_plot[3]] / 1000f));
            }

            // Combination 4 (P36 with P78): same layout as the rows above, with index 4 used
            // throughout.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {

                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                     , LOCAL_PAIR_3678
                     , L_LOCAL_PAIR_3678
                     , Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[4]], 2, MidpointRounding.AwayFromZero)
                     , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[4]]
                     , Convert.ToDouble(Math.Round(per_plot_local.f_worst_margin_per_plot[4], 2, MidpointRounding.AwayFromZero))
                     , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_local.i_worst_margin_freq_per_plot[4]] / 1000f));
            }

            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {

                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                     , LOCAL_PAIR_4578
                     , L_LOCAL_PAIR_4578
                     , Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[5]], 2, MidpointRounding.AwayFromZero)
                     , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_local.i_worst_margin_freq_per_plot[5]]
                     , Convert.ToDouble(Math.Round(per_plot_local.f_worst_margin_per_plot[5], 2, MidpointRounding.AwayFromZero))
                     , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_local.i_worst_margin_freq_per_plot[5]] / 1000f));
            }

            // The remote rows take their worst index and margin from per_plot_remote and their
            // measured value from remote_meas_data. Both ends share the limit and the frequency
            // array from mis_meas_data, so equal indices give the same frequency and limit on a
            // local and a remote row.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                        , REMOTE_PAIR_1236
                        , L_REMOTE_PAIR_1236
                        , Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero)
                        , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[0]]
                        , Convert.ToDouble(Math.Round(per_plot_remote.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero))
                        , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_remote.i_worst_margin_freq_per_plot[0]] / 1000f));
            }

            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                        , REMOTE_PAIR_1245
                        , L_REMOTE_PAIR_1245
                        , Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero)
                        , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[1]]
                        , Convert.ToDouble(Math.Round(per_plot_remote.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero))
                        , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_remote.i_worst_margin_freq_per_plot[1]] / 1000f));
            }

            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                        , REMOTE_PAIR_1278
                        , L_REMOTE_PAIR_1278
                        , Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero)
                        , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[2]]
                        , Convert.ToDouble(Math.Round(per_plot_remote.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero))
                        , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_remote.i_worst_margin_freq_per_plot[2]] / 1000f));
            }

            // Remote combination 3 (P36 with P45), guarded by the same test as the local row and
            // the curve blocks above.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                        , REMOTE_PAIR_3645
                        , L_REMOTE_PAIR_3645
                        , Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero)
                        , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[3]]
                        , Convert.ToDouble(Math.Round(per_plot_remote.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero))
                        , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_remote.i_worst_margin_freq_per_plot[3]] / 1000f));
            }

            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                        , REMOTE_PAIR_3678
                        , L_REMOTE_PAIR_3678
                        , Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[4]], 2, MidpointRounding.AwayFromZero)
                        , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[4]]
                        , Convert.ToDouble(Math.Round(per_plot_remote.f_worst_margin_per_plot[4], 2, MidpointRounding.AwayFromZero))
                        , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_remote.i_worst_margin_freq_per_plot[4]] / 1000f));
            }

            // The last remote row, combination 5 (P45 with P78). Rows are appended local first and
            // then remote, each in combination order, until the sort below reorders them.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                dataGridViewNEXT.Rows.Add();
                inputWorstValues2Row(dataGridViewNEXT.Rows[dataGridViewNEXT.Rows.Count - 1]
                        , REMOTE_PAIR_4578
                        , L_REMOTE_PAIR_4578
                        , Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[5]], 2, MidpointRounding.AwayFromZero)
                        , copper_test_result.updated_limit.Limits_Next.f_pair_data_points[per_plot_remote.i_worst_margin_freq_per_plot[5]]
                        , Convert.ToDouble(Math.Round(per_plot_remote.f_worst_margin_per_plot[5], 2, MidpointRounding.AwayFromZero))
                        , (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[per_plot_remote.i_worst_margin_freq_per_plot[5]] / 1000f));
            }

            // The sort follows the same menu item that chose the data source. Rows are ordered by
            // value when the worst values were recomputed and by margin when the stored summary
            // was used. The sort runs only after every row has been added, so it sees the complete
            // set.
            if (worstValueToolStripMenuItem.Checked)
            {
                sortValueDGV(dataGridViewNEXT);
            }
            else
            {
                sortMarginDGV(dataGridViewNEXT);
            }
        }
    }
}
