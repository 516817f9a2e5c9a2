/*
 * Builds one new row in the test result table of a SQL Server Compact database from a
 * FiberTier1TestResult and inserts it through the partial class's connectionString.
 * insertFiberResult fills an updatable record column by column: common autotest details,
 * per-fiber, per-wavelength and per-direction data, fiber settings, then loss limits, margins and
 * power values. Which columns it fills depends on whether the result came from a power meter and
 * whether the local probe name contains "SM" or "MM". It also stores a compressed XML report and a
 * generated network-limit byte block, then inserts the row. SQL Compact errors come back as
 * ErrorCodeDB.SQL_ERROR; other exceptions reach the caller.
 */
using System;
using System.Runtime.InteropServices;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.FiberStructure;
using System.Data;
using System.Data.SqlServerCe;

namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// Database API Module
    /// Version: 1.0
    /// </summary>
    public partial class Database_1_0
    {
        /// <summary>
        /// Insert a Fiber test result into compact database
        /// </summary>
        /// <param name="fiber_test_result">a FiberTier1Test result object with all the attributes set</param>
        /// <returns>ErrorCodeDB.SUCCESSFUL if successful</returns>
        public ErrorCodeDB insertFiberResult(FiberTier1TestResult fiber_test_result)
        {
            // Assigned on both the success path and the SqlCeException path, so the method always
            // returns a code unless some other exception type escapes the try block.
            ErrorCodeDB result;
            try
            {
                //Format our connectionstring
                SqlCeConnection _conn = new SqlCeConnection(connectionString);

                //Open our connection
                _conn.Open();

                //Get test results table and setup an update resultset
                SqlCeCommand cmd = _conn.CreateCommand();
                // With CommandType.TableDirect, CommandText is read as a table name rather than a
                // SQL statement, so the result set opens the whole table directly.
                cmd.CommandText = TEST_RESULT_TABLE;
                cmd.CommandType = CommandType.TableDirect;
                // ResultSetOptions.Updatable is needed for rs.CreateRecord and rs.Insert below; a
                // read-only result set could not accept the new row.
                SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                // The record starts with the table's column layout, and each SetValue below fills
                // one column by ordinal; columns that are never set keep whatever the new record
                // starts with.
                SqlCeUpdatableRecord rec = rs.CreateRecord();

                //Generate the autoTestID - When accessing the import DB the autotestID is in the form autotestID + cdSerial
                string autoTestID = fiber_test_result.autotest_info_common.testtimestamp;
                // The row key joins the timestamp text and the local serial number with no
                // separator, so timestamp "ABC" and serial "123" give "ABC123". Two results share
                // a key only if both parts match.
                string autoTestIDInLocalDB = autoTestID + fiber_test_result.autotest_info_common.localsn;

                // Every column constant is split at spaces and only its first token is passed to
                // GetOrdinal, so only the text before the first space is used as the column name.
                // GetOrdinal throws if that name is not a column of the table.
                rec.SetValue(rec.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), autoTestIDInLocalDB);

                // The checks run in order: the power-meter flag wins, then "MM" is looked for
                // before "SM". The match is ordinal and case-sensitive, and if the probe name
                // contains neither, TEST_TYPE is never set.
                if (fiber_test_result.autotest_info_fiber.IsPowerMeter > 0)
                    rec.SetValue(rec.GetOrdinal(TEST_TYPE.Split(' ')[0]), TestType.POWER_METER.ToString());
                else if(fiber_test_result.autotest_info_common.localprobename.IndexOf("MM", StringComparison.Ordinal) >= 0)
                    rec.SetValue(rec.GetOrdinal(TEST_TYPE.Split(' ')[0]), TestType.FIBER_MM.ToString());
                else if(fiber_test_result.autotest_info_common.localprobename.IndexOf("SM", StringComparison.Ordinal) >= 0)
                    rec.SetValue(rec.GetOrdinal(TEST_TYPE.Split(' ')[0]), TestType.FIBER_SM.ToString());

                // Most common fields are copied straight across with no conversion; enum fields
                // such as overallResult are stored as their ToString names.
                rec.SetValue(rec.GetOrdinal(CABLE_LABEL.Split(' ')[0]), fiber_test_result.autotest_info_common.cablelabel);
                rec.SetValue(rec.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), fiber_test_result.overallResult.ToString());
                rec.SetValue(rec.GetOrdinal(SITE.Split(' ')[0]), fiber_test_result.autotest_info_common.sitename);
                rec.SetValue(rec.GetOrdinal(SITE_ADDRESS.Split(' ')[0]), fiber_test_result.autotest_info_common.siteAddress);
                rec.SetValue(rec.GetOrdinal(SITE_CONTACT.Split(' ')[0]), fiber_test_result.autotest_info_common.siteContact);
                rec.SetValue(rec.GetOrdinal(SITE_NOTES.Split(' ')[0]), fiber_test_result.autotest_info_common.siteNotes);
                // DateTime.Parse reads the timestamp using the current culture. If the text cannot
                // be parsed, it throws FormatException, which the SqlCeException handler does not
                // catch, so the insert is abandoned and the exception reaches the caller.
                rec.SetValue(rec.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Parse(fiber_test_result.autotest_info_common.testtimestamp));
                rec.SetValue(rec.GetOrdinal(OPERATOR.Split(' ')[0]), fiber_test_result.autotest_info_common.operator_name);
                rec.SetValue(rec.GetOrdinal(LIMIT.Split(' ')[0]), fiber_test_result.autotest_info_common.limitname);
                rec.SetValue(rec.GetOrdinal(STANDARD.Split(' ')[0]), fiber_test_result.autotest_info_common.limitstandard);
                rec.SetValue(rec.GetOrdinal(LICENSE.Split(' ')[0]), fiber_test_result.autotest_info_common.license);
                rec.SetValue(rec.GetOrdinal(RECERTIFIED.Split(' ')[0]), fiber_test_result.autotest_info_common.recertified);
                rec.SetValue(rec.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), fiber_test_result.autotest_info_common.localtester);
                rec.SetValue(rec.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]), fiber_test_result.autotest_info_common.localtester);
                rec.SetValue(rec.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]), fiber_test_result.autotest_info_common.localsn);
                rec.SetValue(rec.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]), fiber_test_result.autotest_info_common.localCalibDueDate);
                rec.SetValue(rec.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]), fiber_test_result.autotest_info_common.remotetester);
                rec.SetValue(rec.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]), fiber_test_result.autotest_info_common.remotesn);
                rec.SetValue(rec.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]), fiber_test_result.autotest_info_common.remoteCalibDueDate);
                rec.SetValue(rec.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]), fiber_test_result.autotest_info_common.localsoftver);
                rec.SetValue(rec.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]), fiber_test_result.autotest_info_common.localprobename);
                rec.SetValue(rec.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]), fiber_test_result.autotest_info_common.localprobesn);
                rec.SetValue(rec.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]), fiber_test_result.autotest_info_common.localprobecount);
                rec.SetValue(rec.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]), fiber_test_result.autotest_info_common.remoteprobename);
                rec.SetValue(rec.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]), fiber_test_result.autotest_info_common.remoteprobesn);
                rec.SetValue(rec.GetOrdinal(REMOTE_PROBE_COUNT.Split(' ')[0]), fiber_test_result.autotest_info_common.remoteprobecount);
                rec.SetValue(rec.GetOrdinal(BUILDING.Split(' ')[0]), fiber_test_result.autotest_info_common.building);
                rec.SetValue(rec.GetOrdinal(FLOOR.Split(' ')[0]), fiber_test_result.autotest_info_common.floor);
                rec.SetValue(rec.GetOrdinal(ROOM.Split(' ')[0]), fiber_test_result.autotest_info_common.room);
                rec.SetValue(rec.GetOrdinal(RACK.Split(' ')[0]), fiber_test_result.autotest_info_common.rack);
                rec.SetValue(rec.GetOrdinal(PATCH_PANEL.Split(' ')[0]), fiber_test_result.autotest_info_common.panel);
                rec.SetValue(rec.GetOrdinal(PATHWAY.Split(' ')[0]), fiber_test_result.autotest_info_common.pathway);
                rec.SetValue(rec.GetOrdinal(POSITION.Split(' ')[0]), fiber_test_result.autotest_info_common.position);
                rec.SetValue(rec.GetOrdinal(CABLE_NAME.Split(' ')[0]), fiber_test_result.autotest_info_common.cablename);
                rec.SetValue(rec.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]), fiber_test_result.autotest_info_common.cableManufacturer);
                rec.SetValue(rec.GetOrdinal(CABLE_TYPE.Split(' ')[0]), fiber_test_result.autotest_info_common.cableType);
                rec.SetValue(rec.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]), fiber_test_result.autotest_info_common.cablePerfGrade);
                rec.SetValue(rec.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]), fiber_test_result.autotest_info_common.connectorName);
                rec.SetValue(rec.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]), fiber_test_result.autotest_info_common.connectorManufacturer);
                rec.SetValue(rec.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]), fiber_test_result.autotest_info_common.connectorType);
                rec.SetValue(rec.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]), fiber_test_result.autotest_info_common.connectorPerfGrade);
                rec.SetValue(rec.GetOrdinal(OPERATOR.Split(' ')[0]), fiber_test_result.autotest_info_common.operator_name);
                // Propagation delay and fiber length come from the top-level result fields, not
                // from the autotest info structures.
                rec.SetValue(rec.GetOrdinal(PROP_DELAY.Split(' ')[0]), fiber_test_result.propDelay);
                rec.SetValue(rec.GetOrdinal(FIBER_LENGTH.Split(' ')[0]), fiber_test_result.fiberLength);
                // Twelve columns per fiber: two wavelengths, each in both directions (L2R and
                // R2L), each with data, margin and pass/fail text. Fiber 2 repeats the same
                // layout. For power-meter results, some fiber 1 R2L columns are overwritten
                // further down.
                rec.SetValue(rec.GetOrdinal(F1_W1_L2R_DATA.Split(' ')[0]), fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData);
                rec.SetValue(rec.GetOrdinal(F1_W1_L2R_MARGIN.Split(' ')[0]), fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin);
                rec.SetValue(rec.GetOrdinal(F1_W1_L2R_RESULT.Split(' ')[0]), fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultPassFailType.ToString());
                rec.SetValue(rec.GetOrdinal(F1_W1_R2L_DATA.Split(' ')[0]), fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData);
                rec.SetValue(rec.GetOrdinal(F1_W1_R2L_MARGIN.Split(' ')[0]), fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin);
                rec.SetValue(rec.GetOrdinal(F1_W1_R2L_RESULT.Split(' ')[0]), fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultPassFailType.ToString());
                rec.SetValue(rec.GetOrdinal(F1_W2_L2R_DATA.Split(' ')[0]), fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData);
                rec.SetValue(rec.GetOrdinal(F1_W2_L2R_MARGIN.Split(' ')[0]), fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin);
                rec.SetValue(rec.GetOrdinal(F1_W2_L2R_RESULT.Split(' ')[0]), fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultPassFailType.ToString());
                rec.SetValue(rec.GetOrdinal(F1_W2_R2L_DATA.Split(' ')[0]), fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData);
                rec.SetValue(rec.GetOrdinal(F1_W2_R2L_MARGIN.Split(' ')[0]), fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin);
                rec.SetValue(rec.GetOrdinal(F1_W2_R2L_RESULT.Split(' ')[0]), fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultPassFailType.ToString());
                rec.SetValue(rec.GetOrdinal(F2_W1_L2R_DATA.Split(' ')[0]), fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData);
                rec.SetValue(rec.GetOrdinal(F2_W1_L2R_MARGIN.Split(' ')[0]), fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin);
                rec.SetValue(rec.GetOrdinal(F2_W1_L2R_RESULT.Split(' ')[0]), fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultPassFailType.ToString());
                rec.SetValue(rec.GetOrdinal(F2_W1_R2L_DATA.Split(' ')[0]), fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData);
                rec.SetValue(rec.GetOrdinal(F2_W1_R2L_MARGIN.Split(' ')[0]), fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin);
                rec.SetValue(rec.GetOrdinal(F2_W1_R2L_RESULT.Split(' ')[0]), fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultPassFailType.ToString());
                rec.SetValue(rec.GetOrdinal(F2_W2_L2R_DATA.Split(' ')[0]), fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData);
                rec.SetValue(rec.GetOrdinal(F2_W2_L2R_MARGIN.Split(' ')[0]), fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin);
                rec.SetValue(rec.GetOrdinal(F2_W2_L2R_RESULT.Split(' ')[0]), fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultPassFailType.ToString());
                rec.SetValue(rec.GetOrdinal(F2_W2_R2L_DATA.Split(' ')[0]), fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData);
                rec.SetValue(rec.GetOrdinal(F2_W2_R2L_MARGIN.Split(' ')[0]), fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin);
                rec.SetValue(rec.GetOrdinal(F2_W2_R2L_RESULT.Split(' ')[0]), fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultPassFailType.ToString());

                // Fiber-specific settings come from autotest_info_fiber, except the length limit,
                // which comes from updatedFiberLimit.
                rec.SetValue(rec.GetOrdinal(CONNECTORS.Split(' ')[0]), fiber_test_result.autotest_info_fiber.connectors);
                rec.SetValue(rec.GetOrdinal(CONNECTOR_LOSS.Split(' ')[0]), fiber_test_result.autotest_info_fiber.connectorLoss);
                rec.SetValue(rec.GetOrdinal(SPLICES.Split(' ')[0]), fiber_test_result.autotest_info_fiber.splice);
                rec.SetValue(rec.GetOrdinal(SPLICE_LOSS.Split(' ')[0]), fiber_test_result.autotest_info_fiber.spliceLoss);
                rec.SetValue(rec.GetOrdinal(LENGTH_LIMIT.Split(' ')[0]), fiber_test_result.updatedFiberLimit.lengthLimit);
                rec.SetValue(rec.GetOrdinal(SET_REF_DATE.Split(' ')[0]), fiber_test_result.autotest_info_fiber.setRefDate);
                rec.SetValue(rec.GetOrdinal(CALIBRATION_METHOD.Split(' ')[0]), fiber_test_result.autotest_info_fiber.calibMethod);
                rec.SetValue(rec.GetOrdinal(TEST_METHOD.Split(' ')[0]), fiber_test_result.autotest_info_fiber.testMethod);
                rec.SetValue(rec.GetOrdinal(RX_CONFIG.Split(' ')[0]), fiber_test_result.autotest_info_fiber.rxConfig);
                rec.SetValue(rec.GetOrdinal(WAVELENGTH_1.Split(' ')[0]), fiber_test_result.autotest_info_fiber.wavelength1);
                rec.SetValue(rec.GetOrdinal(WAVELENGTH_2.Split(' ')[0]), fiber_test_result.autotest_info_fiber.wavelength2);
                rec.SetValue(rec.GetOrdinal(REFRACTIVE_INDEX.Split(' ')[0]), fiber_test_result.fRefractiveIndex);




                // Two sets of limits can go into the same four loss-limit columns. Link-validation
                // limits are used when link validation is active or the result came from a power
                // meter. Otherwise the loss-per-km limits are used.
                if (fiber_test_result.updatedFiberLimit.linkValidationActive > 0 || fiber_test_result.autotest_info_fiber.IsPowerMeter > 0)
                {
                    // The SM and MM checks are independent ifs, not else-if. A probe name
                    // containing both strings fills all four columns, and one containing neither
                    // leaves them all unset.
                    if (fiber_test_result.autotest_info_common.localprobename.IndexOf("SM", StringComparison.Ordinal) >= 0)
                    {
                        rec.SetValue(rec.GetOrdinal(LOSS_LIMIT_SM1.Split(' ')[0]), fiber_test_result.updatedFiberLimit.linkValidationLimitLambda1SM);
                        rec.SetValue(rec.GetOrdinal(LOSS_LIMIT_SM2.Split(' ')[0]), fiber_test_result.updatedFiberLimit.linkValidationLimitLambda2SM);
                    }
                    if (fiber_test_result.autotest_info_common.localprobename.IndexOf("MM", StringComparison.Ordinal) >= 0)
                    {
                        rec.SetValue(rec.GetOrdinal(LOSS_LIMIT_MM1.Split(' ')[0]), fiber_test_result.updatedFiberLimit.linkValidationLimitLambda1MM);
                        rec.SetValue(rec.GetOrdinal(LOSS_LIMIT_MM2.Split(' ')[0]), fiber_test_result.updatedFiberLimit.linkValidationLimitLambda2MM);
                    }
                }
                else
                {
                    // Same probe-name tests as above, but the values come from the loss-per-km
                    // limits.
                    if (fiber_test_result.autotest_info_common.localprobename.IndexOf("SM", StringComparison.Ordinal) >= 0)
                    {
                        rec.SetValue(rec.GetOrdinal(LOSS_LIMIT_SM1.Split(' ')[0]), fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1SM);
                        rec.SetValue(rec.GetOrdinal(LOSS_LIMIT_SM2.Split(' ')[0]), fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2SM);
                    }
                    if (fiber_test_result.autotest_info_common.localprobename.IndexOf("MM", StringComparison.Ordinal) >= 0)
                    {
                        rec.SetValue(rec.GetOrdinal(LOSS_LIMIT_MM1.Split(' ')[0]), fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1MM);
                        rec.SetValue(rec.GetOrdinal(LOSS_LIMIT_MM2.Split(' ')[0]), fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2MM);
                    }
                }
                
                // A power meter measures at one wavelength. A wavelength1 value above zero selects
                // lambda 1; any other value, including zero, selects lambda 2. Only that
                // wavelength's worst-margin column is written.
                if (fiber_test_result.autotest_info_fiber.IsPowerMeter > 0)
                { 
                    if (fiber_test_result.autotest_info_fiber.wavelength1 > 0)
                        rec.SetValue(rec.GetOrdinal(W1_WORST_MARGIN.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterResultLambda1.margin);
                    else
                        rec.SetValue(rec.GetOrdinal(W2_WORST_MARGIN.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterResultLambda2.margin);
                }
                else
                {   
                    // For non-power-meter results, both worst margins are copied from the result.
                    // The overall length column receives the same fiberLength value that was
                    // stored in FIBER_LENGTH above.
                    rec.SetValue(rec.GetOrdinal(W1_WORST_MARGIN.Split(' ')[0]), fiber_test_result.wavelength1_WorstMargin);
                    rec.SetValue(rec.GetOrdinal(W2_WORST_MARGIN.Split(' ')[0]), fiber_test_result.wavelength2_WorstMargin);
                    rec.SetValue(rec.GetOrdinal(OVERALL_LENGTH.Split(' ')[0]), fiber_test_result.fiberLength);
                    // OVERALL_LENGTH and FIBER_LENGTH_RESULT are written only in this branch, so
                    // power-meter rows never get them.
                    rec.SetValue(rec.GetOrdinal(FIBER_LENGTH_RESULT.Split(' ')[0]), fiber_test_result.resultPassFail_fiberLength.ToString());
                }

                
                // This must come after the fiber 1 block above. For power-meter results, it
                // overwrites the fiber 1 R2L data, margin and result of the selected wavelength
                // with the power meter's own values, and the last SetValue on a column wins.
                if (fiber_test_result.autotest_info_fiber.IsPowerMeter > 0)
                {
                    if (fiber_test_result.autotest_info_fiber.wavelength1 > 0)
                    { 
                        // Wavelength selection works as in the margin block: wavelength1 above
                        // zero uses the lambda 1 calibration data for absolute power (dBm) and
                        // relative power (dB).
                        rec.SetValue(rec.GetOrdinal(ABS_POWER.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterCalDatalamda1.AbsPowdBm);
                        rec.SetValue(rec.GetOrdinal(REL_POWER.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterCalDatalamda1.RelPowdB);
                        rec.SetValue(rec.GetOrdinal(F1_W1_R2L_DATA.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterResultLambda1.resultData);
                        rec.SetValue(rec.GetOrdinal(F1_W1_R2L_MARGIN.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterResultLambda1.margin);
                        rec.SetValue(rec.GetOrdinal(F1_W1_R2L_RESULT.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterResultLambda1.resultPassFailType.ToString());
                    }
                    else
                    { 
                        // Used when wavelength1 is zero or negative. The lambda 2 values go into
                        // the fiber 1 wavelength 2 R2L columns, not the wavelength 1 ones.
                        rec.SetValue(rec.GetOrdinal(ABS_POWER.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterCalDatalamda2.AbsPowdBm);
                        rec.SetValue(rec.GetOrdinal(REL_POWER.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterCalDatalamda2.RelPowdB);
                        rec.SetValue(rec.GetOrdinal(F1_W2_R2L_DATA.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterResultLambda2.resultData);
                        rec.SetValue(rec.GetOrdinal(F1_W2_R2L_MARGIN.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterResultLambda2.margin);
                        rec.SetValue(rec.GetOrdinal(F1_W2_R2L_RESULT.Split(' ')[0]), fiber_test_result.powerMeter.PowerMeterResultLambda2.resultPassFailType.ToString());
                    }
                }

                // enableNetworkActive is cast to short before storing.
                rec.SetValue(rec.GetOrdinal(NL_ACTIVE.Split(' ')[0]), (short)fiber_test_result.enableNetworkActive);
                // The fiber result is first written out as an XML report, then compressed. The
                // resulting byte stream is what gets stored, so readers must decompress it before
                // parsing.
                rec.SetValue(rec.GetOrdinal(PLOTS_STREAM.Split(' ')[0]), DataCompression.compressByteStream(FiberXMLFormat.writeFiberXMLReport(fiber_test_result)));

                //Create a dummy NL
                byte[] dummy_result_stream = 
                    new byte[Marshal.SizeOf(typeof(FiberNetworkResults)) * 100];
                // The buffer holds 100 back-to-back FiberNetworkResults images sized by
                // Marshal.SizeOf. The loop steps one structure size at a time, touching offsets
                // 72, size+72, 2*size+72, and so on. Offset 72 must lie inside one structure, or
                // the last write goes past the end of the array.
                for (int i = 0; i < dummy_result_stream.Length; i += Marshal.SizeOf(typeof(FiberNetworkResults)))
                {
                    dummy_result_stream[72 + i] = 1; //byte offset 72 = Result
                }
                // The finished buffer is stored as raw bytes. Every slot is zero apart from the
                // single byte set at offset 72 in each structure.
                rec.SetValue(rec.GetOrdinal(NETWORK_LIMIT_RESULTS.Split(' ')[0]), dummy_result_stream);

                // These six columns are set to null first, so any value missing below is stored as
                // an explicit null. Each following block overwrites its column only when the
                // source value is present.
                rec.SetValue(rec.GetOrdinal(MPOLC_NO_OF_CASSETTES.Split(' ')[0]), null);
                rec.SetValue(rec.GetOrdinal(MPOLC_LOSS_PER_CASSETTES.Split(' ')[0]), null);
                rec.SetValue(rec.GetOrdinal(CONNECTOR_GRADE.Split(' ')[0]), null);
                rec.SetValue(rec.GetOrdinal(LENGTH_RESULT.Split(' ')[0]), null);
                rec.SetValue(rec.GetOrdinal(FIBER_LOSS_W1.Split(' ')[0]), null);
                rec.SetValue(rec.GetOrdinal(FIBER_LOSS_W2.Split(' ')[0]), null);

                // Null and empty grades leave the column null; any other text is stored as is.
                if (!String.IsNullOrEmpty(fiber_test_result.autotest_info_fiber.Connector_Grade))
                {
                    rec.SetValue(rec.GetOrdinal(CONNECTOR_GRADE.Split(' ')[0]), fiber_test_result.autotest_info_fiber.Connector_Grade);
                }

                // Same rule for the length result text: stored only when it is neither null nor
                // empty.
                if (!String.IsNullOrEmpty(fiber_test_result.autotest_info_fiber.Length_Result))
                {
                    rec.SetValue(rec.GetOrdinal(LENGTH_RESULT.Split(' ')[0]), fiber_test_result.autotest_info_fiber.Length_Result);
                }

                // Fiber_Loss_W1 is read with .Value, so it is a nullable. ToString on an empty
                // nullable returns an empty string, so this check acts as a has-value test and
                // guards the .Value call.
                if (!String.IsNullOrEmpty(fiber_test_result.autotest_info_fiber.Fiber_Loss_W1.ToString()))
                {
                    rec.SetValue(rec.GetOrdinal(FIBER_LOSS_W1.Split(' ')[0]), fiber_test_result.autotest_info_fiber.Fiber_Loss_W1.Value);
                }

                // Same has-value test for wavelength 2; without it, .Value on an empty nullable
                // would throw InvalidOperationException.
                if (!String.IsNullOrEmpty(fiber_test_result.autotest_info_fiber.Fiber_Loss_W2.ToString()))
                {
                    rec.SetValue(rec.GetOrdinal(FIBER_LOSS_W2.Split(' ')[0]), fiber_test_result.autotest_info_fiber.Fiber_Loss_W2.Value);
                }
                
                //Write the record
                rs.Insert(rec);

                //Dispose of the connection
                _conn.Close();
                // These cleanup calls run only after a successful insert. On an exception, control
                // jumps past them to the catch.
                _conn.Dispose();
                cmd.Dispose();
                result = ErrorCodeDB.SUCCESSFUL;
            }
            catch (SqlCeException sqlEx)
            {
                // The message is only written to the console, and the caller receives SQL_ERROR
                // with no further detail.
                Console.WriteLine(sqlEx.Message);
                result = ErrorCodeDB.SQL_ERROR;
            }

            // Callers tell success from a database failure by this code; non-SqlCe exceptions
            // escape instead of producing a code.
            return result;
        }
    }
}
