/*
 * Turns one copper test result into a single tab-separated report line passed to sb.AppendLine. It
 * first derives wiremap text, a pin mapping and a rounded length. Then, under the invariant
 * culture, it packs each enabled transmission parameter into a comma-joined string of margin,
 * measured value and frequency triples and splits it back into an array. With the thread culture
 * restored, it builds one of two row shapes: a compact summary that reads prepared class members,
 * or a long fixed-position row that places the split arrays after the basic and summary columns.
 * Column meaning comes only from position, so blank entries hold places.
 */
using System;
using System.Globalization;
using System.Threading;
using eXport.Structure;
using eXport.APIs.DatabaseModule;
using eXport.GUIs.Main;
using Microsoft.VisualBasic;
using eXport.Properties;
using eXport.APIs.PostProcessingModule;

namespace eXport.APIs.ReportModule
{
    internal partial class CSVSummaryReport
    {       
        /// <summary>
        /// Appends the row for one result. Nothing is written until the final loop, so an exception
        /// raised earlier leaves no partial line for this result; an out-of-range worst-frequency
        /// index or an unparseable timestamp would do that. Besides the parameter it reads class
        /// members, among them format and sb and, for the compact summary, Remotesn, RemotePno,
        /// RemoteCalDate, Limitname, this.length_m and the P_, Margin_, Limit_ and Freq_ values, so
        /// their current values shape the output. A null copper_test_result would throw on the
        /// first member access.
        /// </summary>
        public void appendCopperResultLayoutA(CopperStructure.CopperTestResult copper_test_result)
        {
            // Output columns are separated by this tab. The commas used further down only join and
            // then split the per-parameter strings, so they never act as column separators in the
            // written line.
            string delimiter = "\t";
            // Scales each picked i_sweep_freq entry by one thousandth before it is written, so a
            // stored 250000 prints as roughly 250. The constant is a float, so the product is a
            // float and may show float rounding in its last digits.
            float FreqConverter = 0.001f;

            // Worst propagation delay as returned by CopperPostProcessing.getWorstPropDelay for
            // the four pair delays 12, 36, 45 and 78. It is written unrounded into the long rows,
            // right after the first overall length result column. Its text uses the thread culture
            // in force at that later point.
            double Assocworstpropdelay = CopperPostProcessing.getWorstPropDelay(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45, copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78);

            // Text form of cableNoOfPairs with every capital P removed. The non-coax passing
            // branch later removes the spaces as well, and the digits that remain decide which
            // wiremap pins are copied into PairTo.
            string pairs = copper_test_result.autotest_info_copper.cableNoOfPairs.ToString().Replace("P", "");


            // Pair digits for the wiremap column. They are printed together with
            // localTwistedPairCabling, so both parts share one column of the long row.
            String TwistedPairCabling = "";
            // Local shield marker appended right after the pair digits, so a shielded twisted pair
            // cable with digits 1236 prints 1236S in that column.
            String localTwistedPairCabling = string.Empty;

            // Remote shield marker appended after PairTo in the next column; it is S only when the
            // wiremap reports shield text.
            String remoteShield_ifPresent = string.Empty;

            // Concatenated wiremap pin entries for the selected pins, or the fixed value 1 for
            // coax.
            string PairTo = string.Empty;
            // Only a passing wiremap fills these four strings. Any other result leaves all of them
            // empty, so both wiremap columns of the long row print blank.
            if (copper_test_result.copper_summary.wiremap_result == CommonStructure.ResultType.PASS)
            {
                {
                    // Compared with ==, which is exact and case-sensitive, so only the text COAX
                    // takes this branch; any other spelling falls into the twisted pair branch.
                    if (copper_test_result.autotest_info_common.cableType == "COAX")
                    {
                        // Coax gets fixed values instead of wiremap pin data. The pair column
                        // prints 1S, and the pin column prints 1, or 1S when a shield entry is
                        // present.
                        TwistedPairCabling = "1";
                        PairTo = "1";
                        localTwistedPairCabling = "S";
                        // Any shield text other than the empty string counts as present. Null also
                        // differs from the empty string, so a null wmap_shield sets the marker
                        // too.
                        if (copper_test_result.copper_summary.wiremap.wmap_shield != "")
                        {
                           // For coax this turns the pin column from 1 into 1S.
                           remoteShield_ifPresent = "S";
                        }

                    }
                    else
                    {
                       
                     // Spaces are removed so the Contains checks below scan one run of digits. For
                     // pair text 12 36 45 78 this yields 12364578, which selects every pin from 1
                     // to 8.
                     TwistedPairCabling =pairs.Replace(" ", "");
                      // Every cable type other than exactly UTP that reaches this branch is marked
                      // with a local shield S. This includes any type name that differs from UTP
                      // only in letter case.
                      if (copper_test_result.autotest_info_common.cableType != "UTP")
                      {
                           // Marked S here and printed straight after the pair digits in the same
                           // column.
                           localTwistedPairCabling = "S";
                      }
                      
                      // Same non-empty shield test as the coax branch, so shield text marks the
                      // remote column S for twisted pair cable too.
                      if (copper_test_result.copper_summary.wiremap.wmap_shield != "")
                      {
                           // Printed after the pin entries, so a shielded result ends with S in
                           // the pin column.
                           remoteShield_ifPresent = "S";
                      }
                        

                        // Each digit 1 to 8 found anywhere in TwistedPairCabling copies that pin's
                        // wiremap entry. The checks run in pin order and use Contains, so entries
                        // always join in ascending pin order whatever the digit order in the text,
                        // and a repeated digit copies its pin only once. Example: 3612 selects
                        // pins 1, 2, 3 and 6 and yields wmap_pin1 + wmap_pin2 + wmap_pin3 +
                        // wmap_pin6.
                        if (TwistedPairCabling.Contains("1"))
                        {
                            // Plain assignment is enough here because PairTo is still empty at
                            // this point; every later check appends.
                            PairTo = copper_test_result.copper_summary.wiremap.wmap_pin1;
                        }
                        if (TwistedPairCabling.Contains("2"))
                        {
                            // From here on each found digit appends, keeping entries in ascending
                            // pin order.
                            PairTo += copper_test_result.copper_summary.wiremap.wmap_pin2;
                        }
                        if (TwistedPairCabling.Contains("3"))
                        {
                            PairTo += copper_test_result.copper_summary.wiremap.wmap_pin3;
                        }
                        if (TwistedPairCabling.Contains("4"))
                        {
                            PairTo += copper_test_result.copper_summary.wiremap.wmap_pin4;
                        }
                        if (TwistedPairCabling.Contains("5"))
                        {
                            PairTo += copper_test_result.copper_summary.wiremap.wmap_pin5;
                        }
                        if (TwistedPairCabling.Contains("6"))
                        {
                            PairTo += copper_test_result.copper_summary.wiremap.wmap_pin6;
                        }
                        if (TwistedPairCabling.Contains("7"))
                        {
                            PairTo += copper_test_result.copper_summary.wiremap.wmap_pin7;

                        }
                        // Pin 8 is the last check. The digits 9 and 0 match no check, so they add
                        // nothing to PairTo.
                        if (TwistedPairCabling.Contains("8"))
                        {
                            PairTo += copper_test_result.copper_summary.wiremap.wmap_pin8;
                        }

                        // Removes every capital R from the joined entries, and the next step
                        // removes every space, so a pin entry written as R3 or with a leading
                        // space would contribute only 3. Calling ToString on a string returns the
                        // same text and changes nothing.
                        PairTo = PairTo.ToString().Replace("R", "");
                        // After this step PairTo has no spaces, like the TwistedPairCabling text
                        // printed in the column before it.
                        PairTo = PairTo.ToString().Replace(" ", "");

                    }
                }
            }       
           

            // One comma-joined string per parameter group. Each is either a run of margin, value
            // and frequency triples with a comma after every value, or a run of commas only when
            // that parameter was not measured.
            string localACRN, localPSACRN, localRL, localACRF, localPSACRF, localIL, localNEXT, localPSNEXT;
            // Split results of those strings. A filled string of n triples ends with a comma, so
            // its split holds 3n values plus one trailing empty element that no column reads.
            string[] rowIL;
            string[] rowNEXT;
            string[] rowPSNEXT;
            string[] rowACRN;
            string[] rowPSACRN;
            string[] rowRL;
            string[] rowACRF;
            string[] rowPSACRF;
            // Length text for the long rows only. The compact summary row reads this.length_m, the
            // class member of the same name, not this local.
            string length_m;
            // Overall length rounded to one decimal, kept numeric for the threshold test below.
            double length_m1;

            // To get length in meter
            length_m1 = System.Math.Round(copper_test_result.copper_summary.length.f_overall_length, 1, MidpointRounding.AwayFromZero);
            // Rounded lengths above 9000 print as a dash. Example: 45.25 rounds away from zero to
            // 45.3 and prints as 45.3, while 9000.04 rounds to 9000.0, passes the test and prints
            // as 9000. Convert.ToString runs before the culture switch, so the decimal separator
            // here follows the caller's thread culture.
            if (length_m1 > 9000)
                length_m = "-";
            else
                length_m = Convert.ToString(length_m1);

            
            // Saved so the finally block can restore it. Every value formatted after that block,
            // including the numbers in the long rows and the summary row, uses the restored
            // culture again.
            CultureInfo savedCulture = Thread.CurrentThread.CurrentCulture;
            // Under the invariant culture each concatenated double and float uses a dot as decimal
            // separator; under a culture whose separator is a comma, 3.5 would be written as 3,5.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Only the string building and splitting run inside the try. If an index lookup
            // throws, the finally block still resets the culture before the exception leaves the
            // method.
            try
            {
            #region Local

            // A group is filled only when its bit is set in copper_parameters. Each triple belongs
            // to one plot index i: the worst margin of plot i rounded to one decimal, the measured
            // point of pair combination i at plot i's worst-margin frequency index (also rounded),
            // and the sweep frequency at that same index scaled by FreqConverter. ACRN writes
            // local plots 0 to 5, then remote plots 0 to 5. That gives 12 triples and 36 values,
            // read by the long row as rowACRN[0] to rowACRN[35].
            if (((int)copper_test_result.copper_summary.copper_parameters & (int)CommonStructure.CopperParameters.ACRN) > 0)
            {
                //select frequncy for worst margin

                localACRN = System.Math.Round(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[0]], 1) + "," +
                           copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                            System.Math.Round(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[1]], 1) + "," +
                       copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                                    System.Math.Round(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[2]], 1) + "," +
                                       copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                                                     System.Math.Round(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[3]], 1) + "," +
                                                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +
                                                           System.Math.Round(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[4], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[4]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[4]] * FreqConverter + "," +
                                                            System.Math.Round(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot[5], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[5]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot[5]] * FreqConverter + "," +
                                                           System.Math.Round(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[0]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +
                                                            System.Math.Round(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[1]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +
                                                           System.Math.Round(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[2]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +
                                                            System.Math.Round(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[3]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +
                                                        System.Math.Round(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[4], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[4]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[4]] * FreqConverter + "," +
                                                        System.Math.Round(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot[5], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[5]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot[5]] * FreqConverter + "," 
                                                        ;
            }
            else
            {

                // Without the ACRN bit the group holds commas only, so its split contains nothing
                // but empty elements and the ACRN columns print blank.
                localACRN = ",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,";
            }
            // PSACRN reads pair_wise data rather than pair combinations: local plots 0 to 3, then
            // remote plots 0 to 3. That gives 8 triples and 24 values, read as rowPSACRN[0] to
            // rowPSACRN[23]. The frequency lookup uses the same shared sweep table as every other
            // group.
            if (((int)copper_test_result.copper_summary.copper_parameters & (int)CommonStructure.CopperParameters.PSACRN) > 0)
            {
                //select frequncy for worst margin

                localPSACRN = System.Math.Round(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +
                
                System.Math.Round(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot[3]] * FreqConverter  + ","
                ;
            }
            else
            {
                // Commas only, so every PSACRN column prints blank when the bit is clear.
                localPSACRN = ",,,,,,,,,,,,,,,,,,,,,,,,";
            }
            // RL has the same 8-triple shape as PSACRN, taken from the RL pair_wise points: local
            // plots 0 to 3, then remote plots 0 to 3. The long row reads them as rowRL[0] to
            // rowRL[23].
            if (((int)copper_test_result.copper_summary.copper_parameters & (int)CommonStructure.CopperParameters.RL) > 0)
            {
                //select frequncy for worst margin

                localRL = System.Math.Round(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +


                System.Math.Round(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," + 

                System.Math.Round(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[3]], 1) + "," + 
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot[3]] * FreqConverter + ","
                
                ;
            }
            else
            {
                // Blank RL group when the RL bit is clear; its split yields only empty elements.
                localRL = ",,,,,,,,,,,,,,,,,,,,,,,,";
            }
            // ACRF writes 12 plots per side in the fixed order 7, 8, 0, 1, 9, 10, 2, 3, 11, 6, 4,
            // 5, first local, then remote: 24 triples and 72 values. Within each triple the
            // margin, the pair_combo_acrf entry and the frequency index all use the same plot
            // number, so a reorder has to move all three together. As a result rowACRF[0] to
            // rowACRF[2] describe plot 7, and rowACRF[36] starts remote plot 7.
            if (((int)copper_test_result.copper_summary.copper_parameters & (int)CommonStructure.CopperParameters.ACRF) > 0)
            {
                //select frequncy for worst margin

                localACRF = System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[7], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[7]], 1) + "," +
                       copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[7]] * FreqConverter + "," +

                        System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[8], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[8]], 1) + "," +
                   copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[8]] * FreqConverter + "," +

                    System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[0]], 1) + "," +
               copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[1]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                        System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[9], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[9]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[9]] * FreqConverter + "," +
                       System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[10], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[10]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[10]] * FreqConverter + "," +
                       System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[2]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                       System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[3]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +
                       System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[11], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[11]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[11]] * FreqConverter + "," +

                       System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[6], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[6]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[6]] * FreqConverter + "," +

                       System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[4], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[4]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[4]] * FreqConverter + "," +

                       System.Math.Round(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot[5], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[5]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot[5]] * FreqConverter + "," +


                      //Remote 
                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[7], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[7]], 1) + "," +
                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[7]] * FreqConverter + "," +

                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[8], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[8]], 1) + "," +
                         copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[8]] * FreqConverter + "," +

                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[0]], 1) + "," +
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," + 

                     System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[1]], 1) + "," + 
                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                        System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[9], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[9]], 1) + "," +
                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[9]] * FreqConverter + "," +
                       System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[10], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[10]], 1) + "," + 
                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[10]] * FreqConverter + "," +
                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[2]], 1) + "," +
                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[3]], 1) + "," + 
                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +
                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[11], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[11]], 1) + "," +
                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[11]] * FreqConverter + "," +

                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[6], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[6]], 1) + "," +
                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[6]] * FreqConverter + "," +

                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[4], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[4]], 1) + "," +
                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[4]] * FreqConverter + "," +
                      System.Math.Round(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot[5], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[5]], 1) + "," + 
                     copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot[5]] * FreqConverter + ","


                     ;
            }
            else
            {
                // Blank ACRF group when the ACRF bit is clear, so all ACRF columns print empty.
                localACRF = ",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,";
            }
            // PSACRF follows the PSACRN shape: pair_wise plots 0 to 3 local, then 0 to 3 remote,
            // giving 24 values read as rowPSACRF[0] to rowPSACRF[23].
            if (((int)copper_test_result.copper_summary.copper_parameters & (int)CommonStructure.CopperParameters.PSACRF) > 0)
            {
                //select frequncy for worst margin

                localPSACRF = System.Math.Round(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +
                
                System.Math.Round(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot[3]] * FreqConverter + ","
                ;
            }
            else
            {
                // Blank PSACRF group when its bit is clear.
                localPSACRF = ",,,,,,,,,,,,,,,,,,,,,,,,";
            }
            // IL writes local data only: pair_wise plots 0 to 3, giving 4 triples and 12 values
            // read as rowIL[0] to rowIL[11]. No remote IL values appear in the row.
            if (((int)copper_test_result.copper_summary.copper_parameters & (int)CommonStructure.CopperParameters.IL) > 0)
            {
                //select frequncy for worst margin

                localIL = System.Math.Round(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot[3]] * FreqConverter + ","
                
                ;
            }
            else
            {
                // Blank IL group; its split yields only empty elements.
                localIL = ",,,,,,,,,,,,";
            }
            // NEXT has the ACRN shape: pair_combo plots 0 to 5 local, then 0 to 5 remote, giving
            // 36 values read as rowNEXT[0] to rowNEXT[35].
            if (((int)copper_test_result.copper_summary.copper_parameters & (int)CommonStructure.CopperParameters.NEXT) > 0)
            {
                //select frequncy for worst margin

                localNEXT = System.Math.Round(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +
                System.Math.Round(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[4], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[4]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[4]] * FreqConverter + "," +
                System.Math.Round(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot[5], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[5]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot[5]] * FreqConverter + "," +
                
                
                System.Math.Round(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," + 

                System.Math.Round(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +
                System.Math.Round(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +
                System.Math.Round(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[3]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +
                System.Math.Round(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[4], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[4]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[4]] * FreqConverter + "," +
                System.Math.Round(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot[5], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[5]], 1) + "," + copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot[5]] * FreqConverter + "," 
                ;
            }
            else
            {
                // Blank NEXT group when the NEXT bit is clear.
                localNEXT = ",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,";
            }
            // PSNEXT has the PSACRN shape: pair_wise plots 0 to 3 on each side, giving 24 values
            // read as rowPSNEXT[0] to rowPSNEXT[23].
            if (((int)copper_test_result.copper_summary.copper_parameters & (int)CommonStructure.CopperParameters.PSNEXT) > 0)
            {
                //select frequncy for worst margin

                localPSNEXT = System.Math.Round(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot[3]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[0], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[0]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[0]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[1], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[1]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[1]] * FreqConverter + "," +
                
                System.Math.Round(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[2], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[2]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[2]] * FreqConverter + "," +

                System.Math.Round(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot[3], 1) + "," + System.Math.Round(copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[3]], 1) + "," +
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot[3]] * FreqConverter + ","
                ;
            }
            else
            {
                // Blank PSNEXT group when the PSNEXT bit is clear.
                localPSNEXT = ",,,,,,,,,,,,,,,,,,,,,,,,";
            }

            #endregion

            //convert params separated by , into array
            rowIL = localIL.Split(',');
            // Numbers are turned into text with the invariant culture before this split. Any number
            // whose text contains a comma would add extra elements and shift every later column in
            // the group. The trailing comma on each group leaves one unused empty element at the
            // end.
            rowNEXT = localNEXT.Split(',');
            // The order of these splits has no effect on the output. The long row places the
            // groups as IL, NEXT, PSNEXT, ACRN, PSACRN, RL, ACRF, PSACRF, so column order comes
            // from the row literal, not from this list.
            rowPSNEXT = localPSNEXT.Split(',');
            rowACRN = localACRN.Split(',');
            rowPSACRN = localPSACRN.Split(',');
            rowRL = localRL.Split(',');
            rowACRF = localACRF.Split(',');
            // This is the last step that runs under the invariant culture.
            rowPSACRF = localPSACRF.Split(',');
            }
            finally
            {
                // Restores the saved culture on success and on failure alike, so the calling
                // thread keeps its own culture after this method.
                Thread.CurrentThread.CurrentCulture = savedCulture;
            }
         

            // csvLayout 2 together with a copper export option selects the compact summary row.
            // Every other case, including csvLayout 2 with any other format, writes the long row.
            if (Properties.Settings.Default.csvLayout == 2)
            {
                // format is a class member; only ALLCOPPER and SELECTEDCOPPER lead to the compact
                // summary.
                if (format == ExportOptionSumCsv.ExportOptions.ALLCOPPER || format == ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER)
                {
                    // NVP text for the summary: dividing by 10.0 and formatting with 0.0 turns,
                    // for example, 695 into 69.5, using the restored thread culture for the
                    // decimal separator.
                    string cableNVP = (copper_test_result.autotest_info_copper.cableNVP / 10.0).ToString("0.0");
                    // Each pair's unbalance column holds the result of GetOverallResultType_OR
                    // applied to the plain unbalance result and the ratio result of that pair. The
                    // four pairs and the six pair couples below follow this pattern.
                    CommonStructure.ResultType overallPAIR_Unbalance_12 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_12, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_12);
                    CommonStructure.ResultType overallPAIR_Unbalance_36 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_36, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_36);
                    CommonStructure.ResultType overallPAIR_Unbalance_45 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_45);
                    CommonStructure.ResultType overallPAIR_Unbalance_78 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_78);
                    // Each pair couple combines ResultP2P_Unbalance with ResultP2P_Unbalnce_Ratio
                    // for the same couple; six couples cover every combination of the four pairs.
                    CommonStructure.ResultType overallP2P_Unbalance_12_36 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_36, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_36);
                    CommonStructure.ResultType overallP2P_Unbalance_12_45 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_45);
                    CommonStructure.ResultType overallP2P_Unbalance_12_78 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_78);
                    CommonStructure.ResultType overallP2P_Unbalance_36_45 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_45, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_45);
                    CommonStructure.ResultType overallP2P_Unbalance_36_78 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_78);
                    CommonStructure.ResultType overallP2P_Unbalance_45_78 = GetOverallResultType_OR(copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair45_78, copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair45_78);

                    // One inner array, so one line. The order is: basic info; four delay triples
                    // of result, value and the shared Limit_delay; delay skew and its limit; four
                    // class-member values per parameter (P_, Margin_, Limit_, Freq_); the four DC
                    // resistance result and value pairs; then verdict, unbalance and ratio for
                    // each pair and each pair couple. cablelabel appears in both the first and the
                    // ninth column.
                    String[][] row1Summary = new String[][] {
                         new string[] {
                            // BasicInfo
                            copper_test_result.autotest_info_common.cablelabel + "", copper_test_result.autotest_info_common.sitename + "",
                            copper_test_result.autotest_info_common.localsn + "", Remotesn + "",
                            copper_test_result.autotest_info_common.localprobesn + "", RemotePno + "",
                            copper_test_result.autotest_info_common.localCalibDueDate + "", RemoteCalDate + "",
                            copper_test_result.autotest_info_common.cablelabel + "", copper_test_result.autotest_info_common.cablename + " / " + copper_test_result.autotest_info_common.cableType + "",
                            cableNVP + "", Limitname + "", copper_test_result.copper_summary.overall_result + "",
                            this.length_m + "", copper_test_result.autotest_info_common.localtester + "", copper_test_result.autotest_info_common.operator_name+"",



                            //delay
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12 + "", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12 + "", copper_test_result.limit_ldi.Limit_delay + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36 + "", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36 + "", copper_test_result.limit_ldi.Limit_delay + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45 + "", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45 + "", copper_test_result.limit_ldi.Limit_delay + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78 + "", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78 + "", copper_test_result.limit_ldi.Limit_delay + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew + "", copper_test_result.limit_ldi.Limit_delay_skew + "",


                            //IL
                            P_IL, Margin_IL, 
                            Limit_IL, Freq_IL,

                            //RL
                            P_RL, Margin_RL, 
                            Limit_RL, Freq_RL,

                            //NEXT
                            P_NEXT, Margin_NEXT,
                            Limit_NEXT, Freq_NEXT,

                            //ACRN
                            P_ACRN, Margin_ACRN, 
                            Limit_ACRN, Freq_ACRN,

                            //ACRF
                            P_ACRF, Margin_ACRF, 
                            Limit_ACRF, Freq_ACRF,

                            //PSNEXT
                            P_PSNEXT, Margin_PSNEXT,
                            Limit_PSNEXT, Freq_PSNEXT,

                            //PSACRN
                            P_PSACRN, Margin_PSACRN, 
                            Limit_PSACRN, Freq_PSACRN,

                            //PSACRF
                            P_PSACRF, Margin_PSACRF, 
                            Limit_PSACRF, Freq_PSACRF,

                            //DC res & DC unbal
                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12+"",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36+"",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45+"",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78+"",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78+"",

                              overallPAIR_Unbalance_12+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_12+"",copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_12+"",
                              overallPAIR_Unbalance_36+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_36+"",copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_36+"",
                              overallPAIR_Unbalance_45+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_45+"",copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_45+"",
                              overallPAIR_Unbalance_78+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_78+"",copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_78+"",
                              
                             overallP2P_Unbalance_12_36+"",
                             copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_36+"",copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_36+"",
                              overallP2P_Unbalance_12_45+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_45+"",copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_45+"",
                              overallP2P_Unbalance_12_78+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_78+"",copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_78+"",
                              overallP2P_Unbalance_36_45+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_45+"",copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_45+"",
                              overallP2P_Unbalance_36_78+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_78+"",copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_78+"",
                              overallP2P_Unbalance_45_78+"",
                              copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair45_78+"",copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair45_78+""
                                
                        }
                    };

                    // Each inner array is joined with tabs and passed to sb.AppendLine as one
                    // line. string.Join writes null elements as empty, and the appended empty
                    // strings turn null values into empty text too.
                    foreach (String[] sampleArray_row in row1Summary)
                        sb.AppendLine(string.Join(delimiter, sampleArray_row));
                }
                else
                {
                    // Long row, one inner array. It starts with label, tester type, serial
                    // numbers, probe names and serials, software version and limit name. Then come
                    // cable name and type, overall result, test date and time, lengths, and site,
                    // building, floor, rack, pathway and operator columns; sitename and the
                    // overall length result each appear twice. Next are NVP, the two wiremap
                    // columns, skew, DC resistance delta, impedance, and the rounded worst margin
                    // and result type per parameter. Delays, DC resistances, the 252 parameter
                    // columns and 30 trailing blanks follow.
                    String[][] layoutA = new String[][]
                    {
                        //Row_0 : BASIC INFO 1
                        new string[] {
                            //Basic summary
                            copper_test_result.autotest_info_common.cablelabel + "", copper_test_result.autotest_info_common.testerType + "",
                            copper_test_result.autotest_info_common.localsn + "", copper_test_result.autotest_info_common.remotesn + "",
                            copper_test_result.autotest_info_common.localprobename + "", copper_test_result.autotest_info_common.remoteprobename + "",
                            copper_test_result.autotest_info_common.localprobesn + "", copper_test_result.autotest_info_common.remoteprobesn + "",
                            copper_test_result.autotest_info_common.localsoftver + "", copper_test_result.autotest_info_common.limitname + "",
                            "", copper_test_result.autotest_info_common.cablename + " / " + copper_test_result.autotest_info_common.cableType + "",
                            copper_test_result.copper_summary.overall_result + "", DateTime.ParseExact(copper_test_result.autotest_info_common.testtimestamp, "dd/MM/yyyy hh:mm:ss tt", Database_1_0.cultureInfo).ToString("dd/MM/yyyy", Database_1_0.cultureInfo) + "",
                            DateTime.ParseExact(copper_test_result.autotest_info_common.testtimestamp, "dd/MM/yyyy hh:mm:ss tt", Database_1_0.cultureInfo).ToString("hh:mm:ss tt", Database_1_0.cultureInfo) + "",

                            copper_test_result.autotest_info_common.localprobename.ToString() + "", copper_test_result.autotest_info_common.localCalibDueDate + "",
                            length_m + "", (System.Math.Round(copper_test_result.copper_summary.length.f_overall_length * 3.28, 1, MidpointRounding.AwayFromZero)).ToString() + "",
                            copper_test_result.copper_summary.result_length.overall_length + "", Assocworstpropdelay + "",
                            copper_test_result.copper_summary.result_length.overall_length + "", copper_test_result.autotest_info_common.sitename + "",
                            copper_test_result.autotest_info_common.sitename + "", copper_test_result.autotest_info_common.building + "",
                            copper_test_result.autotest_info_common.floor + "", "",
                            copper_test_result.autotest_info_common.rack + "", "",

                            "", "",
                            "", "",
                            "", "",
                            copper_test_result.autotest_info_common.pathway + "", "",
                            "", copper_test_result.autotest_info_common.operator_name+"", 

                            (copper_test_result.autotest_info_copper.cableNVP / 10.0).ToString("0.0") + "", TwistedPairCabling + localTwistedPairCabling + "",
                            PairTo + remoteShield_ifPresent + "", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew + "", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta+"",

                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.resistance_delta+"",

                            "", "",

                            copper_test_result.autotest_info_copper.cableImpedance+"",

                            "" ,
                       
                            System.Math.Round(copper_test_result.copper_summary.IL.f_worst_margin, 1)+"", copper_test_result.copper_summary.IL.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.NEXT.f_worst_margin, 1)+"", copper_test_result.copper_summary.NEXT.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.PSNEXT.f_worst_margin, 1)+"", copper_test_result.copper_summary.PSNEXT.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.ACRN.f_worst_margin, 1)+"", copper_test_result.copper_summary.ACRN.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.PSACRN.f_worst_margin, 1)+"", copper_test_result.copper_summary.PSACRN.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.RL.f_worst_margin, 1)+"", copper_test_result.copper_summary.RL.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.ACRF.f_worst_margin, 1)+"", copper_test_result.copper_summary.ACRF.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.PSACRF.f_worst_margin, 1)+"", copper_test_result.copper_summary.PSACRF.testResultType.ToString(),

                        "","","","","","","","",

                        //  more info

                        copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12.ToString() + "",
                        copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36.ToString() + "",
                        copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45.ToString() + "",
                        copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78.ToString() + "",
                        string.Format("{0:F2}", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12) + "",
                        string.Format("{0:F2}", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36) + "",
                        string.Format("{0:F2}", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45) + "",
                        string.Format("{0:F2}", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78) + "",

                        //IL
                        rowIL[0], rowIL[1], rowIL[2], rowIL[3], rowIL[4], rowIL[5],
                        rowIL[6], rowIL[7], rowIL[8], rowIL[9], rowIL[10], rowIL[11],
                        //NEXT
                        rowNEXT[0], rowNEXT[1], rowNEXT[2], rowNEXT[3], rowNEXT[4], rowNEXT[5],
                        rowNEXT[6], rowNEXT[7], rowNEXT[8], rowNEXT[9], rowNEXT[10], rowNEXT[11],
                        rowNEXT[12], rowNEXT[13], rowNEXT[14], rowNEXT[15], rowNEXT[16], rowNEXT[17],
                        rowNEXT[18], rowNEXT[19], rowNEXT[20], rowNEXT[21], rowNEXT[22], rowNEXT[23],
                        rowNEXT[24], rowNEXT[25], rowNEXT[26], rowNEXT[27], rowNEXT[28], rowNEXT[29],
                        rowNEXT[30], rowNEXT[31], rowNEXT[32], rowNEXT[33], rowNEXT[34], rowNEXT[35],
                        //PSNEXT
                        rowPSNEXT[0], rowPSNEXT[1], rowPSNEXT[2], rowPSNEXT[3], rowPSNEXT[4], rowPSNEXT[5],
                        rowPSNEXT[6], rowPSNEXT[7], rowPSNEXT[8], rowPSNEXT[9], rowPSNEXT[10], rowPSNEXT[11],
                        rowPSNEXT[12], rowPSNEXT[13], rowPSNEXT[14], rowPSNEXT[15], rowPSNEXT[16], rowPSNEXT[17],
                        rowPSNEXT[18], rowPSNEXT[19], rowPSNEXT[20], rowPSNEXT[21], rowPSNEXT[22], rowPSNEXT[23],
                        //ACRN
                        rowACRN[0], rowACRN[1], rowACRN[2], rowACRN[3], rowACRN[4], rowACRN[5],
                        rowACRN[6], rowACRN[7], rowACRN[8], rowACRN[9], rowACRN[10], rowACRN[11],
                        rowACRN[12], rowACRN[13], rowACRN[14], rowACRN[15], rowACRN[16], rowACRN[17],
                        rowACRN[18], rowACRN[19], rowACRN[20], rowACRN[21], rowACRN[22], rowACRN[23],
                        rowACRN[24], rowACRN[25], rowACRN[26], rowACRN[27], rowACRN[28], rowACRN[29],
                        rowACRN[30], rowACRN[31], rowACRN[32], rowACRN[33], rowACRN[34], rowACRN[35],
                        //PSACRN
                        rowPSACRN[0], rowPSACRN[1], rowPSACRN[2], rowPSACRN[3], rowPSACRN[4], rowPSACRN[5],
                        rowPSACRN[6], rowPSACRN[7], rowPSACRN[8], rowPSACRN[9], rowPSACRN[10], rowPSACRN[11],
                        rowPSACRN[12], rowPSACRN[13], rowPSACRN[14], rowPSACRN[15], rowPSACRN[16], rowPSACRN[17],
                        rowPSACRN[18], rowPSACRN[19], rowPSACRN[20], rowPSACRN[21], rowPSACRN[22], rowPSACRN[23],
                        //RL
                        rowRL[0], rowRL[1], rowRL[2], rowRL[3], rowRL[4], rowRL[5],
                        rowRL[6], rowRL[7], rowRL[8], rowRL[9], rowRL[10], rowRL[11],
                        rowRL[12], rowRL[13], rowRL[14], rowRL[15], rowRL[16], rowRL[17],
                        rowRL[18], rowRL[19], rowRL[20], rowRL[21], rowRL[22], rowRL[23],
                        //ACRF
                        rowACRF[0], rowACRF[1], rowACRF[2], rowACRF[3], rowACRF[4], rowACRF[5],
                        rowACRF[6], rowACRF[7], rowACRF[8], rowACRF[9], rowACRF[10], rowACRF[11],
                        rowACRF[12], rowACRF[13], rowACRF[14], rowACRF[15], rowACRF[16], rowACRF[17],
                        rowACRF[18], rowACRF[19], rowACRF[20], rowACRF[21], rowACRF[22], rowACRF[23],
                        rowACRF[24], rowACRF[25], rowACRF[26], rowACRF[27], rowACRF[28], rowACRF[29],
                        rowACRF[30], rowACRF[31], rowACRF[32], rowACRF[33], rowACRF[34], rowACRF[35],
                        rowACRF[36], rowACRF[37], rowACRF[38], rowACRF[39], rowACRF[40], rowACRF[41],
                        rowACRF[42], rowACRF[43], rowACRF[44], rowACRF[45], rowACRF[46], rowACRF[47],
                        rowACRF[48], rowACRF[49], rowACRF[50], rowACRF[51], rowACRF[52], rowACRF[53],
                        rowACRF[54], rowACRF[55], rowACRF[56], rowACRF[57], rowACRF[58], rowACRF[59],
                        rowACRF[60], rowACRF[61], rowACRF[62], rowACRF[63], rowACRF[64], rowACRF[65],
                        rowACRF[66], rowACRF[67], rowACRF[68], rowACRF[69], rowACRF[70], rowACRF[71],
                        //PSACRF
                        rowPSACRF[0], rowPSACRF[1], rowPSACRF[2], rowPSACRF[3], rowPSACRF[4], rowPSACRF[5],
                        rowPSACRF[6], rowPSACRF[7], rowPSACRF[8], rowPSACRF[9], rowPSACRF[10], rowPSACRF[11],
                        rowPSACRF[12], rowPSACRF[13], rowPSACRF[14], rowPSACRF[15], rowPSACRF[16], rowPSACRF[17],
                        rowPSACRF[18], rowPSACRF[19], rowPSACRF[20], rowPSACRF[21], rowPSACRF[22], rowPSACRF[23],

                        "","","","","","","","","","",
                        "","","","","","","","","","",
                        "","","","","","","","","","",
                        }
                };

                    // Writes the single long row as one tab-joined line, where each comma-joined
                    // parameter value now sits in its own column.
                    foreach (String[] sampleArray in layoutA)
                        sb.AppendLine(string.Join(delimiter, sampleArray));
                }
            }
            else
            {
                {
                    // Same columns in the same order as the long row in the csvLayout 2 branch, so
                    // the two outputs only stay alike when both literals change together.
                    // testtimestamp is parsed twice with ParseExact and the pattern dd/MM/yyyy
                    // hh:mm:ss tt in Database_1_0.cultureInfo; text that does not match throws
                    // FormatException before anything is appended. The date column is reformatted
                    // as dd/MM/yyyy and the time column as hh:mm:ss tt, a 12-hour clock with that
                    // culture's AM/PM designator.
                    String[][] layoutA = new String[][]
                    {
                        //Row_0 : BASIC INFO 1
                        new string[] {
                            //Basic summary
                            copper_test_result.autotest_info_common.cablelabel + "", copper_test_result.autotest_info_common.testerType + "",
                            copper_test_result.autotest_info_common.localsn + "", copper_test_result.autotest_info_common.remotesn + "",
                            copper_test_result.autotest_info_common.localprobename + "", copper_test_result.autotest_info_common.remoteprobename + "",
                            copper_test_result.autotest_info_common.localprobesn + "", copper_test_result.autotest_info_common.remoteprobesn + "",
                            copper_test_result.autotest_info_common.localsoftver + "", copper_test_result.autotest_info_common.limitname + "",
                            "", copper_test_result.autotest_info_common.cablename + " / " + copper_test_result.autotest_info_common.cableType + "",
                            copper_test_result.copper_summary.overall_result + "", DateTime.ParseExact(copper_test_result.autotest_info_common.testtimestamp, "dd/MM/yyyy hh:mm:ss tt", Database_1_0.cultureInfo).ToString("dd/MM/yyyy", Database_1_0.cultureInfo) + "",
                            DateTime.ParseExact(copper_test_result.autotest_info_common.testtimestamp, "dd/MM/yyyy hh:mm:ss tt", Database_1_0.cultureInfo).ToString("hh:mm:ss tt", Database_1_0.cultureInfo) + "",

                            copper_test_result.autotest_info_common.localprobename.ToString() + "", copper_test_result.autotest_info_common.localCalibDueDate + "",
                            length_m + "", (System.Math.Round(copper_test_result.copper_summary.length.f_overall_length * 3.28, 1, MidpointRounding.AwayFromZero)).ToString() + "",
                            copper_test_result.copper_summary.result_length.overall_length + "", Assocworstpropdelay + "",
                            copper_test_result.copper_summary.result_length.overall_length + "", copper_test_result.autotest_info_common.sitename + "",
                            copper_test_result.autotest_info_common.sitename + "", copper_test_result.autotest_info_common.building + "",
                            copper_test_result.autotest_info_common.floor + "", "",
                            copper_test_result.autotest_info_common.rack + "", "",

                            "", "",
                            "", "",
                            "", "",
                            copper_test_result.autotest_info_common.pathway + "", "",
                            "", copper_test_result.autotest_info_common.operator_name+"",

                            (copper_test_result.autotest_info_copper.cableNVP / 10.0).ToString("0.0") + "", TwistedPairCabling + localTwistedPairCabling + "",
                            PairTo + remoteShield_ifPresent + "", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew + "", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta+"",

                            copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.resistance_delta+"",

                            "", "",

                            copper_test_result.autotest_info_copper.cableImpedance+"",

                            "" ,
                            
                            System.Math.Round(copper_test_result.copper_summary.IL.f_worst_margin, 1)+"", copper_test_result.copper_summary.IL.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.NEXT.f_worst_margin, 1)+"", copper_test_result.copper_summary.NEXT.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.PSNEXT.f_worst_margin, 1)+"", copper_test_result.copper_summary.PSNEXT.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.ACRN.f_worst_margin, 1)+"", copper_test_result.copper_summary.ACRN.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.PSACRN.f_worst_margin, 1)+"", copper_test_result.copper_summary.PSACRN.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.RL.f_worst_margin, 1)+"", copper_test_result.copper_summary.RL.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.ACRF.f_worst_margin, 1)+"", copper_test_result.copper_summary.ACRF.testResultType.ToString(),
                            System.Math.Round(copper_test_result.copper_summary.PSACRF.f_worst_margin, 1)+"", copper_test_result.copper_summary.PSACRF.testResultType.ToString(),

                            "","","","","","","","",

                            //  more info

                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12.ToString() + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36.ToString() + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45.ToString() + "",
                            copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78.ToString() + "",
                            string.Format("{0:F2}", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12) + "",
                            string.Format("{0:F2}", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36) + "",
                            string.Format("{0:F2}", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45) + "",
                            string.Format("{0:F2}", copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78) + "",

                            //IL
                            rowIL[0], rowIL[1], rowIL[2], rowIL[3], rowIL[4], rowIL[5],
                            rowIL[6], rowIL[7], rowIL[8], rowIL[9], rowIL[10], rowIL[11],
                            //NEXT
                            rowNEXT[0], rowNEXT[1], rowNEXT[2], rowNEXT[3], rowNEXT[4], rowNEXT[5],
                            rowNEXT[6], rowNEXT[7], rowNEXT[8], rowNEXT[9], rowNEXT[10], rowNEXT[11],
                            rowNEXT[12], rowNEXT[13], rowNEXT[14], rowNEXT[15], rowNEXT[16], rowNEXT[17],
                            rowNEXT[18], rowNEXT[19], rowNEXT[20], rowNEXT[21], rowNEXT[22], rowNEXT[23],
                            rowNEXT[24], rowNEXT[25], rowNEXT[26], rowNEXT[27], rowNEXT[28], rowNEXT[29],
                            rowNEXT[30], rowNEXT[31], rowNEXT[32], rowNEXT[33], rowNEXT[34], rowNEXT[35],
                            //PSNEXT
                            rowPSNEXT[0], rowPSNEXT[1], rowPSNEXT[2], rowPSNEXT[3], rowPSNEXT[4], rowPSNEXT[5],
                            rowPSNEXT[6], rowPSNEXT[7], rowPSNEXT[8], rowPSNEXT[9], rowPSNEXT[10], rowPSNEXT[11],
                            rowPSNEXT[12], rowPSNEXT[13], rowPSNEXT[14], rowPSNEXT[15], rowPSNEXT[16], rowPSNEXT[17],
                            rowPSNEXT[18], rowPSNEXT[19], rowPSNEXT[20], rowPSNEXT[21], rowPSNEXT[22], rowPSNEXT[23],
                            //ACRN
                            rowACRN[0], rowACRN[1], rowACRN[2], rowACRN[3], rowACRN[4], rowACRN[5],
                            rowACRN[6], rowACRN[7], rowACRN[8], rowACRN[9], rowACRN[10], rowACRN[11],
                            rowACRN[12], rowACRN[13], rowACRN[14], rowACRN[15], rowACRN[16], rowACRN[17],
                            rowACRN[18], rowACRN[19], rowACRN[20], rowACRN[21], rowACRN[22], rowACRN[23],
                            rowACRN[24], rowACRN[25], rowACRN[26], rowACRN[27], rowACRN[28], rowACRN[29],
                            rowACRN[30], rowACRN[31], rowACRN[32], rowACRN[33], rowACRN[34], rowACRN[35],
                            //PSACRN
                            rowPSACRN[0], rowPSACRN[1], rowPSACRN[2], rowPSACRN[3], rowPSACRN[4], rowPSACRN[5],
                            rowPSACRN[6], rowPSACRN[7], rowPSACRN[8], rowPSACRN[9], rowPSACRN[10], rowPSACRN[11],
                            rowPSACRN[12], rowPSACRN[13], rowPSACRN[14], rowPSACRN[15], rowPSACRN[16], rowPSACRN[17],
                            rowPSACRN[18], rowPSACRN[19], rowPSACRN[20], rowPSACRN[21], rowPSACRN[22], rowPSACRN[23],
                            //RL
                            rowRL[0], rowRL[1], rowRL[2], rowRL[3], rowRL[4], rowRL[5],
                            rowRL[6], rowRL[7], rowRL[8], rowRL[9], rowRL[10], rowRL[11],
                            rowRL[12], rowRL[13], rowRL[14], rowRL[15], rowRL[16], rowRL[17],
                            rowRL[18], rowRL[19], rowRL[20], rowRL[21], rowRL[22], rowRL[23],
                            //ACRF
                            rowACRF[0], rowACRF[1], rowACRF[2], rowACRF[3], rowACRF[4], rowACRF[5],
                            rowACRF[6], rowACRF[7], rowACRF[8], rowACRF[9], rowACRF[10], rowACRF[11],
                            rowACRF[12], rowACRF[13], rowACRF[14], rowACRF[15], rowACRF[16], rowACRF[17],
                            rowACRF[18], rowACRF[19], rowACRF[20], rowACRF[21], rowACRF[22], rowACRF[23],
                            rowACRF[24], rowACRF[25], rowACRF[26], rowACRF[27], rowACRF[28], rowACRF[29],
                            rowACRF[30], rowACRF[31], rowACRF[32], rowACRF[33], rowACRF[34], rowACRF[35],
                            rowACRF[36], rowACRF[37], rowACRF[38], rowACRF[39], rowACRF[40], rowACRF[41],
                            rowACRF[42], rowACRF[43], rowACRF[44], rowACRF[45], rowACRF[46], rowACRF[47],
                            rowACRF[48], rowACRF[49], rowACRF[50], rowACRF[51], rowACRF[52], rowACRF[53],
                            rowACRF[54], rowACRF[55], rowACRF[56], rowACRF[57], rowACRF[58], rowACRF[59],
                            rowACRF[60], rowACRF[61], rowACRF[62], rowACRF[63], rowACRF[64], rowACRF[65],
                            rowACRF[66], rowACRF[67], rowACRF[68], rowACRF[69], rowACRF[70], rowACRF[71],
                            //PSACRF
                            rowPSACRF[0], rowPSACRF[1], rowPSACRF[2], rowPSACRF[3], rowPSACRF[4], rowPSACRF[5],
                            rowPSACRF[6], rowPSACRF[7], rowPSACRF[8], rowPSACRF[9], rowPSACRF[10], rowPSACRF[11],
                            rowPSACRF[12], rowPSACRF[13], rowPSACRF[14], rowPSACRF[15], rowPSACRF[16], rowPSACRF[17],
                            rowPSACRF[18], rowPSACRF[19], rowPSACRF[20], rowPSACRF[21], rowPSACRF[22], rowPSACRF[23],

                "","","","","","","","","","",
                "","","","","","","","","","",
                "","","","","","","","","","",
                        }
                        };

                    // Appends the row exactly as the other branch does. In this row the feet
                    // column multiplies the raw length by 3.28 and rounds to one decimal away from
                    // zero, so 45.25 becomes 148.42 and then 148.4. It skips the 9000 dash rule,
                    // so a dashed meter column can sit beside a numeric feet column. DC
                    // resistances use F2, so 3.14159 prints as 3.14 in a dot culture; these values
                    // and the worst margins use the restored thread culture.
                    foreach (String[] sampleArray in layoutA)
                        sb.AppendLine(string.Join(delimiter, sampleArray));
                }
            }
        }
    }
}
