/*
 * Builds the ACRN tab of the copper detail form. It turns the per-frequency limit and the local
 * and remote measurements for six pair combinations into ZedGraph point lists, then redraws the
 * ACRN graph from them and fills the worst-value grid. Sweep frequencies are divided by 1000 so
 * they plot in MHz. A combination is plotted or listed only when the cable's pair string names
 * both of its pairs. Grid rows come either from worst values computed here and sorted by value, or
 * from the stored summary and sorted by margin, depending on a menu item's check state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using eXport.APIs;
using eXport.Localization;
using eXport.Structure;
using ZedGraph;
using eXport.APIs.PostProcessingModule;
namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// showAsOverview picks the fixed-size snapshot layout with a visible title instead of a
        /// graph that fills the tab. Each call rebuilds all fourteen point lists, the curves and
        /// the grid from copper_test_result, so it can run again after the result or its limit
        /// changes without leaving anything from an earlier call.
        /// </summary>
        private void loadACRNTabPage(Boolean showAsOverview)
        {
            // New lists are created on every call, so points are never appended to lists left over
            // from an earlier load.
            ACRN_limit = new PointPairList();
            // The loop adds to ACRN_limit_dB_rule only when the 3 dB rule split applies, and then
            // only the limit points before IL_4dB_freqPts. Otherwise the loop leaves it empty.
            ACRN_limit_dB_rule = new PointPairList();

            // There is one list per pair combination. Position 0 to 5 in pair_combo maps to 1236,
            // 1245, 1278, 3645, 3678 and 4578 in that order, and the same mapping is used for both
            // ends and for the grid rows.
            ACRN_local_pair1236 = new PointPairList();
            ACRN_local_pair1245 = new PointPairList();
            ACRN_local_pair1278 = new PointPairList();
            ACRN_local_pair3645 = new PointPairList();
            ACRN_local_pair3678 = new PointPairList();
            ACRN_local_pair4578 = new PointPairList();

            // The remote lists mirror the local ones and are read from remote_meas_data with the
            // same combination positions.
            ACRN_remote_pair1236 = new PointPairList();
            ACRN_remote_pair1245 = new PointPairList();
            ACRN_remote_pair1278 = new PointPairList();
            ACRN_remote_pair3645 = new PointPairList();
            ACRN_remote_pair3678 = new PointPairList();
            ACRN_remote_pair4578 = new PointPairList();

            CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // The loop covers only the displayed points, i_total_freq_pts_display. The sweep
            // frequency array, the limit points and every pair's data array are all indexed by the
            // same i, so each must hold at least that many entries.
            for (int i = 0; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i++)
            {
                // i_sweep_freq divided by 1000 is the plotted MHz value, and i_max_limit_freq is
                // compared in that unit. Example: with i_max_limit_freq 250, a point stored as
                // 250000 gives 250, which is equal, so it takes this branch and gets a limit. A
                // point stored as 300000 gives 300 and falls to the else branch, where it is
                // plotted with no limit point and untagged by a limit.
                if (copper_test_result.updated_limit.i_max_limit_freq >= (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000)
                {
                    // The limit is read once per point, and that same value goes to every pair tag
                    // in this branch, whatever it holds.
                    double ACRN_limit_i = Convert.ToDouble(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[i]);
                    // A limit of -1001 keeps the point out of both limit curves only. The pair
                    // points at this frequency are still added below, so the pair curves can run
                    // across gaps in the limit line.
                    if (ACRN_limit_i != -1001)
                    {
                        // The limit is split into two curves only when the grade is 19 or
                        // higher and the summary's parameter flags have the 3 dB rule bit set. In
                        // every other case the whole limit goes into ACRN_limit.
                        if ((int)copper_test_result.updated_limit.LimitGrade >= 19 && ((int)copper_test_result.copper_summary.copper_parameters & (int)Structure.CopperStructure.CopperTestParameter.b3dBrule) > 0)
                        {
                            // Index, not frequency, decides the split. Points before
                            // IL_4dB_freqPts go to ACRN_limit_dB_rule, and the rest go to
                            // ACRN_limit. Example: with IL_4dB_freqPts set to 10, indices 0 to 9
                            // feed the green rule curve and indices 10 onward feed the red limit
                            // curve.
                            if (i >= copper_test_result.info_3dB_rule.IL_4dB_freqPts)
                            {
                                // The X value is the MHz frequency and the Y value is the limit.
                                // The tag text from generateCurveLineTagMHz uses the limit label
                                // with the same frequency and value, so the tag always matches the
                                // plotted point.
                                ACRN_limit.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[i]), generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[i])));

                            }
                            else
                            {
                                // The point and tag are built exactly as in the ACRN_limit case
                                // above; only the target list differs.
                                ACRN_limit_dB_rule.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[i]), generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[i])));
                            }
                        }
                        else
                        {
                            // Without the split, every limit point other than -1001 goes to
                            // ACRN_limit, so the red curve alone covers the whole limited range.
                            ACRN_limit.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[i]), generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[i])));
                        }                        
                    }

                    //LOCAL
                    if(copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        ACRN_local_pair1236.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_1236, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[i]), ACRN_limit_i, false));
                    // Each combination is gated by a plain substring test on cableNoOfPairs that
                    // needs both of its pairs. Example: a string naming only P12 and P36 fills
                    // just the 1236 lists. This list and the other four local lists stay empty,
                    // but they are still added as curves later.
                    if(copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        ACRN_local_pair1245.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_1245, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[i]), ACRN_limit_i, false));
                    // Inside the limited range, every tag call also gets ACRN_limit_i and false.
                    // The branch for points above the limit frequency leaves both arguments out.
                    if(copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_local_pair1278.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_1278, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[i]), ACRN_limit_i, false));
                    // Position 3 belongs to P36 with P45. It must match the position used for the
                    // same pair in the worst-value rows further down; otherwise a row would report
                    // another curve's data.
                    if(copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))                    
                        ACRN_local_pair3645.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_3645, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[i]), ACRN_limit_i, false));
                    // Position 4 belongs to P36 with P78, under the same two-substring test as the
                    // other combinations.
                    if(copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_local_pair3678.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_3678, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[i]), ACRN_limit_i, false));
                    // Position 5, the last combination, belongs to P45 with P78. This read runs
                    // only when the string names both pairs.
                    if(copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_local_pair4578.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_4578, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[i]), ACRN_limit_i, false));

                    //REMOTE
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        ACRN_remote_pair1236.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_1236, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[i]), ACRN_limit_i, false));
                      
                    // The remote checks repeat the local ones in the same order. A combination
                    // present for one end is therefore always plotted for the other end as well.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        ACRN_remote_pair1245.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_1245, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[i]), ACRN_limit_i, false));

                    // Position 2 at the remote end, P12 with P78, reads remote_meas_data but uses
                    // the same frequency and limit value as the local point.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_remote_pair1278.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_1278, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[i]), ACRN_limit_i, false));
                    
                    // Position 3 at the remote end belongs to P36 with P45.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        ACRN_remote_pair3645.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_3645, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[i]), ACRN_limit_i, false));
                    
                    // Position 4 at the remote end belongs to P36 with P78.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_remote_pair3678.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_3678, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[i]), ACRN_limit_i, false));
                    
                    // This is the last point added for frequency i in the limited range. Points
                    // above the range go through the else branch, which adds the same twelve pair
                    // points without any limit.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_remote_pair4578.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_4578, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[i]), ACRN_limit_i, false));


                }
                else
                {
                    
                    //LOCAL
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        ACRN_local_pair1236.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_1236, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[i])));
                    //LOCAL PAIR1245
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        ACRN_local_pair1245.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_1245, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[i])));
                    //LOCAL PAIR1278
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_local_pair1278.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_1278, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[i])));
                    //LOCAL PAIR3645
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        ACRN_local_pair3645.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_3645, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[i])));
                    //LOCAL PAIR3678
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_local_pair3678.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_3678, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[i])));
                    //LOCAL PAIR4578
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_local_pair4578.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_4578, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[i])));



                    //REMOTE
                    //REMOTE PAIR1236
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        ACRN_remote_pair1236.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_1236, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[i])));
                    //REMOTE PAIR1245
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        ACRN_remote_pair1245.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_1245, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[i])));
                    //REMOTE PAIR1278
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_remote_pair1278.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_1278, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[i])));
                    //REMOTE PAIR3645
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        ACRN_remote_pair3645.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_3645, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[i])));
                    //REMOTE PAIR3678
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_remote_pair3678.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_3678, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[i])));
                    //REMOTE PAIR4578
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        ACRN_remote_pair4578.Add((double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_4578, (double)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] / 1000, Convert.ToDouble(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[i])));



                }
            }
            // Removes the graph objects and curves left by a previous call. AddCurve appends, so
            // without this step each reload would stack another fourteen curves on the pane.
            this.zedGraphControlACRN.GraphPane.GraphObjList.Clear();
            this.zedGraphControlACRN.GraphPane.CurveList.Clear();
            // The title text is set in both layouts, but it is shown only in the overview one.
            this.zedGraphControlACRN.GraphPane.Title.Text = GlobalStrings.TestResult_ACRN;
            if (showAsOverview)
            {
                // Docking is turned off before Size is set. A docked control's size follows its
                // parent, so the fixed snapshot size would not hold while docked.
                this.zedGraphControlACRN.Dock = DockStyle.None;
                // snapshot_size gives the graph fixed overview dimensions, independent of the
                // tab's size.
                this.zedGraphControlACRN.Size = snapshot_size;
                this.zedGraphControlACRN.GraphPane.Title.IsVisible = true;
            }
            else
            {
                // Fill makes the graph follow the tab's client area, and the pane title is hidden
                // in this layout.
                this.zedGraphControlACRN.Dock = DockStyle.Fill;
                this.zedGraphControlACRN.GraphPane.Title.IsVisible = false;
            }
            // The unit in the axis title matches the division by 1000 applied to every X value in
            // the loop.
            this.zedGraphControlACRN.GraphPane.XAxis.Title.Text = string.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
            // Y values are plotted as stored, and dB is the stated unit.
            this.zedGraphControlACRN.GraphPane.YAxis.Title.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);

            // This runs after both limit lists are complete and before they become curves, so
            // whatever it does to them is what the two limit curves show.
            joinCurves(ACRN_limit_dB_rule, ACRN_limit);
            // Both limit curves share one label. The loop fills the green one only with the
            // low-index part under the 3 dB rule split, and leaves it empty otherwise.
            this.zedGraphControlACRN.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, ACRN_limit_dB_rule, Color.Green, SymbolType.None);
            // The red curve carries the main limit from ACRN_limit.
            this.zedGraphControlACRN.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, ACRN_limit, Color.Red, SymbolType.None);
            // Pair curves are added even when their lists are empty. The pane therefore always
            // holds fourteen curves in this fixed order: two limits, six local, six remote. That
            // order sets each curve's index in CurveList.
            this.zedGraphControlACRN.GraphPane.AddCurve(LOCAL_PAIR_1236, ACRN_local_pair1236, Color.Orange, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(LOCAL_PAIR_1245, ACRN_local_pair1245, Color.Coral, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(LOCAL_PAIR_1278, ACRN_local_pair1278, Color.Blue, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(LOCAL_PAIR_3645, ACRN_local_pair3645, Color.Brown, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(LOCAL_PAIR_3678, ACRN_local_pair3678, Color.OliveDrab, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(LOCAL_PAIR_4578, ACRN_local_pair4578, Color.Fuchsia, SymbolType.None);
            // The remote curves follow all local curves in the same combination order, each with a
            // colour of its own.
            this.zedGraphControlACRN.GraphPane.AddCurve(REMOTE_PAIR_1236, ACRN_remote_pair1236, Color.ForestGreen, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(REMOTE_PAIR_1245, ACRN_remote_pair1245, Color.DarkGray, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(REMOTE_PAIR_1278, ACRN_remote_pair1278, Color.DarkOrchid, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(REMOTE_PAIR_3645, ACRN_remote_pair3645, Color.DarkTurquoise, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(REMOTE_PAIR_3678, ACRN_remote_pair3678, Color.SteelBlue, SymbolType.None);
            this.zedGraphControlACRN.GraphPane.AddCurve(REMOTE_PAIR_4578, ACRN_remote_pair4578, Color.Chocolate, SymbolType.None);
            // This runs only after every curve exists, so it acts on the full set just built.
            refreshACRNPairsWithCheckState();
            // Pane settings are applied after the curves are added and before any grid work.
            setGraphPaneSettings(this.zedGraphControlACRN);
            drawLimitMarker(zedGraphControlACRN.GraphPane);
            // When the worst-value menu item is checked, the worst points are computed here from
            // the measurement arrays and the rows are sorted by value. Otherwise the stored
            // summary supplies the worst points and the rows are sorted by margin.
            if (worstValueToolStripMenuItem.Checked)
            {            
                // The index range runs from 0 to the index that getMaxLimitSweepFreqIndex finds
                // from i_max_limit_freq and the sweep frequencies. All six local combinations are
                // passed whatever the cable string says, so pair_combo needs six entries here even
                // for a cable with fewer pairs. Rows are filtered only afterwards.
                CopperStructure.WorstMarginPerPlot worst_value_local = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, 0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display), true,
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points,
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points,
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points,
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points,
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points,
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points);
                // The same call is made for the remote end. The two results are independent, and
                // each holds one slot per combination position, 0 to 5.
                CopperStructure.WorstMarginPerPlot worst_value_remote = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, 0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display), true,
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points,
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points,
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points,
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points,
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points,
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points);
                // The grid is cleared before filling so it holds only this call's rows. Each
                // present combination adds one local and one remote row, so a cable string naming
                // all four pairs gets twelve rows.
                dataGridViewACRN.Rows.Clear();
                // The same substring gate as the curves is used, so a row appears only for a
                // combination that was plotted.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    // Rows.Add() appends an empty row. Rows.Count - 1 then indexes that new row,
                    // which inputWorstValues2Row fills.
                    dataGridViewACRN.Rows.Add();
                    // i_worst_margin_freq_per_plot[0] is a sweep index, and it is used for the
                    // measured value, the limit and the frequency alike. The measured value and
                    // the margin are rounded to two places away from zero, so a margin of 3.125
                    // shows as 3.13 rather than 3.12; the limit is passed unrounded. The frequency
                    // is divided as a float, so an index whose sweep value is 100000 gives 100
                    // MHz.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_1236, L_LOCAL_PAIR_1236, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[0]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[0]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    dataGridViewACRN.Rows.Add();                
                    // Slot 1 of the same result gives the worst index for P12 with P45, matching
                    // pair_combo[1].
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_1245, L_LOCAL_PAIR_1245, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[1]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[1]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();               
                    // The sweep value at slot 2's index is divided as a float, so 62500 gives 62.5
                    // MHz in this row.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_1278, L_LOCAL_PAIR_1278, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[2]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[2]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    dataGridViewACRN.Rows.Add();                
                    // If the cable string holds P36 and P45 but not P12, this is the first row
                    // added, and Rows.Count - 1 is 0 at that point.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_3645, L_LOCAL_PAIR_3645, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[3]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[3]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();                
                    // Row order follows this code order until sortValueDGV reorders the grid at
                    // the end.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_3678, L_LOCAL_PAIR_3678, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[4]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[4]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[4], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[4]] / 1000);
                }
                    
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();               
                    // Position 5 closes the local rows. With all four pairs present there are six
                    // local rows at this point, at indices 0 to 5.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_4578, L_LOCAL_PAIR_4578, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[5]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[5]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[5], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[5]] / 1000);
                }
                


                //REMOTE
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Remote rows come after all local rows. They use worst_value_remote but the
                    // shared limit and sweep frequency arrays.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_1236, L_REMOTE_PAIR_1236, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[0]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[0]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Rounding away from zero is symmetric for negative margins, so -0.125 becomes
                    // -0.13.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_1245, L_REMOTE_PAIR_1245, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[1]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[1]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();
                    // The frequency column uses the worst index from worst_value_remote. Local and
                    // remote rows for the same combination can therefore show different
                    // frequencies and limits.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_1278, L_REMOTE_PAIR_1278, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[2]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[2]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Position 3 at the remote end belongs to P36 with P45, as in the remote
                    // curves.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_3645, L_REMOTE_PAIR_3645, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[3]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[3]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Position 4 at the remote end belongs to P36 with P78.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_3678, L_REMOTE_PAIR_3678, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[4]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[4]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[4], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[4]] / 1000);
                }
                    
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();
                    // This is the last row. With all four pairs present, the grid now holds twelve
                    // rows before sorting.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_4578, L_REMOTE_PAIR_4578, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[5]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[5]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[5], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[5]] / 1000);
                }
                

                // This path sorts by value; the summary path below sorts by margin instead.
                sortValueDGV(dataGridViewACRN);
    
            }else{
                // The stored summary results are used as they are, with nothing recomputed. Their
                // indices must still be valid for the current measurement, limit and sweep arrays,
                // because the rows below read all three at them.
                CopperStructure.WorstMarginPerPlot worst_value_local = copper_test_result.copper_summary.ACRN.Local;
                // The remote summary entry plays the same role for the remote rows as
                // worst_value_remote does in the path above.
                CopperStructure.WorstMarginPerPlot worst_value_remote = copper_test_result.copper_summary.ACRN.Remote;

                // Cleared as in the other path, so a reload replaces rows rather than appending
                // them.
                dataGridViewACRN.Rows.Clear();
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Row contents are built exactly as in the recomputed path. Only the source of
                    // the worst index and margin differs.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_1236, L_LOCAL_PAIR_1236, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[0]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[0]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    dataGridViewACRN.Rows.Add();                
                    // Slot 1 of the summary's local result belongs to P12 with P45, matching
                    // pair_combo[1].
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_1245, L_LOCAL_PAIR_1245, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[1]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[1]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();               
                    // Slot 2 belongs to P12 with P78. Its stored index picks both the measured
                    // point and the limit point shown in this row.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_1278, L_LOCAL_PAIR_1278, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[2]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[2]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    dataGridViewACRN.Rows.Add();                
                    // Slot 3 belongs to P36 with P45. The margin comes from the summary, not from
                    // the difference of the two values shown beside it.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_3645, L_LOCAL_PAIR_3645, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[3]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[3]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();                
                    // Slot 4 belongs to P36 with P78, and the same two-place rounding applies.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_3678, L_LOCAL_PAIR_3678, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[4]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[4]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[4], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[4]] / 1000);
                }
                    
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();               
                    // Slot 5 closes the local rows from the summary.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], LOCAL_PAIR_4578, L_LOCAL_PAIR_4578, Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[5]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_local.i_worst_margin_freq_per_plot[5]], Convert.ToDouble(Math.Round(worst_value_local.f_worst_margin_per_plot[5], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_local.i_worst_margin_freq_per_plot[5]] / 1000);
                }
                


                //REMOTE
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Remote rows again follow all the local ones, and their indices come from the
                    // summary's remote result.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_1236, L_REMOTE_PAIR_1236, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[0]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[0]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[0], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[0]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Slot 1 of the remote summary belongs to P12 with P45.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_1245, L_REMOTE_PAIR_1245, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[1]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[1]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[1], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[1]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Slot 2 of the remote summary belongs to P12 with P78.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_1278, L_REMOTE_PAIR_1278, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[2]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[2]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[2], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[2]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Slot 3 of the remote summary belongs to P36 with P45.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_3645, L_REMOTE_PAIR_3645, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[3]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[3]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[3], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[3]] / 1000);
                }
                   
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Slot 4 of the remote summary belongs to P36 with P78.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_3678, L_REMOTE_PAIR_3678, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[4]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[4]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[4], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[4]] / 1000);
                }
                    
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45") && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    dataGridViewACRN.Rows.Add();
                    // Slot 5 of the remote summary gives the final row, for P45 with P78.
                    inputWorstValues2Row(dataGridViewACRN.Rows[dataGridViewACRN.Rows.Count - 1], REMOTE_PAIR_4578, L_REMOTE_PAIR_4578, Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[5]], 2, MidpointRounding.AwayFromZero), copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[worst_value_remote.i_worst_margin_freq_per_plot[5]], Convert.ToDouble(Math.Round(worst_value_remote.f_worst_margin_per_plot[5], 2, MidpointRounding.AwayFromZero)), (float)copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[worst_value_remote.i_worst_margin_freq_per_plot[5]] / 1000);
                }

                // Summary-based rows are ordered by margin rather than by value.
                sortMarginDGV(dataGridViewACRN);


            }
        }
    }
}
