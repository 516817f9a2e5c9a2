/*
 * Fills the copper detail form's length, delay and DC loop-resistance grids from the test result
 * in copper_test_result, and merges pairs of ResultType verdicts. Each load method clears its
 * grid, then adds one row per pair named in cableNoOfPairs. A row holds a verdict image from
 * getPassFailImg, a pair label, the measured value and, when the stored limit is usable, the
 * limit. A limit is dropped when it is below -120; for length and delay it is also dropped when it
 * equals 99999 or when CopperPostProcessing.checkVersion returns true for the result's
 * localsoftver. Lengths follow the LengthUnit setting and are multiplied by 3.28 when it is not
 * meters, while delay and resistance are shown as stored; copper_test_result must be set before a
 * load method runs.
 */
using eXport.Localization;
using eXport.Properties;
using eXport.Structure;
using static eXport.Structure.CommonStructure;
using System;
using System.Windows.Forms;
using PdfSharp.Drawing;
using static eXport.Structure.CopperStructure;
using PdfSharp.Pdf;
using eXport.APIs.PostProcessingModule;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// Builds both grids of the length/delay tab in one pass: the length grid first, then the
        /// delay grid with pair rows followed by a single delay-skew row. The length and delay
        /// limit checks are evaluated separately, so one grid can show a limit column while the
        /// other does not. The unit setting is read on every call, so calling this again after the
        /// setting changes redraws lengths in the new unit.
        /// </summary>
        private void loadLengthDelayTabPage()
        {
            // Both grids are cleared up front so a repeated call replaces rows instead of
            // appending a second set.
            dataGridViewLength.Rows.Clear();
            dataGridViewDelay.Rows.Clear();
            // Selects the three-cell layout with no limit. This happens when checkVersion returns
            // true, when Limit_length equals 99999, or when it is below -120. Otherwise the
            // four-cell layout below adds the limit to every row.
            if (CopperPostProcessing.checkVersion("6.2.0", copper_test_result.autotest_info_common.localsoftver) || this.copper_test_result.limit_ldi.Limit_length == 99999 || this.copper_test_result.limit_ldi.Limit_length < -120f)
            {
                // In meters the stored length goes into the grid as is, with no rounding.
                if (eXport.Properties.Settings.Default.LengthUnit == (int)LengthUnit.Meters)
                {
                    // Each pair is tested on its own with a substring match on cableNoOfPairs, so
                    // a cable may produce anywhere from zero to four rows. The rows always come in
                    // the order P12, P36, P45, P78.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        // Cells are verdict image, pair label and length; the limit cell stays
                        // empty in this layout.
                        this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_12),
                    L_PAIR_12,this.copper_test_result.copper_summary.length.f_pair_12});
                    }
                   if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_36),
                    L_PAIR_36,this.copper_test_result.copper_summary.length.f_pair_36});
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_45),
                    L_PAIR_45,this.copper_test_result.copper_summary.length.f_pair_45});
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_78),
                    L_PAIR_78,this.copper_test_result.copper_summary.length.f_pair_78});
                    }
                }
                else
                {
                    // Any unit other than meters is shown as the meter value times 3.28, rounded
                    // to one decimal. For example, 45.3 gives 148.584, which displays as 148.6.
                    // AwayFromZero only matters on an exact half: a product of 8.25 shows 8.3,
                    // where the default to-even rounding would give 8.2.
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                    {
                        this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_12),
                   L_PAIR_12,Math.Round(this.copper_test_result.copper_summary.length.f_pair_12*3.28, 1, MidpointRounding.AwayFromZero)});
                    }
                   if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                    {
                        this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_36),
                   L_PAIR_36,Math.Round(this.copper_test_result.copper_summary.length.f_pair_36*3.28, 1, MidpointRounding.AwayFromZero)});
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                    {
                        this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_45),
                    L_PAIR_45,Math.Round(this.copper_test_result.copper_summary.length.f_pair_45*3.28, 1, MidpointRounding.AwayFromZero)});
                    }
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                    {
                        this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_78),
                    L_PAIR_78,Math.Round(this.copper_test_result.copper_summary.length.f_pair_78*3.28, 1, MidpointRounding.AwayFromZero)});
                    }
                }
            }
            else if (eXport.Properties.Settings.Default.LengthUnit == (int)LengthUnit.Meters)
            {
                // With a usable limit in meters, the fourth cell is Limit_length as stored. The
                // same limit is repeated on every pair row.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                  this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_12),
                    L_PAIR_12,this.copper_test_result.copper_summary.length.f_pair_12,this.copper_test_result.limit_ldi.Limit_length});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                  this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_36),
                    L_PAIR_36,this.copper_test_result.copper_summary.length.f_pair_36,this.copper_test_result.limit_ldi.Limit_length});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                  this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_45),
                    L_PAIR_45,this.copper_test_result.copper_summary.length.f_pair_45,this.copper_test_result.limit_ldi.Limit_length});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                  this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_78),
                    L_PAIR_78,this.copper_test_result.copper_summary.length.f_pair_78,this.copper_test_result.limit_ldi.Limit_length});
                }
            }
            else
            {
                // In the other unit, both the length and the limit go through the same factor and
                // rounding, so they stay comparable. For example, a limit of 90 shows as 295.2.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_12),
                    L_PAIR_12,Math.Round(this.copper_test_result.copper_summary.length.f_pair_12*3.28, 1, MidpointRounding.AwayFromZero),Math.Round(this.copper_test_result.limit_ldi.Limit_length*3.28, 1, MidpointRounding.AwayFromZero)});
                }
               if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_36),
                    L_PAIR_36,Math.Round(this.copper_test_result.copper_summary.length.f_pair_36*3.28, 1, MidpointRounding.AwayFromZero),Math.Round(this.copper_test_result.limit_ldi.Limit_length*3.28, 1, MidpointRounding.AwayFromZero)});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_45),
                    L_PAIR_45,Math.Round(this.copper_test_result.copper_summary.length.f_pair_45*3.28, 1, MidpointRounding.AwayFromZero),Math.Round(this.copper_test_result.limit_ldi.Limit_length*3.28, 1, MidpointRounding.AwayFromZero)});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    this.dataGridViewLength.Rows.Add(new object[] {
                    this.getPassFailImg(this.copper_test_result.copper_summary.result_length.pair_78),
                    L_PAIR_78,Math.Round(this.copper_test_result.copper_summary.length.f_pair_78*3.28, 1, MidpointRounding.AwayFromZero),Math.Round(this.copper_test_result.limit_ldi.Limit_length*3.28, 1, MidpointRounding.AwayFromZero)});
                }
            }
            // Delay uses the same checkVersion test, but applies the 99999 and below -120 tests to
            // Limit_delay. Delay values are never unit-converted, whatever the length unit.
            if (CopperPostProcessing.checkVersion("6.2.0", copper_test_result.autotest_info_common.localsoftver) || this.copper_test_result.limit_ldi.Limit_delay == 99999 || this.copper_test_result.limit_ldi.Limit_delay < -120f)
            {
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    // The verdict comes from round_trip_delay_result and the value from
                    // round_trip_delay, both under mis_meas_data, for the same pair.
                    this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12),
                L_PAIR_12,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12});
                }
               if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36),
                L_PAIR_36,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45),
                L_PAIR_45,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78),
                L_PAIR_78,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78});
                }
            }
            else
            {
                // With a usable delay limit, Limit_delay is appended as the fourth cell of each
                // pair row.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12),
               L_PAIR_12,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12,this.copper_test_result.limit_ldi.Limit_delay});
                }
               if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36),
                L_PAIR_36,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36,this.copper_test_result.limit_ldi.Limit_delay});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45),
                L_PAIR_45,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45,this.copper_test_result.limit_ldi.Limit_delay});
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78),
                L_PAIR_78,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78,this.copper_test_result.limit_ldi.Limit_delay});
                }
            }
            // The skew row is added whatever pairs the cable has. Its limit column depends only on
            // Limit_delay_skew being at least -120; neither checkVersion nor the 99999 value is
            // consulted here.
            if (this.copper_test_result.limit_ldi.Limit_delay_skew >= -120f)
            {
                this.dataGridViewDelay.Rows.Add(new object[] {
                this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew),
                GlobalStrings.TestResult_Delay_Skew,this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew, this.copper_test_result.limit_ldi.Limit_delay_skew});
                // Returning here keeps the limit-less skew row below from being added too, so
                // exactly one skew row ends the delay grid.
                return;
            }
            // Below -120 the skew row has three cells, matching the limit-less layout of the pair
            // rows.
            this.dataGridViewDelay.Rows.Add(new object[] {
            this.getPassFailImg(this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew),
            GlobalStrings.TestResult_Delay_Skew, this.copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew});
        }
        
        /// <summary>
        /// Fills the resistance grid with four string cells per pair: verdict image, local pair
        /// label, measured loop resistance and limit. Both numbers are formatted to two decimals
        /// with the current culture, so 3.456 shows as "3.46", and a missing value is shown as "-".
        /// </summary>
        private void loadDCResistanceTable()
        {
            // Clearing first lets the table be rebuilt from the current result without duplicate
            // rows.
            dataGridViewResistance.Rows.Clear();
            // A limit of at least -120 is printed with two decimals (25 becomes "25.00") on every
            // pair row. Below that, the else branch puts "-" in the limit cell.
            if (copper_test_result.limit_ldi.Limit_loop_resistance >= -120f)
            {
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    // When bit 1048576 (0x100000) of copper_parameters, cast to int, is set, the
                    // measured cell shows "-". The verdict image and the limit cell are still
                    // filled. The same bit is tested again for every pair, so all rows of one
                    // result agree on it.
                    if (((int)copper_test_result.copper_summary.copper_parameters & 1048576) > 0)
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12),L_LOCAL_PAIR_12,
                            "-",
                            string.Format("{0:F2}",copper_test_result.limit_ldi.Limit_loop_resistance)
                         });
                    }
                    else
                    {
                        // The verdict and value are read from DC_resistance_result and
                        // DC_resistance for the same pair. The labels here are L_LOCAL_PAIR_*
                        // rather than the L_PAIR_* used in the length and delay grids.
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12),L_LOCAL_PAIR_12,
                            string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12),
                            string.Format("{0:F2}",copper_test_result.limit_ldi.Limit_loop_resistance)
                         });
                    }
                }
                // Same two-way choice as for P12, applied to pair 3-6; only the pair fields and
                // label differ.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    if (((int)copper_test_result.copper_summary.copper_parameters & 1048576) > 0)
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36),L_LOCAL_PAIR_36,
                            "-", 
                            string.Format("{0:F2}",copper_test_result.limit_ldi.Limit_loop_resistance)
                         });
                    }
                    else
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36),L_LOCAL_PAIR_36,
                            string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36),
                            string.Format("{0:F2}",copper_test_result.limit_ldi.Limit_loop_resistance)
                         });
                    }
                }
                // Same two-way choice for pair 4-5.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    if (((int)copper_test_result.copper_summary.copper_parameters & 1048576) > 0)
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45),L_LOCAL_PAIR_45,
                            "-", 
                            string.Format("{0:F2}",copper_test_result.limit_ldi.Limit_loop_resistance)
                         });
                    }
                    else
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45),L_LOCAL_PAIR_45,
                            string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45),
                            string.Format("{0:F2}",copper_test_result.limit_ldi.Limit_loop_resistance)
                         });
                    }
                }
                // Same two-way choice for pair 7-8, the last row in the table.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    if (((int)copper_test_result.copper_summary.copper_parameters & 1048576) > 0)
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78),L_LOCAL_PAIR_78,
                            "-", 
                            string.Format("{0:F2}",copper_test_result.limit_ldi.Limit_loop_resistance)
                         });
                    }
                    else
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78),L_LOCAL_PAIR_78,
                            string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78),
                            string.Format("{0:F2}",copper_test_result.limit_ldi.Limit_loop_resistance)
                         });
                    }
                    return;
                }
            }
            else
            {
                // With no usable limit, every row's limit cell is "-". Measured values still
                // follow the same bit test as above.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    if (((int)copper_test_result.copper_summary.copper_parameters & 1048576) > 0)
                    {
                        // Here both numeric cells are "-", so only the verdict image and the label
                        // carry information.
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12),L_LOCAL_PAIR_12,
                            "-",
                            "-"
                         });
                    }
                    else
                    {
                        // The measured value keeps its two-decimal format even though no limit is
                        // shown beside it.
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12),L_LOCAL_PAIR_12,
                            string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12),
                            "-"
                         });
                    }
                }
                // Pair 3-6 follows the same pattern as pair 1-2 in this limit-less branch.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    if (((int)copper_test_result.copper_summary.copper_parameters & 1048576) > 0)
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36),L_LOCAL_PAIR_36,
                            "-",
                            "-"
                         });
                    }
                    else
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36),L_LOCAL_PAIR_36,
                            string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36),
                            "-"
                         });
                    }
                }
                // Pair 4-5, same pattern.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    if (((int)copper_test_result.copper_summary.copper_parameters & 1048576) > 0)
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45),L_LOCAL_PAIR_45,
                            "-",
                            "-"
                         });
                    }
                    else
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45),L_LOCAL_PAIR_45,
                            string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45),
                            "-"
                         });
                    }
                }
                // Pair 7-8, same pattern; it is the last row of the table.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    if (((int)copper_test_result.copper_summary.copper_parameters & 1048576) > 0)
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78),L_LOCAL_PAIR_78,
                            "-",
                            "-"
                         });
                    }
                    else
                    {
                        dataGridViewResistance.Rows.Add(new object[4]{
                            getPassFailImg(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78),L_LOCAL_PAIR_78,
                            string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78),
                            "-"
                         });
                    }
                }
            }
        }

        /// <summary>
        /// This merges two verdicts where both must hold. FAIL in either argument always gives
        /// FAIL. INFO takes no part: INFO with X gives X, and X with INFO gives X. The result
        /// does not depend on argument order. (PASS, MPAS) and (MPAS, PASS) both give MPAS. Keep
        /// callers' argument order when changing this.
        /// </summary>
        private ResultType GetOverallResultType_AND(ResultType R1,ResultType R2)
        {
          // For the five listed values this returns the worse verdict on the scale PASS < MPAS <
          // MFAI < FAIL, with INFO ignored. For example, (MPAS, MFAI) gives MFAI and (PASS, MPAS)
          // gives MPAS.
          switch (R1)
          {
            case ResultType.PASS:
              // With R1 PASS, the result is simply R2, except that INFO leaves the result at PASS.
              switch (R2)
              {
                case ResultType.PASS:
                  return ResultType.PASS;
                case ResultType.FAIL:
                  return ResultType.FAIL;
                case ResultType.MPAS:
                  return ResultType.MPAS;
                case ResultType.MFAI:
                  return ResultType.MFAI;
                case ResultType.INFO:
                  return ResultType.PASS;
              }
              // This is reached only when R2 matches none of the five cases, and it falls back to
              // R1's own verdict.
              return ResultType.PASS;
            case ResultType.FAIL:
              // FAIL decides the result at once, without looking at R2.
              return ResultType.FAIL;
            case ResultType.MPAS:
              // MPAS is kept unless R2 is worse (MFAI or FAIL).
              switch (R2)
              {
                case ResultType.PASS:
                  return ResultType.MPAS;
                case ResultType.FAIL:
                  return ResultType.FAIL;
                case ResultType.MPAS:
                  return ResultType.MPAS;
                case ResultType.MFAI:
                  return ResultType.MFAI;
                case ResultType.INFO:
                  return ResultType.MPAS;
              }
              return ResultType.MPAS;
            case ResultType.MFAI:
              // MFAI yields only to FAIL; every other R2 leaves MFAI.
              switch (R2)
              {
                case ResultType.PASS:
                  return ResultType.MFAI;
                case ResultType.FAIL:
                  return ResultType.FAIL;
                case ResultType.MPAS:
                  return ResultType.MFAI;
                case ResultType.MFAI:
                  return ResultType.MFAI;
                case ResultType.INFO:
                  return ResultType.MFAI;
              }
              return ResultType.MFAI;
            case ResultType.INFO:
              // INFO defers entirely to R2, so (INFO, INFO) stays INFO.
              return R2;
          }
          // An R1 matching none of the five cases gives INFO whatever R2 is.
          return ResultType.INFO;
        }

        /// <summary>
        /// Returns the better of two verdicts on the scale FAIL &lt; MFAI &lt; MPAS &lt; PASS, with
        /// INFO ignored. Swapping the arguments gives the same result for the five listed values.
        /// For example, (FAIL, MFAI) gives MFAI and (MFAI, MPAS) gives MPAS.
        /// </summary>
        private ResultType GetOverallResultType_OR(ResultType R1, ResultType R2)
        {
          switch (R1)
          {
            case ResultType.PASS:
              // PASS is the best verdict, so R2 is not examined.
              return ResultType.PASS;
            case ResultType.FAIL:
              // With R1 FAIL, any other real verdict in R2 wins; only INFO leaves FAIL in place.
              switch (R2)
              {
                case ResultType.PASS:
                  return ResultType.PASS;
                case ResultType.FAIL:
                  return ResultType.FAIL;
                case ResultType.MPAS:
                  return ResultType.MPAS;
                case ResultType.MFAI:
                  return ResultType.MFAI;
                case ResultType.INFO:
                  return ResultType.FAIL;
              }
              // This is reached only when R2 matches none of the five cases, and it keeps FAIL.
              return ResultType.FAIL;
            case ResultType.INFO:
              // INFO defers to R2, mirroring the AND merge, so (INFO, INFO) stays INFO.
              return R2;
            case ResultType.MPAS:
              // MPAS is replaced only by PASS; FAIL, MFAI and INFO all leave MPAS.
              switch (R2)
              {
                case ResultType.PASS:
                  return ResultType.PASS;
                case ResultType.FAIL:
                  return ResultType.MPAS;
                case ResultType.MPAS:
                  return ResultType.MPAS;
                case ResultType.MFAI:
                  return ResultType.MPAS;
                case ResultType.INFO:
                  return ResultType.MPAS;
              }
              return ResultType.MPAS;
            case ResultType.MFAI:
              // MFAI is better than FAIL alone, so PASS or MPAS in R2 replaces it.
              switch (R2)
              {
                case ResultType.PASS:
                  return ResultType.PASS;
                case ResultType.FAIL:
                  return ResultType.MFAI;
                case ResultType.MPAS:
                  return ResultType.MPAS;
                case ResultType.MFAI:
                  return ResultType.MFAI;
                case ResultType.INFO:
                  return ResultType.MFAI;
              }
              return ResultType.MFAI;
          }
          // An R1 matching none of the five cases gives INFO whatever R2 is.
          return ResultType.INFO;
        }
    }
}
