/*
 * Writes a recertified copper test result back over the stored row for one autotest id in a SQL
 * Server Compact table. It first checks database version compatibility. It then holds _lock_db,
 * opens a connection, seeks the row through AUTOTEST_IDX, and continues only if the row's stored
 * test type parses to copper. Summaries, scaled measurements, per-pair results, worst-plot details
 * and limits are staged on that row with SetValue. Sweep curves, limit curves and locator traces
 * are collected as tagged blocks in a CoBinFormat, whose stream is compressed into a single
 * column, and one Update at the end commits the row.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using eXport.Structure;
using System.Data.SqlServerCe;

namespace eXport.APIs.DatabaseModule
{
   public partial class Database_1_0 
   {
      /// <summary>
      /// Returns true only when a row for autotest_id exists, holds a copper test, and has been
      /// updated. It returns false for an incompatible database, an unknown id, or a row of another
      /// test type. Every written value is read from copper_test_result: its summary, measurement
      /// data, locator data, updated_limit and limit_ldi, and every array slot indexed below. All
      /// of these must therefore be populated before the call, including curve slots whose blocks
      /// end up not being written.
      /// </summary>
      public bool recertifyCopperTestResult(string autotest_id, CopperStructure.CopperTestResult copper_test_result)
      {
         // The compatibility check runs before the lock is taken and before any connection exists,
         // so a mismatch leaves the database untouched.
         if (!checkDatabaseVersionCompatibility().Compatible)
         {
            // On a version mismatch the user is told through a localized error box, and the caller
            // only receives false, the same value used for a missing or non-copper row.
            CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Export_File_Incompatible, eXport.Localization.GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            return false;
         }

         // _lock_db is held across the whole seek, stage and update sequence, so this write cannot
         // interleave with any other code that locks the same object. The compatibility message
         // above is shown outside the lock.
         lock (_lock_db)
         {
               //
               // Create Binary Object Graph plots data stream..
               //
               //
               CoBinFormat BinPlots = new CoBinFormat();
               //
               // Create the Database Connection
               //
               SqlCeConnection conn = new SqlCeConnection(connectionString);
               // connectionString is shared state of the class. The connection opened here is
               // closed and disposed on each of the three return paths below, together with the
               // result set and the command created from it. BinPlots, created just before,
               // collects each tagged block until its stream is read near the end.
               conn.Open();
               SqlCeCommand cmd = conn.CreateCommand();
               // TableDirect opens TEST_RESULT_TABLE by name instead of running a query text.
               cmd.CommandText = TEST_RESULT_TABLE;
               cmd.CommandType = CommandType.TableDirect;
               // Naming AUTOTEST_IDX makes the Seek below compare autotest_id against that index's
               // key rather than scan the table.
               cmd.IndexName = AUTOTEST_IDX;

               // Updatable is what allows SetValue and the final Update to write into the current
               // row; Scrollable is requested alongside it.
               SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable);

               // FirstEqual positions on the first index entry whose key equals autotest_id. If
               // the id occurs more than once, only that first row is rewritten. If none matches,
               // control goes to the last else branch, which cleans up and returns false.
               if (rs.Seek(DbSeekOptions.FirstEqual, autotest_id))
               {
                  // After a successful Seek, Read makes the found row current, so GetString and
                  // SetValue act on it.
                  rs.Read();

                  // Each column constant is split at spaces and only the text before the first
                  // space is used as the column name, so a constant such as "NAME rest" resolves
                  // to NAME. The same lookup repeats for every column below. The stored test type
                  // text is parsed back to a TestType. Any type other than COPPER goes to the else
                  // branch, which returns false with nothing staged.
                  if (CommonStructure.getTestTypeFromString(rs.GetString(rs.GetOrdinal(TEST_TYPE.Split(' ')[0]))) == CommonStructure.TestType.COPPER)
                  {
                     // Values staged from here on only change the current row in the result set;
                     // nothing reaches the table until Update near the end. Enum-valued results
                     // such as overall_result are stored as their ToString text.
                     rs.SetValue(rs.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), copper_test_result.copper_summary.overall_result.ToString());
                     // Limit name and standard come from autotest_info_common. The limit file
                     // version and description on the next lines come from updated_limit, as do
                     // the grade, the interface and the limit curves further down.
                     rs.SetValue(rs.GetOrdinal(LIMIT.Split(' ')[0]), copper_test_result.autotest_info_common.limitname);
                     rs.SetValue(rs.GetOrdinal(STANDARD.Split(' ')[0]), copper_test_result.autotest_info_common.limitstandard);
                     rs.SetValue(rs.GetOrdinal(LIMITFILE_VERSION.Split(' ')[0]), copper_test_result.updated_limit.chlimitVersion);
                     rs.SetValue(rs.GetOrdinal(LIMIT_DESCRIPTION.Split(' ')[0]), copper_test_result.updated_limit.chlimitDescription);
                     // The recertified flag is copied exactly as the caller set it in
                     // autotest_info_common; this method never sets it.
                     rs.SetValue(rs.GetOrdinal(RECERTIFIED.Split(' ')[0]), copper_test_result.autotest_info_common.recertified);
                     // copper_parameters is stored whole. The same value later decides, through
                     // RETURN_LOSS_PHASE_OPTION, whether phase curves are added to the plot
                     // stream.
                     rs.SetValue(rs.GetOrdinal(COPPER_TEST_PARAMS.Split(' ')[0]), copper_test_result.copper_summary.copper_parameters);

                     // Each of the eight summary groups (IL, RL, NEXT, ACRF, ACRN, PSNEXT, PSACRF,
                     // PSACRN) is written as a result text followed by a worst margin.
                     rs.SetValue(rs.GetOrdinal(IL_RESULT.Split(' ')[0]), copper_test_result.copper_summary.IL.testResultType.ToString());
                     // Margins are stored as tenths in a 16-bit integer. The value from
                     // roundOneDecimal is multiplied by 10 and the cast drops any remaining
                     // fraction toward zero, so a returned margin of 3.4 becomes 34 and -1.2
                     // becomes -12. The margin must lie within about -3276.8 to 3276.7 for the
                     // tenths to fit in Int16.
                     rs.SetValue(rs.GetOrdinal(IL_MARGIN.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.IL.f_worst_margin) * 10.0f));

                     rs.SetValue(rs.GetOrdinal(RL_RESULT.Split(' ')[0]), copper_test_result.copper_summary.RL.testResultType.ToString());
                     // Return loss margin uses the same tenths Int16 encoding as insertion loss; a
                     // reader divides the stored integer by 10.
                     rs.SetValue(rs.GetOrdinal(RL_MARGIN.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.RL.f_worst_margin) * 10.0f));

                     // NEXT result text and tenths-encoded margin, in the same form as the groups
                     // above.
                     rs.SetValue(rs.GetOrdinal(NEXT_RESULT.Split(' ')[0]), copper_test_result.copper_summary.NEXT.testResultType.ToString());
                     rs.SetValue(rs.GetOrdinal(NEXT_MARGIN.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.NEXT.f_worst_margin) * 10.0f));

                     // ACRF summary pair: result as enum text, margin as tenths in Int16.
                     rs.SetValue(rs.GetOrdinal(ACRF_RESULT.Split(' ')[0]), copper_test_result.copper_summary.ACRF.testResultType.ToString());
                     rs.SetValue(rs.GetOrdinal(ACRF_MARGIN.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.ACRF.f_worst_margin) * 10.0f));

                     // ACRN summary pair, encoded the same way.
                     rs.SetValue(rs.GetOrdinal(ACRN_RESULT.Split(' ')[0]), copper_test_result.copper_summary.ACRN.testResultType.ToString());
                     rs.SetValue(rs.GetOrdinal(ACRN_MARGIN.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.ACRN.f_worst_margin) * 10.0f));

                     // PSNEXT summary pair; its curves are not packed into the plot stream in this
                     // method, only its limit curve is.
                     rs.SetValue(rs.GetOrdinal(PSNEXT_RESULT.Split(' ')[0]), copper_test_result.copper_summary.PSNEXT.testResultType.ToString());
                     rs.SetValue(rs.GetOrdinal(PSNEXT_MARGIN.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.PSNEXT.f_worst_margin) * 10.0f));

                     // PSACRF summary pair with the same encoding.
                     rs.SetValue(rs.GetOrdinal(PSACRF_RESULT.Split(' ')[0]), copper_test_result.copper_summary.PSACRF.testResultType.ToString());
                     rs.SetValue(rs.GetOrdinal(PSACRF_MARGIN.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.PSACRF.f_worst_margin) * 10.0f));

                     // PSACRN summary pair, the last of the eight groups.
                     rs.SetValue(rs.GetOrdinal(PSACRN_RESULT.Split(' ')[0]), copper_test_result.copper_summary.PSACRN.testResultType.ToString());
                     rs.SetValue(rs.GetOrdinal(PSACRN_MARGIN.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.PSACRN.f_worst_margin) * 10.0f));

                     // Per-pair DC resistance and the delta go through roundtwodecimalToShort, a
                     // different conversion from the tenths encoding used for margins. A reader of
                     // these columns must undo that function rather than divide by 10.
                     rs.SetValue(rs.GetOrdinal(DC_RES_PAIR_12.Split(' ')[0]), DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12));
                     rs.SetValue(rs.GetOrdinal(DC_RES_PAIR_36.Split(' ')[0]), DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36));
                     rs.SetValue(rs.GetOrdinal(DC_RES_PAIR_45.Split(' ')[0]), DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45));
                     rs.SetValue(rs.GetOrdinal(DC_RES_PAIR_78.Split(' ')[0]), DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78));
                     rs.SetValue(rs.GetOrdinal(DC_RES_DELTA.Split(' ')[0]), DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta));

                     // Per-pair resistance results and the delta result are stored as enum text
                     // via ToString, matching the numeric columns just written.
                     rs.SetValue(rs.GetOrdinal(DC_RES_PAIR_RESULT_12.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12.ToString());
                     rs.SetValue(rs.GetOrdinal(DC_RES_PAIR_RESULT_36.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36.ToString());
                     rs.SetValue(rs.GetOrdinal(DC_RES_PAIR_RESULT_45.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45.ToString());
                     rs.SetValue(rs.GetOrdinal(DC_RES_PAIR_RESULT_78.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78.ToString());
                     rs.SetValue(rs.GetOrdinal(DC_RES_DELTA_RESULT.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.resistance_delta.ToString());
                     // The three overall resistance and unbalance results are read from
                     // copper_summary, not from mis_meas_data. They are stored as computed there
                     // and are not derived from the per-pair results in this method.
                     rs.SetValue(rs.GetOrdinal(OVERALL_DC_RESISTANCE_RESULT.Split(' ')[0]), copper_test_result.copper_summary.overall_resistance_result.ToString());
                     rs.SetValue(rs.GetOrdinal(OVERALL_DCRU_INP_RESULT.Split(' ')[0]), copper_test_result.copper_summary.Result_Res_Unbal_PAIR.ToString());
                     rs.SetValue(rs.GetOrdinal(OVERALL_DCRU_P2P_RESULT.Split(' ')[0]), copper_test_result.copper_summary.Result_Res_Unbal_P2P.ToString());

                     // Pair-to-pair unbalance ratio results cover the six pair combinations plus
                     // an overall entry. They come from ResultP2P_Unbalnce_Ratio; the value
                     // results from ResultP2P_Unbalance follow in the VAL columns.
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_1236.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_36.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_1245.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_45.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_1278.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_78.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_3645.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_45.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_3678.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_78.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_4578.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair45_78.ToString());
                     // The overall ratio result is written here as text; the overall ratio number
                     // itself comes from copper_summary near the end.
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_OVERALL.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Overall.ToString());

                     // Value results mirror the ratio results above: six combinations plus
                     // overall, all as enum text.
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_1236.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_36.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_1245.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_45.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_1278.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_78.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_3645.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_45.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_3678.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_78.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_4578.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair45_78.ToString());
                     // As with the ratios, the overall value number is written near the end from
                     // copper_summary, not from mis_meas_data.
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_OVERALL.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Overall.ToString());

                     // Pair-to-pair ratios use the tenths Int16 encoding, while the values below
                     // use roundthreedecimalToShort. The limits written later scale the matching
                     // ratio limits by 10 and the value limits by 1000.
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_1236.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_36) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_1245.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_45) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_1278.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_78) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_3645.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_45) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_3678.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_78) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_PAIR_4578.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair45_78) * 10.0f));

                     // Only the six combinations are stored for values and ratios; there is no
                     // overall slot in these column groups.
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_1236.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_36));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_1245.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_45));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_1278.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_78));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_3645.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_45));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_3678.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_78));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VAL_PAIR_4578.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair45_78));

                     // In-pair unbalance follows the pair-to-pair layout but per single pair (12,
                     // 36, 45, 78). Ratio results come first, then value results, then
                     // tenths-encoded ratios, then roundthreedecimalToShort values.
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_12.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_12.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_36.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_36.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_45.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_45.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_78.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_78.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_OVERALL.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.Overall.ToString());

                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_12.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_12.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_36.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_36.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_45.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_45.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_78.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_78.ToString());
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_OVERALL.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.Overall.ToString());

                     // In-pair ratios as tenths in Int16; a ratio of 1.7 after roundOneDecimal is
                     // stored as 17.
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_12.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_12) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_36.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_36) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_45.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_45) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_PAIR_78.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_78) * 10.0f));

                     // In-pair unbalance values use the same three-decimal conversion as the
                     // pair-to-pair values.
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_12.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_12));
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_36.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_36));
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_45.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_45));
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VAL_PAIR_78.Split(' ')[0]), DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_78));

                     // Per-pair lengths are tenths in Int16, like the margins. A length of 87.3
                     // after roundOneDecimal is stored as 873, and a length must stay below about
                     // 3276.8 to fit.
                     rs.SetValue(rs.GetOrdinal(LENGTH_PAIR_12.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_pair_12) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(LENGTH_PAIR_36.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_pair_36) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(LENGTH_PAIR_45.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_pair_45) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(LENGTH_PAIR_78.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_pair_78) * 10.0f));
                     // Unlike the per-pair lengths, the overall length is not cast. SetValue
                     // receives the tenths value as a float, so the 16-bit range does not apply at
                     // this point.
                     rs.SetValue(rs.GetOrdinal(OVERALL_LENGTH.Split(' ')[0]), DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_overall_length) * 10.0f);

                     // Length and delay results are passed without the ToString used for the
                     // resistance and unbalance results, so each column receives the field value
                     // in its own type.
                     rs.SetValue(rs.GetOrdinal(LENGTH_PAIR_RESULT_12.Split(' ')[0]), copper_test_result.copper_summary.result_length.pair_12);
                     rs.SetValue(rs.GetOrdinal(LENGTH_PAIR_RESULT_36.Split(' ')[0]), copper_test_result.copper_summary.result_length.pair_36);
                     rs.SetValue(rs.GetOrdinal(LENGTH_PAIR_RESULT_45.Split(' ')[0]), copper_test_result.copper_summary.result_length.pair_45);
                     rs.SetValue(rs.GetOrdinal(LENGTH_PAIR_RESULT_78.Split(' ')[0]), copper_test_result.copper_summary.result_length.pair_78);
                     rs.SetValue(rs.GetOrdinal(OVERALL_LENGTH_RESULT.Split(' ')[0]), copper_test_result.copper_summary.result_length.overall_length);

                     // Round-trip delays are stored as tenths in Int16 after roundOneDecimal, the
                     // same encoding as margins and lengths.
                     rs.SetValue(rs.GetOrdinal(RTDELAY_PAIR_12.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(RTDELAY_PAIR_36.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(RTDELAY_PAIR_45.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(RTDELAY_PAIR_78.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78) * 10.0f));
                     // Delay skew uses the same tenths encoding; a skew of 12.5 is stored as 125.
                     rs.SetValue(rs.GetOrdinal(RTDELAY_SKEW.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew) * 10.0f));

                     // Delay results, like the length results, are written without conversion to
                     // text.
                     rs.SetValue(rs.GetOrdinal(RTDELAY_PAIR_RESULT_12.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12);
                     rs.SetValue(rs.GetOrdinal(RTDELAY_PAIR_RESULT_36.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36);
                     rs.SetValue(rs.GetOrdinal(RTDELAY_PAIR_RESULT_45.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45);
                     rs.SetValue(rs.GetOrdinal(RTDELAY_PAIR_RESULT_78.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78);
                     rs.SetValue(rs.GetOrdinal(RTDELAY_SKEW_RESULT.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew);


                     //
                     // Additional test parameters
                     //
                     rs.SetValue(rs.GetOrdinal(TOTAL_FREQ_POINTS.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts);
                     // Both point counts come from RF_sweep_freq. i_total_freq_pts also sets how
                     // many points are packed from every sweep and limit curve below, while the
                     // display count is only stored by this method.
                     rs.SetValue(rs.GetOrdinal(TOTAL_FREQ_POINTS_DISPLAY.Split(' ')[0]), copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                     // The maximum limit frequency is taken from updated_limit, not from the
                     // measurement sweep.
                     rs.SetValue(rs.GetOrdinal(MAX_LIMIT_FREQ.Split(' ')[0]), copper_test_result.updated_limit.i_max_limit_freq);




                     //
                     // Create Binary plots data
                     //
                     float[] IL_1_2 = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points;
                     // Curve arrays are read from fixed slots: pair_wise slots 0 to 3 for the four
                     // pairs, and pair_combo slots 0 to 5 for the six combinations. These reads
                     // happen regardless of the conditions further down, so each indexed slot must
                     // exist even when its block is not written.
                     float[] IL_3_6 = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points;
                     float[] IL_4_5 = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points;
                     float[] IL_7_8 = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points;
                     float[] RL_LOC_PAIR_12 = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points;
                     float[] RL_LOC_PAIR_36 = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points;
                     float[] RL_LOC_PAIR_45 = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points;
                     float[] RL_LOC_PAIR_78 = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points;
                     // Return loss and NEXT are gathered from both local and remote measurement
                     // data. Insertion loss and the phase curves are taken from the local side
                     // only.
                     float[] RL_REM_PAIR_12 = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points;
                     float[] RL_REM_PAIR_36 = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points;
                     float[] RL_REM_PAIR_45 = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points;
                     float[] RL_REM_PAIR_78 = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points;
                     // NEXT combinations are read in slot order 0 to 5, which is also the order
                     // they are handed to the combo packer.
                     float[] NEXT_12_36 = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points;
                     float[] NEXT_12_45 = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points;
                     float[] NEXT_12_78 = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points;
                     float[] NEXT_36_45 = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points;
                     float[] NEXT_36_78 = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points;
                     float[] NEXT_45_78 = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points;
                     // Remote NEXT reads the same six slots as local NEXT, so both blocks share a
                     // layout.
                     float[] REM_NEXT_12_36 = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points;
                     float[] REM_NEXT_12_45 = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points;
                     float[] REM_NEXT_12_78 = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points;
                     float[] REM_NEXT_36_45 = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points;
                     float[] REM_NEXT_36_78 = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points;
                     float[] REM_NEXT_45_78 = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points;


                     // ACRF uses twelve slots of pair_combo_acrf, and the variable order does not
                     // follow the slot order: slots 7, 8, 0, 1, 9, 10, 2, 3, 11, 4, 5, 6 are read
                     // here in turn. The argument order given to getBytesForPairComboACRF later
                     // decides the layout of the ACRF block.
                     float[] ACRF_12_36 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points;
                     float[] ACRF_12_45 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points;
                     float[] ACRF_12_36_36_12 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points;
                     float[] ACRF_12_45_45_12 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points;
                     float[] ACRF_12_78 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points;
                     float[] ACRF_36_45 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points;
                     float[] ACRF_36_78 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points;
                     float[] ACRF_45_36 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points;
                     float[] ACRF_45_78 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points;
                     float[] ACRF_78_36 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points;
                     float[] ACRF_78_45 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points;
                     float[] ACRF_78_78 = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points;
                     // The remote ACRF variables read exactly the same slots as the local ones,
                     // one for one.
                     float[] REM_ACRF_12_36 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points;
                     float[] REM_ACRF_12_45 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points;
                     float[] REM_ACRF_12_36_36_12 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points;
                     float[] REM_ACRF_12_45_45_12 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points;
                     float[] REM_ACRF_12_78 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points;
                     float[] REM_ACRF_36_45 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points;
                     float[] REM_ACRF_36_78 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points;
                     float[] REM_ACRF_45_36 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points;
                     float[] REM_ACRF_45_78 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points;
                     float[] REM_ACRF_78_36 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points;
                     float[] REM_ACRF_78_45 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points;
                     float[] REM_ACRF_78_78 = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points;

                     // Locator traces come from copper_locator_data rather than measurement data.
                     // Return loss has four pair-wise traces; NEXT, further down, has six
                     // combinations.
                     float[] fRLlocPairData1 = copper_test_result.copper_locator_data.RLlocatorData[0].f_pair_data_points;
                     float[] fRLlocPairData2 = copper_test_result.copper_locator_data.RLlocatorData[1].f_pair_data_points;
                     float[] fRLlocPairData3 = copper_test_result.copper_locator_data.RLlocatorData[2].f_pair_data_points;
                     float[] fRLlocPairData4 = copper_test_result.copper_locator_data.RLlocatorData[3].f_pair_data_points;

                     // Each locator data array has a position array in the same slot, packed as a
                     // separate block.
                     float[] fRLlocPairPos1 = copper_test_result.copper_locator_data.RLlocatorPosition[0].f_pair_data_points;
                     float[] fRLlocPairPos2 = copper_test_result.copper_locator_data.RLlocatorPosition[1].f_pair_data_points;
                     float[] fRLlocPairPos3 = copper_test_result.copper_locator_data.RLlocatorPosition[2].f_pair_data_points;
                     float[] fRLlocPairPos4 = copper_test_result.copper_locator_data.RLlocatorPosition[3].f_pair_data_points;

                     // NEXT locator data slots 0 to 5, named by pair numbers 1 to 4 rather than by
                     // wire pairs.
                     float[] fNEXTlocPairData1_2 = copper_test_result.copper_locator_data.NEXTlocatorData[0].f_pair_data_points;
                     float[] fNEXTlocPairData1_3 = copper_test_result.copper_locator_data.NEXTlocatorData[1].f_pair_data_points;
                     float[] fNEXTlocPairData1_4 = copper_test_result.copper_locator_data.NEXTlocatorData[2].f_pair_data_points;
                     float[] fNEXTlocPairData2_3 = copper_test_result.copper_locator_data.NEXTlocatorData[3].f_pair_data_points;
                     float[] fNEXTlocPairData2_4 = copper_test_result.copper_locator_data.NEXTlocatorData[4].f_pair_data_points;
                     float[] fNEXTlocPairData3_4 = copper_test_result.copper_locator_data.NEXTlocatorData[5].f_pair_data_points;

                     // NEXT locator positions, slot for slot with the data arrays above.
                     float[] fNEXTlocPairPos1_2 = copper_test_result.copper_locator_data.NEXTlocatorPosition[0].f_pair_data_points;
                     float[] fNEXTlocPairPos1_3 = copper_test_result.copper_locator_data.NEXTlocatorPosition[1].f_pair_data_points;
                     float[] fNEXTlocPairPos1_4 = copper_test_result.copper_locator_data.NEXTlocatorPosition[2].f_pair_data_points;
                     float[] fNEXTlocPairPos2_3 = copper_test_result.copper_locator_data.NEXTlocatorPosition[3].f_pair_data_points;
                     float[] fNEXTlocPairPos2_4 = copper_test_result.copper_locator_data.NEXTlocatorPosition[4].f_pair_data_points;
                     float[] fNEXTlocPairPos3_4 = copper_test_result.copper_locator_data.NEXTlocatorPosition[5].f_pair_data_points;

                     // Phase curves are fetched here without any condition but are written only
                     // when the phase option bit is set further down.
                     float[] RLphasePair1 = copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[0].f_pair_data_points;
                     float[] RLphasePair2 = copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[1].f_pair_data_points;
                     float[] RLphasePair3 = copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[2].f_pair_data_points;
                     float[] RLphasePair4 = copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[3].f_pair_data_points;

                     // NEXT phase combinations in slot order 0 to 5, as for NEXT itself.
                     float[] NEXTphase12_36 = copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[0].f_pair_data_points;
                     float[] NEXTphase12_45 = copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[1].f_pair_data_points;
                     float[] NEXTphase12_78 = copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[2].f_pair_data_points;
                     float[] NEXTphase36_45 = copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[3].f_pair_data_points;
                     float[] NEXTphase36_78 = copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[4].f_pair_data_points;
                     float[] NEXTphase45_78 = copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[5].f_pair_data_points;

                     // Sweep-related blocks are skipped entirely when the sweep has no points. A
                     // result without RF data still gets a plot stream, holding only the later
                     // blocks whose own conditions hold.
                     if (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts > 0)
                     {
                        // The frequency block is built from the sweep setting and the point count.
                        // Every curve block after it is packed with the same i_total_freq_pts
                        // count.
                        BinPlots.insertParamData(DataConversion.getBytesForStepSize(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.FREQ_SWEEP);

                        // Pair-wise blocks take the four pair arrays in 12, 36, 45, 78 order.
                        BinPlots.insertParamData(DataConversion.getBytesForPairWise(IL_1_2, IL_3_6, IL_4_5, IL_7_8, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_IL);
                        BinPlots.insertParamData(DataConversion.getBytesForPairWise(RL_LOC_PAIR_12, RL_LOC_PAIR_36, RL_LOC_PAIR_45, RL_LOC_PAIR_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_RL);
                        // Pair-combo blocks take the six combinations in the order of their slots
                        // 0 to 5.
                        BinPlots.insertParamData(DataConversion.getBytesForPairCombo(NEXT_12_36, NEXT_12_45, NEXT_12_78, NEXT_36_45, NEXT_36_78, NEXT_45_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_NEXT);
                        // ACRF arguments are passed by source slot as 0, 1, 2, 3, 11, 4, 5, 7, 8,
                        // 9, 10, 6. For example, the first argument ACRF_12_36_36_12 came from
                        // slot 0, and the fifth, ACRF_45_78, from slot 11. Changing either the
                        // reads above or this order changes the packed layout.
                        BinPlots.insertParamData(DataConversion.getBytesForPairComboACRF(ACRF_12_36_36_12, ACRF_12_45_45_12, ACRF_36_78, ACRF_45_36, ACRF_45_78, ACRF_78_36, ACRF_78_45, ACRF_12_36, ACRF_12_45, ACRF_12_78, ACRF_36_45, ACRF_78_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_ACRF);

                        // Remote blocks cover only return loss, NEXT and ACRF; no remote insertion
                        // loss block is written.
                        BinPlots.insertParamData(DataConversion.getBytesForPairWise(RL_REM_PAIR_12, RL_REM_PAIR_36, RL_REM_PAIR_45, RL_REM_PAIR_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.REM_RL);
                        BinPlots.insertParamData(DataConversion.getBytesForPairCombo(REM_NEXT_12_36, REM_NEXT_12_45, REM_NEXT_12_78, REM_NEXT_36_45, REM_NEXT_36_78, REM_NEXT_45_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.REM_NEXT);
                        // The remote ACRF call repeats the local argument order exactly, keeping
                        // both blocks in the same layout.
                        BinPlots.insertParamData(DataConversion.getBytesForPairComboACRF(REM_ACRF_12_36_36_12, REM_ACRF_12_45_45_12, REM_ACRF_36_78, REM_ACRF_45_36, REM_ACRF_45_78, REM_ACRF_78_36, REM_ACRF_78_45, REM_ACRF_12_36, REM_ACRF_12_45, REM_ACRF_12_78, REM_ACRF_36_45, REM_ACRF_78_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.REM_ACRF);
                     }

                     // copper_parameters is a flag set. ANDing it with RETURN_LOSS_PHASE_OPTION
                     // keeps only that bit, so the result is non-zero when the option is on. For
                     // example, flags holding that option plus others AND to the option value
                     // itself, which is greater than zero.
                     if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.RETURN_LOSS_PHASE_OPTION) > 0)
                     {
                        // Phase blocks use i_total_freq_pts as their count, but only the option
                        // bit governs them, not the point-count test above.
                        BinPlots.insertParamData(DataConversion.getBytesForPairWise(RLphasePair1, RLphasePair2, RLphasePair3, RLphasePair4, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_RL_PHASE);
                        BinPlots.insertParamData(DataConversion.getBytesForPairCombo(NEXTphase12_36, NEXTphase12_45, NEXTphase12_78, NEXTphase36_45, NEXTphase36_78, NEXTphase45_78, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_NEXT_PHASE);
                     }




                     //
                     // Pull Out Worst plot ID and Its frequency
                     //
                     rs.SetValue(rs.GetOrdinal(IL_W_PLOT_DEVICE.Split(' ')[0]), copper_test_result.copper_summary.IL.worstPlot.worst_plot_device.ToString());
                     // Each worst-plot group records the device (as text), pair id, margin and
                     // margin frequency. The margin here is worstPlot.f_worst_margin written
                     // unscaled, unlike the tenths-encoded IL_MARGIN written earlier from
                     // IL.f_worst_margin.
                     rs.SetValue(rs.GetOrdinal(IL_W_PLOT_PAIR_ID.Split(' ')[0]), copper_test_result.copper_summary.IL.worstPlot.i_plot_pair_id);
                     rs.SetValue(rs.GetOrdinal(IL_F_W_MARGIN.Split(' ')[0]), copper_test_result.copper_summary.IL.worstPlot.f_worst_margin);
                     rs.SetValue(rs.GetOrdinal(IL_N_W_MARGIN_FREQ.Split(' ')[0]), copper_test_result.copper_summary.IL.worstPlot.i_worst_margin_freq);
                     //
                     // save worst margin freq, and worst margin per plot
                     //
                     rs.SetValue(rs.GetOrdinal(IL_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot));
                     // Per-plot worst margins and their frequencies go straight into their own
                     // columns as byte arrays, not into BinPlots. Floats and ints use separate
                     // converters.
                     rs.SetValue(rs.GetOrdinal(IL_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot));

                     // Each measurement keeps separate Local and Remote per-plot arrays, even
                     // insertion loss, whose curves above are taken from the local side only.
                     rs.SetValue(rs.GetOrdinal(IL_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.IL.Remote.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(IL_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.IL.Remote.i_worst_margin_freq_per_plot));




                     // Return loss repeats the same eight-column pattern: four worst-plot fields,
                     // then local and remote per-plot arrays.
                     rs.SetValue(rs.GetOrdinal(RL_W_PLOT_DEVICE.Split(' ')[0]), copper_test_result.copper_summary.RL.worstPlot.worst_plot_device.ToString());
                     rs.SetValue(rs.GetOrdinal(RL_W_PLOT_PAIR_ID.Split(' ')[0]), copper_test_result.copper_summary.RL.worstPlot.i_plot_pair_id);
                     rs.SetValue(rs.GetOrdinal(RL_F_W_MARGIN.Split(' ')[0]), copper_test_result.copper_summary.RL.worstPlot.f_worst_margin);
                     // The worst margin frequency is stored as given, without scaling.
                     rs.SetValue(rs.GetOrdinal(RL_N_W_MARGIN_FREQ.Split(' ')[0]), copper_test_result.copper_summary.RL.worstPlot.i_worst_margin_freq);
                     //
                     // save worst margin freq, and worst margin per plot
                     //
                     rs.SetValue(rs.GetOrdinal(RL_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(RL_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot));

                     rs.SetValue(rs.GetOrdinal(RL_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(RL_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot));




                     // NEXT worst plot and per-plot arrays in the same layout as IL and RL.
                     rs.SetValue(rs.GetOrdinal(NEXT_W_PLOT_DEVICE.Split(' ')[0]), copper_test_result.copper_summary.NEXT.worstPlot.worst_plot_device.ToString());
                     rs.SetValue(rs.GetOrdinal(NEXT_W_PLOT_PAIR_ID.Split(' ')[0]), copper_test_result.copper_summary.NEXT.worstPlot.i_plot_pair_id);
                     rs.SetValue(rs.GetOrdinal(NEXT_F_W_MARGIN.Split(' ')[0]), copper_test_result.copper_summary.NEXT.worstPlot.f_worst_margin);
                     rs.SetValue(rs.GetOrdinal(NEXT_N_W_MARGIN_FREQ.Split(' ')[0]), copper_test_result.copper_summary.NEXT.worstPlot.i_worst_margin_freq);
                     //
                     // save worst margin freq, and worst margin per plot
                     //
                     rs.SetValue(rs.GetOrdinal(NEXT_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(NEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot));

                     rs.SetValue(rs.GetOrdinal(NEXT_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(NEXT_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot));




                     // PSNEXT has the same summary columns, although only its limit curve, not its
                     // measured curves, is packed in this method.
                     rs.SetValue(rs.GetOrdinal(PSNEXT_W_PLOT_DEVICE.Split(' ')[0]), copper_test_result.copper_summary.PSNEXT.worstPlot.worst_plot_device.ToString());
                     rs.SetValue(rs.GetOrdinal(PSNEXT_W_PLOT_PAIR_ID.Split(' ')[0]), copper_test_result.copper_summary.PSNEXT.worstPlot.i_plot_pair_id);
                     rs.SetValue(rs.GetOrdinal(PSNEXT_F_W_MARGIN.Split(' ')[0]), copper_test_result.copper_summary.PSNEXT.worstPlot.f_worst_margin);
                     rs.SetValue(rs.GetOrdinal(PSNEXT_N_W_MARGIN_FREQ.Split(' ')[0]), copper_test_result.copper_summary.PSNEXT.worstPlot.i_worst_margin_freq);
                     //
                     // save worst margin freq, and worst margin per plot
                     //
                     rs.SetValue(rs.GetOrdinal(PSNEXT_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(PSNEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot));

                     rs.SetValue(rs.GetOrdinal(PSNEXT_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(PSNEXT_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot));




                     // ACRF summary columns; its measured curves are the twelve-slot ACRF blocks
                     // packed above.
                     rs.SetValue(rs.GetOrdinal(ACRF_W_PLOT_DEVICE.Split(' ')[0]), copper_test_result.copper_summary.ACRF.worstPlot.worst_plot_device.ToString());
                     rs.SetValue(rs.GetOrdinal(ACRF_W_PLOT_PAIR_ID.Split(' ')[0]), copper_test_result.copper_summary.ACRF.worstPlot.i_plot_pair_id);
                     rs.SetValue(rs.GetOrdinal(ACRF_F_W_MARGIN.Split(' ')[0]), copper_test_result.copper_summary.ACRF.worstPlot.f_worst_margin);
                     rs.SetValue(rs.GetOrdinal(ACRF_N_W_MARGIN_FREQ.Split(' ')[0]), copper_test_result.copper_summary.ACRF.worstPlot.i_worst_margin_freq);
                     //
                     // save worst margin freq, and worst margin per plot
                     //
                     rs.SetValue(rs.GetOrdinal(ACRF_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(ACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot));

                     rs.SetValue(rs.GetOrdinal(ACRF_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(ACRF_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot));




                     // PSACRF summary columns in the same layout, with a limit curve but no
                     // measured curve block.
                     rs.SetValue(rs.GetOrdinal(PSACRF_W_PLOT_DEVICE.Split(' ')[0]), copper_test_result.copper_summary.PSACRF.worstPlot.worst_plot_device.ToString());
                     rs.SetValue(rs.GetOrdinal(PSACRF_W_PLOT_PAIR_ID.Split(' ')[0]), copper_test_result.copper_summary.PSACRF.worstPlot.i_plot_pair_id);
                     rs.SetValue(rs.GetOrdinal(PSACRF_F_W_MARGIN.Split(' ')[0]), copper_test_result.copper_summary.PSACRF.worstPlot.f_worst_margin);
                     rs.SetValue(rs.GetOrdinal(PSACRF_N_W_MARGIN_FREQ.Split(' ')[0]), copper_test_result.copper_summary.PSACRF.worstPlot.i_worst_margin_freq);
                     //
                     // save worst margin freq, and worst margin per plot
                     //
                     rs.SetValue(rs.GetOrdinal(PSACRF_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(PSACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot));

                     rs.SetValue(rs.GetOrdinal(PSACRF_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(PSACRF_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot));




                     // ACRN and PSACRN likewise have summary columns and limit curves, but no
                     // measured curve blocks in BinPlots.
                     rs.SetValue(rs.GetOrdinal(ACRN_W_PLOT_DEVICE.Split(' ')[0]), copper_test_result.copper_summary.ACRN.worstPlot.worst_plot_device.ToString());
                     rs.SetValue(rs.GetOrdinal(ACRN_W_PLOT_PAIR_ID.Split(' ')[0]), copper_test_result.copper_summary.ACRN.worstPlot.i_plot_pair_id);
                     rs.SetValue(rs.GetOrdinal(ACRN_F_W_MARGIN.Split(' ')[0]), copper_test_result.copper_summary.ACRN.worstPlot.f_worst_margin);
                     rs.SetValue(rs.GetOrdinal(ACRN_N_W_MARGIN_FREQ.Split(' ')[0]), copper_test_result.copper_summary.ACRN.worstPlot.i_worst_margin_freq);
                     //
                     // save worst margin freq, and worst margin per plot
                     //
                     rs.SetValue(rs.GetOrdinal(ACRN_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(ACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot));

                     rs.SetValue(rs.GetOrdinal(ACRN_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(ACRN_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot));




                     rs.SetValue(rs.GetOrdinal(PSACRN_W_PLOT_DEVICE.Split(' ')[0]), copper_test_result.copper_summary.PSACRN.worstPlot.worst_plot_device.ToString());
                     rs.SetValue(rs.GetOrdinal(PSACRN_W_PLOT_PAIR_ID.Split(' ')[0]), copper_test_result.copper_summary.PSACRN.worstPlot.i_plot_pair_id);
                     rs.SetValue(rs.GetOrdinal(PSACRN_F_W_MARGIN.Split(' ')[0]), copper_test_result.copper_summary.PSACRN.worstPlot.f_worst_margin);
                     rs.SetValue(rs.GetOrdinal(PSACRN_N_W_MARGIN_FREQ.Split(' ')[0]), copper_test_result.copper_summary.PSACRN.worstPlot.i_worst_margin_freq);
                     //
                     // save worst margin freq, and worst margin per plot
                     //
                     rs.SetValue(rs.GetOrdinal(PSACRN_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(PSACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot));

                     rs.SetValue(rs.GetOrdinal(PSACRN_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot));
                     rs.SetValue(rs.GetOrdinal(PSACRN_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]), DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot));

                     // Limit grade and interface are enum values from updated_limit stored as
                     // text.
                     rs.SetValue(rs.GetOrdinal(LIMIT_GRADE.Split(' ')[0]), copper_test_result.updated_limit.LimitGrade.ToString());
                     rs.SetValue(rs.GetOrdinal(LIMIT_INTERFACE.Split(' ')[0]), copper_test_result.updated_limit.LimitInterface.ToString());

                     // Limit curves are packed only when there is a sweep, with the same
                     // i_total_freq_pts count as the measured curves.
                     if (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts > 0)
                     {
                        // Each limit is a single curve, so it uses getBytesForFloatArray with an
                        // explicit count rather than the pair-wise or combo packers. The per-plot
                        // margin columns above call it without a count.
                        BinPlots.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_IL);
                        BinPlots.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_Next.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_NEXT);
                        BinPlots.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_PSNEXT);
                        BinPlots.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_RL);
                        BinPlots.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_ACRF);
                        BinPlots.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_PSACRF);
                        BinPlots.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_ACRN);
                        BinPlots.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_PSACRN);
                     }

                     // Locator blocks depend only on their own point counts, not on the sweep. For
                     // both NEXT and return loss, positions are inserted before data.
                     if (copper_test_result.copper_locator_data.iNEXTlocator_PtNumber > 0)
                     {
                        // NEXT locator arrays use the six-combination packer with
                        // iNEXTlocator_PtNumber as the count.
                        BinPlots.insertParamData(DataConversion.getBytesForPairCombo(fNEXTlocPairPos1_2, fNEXTlocPairPos1_3, fNEXTlocPairPos1_4, fNEXTlocPairPos2_3, fNEXTlocPairPos2_4, fNEXTlocPairPos3_4, copper_test_result.copper_locator_data.iNEXTlocator_PtNumber), CoBinFormat.ParameterDataType.LOCATOR_NEXT_POS);
                        BinPlots.insertParamData(DataConversion.getBytesForPairCombo(fNEXTlocPairData1_2, fNEXTlocPairData1_3, fNEXTlocPairData1_4, fNEXTlocPairData2_3, fNEXTlocPairData2_4, fNEXTlocPairData3_4, copper_test_result.copper_locator_data.iNEXTlocator_PtNumber), CoBinFormat.ParameterDataType.LOCATOR_NEXT_DATA);

                     }

                     if (copper_test_result.copper_locator_data.iRLlocator_PtNumber > 0)
                     {
                        // Return loss locator arrays use the four-pair packer with
                        // iRLlocator_PtNumber as the count.
                        BinPlots.insertParamData(DataConversion.getBytesForPairWise(fRLlocPairPos1, fRLlocPairPos2, fRLlocPairPos3, fRLlocPairPos4, copper_test_result.copper_locator_data.iRLlocator_PtNumber), CoBinFormat.ParameterDataType.LOCATOR_RL_POS);
                        BinPlots.insertParamData(DataConversion.getBytesForPairWise(fRLlocPairData1, fRLlocPairData2, fRLlocPairData3, fRLlocPairData4, copper_test_result.copper_locator_data.iRLlocator_PtNumber), CoBinFormat.ParameterDataType.LOCATOR_RL_DATA);

                     }

                     //
                     // add limits for delay, skew, length, resistance, unbalance
                     //
                     rs.SetValue(rs.GetOrdinal(LIMIT_DELAY.Split(' ')[0]), (copper_test_result.limit_ldi.Limit_delay * 10.0f));
                     // Limits from limit_ldi are scaled but neither rounded nor cast, so SetValue
                     // receives the float product. Delay, skew, length, loop resistance and both
                     // ratio limits are multiplied by 10. For example, a length limit of 90 is
                     // stored as 900.
                     rs.SetValue(rs.GetOrdinal(LIMIT_DELAY_SKEW.Split(' ')[0]), (copper_test_result.limit_ldi.Limit_delay_skew * 10.0f));
                     rs.SetValue(rs.GetOrdinal(LIMIT_LENGTH.Split(' ')[0]), (copper_test_result.limit_ldi.Limit_length * 10.0f));
                     rs.SetValue(rs.GetOrdinal(LIMIT_RES_UBAL.Split(' ')[0]), (copper_test_result.limit_ldi.Limit_loop_resistance * 10.0f));
                     // The factor 1000 applies only to the two unbalance value limits, in-pair and
                     // pair-to-pair. A limit of 0.2 is stored as about 200, while their ratio
                     // limits use 10.
                     rs.SetValue(rs.GetOrdinal(LIMIT_DCRU_INP_VAL.Split(' ')[0]), (copper_test_result.limit_ldi.Limit_pair_unbalance * 1000.0f));
                     rs.SetValue(rs.GetOrdinal(LIMIT_DCRU_INP_PER.Split(' ')[0]), (copper_test_result.limit_ldi.Limit_pair_unbalance_ratio * 10.0f));
                     rs.SetValue(rs.GetOrdinal(LIMIT_DCRU_P2P_VAL.Split(' ')[0]), (copper_test_result.limit_ldi.Limit_p2p_unbalance * 1000.0f));
                     rs.SetValue(rs.GetOrdinal(LIMIT_DCRU_P2P_PER.Split(' ')[0]), (copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio * 10.0f));

                     // Overall resistance and the two overall unbalance values come from
                     // copper_summary and are stored unscaled.
                     rs.SetValue(rs.GetOrdinal(RESISTANCE_VALUE_OVERALL.Split(' ')[0]), copper_test_result.copper_summary.f_overall_resistance);
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_VALUE_OVERALL.Split(' ')[0]), copper_test_result.copper_summary.Res_Unbal_PAIR_Val_Overall);
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_VALUE_OVERALL.Split(' ')[0]), copper_test_result.copper_summary.Res_Unbal_P2P_Val_Overall);
                     // The two overall ratios use the tenths Int16 encoding; an overall ratio of
                     // 2.5 after roundOneDecimal is stored as 25.
                     rs.SetValue(rs.GetOrdinal(DCRU_INP_PER_OVERALL.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.Res_Unbal_PAIR_Per_Overall) * 10.0f));
                     rs.SetValue(rs.GetOrdinal(DCRU_P2P_PER_OVERALL.Split(' ')[0]), (Int16)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.Res_Unbal_P2P_Per_Overall) * 10.0f));





                     //
                     // Get the Binary Plots Data Stream and add to table
                     //

                     rs.SetValue(rs.GetOrdinal(PLOTS_STREAM.Split(' ')[0]), DataCompression.compressByteStream(BinPlots.getBinStream()));

                     //
                     // Update
                     //
                     rs.Update();

                     // getBinStream and compression run only after every block has been inserted,
                     // so the stored stream holds all blocks chosen by the conditions above.
                     // Update then commits all staged columns in one write, and only after it
                     // returns are resources released and true returned.
                     conn.Close();

                     // The connection is disposed before the result set and command created from
                     // it, in the same order on all three exits.
                     conn.Dispose();
                     rs.Dispose();
                     cmd.Dispose();
                     // True means the row was found, held a copper test, and has been updated.
                     return true;
                  }
                  else
                  {
                     // The row exists but holds another test type. No SetValue has run, so closing
                     // here discards no changes.
                     conn.Close();

                     conn.Dispose();
                     rs.Dispose();
                     cmd.Dispose();
                     // False for a non-copper row, indistinguishable from the other failure
                     // returns.
                     return false;
                  }
               }
               else
               {
                  // No row matched autotest_id. The result set opened above is still disposed
                  // here, as on the other exits.
                  conn.Close();

                  conn.Dispose();
                  rs.Dispose();
                  cmd.Dispose();
                  // False for an unknown id, the same value as for an incompatible database or a
                  // non-copper row, so callers cannot tell these cases apart from the return
                  // value.
                  return false;
               }
         }
      
      }
   }
   }
