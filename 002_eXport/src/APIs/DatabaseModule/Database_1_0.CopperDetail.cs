/*
 * Loads one copper autotest result from the SQL Server Compact database into a
 * CopperStructure.CopperTestResult and rebuilds its derived plot data. getDetailCopperResult first
 * checks database compatibility, then, holding _lock_db, reads the matching row column by column,
 * scaling stored integers into display units and unpacking compressed and binary blobs through
 * CoBinFormat and DataConversion. Once the raw sweep curves, limit curves and per-plot worst
 * margins are in place, it runs the recalculate...FromMargin helpers. It then derives power-sum,
 * ACRF and ACRN curves point by point in a parallel loop. It also writes the instance fields
 * dateTimeFormatInfo, worstValues and worstpair.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using eXport.Localization;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using eXport.Structure;
using eXport.APIs.PostProcessingModule;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using Uk.Org.Adcock.Parallel;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// Returns the structure from initStructure untouched when the database is incompatible or
        /// no row has this id. For each matching row, the loop body writes into the same object
        /// again, so with several rows the later row's values replace the earlier ones. Inside one
        /// row the steps depend on each other. The plot stream must be parsed before any curve is
        /// read. Limits and per-plot margins must be loaded before the recalculation helpers that
        /// take them as input. NEXT, ACRF and IL must hold their final values before the parallel
        /// loop derives the power-sum and ACR curves from them.
        /// </summary>
        public CopperStructure.CopperTestResult getDetailCopperResult(string autotest_id)
        {
            // dateTimeFormatInfo is the DateTimeFormatInfo object that cultureInfo holds, not a
            // copy. Setting DateSeparator on it therefore changes how the timestamp ToString call
            // inside the read loop renders the '/' placeholder of its custom format. This must
            // happen before that call. If cultureInfo were a read-only culture, such as one
            // returned by CultureInfo.GetCultureInfo, assigning DateSeparator would throw
            // InvalidOperationException.
            dateTimeFormatInfo = cultureInfo.DateTimeFormat;
            // With cultureInfo as the format provider, each '/' in a custom date format becomes
            // this separator. For example, with a separator of '.', a "dd/MM/yyyy" pattern prints
            // as day.month.year.
            dateTimeFormatInfo.DateSeparator = dateSeparator;
            // This default object is what the method returns on the incompatible-database path and
            // when no row matches. The parallel loop further down writes PSNEXT, PSACRF, ACRN and
            // PSACRN values into its arrays by index and never assigns those arrays itself. Those
            // arrays must therefore already exist in the structure built here, with room for every
            // sweep point.
            CopperStructure.CopperTestResult copper_test_result = CopperStructure.initStructure();
            // One CoBinFormat instance serves the whole call. retrieveParamData fills it from each
            // row's plot stream. Its fields are then handed to the DataConversion helpers as the
            // byte sources for sweep curves, limit curves and locator curves. If several rows
            // match, a later row's parse refills the same instance.
            CoBinFormat getCoreDataFormat = new CoBinFormat();
            // The compatibility check runs before the lock is taken and before any connection is
            // opened, so an incompatible file leads to no query at all.
            Version dbVersion = checkDatabaseVersionCompatibility();
            //Only create reports for files with no errors or minor errors
            if (!dbVersion.Compatible)
            {
                // The message box is modal and blocks the calling thread until the user presses
                // OK. Afterwards the method returns the default structure instead of throwing, so
                // a caller can't tell this case apart from a missing row by catching an exception.
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible,
                    GlobalStrings.MessageBox_Version_Incompatible,
                    CustomMessageBox.CustomButtons.OK,
                    CustomMessageBox.CustomIcon.Error);
                return copper_test_result;
            }

            // _lock_db lets only one thread at a time run this block, or any other block that
            // locks the same object. The lock statement releases the monitor even when a read
            // inside throws, so a failed read does not block later callers.
            lock (_lock_db)
            {
                #region Select Commands
                // SELECT COMMAND
                SqlCeConnection conn = new SqlCeConnection(connectionString);
                // Open throws when the database file can't be opened. That exception leaves the
                // method before any field is read, and the lock is released on the way out.
                conn.Open();
                // Executing marking command
                SqlCeCommand selectCmd = conn.CreateCommand();
                // query
                selectCmd.CommandText = "SELECT * FROM "
                    + TEST_RESULT_TABLE + " WHERE " + AUTOTEST_ID.Split()[0] + "=@autotest_id";
                // Only the id value is bound as a parameter; the table and column names above are
                // concatenated into the SQL text. Each column constant is split on white space and
                // its first token is used as the column name. A constant of the form "ColumnName
                // sometype" therefore yields just ColumnName, and the same Split()[0] step appears
                // on every reader.GetOrdinal call below. A null id is bound as DBNull.Value, so a
                // database null is sent rather than a C# null.
                selectCmd.Parameters.AddWithValue("@autotest_id", (object)autotest_id ?? DBNull.Value);
                // ExecuteReader returns a forward-only reader. Every field below is fetched by
                // first looking up its column ordinal by name, so a renamed or missing column
                // makes GetOrdinal throw IndexOutOfRangeException at the first access.
                SqlCeDataReader reader = selectCmd.ExecuteReader();

                // The helper is constructed over this same reader. Its getters take the column
                // constants as they are, without the Split()[0] step that the direct reader calls
                // apply. Reads through the helper and through reader are interleaved freely inside
                // the loop.
                SqlCeDataReaderHelper ceDataReaderHelper = new SqlCeDataReaderHelper(reader);
                #endregion Select Commands
                #region read code
                // With zero rows the body never runs, the default structure is returned, and
                // worstValues and worstpair keep their old values. With more than one row, the
                // whole body runs again on the same object.
                while (reader.Read())
                {
                    // reader.GetString throws when the column holds DBNull, so every column read
                    // this way must be non-null in the stored row. Among the direct reader string
                    // reads, only RECERTIFIED and LOCAL_SOFTWARE_VER are checked for DBNull first.
                    copper_test_result.autotest_info_common.cablelabel
                        = reader.GetString(reader.GetOrdinal(CABLE_LABEL.Split()[0]));

                    // getResultTypeFromString turns the stored result text into a CommonStructure
                    // result value. Every *_RESULT column in this method goes through this same
                    // conversion, whether read with reader.GetString or with the helper's
                    // trimmed-string getter.
                    copper_test_result.copper_summary.overall_result
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(OVERALL_RESULT.Split()[0])));

                    // The site fields (name, address, contact, notes) are plain text copies. They
                    // are stored in autotest_info_common, which holds the fields that are not
                    // specific to copper, while pairing, pair count, NVP and impedance go to
                    // autotest_info_copper.
                    copper_test_result.autotest_info_common.sitename
                        = reader.GetString(reader.GetOrdinal(SITE.Split()[0]));

                    copper_test_result.autotest_info_common.siteAddress
                        = reader.GetString(reader.GetOrdinal(SITE_ADDRESS.Split()[0]));

                    copper_test_result.autotest_info_common.siteContact
                        = reader.GetString(reader.GetOrdinal(SITE_CONTACT.Split()[0]));

                    copper_test_result.autotest_info_common.siteNotes
                        = reader.GetString(reader.GetOrdinal(SITE_NOTES.Split()[0]));

                    // The stored DateTime is converted to text here, not kept as a DateTime. The
                    // date format string and the time format string are joined with one space and
                    // rendered with cultureInfo, so the separator set at the top of the method
                    // appears in the result.
                    copper_test_result.autotest_info_common.testtimestamp
                        = reader.GetDateTime(reader.GetOrdinal(TIME_STAMP.Split()[0])).ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);

                    copper_test_result.autotest_info_common.operator_name
                        = reader.GetString(reader.GetOrdinal(OPERATOR.Split()[0]));

                    // The limit name and the limit standard come straight from text columns. The
                    // limit grade and limit interface, by contrast, are parsed into enum-like
                    // values later, inside the sweep block.
                    copper_test_result.autotest_info_common.limitname
                        = reader.GetString(reader.GetOrdinal(LIMIT.Split()[0]));
                    copper_test_result.autotest_info_common.limitstandard
                        = reader.GetString(reader.GetOrdinal(STANDARD.Split()[0]));

                    // The limit file version and description are fetched through the helper's
                    // trimmed-string getter, so surrounding white space is not carried into
                    // updated_limit. setRefTime just below is kept as text in the same way.
                    copper_test_result.updated_limit.chlimitVersion = ceDataReaderHelper.GetTrimmedString(LIMITFILE_VERSION);
                    copper_test_result.updated_limit.chlimitDescription = ceDataReaderHelper.GetTrimmedString(LIMIT_DESCRIPTION);
                    copper_test_result.setRefTime = ceDataReaderHelper.GetTrimmedString(SET_REF_DATE);
                    copper_test_result.autotest_info_common.license
                        = reader.GetString(reader.GetOrdinal(LICENSE.Split()[0]));
                    // cablepairing is stored in the copper-specific info alongside cableNoOfPairs,
                    // NVP and impedance, not in the common info block.
                    copper_test_result.autotest_info_copper.cablepairing
                        = reader.GetString(reader.GetOrdinal(CABLE_PAIRING.Split()[0]));

                    // RECERTIFIED may be null in the database. A null becomes an empty string, so
                    // later code always sees a string here and GetString is never called on
                    // DBNull.
                    if (reader.GetValue(reader.GetOrdinal(RECERTIFIED.Split()[0])) != DBNull.Value)
                    {
                        copper_test_result.autotest_info_common.recertified
                          = reader.GetString(reader.GetOrdinal(RECERTIFIED.Split()[0]));
                    }
                    else
                    {
                        copper_test_result.autotest_info_common.recertified = "";
                    }


                    // Local and remote tester type, serial number and calibration due date are all
                    // copied as text. The due dates stay strings; they are not parsed as dates.
                    copper_test_result.autotest_info_common.localtester
                        = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_TYPE.Split()[0]));

                    copper_test_result.autotest_info_common.localsn
                        = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_SN.Split()[0]));

                    copper_test_result.autotest_info_common.localCalibDueDate
                        = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_CALDUE.Split()[0]));

                    copper_test_result.autotest_info_common.remotetester
                        = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_TYPE.Split()[0]));

                    copper_test_result.autotest_info_common.remotesn
                        = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_SN.Split()[0]));

                    copper_test_result.autotest_info_common.remoteCalibDueDate
                        = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_CALDUE.Split()[0]));

                    // A null software version becomes an empty string. Otherwise every occurrence
                    // of "_BURN_IN" is removed, so "ABC_BURN_IN" is stored as "ABC". The column
                    // ordinal is looked up twice, once for the null test and once for the read.
                    copper_test_result.autotest_info_common.localsoftver
                        = reader.GetValue(reader.GetOrdinal(LOCAL_SOFTWARE_VER.Split()[0])) is DBNull ? "" : reader.GetString(reader.GetOrdinal(LOCAL_SOFTWARE_VER.Split()[0])).Replace("_BURN_IN", "");

                    copper_test_result.autotest_info_common.localprobename
                        = reader.GetString(reader.GetOrdinal(LOCAL_PROBE_NAME.Split()[0]));

                    copper_test_result.autotest_info_common.localprobesn
                        = reader.GetString(reader.GetOrdinal(LOCAL_PROBE_SN.Split()[0]));

                    // Probe counts are 16-bit integer columns copied without scaling. GetInt16
                    // requires the column to be a smallint; a different column type makes the
                    // typed getter throw InvalidCastException.
                    copper_test_result.autotest_info_common.localprobecount
                        = reader.GetInt16(reader.GetOrdinal(LOCAL_PROBE_COUNT.Split()[0]));

                    copper_test_result.autotest_info_common.remoteprobename
                        = reader.GetString(reader.GetOrdinal(REMOTE_PROBE_NAME.Split()[0]));

                    copper_test_result.autotest_info_common.remoteprobesn
                        = reader.GetString(reader.GetOrdinal(REMOTE_PROBE_SN.Split()[0]));

                    copper_test_result.autotest_info_common.remoteprobecount
                        = reader.GetInt16(reader.GetOrdinal(REMOTE_PROBE_COUNT.Split()[0]));

                    // Building, floor, room, rack, patch panel, pathway and position are all plain
                    // non-null text columns copied in order into the common info.
                    copper_test_result.autotest_info_common.building
                        = reader.GetString(reader.GetOrdinal(BUILDING.Split()[0]));

                    copper_test_result.autotest_info_common.floor
                        = reader.GetString(reader.GetOrdinal(FLOOR.Split()[0]));

                    copper_test_result.autotest_info_common.room
                        = reader.GetString(reader.GetOrdinal(ROOM.Split()[0]));

                    copper_test_result.autotest_info_common.rack
                        = reader.GetString(reader.GetOrdinal(RACK.Split()[0]));

                    copper_test_result.autotest_info_common.panel
                        = reader.GetString(reader.GetOrdinal(PATCH_PANEL.Split()[0]));

                    copper_test_result.autotest_info_common.pathway
                        = reader.GetString(reader.GetOrdinal(PATHWAY.Split()[0]));

                    copper_test_result.autotest_info_common.position
                        = reader.GetString(reader.GetOrdinal(POSITION.Split()[0]));

                    copper_test_result.autotest_info_common.cablename
                        = reader.GetString(reader.GetOrdinal(CABLE_NAME.Split()[0]));

                    copper_test_result.autotest_info_common.cableManufacturer
                        = reader.GetString(reader.GetOrdinal(CABLE_MANUFACTURER.Split()[0]));

                    copper_test_result.autotest_info_common.cableType
                        = reader.GetString(reader.GetOrdinal(CABLE_TYPE.Split()[0]));

                    // The pair count is kept as text. It is later passed unchanged to
                    // CopperPostProcessing.getPSValidity, whose six flags travel alongside every
                    // term of the power sums in the parallel loop.
                    copper_test_result.autotest_info_copper.cableNoOfPairs
                        = reader.GetString(reader.GetOrdinal(CABLE_PAIRS.Split()[0]));

                    // NVP is copied as a raw Int16 with no scaling, unlike impedance just below.
                    copper_test_result.autotest_info_copper.cableNVP
                        = reader.GetInt16(reader.GetOrdinal(CABLE_NVP.Split()[0]));

                    // The column stores impedance in tenths. Dividing the Int16 by the integer 10
                    // is integer division, so the fraction is dropped before the cast: 1000 gives
                    // 100, and 1009 also gives 100.
                    copper_test_result.autotest_info_copper.cableImpedance
                        = (short)(reader.GetInt16(reader.GetOrdinal(CABLE_IMPEDANCE.Split()[0])) / 10);

                    copper_test_result.autotest_info_common.cablePerfGrade
                        = reader.GetString(reader.GetOrdinal(CABLE_PERFORM_GRADE.Split()[0]));

                    // The connector name, manufacturer, shield and performance grade come from
                    // text columns. CONNECTOR_SHIELD is written into connectorType.
                    copper_test_result.autotest_info_common.connectorName
                        = reader.GetString(reader.GetOrdinal(CONNECTOR_NAME.Split()[0]));

                    copper_test_result.autotest_info_common.connectorManufacturer
                        = reader.GetString(reader.GetOrdinal(CONNECTOR_MANUFACTURER.Split()[0]));

                    copper_test_result.autotest_info_common.connectorType
                        = reader.GetString(reader.GetOrdinal(CONNECTOR_SHIELD.Split()[0]));

                    copper_test_result.autotest_info_common.connectorPerfGrade
                        = reader.GetString(reader.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split()[0]));
                    // COPPER_TEST_PARAMS is a bit set cast directly to the CopperTestParameter
                    // enum. Later code tests single bits with "& flag > 0". Those tests decide
                    // whether return-loss phase curves are parsed and which of the IL, RL, NEXT,
                    // ACRF, PSNEXT, PSACRF, ACRN and PSACRN recalculations run.
                    copper_test_result.copper_summary.copper_parameters
                        = (CopperStructure.CopperTestParameter)reader.GetInt32(reader.GetOrdinal(COPPER_TEST_PARAMS.Split()[0]));

                    // The crossover options and the result options are read as Int32 through the
                    // helper and cast to their enums. A C# enum cast does not check that the value
                    // is defined, so unknown bits are kept as they are.
                    copper_test_result.copper_summary.crossOverOptions
                    = (CopperStructure.CrossOverOptions)ceDataReaderHelper.GetInt32(CROSSOVER_OPTIONS);

                    copper_test_result.copper_summary.copperTestResultOptions
                    = (CopperStructure.CopperTestResultOption)ceDataReaderHelper.GetInt32(COPPER_TEST_OPTIONS);



                    copper_test_result.copper_summary.wiremap_result
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(WMAP_RESULT.Split()[0])));

                    //Insertion Loss
                    copper_test_result.copper_summary.IL.testResultType
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(IL_RESULT.Split()[0])));

                    // Summary worst margins are stored as Int16 tenths: a stored -35 becomes
                    // -3.5f. Dividing by 10f makes this a float division that keeps the fraction,
                    // unlike the integer division used for impedance and round-trip delay.
                    copper_test_result.copper_summary.IL.f_worst_margin
                        = reader.GetInt16(reader.GetOrdinal(IL_MARGIN.Split()[0])) / 10f;

                    // RL, NEXT, ACRF, ACRN, PSNEXT, PSACRF and PSACRN repeat the same pattern as
                    // IL: a result string mapped through getResultTypeFromString, then an Int16
                    // margin in tenths.
                    copper_test_result.copper_summary.RL.testResultType
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(RL_RESULT.Split()[0])));

                    copper_test_result.copper_summary.RL.f_worst_margin
                        = reader.GetInt16(reader.GetOrdinal(RL_MARGIN.Split()[0])) / 10f;

                    copper_test_result.copper_summary.NEXT.testResultType
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(NEXT_RESULT.Split()[0])));

                    copper_test_result.copper_summary.NEXT.f_worst_margin
                        = reader.GetInt16(reader.GetOrdinal(NEXT_MARGIN.Split()[0])) / 10f;

                    copper_test_result.copper_summary.ACRF.testResultType
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(ACRF_RESULT.Split()[0])));

                    copper_test_result.copper_summary.ACRF.f_worst_margin
                        = reader.GetInt16(reader.GetOrdinal(ACRF_MARGIN.Split()[0])) / 10f;

                    copper_test_result.copper_summary.ACRN.testResultType
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(ACRN_RESULT.Split()[0])));

                    copper_test_result.copper_summary.ACRN.f_worst_margin
                        = reader.GetInt16(reader.GetOrdinal(ACRN_MARGIN.Split()[0])) / 10f;

                    copper_test_result.copper_summary.PSNEXT.testResultType
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(PSNEXT_RESULT.Split()[0])));

                    copper_test_result.copper_summary.PSNEXT.f_worst_margin
                        = reader.GetInt16(reader.GetOrdinal(PSNEXT_MARGIN.Split()[0])) / 10f;

                    copper_test_result.copper_summary.PSACRF.testResultType
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(PSACRF_RESULT.Split()[0])));

                    copper_test_result.copper_summary.PSACRF.f_worst_margin
                        = reader.GetInt16(reader.GetOrdinal(PSACRF_MARGIN.Split()[0])) / 10f;

                    copper_test_result.copper_summary.PSACRN.testResultType
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(PSACRN_RESULT.Split()[0])));

                    copper_test_result.copper_summary.PSACRN.f_worst_margin
                        = reader.GetInt16(reader.GetOrdinal(PSACRN_MARGIN.Split()[0])) / 10f;

                    // The first set of wiremap values, pins 1 to 8 and shield, uses
                    // reader.GetString directly. These columns are therefore not trimmed and must
                    // be non-null.
                    copper_test_result.copper_summary.wiremap.wmap_pin1
                        = reader.GetString(reader.GetOrdinal(WMAP_P1.Split()[0]));

                    copper_test_result.copper_summary.wiremap.wmap_pin2
                        = reader.GetString(reader.GetOrdinal(WMAP_P2.Split()[0]));

                    copper_test_result.copper_summary.wiremap.wmap_pin3
                        = reader.GetString(reader.GetOrdinal(WMAP_P3.Split()[0]));

                    copper_test_result.copper_summary.wiremap.wmap_pin4
                        = reader.GetString(reader.GetOrdinal(WMAP_P4.Split()[0]));

                    copper_test_result.copper_summary.wiremap.wmap_pin5
                        = reader.GetString(reader.GetOrdinal(WMAP_P5.Split()[0]));

                    copper_test_result.copper_summary.wiremap.wmap_pin6
                        = reader.GetString(reader.GetOrdinal(WMAP_P6.Split()[0]));

                    copper_test_result.copper_summary.wiremap.wmap_pin7
                        = reader.GetString(reader.GetOrdinal(WMAP_P7.Split()[0]));

                    copper_test_result.copper_summary.wiremap.wmap_pin8
                        = reader.GetString(reader.GetOrdinal(WMAP_P8.Split()[0]));

                    copper_test_result.copper_summary.wiremap.wmap_shield
                        = reader.GetString(reader.GetOrdinal(WMAP_SHIELD.Split()[0]));

                    // The second set of wiremap values, the columns ending in R, goes through the
                    // helper's trimmed-string getter rather than reader.GetString.
                    copper_test_result.copper_summary.wiremap.wmap_pin1R
                       = ceDataReaderHelper.GetTrimmedString(WMAP_P1R);

                    copper_test_result.copper_summary.wiremap.wmap_pin2R
                       = ceDataReaderHelper.GetTrimmedString(WMAP_P2R);

                    copper_test_result.copper_summary.wiremap.wmap_pin3R
                       = ceDataReaderHelper.GetTrimmedString(WMAP_P3R);

                    copper_test_result.copper_summary.wiremap.wmap_pin4R
                       = ceDataReaderHelper.GetTrimmedString(WMAP_P4R);

                    copper_test_result.copper_summary.wiremap.wmap_pin5R
                       = ceDataReaderHelper.GetTrimmedString(WMAP_P5R);

                    copper_test_result.copper_summary.wiremap.wmap_pin6R
                       = ceDataReaderHelper.GetTrimmedString(WMAP_P6R);

                    copper_test_result.copper_summary.wiremap.wmap_pin7R
                       = ceDataReaderHelper.GetTrimmedString(WMAP_P7R);

                    copper_test_result.copper_summary.wiremap.wmap_pin8R
                       = ceDataReaderHelper.GetTrimmedString(WMAP_P8R);

                    copper_test_result.copper_summary.wiremap.wmap_shieldR
                       = ceDataReaderHelper.GetTrimmedString(WMAP_SHIELDR);

                     // For the three shield-integrity results, the helper also receives a second
                     // argument: the name of CommonStructure.ResultType.INFO. Whatever text comes
                     // back is then converted with getResultTypeFromString, like any stored result
                     // text.
                     copper_test_result.copper_summary.shieldIntegrity.ResultShieldLocal
                       = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(RESULT_SHIELDMEAS_LOCAL, CommonStructure.ResultType.INFO.ToString()));

                    copper_test_result.copper_summary.shieldIntegrity.ResultShieldOverall
                        = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(RESULT_SHIELDMEAS_OVERALL, CommonStructure.ResultType.INFO.ToString()));

                    copper_test_result.copper_summary.shieldIntegrity.ResultShieldRemote
                        = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(RESULT_SHIELDMEAS_REMOTE, CommonStructure.ResultType.INFO.ToString()));

                    // The local and remote shield measurements are read as floats through the
                    // helper and stored without scaling.
                    copper_test_result.copper_summary.shieldIntegrity.ShieldMeasLocal
                      = ceDataReaderHelper.GetFloat(SHIELDMEAS_LOCAL);

                    copper_test_result.copper_summary.shieldIntegrity.ShieldMeasRemote
                      = ceDataReaderHelper.GetFloat(SHIELDMEAS_REMOTE);

                    copper_test_result.copper_summary.wiremap_result
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(WMAP_RESULT.Split()[0])));

                    // DC resistance per pair is stored as Int16 hundredths: 1234 becomes 12.34f.
                    // Since Int16 tops out at 32767, the largest value that can be represented is
                    // 327.67.
                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12
                        = reader.GetInt16(reader.GetOrdinal(DC_RES_PAIR_12.Split()[0])) / 100f;

                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36
                        = reader.GetInt16(reader.GetOrdinal(DC_RES_PAIR_36.Split()[0])) / 100f;

                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45
                        = reader.GetInt16(reader.GetOrdinal(DC_RES_PAIR_45.Split()[0])) / 100f;

                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78
                        = reader.GetInt16(reader.GetOrdinal(DC_RES_PAIR_78.Split()[0])) / 100f;

                    // The resistance delta uses the same hundredths scaling as the four pair
                    // values.
                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta
                        = reader.GetInt16(reader.GetOrdinal(DC_RES_DELTA.Split()[0])) / 100f;

                    // The per-pair DC resistance results and the delta result are parsed from text
                    // columns with reader.GetString, so none of them may be null.
                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(DC_RES_PAIR_RESULT_12.Split()[0])));

                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(DC_RES_PAIR_RESULT_36.Split()[0])));

                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(DC_RES_PAIR_RESULT_45.Split()[0])));

                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(DC_RES_PAIR_RESULT_78.Split()[0])));

                    copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.resistance_delta
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(DC_RES_DELTA_RESULT.Split()[0])));

                    // The overall DC resistance result is a separate column from the per-pair
                    // results; nothing here derives it from them.
                    copper_test_result.copper_summary.overall_resistance_result
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(OVERALL_DC_RESISTANCE_RESULT.Split()[0])));

                    // The overall results for unbalance within a pair and for pair-to-pair
                    // unbalance come through the helper's trimmed-string getter and the same
                    // text-to-result mapping.
                    copper_test_result.copper_summary.Result_Res_Unbal_PAIR = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(OVERALL_DCRU_INP_RESULT));
                    copper_test_result.copper_summary.Result_Res_Unbal_P2P = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(OVERALL_DCRU_P2P_RESULT));

                    // The pair-to-pair unbalance results come in two groups of seven, an overall
                    // result plus one per pair combination from 12-36 to 45-78. The ratio results
                    // come first, followed by the value results in ResultP2P_Unbalance.
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Overall = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_PER_PAIR_RESULT_OVERALL));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_36 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_PER_PAIR_RESULT_1236));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_45 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_PER_PAIR_RESULT_1245));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_78 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_PER_PAIR_RESULT_1278));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_45 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_PER_PAIR_RESULT_3645));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_78 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_PER_PAIR_RESULT_3678));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair45_78 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_PER_PAIR_RESULT_4578));

                    // The value results use the same seven columns, with VAL in place of PER in
                    // the constant names and the same ordering of combinations.
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Overall = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_VAL_PAIR_RESULT_OVERALL));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_36 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_VAL_PAIR_RESULT_1236));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_45 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_VAL_PAIR_RESULT_1245));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_78 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_VAL_PAIR_RESULT_1278));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_45 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_VAL_PAIR_RESULT_3645));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_78 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_VAL_PAIR_RESULT_3678));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair45_78 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_P2P_VAL_PAIR_RESULT_4578));

                    // Pair-to-pair unbalance ratios are stored as Int16 tenths: 25 becomes 2.5f.
                    // The P2P_Unbalance values that follow use thousandths instead. The
                    // within-pair ratio and value fields use the same two scales.
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_36 = ceDataReaderHelper.GetInt16(DCRU_P2P_PER_PAIR_1236) / 10f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_45 = ceDataReaderHelper.GetInt16(DCRU_P2P_PER_PAIR_1245) / 10f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_78 = ceDataReaderHelper.GetInt16(DCRU_P2P_PER_PAIR_1278) / 10f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_45 = ceDataReaderHelper.GetInt16(DCRU_P2P_PER_PAIR_3645) / 10f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_78 = ceDataReaderHelper.GetInt16(DCRU_P2P_PER_PAIR_3678) / 10f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair45_78 = ceDataReaderHelper.GetInt16(DCRU_P2P_PER_PAIR_4578) / 10f;


                    // Pair-to-pair unbalance values are Int16 thousandths: 1250 becomes 1.25f.
                    // With Int16 the largest representable value is 32.767.
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_36 = ceDataReaderHelper.GetInt16(DCRU_P2P_VAL_PAIR_1236) / 1000f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_45 = ceDataReaderHelper.GetInt16(DCRU_P2P_VAL_PAIR_1245) / 1000f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_78 = ceDataReaderHelper.GetInt16(DCRU_P2P_VAL_PAIR_1278) / 1000f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_45 = ceDataReaderHelper.GetInt16(DCRU_P2P_VAL_PAIR_3645) / 1000f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_78 = ceDataReaderHelper.GetInt16(DCRU_P2P_VAL_PAIR_3678) / 1000f;
                    copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair45_78 = ceDataReaderHelper.GetInt16(DCRU_P2P_VAL_PAIR_4578) / 1000f;

                    //pair unbalance
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.Overall = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_PER_PAIR_RESULT_OVERALL));
                    // The within-pair result groups have five members, an overall result plus
                    // pairs 12, 36, 45 and 78, where the pair-to-pair groups have seven.
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_12 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_PER_PAIR_RESULT_12));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_36 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_PER_PAIR_RESULT_36));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_45 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_PER_PAIR_RESULT_45));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_78 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_PER_PAIR_RESULT_78));

                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.Overall = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_VAL_PAIR_RESULT_OVERALL));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_12 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_VAL_PAIR_RESULT_12));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_36 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_VAL_PAIR_RESULT_36));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_45 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_VAL_PAIR_RESULT_45));
                    copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_78 = CommonStructure.getResultTypeFromString(ceDataReaderHelper.GetTrimmedString(DCRU_INP_VAL_PAIR_RESULT_78));

                    // Within-pair unbalance ratios use tenths, the same scale as the pair-to-pair
                    // ratios: 40 becomes 4.0f.
                    copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_12 = ceDataReaderHelper.GetInt16(DCRU_INP_PER_PAIR_12) / 10f;
                    copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_36 = ceDataReaderHelper.GetInt16(DCRU_INP_PER_PAIR_36) / 10f;
                    copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_45 = ceDataReaderHelper.GetInt16(DCRU_INP_PER_PAIR_45) / 10f;
                    copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_78 = ceDataReaderHelper.GetInt16(DCRU_INP_PER_PAIR_78) / 10f;

                    // Within-pair unbalance values use thousandths: 87 becomes 0.087f.
                    copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_12 = ceDataReaderHelper.GetInt16(DCRU_INP_VAL_PAIR_12) / 1000f;
                    copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_36 = ceDataReaderHelper.GetInt16(DCRU_INP_VAL_PAIR_36) / 1000f;
                    copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_45 = ceDataReaderHelper.GetInt16(DCRU_INP_VAL_PAIR_45) / 1000f;
                    copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_78 = ceDataReaderHelper.GetInt16(DCRU_INP_VAL_PAIR_78) / 1000f;



                    // worstValues and worstpair are instance fields, not locals. This code
                    // requires worstValues to have at least four elements and overwrites its first
                    // four with the DC resistances just scaled above, in the order 12, 36, 45, 78.
                    worstValues[0] = copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12;
                    worstValues[1] = copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36;
                    worstValues[2] = copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45;
                    worstValues[3] = copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78;
                    // worstpair starts at pair 12's value, and the loop keeps any larger one, so
                    // it ends as the maximum of the four. For example, 12.34, 11.80, 13.10 and
                    // 12.00 give 13.10. The first pass compares index 0 with itself and changes
                    // nothing. The result is left only in the instance field and is not copied
                    // into copper_test_result.
                    worstpair = worstValues[0];
                    //check for worst pair

                    for (int i = 0; i < 4; i++)
                    {
                        if (worstValues[i] > worstpair)
                        {
                            worstpair = worstValues[i];
                        }
                    }

                    // Length
                    copper_test_result.copper_summary.length.f_pair_12
                        = reader.GetInt16(reader.GetOrdinal(LENGTH_PAIR_12.Split()[0])) / 10f;

                    // Per-pair lengths are Int16 tenths, so 905 becomes 90.5f and the largest
                    // representable value is 3276.7. The overall length is read with GetInt32, so
                    // its column must be an int column, and it allows larger values with the same
                    // tenths scale.
                    copper_test_result.copper_summary.length.f_pair_36
                        = reader.GetInt16(reader.GetOrdinal(LENGTH_PAIR_36.Split()[0])) / 10f;

                    copper_test_result.copper_summary.length.f_pair_45
                        = reader.GetInt16(reader.GetOrdinal(LENGTH_PAIR_45.Split()[0])) / 10f;

                    copper_test_result.copper_summary.length.f_pair_78
                        = reader.GetInt16(reader.GetOrdinal(LENGTH_PAIR_78.Split()[0])) / 10f;

                    copper_test_result.copper_summary.length.f_overall_length
                        = reader.GetInt32(reader.GetOrdinal(OVERALL_LENGTH.Split()[0])) / 10f;

                    // The length results for the four pairs and for the overall length are each
                    // parsed from their own text column, with no recomputation from the lengths.
                    copper_test_result.copper_summary.result_length.pair_12
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(LENGTH_PAIR_RESULT_12.Split()[0])));

                    copper_test_result.copper_summary.result_length.pair_36
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(LENGTH_PAIR_RESULT_36.Split()[0])));

                    copper_test_result.copper_summary.result_length.pair_45
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(LENGTH_PAIR_RESULT_45.Split()[0])));

                    copper_test_result.copper_summary.result_length.pair_78
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(LENGTH_PAIR_RESULT_78.Split()[0])));

                    copper_test_result.copper_summary.result_length.overall_length
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(OVERALL_LENGTH_RESULT.Split()[0])));

                    // Round trip delay
                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12
                        = (uint)(reader.GetInt16(reader.GetOrdinal(RTDELAY_PAIR_12.Split()[0])) / 10);

                    // Like pair 12 above, each round-trip delay is an Int16 divided by the integer
                    // 10 before the cast to uint, so the tenth is dropped: 1237 becomes 123.
                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36
                        = (uint)(reader.GetInt16(reader.GetOrdinal(RTDELAY_PAIR_36.Split()[0])) / 10);

                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45
                        = (uint)(reader.GetInt16(reader.GetOrdinal(RTDELAY_PAIR_45.Split()[0])) / 10);

                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78
                        = (uint)(reader.GetInt16(reader.GetOrdinal(RTDELAY_PAIR_78.Split()[0])) / 10);

                    // The delay skew uses the same integer division and uint conversion as the
                    // per-pair delays.
                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew
                        = (uint)(reader.GetInt16(reader.GetOrdinal(RTDELAY_SKEW.Split()[0])) / 10);

                    // The round-trip delay results and the skew result are read as text and mapped
                    // to result values. They are not compared against the delay limits read near
                    // the end.
                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(RTDELAY_PAIR_RESULT_12.Split()[0])));

                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(RTDELAY_PAIR_RESULT_36.Split()[0])));

                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(RTDELAY_PAIR_RESULT_45.Split()[0])));

                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(RTDELAY_PAIR_RESULT_78.Split()[0])));

                    copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew
                        = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(RTDELAY_SKEW_RESULT.Split()[0])));

                    // Frequency sweep
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts
                        = reader.GetInt32(reader.GetOrdinal(TOTAL_FREQ_POINTS.Split()[0]));

                    // Two point counts are read. i_total_freq_pts sizes every curve parsed from
                    // the plot stream and bounds the parallel loop. i_total_freq_pts_display is
                    // only stored here.
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display
                        = reader.GetInt32(reader.GetOrdinal(TOTAL_FREQ_POINTS_DISPLAY.Split()[0]));

                    // The maximum limit frequency is stored in updated_limit; it is not used
                    // elsewhere in this method.
                    copper_test_result.updated_limit.i_max_limit_freq
                        = reader.GetInt32(reader.GetOrdinal(MAX_LIMIT_FREQ.Split()[0]));

                    // The PLOTS_STREAM blob is cast to byte[], decompressed and parsed into
                    // getCoreDataFormat. A DBNull value makes the cast throw InvalidCastException.
                    // This step runs for every row, whether or not a sweep exists, so the locator
                    // curves read later from getCoreDataFormat are available even when the sweep
                    // block is skipped.
                    getCoreDataFormat.retrieveParamData(
                        DataCompression.unCompressByteStream((byte[])reader.GetValue(reader.GetOrdinal(PLOTS_STREAM.Split()[0]))));

                    // The whole sweep block runs only when the point count is positive and a
                    // frequency axis was parsed. That block covers the raw curves, limit curves,
                    // worst-plot data, the IL/RL/NEXT/ACRF recalculations and the parallel derived
                    // curves. When it is skipped, those fields keep their previous contents. The
                    // PSNEXT, PSACRF, ACRN and PSACRN recalculations after the block still run
                    // whenever their option bits are set.
                    if (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts > 0
                        && getCoreDataFormat.freq_sweep != null)
                    {
                        // getStepSizeFromByte receives the raw frequency axis and the point count.
                        // The resulting step size is stored next to the point count in
                        // RF_sweep_freq.
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq
                        = DataConversion.getStepSizeFromByte(getCoreDataFormat.freq_sweep,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts);

                        // get data from coredata's local
                        DataConversion.getPairWiseFromByteArray(
                            out copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                            getCoreDataFormat.loc_IL);

                        // The pair-wise reader fills four arrays, one per pair, each meant to hold
                        // i_total_freq_pts points. Because the arrays are out arguments, the
                        // helper must assign new ones. These replace the arrays the structure
                        // held, and any earlier reference to the old arrays no longer sees the
                        // data.
                        DataConversion.getPairWiseFromByteArray(
                            out copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                            getCoreDataFormat.loc_RL);

                        // NEXT comes as six pair combinations. The validity flag paired with each
                        // index in the parallel loop shows the order: indices 0 to 5 go with
                        // valid1236, valid1245, valid1278, valid3645, valid3678 and valid4578.
                        DataConversion.getPairComboFromByteArray(
                            out copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                            getCoreDataFormat.loc_NEXT);

                        // ACRF has twelve slots, and the stream supplies all twelve here. For both
                        // the local and the remote end, slots 6 to 11 are overwritten at every
                        // frequency point in the parallel loop, using the other end's slots 0 to 5
                        // and the local IL curves.
                        DataConversion.getPairComboACRFFromByteArray(   //ACRF
                            out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                getCoreDataFormat.loc_ACRF);

                        // get data from coredata's remote
                        DataConversion.getPairWiseFromByteArray(
                            out copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                            getCoreDataFormat.rem_RL);


                        // For the remote end only RL, NEXT and ACRF are parsed from the stream.
                        // Every IL curve used later in the derived remote ACRF and ACRN values is
                        // a local one.
                        DataConversion.getPairComboFromByteArray(
                            out copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points,
                            out copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points,
                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                            getCoreDataFormat.rem_NEXT);

                        // Remote ACRF is parsed into all twelve slots, exactly as on the local
                        // side. Its slots 6 to 11 are later replaced in the parallel loop, just
                        // like the local ones.
                        DataConversion.getPairComboACRFFromByteArray(    // ACRF
                            out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                getCoreDataFormat.rem_ACRF);
                        //RL Phase
                        if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.RETURN_LOSS_PHASE_OPTION) > 0)
                        {
                            // Phase curves are parsed only when the RETURN_LOSS_PHASE_OPTION bit
                            // is set; otherwise the RLphase and NEXTphase arrays keep what they
                            // held. Both phase sets come from local data only, and the NEXT phase
                            // set is parsed inside the same option check.
                            DataConversion.getPairWiseFromByteArray(
                                out copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[0].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[1].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[2].f_pair_data_points,
                                out copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[3].f_pair_data_points,
                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                getCoreDataFormat.loc_RL_phase);

                            //NEXT Phase
                            DataConversion.getPairComboFromByteArray(
                              out copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[0].f_pair_data_points,
                              out copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[1].f_pair_data_points,
                              out copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[2].f_pair_data_points,
                              out copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[3].f_pair_data_points,
                              out copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[4].f_pair_data_points,
                              out copper_test_result.copper_measurement_data.local_meas_data.NEXTphase.pair_combo[5].f_pair_data_points,
                              copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                              getCoreDataFormat.loc_NEXT_phase);
                        }

                        // The limit grade and interface are converted from text here, inside the
                        // sweep block, so a row without a sweep leaves them at their default
                        // values.
                        copper_test_result.updated_limit.LimitGrade = CopperStructure.getTestLimitGradeFromString(reader.GetString(reader.GetOrdinal(LIMIT_GRADE.Split()[0])));
                        copper_test_result.updated_limit.LimitInterface = CopperStructure.getTestLimitInterfaceFromString(reader.GetString(reader.GetOrdinal(LIMIT_INTERFACE.Split()[0])));

                        if (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts > 0)
                        {
                            if (getCoreDataFormat.freq_sweep != null)
                            {
                                // Each limit is a single curve of i_total_freq_pts floats, shared
                                // by all pairs and by both ends. The recalculation calls below
                                // pass the same limit array for the local and the remote
                                // measurements.
                                copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points
                                = DataConversion.getFloatArrayFromByteArray(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                            getCoreDataFormat.limit_IL);

                                copper_test_result.updated_limit.Limits_Next.f_pair_data_points
                                    = DataConversion.getFloatArrayFromByteArray(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                                getCoreDataFormat.limit_NEXT);

                                copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points
                                    = DataConversion.getFloatArrayFromByteArray(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                                getCoreDataFormat.limit_PSNEXT);

                                copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points
                                    = DataConversion.getFloatArrayFromByteArray(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                                getCoreDataFormat.limit_RL);

                                copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points
                                = DataConversion.getFloatArrayFromByteArray(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                            getCoreDataFormat.limit_ACRF);

                                copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points
                                    = DataConversion.getFloatArrayFromByteArray(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                                getCoreDataFormat.limit_PSACRF);

                                copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points
                                    = DataConversion.getFloatArrayFromByteArray(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                                getCoreDataFormat.limit_ACRN);

                                // These eight limit curves are the ones passed to the
                                // recalculation helpers. They must be loaded before those calls,
                                // or the helpers would see the structure's previous limit arrays.
                                copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points
                                    = DataConversion.getFloatArrayFromByteArray(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                                                getCoreDataFormat.limit_PSACRN);
                            }
                        }


                        // Each of the eight summary parameters gets four worst-plot values
                        // (device, pair id, worst margin, frequency of the worst margin). It then
                        // gets four blobs: local and remote float arrays of the worst margin per
                        // plot, and int arrays of the frequency where each occurs. The blob
                        // columns are cast to byte[], so a null in any of them throws.
                        copper_test_result.copper_summary.IL.worstPlot.worst_plot_device
                            = CommonStructure.getDeviceTypeFromString(reader.GetString(reader.GetOrdinal(IL_W_PLOT_DEVICE.Split()[0])));

                        copper_test_result.copper_summary.IL.worstPlot.i_plot_pair_id
                            = reader.GetInt32(reader.GetOrdinal(IL_W_PLOT_PAIR_ID.Split()[0]));

                        // The worst-plot margin is stored as a double and narrowed to float with
                        // no scaling, unlike the Int16 summary margins in tenths read earlier.
                        copper_test_result.copper_summary.IL.worstPlot.f_worst_margin
                            = (float)reader.GetDouble(reader.GetOrdinal(IL_F_W_MARGIN.Split()[0]));

                        copper_test_result.copper_summary.IL.worstPlot.i_worst_margin_freq
                            = reader.GetInt32(reader.GetOrdinal(IL_N_W_MARGIN_FREQ.Split()[0]));

                        // Unlike the limit calls, the per-plot arrays are converted without a
                        // point count; the helper gets only the bytes. These arrays are later
                        // handed to the recalculation helpers together with the matching limit
                        // curve.
                        copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(IL_LOC_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(IL_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.IL.Remote.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(IL_REM_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.IL.Remote.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(IL_REM_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.RL.worstPlot.worst_plot_device
                            = CommonStructure.getDeviceTypeFromString(reader.GetString(reader.GetOrdinal(RL_W_PLOT_DEVICE.Split()[0])));

                        copper_test_result.copper_summary.RL.worstPlot.i_plot_pair_id
                            = reader.GetInt32(reader.GetOrdinal(RL_W_PLOT_PAIR_ID.Split()[0]));

                        copper_test_result.copper_summary.RL.worstPlot.f_worst_margin
                            = (float)reader.GetDouble(reader.GetOrdinal(RL_F_W_MARGIN.Split()[0]));

                        copper_test_result.copper_summary.RL.worstPlot.i_worst_margin_freq
                            = reader.GetInt32(reader.GetOrdinal(RL_N_W_MARGIN_FREQ.Split()[0]));

                        copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(RL_LOC_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(RL_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(RL_REM_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(RL_REM_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        // NEXT, PSNEXT, ACRF, PSACRF, ACRN and PSACRN follow the same eight-column
                        // pattern as IL and RL: device, pair id, margin and frequency, then local
                        // and remote per-plot margin and frequency blobs.
                        copper_test_result.copper_summary.NEXT.worstPlot.worst_plot_device
                            = CommonStructure.getDeviceTypeFromString(reader.GetString(reader.GetOrdinal(NEXT_W_PLOT_DEVICE.Split()[0])));

                        copper_test_result.copper_summary.NEXT.worstPlot.i_plot_pair_id
                            = reader.GetInt32(reader.GetOrdinal(NEXT_W_PLOT_PAIR_ID.Split()[0]));

                        copper_test_result.copper_summary.NEXT.worstPlot.f_worst_margin
                            = (float)reader.GetDouble(reader.GetOrdinal(NEXT_F_W_MARGIN.Split()[0]));

                        copper_test_result.copper_summary.NEXT.worstPlot.i_worst_margin_freq
                            = reader.GetInt32(reader.GetOrdinal(NEXT_N_W_MARGIN_FREQ.Split()[0]));

                        copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(NEXT_LOC_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(NEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(NEXT_REM_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(NEXT_REM_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSNEXT.worstPlot.worst_plot_device
                            = CommonStructure.getDeviceTypeFromString(reader.GetString(reader.GetOrdinal(PSNEXT_W_PLOT_DEVICE.Split()[0])));

                        copper_test_result.copper_summary.PSNEXT.worstPlot.i_plot_pair_id
                            = reader.GetInt32(reader.GetOrdinal(PSNEXT_W_PLOT_PAIR_ID.Split()[0]));

                        copper_test_result.copper_summary.PSNEXT.worstPlot.f_worst_margin
                            = (float)reader.GetDouble(reader.GetOrdinal(PSNEXT_F_W_MARGIN.Split()[0]));

                        copper_test_result.copper_summary.PSNEXT.worstPlot.i_worst_margin_freq
                            = reader.GetInt32(reader.GetOrdinal(PSNEXT_N_W_MARGIN_FREQ.Split()[0]));

                        copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSNEXT_LOC_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSNEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSNEXT_REM_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSNEXT_REM_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.ACRF.worstPlot.worst_plot_device
                            = CommonStructure.getDeviceTypeFromString(reader.GetString(reader.GetOrdinal(ACRF_W_PLOT_DEVICE.Split()[0])));

                        copper_test_result.copper_summary.ACRF.worstPlot.i_plot_pair_id
                            = reader.GetInt32(reader.GetOrdinal(ACRF_W_PLOT_PAIR_ID.Split()[0]));

                        copper_test_result.copper_summary.ACRF.worstPlot.f_worst_margin
                            = (float)reader.GetDouble(reader.GetOrdinal(ACRF_F_W_MARGIN.Split()[0]));

                        copper_test_result.copper_summary.ACRF.worstPlot.i_worst_margin_freq
                            = reader.GetInt32(reader.GetOrdinal(ACRF_N_W_MARGIN_FREQ.Split()[0]));

                        copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(ACRF_LOC_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(ACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(ACRF_REM_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(ACRF_REM_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSACRF.worstPlot.worst_plot_device
                            = CommonStructure.getDeviceTypeFromString(reader.GetString(reader.GetOrdinal(PSACRF_W_PLOT_DEVICE.Split()[0])));

                        copper_test_result.copper_summary.PSACRF.worstPlot.i_plot_pair_id
                            = reader.GetInt32(reader.GetOrdinal(PSACRF_W_PLOT_PAIR_ID.Split()[0]));

                        copper_test_result.copper_summary.PSACRF.worstPlot.f_worst_margin
                            = (float)reader.GetDouble(reader.GetOrdinal(PSACRF_F_W_MARGIN.Split()[0]));

                        copper_test_result.copper_summary.PSACRF.worstPlot.i_worst_margin_freq
                            = reader.GetInt32(reader.GetOrdinal(PSACRF_N_W_MARGIN_FREQ.Split()[0]));

                        copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSACRF_LOC_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSACRF_REM_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSACRF_REM_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.ACRN.worstPlot.worst_plot_device
                            = CommonStructure.getDeviceTypeFromString(reader.GetString(reader.GetOrdinal(ACRN_W_PLOT_DEVICE.Split()[0])));

                        copper_test_result.copper_summary.ACRN.worstPlot.i_plot_pair_id
                            = reader.GetInt32(reader.GetOrdinal(ACRN_W_PLOT_PAIR_ID.Split()[0]));

                        copper_test_result.copper_summary.ACRN.worstPlot.f_worst_margin
                            = (float)reader.GetDouble(reader.GetOrdinal(ACRN_F_W_MARGIN.Split()[0]));

                        copper_test_result.copper_summary.ACRN.worstPlot.i_worst_margin_freq
                            = reader.GetInt32(reader.GetOrdinal(ACRN_N_W_MARGIN_FREQ.Split()[0]));

                        copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(ACRN_LOC_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(ACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(ACRN_REM_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(ACRN_REM_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSACRN.worstPlot.worst_plot_device
                           = CommonStructure.getDeviceTypeFromString(reader.GetString(reader.GetOrdinal(PSACRN_W_PLOT_DEVICE.Split()[0])));

                        copper_test_result.copper_summary.PSACRN.worstPlot.i_plot_pair_id
                            = reader.GetInt32(reader.GetOrdinal(PSACRN_W_PLOT_PAIR_ID.Split()[0]));

                        copper_test_result.copper_summary.PSACRN.worstPlot.f_worst_margin
                            = (float)reader.GetDouble(reader.GetOrdinal(PSACRN_F_W_MARGIN.Split()[0]));

                        copper_test_result.copper_summary.PSACRN.worstPlot.i_worst_margin_freq
                            = reader.GetInt32(reader.GetOrdinal(PSACRN_N_W_MARGIN_FREQ.Split()[0]));

                        copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSACRN_LOC_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot
                            = DataConversion.getFloatArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSACRN_REM_F_W_MARGIN_PER_PLOT.Split()[0])));

                        copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot
                            = DataConversion.getIntArrayFromByteArray((byte[])reader.GetValue(reader.GetOrdinal(PSACRN_REM_F_W_MARGIN_FREQ_PER_PLOT.Split()[0])));

                        // getPSValidity turns the cable's pair-count text into six flags. They are
                        // copied to locals, which the parallel delegate captures. Each flag
                        // travels with one specific pair combination in every power sum below.
                        CopperPostProcessing.PSFourPairsValidity validity = CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);
                        bool combo3and6 = validity.valid3678;
                        bool combo2and4 = validity.valid1245;
                        bool combo1and5 = validity.valid1278;
                        bool combo1and6 = validity.valid1236;
                        bool combo3and4 = validity.valid3645;
                        bool combo5and6 = validity.valid4578;

                        // Each recalculation runs only when its option bit is set. It takes the
                        // measured curves, the limit curve and the per-plot worst margins and
                        // frequencies loaded above, so it must stay after those reads. The arrays
                        // are passed without ref or out, so any change the helper makes lands in
                        // the arrays the structure already holds.
                        if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.IL_OPTION) > 0)
                        {
                            DataConversion.recalculateILPairWiseValueFromMargin(
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points,
                                copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points,
                                copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot,
                                copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot);

                            DataConversion.recalculateILPairWiseValueFromMargin(
                                 copper_test_result.copper_measurement_data.remote_meas_data.IL.pair_wise[0].f_pair_data_points,
                                 copper_test_result.copper_measurement_data.remote_meas_data.IL.pair_wise[1].f_pair_data_points,
                                 copper_test_result.copper_measurement_data.remote_meas_data.IL.pair_wise[2].f_pair_data_points,
                                 copper_test_result.copper_measurement_data.remote_meas_data.IL.pair_wise[3].f_pair_data_points,
                                 copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points,
                                 copper_test_result.copper_summary.IL.Remote.f_worst_margin_per_plot,
                                 copper_test_result.copper_summary.IL.Remote.i_worst_margin_freq_per_plot);

                        }

                        // Return loss uses the general pair-wise variant of the helper rather than
                        // the IL-specific one, with Limits_ReturnLoss shared by both ends.
                        if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.RETURN_LOSS_OPTION) > 0)
                        {
                            DataConversion.recalculatePairWiseValueFromMargin(
                                copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points,
                                copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                                copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot,
                                copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot);

                            DataConversion.recalculatePairWiseValueFromMargin(
                               copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points,
                               copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points,
                               copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points,
                               copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points,
                               copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                               copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot,
                               copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot);
                        }

                        // get Local and Remote NEXT pair combo
                        if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.NEXT_OPTION) > 0)
                        {
                            // NEXT is recalculated before the parallel loop. When the NEXT bit is
                            // set, PSNEXT and ACRN are therefore built from the recalculated NEXT
                            // values, not the raw ones.
                            DataConversion.recalculatePairComboValueFromMargin(
                                copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points,
                                copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points,
                                copper_test_result.updated_limit.Limits_Next.f_pair_data_points,
                                copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot,
                                copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot);

                            DataConversion.recalculatePairComboValueFromMargin(
                                copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points,
                                copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points,
                                copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points,
                                copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points,
                                copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points,
                                copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points,
                                copper_test_result.updated_limit.Limits_Next.f_pair_data_points,
                                copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot,
                                copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot);
                        }

                        // get Local and Remote ACRF pair combo
                        if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.ACRF_OPTION) > 0)
                        {
                            // The ACRF recalculation covers all twelve slots. Slots 6 to 11 are
                            // then overwritten at every point in the parallel loop, so only slots
                            // 0 to 5 keep the recalculated values.
                            DataConversion.recalculatePairComboACRFValueFromMargin(
                                copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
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
                                copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points,
                                copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points,
                                copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot,
                                copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot);

                            DataConversion.recalculatePairComboACRFValueFromMargin(
                                copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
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
                                copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points,
                                copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points,
                                copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot,
                                copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot);
                        }

                        //update the pair wise data for PSNEXT from pair combo data and PsValidity
                        Parallel.For(0, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts, delegate(int num_freq)
                        {
                            // The delegate runs once for each frequency index, possibly on several
                            // threads at once. Each call reads and writes only element num_freq of
                            // the arrays, so calls do not depend on each other's order. Every
                            // target array is written by index and must already hold at least
                            // i_total_freq_pts elements. PSNEXT for pair index 0 sums NEXT
                            // combinations 0, 1 and 2, each passed with its own validity flag.
                            copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq]
                                        = CopperPostProcessing.powerSumCalc(
                                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq], combo1and6,
                                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq], combo2and4,
                                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq], combo1and5);

                            // Pair index 1 uses combinations 0, 3 and 4; index 2 uses 3, 1 and 5;
                            // index 3 uses 2, 4 and 5. Each pair thus takes the three combinations
                            // it belongs to, and every combination keeps the flag it was paired
                            // with for index 0.
                            copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq], combo3and6);


                            copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq], combo5and6);


                            copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq], combo1and5,
                                                     copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq], combo3and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq], combo5and6);


                            // Local ACRF slots 6 to 11 come from remote slots 0 to 5, each
                            // combined with two local IL curves: slot 6 from remote 0 with IL 3
                            // and 0, slot 7 from 1 with IL 0 and 1, slot 8 from 2 with IL 0 and 2,
                            // slot 9 from 3 with IL 1 and 2, slot 10 from 4 with IL 1 and 3, slot
                            // 11 from 5 with IL 2 and 3. These writes must come before the PSACRF
                            // sums, which read them in the same iteration.
                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);

                            // Local PSACRF per pair mixes measured slots 0 to 5 with derived slots
                            // 6 to 11: pair 0 uses 6, 1 and 2; pair 1 uses 4, 7 and 3; pair 2 uses
                            // 8, 9 and 5; pair 3 uses 0, 10 and 11. Each slot is passed with the
                            // flag written beside it.
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq], combo1and5,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq], combo2and4);


                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq], combo3and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq], combo3and4);


                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq], combo5and6);


                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq], combo1and5,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq], combo3and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq], combo5and6);


                            // ACRN for each NEXT combination is computed with one local IL curve.
                            // Combinations 0 to 5 use IL 1, 2, 3, 2, 3 and 3, which is the second
                            // pair of each combination in the order given by the validity flags.
                            // Both NEXT and IL are read here after their recalculations.
                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);


                            // Local PSACRN uses the same combination sets and flags as local
                            // PSNEXT: pair 0 takes ACRN 0, 1 and 2; pair 1 takes 0, 3 and 4; pair
                            // 2 takes 3, 1 and 5; pair 3 takes 2, 4 and 5. Its inputs are the ACRN
                            // values written just above in the same iteration.
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq], combo1and5);


                            copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq], combo3and6);

                            copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq], combo5and6);

                            copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq], combo1and5,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq], combo3and6,
                                                     copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq], combo5and6);

                            // The remote half repeats the local calculations in the same order and
                            // with the same flags, using remote NEXT and ACRF and still the local
                            // IL curves.
                            copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq], combo1and5);

                            copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq], combo3and6);


                            copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq], combo5and6);


                            copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq], combo1and5,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq], combo3and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq], combo5and6);


                            // Remote ACRF slots 6 to 11 come from local slots 0 to 5 with the same
                            // local IL pairs as on the local side. They read only local slots 0 to
                            // 5, never the derived slots 6 to 11, so the local and remote
                            // derivations in one iteration don't depend on each other.
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRFDiffIL(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq],
                                copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);

                            // Remote PSACRF uses the same slot sets as local PSACRF, reading the
                            // remote slots 6 to 11 written just above.
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq], combo1and5,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq], combo2and4);


                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq], combo3and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq], combo3and4);


                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq], combo5and6);


                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq], combo1and5,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq], combo3and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq], combo5and6);


                            // Remote ACRN combines remote NEXT with local IL curves, using the
                            // same IL index for each combination as the local side.
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);

                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq]
                                = CopperPostProcessing.getACRNFromNEXT(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq],
                                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq]);


                            // Remote PSACRN uses the same combination sets and flags as remote
                            // PSNEXT, applied to the remote ACRN values just computed.
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq], combo1and5);


                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq], combo1and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq], combo3and6);

                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq], combo3and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq], combo2and4,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq], combo5and6);

                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq]
                                = CopperPostProcessing.powerSumCalc(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq], combo1and5,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq], combo3and6,
                                                     copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq], combo5and6);
                        });
                    }

                    //recalculate PSNEXT pair wise data from PSNEXT loc and rem pair combo 
                    if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.PSNEXT_OPTION) > 0)
                    {
                        // This block lies outside the sweep condition, so it runs whenever the
                        // PSNEXT bit is set. When a sweep exists, it works on the power sums just
                        // produced by the parallel loop, which therefore has to finish first.
                        DataConversion.recalculatePairWiseValueFromMargin(
                            copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points,
                            copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                            copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot,
                            copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot);

                        // The remote PSNEXT curves are checked against the same Limits_PsNext
                        // curve as the local ones, but with the remote per-plot worst margins and
                        // frequencies.
                        DataConversion.recalculatePairWiseValueFromMargin(
                            copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points,
                            copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                            copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot,
                            copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot);
                    }

                    //recalculate PSACRF pair wise data from PSACRF loc and rem pair combo 
                    if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.PSACRF_OPTION) > 0)
                    {
                        // PSACRF is recalculated after the parallel loop has filled the power sums
                        // from measured and derived ACRF slots. It uses the pair-wise helper with
                        // Limits_PsAcrf.
                        DataConversion.recalculatePairWiseValueFromMargin(
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points,
                            copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points,
                            copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot,
                            copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot);

                        DataConversion.recalculatePairWiseValueFromMargin(
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points,
                            copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points,
                            copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot,
                            copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot);
                    }

                    if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.ACRN_OPTION) > 0)
                    {
                        // ACRN uses the six-combination variant of the helper with Limits_AcrN,
                        // acting on the ACRN curves derived in the parallel loop rather than on
                        // curves read from the stream.
                        DataConversion.recalculatePairComboValueFromMargin(
                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points,
                            copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points,
                            copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot,
                            copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot);

                        DataConversion.recalculatePairComboValueFromMargin(
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points,
                            copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points,
                            copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot,
                            copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot);
                    }


                    if ((copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.PSACRN_OPTION) > 0)
                    {
                         // PSACRN follows the same pattern as PSNEXT and PSACRF: the pair-wise
                         // helper, the shared Limits_PsAcrN, and local then remote per-plot
                         // margins.
                         DataConversion.recalculatePairWiseValueFromMargin(
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points,
                            copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points,
                            copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot,
                            copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot);

    
                DataConversion.recalculatePairWiseValueFromMargin(
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points,
                            copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points,
                            copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points,
                            copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot,
                            copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot);
                    }

                    // The delay, skew, length and loop-resistance limits are stored as doubles in
                    // tenths. The cast to float happens before the division, so a stored 555.0
                    // becomes 55.5f.
                    copper_test_result.limit_ldi.Limit_delay
                        = (float)reader.GetDouble(reader.GetOrdinal(LIMIT_DELAY.Split()[0])) / 10f;

                    copper_test_result.limit_ldi.Limit_delay_skew
                        = (float)reader.GetDouble(reader.GetOrdinal(LIMIT_DELAY_SKEW.Split()[0])) / 10f;

                    copper_test_result.limit_ldi.Limit_length
                        = (float)reader.GetDouble(reader.GetOrdinal(LIMIT_LENGTH.Split()[0])) / 10f;

                    copper_test_result.limit_ldi.Limit_loop_resistance
                        = (float)reader.GetDouble(reader.GetOrdinal(LIMIT_RES_UBAL.Split()[0])) / 10f;

                    // The unbalance limits are read with the helper's float getter and use the
                    // same scales as the measured values: value limits in thousandths and ratio
                    // limits in tenths. A stored 200 therefore becomes 0.2f, and a stored 30
                    // becomes 3.0f.
                    copper_test_result.limit_ldi.Limit_pair_unbalance = ceDataReaderHelper.GetFloat(LIMIT_DCRU_INP_VAL) / 1000f;
                    copper_test_result.limit_ldi.Limit_pair_unbalance_ratio = ceDataReaderHelper.GetFloat(LIMIT_DCRU_INP_PER) / 10f;
                    copper_test_result.limit_ldi.Limit_p2p_unbalance = ceDataReaderHelper.GetFloat(LIMIT_DCRU_P2P_VAL) / 1000f;
                    copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio = ceDataReaderHelper.GetFloat(LIMIT_DCRU_P2P_PER) / 10f;

                    // FourWorstMeasResults must have at least four slots. Each slot is filled from
                    // its own column, converted from the stored text by
                    // getCopperCableTestIDFromString.
                    copper_test_result.copper_summary.
                        FourWorstMeasResults[0] = CopperStructure.getCopperCableTestIDFromString(reader.GetString(reader.GetOrdinal(FOUR_WORST_MEAS_RESULTS_1.Split()[0])));

                    copper_test_result.copper_summary.
                        FourWorstMeasResults[1] = CopperStructure.getCopperCableTestIDFromString(reader.GetString(reader.GetOrdinal(FOUR_WORST_MEAS_RESULTS_2.Split()[0])));

                    copper_test_result.copper_summary.
                        FourWorstMeasResults[2] = CopperStructure.getCopperCableTestIDFromString(reader.GetString(reader.GetOrdinal(FOUR_WORST_MEAS_RESULTS_3.Split()[0])));

                    copper_test_result.copper_summary.
                        FourWorstMeasResults[3] = CopperStructure.getCopperCableTestIDFromString(reader.GetString(reader.GetOrdinal(FOUR_WORST_MEAS_RESULTS_4.Split()[0])));

                    // The overall resistance is a double narrowed to Single with no scaling,
                    // unlike the per-pair DC resistance values, which are stored in hundredths.
                    copper_test_result.copper_summary.f_overall_resistance
                      = (Single)(reader.GetDouble(reader.GetOrdinal(RESISTANCE_VALUE_OVERALL.Split()[0])));

                    // The overall unbalance values come through the helper's float getter
                    // unscaled, while the overall unbalance ratios just below are Int16 tenths.
                    copper_test_result.copper_summary.Res_Unbal_PAIR_Val_Overall = ceDataReaderHelper.GetFloat(DCRU_INP_VALUE_OVERALL);
                    copper_test_result.copper_summary.Res_Unbal_P2P_Val_Overall = ceDataReaderHelper.GetFloat(DCRU_P2P_VALUE_OVERALL);

                    copper_test_result.copper_summary.Res_Unbal_P2P_Per_Overall = ceDataReaderHelper.GetInt16(DCRU_P2P_PER_OVERALL) / 10f;
                    copper_test_result.copper_summary.Res_Unbal_PAIR_Per_Overall = ceDataReaderHelper.GetInt16(DCRU_INP_PER_OVERALL) / 10f;

                    // Locator Data //
                    copper_test_result.copper_locator_data.iNEXTlocator_PtNumber
                        = reader.GetInt32(reader.GetOrdinal(I_NEXT_LOCATOR_PT_NUMBER.Split()[0]));

                    // The NEXT locator point count read just above decides whether the locator
                    // curves are parsed and sets the length of each of the six arrays. The peak
                    // count is only stored.
                    copper_test_result.copper_locator_data.iNEXTlocator_Peak_Number
                        = reader.GetInt32(reader.GetOrdinal(I_NEXT_LOCATOR_PEAK.Split()[0]));

                    // A count of zero or less skips parsing and leaves NEXTlocatorPosition and
                    // NEXTlocatorData as they were. The locator bytes come from getCoreDataFormat,
                    // which was filled from this row's plot stream even when the row has no sweep.
                    if (copper_test_result.copper_locator_data.iNEXTlocator_PtNumber > 0)
                    {
                        DataConversion.getPairComboFromByteArray(
                          out copper_test_result.copper_locator_data.NEXTlocatorPosition[0].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorPosition[1].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorPosition[2].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorPosition[3].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorPosition[4].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorPosition[5].f_pair_data_points,
                            copper_test_result.copper_locator_data.iNEXTlocator_PtNumber,
                            getCoreDataFormat.locator_NEXT_pos);

                        DataConversion.getPairComboFromByteArray(
                            out copper_test_result.copper_locator_data.NEXTlocatorData[0].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorData[1].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorData[2].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorData[3].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorData[4].f_pair_data_points,
                            out copper_test_result.copper_locator_data.NEXTlocatorData[5].f_pair_data_points,
                            copper_test_result.copper_locator_data.iNEXTlocator_PtNumber,
                            getCoreDataFormat.locator_NEXT_data);

                    }

                    // The RL locator has its own point count and peak count, read the same way as
                    // the NEXT locator counts.
                    copper_test_result.copper_locator_data.iRLlocator_PtNumber
                        = reader.GetInt32(reader.GetOrdinal(I_RL_LOCATOR_PT_NUMBER.Split()[0]));

                    copper_test_result.copper_locator_data.iRLlocator_Peak_Number
                        = reader.GetInt32(reader.GetOrdinal(I_RL_LOCATOR_PEAK.Split()[0]));

                    // RL locator positions and data are four pair-wise arrays rather than six
                    // combinations, and they are parsed only for a positive point count.
                    if (copper_test_result.copper_locator_data.iRLlocator_PtNumber > 0)
                    {
                        DataConversion.getPairWiseFromByteArray(
                            out copper_test_result.copper_locator_data.RLlocatorPosition[0].f_pair_data_points,
                            out copper_test_result.copper_locator_data.RLlocatorPosition[1].f_pair_data_points,
                            out copper_test_result.copper_locator_data.RLlocatorPosition[2].f_pair_data_points,
                            out copper_test_result.copper_locator_data.RLlocatorPosition[3].f_pair_data_points,
                            copper_test_result.copper_locator_data.iRLlocator_PtNumber,
                            getCoreDataFormat.locator_RL_pos);

                        // The 3 dB and 4 dB crossing points below are computed from the local IL
                        // curves after any IL recalculation. If no sweep was stored, they are
                        // computed from whatever IL arrays the structure already held.
                        DataConversion.getPairWiseFromByteArray(
                            out copper_test_result.copper_locator_data.RLlocatorData[0].f_pair_data_points,
                            out copper_test_result.copper_locator_data.RLlocatorData[1].f_pair_data_points,
                            out copper_test_result.copper_locator_data.RLlocatorData[2].f_pair_data_points,
                            out copper_test_result.copper_locator_data.RLlocatorData[3].f_pair_data_points,
                            copper_test_result.copper_locator_data.iRLlocator_PtNumber,
                            getCoreDataFormat.locator_RL_data);
                    }
                    // Rule 3dB: identify the IL cross point at 3dB
                    copper_test_result.info_3dB_rule.IL_3dB_freqPts = CopperPostProcessing.getIL3dB(
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts);

                    // Rule 3dB: identify the IL cross point at 4dB
                    copper_test_result.info_3dB_rule.IL_4dB_freqPts = CopperPostProcessing.getIL4dB(
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points,
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points,
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts);
                }
                #endregion read code
                // close connection
                conn.Close();
                // These calls run only when the loop completes normally. An exception from a read
                // above goes straight to the caller, and the lock statement still releases
                // _lock_db.
                conn.Dispose();
                // The reader is disposed after its connection has already been closed; the command
                // is disposed last.
                reader.Dispose();
                selectCmd.Dispose();
            }
          
            // This return runs after the lock has been released. When no row matched, the caller
            // receives the object built by initStructure with no field changed.
            return copper_test_result;
        }
    }
}
