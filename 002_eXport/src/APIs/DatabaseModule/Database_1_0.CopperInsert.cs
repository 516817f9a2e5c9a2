/*
 * Writes one copper cable test result into the local SQL Server Compact test-result table as a
 * single new row. The method opens a connection, opens the whole table as an updatable result set
 * and fills a fresh record column by column from the nested parts of the test result: common test
 * info, copper info, summary, measurement data, limits and locator data. Column names come from
 * the class's column constants by taking the text before the first space. Sweep curves and limit
 * curves are not stored as columns. They are appended as tagged blocks to a CoBinFormat buffer,
 * which is compressed into one column just before the row is inserted. The result is reported as
 * an ErrorCodeDB value, and only SqlCeException is turned into an error code.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib;
using eXport.Structure;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using System.Data.OleDb;

namespace eXport.APIs.DatabaseModule 
{
    public partial class Database_1_0
    {

        /// <summary>
        /// Returns SUCCESSFUL after rs.Insert has added the row, and SQL_ERROR when any
        /// SqlCeException is raised along the way. Any other exception leaves the method unhandled
        /// and reaches the caller, for example a FormatException from DateTime.Parse, an
        /// IndexOutOfRangeException from an array index or an unknown column name, or a
        /// NullReferenceException from a missing sub-structure. The argument must be fully
        /// populated, because every nested member is read without a null check, including the
        /// measurement arrays, whatever the sweep point count.
        /// </summary>
        public ErrorCodeDB insertCopperResult(CopperStructure.CopperTestResult copper_test_result)
        {
            // Buffer for the binary plot data of this one call. Blocks are added by
            // insertParamData in the order the calls run below, and the whole buffer is read once
            // near the end by getBinStream, then compressed into the PLOTS_STREAM column.
            CoBinFormat bin_format = new CoBinFormat();

            try
            {
                // A new connection is built from the class's connectionString on every call and
                // opened before any command is created from it.
                SqlCeConnection conn = new SqlCeConnection(connectionString);
                conn.Open();

                // The command comes from the open connection, so it runs against the same database
                // file that receives the row.
                SqlCeCommand query = conn.CreateCommand();

                
                // With TableDirect, CommandText holds a bare table name instead of SQL text, so
                // TEST_RESULT_TABLE must be exactly the name of the result table.
                query.CommandText = TEST_RESULT_TABLE;

                // TableDirect opens the table directly, with no query. It is the mode that lets
                // ExecuteResultSet return a result set bound to the table that new rows can be
                // appended to.
                query.CommandType = CommandType.TableDirect;
                // ResultSetOptions.Updatable is required here. Without it the result set is
                // read-only, and the later rs.Insert call would fail.
                SqlCeResultSet rs = query.ExecuteResultSet(ResultSetOptions.Updatable);

                // CreateRecord returns an empty record shaped like the table's columns. Nothing
                // reaches the database until rs.Insert runs at the end, so any exception before
                // that point leaves the table unchanged.
                SqlCeUpdatableRecord updatableRecord = rs.CreateRecord();


                //RecordID
                string timeStamp = copper_test_result.autotest_info_common.testtimestamp;
                // The record id is the raw timestamp string followed directly by the local tester
                // serial number, with no separator. For a timestamp string "T" and a serial "S1",
                // the id is "TS1", so two results share an id only when both the timestamp and the
                // serial match.
                string recordId = timeStamp + copper_test_result.autotest_info_common.localsn;
                // The column constants carry extra text after a space. Split(' ')[0] keeps only
                // the first token, so a constant such as "COL nvarchar" resolves to the column
                // "COL". GetOrdinal then turns that name into the index that SetValue needs. A
                // constant whose first token is not a column of the table makes GetOrdinal throw,
                // and that exception is not a SqlCeException.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(AUTOTEST_ID.Split(' ')[0]),recordId);

                //TestType
                updatableRecord.SetValue(updatableRecord.GetOrdinal(TEST_TYPE.Split(' ')[0]),CommonStructure.TestType.COPPER.ToString());
                // The device type column is filled from the same localtester value that also goes
                // into LOCAL_TESTER_TYPE further down.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DEVICE_TYPE.Split(' ')[0]),copper_test_result.autotest_info_common.localtester);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_LABEL.Split(' ')[0]),copper_test_result.autotest_info_common.cablelabel);
                // Calling ToString on the overall result stores the enum member's name as text.
                // Renaming an enum member changes what new rows contain, and readers that compare
                // against the old name would stop matching.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(OVERALL_RESULT.Split(' ')[0]),copper_test_result.copper_summary.overall_result.ToString());
                // The site name, address, contact and notes are copied as-is from the common test
                // info.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(SITE.Split(' ')[0]),copper_test_result.autotest_info_common.sitename);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(SITE_ADDRESS.Split(' ')[0]),copper_test_result.autotest_info_common.siteAddress);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(SITE_CONTACT.Split(' ')[0]),copper_test_result.autotest_info_common.siteContact);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(SITE_NOTES.Split(' ')[0]),copper_test_result.autotest_info_common.siteNotes);

                // The same timestamp string used in the record id is parsed into a DateTime here.
                // DateTime.Parse uses the current culture, so a string that does not parse under
                // it throws a FormatException, which the catch below does not handle.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(TIME_STAMP.Split(' ')[0]),DateTime.Parse(copper_test_result.autotest_info_common.testtimestamp));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(OPERATOR.Split(' ')[0]),copper_test_result.autotest_info_common.operator_name);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT.Split(' ')[0]),copper_test_result.autotest_info_common.limitname);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(STANDARD.Split(' ')[0]),copper_test_result.autotest_info_common.limitstandard);
                // The limit description and the limit file version come from updated_limit, not
                // from the common info block that supplies the limit name and standard.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_DESCRIPTION.Split(' ')[0]),copper_test_result.updated_limit.chlimitDescription);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMITFILE_VERSION.Split(' ')[0]),copper_test_result.updated_limit.chlimitVersion);
               
                // The license value and the set-reference time are copied from the result as they
                // are, with no conversion.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LICENSE.Split(' ')[0]),copper_test_result.autotest_info_common.license);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(SET_REF_DATE.Split(' ')[0]),copper_test_result.setRefTime);
                // The cable pairing value is the only field in this group that comes from
                // autotest_info_copper instead of autotest_info_common.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_PAIRING.Split(' ')[0]),copper_test_result.autotest_info_copper.cablepairing);
                // The recertified value is passed through unchanged, so its column type has to
                // accept whatever type that member has.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RECERTIFIED.Split(' ')[0]), copper_test_result.autotest_info_common.recertified);

                //TestSetup
                //Local Tester
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), copper_test_result.autotest_info_common.localtester);
                // The local tester's type and serial number fill their own columns. The serial is
                // the same localsn that forms the tail of the record id.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]),copper_test_result.autotest_info_common.localtester);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]),copper_test_result.autotest_info_common.localsn);
                // The calibration due dates are passed through in whatever type the common info
                // holds. No DateTime.Parse is applied, unlike the test timestamp.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]),copper_test_result.autotest_info_common.localCalibDueDate);

                //Remote Tester
                updatableRecord.SetValue(updatableRecord.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]),copper_test_result.autotest_info_common.remotetester);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]),copper_test_result.autotest_info_common.remotesn);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]),copper_test_result.autotest_info_common.remoteCalibDueDate);

                //Local Device
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]),copper_test_result.autotest_info_common.localsoftver);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]),copper_test_result.autotest_info_common.localprobename);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]),copper_test_result.autotest_info_common.localprobesn);
                // The probe counts are passed as they are, so the column types must accept the
                // member types without conversion.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]),copper_test_result.autotest_info_common.localprobecount);

                //Remote Device
                updatableRecord.SetValue(updatableRecord.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]),copper_test_result.autotest_info_common.remoteprobename);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]),copper_test_result.autotest_info_common.remoteprobesn);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(REMOTE_PROBE_COUNT.Split(' ')[0]),copper_test_result.autotest_info_common.remoteprobecount);


               
                //TestCableLocation
                updatableRecord.SetValue(updatableRecord.GetOrdinal(BUILDING.Split(' ')[0]),copper_test_result.autotest_info_common.building);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(FLOOR.Split(' ')[0]),copper_test_result.autotest_info_common.floor);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ROOM.Split(' ')[0]),copper_test_result.autotest_info_common.room);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RACK.Split(' ')[0]),copper_test_result.autotest_info_common.rack);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PATCH_PANEL.Split(' ')[0]),copper_test_result.autotest_info_common.panel);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PATHWAY.Split(' ')[0]),copper_test_result.autotest_info_common.pathway);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(POSITION.Split(' ')[0]),copper_test_result.autotest_info_common.position);

                //TestCableSpec
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_NAME.Split(' ')[0]),copper_test_result.autotest_info_common.cablename);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]),copper_test_result.autotest_info_common.cableManufacturer);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_TYPE.Split(' ')[0]),copper_test_result.autotest_info_common.cableType);
                // The number of pairs is stored unchanged.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_PAIRS.Split(' ')[0]),copper_test_result.autotest_info_copper.cableNoOfPairs);
                // The NVP is stored as a short in tenths. It is multiplied by 10 and then cast
                // without any rounding helper, so the cast drops the fraction: 69.5 becomes 695,
                // while 69.57 becomes 695.7 and then 695. The product must stay within the short
                // range, which means at most 3276.7 before scaling.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_NVP.Split(' ')[0]),(short)(copper_test_result.autotest_info_copper.cableNVP*10));
                // The impedance uses the same tenths encoding with truncation. 100 becomes 1000,
                // and 100.05 becomes 1000.5 and then 1000.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_IMPEDANCE.Split(' ')[0]),(short)(copper_test_result.autotest_info_copper.cableImpedance*10));
                // The cable and connector performance grades are stored as they are.
                // CONNECTOR_SHIELD is filled from connectorType.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]),copper_test_result.autotest_info_common.cablePerfGrade);
               
                //TestConnectorSpec
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]),copper_test_result.autotest_info_common.connectorName);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]),copper_test_result.autotest_info_common.connectorManufacturer);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]),copper_test_result.autotest_info_common.connectorType);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]),copper_test_result.autotest_info_common.connectorPerfGrade);
               
                //TestInfo
                updatableRecord.SetValue(updatableRecord.GetOrdinal(COPPER_TEST_PARAMS.Split(' ')[0]),(int)copper_test_result.copper_summary.copper_parameters);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(CROSSOVER_OPTIONS.Split(' ')[0]),(int)copper_test_result.copper_summary.crossOverOptions);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(COPPER_TEST_OPTIONS.Split(' ')[0]),(int)copper_test_result.copper_summary.copperTestResultOptions);
                // The wiremap result is stored by enum name. The same column is written again
                // later with the same source value, and the value present at insert time is the
                // one kept.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_RESULT.Split(' ')[0]),copper_test_result.copper_summary.wiremap_result.ToString());
                // Each RF parameter writes a pair of columns: the result type as an enum name, and
                // the worst margin rounded by roundOneDecimal, multiplied by 10 and cast to short.
                // A margin of 2.5 is stored as 25 and a margin of -1.5 as -15. The cast truncates
                // toward zero, so any fraction left after the scaling is dropped.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_RESULT.Split(' ')[0]),copper_test_result.copper_summary.IL.testResultType.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_MARGIN.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.IL.f_worst_margin)*10));
                // RL follows the IL pattern exactly, with the summary result type as text and the
                // margin in tenths.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_RESULT.Split(' ')[0]),copper_test_result.copper_summary.RL.testResultType.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_MARGIN.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.RL.f_worst_margin)*10));
                // NEXT, ACRF, ACRN, PSNEXT, PSACRF and PSACRN repeat the same two-column pattern.
                // Every one of these summary sub-objects must be present, because each is
                // dereferenced here.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_RESULT.Split(' ')[0]),copper_test_result.copper_summary.NEXT.testResultType.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_MARGIN.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.NEXT.f_worst_margin)*10));
                // The ACRF result and margin come from the summary's ACRF entry and use the tenths
                // encoding.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_RESULT.Split(' ')[0]),copper_test_result.copper_summary.ACRF.testResultType.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_MARGIN.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.ACRF.f_worst_margin)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_RESULT.Split(' ')[0]),copper_test_result.copper_summary.ACRN.testResultType.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_MARGIN.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.ACRN.f_worst_margin)*10));
                // The PS variants write their own result and margin columns, and they are encoded
                // the same way as the plain ones.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_RESULT.Split(' ')[0]),copper_test_result.copper_summary.PSNEXT.testResultType.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_MARGIN.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.PSNEXT.f_worst_margin)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_RESULT.Split(' ')[0]),copper_test_result.copper_summary.PSACRF.testResultType.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_MARGIN.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.PSACRF.f_worst_margin)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_RESULT.Split(' ')[0]),copper_test_result.copper_summary.PSACRN.testResultType.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_MARGIN.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.PSACRN.f_worst_margin)*10));

                //wiremap
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P1.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin1);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P2.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin2);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P3.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin3);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P4.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin4);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P5.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin5);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P6.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin6);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P7.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin7);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P8.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin8);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_SHIELD.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_shield);

                // The R-suffixed wiremap fields of the same wiremap structure fill the matching
                // R-suffixed columns, again unconverted.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P1R.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin1R);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P2R.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin2R);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P3R.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin3R);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P4R.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin4R);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P5R.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin5R);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P6R.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin6R);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P7R.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin7R);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_P8R.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_pin8R);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_SHIELDR.Split(' ')[0]),copper_test_result.copper_summary.wiremap.wmap_shieldR);

                // WMAP_RESULT gets the same wiremap_result text it already received in the
                // test-info block. Because it is the same value, the column's content does not
                // change.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(WMAP_RESULT.Split(' ')[0]),copper_test_result.copper_summary.wiremap_result.ToString());

                // The shield integrity results for local, remote and overall are stored as enum
                // names.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RESULT_SHIELDMEAS_LOCAL.Split(' ')[0]),copper_test_result.copper_summary.shieldIntegrity.ResultShieldLocal.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RESULT_SHIELDMEAS_REMOTE.Split(' ')[0]),copper_test_result.copper_summary.shieldIntegrity.ResultShieldRemote.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RESULT_SHIELDMEAS_OVERALL.Split(' ')[0]),copper_test_result.copper_summary.shieldIntegrity.ResultShieldOverall.ToString());

                // The raw shield measurements for the local and remote sides are stored as they
                // are. There is no overall measurement column, only an overall result.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(SHIELDMEAS_LOCAL.Split(' ')[0]),copper_test_result.copper_summary.shieldIntegrity.ShieldMeasLocal);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(SHIELDMEAS_REMOTE.Split(' ')[0]),copper_test_result.copper_summary.shieldIntegrity.ShieldMeasRemote);
                
                #region DC_RUN
                // The DC resistance values for the four pairs, plus their delta, are converted to
                // shorts by DataConversion.roundtwodecimalToShort. Any change to that helper's
                // scaling changes how every reader must interpret these columns.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_PAIR_12.Split(' ')[0]),DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_PAIR_36.Split(' ')[0]),DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_PAIR_45.Split(' ')[0]),DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_PAIR_78.Split(' ')[0]),DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78));
                // The delta column goes through the same helper as the per-pair values, so it uses
                // the same encoding.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_DELTA.Split(' ')[0]),DataConversion.roundtwodecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta));

                // The per-pair DC resistance results and the delta result are stored as text
                // through ToString.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_PAIR_RESULT_12.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_12.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_PAIR_RESULT_36.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_36.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_PAIR_RESULT_45.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_45.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_PAIR_RESULT_78.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.pair_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DC_RES_DELTA_RESULT.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance_result.resistance_delta.ToString());

                // The overall resistance result comes from the summary, not from mis_meas_data
                // like the per-pair results above.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(OVERALL_DC_RESISTANCE_RESULT.Split(' ')[0]),copper_test_result.copper_summary.overall_resistance_result.ToString());

                // The overall unbalance results, within a pair (PAIR) and between pairs (P2P), are
                // stored as text from the summary.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(OVERALL_DCRU_INP_RESULT.Split(' ')[0]),copper_test_result.copper_summary.Result_Res_Unbal_PAIR.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(OVERALL_DCRU_P2P_RESULT.Split(' ')[0]),copper_test_result.copper_summary.Result_Res_Unbal_P2P.ToString());

                // The pair-to-pair ratio results cover all six pairings of the four pairs, 12-36,
                // 12-45, 12-78, 36-45, 36-78 and 45-78, plus an Overall entry. That makes seven
                // columns, each holding enum text.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_1236.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_36.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_1245.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_45.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_1278.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair12_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_3645.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_45.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_3678.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair36_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_4578.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Pair45_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_RESULT_OVERALL.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalnce_Ratio.Overall.ToString());

                // The pair-to-pair value results use the same seven keys, taken from
                // ResultP2P_Unbalance instead of the ratio result object.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_1236.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_36.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_1245.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_45.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_1278.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair12_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_3645.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_45.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_3678.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair36_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_4578.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Pair45_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_RESULT_OVERALL.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultP2P_Unbalance.Overall.ToString());

                // The six pair-to-pair ratio values are stored in tenths through roundOneDecimal,
                // times 10 and a short cast, so 1.5 becomes 15. Their overall value is written
                // separately, from the summary, near the end of the method.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_1236.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_36) * 10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_1245.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_45) * 10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_1278.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair12_78) * 10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_3645.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_45) * 10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_3678.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair36_78) * 10));
                // The last of the six pairings, 45-78, uses the same tenths encoding as the
                // others.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_PAIR_4578.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance_Ratio.fPair45_78) * 10));

                // The six pair-to-pair unbalance values go through roundthreedecimalToShort
                // instead. The scale this helper applies is what the LIMIT_DCRU_P2P_VAL limit
                // column, multiplied by 1000, has to be compared against.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_1236.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_36));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_1245.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_45));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_1278.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair12_78));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_3645.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_45));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_3678.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair36_78));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VAL_PAIR_4578.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.P2P_Unbalance.fPair45_78));

                // The in-pair ratio results have four pairs plus an Overall entry, so five
                // columns, each stored as enum text.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_12.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_12.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_36.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_36.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_45.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_45.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_78.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.pair_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_RESULT_OVERALL.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance_Ratio.Overall.ToString());

                // The in-pair value results use the same five keys, taken from
                // ResultPAIR_Unbalance.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_12.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_12.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_36.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_36.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_45.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_45.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_78.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.pair_78.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_RESULT_OVERALL.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.ResultPAIR_Unbalance.Overall.ToString());

                // The four in-pair ratio values are stored in tenths, with the same rounding,
                // scaling and truncating cast as the pair-to-pair ratios.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_12.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_12) * 10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_36.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_36) * 10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_45.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_45) * 10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_PAIR_78.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance_Ratio.f_pair_78) * 10));

                // The four in-pair unbalance values use the three-decimal short helper, in
                // parallel with the pair-to-pair values.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_12.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_12));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_36.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_36));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_45.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_45));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VAL_PAIR_78.Split(' ')[0]),DataConversion.roundthreedecimalToShort(copper_test_result.copper_measurement_data.mis_meas_data.PAIR_Unbalance.f_pair_78));
                #endregion //DC_RUN

                // Pair lengths are stored in tenths as shorts, so 12.5 becomes 125. The scaled
                // value must fit in a short, which means at most 3276.7 before scaling.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LENGTH_PAIR_12.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_pair_12)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LENGTH_PAIR_36.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_pair_36)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LENGTH_PAIR_45.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_pair_45)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LENGTH_PAIR_78.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_pair_78)*10));
                // Unlike the four pair lengths, the overall length product is not cast to short.
                // It reaches SetValue in whatever type roundOneDecimal returns multiplied by 10,
                // so the column has to accept that type.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(OVERALL_LENGTH.Split(' ')[0]),(DataConversion.roundOneDecimal(copper_test_result.copper_summary.length.f_overall_length)*10));

                // The length results are passed as their member values with no ToString, unlike
                // most other result columns, so these columns store the value's own type and not a
                // name.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LENGTH_PAIR_RESULT_12.Split(' ')[0]),copper_test_result.copper_summary.result_length.pair_12);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LENGTH_PAIR_RESULT_36.Split(' ')[0]),copper_test_result.copper_summary.result_length.pair_36);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LENGTH_PAIR_RESULT_45.Split(' ')[0]),copper_test_result.copper_summary.result_length.pair_45);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LENGTH_PAIR_RESULT_78.Split(' ')[0]),copper_test_result.copper_summary.result_length.pair_78);
                // The overall length result is passed through the same way as the per-pair length
                // results.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(OVERALL_LENGTH_RESULT.Split(' ')[0]),copper_test_result.copper_summary.result_length.overall_length);

                // Round-trip delays per pair and the delay skew are stored in tenths as shorts, so
                // 4.5 becomes 45.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_PAIR_12.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_PAIR_36.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_PAIR_45.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_PAIR_78.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78)*10));
                // The skew column uses the same tenths encoding, taken from the skew member of the
                // same delay structure.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_SKEW.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew)*10));

                // The delay results, per pair and for skew, are passed through unconverted, like
                // the length results.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_PAIR_RESULT_12.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_12);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_PAIR_RESULT_36.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_36);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_PAIR_RESULT_45.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_45);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_PAIR_RESULT_78.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.pair_78);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RTDELAY_SKEW_RESULT.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay_result.delay_skew);

                //MisNoofPts
                updatableRecord.SetValue(updatableRecord.GetOrdinal(TOTAL_FREQ_POINTS.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts);
                // The display point count is stored as its own column, separately from the total
                // point count.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(TOTAL_FREQ_POINTS_DISPLAY.Split(' ')[0]),copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display);
                // The maximum limit frequency comes from the updated limit data, not from the
                // sweep data.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(MAX_LIMIT_FREQ.Split(' ')[0]),copper_test_result.updated_limit.i_max_limit_freq);
               
                /////Plot Information
           

                //IL
                float[] IL_local1_data = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points;
                float[] IL_local2_data = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points;
                float[] IL_local3_data = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points;
                float[] IL_local4_data = copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points;

                //RL
                float[] RL_local1_data = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points;
                float[] RL_local2_data = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points;
                float[] RL_local3_data = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points;
                float[] RL_local4_data = copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points;

                // Only RL and NEXT, plus ACRF below, are read for the remote side. No remote IL
                // curves are read or stored.
                float[] RL_remote1_data = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points;
                float[] RL_remote2_data = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points;
                float[] RL_remote3_data = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points;
                float[] RL_remote4_data = copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points;

                //NEXT
                float[] NEXT_local12_data = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points;
                float[] NEXT_local13_data = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points;
                float[] NEXT_local14_data = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points;
                float[] NEXT_local23_data = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points;
                float[] NEXT_local24_data = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points;
                float[] NEXT_local34_data = copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points;

                // The remote NEXT curves use the same six slots and the same order as the local
                // ones.
                float[] NEXT_remote12_data = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points;
                float[] NEXT_remote13_data = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points;
                float[] NEXT_remote14_data = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points;
                float[] NEXT_remote23_data = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points;
                float[] NEXT_remote24_data = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points;
                float[] NEXT_remote34_data = copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points;

                //ACRF
                //7,8 - NEXT TYPE PAIR DATA FOR TX SIDE -ACRF
                float[] ACRF_Tx12_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points;
                float[] ACRF_Tx34_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points;

                //0,1 - NEXT TYPE PAIR FOR RX SIDE - ACRF
                float[] ACRF_Rx12_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points;
                float[] ACRF_Rx34_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points;

                //9 - 13 FAR TYPE PAIR DATA - ACRF (TX1 - RX 2,3) 
                float[] ACRF_Tx12R13_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points;
                float[] ACRF_Tx12R14_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points;

                //2,3 - FAR TYPE PAIR DATA -ACRF (TX3 - RX 1,2)
                float[] ACRF_Tx34R12_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points;
                float[] ACRF_Tx34R14_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points;

                //11 FAR TYPE PAIR DATA -ACRF (TX2 - RX 3,4)
                float[] ACRF_Tx12R23_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points;

                 //4,5,6 FAR TYPE PAIR DATA -ACRF (TX3 - RX 4)
                float[] ACRF_Tx34R13_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points;
                float[] ACRF_Tx34R23_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points;
                float[] ACRF_Tx34R24_data = copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points;

                //7,8 - NEXT TYPE PAIR DATA FOR TX SIDE -ACRF
                float[] ACRF_Tx12_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points;
                float[] ACRF_Tx34_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points;

                //0,1 - NEXT TYPE PAIR FOR RX SIDE - ACRF
                float[] ACRF_Rx12_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points;
                float[] ACRF_Rx34_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points;

                //9 - 13 FAR TYPE PAIR DATA - ACRF (TX1 - RX 2,3) 
                float[] ACRF_Tx12R13_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points;
                float[] ACRF_Tx12R14_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points;

                //2,3 - FAR TYPE PAIR DATA -ACRF (TX3 - RX 1,2)
                float[] ACRF_Tx34R12_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points;
                float[] ACRF_Tx34R14_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points;

                //11 FAR TYPE PAIR DATA -ACRF (TX2 - RX 3,4)
                float[] ACRF_Tx12R23_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points;

                //4,5,6 FAR TYPE PAIR DATA -ACRF (TX3 - RX 4)
                float[] ACRF_Tx34R13_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points;
                float[] ACRF_Tx34R23_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points;
                float[] ACRF_Tx34R24_data_rem = copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points;

                // When the sweep has no points, no curve blocks are added at all. bin_format then
                // holds no data, yet it is still compressed and stored in PLOTS_STREAM.
                if (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts > 0)
                {
                    // The frequency sweep block goes in first, built from the sweep step value and
                    // the point count. It precedes every curve block that is measured over that
                    // sweep.
                    bin_format.insertParamData(DataConversion.getBytesForStepSize(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.FREQ_SWEEP);

                    // Every curve helper receives the same i_total_freq_pts, so all the blocks in
                    // this stream describe the same number of sweep points. The local blocks are
                    // added in the order IL, RL, NEXT, then ACRF.
                    bin_format.insertParamData(DataConversion.getBytesForPairWise(IL_local1_data, IL_local2_data, IL_local3_data, IL_local4_data, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_IL);
                    bin_format.insertParamData(DataConversion.getBytesForPairWise(RL_local1_data, RL_local2_data, RL_local3_data, RL_local4_data, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_RL);
                    // The six NEXT arrays are passed in the combination order 12, 13, 14, 23, 24,
                    // 34, which matches pair_combo indexes 0 through 5.
                    bin_format.insertParamData(DataConversion.getBytesForPairCombo(NEXT_local12_data, NEXT_local13_data, NEXT_local14_data, NEXT_local23_data, NEXT_local24_data, NEXT_local34_data, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_NEXT);

                    // The twelve ACRF arguments appear in pair_combo_acrf index order, from Rx12
                    // (index 0) through Tx12R23 (index 11). Keeping this argument order is what
                    // keeps each curve in its position inside the LOCAL_ACRF block.
                    bin_format.insertParamData(DataConversion.getBytesForPairComboACRF(ACRF_Rx12_data, ACRF_Rx34_data, ACRF_Tx34R12_data, ACRF_Tx34R14_data, ACRF_Tx34R13_data, ACRF_Tx34R23_data, ACRF_Tx34R24_data, ACRF_Tx12_data, ACRF_Tx34_data, ACRF_Tx12R13_data, ACRF_Tx12R14_data, ACRF_Tx12R23_data, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LOCAL_ACRF);

                    // The remote blocks follow all the local ones: RL, then NEXT, then ACRF. There
                    // is no REM_IL block.
                    bin_format.insertParamData(DataConversion.getBytesForPairWise(RL_remote1_data, RL_remote2_data, RL_remote3_data, RL_remote4_data, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.REM_RL);
                    bin_format.insertParamData(DataConversion.getBytesForPairCombo(NEXT_remote12_data, NEXT_remote13_data, NEXT_remote14_data, NEXT_remote23_data, NEXT_remote24_data, NEXT_remote34_data, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.REM_NEXT);

                    // The remote ACRF block uses the same argument-to-index order as the local
                    // one.
                    bin_format.insertParamData(DataConversion.getBytesForPairComboACRF(ACRF_Rx12_data_rem, ACRF_Rx34_data_rem, ACRF_Tx34R12_data_rem, ACRF_Tx34R14_data_rem, ACRF_Tx34R13_data_rem, ACRF_Tx34R23_data_rem, ACRF_Tx34R24_data_rem, ACRF_Tx12_data_rem, ACRF_Tx34_data_rem, ACRF_Tx12R13_data_rem, ACRF_Tx12R14_data_rem, ACRF_Tx12R23_data_rem, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.REM_ACRF);
                }
                //PlotInfo
                //IL
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_W_PLOT_DEVICE.Split(' ')[0]),copper_test_result.copper_summary.IL.worstPlot.worst_plot_device.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_W_PLOT_PAIR_ID.Split(' ')[0]),copper_test_result.copper_summary.IL.worstPlot.i_plot_pair_id);
                // The float margin goes in as-is, so this column has to hold fractional values. It
                // is not the short tenths value.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_F_W_MARGIN.Split(' ')[0]),copper_test_result.copper_summary.IL.worstPlot.f_worst_margin);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_N_W_MARGIN_FREQ.Split(' ')[0]),copper_test_result.copper_summary.IL.worstPlot.i_worst_margin_freq);

                //local
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.IL.Local.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.IL.Local.i_worst_margin_freq_per_plot));
                //remote
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.IL.Remote.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(IL_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.IL.Remote.i_worst_margin_freq_per_plot));

                //RL
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_W_PLOT_DEVICE.Split(' ')[0]),copper_test_result.copper_summary.RL.worstPlot.worst_plot_device.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_W_PLOT_PAIR_ID.Split(' ')[0]),copper_test_result.copper_summary.RL.worstPlot.i_plot_pair_id);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_F_W_MARGIN.Split(' ')[0]),copper_test_result.copper_summary.RL.worstPlot.f_worst_margin);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_N_W_MARGIN_FREQ.Split(' ')[0]),copper_test_result.copper_summary.RL.worstPlot.i_worst_margin_freq);

                //local
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.RL.Local.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.RL.Local.i_worst_margin_freq_per_plot));
                //remote
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.RL.Remote.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RL_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.RL.Remote.i_worst_margin_freq_per_plot));

                //NEXT
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_W_PLOT_DEVICE.Split(' ')[0]),copper_test_result.copper_summary.NEXT.worstPlot.worst_plot_device.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_W_PLOT_PAIR_ID.Split(' ')[0]),copper_test_result.copper_summary.NEXT.worstPlot.i_plot_pair_id);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_F_W_MARGIN.Split(' ')[0]),copper_test_result.copper_summary.NEXT.worstPlot.f_worst_margin);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_N_W_MARGIN_FREQ.Split(' ')[0]),copper_test_result.copper_summary.NEXT.worstPlot.i_worst_margin_freq);

                //local
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.NEXT.Local.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.NEXT.Local.i_worst_margin_freq_per_plot));
                //remote
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.NEXT.Remote.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(NEXT_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.NEXT.Remote.i_worst_margin_freq_per_plot));

                //PSNEXT
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_W_PLOT_DEVICE.Split(' ')[0]),copper_test_result.copper_summary.PSNEXT.worstPlot.worst_plot_device.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_W_PLOT_PAIR_ID.Split(' ')[0]),copper_test_result.copper_summary.PSNEXT.worstPlot.i_plot_pair_id);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_F_W_MARGIN.Split(' ')[0]),copper_test_result.copper_summary.PSNEXT.worstPlot.f_worst_margin);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_N_W_MARGIN_FREQ.Split(' ')[0]),copper_test_result.copper_summary.PSNEXT.worstPlot.i_worst_margin_freq);

                //local
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSNEXT.Local.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSNEXT.Local.i_worst_margin_freq_per_plot));
                //remote
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSNEXT.Remote.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSNEXT_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSNEXT.Remote.i_worst_margin_freq_per_plot));

                //ACRF
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_W_PLOT_DEVICE.Split(' ')[0]),copper_test_result.copper_summary.ACRF.worstPlot.worst_plot_device.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_W_PLOT_PAIR_ID.Split(' ')[0]),copper_test_result.copper_summary.ACRF.worstPlot.i_plot_pair_id);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_F_W_MARGIN.Split(' ')[0]),copper_test_result.copper_summary.ACRF.worstPlot.f_worst_margin);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_N_W_MARGIN_FREQ.Split(' ')[0]),copper_test_result.copper_summary.ACRF.worstPlot.i_worst_margin_freq);

                //local
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.ACRF.Local.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.ACRF.Local.i_worst_margin_freq_per_plot));
                //remote
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.ACRF.Remote.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRF_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.ACRF.Remote.i_worst_margin_freq_per_plot));


                //PSACRF
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_W_PLOT_DEVICE.Split(' ')[0]),copper_test_result.copper_summary.PSACRF.worstPlot.worst_plot_device.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_W_PLOT_PAIR_ID.Split(' ')[0]),copper_test_result.copper_summary.PSACRF.worstPlot.i_plot_pair_id);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_F_W_MARGIN.Split(' ')[0]),copper_test_result.copper_summary.PSACRF.worstPlot.f_worst_margin);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_N_W_MARGIN_FREQ.Split(' ')[0]),copper_test_result.copper_summary.PSACRF.worstPlot.i_worst_margin_freq);

                //local
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSACRF.Local.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSACRF.Local.i_worst_margin_freq_per_plot));
                //remote
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSACRF.Remote.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRF_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSACRF.Remote.i_worst_margin_freq_per_plot));

                //ACRN
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_W_PLOT_DEVICE.Split(' ')[0]),copper_test_result.copper_summary.ACRN.worstPlot.worst_plot_device.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_W_PLOT_PAIR_ID.Split(' ')[0]),copper_test_result.copper_summary.ACRN.worstPlot.i_plot_pair_id);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_F_W_MARGIN.Split(' ')[0]),copper_test_result.copper_summary.ACRN.worstPlot.f_worst_margin);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_N_W_MARGIN_FREQ.Split(' ')[0]),copper_test_result.copper_summary.ACRN.worstPlot.i_worst_margin_freq);

                //local
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.ACRN.Local.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.ACRN.Local.i_worst_margin_freq_per_plot));
                //remote
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.ACRN.Remote.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(ACRN_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.ACRN.Remote.i_worst_margin_freq_per_plot));


                //PSACRN
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_W_PLOT_DEVICE.Split(' ')[0]),copper_test_result.copper_summary.PSACRN.worstPlot.worst_plot_device.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_W_PLOT_PAIR_ID.Split(' ')[0]),copper_test_result.copper_summary.PSACRN.worstPlot.i_plot_pair_id);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_F_W_MARGIN.Split(' ')[0]),copper_test_result.copper_summary.PSACRN.worstPlot.f_worst_margin);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_N_W_MARGIN_FREQ.Split(' ')[0]),copper_test_result.copper_summary.PSACRN.worstPlot.i_worst_margin_freq);

                //local
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_LOC_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSACRN.Local.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSACRN.Local.i_worst_margin_freq_per_plot));
                //remote
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_REM_F_W_MARGIN_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForFloatArray(copper_test_result.copper_summary.PSACRN.Remote.f_worst_margin_per_plot));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PSACRN_REM_F_W_MARGIN_FREQ_PER_PLOT.Split(' ')[0]),DataConversion.getBytesForIntArray(copper_test_result.copper_summary.PSACRN.Remote.i_worst_margin_freq_per_plot));

                /////Limitinfo
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_GRADE.Split(' ')[0]),copper_test_result.updated_limit.LimitGrade.ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_INTERFACE.Split(' ')[0]),copper_test_result.updated_limit.LimitInterface.ToString());


                // The limit curves are added after all the measurement blocks, under the same
                // point-count guard, so the stream order is: sweep, local curves, remote curves,
                // limit curves. The two-argument array helper receives the point count, unlike the
                // one-argument calls used for the per-plot columns.
                if (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts > 0)
                {
                    // The IL limit is the first of eight limit blocks. The others follow in the
                    // order NEXT, PSNEXT, RL, ACRF, PSACRF, ACRN, PSACRN.
                    bin_format.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_IL);
                    bin_format.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_Next.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_NEXT);
                    bin_format.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_PSNEXT);
                    bin_format.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_RL);
                    bin_format.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_ACRF);
                    bin_format.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_PSACRF);
                    bin_format.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_ACRN);
                    bin_format.insertParamData(DataConversion.getBytesForFloatArray(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts), CoBinFormat.ParameterDataType.LIMIT_PSACRN);
                }
                //Containing other Limits
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_DELAY.Split(' ')[0]),(copper_test_result.limit_ldi.Limit_delay*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_DELAY_SKEW.Split(' ')[0]),(copper_test_result.limit_ldi.Limit_delay_skew*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_LENGTH.Split(' ')[0]),(copper_test_result.limit_ldi.Limit_length*10));
                // The loop resistance limit uses the same factor of 10 and fills LIMIT_RES_UBAL.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_RES_UBAL.Split(' ')[0]),(copper_test_result.limit_ldi.Limit_loop_resistance*10));

                // The unbalance value limits use a factor of 1000, while the ratio limits use 10.
                // The ratio factor matches the tenths encoding of the measured ratio columns, so a
                // limit of 2.5 is stored as 25.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_DCRU_INP_VAL.Split(' ')[0]),(copper_test_result.limit_ldi.Limit_pair_unbalance*1000));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_DCRU_INP_PER.Split(' ')[0]),(copper_test_result.limit_ldi.Limit_pair_unbalance_ratio*10));
                // The pair-to-pair value limit also uses 1000, and the pair-to-pair ratio limit
                // uses 10.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_DCRU_P2P_VAL.Split(' ')[0]),(copper_test_result.limit_ldi.Limit_p2p_unbalance*1000));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(LIMIT_DCRU_P2P_PER.Split(' ')[0]),(copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio*10));

                ///////4 worst DC Measurements
                updatableRecord.SetValue(updatableRecord.GetOrdinal(FOUR_WORST_MEAS_RESULTS_1.Split(' ')[0]),copper_test_result.copper_summary.FourWorstMeasResults[0].ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(FOUR_WORST_MEAS_RESULTS_2.Split(' ')[0]),copper_test_result.copper_summary.FourWorstMeasResults[1].ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(FOUR_WORST_MEAS_RESULTS_3.Split(' ')[0]),copper_test_result.copper_summary.FourWorstMeasResults[2].ToString());
                updatableRecord.SetValue(updatableRecord.GetOrdinal(FOUR_WORST_MEAS_RESULTS_4.Split(' ')[0]),copper_test_result.copper_summary.FourWorstMeasResults[3].ToString());
         

                // The overall resistance and the overall unbalance values, in-pair and
                // pair-to-pair, are stored unscaled from the summary.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(RESISTANCE_VALUE_OVERALL.Split(' ')[0]),copper_test_result.copper_summary.f_overall_resistance);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_VALUE_OVERALL.Split(' ')[0]),copper_test_result.copper_summary.Res_Unbal_PAIR_Val_Overall);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_VALUE_OVERALL .Split(' ')[0]),copper_test_result.copper_summary.Res_Unbal_P2P_Val_Overall);
                // The overall unbalance ratios use the same tenths encoding as the per-pair
                // ratios: rounded, times 10 and cast to short, so 0.5 becomes 5.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_INP_PER_OVERALL.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.Res_Unbal_PAIR_Per_Overall)*10));
                updatableRecord.SetValue(updatableRecord.GetOrdinal(DCRU_P2P_PER_OVERALL.Split(' ')[0]),(short)(DataConversion.roundOneDecimal(copper_test_result.copper_summary.Res_Unbal_P2P_Per_Overall)*10));

                // The NEXT and RL locator point numbers and peak numbers are copied as-is from the
                // locator data.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(I_NEXT_LOCATOR_PT_NUMBER.Split(' ')[0]),copper_test_result.copper_locator_data.iNEXTlocator_PtNumber);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(I_NEXT_LOCATOR_PEAK.Split(' ')[0]),copper_test_result.copper_locator_data.iNEXTlocator_Peak_Number);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(I_RL_LOCATOR_PT_NUMBER.Split(' ')[0]),copper_test_result.copper_locator_data.iRLlocator_PtNumber);
                updatableRecord.SetValue(updatableRecord.GetOrdinal(I_RL_LOCATOR_PEAK.Split(' ')[0]),copper_test_result.copper_locator_data.iRLlocator_Peak_Number);

                              
                // getBinStream is called only after the last insertParamData, so every block added
                // above is included. A block added after this line would not be part of the
                // compressed value stored in this column.
                updatableRecord.SetValue(updatableRecord.GetOrdinal(PLOTS_STREAM.Split(' ')[0]),DataCompression.compressByteStream(bin_format.getBinStream()));

                // This line appends the filled record as a new row. It is the only point where the
                // database is changed, so every column value must already be set.
                rs.Insert(updatableRecord);

                // The connection is closed and disposed, and then the command is disposed. These
                // steps run only when every earlier step has succeeded.
                conn.Close();
                conn.Dispose();
                query.Dispose();

                // SUCCESSFUL is returned only after the row has been inserted and the connection
                // released.
                return (ErrorCodeDB.SUCCESSFUL);       
            }
            catch (SqlCeException SceException)
            {
                // The SQL error message is only written to the console. The caller receives
                // SQL_ERROR and not the exception, so the details reach nowhere else.
                Console.WriteLine(SceException.Message);
                return (ErrorCodeDB.SQL_ERROR);
            }
        }

        }
}
