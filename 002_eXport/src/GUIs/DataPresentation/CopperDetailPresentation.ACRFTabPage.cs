/*
 * Builds the ACRF tab of the copper result form. One pass over the displayed sweep points fills
 * ZedGraph point lists for the ACRF limit, the twelve local and twelve remote pair combinations,
 * and the PS-ACRF limit and four per-pair lists for each end, and every point gets a tag from
 * generateCurveLineTagMHz. Which lists receive points depends on the pair names found in
 * cableNoOfPairs and on the PSValidity flags. Whether a tag carries a limit value depends on
 * whether the point's frequency lies within i_max_limit_freq. The ACRF lists are then attached as
 * curves to zedGraphControlACRF, and dataGridViewACRF is filled with one worst-value row per
 * present combination. The rows come either from a fresh CopperPostProcessing calculation or from
 * the stored summary, chosen by worstValueToolStripMenuItem, which also picks how the grid is
 * sorted.
 */
using System;
using System.Drawing;
using eXport.Localization;
using System.Windows.Forms;
using System.Drawing.Imaging;

using PdfSharp.Pdf;
using PdfSharp.Drawing;



using eXport.APIs;
using eXport.Structure;



using ZedGraph;
using eXport.APIs.PostProcessingModule;



namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// Rebuilds both the chart and the worst-value grid from copper_test_result on every call.
        /// showAsOverview only changes the chart's docking, size and title visibility. The order of
        /// the steps matters. The point lists are filled before the curves are added. The curves
        /// are added before refreshACRFPairsWithCheckState, setGraphPaneSettings and
        /// drawLimitMarker run. t1 and t2 are set before any grid row reads indices from them.
        /// </summary>
        private void loadACRFTabPage(bool showAsOverview)
        {
            //acrf
            ACRF_limit = new PointPairList();
            // Each call replaces every ACRF list with a new empty one, so loading the tab again
            // never appends points to the previous run's data. Slot 0 of pair_combo_acrf feeds
            // this list.
            ACRF_local_pair1278 = new PointPairList();
            // Filled from slot 1 of the local pair_combo_acrf. The slot numbers below follow the
            // fill code and the worst-margin arrays, not the order of these declarations.
            ACRF_local_pair3612 = new PointPairList();
            // Filled from local slot 2.
            ACRF_local_pair4512 = new PointPairList();
            // Filled from local slot 3.
            ACRF_local_pair4536 = new PointPairList();
            // Filled from local slot 4.
            ACRF_local_pair7836 = new PointPairList();
            // Filled from local slot 5.
            ACRF_local_pair7845 = new PointPairList();
            // Filled from local slot 6. It covers the same two pairs as the 1278 list but reads
            // its own slot.
            ACRF_local_pair7812 = new PointPairList();
            // Filled from local slot 7. This is the combination whose row comes first in the
            // worst-value grid.
            ACRF_local_pair1236 = new PointPairList();
            // Filled from local slot 8.
            ACRF_local_pair1245 = new PointPairList();
            // Filled from local slot 9.
            ACRF_local_pair3645 = new PointPairList();
            // Filled from local slot 10.
            ACRF_local_pair3678 = new PointPairList();
            // Filled from local slot 11, the last of the twelve local combinations.
            ACRF_local_pair4578 = new PointPairList();
            // The remote lists repeat the local slot mapping, reading remote_meas_data instead of
            // local_meas_data. Remote slot 0 feeds 1278.
            ACRF_remote_pair1278 = new PointPairList();
            // Filled from remote slot 1.
            ACRF_remote_pair3612 = new PointPairList();
            // Filled from remote slot 2.
            ACRF_remote_pair4512 = new PointPairList();
            // Filled from remote slot 3.
            ACRF_remote_pair4536 = new PointPairList();
            // Filled from remote slot 4.
            ACRF_remote_pair7836 = new PointPairList();
            // Filled from remote slot 5.
            ACRF_remote_pair7845 = new PointPairList();
            // Filled from remote slot 6.
            ACRF_remote_pair7812 = new PointPairList();
            // Filled from remote slot 7.
            ACRF_remote_pair1236 = new PointPairList();
            // Filled from remote slot 8.
            ACRF_remote_pair1245 = new PointPairList();
            // Filled from remote slot 9.
            ACRF_remote_pair3645 = new PointPairList();
            // Filled from remote slot 10.
            ACRF_remote_pair3678 = new PointPairList();
            // Filled from remote slot 11. Unlike the ACRF lists, the PS-ACRF lists are not
            // re-created anywhere in this method, only appended to, so they must already exist
            // when it runs.
            ACRF_remote_pair4578 = new PointPairList();

            // Computed once before the loop from the same cableNoOfPairs string. Its validPS12,
            // validPS36, validPS45 and validPS78 flags gate the PS-ACRF lists, which read
            // pair_wise slots 0, 1, 2 and 3 in that order. One set of flags serves both the local
            // and the remote end.
            CopperPostProcessing.PSFourPairsValidity PSValidity = CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // Holds the converted ACRF limit at the current index. It is used only for the -1001
            // test that decides whether the limit curve gets a point.
            double f_temp;

            // check to whether need to fill pair plot at specific frequency idx
            // for now it only plot up to max of limit freq
            for (int m = 0; m < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; m++)
            {
                // Compares the sweep point in MHz with i_max_limit_freq. For example, a sweep
                // value of 300000 becomes 300.0. With i_max_limit_freq 250 this takes the else
                // branch: the pair points are still plotted, but with no limit in their tags and
                // no limit point at that frequency. If i_total_freq_pts_display is 0 the loop
                // never runs and every list stays empty.
                if (copper_test_result.updated_limit.i_max_limit_freq >= (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001))
                {
                    // Limits_Acrf holds one limit per sweep index and is shared by all twelve
                    // combinations at both ends, so index m here matches index m of every pair
                    // array.
                    f_temp = Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]);

                    // A limit of -1001 leaves the ACRF limit curve without a point at this
                    // frequency. The pair points below still pass that same raw value into their
                    // tags.
                    if (-1001 != f_temp)
                    {
                        // X is the sweep value times 0.001, the MHz unit named on the axis title;
                        // for example 100000 becomes 100.0. The tag uses the three-argument
                        // overload with the generic limit label, the frequency and the limit
                        // value.
                        ACRF_limit.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                            generateCurveLineTagMHz(
                                GlobalStrings.TestResult_Limit,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m])
                                ));
                    }

                    // Combination 1278 is filled only when cableNoOfPairs contains both P12 and
                    // P78. This is an ordinal, case-sensitive substring test, so the order and
                    // separators of the pair names do not matter. A string naming P12 and P78 but
                    // not P36 fills 1278 and 7812 and leaves 3612, 1236 and 3678 empty.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Inside the limit range the five-argument generateCurveLineTagMHz
                        // overload is used. It also receives the limit at index m and false. Local
                        // slot 0 is read twice, once for y and once for the tag, so the tag shows
                        // exactly the plotted value.
                        ACRF_local_pair1278.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_1278,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false // need to set to false as we're not allowing them to pass
                                 )
                             );
                    }

                    // 3612 needs both P36 and P12. The same two pairs also gate 1236 further down,
                    // so the two orderings of this combination are filled or skipped together.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Local slot 1 feeds 3612, tagged against the Limits_Acrf value at the
                        // same index m.
                        ACRF_local_pair3612.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_3612,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 4512 is gated by P45 and P12, the same pair set that later gates 1245.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Local slot 2 becomes the 4512 curve. Its x value is the same MHz figure
                        // used for the limit point at this index, so pair and limit points line up
                        // on the frequency axis.
                        ACRF_local_pair4512.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_4512,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 4536 needs P45 and P36, the same pair set that enables 3645 below.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Local slot 3 feeds 4536, with the in-range limit at index m passed into
                        // the tag as for every other combination in this branch.
                        ACRF_local_pair4536.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_4536,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 7836 needs P78 and P36, matching the later test for 3678.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Local slot 4 feeds 7836. Like every in-range pair point, its tag
                        // receives both the measured value and the limit at index m.
                        ACRF_local_pair7836.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_7836,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 7845 needs P78 and P45, the same pairs as 4578.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Local slot 5 feeds 7845. The limit argument is the raw Limits_Acrf entry
                        // and is passed even when it is the -1001 value that kept the limit curve
                        // from getting a point.
                        ACRF_local_pair7845.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_7845,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 7812 needs P78 and P12, the same pairs as 1278, so both directions of this
                    // combination are present together on any cable.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Local slot 6 feeds 7812. The legend later draws this curve in the same
                        // orange as 1278.
                        ACRF_local_pair7812.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_7812,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 1236 needs P12 and P36, the reverse order of the 3612 test with the same
                    // outcome.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Local slot 7 feeds 1236. Slot 7 is also the first index the grid reads
                        // from t1, because 1236 is the first row of the table.
                        ACRF_local_pair1236.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_1236,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 1245 needs P12 and P45, the same pairs as 4512.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Local slot 8 feeds 1245, tagged with the shared ACRF limit at index m.
                        ACRF_local_pair1245.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_1245,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 3645 needs P36 and P45, the same pairs as 4536.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Local slot 9 feeds 3645. The x value is recomputed from i_sweep_freq
                        // here rather than taken from a variable, so every list uses the same
                        // scaling.
                        ACRF_local_pair3645.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_3645,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 3678 needs P36 and P78, the same pairs as 7836.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Local slot 10 feeds 3678.
                        ACRF_local_pair3678.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_3678,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // 4578 needs P45 and P78, the same pairs as 7845. This is the last local
                    // combination test in the in-range branch.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Local slot 11, the last ACRF slot, feeds 4578. The pair_combo_acrf
                        // arrays must therefore hold at least twelve entries whenever any
                        // combination is enabled.
                        ACRF_local_pair4578.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_4578,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[m]),
                                 Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                 false
                                 )
                             );
                    }

                    // The remote block repeats the twelve local conditions in the same order, so
                    // any combination present on the cable is plotted for both ends. 1278 again
                    // needs P12 and P78.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Remote slot 0 feeds the remote 1278 curve. It is tagged against the same
                        // Limits_Acrf value as the local point, because both ends share one limit
                        // array.
                        ACRF_remote_pair1278.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_1278,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // Remote 3612 uses the same P36 and P12 test as its local counterpart.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Remote slot 1 feeds 3612.
                        ACRF_remote_pair3612.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_3612,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // Remote 4512 uses the P45 and P12 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Remote slot 2 feeds 4512, with the in-range limit passed into the tag.
                        ACRF_remote_pair4512.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_4512,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // Remote 4536 uses the P45 and P36 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Remote slot 3 feeds 4536.
                        ACRF_remote_pair4536.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_4536,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // Remote 7836 uses the P78 and P36 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Remote slot 4 feeds 7836.
                        ACRF_remote_pair7836.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_7836,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // Remote 7845 uses the P78 and P45 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Remote slot 5 feeds 7845.
                        ACRF_remote_pair7845.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_7845,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // Remote 7812 uses the P78 and P12 test, the same as remote 1278.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Remote slot 6 feeds 7812. The legend draws it in the same ForestGreen as
                        // remote 1278.
                        ACRF_remote_pair7812.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_7812,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[m]),
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                  false
                                  )
                              );
                    }

                    // Remote 1236 uses the P12 and P36 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Remote slot 7 feeds 1236, the combination that heads the remote half of
                        // the grid.
                        ACRF_remote_pair1236.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_1236,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[m]),
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                  false
                                  )
                              );
                    }

                    // Remote 1245 uses the P12 and P45 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Remote slot 8 feeds 1245.
                        ACRF_remote_pair1245.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_1245,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[m]),
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                  false
                                  )
                              );
                    }

                    // Remote 3645 uses the P36 and P45 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Remote slot 9 feeds 3645.
                        ACRF_remote_pair3645.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_3645,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[m]),
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                  false
                                  )
                              );
                    }

                    // Remote 3678 uses the P36 and P78 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Remote slot 10 feeds 3678.
                        ACRF_remote_pair3678.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_3678,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[m]),
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                  false
                                  )
                              );
                    }

                    // Remote 4578 uses the P45 and P78 test. It is the last combination handled
                    // inside the limit range.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Remote slot 11 feeds 4578, closing the in-range ACRF block for this
                        // index.
                        ACRF_remote_pair4578.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_4578,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[m]),
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[m]),
                                  false
                                  )
                              );
                    }
                }
                else
                {
                    //acrf
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Beyond the limit range the three-argument overload is used. The tag gets
                        // only the label, the MHz value and the measured value, with no limit to
                        // compare against, and the limit curve gets no point at this frequency.
                        // For example, 300 MHz against a 250 MHz limit range lands here.
                        ACRF_local_pair1278.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_1278,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[m])
                                 )
                             );
                    }

                    // Same P36 and P12 test as the in-range branch, so a combination's curve
                    // continues past the limit range without gaps caused by the branch change.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Local slot 1 feeds 3612 without a limit in the tag.
                        ACRF_local_pair3612.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_3612,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P45 and P12 test for 4512 past the limit range.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Local slot 2 feeds 4512, tagged with only label, frequency and value.
                        ACRF_local_pair4512.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_4512,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P45 and P36 test for 4536.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Local slot 3 feeds 4536 beyond the limit range.
                        ACRF_local_pair4536.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_4536,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P78 and P36 test for 7836.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Local slot 4 feeds 7836 beyond the limit range.
                        ACRF_local_pair7836.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_7836,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P78 and P45 test for 7845.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Local slot 5 feeds 7845 beyond the limit range.
                        ACRF_local_pair7845.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_7845,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P78 and P12 test for 7812.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Local slot 6 feeds 7812 beyond the limit range.
                        ACRF_local_pair7812.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_7812,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P12 and P36 test for 1236.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Local slot 7 feeds 1236 beyond the limit range.
                        ACRF_local_pair1236.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_1236,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P12 and P45 test for 1245.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Local slot 8 feeds 1245 beyond the limit range.
                        ACRF_local_pair1245.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_1245,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P36 and P45 test for 3645.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Local slot 9 feeds 3645 beyond the limit range.
                        ACRF_local_pair3645.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_3645,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P36 and P78 test for 3678.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Local slot 10 feeds 3678 beyond the limit range.
                        ACRF_local_pair3678.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_3678,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The P45 and P78 test for 4578.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Local slot 11 feeds 4578 beyond the limit range.
                        ACRF_local_pair4578.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                             Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[m]),
                             generateCurveLineTagMHz(
                                 L_LOCAL_PAIR_4578,
                                 copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                 Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[m])
                                 )
                             );
                    }

                    // The remote out-of-range points follow, with the same twelve tests and slot
                    // order as the remote in-range block.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Remote slot 0 feeds 1278, with no limit in the tag.
                        ACRF_remote_pair1278.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_1278,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote P36 and P12 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Remote slot 1 feeds 3612 beyond the limit range.
                        ACRF_remote_pair3612.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_3612,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote P45 and P12 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Remote slot 2 feeds 4512 beyond the limit range.
                        ACRF_remote_pair4512.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_4512,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote P45 and P36 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Remote slot 3 feeds 4536 beyond the limit range.
                        ACRF_remote_pair4536.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_4536,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote P78 and P36 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Remote slot 4 feeds 7836 beyond the limit range.
                        ACRF_remote_pair7836.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_7836,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote P78 and P45 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Remote slot 5 feeds 7845 beyond the limit range.
                        ACRF_remote_pair7845.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_7845,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote P78 and P12 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Remote slot 6 feeds 7812 beyond the limit range.
                        ACRF_remote_pair7812.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_7812,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[m])
                                  )
                              );
                    }

                    // The remote P12 and P36 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        // Remote slot 7 feeds 1236 beyond the limit range.
                        ACRF_remote_pair1236.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_1236,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[m])
                                  )
                              );
                    }

                    // The remote P12 and P45 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Remote slot 8 feeds 1245 beyond the limit range.
                        ACRF_remote_pair1245.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_1245,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[m])
                                  )
                              );
                    }

                    // The remote P36 and P45 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        // Remote slot 9 feeds 3645 beyond the limit range.
                        ACRF_remote_pair3645.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_3645,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[m])
                                  )
                              );
                    }

                    // The remote P36 and P78 test.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Remote slot 10 feeds 3678 beyond the limit range.
                        ACRF_remote_pair3678.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_3678,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[m])
                                  )
                              );
                    }

                    // The remote P45 and P78 test, the last ACRF combination for this index.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        // Remote slot 11 feeds 4578 beyond the limit range.
                        ACRF_remote_pair4578.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_4578,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[m])
                                  )
                              );
                    }

                }

                // Repeats the same frequency test as the ACRF block, so at each index the PS-ACRF
                // points fall on the same side of the limit range as the ACRF points. Unlike the
                // ACRF limit, the PS-ACRF limit point is added at every in-range index with no
                // -1001 check, and it reads Limits_PsAcrf rather than Limits_Acrf.
                if (copper_test_result.updated_limit.i_max_limit_freq >= (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001))
                {
                    //Ps-acrf
                    PSACRF_limit.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                        Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                        generateCurveLineTagMHz(
                            GlobalStrings.TestResult_Limit,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                            Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m])
                            )
                        );


                    // validPS12, derived from cableNoOfPairs before the loop, decides whether pair
                    // 12 gets PS-ACRF points.
                    if (PSValidity.validPS12)
                    {
                        // Local pair_wise slot 0 feeds pair 12, tagged against the PS-ACRF limit
                        // at index m with false, mirroring the ACRF in-range tags.
                        PSACRF_local_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_LOCAL_PAIR_12,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // validPS36 gates pair 36.
                    if (PSValidity.validPS36)
                    {
                        // Local pair_wise slot 1 feeds pair 36 with the Limits_PsAcrf value in its
                        // tag.
                        PSACRF_local_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_LOCAL_PAIR_36,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // validPS45 gates pair 45.
                    if (PSValidity.validPS45)
                    {
                        // Local pair_wise slot 2 feeds pair 45.
                        PSACRF_local_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_LOCAL_PAIR_45,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[m]),
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                                  false
                                  )
                              );
                    }

                    // validPS78 gates pair 78.
                    if (PSValidity.validPS78)
                    {
                        // Local pair_wise slot 3 feeds pair 78, the last of the four local PS-ACRF
                        // pairs.
                        PSACRF_local_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_LOCAL_PAIR_78,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // The remote PS-ACRF lists are gated by the same flags as the local ones, so a
                    // valid pair is filled for both ends or for neither.
                    if (PSValidity.validPS12)
                    {
                        // Remote pair_wise slot 0 feeds remote pair 12, tagged against the same
                        // Limits_PsAcrf value as the local point.
                        PSACRF_remote_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_12,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // The remote pair 36 test, using validPS36.
                    if (PSValidity.validPS36)
                    {
                        // Remote pair_wise slot 1 feeds remote pair 36.
                        PSACRF_remote_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_36,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[m]),
                                   Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                                   false
                                   )
                               );
                    }

                    // The remote pair 45 test, using validPS45.
                    if (PSValidity.validPS45)
                    {
                        // Remote pair_wise slot 2 feeds remote pair 45.
                        PSACRF_remote_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_45,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[m]),
                                  Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                                  false
                                  )
                              );
                    }

                    // The remote pair 78 test, using validPS78.
                    if (PSValidity.validPS78)
                    {
                        // Remote pair_wise slot 3 feeds remote pair 78, ending the in-range
                        // PS-ACRF block.
                        PSACRF_remote_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[m]),
                                generateCurveLineTagMHz(
                                    L_REMOTE_PAIR_78,
                                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                    Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[m]),
                                    Convert.ToDouble(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[m]),
                                    false
                                    )
                                );
                    }


                }
                else
                {
                    //Ps-acrf
                    if (PSValidity.validPS12)
                    {
                        // Past the limit range no PS-ACRF limit point is added. The pair points
                        // use the three-argument tag overload with no limit value.
                        PSACRF_local_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_LOCAL_PAIR_12,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[m])
                                   )
                               );
                    }

                    // validPS36 still gates pair 36 beyond the limit range, so a pair's curve runs
                    // across the whole displayed sweep.
                    if (PSValidity.validPS36)
                    {
                        // Local pair_wise slot 1 feeds pair 36 without a limit in the tag.
                        PSACRF_local_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_LOCAL_PAIR_36,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[m])
                                   )
                               );
                    }

                    // validPS45 gates pair 45 beyond the limit range.
                    if (PSValidity.validPS45)
                    {
                        // Local pair_wise slot 2 feeds pair 45 without a limit in the tag.
                        PSACRF_local_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_LOCAL_PAIR_45,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[m])
                                  )
                              );
                    }

                    // validPS78 gates pair 78 beyond the limit range.
                    if (PSValidity.validPS78)
                    {
                        // Local pair_wise slot 3 feeds pair 78 without a limit in the tag.
                        PSACRF_local_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_LOCAL_PAIR_78,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote out-of-range PS-ACRF points use the same four flags.
                    if (PSValidity.validPS12)
                    {
                        // Remote pair_wise slot 0 feeds remote pair 12 beyond the limit range.
                        PSACRF_remote_pair12.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_12,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote pair 36 test beyond the limit range.
                    if (PSValidity.validPS36)
                    {
                        // Remote pair_wise slot 1 feeds remote pair 36.
                        PSACRF_remote_pair36.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                               Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[m]),
                               generateCurveLineTagMHz(
                                   L_REMOTE_PAIR_36,
                                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                   Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[m])
                                   )
                               );
                    }

                    // The remote pair 45 test beyond the limit range.
                    if (PSValidity.validPS45)
                    {
                        // Remote pair_wise slot 2 feeds remote pair 45.
                        PSACRF_remote_pair45.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                              Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[m]),
                              generateCurveLineTagMHz(
                                  L_REMOTE_PAIR_45,
                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                  Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[m])
                                  )
                              );
                    }

                    // The remote pair 78 test beyond the limit range.
                    if (PSValidity.validPS78)
                    {
                        // Remote pair_wise slot 3 feeds remote pair 78. This is the last list
                        // touched for index m before the loop moves on.
                        PSACRF_remote_pair78.Add(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[m]),
                                generateCurveLineTagMHz(
                                    L_REMOTE_PAIR_78,
                                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[m] * 0.001,
                                    Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[m])
                                    )
                                );
                    }
                }
            }

            //show acrf
            zedGraphControlACRF.GraphPane.GraphObjList.Clear();
            // Removes the curves from any earlier load; without this, the 25 AddCurve calls below
            // would stack duplicates onto the pane. The graph objects were cleared on the line
            // above for the same reason.
            zedGraphControlACRF.GraphPane.CurveList.Clear();

            // The title text is set in both modes, but only the overview branch below makes it
            // visible.
            zedGraphControlACRF.GraphPane.Title.Text = GlobalStrings.TestResult_ACRF;

            // In overview mode the chart is undocked and given the fixed snapshot_size, with its
            // title shown. Otherwise it fills its tab and the title stays hidden.
            if (showAsOverview)
            {
                // Docking has to be turned off first; while Dock is Fill the parent layout
                // controls the size, and snapshot_size would not take effect.
                zedGraphControlACRF.Dock = DockStyle.None;
                // snapshot_size is a form field set outside this method.
                zedGraphControlACRF.Size = snapshot_size;
                // In overview mode the chart appears outside its own tab, so the ACRF title is
                // shown to identify it.
                zedGraphControlACRF.GraphPane.Title.IsVisible = true;
            }
            else
            {
                // Filling the tab makes the chart follow the form's size as it is resized.
                zedGraphControlACRF.Dock = DockStyle.Fill;
                // Hidden here, where the chart is docked to fill its own tab.
                zedGraphControlACRF.GraphPane.Title.IsVisible = false;
            }

            // The X axis is labelled in MHz, matching the 0.001 scaling applied to i_sweep_freq
            // when the points were built.
            zedGraphControlACRF.GraphPane.XAxis.Title.Text = string.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
            // The Y axis is labelled in dB; the plotted values are the raw converted measurement
            // and limit entries with no rescaling.
            zedGraphControlACRF.GraphPane.YAxis.Title.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);
            // The limit curve is added first, in red, so it is the first entry in CurveList and in
            // the legend.
            zedGraphControlACRF.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, ACRF_limit, Color.Red, SymbolType.None);
            // Curves are added for all twelve local combinations even if their lists are empty
            // because the cable lacks those pairs; an empty list simply draws nothing. Legend
            // labels use LOCAL_PAIR_* while point tags use L_LOCAL_PAIR_*.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_1278, ACRF_local_pair1278, Color.Orange, SymbolType.None);
            // Local colours repeat every six curves: 1278 and 7812 are orange, 3612 and 1236
            // coral, 4512 and 1245 blue, 4536 and 3645 brown, 7836 and 3678 olive drab, 7845 and
            // 4578 fuchsia.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_3612, ACRF_local_pair3612, Color.Coral, SymbolType.None);
            // Blue is shared with local 1245.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_4512, ACRF_local_pair4512, Color.Blue, SymbolType.None);
            // Brown is shared with local 3645.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_4536, ACRF_local_pair4536, Color.Brown, SymbolType.None);
            // Olive drab is shared with local 3678.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_7836, ACRF_local_pair7836, Color.OliveDrab, SymbolType.None);
            // Fuchsia is shared with local 4578.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_7845, ACRF_local_pair7845, Color.Fuchsia, SymbolType.None);
            // Uses the same orange as local 1278, the other curve for this pair set.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_7812, ACRF_local_pair7812, Color.Orange, SymbolType.None);
            // Uses the same coral as local 3612.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_1236, ACRF_local_pair1236, Color.Coral, SymbolType.None);
            // Uses the same blue as local 4512.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_1245, ACRF_local_pair1245, Color.Blue, SymbolType.None);
            // Uses the same brown as local 4536.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_3645, ACRF_local_pair3645, Color.Brown, SymbolType.None);
            // Uses the same olive drab as local 7836.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_3678, ACRF_local_pair3678, Color.OliveDrab, SymbolType.None);
            // Uses the same fuchsia as local 7845, completing the twelve local curves.
            zedGraphControlACRF.GraphPane.AddCurve(LOCAL_PAIR_4578, ACRF_local_pair4578, Color.Fuchsia, SymbolType.None);
            // The remote curves come after all local ones, each in its own set of colours distinct
            // from the local set, again repeating every six curves.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_1278, ACRF_remote_pair1278, Color.ForestGreen, SymbolType.None);
            // Dark gray is shared with remote 1236.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_3612, ACRF_remote_pair3612, Color.DarkGray, SymbolType.None);
            // Dark orchid is shared with remote 1245.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_4512, ACRF_remote_pair4512, Color.DarkOrchid, SymbolType.None);
            // Dark turquoise is shared with remote 3645.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_4536, ACRF_remote_pair4536, Color.DarkTurquoise, SymbolType.None);
            // Steel blue is shared with remote 3678.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_7836, ACRF_remote_pair7836, Color.SteelBlue, SymbolType.None);
            // Chocolate is shared with remote 4578.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_7845, ACRF_remote_pair7845, Color.Chocolate, SymbolType.None);
            // Uses the same ForestGreen as remote 1278.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_7812, ACRF_remote_pair7812, Color.ForestGreen, SymbolType.None);
            // Uses the same dark gray as remote 3612.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_1236, ACRF_remote_pair1236, Color.DarkGray, SymbolType.None);
            // Uses the same dark orchid as remote 4512.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_1245, ACRF_remote_pair1245, Color.DarkOrchid, SymbolType.None);
            // Uses the same dark turquoise as remote 4536.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_3645, ACRF_remote_pair3645, Color.DarkTurquoise, SymbolType.None);
            // Uses the same steel blue as remote 7836.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_3678, ACRF_remote_pair3678, Color.SteelBlue, SymbolType.None);
            // The 25th curve. CurveList now holds the limit, the twelve local curves and the
            // twelve remote curves, in that order.
            zedGraphControlACRF.GraphPane.AddCurve(REMOTE_PAIR_4578, ACRF_remote_pair4578, Color.Chocolate, SymbolType.None);

            // Called only after every curve has been added, so it works on the complete CurveList
            // of this load.
            refreshACRFPairsWithCheckState();
            // Runs on the control after its curves exist, so whatever it applies to the pane
            // covers the new data.
            setGraphPaneSettings(zedGraphControlACRF);
            // Receives the pane last, after the curves and pane settings are in place.
            drawLimitMarker(zedGraphControlACRF.GraphPane);

            //analysis margin table section -> call post processing to get worst margin
            eXport.Structure.CopperStructure.WorstMarginPerPlot t1, t2;

            // When this menu item is checked the worst values are recomputed from the raw arrays;
            // otherwise the summary already stored in copper_test_result is used. The same choice
            // later selects the sort.
            if (worstValueToolStripMenuItem.Checked)
            {
                // Passes the ACRF limit array, 0, the index returned by getMaxLimitSweepFreqIndex,
                // true, and the twelve local arrays in pair_combo_acrf slot order. Entry k of the
                // returned per-plot arrays therefore belongs to combination slot k, which the grid
                // rows rely on.
                t1 = CopperPostProcessing.calculateWorstValueForPairWise(
                    copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points,
                    0,
                    CopperPostProcessing.getMaxLimitSweepFreqIndex(
                    copper_test_result.updated_limit.i_max_limit_freq,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                    true,
                    new[] { copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points
                           }
                );

                // The remote counterpart, with identical limit, index and flag arguments. Only the
                // twelve measured arrays come from remote_meas_data.
                t2 = CopperPostProcessing.calculateWorstValueForPairWise(
                    copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points, 0,
                    CopperPostProcessing.getMaxLimitSweepFreqIndex(
                    copper_test_result.updated_limit.i_max_limit_freq,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                    true,
                    new[] { copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points
                           }
                );

            }
            else
            {
                // The stored local worst margins are used as they are; the grid reads the same
                // per-slot indices from them as from a fresh calculation.
                t1 = copper_test_result.copper_summary.ACRF.Local;
                // The stored remote worst margins, read the same way as t1 for the remote rows.
                t2 = copper_test_result.copper_summary.ACRF.Remote;
            }
            //clear main margin worst 
            dataGridViewACRF.Rows.Clear();

            // Grid rows are added only for combinations present on the cable, using the same
            // substring tests as the plot. The order is fixed: local 1236, 1245, 1278, 3612, 3645,
            // 3678, 4512, 4536, 4578, 7812, 7836, 7845, then the same for remote, before any
            // sorting.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                // A blank row is appended first, so the row passed on the next line is always the
                // one just added, at index Rows.Count - 1.
                dataGridViewACRF.Rows.Add();
                // Slot 7 is used throughout, with t1.i_worst_margin_freq_per_plot[7] as the sweep
                // index. The measured value and the margin are rounded to two places away from
                // zero (12.125 becomes 12.13), and the limit is passed unrounded. The frequency is
                // divided by 1000.0f into MHz, so 250000 becomes 250.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_1236,
                    L_LOCAL_PAIR_1236,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[t1.i_worst_margin_freq_per_plot[7]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[7]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[7], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[7]] / 1000.0f);
            }

            // Local 1245 row, gated by P12 and P45.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 8: measured value, limit and frequency are all read at the sweep index t1
                // reports for slot 8, so they describe the same point.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_1245,
                    L_LOCAL_PAIR_1245,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[t1.i_worst_margin_freq_per_plot[8]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[8]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[8], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[8]] / 1000.0f);
            }

            // Local 1278 row, gated by P12 and P78.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 0, with its worst index from t1.i_worst_margin_freq_per_plot[0].
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_1278,
                    L_LOCAL_PAIR_1278,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[t1.i_worst_margin_freq_per_plot[0]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[0]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[0]] / 1000.0f);
            }

            // Local 3612 row, gated by P36 and P12.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 1, using t1's worst index for slot 1.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_3612,
                    L_LOCAL_PAIR_3612,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[t1.i_worst_margin_freq_per_plot[1]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[1]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[1]] / 1000.0f);
            }
            // Local 3645 row, gated by P36 and P45.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 9, using t1's worst index for slot 9.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_3645,
                    L_LOCAL_PAIR_3645,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[t1.i_worst_margin_freq_per_plot[9]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[9]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[9], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[9]] / 1000.0f);
            }
            // Local 3678 row, gated by P36 and P78.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 10, using t1's worst index for slot 10.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_3678,
                    L_LOCAL_PAIR_3678,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[t1.i_worst_margin_freq_per_plot[10]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[10]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[10], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[10]] / 1000.0f);
            }
            // Local 4512 row, gated by P45 and P12.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 2, using t1's worst index for slot 2.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_4512,
                    L_LOCAL_PAIR_4512,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[t1.i_worst_margin_freq_per_plot[2]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[2]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[2]] / 1000.0f);
            }
            // Local 4536 row, gated by P45 and P36.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 3, using t1's worst index for slot 3.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_4536,
                    L_LOCAL_PAIR_4536,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[t1.i_worst_margin_freq_per_plot[3]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[3]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[3]] / 1000.0f);
            }
            // Local 4578 row, gated by P45 and P78.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 11, using t1's worst index for slot 11.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_4578,
                    L_LOCAL_PAIR_4578,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[t1.i_worst_margin_freq_per_plot[11]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[11]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[11], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[11]] / 1000.0f);
            }
            // Local 7812 row, gated by P78 and P12.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 6, using t1's worst index for slot 6.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_7812,
                    L_LOCAL_PAIR_7812,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[t1.i_worst_margin_freq_per_plot[6]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[6]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[6], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[6]] / 1000.0f);
            }
            // Local 7836 row, gated by P78 and P36.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 4, using t1's worst index for slot 4.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_7836,
                    L_LOCAL_PAIR_7836,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[t1.i_worst_margin_freq_per_plot[4]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[4]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[4], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[4]] / 1000.0f);
            }
            // Local 7845 row, gated by P78 and P45; this is the last local row.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Slot 5, using t1's worst index for slot 5.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    LOCAL_PAIR_7845,
                    L_LOCAL_PAIR_7845,
                    Math.Round(((copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[t1.i_worst_margin_freq_per_plot[5]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t1.i_worst_margin_freq_per_plot[5]])),
                    Convert.ToDouble(Math.Round(t1.f_worst_margin_per_plot[5], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t1.i_worst_margin_freq_per_plot[5]] / 1000.0f);
            }

            // Remote rows follow in the same combination order and read t2 and remote_meas_data.
            // The limit and sweep frequency still come from the shared arrays.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 7, with its worst index from t2.i_worst_margin_freq_per_plot[7],
                // rounded and scaled the same way as the local rows.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_1236,
                    L_REMOTE_PAIR_1236,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[t2.i_worst_margin_freq_per_plot[7]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[7]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[7], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[7]] / 1000.0f);
            }

            // Remote 1245 row, gated by P12 and P45.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 8, using t2's worst index for slot 8.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_1245,
                    L_REMOTE_PAIR_1245,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[t2.i_worst_margin_freq_per_plot[8]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[8]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[8], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[8]] / 1000.0f);
            }

            // Remote 1278 row, gated by P12 and P78.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 0, using t2's worst index for slot 0.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_1278,
                    L_REMOTE_PAIR_1278,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[t2.i_worst_margin_freq_per_plot[0]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[0]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[0]] / 1000.0f);
            }

            // Remote 3612 row, gated by P36 and P12.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 1, using t2's worst index for slot 1.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_3612,
                    L_REMOTE_PAIR_3612,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[t2.i_worst_margin_freq_per_plot[1]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[1]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[1]] / 1000.0f);
            }
            // Remote 3645 row, gated by P36 and P45.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 9, using t2's worst index for slot 9.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_3645,
                    L_REMOTE_PAIR_3645,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[t2.i_worst_margin_freq_per_plot[9]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[9]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[9], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[9]] / 1000.0f);
            }
            // Remote 3678 row, gated by P36 and P78.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 10, using t2's worst index for slot 10.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_3678,
                    L_REMOTE_PAIR_3678,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[t2.i_worst_margin_freq_per_plot[10]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[10]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[10], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[10]] / 1000.0f);
            }
            // Remote 4512 row, gated by P45 and P12.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 2, using t2's worst index for slot 2.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_4512,
                    L_REMOTE_PAIR_4512,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[t2.i_worst_margin_freq_per_plot[2]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[2]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[2]] / 1000.0f);
            }
            // Remote 4536 row, gated by P45 and P36.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 3, using t2's worst index for slot 3.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_4536,
                    L_REMOTE_PAIR_4536,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[t2.i_worst_margin_freq_per_plot[3]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[3]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[3]] / 1000.0f);
            }
            // Remote 4578 row, gated by P45 and P78.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 11, using t2's worst index for slot 11.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_4578,
                    L_REMOTE_PAIR_4578,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[t2.i_worst_margin_freq_per_plot[11]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[11]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[11], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[11]] / 1000.0f);
            }
            // Remote 7812 row, gated by P78 and P12.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 6, using t2's worst index for slot 6.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_7812,
                    L_REMOTE_PAIR_7812,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[t2.i_worst_margin_freq_per_plot[6]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[6]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[6], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[6]] / 1000.0f);
            }
            // Remote 7836 row, gated by P78 and P36.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 4, using t2's worst index for slot 4.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_7836,
                    L_REMOTE_PAIR_7836,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[t2.i_worst_margin_freq_per_plot[4]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[4]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[4], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[4]] / 1000.0f);
            }
            // Remote 7845 row, gated by P78 and P45; this is the last row added before sorting.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {
                // Appends the row that the next call fills.
                dataGridViewACRF.Rows.Add();
                // Remote slot 5, using t2's worst index for slot 5.
                inputWorstValues2Row(dataGridViewACRF.Rows[dataGridViewACRF.Rows.Count - 1],
                    REMOTE_PAIR_7845,
                    L_REMOTE_PAIR_7845,
                    Math.Round(((copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[t2.i_worst_margin_freq_per_plot[5]])), 2, MidpointRounding.AwayFromZero),
                    ((copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[t2.i_worst_margin_freq_per_plot[5]])),
                    Convert.ToDouble(Math.Round(t2.f_worst_margin_per_plot[5], 2, MidpointRounding.AwayFromZero)),
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[t2.i_worst_margin_freq_per_plot[5]] / 1000.0f);
            }

            // Sorting runs after every row exists and replaces the fixed insertion order. It uses
            // the same menu state that chose between fresh and stored worst values: sortValueDGV
            // when checked, sortMarginDGV otherwise.
            if (worstValueToolStripMenuItem.Checked)
                sortValueDGV(dataGridViewACRF);
            else
                sortMarginDGV(dataGridViewACRF);
        }
    }
}
