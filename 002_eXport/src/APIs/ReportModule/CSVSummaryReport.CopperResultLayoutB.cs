/*
 * Turns one copper test result into one tab-separated line appended to the class's StringBuilder
 * sb. The work runs in two phases. First, for each measurement whose bit is set in
 * copper_parameters, the CopperPostProcessing helpers are run on the local curves and, for every
 * block except insertion loss, on the remote curves too, and the results are stored as text in
 * class fields. Then a column set is picked and one row is written that reads those fields along
 * with values taken straight from the result. Because the fields outlive the call, each row
 * depends on which results came before it. The wide layout writes 100 cells per row and the short
 * layouts write 50.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Resources;

using eXport.APIs.ReportModule.PDF;
using eXport.GUIs.Main;



namespace eXport.APIs.ReportModule
{
    partial class CSVSummaryReport
    {
        /// <summary>
        /// Builds one tab-separated summary row for a copper test and appends it to sb. Each
        /// measurement block runs only when its bit is set in copper_parameters. The fields these
        /// blocks fill (Limitname, prog_delay, length_m, the P_/Margin_/Limit_/Freq_ strings,
        /// Remotesn and so on) belong to the class and are not reset here. So a skipped block
        /// leaves whatever value the previous test wrote, or the initial value if none did. The
        /// csvLayout setting and the export format decide which of three column sets is written.
        /// </summary>
        public void appendCopperResultLayoutB(Structure.CopperStructure.CopperTestResult copper_test_result)
        {
            // All row cells are joined with a tab, so a cell that contains a tab would shift every
            // later column.
            string separator = "\t";
            #region Post Processing
            // The four-pair power-sum validity is worked out once from the cable's pair count and
            // passed to every worst-value lookup below.
            PostProcessingModule.CopperPostProcessing.PSFourPairsValidity psvalidity = PostProcessingModule.CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);
            // The limit name is taken only when the test is neither exactly the length, delay and
            // skew set nor wiremap alone. For those tests Limitname keeps its earlier value.
            if (copper_test_result.copper_summary.copper_parameters != (Structure.CopperStructure.CopperTestParameter.bLength | Structure.CopperStructure.CopperTestParameter.bDealy |
                                                                     Structure.CopperStructure.CopperTestParameter.bDelayskew) &&
                copper_test_result.copper_summary.copper_parameters != Structure.CopperStructure.CopperTestParameter.bWiremap)
            {
                // Read by every layout's Limitname column.
                Limitname = copper_test_result.autotest_info_common.limitname;
            }
            #region Propagation Delay
            // copper_parameters is a bit set, so a non-zero AND means the delay measurement is in
            // this test.
            if (((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bDealy) > 0))
            {
                // Only the worst of the four pair delays goes to prog_delay. The per-pair delays
                // are written separately in layout 2.
                prog_delay = PostProcessingModule.CopperPostProcessing.getWorstPropDelay(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78).ToString();
                // Used as the delay limit column in the non-layout-2 and plain layouts. Layout 2
                // reads Limit_delay directly for each pair.
                prog_delay_limit = copper_test_result.limit_ldi.Limit_delay.ToString();
            }
            #endregion  Propagation Delay
            #region Delay Skew
            // Skew value and limit are stored here, but every layout below reads ui_delay_skew and
            // Limit_delay_skew straight from the result. Those columns are filled even when this
            // bit is clear.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bDelayskew) > 0)
            {
                // Turned into text with the default ToString, so it follows the current culture.
                // When the bit is clear, the field keeps the text from the last result that had a
                // skew test, because nothing in this method clears it.
                DelaySkw_value = copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew.ToString();
                // The skew limit comes from limit_ldi, the same structure that supplies
                // Limit_delay to the delay block and to the three per-pair delay limit cells of
                // the wide row.
                DelaySkw_limit = copper_test_result.limit_ldi.Limit_delay_skew.ToString();
            }
            #endregion Delay Skew

            #region Overall Length
            // length_m stays at its earlier value when length was not measured.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bLength) > 0)
            {
                // Rounds to one decimal with halves going up in magnitude, e.g. 12.35 becomes 12.4
                // and -12.35 becomes -12.4. The value stored in the float may sit just below the
                // half, so the result can still round down.
                dlength_m = Math.Round(copper_test_result.copper_summary.length.f_overall_length, 1, MidpointRounding.AwayFromZero);
                // Formatted with the current culture, so the decimal separator follows the machine
                // settings.
                length_m = dlength_m.ToString();
            }
            #endregion Overall Length
            #region Insertion Loss
            // Insertion loss is taken from the local side only, unlike the other RF measurements,
            // which merge local and remote.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bIL) > 0)
            {
                // One limit curve is shared by all pairs. Its points are assumed to line up by
                // index with the sweep frequencies.
                float[] limitIl = copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points;
                // Every RF block in this method starts its scan at index 0, so the first sweep
                // point is always judged. Only the stop index bounds the window, and every block
                // computes it from the same inputs.
                int startIndexIl = 0;
                // The scan stops at the sweep index that matches the limit's highest frequency, so
                // points beyond what the limit covers are not judged.
                int stopIndexIL = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // Insertion loss is passed as not sorted while every other measurement passes
                // true. Keep this flag per measurement when merging blocks.
                bool sortedIl = false;
                // One slot per twisted pair. The four assignments below must match
                // TWISTED_QUAD_PAIRS.
                float[][] dataPointsIl = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];
                // Each slot holds a reference to the result's own float array, not a copy, so the
                // helpers read the measured data in place. If pair_wise has fewer than four
                // entries, this indexing throws before any insertion-loss field is written, and
                // the IL fields keep their earlier text.
                dataPointsIl[0] = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points;
                // Only local_meas_data is read for insertion loss. The IL columns therefore
                // describe the local curves alone, which is why P_IL is always built with the L-
                // prefix and never goes through a local/remote merge.
                dataPointsIl[1] = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points;
                dataPointsIl[2] = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points;
                // A pair whose f_pair_data_points is null is passed on as a null slot. The array
                // itself always has all four slots set after this line.
                dataPointsIl[3] = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points;

                // Finds the worst margin against the limit per pair within [startIndexIl,
                // stopIndexIL].
                Structure.CopperStructure.WorstMarginPerPlot worstMarginIl = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitIl, startIndexIl, stopIndexIL, sortedIl, dataPointsIl);

                // The false here marks insertion loss; every other call passes true. The pair
                // count given must equal the length of dataPointsIl.
                PDF.WorstCaseValues worstValueIl = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginIl, copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, false, psvalidity);

                // Converts the worst pair index to the PairwiseRF name, drops its first five
                // characters, and adds an "L-" prefix to mark the local side. This depends on
                // every PairwiseRF name having a five-character prefix. A shorter name makes
                // Remove throw.
                P_IL = "L-" + ((Structure.CopperStructure.PairwiseRF)worstValueIl.worst_pair).ToString().Remove(0, 5);
                // A limit at or below -120 is treated as no limit at that point, so margin and
                // limit print "-" instead of a number. The frequency is still printed.
                Margin_IL = (worstValueIl.limit > -120f) ? string.Format("{0:0.0}", worstValueIl.margin) : "-";
                // Margin and limit test the same limit value, so they are always both numbers or
                // both "-". A limit of -120.0 prints "-" in both cells. A limit of -119.96 passes
                // the test and prints as -120.0 because of the one-decimal format.
                Limit_IL = (worstValueIl.limit > -120f) ? string.Format("{0:0.0}", worstValueIl.limit) : "-";
                // Printed to two decimals in the current culture, whether or not a limit applied.
                Freq_IL = string.Format("{0:0.00}", worstValueIl.freq);
            }
            #endregion Insertion Loss

            #region Return Loss
            // Return loss is judged on the local and remote ends separately, and the worse of the
            // two is reported.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bRL) > 0)
            {
                // The return-loss limit array is shared by reference between the local scan, the
                // remote scan and both worst-value calls, so all four work on the same curve.
                float[] limitRl = copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points;
                // Starts at 0 like the insertion-loss block, so local and remote return loss are
                // scanned from the same first point.
                int startIndexRl = 0;
                // The stop index depends only on the limit's highest frequency and the sweep
                // table, not on the measured curves. It is therefore the same bound for all four
                // pairs on both ends.
                int stopIndexRL = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // Passed as true for return loss and for all crosstalk blocks below.
                bool sortedRl = true;
                //For local Side
                float[][] dataPointsRlLocal = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];
                // The local return-loss curves fill the four slots in pair_wise order. A missing
                // entry throws here, before any return-loss field changes.
                dataPointsRlLocal[0] = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points;
                dataPointsRlLocal[1] = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points;
                dataPointsRlLocal[2] = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points;
                // The local array is complete here. The remote side builds its own separate array,
                // so these local references are never overwritten by remote data.
                dataPointsRlLocal[3] = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points;

                // Local worst margin is computed with the same limit and index window as the
                // remote side below.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginRlLocal = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitRl, startIndexRl, stopIndexRL, sortedRl, dataPointsRlLocal);
                // The true flag and the TWISTED_QUAD_PAIRS count must match the four local arrays.
                PDF.WorstCaseValues worstValueLocalRl = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginRlLocal, copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, true, psvalidity);
                //For Remote Side
                float[][] dataPointsRlRemote = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];

                // Re-reads the same limit, start index and stop index as the local pass. These
                // assignments change nothing and can be dropped only if both sides keep one
                // window.
                limitRl = copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points;
                // Reset to 0 so the remote scan begins at the first sweep point, as the local scan
                // did.
                startIndexRl = 0;
                // Given the same three inputs as the local window, so both ends share one upper
                // bound and the merge compares margins taken over the same frequency range.
                stopIndexRL = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // The remote scan also uses the sorted search. Insertion loss is the only block in
                // this method that passes false.
                sortedRl = true;
                // Remote return loss comes from remote_meas_data. If the remote end is missing,
                // these arrays are whatever the structure holds.
                dataPointsRlRemote[0] = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points;
                // Slot i here and slot i in dataPointsRlLocal come from the same pair_wise
                // position, so a slot number names the same pair on both ends when the merge picks
                // the worse side.
                dataPointsRlRemote[1] = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points;
                dataPointsRlRemote[2] = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points;
                // After this line all four remote slots hold references into remote_meas_data. A
                // missing entry throws before Margin_RL, Limit_RL, Freq_RL or P_RL is written.
                dataPointsRlRemote[3] = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points;

                // The remote result goes through the same worst-margin search as the local one, so
                // the two can be compared directly.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginRlRemote = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitRl, startIndexRl, stopIndexRL, sortedRl, dataPointsRlRemote);
                // Same flag, pair count, limit and sweep table as the local call, so the two
                // WorstCaseValues differ only in which end's curves went in.
                PDF.WorstCaseValues worstValueRemoteRl = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginRlRemote, copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, true, psvalidity);
                //Getting the worst values
                PDF.WorstCaseValues worstValueRl = PostProcessingModule.CopperPostProcessing.getWorstValue_FormatPairWise(worstValueLocalRl, worstValueRemoteRl, copper_test_result.copper_summary.copper_parameters, out P_RL);

                // The merged worst value is written here. P_RL comes from the out parameter above,
                // so its local/remote label is set by getWorstValue_FormatPairWise, not by this
                // method.
                Margin_RL = (worstValueRl.limit > -120f) ? string.Format("{0:0.0}", worstValueRl.margin) : "-";
                // Limit_RL shows the limit at the merged worst point. At a limit of -120 or less
                // it prints "-" like Margin_RL, while Freq_RL below still prints a number.
                Limit_RL = (worstValueRl.limit > -120f) ? string.Format("{0:0.0}", worstValueRl.limit) : "-";
                // Frequency of the worse side, two decimals.
                Freq_RL = string.Format("{0:0.00}", worstValueRl.freq);
            }
            #endregion Return Loss

            #region NEXT
            // NEXT is measured per pair combination, not per pair. The arrays hold
            // PAIR_COMBINATIONS entries.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bNEXT) > 0)
            {
                // NEXT is judged against Limits_Next, one curve applied to every pair combination
                // on both ends.
                float[] limitNext = copper_test_result.updated_limit.Limits_Next.f_pair_data_points;
                // Scanning starts at the first sweep point, as in the pair-wise blocks above.
                int startIndexNext = 0;
                // Given the same limit-frequency and sweep inputs as the IL and RL blocks, so NEXT
                // is bounded by the same index as the pair-wise measurements.
                int stopIndexNext = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // NEXT uses the sorted search like the other crosstalk measurements.
                bool sortedNext = true;
                //For Local
                float[][] dataPointsNRLocal = new float[Structure.CommonStructure.Definition.PAIR_COMBINATIONS][];
                // The six combinations are copied one by one. The count must match
                // PAIR_COMBINATIONS or the rest of the array stays null.
                dataPointsNRLocal[0] = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points;
                // pair_combo must hold at least six entries, or this indexing throws before any
                // NEXT field changes. The field values from the previous result then stay in the
                // row.
                dataPointsNRLocal[1] = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points;
                dataPointsNRLocal[2] = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points;
                dataPointsNRLocal[3] = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points;
                dataPointsNRLocal[4] = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points;
                // Slot 5 is the last of the six local combinations. The remote array below fills
                // the same six slots.
                dataPointsNRLocal[5] = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points;

                // The method name says pair-wise, but it is fed the pair-combination arrays. The
                // array length it receives sets how many curves are scanned.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginNRLocal = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitNext, startIndexNext, stopIndexNext, sortedNext, dataPointsNRLocal);
                // The local call passes PAIR_COMBINATIONS as the count, matching the six arrays.
                PDF.WorstCaseValues worstValueLocalNext = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginNRLocal, copper_test_result.updated_limit.Limits_Next.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.PAIR_COMBINATIONS, true, psvalidity);
                //For Remote
                float[][] dataPointsNRRemote = new float[Structure.CommonStructure.Definition.PAIR_COMBINATIONS][];

                // Same limit and window as the local pass; the remote pass repeats them.
                limitNext = copper_test_result.updated_limit.Limits_Next.f_pair_data_points;
                // Reset to 0 so the remote NEXT scan starts where the local one did.
                startIndexNext = 0;
                // Same three inputs as the local window, giving one shared upper bound for both
                // ends.
                stopIndexNext = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                sortedNext = true;
                // The remote combinations fill the same six slots in the same order, so index i
                // means the same combination on both sides.
                dataPointsNRRemote[0] = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points;
                // A missing remote entry throws here. By then the local worst value has been
                // computed but no NEXT field has been written, so all four NEXT fields keep their
                // previous text.
                dataPointsNRRemote[1] = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points;
                dataPointsNRRemote[2] = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points;
                dataPointsNRRemote[3] = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points;
                dataPointsNRRemote[4] = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points;
                // The sixth remote combination completes the array, matching the local one slot
                // for slot.
                dataPointsNRRemote[5] = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points;

                // Worst margin per combination on the remote end.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginNRRemote = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitNext, startIndexNext, stopIndexNext, sortedNext, dataPointsNRRemote);
                // This remote call passes PAIR_COMBINATIONS as the count, like the local call, for
                // the same six arrays.
                PDF.WorstCaseValues worstValueRemoteNext = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginNRRemote, copper_test_result.updated_limit.Limits_Next.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.PAIR_COMBINATIONS, true, psvalidity);


                //Getting the worst values
                PDF.WorstCaseValues worstValueNext = PostProcessingModule.CopperPostProcessing.getWorstValue_FormatPairCombo(worstValueLocalNext, worstValueRemoteNext, copper_test_result.copper_summary.copper_parameters, out P_NEXT);

                // The merge goes through the pair-combination formatter, which also sets P_NEXT. A
                // limit at or below -120 prints "-".
                Margin_NEXT = (worstValueNext.limit > -120f) ? string.Format("{0:0.0}", worstValueNext.margin) : "-";
                // Uses the same -120 test as Margin_NEXT, so the two cells are either both numbers
                // or both "-".
                Limit_NEXT = (worstValueNext.limit > -120f) ? string.Format("{0:0.0}", worstValueNext.limit) : "-";
                // Printed even when margin and limit are "-". For example, a frequency of 250
                // prints as 250.00, with the decimal mark of the current culture.
                Freq_NEXT = string.Format("{0:0.00}", worstValueNext.freq);
            }
            #endregion NEXT
            #region ACR-N
            // ACR-N follows the same local/remote, pair-combination flow as NEXT, using the AcrN
            // limit.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bACRN) > 0)
            {
                // One AcrN limit curve serves every combination on both ends.
                float[] limitACRN = copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points;
                // Index 0 and the stop index below match the other RF blocks, so ACR-N covers the
                // same frequency range as NEXT.
                int startIndexACRN = 0;
                // ACR-N's window uses the same limit-frequency and sweep inputs as NEXT. No
                // ACR-N-specific bound is computed.
                int stopIndexACRN = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // Sorted search, as for NEXT.
                bool sortedACRN = true;
                //For Local
                float[][] dataPointsACRNLocal = new float[Structure.CommonStructure.Definition.PAIR_COMBINATIONS][];
                // Six combination curves for the local end, in the same order as the remote ones
                // below.
                dataPointsACRNLocal[0] = copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points;
                // The remaining local ACR-N combinations, each a reference into
                // local_meas_data.ACRN.pair_combo. Fewer than six entries makes this indexing
                // throw.
                dataPointsACRNLocal[1] = copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points;
                dataPointsACRNLocal[2] = copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points;
                dataPointsACRNLocal[3] = copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points;
                dataPointsACRNLocal[4] = copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points;
                dataPointsACRNLocal[5] = copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points;

                // Local worst margin for ACR-N.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginACRNLocal = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitACRN, startIndexACRN, stopIndexACRN, sortedACRN, dataPointsACRNLocal);
                // Both ACR-N calls pass PAIR_COMBINATIONS, so local and remote are scanned the
                // same way.
                PDF.WorstCaseValues worstValueLocalACRN = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginACRNLocal, copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.PAIR_COMBINATIONS, true, psvalidity);
                //For Remote
                float[][] dataPointsACRNRemote = new float[Structure.CommonStructure.Definition.PAIR_COMBINATIONS][];

                // Repeats the local limit and window, which is required for the comparison to be
                // like for like.
                limitACRN = copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points;
                // The remote ACR-N pass also restarts at index 0.
                startIndexACRN = 0;
                // Same inputs, so the same upper bound as the local ACR-N pass.
                stopIndexACRN = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // The sorted flag stays true for the remote pass.
                sortedACRN = true;
                // Remote ACR-N combinations in matching order.
                dataPointsACRNRemote[0] = copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points;
                // A missing remote ACRN entry throws before Margin_ACRN, Limit_ACRN, Freq_ACRN or
                // P_ACRN is written, so those fields keep their earlier text.
                dataPointsACRNRemote[1] = copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points;
                dataPointsACRNRemote[2] = copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points;
                dataPointsACRNRemote[3] = copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points;
                dataPointsACRNRemote[4] = copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points;
                // Slot 5 completes the six remote combinations in local order.
                dataPointsACRNRemote[5] = copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points;

                // Remote worst margin for ACR-N.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginACRNRemote = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitACRN, startIndexACRN, stopIndexACRN, sortedACRN, dataPointsACRNRemote);
                // Count matches the six remote arrays.
                PDF.WorstCaseValues worstValueRemoteACRN = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginACRNRemote, copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.PAIR_COMBINATIONS, true, psvalidity);


                //Getting the worst values
                PDF.WorstCaseValues worstValueACRN = PostProcessingModule.CopperPostProcessing.getWorstValue_FormatPairCombo(worstValueLocalACRN, worstValueRemoteACRN, copper_test_result.copper_summary.copper_parameters, out P_ACRN);

                // P_ACRN is set by the pair-combination merge. The same -120 rule turns an absent
                // limit into "-".
                Margin_ACRN = (worstValueACRN.limit > -120f) ? string.Format("{0:0.0}", worstValueACRN.margin) : "-";
                // The limit column for ACR-N. It shows "-" when the merged limit is -120 or less,
                // at the same time as Margin_ACRN.
                Limit_ACRN = (worstValueACRN.limit > -120f) ? string.Format("{0:0.0}", worstValueACRN.limit) : "-";
                // Two-decimal frequency of the merged worst point.
                Freq_ACRN = string.Format("{0:0.00}", worstValueACRN.freq);
            }
            #endregion ACR-N

            #region ACR-F
            // ACR-F uses ALIEN_PAIR_COMBINATIONS slots and the pair_combo_acrf arrays, twelve
            // entries per end.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bACRF) > 0)
            {
                // The Acrf limit is shared by all twelve combinations.
                float[] limitACRF = copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points;
                // ACR-F also scans from the first sweep point.
                int startIndexACRF = 0;
                // Same bound as every other RF block, even though ACR-F scans twelve curves
                // instead of four or six.
                int stopIndexACRF = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // Sorted search.
                bool sortedACRF = true;
                //For Local
                float[][] dataPointsACRFLocal = new float[Structure.CommonStructure.Definition.ALIEN_PAIR_COMBINATIONS][];
                // The twelve local ACR-F curves are copied by index 0 to 11. Their count must
                // match ALIEN_PAIR_COMBINATIONS.
                dataPointsACRFLocal[0] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points;
                // Indices run up to 11, so both dataPointsACRFLocal and pair_combo_acrf need at
                // least twelve entries, or one of these assignments throws.
                dataPointsACRFLocal[1] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points;
                dataPointsACRFLocal[2] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points;
                dataPointsACRFLocal[3] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points;
                dataPointsACRFLocal[4] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points;
                dataPointsACRFLocal[5] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points;
                // Slots 6 to 11 exist only in the ACR-F block. The NEXT and ACR-N blocks stop at
                // slot 5.
                dataPointsACRFLocal[6] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points;
                dataPointsACRFLocal[7] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points;
                dataPointsACRFLocal[8] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points;
                dataPointsACRFLocal[9] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points;
                dataPointsACRFLocal[10] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points;
                // The twelfth local ACR-F curve. No ACR-F field has been touched yet, so a failure
                // anywhere above leaves the previous ACR-F text in place.
                dataPointsACRFLocal[11] = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points;

                // Local worst margin over the twelve curves.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginACRFLocal = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitACRF, startIndexACRF, stopIndexACRF, sortedACRF, dataPointsACRFLocal);
                // The count passed is ALIEN_PAIR_COMBINATIONS, matching the array length.
                PDF.WorstCaseValues worstValueLocalACRF = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginACRFLocal, copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.ALIEN_PAIR_COMBINATIONS, true, psvalidity);
                //For Remote
                float[][] dataPointsACRFRemote = new float[Structure.CommonStructure.Definition.ALIEN_PAIR_COMBINATIONS][];

                // Same limit and window for the remote pass.
                limitACRF = copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points;
                // The remote ACR-F pass restarts at 0.
                startIndexACRF = 0;
                // Same three inputs, so the same bound as the local ACR-F pass.
                stopIndexACRF = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // The remote ACR-F pass is sorted as well.
                sortedACRF = true;
                // Remote curves in the same twelve-slot order as the local ones.
                dataPointsACRFRemote[0] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points;
                // The remote curves come from remote_meas_data.ACRF.pair_combo_acrf in the same
                // slot order, so slot i names the same combination on both ends.
                dataPointsACRFRemote[1] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points;
                dataPointsACRFRemote[2] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points;
                dataPointsACRFRemote[3] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points;
                dataPointsACRFRemote[4] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points;
                dataPointsACRFRemote[5] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points;
                // Slots 6 to 11 of the remote side mirror the local slots 6 to 11.
                dataPointsACRFRemote[6] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points;
                dataPointsACRFRemote[7] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points;
                dataPointsACRFRemote[8] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points;
                dataPointsACRFRemote[9] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points;
                dataPointsACRFRemote[10] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points;
                // The last remote slot. After it, both twelve-slot arrays are ready for the scans.
                dataPointsACRFRemote[11] = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points;

                // Remote worst margin over twelve curves.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginACRFRemote = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitACRF, startIndexACRF, stopIndexACRF, sortedACRF, dataPointsACRFRemote);
                // The remote count also uses ALIEN_PAIR_COMBINATIONS.
                PDF.WorstCaseValues worstValueRemoteACRF = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginACRFRemote, copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.ALIEN_PAIR_COMBINATIONS, true, psvalidity);


                //Getting the worst values
                PDF.WorstCaseValues worstValueACRF = PostProcessingModule.CopperPostProcessing.getWorstValue_FormatPairComboACRF(worstValueLocalACRF, worstValueRemoteACRF, copper_test_result.copper_summary.copper_parameters, out P_ACRF);

                // The ACR-F merge has its own formatter, which sets P_ACRF. This is separate from
                // the pair-combo formatter because ACR-F has twelve slots instead of six.
                Margin_ACRF = (worstValueACRF.limit > -120f) ? string.Format("{0:0.0}", worstValueACRF.margin) : "-";
                // "-" under the same -120 rule as Margin_ACRF. Freq_ACRF below is printed either
                // way.
                Limit_ACRF = (worstValueACRF.limit > -120f) ? string.Format("{0:0.0}", worstValueACRF.limit) : "-";
                // Merged ACR-F frequency, two decimals.
                Freq_ACRF = string.Format("{0:0.00}", worstValueACRF.freq);
            }
            #endregion ACRF

            #region PSNEXT
            // Power-sum NEXT is one value per pair, so it uses four pair-wise slots and the
            // pair-wise merge.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bPSNEXT) > 0)
            {
                // The local names are reused from the NEXT block. They are scoped per block, but
                // the limit here is the PsNext limit.
                float[] limitNext = copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points;
                // The variable names match the NEXT block, but each if block has its own scope, so
                // nothing carries over. This block reads only the PsNext limit.
                int startIndexNext = 0;
                // Same bound as the other RF blocks.
                int stopIndexNext = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // Sorted search.
                bool sortedNext = true;
                //For Local
                float[][] dataPointsNRLocal = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];
                // Four local PS-NEXT pair curves.
                dataPointsNRLocal[0] = copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points;
                // Power-sum NEXT is one curve per pair, so only four slots are used here, against
                // six for plain NEXT.
                dataPointsNRLocal[1] = copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points;
                dataPointsNRLocal[2] = copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points;
                // The fourth local PS-NEXT curve completes the array. A missing pair_wise entry
                // throws before the PS-NEXT fields change.
                dataPointsNRLocal[3] = copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points;


                // Local worst margin for PS-NEXT.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginNRLocal = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitNext, startIndexNext, stopIndexNext, sortedNext, dataPointsNRLocal);
                // Passes psvalidity like every other call. It is most likely to matter here and in
                // the other power-sum blocks.
                PDF.WorstCaseValues worstValueLocalNext = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginNRLocal, copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, true, psvalidity);
                //For Remote
                float[][] dataPointsNRRemote = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];

                // Same limit and window again for the remote pass.
                limitNext = copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points;
                // The remote PS-NEXT scan restarts at 0.
                startIndexNext = 0;
                // Same inputs as the local PS-NEXT window.
                stopIndexNext = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // The remote PS-NEXT pass is sorted too.
                sortedNext = true;
                // Four remote PS-NEXT curves.
                dataPointsNRRemote[0] = copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points;
                // Remote PS-NEXT curves, with slot i matching local slot i.
                dataPointsNRRemote[1] = copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points;
                dataPointsNRRemote[2] = copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points;
                // With this slot filled, the remote array is complete for the worst-margin search.
                dataPointsNRRemote[3] = copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points;


                // Remote worst margin for PS-NEXT.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginNRRemote = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitNext, startIndexNext, stopIndexNext, sortedNext, dataPointsNRRemote);
                // Count TWISTED_QUAD_PAIRS matches the four arrays.
                PDF.WorstCaseValues worstValueRemoteNext = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginNRRemote, copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, true, psvalidity);


                //Getting the worst values
                PDF.WorstCaseValues worstValueNext = PostProcessingModule.CopperPostProcessing.getWorstValue_FormatPairWise(worstValueLocalNext, worstValueRemoteNext, copper_test_result.copper_summary.copper_parameters, out P_PSNEXT);

                // The pair-wise merge sets P_PSNEXT. A limit at or below -120 gives "-".
                Margin_PSNEXT = (worstValueNext.limit > -120f) ? string.Format("{0:0.0}", worstValueNext.margin) : "-";
                // Limit_PSNEXT and Margin_PSNEXT share the -120 test, so they turn into "-"
                // together.
                Limit_PSNEXT = (worstValueNext.limit > -120f) ? string.Format("{0:0.0}", worstValueNext.limit) : "-";
                // Two-decimal frequency.
                Freq_PSNEXT = string.Format("{0:0.00}", worstValueNext.freq);

            }
            #endregion PS-NEXT
            #region PS-ACR-N
            // PS-ACR-N follows the same four-pair local/remote flow with the PsAcrN limit.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bPSACRN) > 0)
            {
                // PsAcrN limit curve for all pairs.
                float[] limitACRN = copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points;
                // PS-ACR-N scans from index 0 like every other block.
                int startIndexACRN = 0;
                // Same limit-frequency and sweep inputs as the other RF blocks.
                int stopIndexACRN = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // Sorted search.
                bool sortedACRN = true;
                //For Local
                float[][] dataPointsACRNLocal = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];
                // Local PS-ACR-N pair curves.
                dataPointsACRNLocal[0] = copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points;
                // The remaining local PS-ACR-N pair curves, all four taken from PSACRN.pair_wise.
                dataPointsACRNLocal[1] = copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points;
                dataPointsACRNLocal[2] = copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points;
                dataPointsACRNLocal[3] = copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points;


                // Local worst margin.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginACRNLocal = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitACRN, startIndexACRN, stopIndexACRN, sortedACRN, dataPointsACRNLocal);
                // Four-pair count, matching the arrays.
                PDF.WorstCaseValues worstValueLocalACRN = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginACRNLocal, copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, true, psvalidity);
                //For Remote
                float[][] dataPointsACRNRemote = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];

                // Same limit and window for remote.
                limitACRN = copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points;
                // The remote PS-ACR-N scan restarts at 0.
                startIndexACRN = 0;
                // Same bound as the local PS-ACR-N pass.
                stopIndexACRN = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // The remote PS-ACR-N pass is sorted too.
                sortedACRN = true;
                // Remote PS-ACR-N pair curves.
                dataPointsACRNRemote[0] = copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points;
                // Remote PS-ACR-N curves in local slot order. A missing entry throws before any
                // PS-ACR-N field is written.
                dataPointsACRNRemote[1] = copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points;
                dataPointsACRNRemote[2] = copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points;
                dataPointsACRNRemote[3] = copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points;


                // Remote worst margin.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginACRNRemote = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitACRN, startIndexACRN, stopIndexACRN, sortedACRN, dataPointsACRNRemote);
                // Four-pair count.
                PDF.WorstCaseValues worstValueRemoteACRN = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginACRNRemote, copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, true, psvalidity);


                //Getting the worst values
                PDF.WorstCaseValues worstValueACRN = PostProcessingModule.CopperPostProcessing.getWorstValue_FormatPairWise(worstValueLocalACRN, worstValueRemoteACRN, copper_test_result.copper_summary.copper_parameters, out P_PSACRN);

                // The pair-wise merge sets P_PSACRN.
                Margin_PSACRN = (worstValueACRN.limit > -120f) ? string.Format("{0:0.0}", worstValueACRN.margin) : "-";
                // The limit cell for PS-ACR-N. It shows "-" together with Margin_PSACRN when the
                // merged limit is -120 or less.
                Limit_PSACRN = (worstValueACRN.limit > -120f) ? string.Format("{0:0.0}", worstValueACRN.limit) : "-";
                // Two-decimal frequency.
                Freq_PSACRN = string.Format("{0:0.00}", worstValueACRN.freq);
            }
            #endregion PS-ACR-N
            #region PS-ACR-F
            // PS-ACR-F uses four pair-wise slots, unlike ACR-F with its twelve combinations.
            if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bPSACRF) > 0)
            {
                // PsAcrf limit for all pairs.
                float[] limitACRF = copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points;
                // PS-ACR-F also starts its scan at index 0.
                int startIndexACRF = 0;
                // Same bound as the other RF blocks.
                int stopIndexACRF = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // Sorted search.
                bool sortedAcrf = true;
                //For Local
                float[][] dataPointsACRFLocal = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];
                // Local PS-ACR-F curves.
                dataPointsACRFLocal[0] = copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points;
                // The remaining local PS-ACR-F pair curves. This block uses four slots, where
                // ACR-F above uses twelve.
                dataPointsACRFLocal[1] = copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points;
                dataPointsACRFLocal[2] = copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points;
                dataPointsACRFLocal[3] = copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points;


                // Local worst margin.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginACRFLocal = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitACRF, startIndexACRF, stopIndexACRF, sortedAcrf, dataPointsACRFLocal);
                // Four-pair count.
                PDF.WorstCaseValues worstValueLocalACRF = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginACRFLocal, copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, true, psvalidity);
                //For Remote
                float[][] dataPointsACRFRemote = new float[Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS][];

                // Same limit and window for remote.
                limitACRF = copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points;
                // The remote PS-ACR-F scan restarts at 0.
                startIndexACRF = 0;
                // Same three inputs as the local PS-ACR-F window.
                stopIndexACRF = PostProcessingModule.CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // The remote PS-ACR-F pass is sorted too.
                sortedAcrf = true;
                // Remote PS-ACR-F curves.
                dataPointsACRFRemote[0] = copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points;
                // Remote PS-ACR-F curves, with slot i matching local slot i. A missing entry
                // throws before any PS-ACR-F field changes.
                dataPointsACRFRemote[1] = copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points;
                dataPointsACRFRemote[2] = copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points;
                dataPointsACRFRemote[3] = copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points;


                // Remote worst margin.
                Structure.CopperStructure.WorstMarginPerPlot worstMarginACRFRemote = PostProcessingModule.CopperPostProcessing.calculateWorstValueForPairWise(limitACRF, startIndexACRF, stopIndexACRF, sortedAcrf, dataPointsACRFRemote);
                // Four-pair count.
                PDF.WorstCaseValues worstValueRemoteACRF = PostProcessingModule.CopperPostProcessing.getWorstValueForPairWise(worstMarginACRFRemote, copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, Structure.CommonStructure.Definition.TWISTED_QUAD_PAIRS, true, psvalidity);


                //Getting the worst values
                PDF.WorstCaseValues worstValueACRF = PostProcessingModule.CopperPostProcessing.getWorstValue_FormatPairWise(worstValueLocalACRF, worstValueRemoteACRF, copper_test_result.copper_summary.copper_parameters, out P_PSACRF);

                // The pair-wise merge sets P_PSACRF.
                Margin_PSACRF = (worstValueACRF.limit > -120f) ? string.Format("{0:0.0}", worstValueACRF.margin) : "-";
                // The last limit cell of the RF groups. Like the others, it prints "-" together
                // with its margin when the merged limit is -120 or less.
                Limit_PSACRF = (worstValueACRF.limit > -120f) ? string.Format("{0:0.0}", worstValueACRF.limit) : "-";
                // Two-decimal frequency.
                Freq_PSACRF = string.Format("{0:0.00}", worstValueACRF.freq);
            }
            #endregion ACRF
            #endregion Post Processing


            // Remote identity fields are refreshed only when the test is not the exact length,
            // delay and skew set and has no continuity bit. Otherwise the values from an earlier
            // test stay in the remote columns.
            if (copper_test_result.copper_summary.copper_parameters != (Structure.CopperStructure.CopperTestParameter.bLength | Structure.CopperStructure.CopperTestParameter.bDealy |
                                                                     Structure.CopperStructure.CopperTestParameter.bDelayskew) &&
                (copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bContinuity) == 0)
            {
                // Remote calibration due date, written as text into the row.
                RemoteCalDate = copper_test_result.autotest_info_common.remoteCalibDueDate;
                // Remotesn fills the fourth cell of every layout. If remotesn is null, the + "" in
                // the row turns it into an empty cell instead of throwing.
                Remotesn = copper_test_result.autotest_info_common.remotesn;
                // RemotePno fills the sixth cell of every layout, next to the local probe serial
                // number.
                RemotePno = copper_test_result.autotest_info_common.remoteprobesn;
            }

            // The six pair-to-pair results default to PASS. They only matter in layout 2 with
            // pair-to-pair unbalance, where they are overwritten below.
            Structure.CommonStructure.ResultType AbigB = Structure.CommonStructure.ResultType.PASS;
            // Going by the assignments below, A, B, C and D stand for pairs 12, 36, 45 and 78, so
            // AbigC is the 12–45 result.
            Structure.CommonStructure.ResultType AbigC = Structure.CommonStructure.ResultType.PASS;
            // AbigD is pair 12 against pair 78.
            Structure.CommonStructure.ResultType AbigD = Structure.CommonStructure.ResultType.PASS;
            // BbigC is pair 36 against pair 45.
            Structure.CommonStructure.ResultType BbigC = Structure.CommonStructure.ResultType.PASS;
            // BbigD is pair 36 against pair 78.
            Structure.CommonStructure.ResultType BbigD = Structure.CommonStructure.ResultType.PASS;
            // CbigD is pair 45 against pair 78. All six of these locals are read only by the wide
            // row with pair-to-pair unbalance. In that row each one prints as its enum member's
            // name, for example PASS.
            Structure.CommonStructure.ResultType CbigD = Structure.CommonStructure.ResultType.PASS;

            // The layout choice is read from the user settings each time a row is written.
            eXport.Properties.Settings exportSettings = eXport.Properties.Settings.Default;
            // Layout 2 is the wide form. Copper-only exports get per-pair delay, resistance and
            // unbalance columns; other formats get the short column set.
            if (exportSettings.csvLayout == 2)
            {
                // Only copper-only exports (all or selected) get the wide row. Any other format
                // under layout 2 falls to the short row below.
                if (format == ExportOptionSumCsv.ExportOptions.ALLCOPPER || format == ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER)
                {
                    // The stored NVP is in tenths, e.g. 695 gives "69.5". The result is formatted
                    // in the current culture.
                    string NVP = (copper_test_result.autotest_info_copper.cableNVP / 10.0).ToString("0.0");
                    #region Unblanaced Pair Calculations
                    // Each pair's unbalance result combines the absolute result and the ratio
                    // result through GetOverallResultType_OR.
                    Structure.CommonStructure.ResultType unBalPair12 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_12, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_12);
                    // Each unBal value, followed by the raw unbalance and ratio values of its
                    // pair, forms a three-cell group in the wide row. The row without pair-to-pair
                    // unbalance prints "-" for these groups.
                    Structure.CommonStructure.ResultType unBalPair36 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_36, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_36);
                    // Same combination for pair 45.
                    Structure.CommonStructure.ResultType unBalPair45 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_45);
                    // Same combination for pair 78, the last of the four per-pair groups.
                    Structure.CommonStructure.ResultType unBalPair78 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_78);


                    #endregion Unblanaced Pair Calculations

                    #region Unbalanced Pair to Pairs Calculations
                    // With pair-to-pair unbalance, the six pair-combination results and values are
                    // written. Without it, the same 30 columns are filled with "-" so the column
                    // count stays the same.
                    if ((copper_test_result.copper_summary.copper_parameters & Structure.CopperStructure.CopperTestParameter.bP2PUnBalanced) > 0)
                    {
                        // Combines the pair 12–36 unbalance and ratio results.
                        AbigB = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_36, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_36);
                        // AbigC combines the 12–45 unbalance result with the 12–45 ratio result.
                        AbigC = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_45);
                        // AbigD combines the 12–78 unbalance and ratio results.
                        AbigD = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_78);

                        // Combinations starting with pair 36.
                        BbigC = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_45);
                        // BbigD combines the 36–78 unbalance and ratio results.
                        BbigD = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_78);

                        // The last combination, 45–78.
                        CbigD = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair45_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair45_78);



                        // Column order here must match the layout-2 header. Cable label appears
                        // twice, in the first and ninth columns. Each pair's delay limit repeats
                        // the single Limit_delay.
                        string[][] rows = new string[][] {
                                            new string[] {
                                                            copper_test_result.autotest_info_common.cablelabel + "",       
                                                            copper_test_result.autotest_info_common.sitename + "", 
                                                            copper_test_result.autotest_info_common.localsn + "", 
                                                            Remotesn  + "", 
                                                            copper_test_result.autotest_info_common.localprobesn + "",
                                                            RemotePno  + "",
                                                            copper_test_result.autotest_info_common.localCalibDueDate + "",
                                                            RemoteCalDate + "",
                                                            copper_test_result.autotest_info_common.cablelabel + "",
                                                            copper_test_result.autotest_info_common.cablename+" / " + copper_test_result.autotest_info_common.cableType + "",
                                                            NVP + "",
                                                            Limitname + "", 
                                                            copper_test_result.copper_summary.overall_result + "", 
                                                            length_m + "",
                                                            copper_test_result.autotest_info_common.localtester + "",
                                                            copper_test_result.autotest_info_common.operator_name + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12 + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12 + "", 
                                                            copper_test_result.limit_ldi.Limit_delay + "", 

                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36 + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36 + "", 
                                                            copper_test_result.limit_ldi.Limit_delay + "", 

                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45 + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45 + "", 
                                                            copper_test_result.limit_ldi.Limit_delay + "", 

                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78 + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78 + "", 
                                                            copper_test_result.limit_ldi.Limit_delay + "", 

                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew + "", 
                                                            copper_test_result.limit_ldi.Limit_delay_skew + "",

                                                            P_IL + "",
                                                            Margin_IL + "",
                                                            Limit_IL + "",
                                                            Freq_IL + "",
                                                            P_RL + "",
                                                            Margin_RL + "",
                                                            Limit_RL + "",
                                                            Freq_RL + "",
                                                            P_NEXT + "",
                                                            Margin_NEXT + "",
                                                            Limit_NEXT + "",
                                                            Freq_NEXT + "",
                                                            P_ACRN + "",
                                                            Margin_ACRN + "",
                                                            Limit_ACRN + "",
                                                            Freq_ACRN + "",
                                                            P_ACRF + "",
                                                            Margin_ACRF + "",
                                                            Limit_ACRF + "",
                                                            Freq_ACRF + "",
                                                            P_PSNEXT + "",
                                                            Margin_PSNEXT + "",
                                                            Limit_PSNEXT + "",
                                                            Freq_PSNEXT + "",
                                                            P_PSACRN + "",
                                                            Margin_PSACRN + "",
                                                            Limit_PSACRN + "",
                                                            Freq_PSACRN + "",
                                                            P_PSACRF + "",
                                                            Margin_PSACRF + "",
                                                            Limit_PSACRF + "",
                                                            Freq_PSACRF + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78 + "",
                                                            unBalPair12 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_12 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_12 + "",
                                                            unBalPair36 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_36 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_36 + "",
                                                            unBalPair45 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_45 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_45 + "",
                                                            unBalPair78 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_78 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_78 + "",
                                                            AbigB + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_36 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_36 + "",
                                                            AbigC + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_45 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_45 + "",
                                                            AbigD + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_78 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_78 + "",
                                                            BbigC + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_45 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_45 + "",
                                                            BbigD + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_78 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_78 + "",
                                                            CbigD + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair45_78 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair45_78 + ""
                                            }
                        };
                        // The array holds one row, so one line is appended.
                        foreach (string[] line in rows)
                        {
                            // string.Join puts a tab between the 100 cells, and AppendLine ends
                            // the row with Environment.NewLine, so each call adds exactly one line
                            // to sb. Numbers formatted in the current culture may carry a comma as
                            // the decimal mark. With a tab separator, that does not shift any
                            // column.
                            sb.AppendLine(string.Join(separator, line));
                        }
                    }
                    else
                    {
                        // Same leading columns as the branch above. The 30 "-" cells stand in for
                        // the four pair-unbalance groups and the six pair-to-pair groups, three
                        // cells each.
                        string[][] rows = new string[][] {
                                            new string[] {
                                                            copper_test_result.autotest_info_common.cablelabel + "",       
                                                            copper_test_result.autotest_info_common.sitename + "", 
                                                            copper_test_result.autotest_info_common.localsn + "", 
                                                            Remotesn  + "", 
                                                            copper_test_result.autotest_info_common.localprobesn + "",
                                                            RemotePno  + "",
                                                            copper_test_result.autotest_info_common.localCalibDueDate + "",
                                                            RemoteCalDate + "",
                                                            copper_test_result.autotest_info_common.cablelabel + "",
                                                            copper_test_result.autotest_info_common.cablename+" / " + copper_test_result.autotest_info_common.cableType + "",
                                                            NVP + "",
                                                            Limitname + "", 
                                                            copper_test_result.copper_summary.overall_result + "", 
                                                            length_m + "",
                                                            copper_test_result.autotest_info_common.localtester + "",
                                                            copper_test_result.autotest_info_common.operator_name + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12 + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12 + "", 
                                                            copper_test_result.limit_ldi.Limit_delay + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36 + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36 + "", 
                                                            copper_test_result.limit_ldi.Limit_delay + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45 + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45 + "", 
                                                            copper_test_result.limit_ldi.Limit_delay + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78 + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78 + "", 
                                                            copper_test_result.limit_ldi.Limit_delay + "", 
                                                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew + "", 
                                                            copper_test_result.limit_ldi.Limit_delay_skew + "",
                                                            P_IL + "",
                                                            Margin_IL + "",
                                                            Limit_IL + "",
                                                            Freq_IL + "",
                                                            P_RL + "",
                                                            Margin_RL + "",
                                                            Limit_RL + "",
                                                            Freq_RL + "",
                                                            P_NEXT + "",
                                                            Margin_NEXT + "",
                                                            Limit_NEXT + "",
                                                            Freq_NEXT + "",
                                                            P_ACRN + "",
                                                            Margin_ACRN + "",
                                                            Limit_ACRN + "",
                                                            Freq_ACRN + "",
                                                            P_ACRF + "",
                                                            Margin_ACRF + "",
                                                            Limit_ACRF + "",
                                                            Freq_ACRF + "",
                                                            P_PSNEXT + "",
                                                            Margin_PSNEXT + "",
                                                            Limit_PSNEXT + "",
                                                            Freq_PSNEXT + "",
                                                            P_PSACRN + "",
                                                            Margin_PSACRN + "",
                                                            Limit_PSACRN + "",
                                                            Freq_PSACRN + "",
                                                            P_PSACRF + "",
                                                            Margin_PSACRF + "",
                                                            Limit_PSACRF + "",
                                                            Freq_PSACRF + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78 + "",
                                                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78 + "",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-",
                                                            "-"

                                            }
                        };
                        // One line appended.
                        foreach (string[] line in rows)
                        {
                            // Writes the 100-cell row: the 70 measured cells and the 30 "-" cells.
                            // A file that mixes tests with and without pair-to-pair unbalance
                            // therefore keeps its columns aligned.
                            sb.AppendLine(string.Join(separator, line));
                        }
                    }
                    #endregion
                }
                else
                {
                    // Short layout: no NVP, tester or per-pair columns. Delay is the single worst
                    // pair plus its limit. This writes to the class field output instead of a
                    // local.
                    output = new string[][] {
                                                new string[] {
                                                                copper_test_result.autotest_info_common.cablelabel + "",       
                                                                copper_test_result.autotest_info_common.sitename + "", 
                                                                copper_test_result.autotest_info_common.localsn + "", 
                                                                Remotesn  + "", 
                                                                copper_test_result.autotest_info_common.localprobesn + "",
                                                                RemotePno  + "",
                                                                copper_test_result.autotest_info_common.localCalibDueDate + "",
                                                                RemoteCalDate + "",
                                                                copper_test_result.autotest_info_common.cablelabel + "",
                                                                copper_test_result.autotest_info_common.cablename+" / " + copper_test_result.autotest_info_common.cableType + "",
                                                                Limitname + "",
                                                                copper_test_result.copper_summary.overall_result + "", 
                                                                length_m + "",
                                                                copper_test_result.autotest_info_common.operator_name + "",
                                                                prog_delay + "",
                                                                prog_delay_limit + "",
                                                                copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew + "", 
                                                                copper_test_result.limit_ldi.Limit_delay_skew + "",
                                                                P_IL + "",
                                                                Margin_IL + "",
                                                                Limit_IL + "",
                                                                Freq_IL + "",
                                                                P_RL + "",
                                                                Margin_RL + "",
                                                                Limit_RL + "",
                                                                Freq_RL + "",
                                                                P_NEXT + "",
                                                                Margin_NEXT + "",
                                                                Limit_NEXT + "",
                                                                Freq_NEXT + "",
                                                                P_ACRN + "",
                                                                Margin_ACRN + "",
                                                                Limit_ACRN + "",
                                                                Freq_ACRN + "",
                                                                P_ACRF + "",
                                                                Margin_ACRF + "",
                                                                Limit_ACRF + "",
                                                                Freq_ACRF + "",
                                                                P_PSNEXT + "",
                                                                Margin_PSNEXT + "",
                                                                Limit_PSNEXT + "",
                                                                Freq_PSNEXT + "",
                                                                P_PSACRN + "",
                                                                Margin_PSACRN + "",
                                                                Limit_PSACRN + "",
                                                                Freq_PSACRN + "",
                                                                P_PSACRF + "",
                                                                Margin_PSACRF + "",
                                                                Limit_PSACRF + "",
                                                                Freq_PSACRF + ""
                                                 }
                    };
                    // Writes the single short row.
                    foreach (string[] line in output)
                    {
                        // Writes the 50-cell short row. output is a class field, so it still holds
                        // this row after the method returns.
                        sb.AppendLine(string.Join(separator, line));
                    }
                }
            }
            else
            {

                // Same short column set as the non-copper branch of layout 2. Any change to these
                // columns must be mirrored there.
                output = new string[][] {
                                                new string[] {
                                                                copper_test_result.autotest_info_common.cablelabel + "",       
                                                                copper_test_result.autotest_info_common.sitename + "", 
                                                                copper_test_result.autotest_info_common.localsn + "", 
                                                                Remotesn  + "", 
                                                                copper_test_result.autotest_info_common.localprobesn + "",
                                                                RemotePno  + "",
                                                                copper_test_result.autotest_info_common.localCalibDueDate + "",
                                                                RemoteCalDate + "",
                                                                copper_test_result.autotest_info_common.cablelabel + "",
                                                                copper_test_result.autotest_info_common.cablename+" / " + copper_test_result.autotest_info_common.cableType + "",
                                                                Limitname + "",
                                                                copper_test_result.copper_summary.overall_result + "", 
                                                                length_m + "",
                                                                copper_test_result.autotest_info_common.operator_name + "",
                                                                prog_delay + "",
                                                                prog_delay_limit + "",
                                                                copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew + "", 
                                                                copper_test_result.limit_ldi.Limit_delay_skew + "",
                                                                P_IL + "",
                                                                Margin_IL + "",
                                                                Limit_IL + "",
                                                                Freq_IL + "",
                                                                P_RL + "",
                                                                Margin_RL + "",
                                                                Limit_RL + "",
                                                                Freq_RL + "",
                                                                P_NEXT + "",
                                                                Margin_NEXT + "",
                                                                Limit_NEXT + "",
                                                                Freq_NEXT + "",
                                                                P_ACRN + "",
                                                                Margin_ACRN + "",
                                                                Limit_ACRN + "",
                                                                Freq_ACRN + "",
                                                                P_ACRF + "",
                                                                Margin_ACRF + "",
                                                                Limit_ACRF + "",
                                                                Freq_ACRF + "",
                                                                P_PSNEXT + "",
                                                                Margin_PSNEXT + "",
                                                                Limit_PSNEXT + "",
                                                                Freq_PSNEXT + "",
                                                                P_PSACRN + "",
                                                                Margin_PSACRN + "",
                                                                Limit_PSACRN + "",
                                                                Freq_PSACRN + "",
                                                                P_PSACRF + "",
                                                                Margin_PSACRF + "",
                                                                Limit_PSACRF + "",
                                                                Freq_PSACRF + ""
                                                 }
                    };
                // Writes the single row.
                foreach (string[] line in output)
                {
                    // Writes the 50-cell short row for any layout other than 2, with the same
                    // cells as the layout-2 row for formats other than copper-only. output keeps
                    // this row after the method returns.
                    sb.AppendLine(string.Join(separator, line));
                }
            }
        }
    }
}
