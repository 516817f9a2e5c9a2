/*
 * Fills the resistance tab of the copper detail form from the shared copper_test_result field,
 * plus two compact grids for the plot overview. Each table method clears its grid and then adds
 * one row per pair or pair combination in a fixed order. A pair is shown only if the cable's pair
 * list names it. A combination is shown only if its flag from CopperPostProcessing.getPSValidity
 * is set. When the DTAApplied bit is set in copper_parameters, measured values are shown as "-",
 * while limits and pass/fail images still appear. loadResistanceTabPage is the entry point for the
 * tab: it loads the DC resistance table, then shows and fills each unbalance section only when its
 * test flag is set.
 */
using System;
using System.Windows.Forms;
using static eXport.Structure.CopperStructure;
using eXport.APIs.PostProcessingModule;
using static eXport.Structure.CommonStructure;
using eXport.Localization;
using System.Runtime.CompilerServices;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        #region UIFunctions
        /// <summary>
        /// Builds the per-pair resistance unbalance grid. Each row has six cells in this order:
        /// pass/fail image, pair label, unbalance value, unbalance limit, ratio value and ratio
        /// limit. Every pair row uses the same two limit strings, because the limits come from
        /// copper_test_result.limit_ldi and not from the pair.
        /// </summary>
        private void loadDCRUIPTable()
        {
            // One status per pair comes from GetOverallResultType_OR over the absolute unbalance
            // result and the ratio result. That single status picks the row's image through
            // getPassFailImg. It is computed for all four pairs, even those whose rows are skipped
            // below.
            eXport.Structure.CommonStructure.ResultType pair_12 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_12, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_12);
            eXport.Structure.CommonStructure.ResultType pair_36 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_36, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_36);
            eXport.Structure.CommonStructure.ResultType pair_45 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_45);
            eXport.Structure.CommonStructure.ResultType pair_78 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_78);
            // Limits at or above -120 are formatted with three decimals, so 0.2 becomes "0.200";
            // anything lower, for example -150, is shown as "-". string.Format uses the current
            // culture, so the decimal separator follows the user's locale.
            string PairUnbalanceLimit = copper_test_result.limit_ldi.Limit_pair_unbalance >= -120f ? string.Format("{0:F3}", copper_test_result.limit_ldi.Limit_pair_unbalance) : "-";
            // The ratio limit uses the same -120 cut-off but one decimal, so 3 becomes "3.0" and
            // -121 becomes "-".
            string PairUnbalanceRatioLimit = copper_test_result.limit_ldi.Limit_pair_unbalance_ratio >= -120f ? string.Format("{0:F1}", copper_test_result.limit_ldi.Limit_pair_unbalance_ratio) : "-";


            // The grid is emptied first so that calling this method again replaces the rows
            // instead of appending a second set.
            dataGridViewDCRUInP.Rows.Clear();

            // Rows appear only for pairs named in cableNoOfPairs, always in the order 1-2, 3-6,
            // 4-5, 7-8. A cable with two pairs listed therefore gets at most two pair rows here.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {

                // The DTAApplied bit is tested again inside each pair block. It decides only
                // whether measured numbers or dashes fill the value cells; the row itself is added
                // either way.
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    // With DTAApplied set, both measured cells become "-". The status image and
                    // the limit cells stay, so the row still shows the computed pass/fail state
                    // and the limits.
                    dataGridViewDCRUInP.Rows.Add(new object[] {
                        getPassFailImg(pair_12),
                        L_LOCAL_PAIR_12,
                        "-",
                        PairUnbalanceLimit,
                        "-",
                        PairUnbalanceRatioLimit });
                }
                else
                {
                    // Without DTAApplied, the measured values use the same precision as their
                    // limits: unbalance with three decimals (0.1234 becomes "0.123") and ratio
                    // with one decimal (2.44 becomes "2.4").
                    dataGridViewDCRUInP.Rows.Add(new object[] {
                        getPassFailImg(pair_12),
                        L_LOCAL_PAIR_12,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_12),
                        PairUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_12),
                         PairUnbalanceRatioLimit});
                }
            }

            // Pair 3-6 follows the same pattern as pair 1-2, reading f_pair_36 and the pair_36
            // status.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {

                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dataGridViewDCRUInP.Rows.Add(new object[] {
                        getPassFailImg(pair_36),
                        L_LOCAL_PAIR_36,
                        "-",
                        PairUnbalanceLimit,
                        "-",
                        PairUnbalanceRatioLimit});
                }
                else
                {
                    dataGridViewDCRUInP.Rows.Add(new object[] {
                        getPassFailImg(pair_36),
                        L_LOCAL_PAIR_36,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_36),
                        PairUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_36),
                        PairUnbalanceRatioLimit });
                }
            }

            // Pair 4-5 follows the same pattern, reading f_pair_45 and the pair_45 status.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {

                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dataGridViewDCRUInP.Rows.Add(new object[] {
                        getPassFailImg(pair_45),
                        L_LOCAL_PAIR_45,
                        "-",
                        PairUnbalanceLimit,
                        "-",
                        PairUnbalanceRatioLimit });
                }
                else
                {
                    dataGridViewDCRUInP.Rows.Add(new object[] {
                        getPassFailImg(pair_45),
                        L_LOCAL_PAIR_45,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_45),
                        PairUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_45),
                        PairUnbalanceRatioLimit});
                }
            }

            // Pair 7-8 is the last row of the pair block, using f_pair_78 and the pair_78 status.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {

                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dataGridViewDCRUInP.Rows.Add(new object[] {
                        getPassFailImg(pair_78),
                        L_LOCAL_PAIR_78,
                        "-",
                        PairUnbalanceLimit,
                        "-",
                        PairUnbalanceRatioLimit });
                }
                else
                {
                    dataGridViewDCRUInP.Rows.Add(new object[] {
                        getPassFailImg(pair_78),
                        L_LOCAL_PAIR_78,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_78),
                        PairUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_78),
                        PairUnbalanceRatioLimit });
                }
            }

            // After the pair rows, a DTAApplied result gets one extra row. Its four values fill
            // the first four cells: a placeholder image, an empty label, the AC wiremap option
            // text and the "On" text. The last two cells take the grid's defaults.
            if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
            {
                // null_img fills the status cell, and the label cell is null, because this row
                // carries no measurement.
                dataGridViewDCRUInP.Rows.Add(new object[] { global::eXport.Properties.Resources.null_img, null, GlobalStrings.TestOptions_ACWiremap, GlobalStrings.TestOptions_On });
            }
          
        }

        /// <summary>
        /// Fills the plot-overview grid dgDCRU_IP with the same pair selection and DTAApplied
        /// masking as loadDCRUIPTable. Its rows have only three cells: pair label, unbalance value
        /// and ratio value, with no status image or limit columns. Unlike the tab table, it adds no
        /// trailing AC wiremap row when DTAApplied is set.
        /// </summary>
        private void loadDCRUIPforPlotOverView()
        {
            eXport.Structure.CommonStructure.ResultType pair_12 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_12, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_12);
            eXport.Structure.CommonStructure.ResultType pair_36 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_36, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_36);
            eXport.Structure.CommonStructure.ResultType pair_45 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_45);
            eXport.Structure.CommonStructure.ResultType pair_78 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_78);
            string PairUnbalanceLimit = copper_test_result.limit_ldi.Limit_pair_unbalance >= -120f ? string.Format("{0:F3}", copper_test_result.limit_ldi.Limit_pair_unbalance) : "-";
            string PairUnbalanceRatioLimit = copper_test_result.limit_ldi.Limit_pair_unbalance_ratio >= -120f ? string.Format("{0:F1}", copper_test_result.limit_ldi.Limit_pair_unbalance_ratio) : "-";

            // The overview grid is cleared first for the same reason as the tab grid, so repeated
            // loads do not stack rows.
            dgDCRU_IP.Rows.Clear();

            // As in the tab table, the pair's label must be contained in cableNoOfPairs, and pairs
            // are added in the order 1-2, 3-6, 4-5, 7-8.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
            {

                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    // With DTAApplied set, both value cells are dashes, so only the label carries
                    // information.
                    dgDCRU_IP.Rows.Add(new object[] {L_LOCAL_PAIR_12,
                        "-",
                        "-"});
                }
                else
                {
                    // The values use the same formats as the tab table: F3 for unbalance and F1
                    // for ratio.
                    dgDCRU_IP.Rows.Add(new object[] {L_LOCAL_PAIR_12,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_12),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_12)
                        });
                }
            }

            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
            {

                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dgDCRU_IP.Rows.Add(new object[] {L_LOCAL_PAIR_36,                        
                        "-",
                        "-"});
                }
                else
                {
                    dgDCRU_IP.Rows.Add(new object[] {L_LOCAL_PAIR_36,                        
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_36),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_36)
                        });
                }
            }

            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
            {

                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dgDCRU_IP.Rows.Add(new object[] {L_LOCAL_PAIR_45,
                        "-",
                        "-"});
                }
                else
                {
                    dgDCRU_IP.Rows.Add(new object[] {L_LOCAL_PAIR_45,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_45),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_45)
                });
                }
            }

            // Pair 7-8 closes the overview rows. Nothing is appended after the pair rows in this
            // method.
            if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
            {

                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dgDCRU_IP.Rows.Add(new object[] {L_LOCAL_PAIR_78,
                        "-",
                        "-"});
                }
                else
                {
                    dgDCRU_IP.Rows.Add(new object[] {L_LOCAL_PAIR_78,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_78),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_78)
                       });
                }
            }


        }

        /// <summary>
        /// Builds the pair-to-pair resistance unbalance grid. It uses the same six-cell row layout
        /// as the per-pair table, but has six possible rows, one for each pairing of the four
        /// pairs. Which rows appear is decided by validity flags from CopperPostProcessing rather
        /// than by string checks in this method.
        /// </summary>
        private void loadDCRUP2PTable()
        {
            // Clearing happens before the validity lookup, so the grid is empty even if nothing
            // below adds a row.
            dataGridViewDCRUP2P.Rows.Clear();
            // getPSValidity turns the cable's pair list into one flag per combination: valid1236,
            // valid1245, valid1278, valid3645, valid3678 and valid4578. Each flag gates one row
            // below.
            CopperPostProcessing.PSFourPairsValidity ps = CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // Each combination's status merges the absolute and ratio pair-to-pair results through
            // GetOverallResultType_OR. The ratio results are read from ResultP2P_Unbalnce_Ratio,
            // and that member name is used exactly as written.
            eXport.Structure.CommonStructure.ResultType pair_1236 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_36, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_36);
            eXport.Structure.CommonStructure.ResultType pair_1245 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_45);
            eXport.Structure.CommonStructure.ResultType pair_1278 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_78);
            eXport.Structure.CommonStructure.ResultType pair_3645 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_45);
            eXport.Structure.CommonStructure.ResultType pair_3678 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_78);
            eXport.Structure.CommonStructure.ResultType pair_4578 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair45_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair45_78);

            // The pair-to-pair limits use the same rule as the per-pair limits: at or above -120
            // they are formatted (F3 for unbalance, F1 for ratio); below -120 they show "-". For
            // example, a limit of 0.05 shows "0.050".
            string P2PUnbalanceLimit = copper_test_result.limit_ldi.Limit_p2p_unbalance >= -120f ? string.Format("{0:F3}", copper_test_result.limit_ldi.Limit_p2p_unbalance) : "-";
            string P2PUnbalanceRatioLimit = copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio >= -120f ? string.Format("{0:F1}", copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio) : "-";

            // Rows follow a fixed order: 1-2/3-6, 1-2/4-5, 1-2/7-8, 3-6/4-5, 3-6/7-8, 4-5/7-8.
            // Each row appears only when its validity flag is true.
            if (ps.valid1236)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    // With DTAApplied set, the measured cells are dashes, but the status image and
                    // both limits still show, as in the per-pair table.
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_1236),
                        L_PAIR_1236,
                        "-",
                         P2PUnbalanceLimit,
                        "-" ,
                        P2PUnbalanceRatioLimit});
                }
                else
                {
                    // Measured pair-to-pair values come from P2P_Unbalance and
                    // P2P_Unbalance_Ratio, in fields named fPairXX_YY. Each row must read the
                    // field that matches its label.
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_1236),
                        L_PAIR_1236,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_36),
                         P2PUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_36),
                         P2PUnbalanceRatioLimit });
                }
            }

            // The 1-2/4-5 row reads fPair12_45 and the pair_1245 status.
            if (ps.valid1245)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_1245),
                        L_PAIR_1245,
                        "-",
                         P2PUnbalanceLimit,
                        "-" ,
                        P2PUnbalanceRatioLimit});
                }
                else
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_1245),
                        L_PAIR_1245,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_45),
                         P2PUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_45),
                        P2PUnbalanceRatioLimit });
                }
            }

            // The 1-2/7-8 row reads fPair12_78 and the pair_1278 status.
            if (ps.valid1278)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_1278),
                        L_PAIR_1278,
                        "-",
                         P2PUnbalanceLimit,
                        "-" ,
                        P2PUnbalanceRatioLimit});
                }
                else
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_1278),
                        L_PAIR_1278,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_78),
                         P2PUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_78),
                         P2PUnbalanceRatioLimit});
                }
            }

            // The 3-6/4-5 row reads fPair36_45 and the pair_3645 status.
            if (ps.valid3645)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_3645),
                        L_PAIR_3645,
                        "-",
                         P2PUnbalanceLimit,
                        "-" ,
                        P2PUnbalanceRatioLimit});
                }
                else
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_3645),
                        L_PAIR_3645,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_45),
                         P2PUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_45),
                         P2PUnbalanceRatioLimit });
                }
            }

            // The 3-6/7-8 row reads fPair36_78 and the pair_3678 status.
            if (ps.valid3678)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_3678),
                        L_PAIR_3678,
                        "-",
                         P2PUnbalanceLimit,
                        "-" ,
                        P2PUnbalanceRatioLimit
                    });
                }
                else
                {
                    // The ratio expression spans two source lines, but it is one member access
                    // ending in P2P_Unbalance_Ratio.fPair36_78.
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_3678),
                        L_PAIR_3678,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_78),
                         P2PUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.
                        mis_meas_data.P2P_Unbalance_Ratio.fPair36_78),
                         P2PUnbalanceRatioLimit});
                }
            }

            // The 4-5/7-8 row is the last combination row.
            if (ps.valid4578)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_4578),
                        L_PAIR_4578,
                        "-",
                         P2PUnbalanceLimit,
                        "-" ,
                        P2PUnbalanceRatioLimit
                    });
                }
                else
                {
                    dataGridViewDCRUP2P.Rows.Add(new object[] {
                        getPassFailImg(pair_4578),
                        L_PAIR_4578,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair45_78),
                         P2PUnbalanceLimit,
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair45_78),
                         P2PUnbalanceRatioLimit });
                }
            }

            // As in the per-pair table, a DTAApplied result gets one trailing four-value row
            // holding the AC wiremap option and its "On" state. It is added after all combination
            // rows.
            if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
            {
                dataGridViewDCRUP2P.Rows.Add(new object[] { global::eXport.Properties.Resources.null_img, null, GlobalStrings.TestOptions_ACWiremap, GlobalStrings.TestOptions_On });
            }
          
        }

        /// <summary>
        /// Fills the plot-overview grid dgDCRU_P2P with the same combination selection as
        /// loadDCRUP2PTable. Its rows have three cells: label, unbalance value and ratio value. No
        /// trailing AC wiremap row is added.
        /// </summary>
        private void loadDCRUP2PTablePlotOverView()
        {
            // The overview grid is emptied before the validity flags are read, which keeps
            // repeated loads from duplicating rows.
            dgDCRU_P2P.Rows.Clear();
            // The validity flags are recomputed here from cableNoOfPairs instead of being shared
            // with the tab table, so this method can run on its own.
            CopperPostProcessing.PSFourPairsValidity ps = CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            eXport.Structure.CommonStructure.ResultType pair_1236 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_36, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_36);
            eXport.Structure.CommonStructure.ResultType pair_1245 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_45);
            eXport.Structure.CommonStructure.ResultType pair_1278 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_78);
            eXport.Structure.CommonStructure.ResultType pair_3645 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_45);
            eXport.Structure.CommonStructure.ResultType pair_3678 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_78);
            eXport.Structure.CommonStructure.ResultType pair_4578 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair45_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair45_78);

            string P2PUnbalanceLimit = copper_test_result.limit_ldi.Limit_p2p_unbalance >= -120f ? string.Format("{0:F3}", copper_test_result.limit_ldi.Limit_p2p_unbalance) : "-";
            string P2PUnbalanceRatioLimit = copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio >= -120f ? string.Format("{0:F1}", copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio) : "-";

            // The rows follow the same six-combination order as the tab table, each gated by its
            // own valid flag.
            if (ps.valid1236)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    // With DTAApplied set, only the combination label is meaningful; both value
                    // cells are "-".
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_1236,
                       "-",
                        "-"});
                }
                else
                {
                    // Otherwise the unbalance is formatted with three decimals and the ratio with
                    // one, matching the tab table's formatting.
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_1236,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_36),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_36)
                        });
                }
            }

            if (ps.valid1245)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_1245,
                        "-",
                        "-"});
                }
                else
                {
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_1245,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_45),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_45)
                        });
                }
            }

            if (ps.valid1278)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_1278,
                        "-",
                        "-"});
                }
                else
                {
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_1278,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_78),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_78)
                        });
                }
            }

            if (ps.valid3645)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_3645,
                        "-",
                        "-"});
                }
                else
                {
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_3645,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_45),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_45)
                        });
                }
            }

            if (ps.valid3678)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_3678,
                        "-",
                        "-"});
                }
                else
                {
                    // The 3-6/7-8 ratio again reads P2P_Unbalance_Ratio.fPair36_78, written across
                    // two lines.
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_3678,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_78),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.
                        mis_meas_data.P2P_Unbalance_Ratio.fPair36_78)
                       });
                }
            }

            // The 4-5/7-8 combination is the final overview row.
            if (ps.valid4578)
            {
                if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DTAApplied) > 0)
                {
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_4578,
                        "-",
                        "-"});
                }
                else
                {
                    // This reads fPair45_78 from both the unbalance and the ratio measurement
                    // sets.
                    dgDCRU_P2P.Rows.Add(new object[] {L_PAIR_4578,
                        string.Format("{0:F3}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair45_78),
                        string.Format("{0:F1}", copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair45_78)
                        });
                }
            }


        }

        /// <summary>
        /// Fills the resistance tab. The DC resistance table always loads. Each unbalance section is
        /// shown and loaded only when its flag is set in copper_parameters, and is hidden otherwise.
        /// </summary>
        private void loadResistanceTabPage()
        {
            // The DC resistance table loads first and without any flag check. The unbalance
            // sections below depend on copper_parameters bits.
            loadDCResistanceTable();

            //DC RU in Pairs
            if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.CopperTestParameter.bPairResistUnbal) > 0)
            {
                // The grid and its group box are made visible together, and the rows are filled
                // right after.
                this.dataGridViewDCRUInP.Visible = true;
                grpBxDCRUIP.Visible = true;
                loadDCRUIPTable();
            }
            else
            {
                // When the flag is clear, the section is only hidden. The loader is not called and
                // the grid is not cleared here, so any rows from an earlier load stay in it,
                // unseen.
                this.dataGridViewDCRUInP.Visible = false;
                grpBxDCRUIP.Visible = false;
            }

            //DC RU Pair 2 Pair
            if ((copper_test_result.copper_summary.copper_parameters & eXport.Structure.CopperStructure.Parameters.DCRUPair2Pair) > 0)
            {
                // The pair-to-pair section is tested with the DCRUPair2Pair bit of the Parameters
                // type, while the per-pair section above tests bPairResistUnbal of
                // CopperTestParameter.
                this.dataGridViewDCRUP2P.Visible = true;
                grpBxDCRUP2P.Visible = true;
                // The pair-to-pair rows are built only for a visible section, which also limits
                // getPSValidity calls to results that include this test.
                loadDCRUP2PTable();
            }
            else
            {
                // Hiding the pair-to-pair section leaves its grid contents as they were, in the
                // same way as the per-pair section.
                this.dataGridViewDCRUP2P.Visible = false;
                grpBxDCRUP2P.Visible = false;
            }
        }
        #endregion
    }
}
