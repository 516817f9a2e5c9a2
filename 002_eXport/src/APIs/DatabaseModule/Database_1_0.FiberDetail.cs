/*
 * Loads one stored fiber autotest by its id from a SQL Server Compact database into the shared
 * fiber_test_result field and returns that field. Before any query it checks that the database
 * version is compatible. On a mismatch it shows an error box and returns the field untouched.
 * Otherwise, while holding _lock_db, it reads each matching row and copies the columns into the
 * result's common info, fiber info, per-fiber and per-wavelength measurements, limits and
 * power-meter data. Which columns are read depends on the stored test type, the fiber test
 * parameter, the probe name and the wavelengths. An optional compressed plot stream is parsed into
 * the same result last.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Windows;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.FiberStructure;
using System.Data.SqlServerCe;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        #region Get Detail Fiber Test Result

        /// <summary>
        /// Gets the detail fiber test result from database.       
        /// </summary>
        /// <param name="autotest_id">Autotest id</param> 
        /// <returns>Detail fiber test result</returns> 
        public FiberTier1TestResult getDetailFiberResult(String autotest_id)
        {
            // Changing DateSeparator here changes the DateTimeFormatInfo that cultureInfo hands
            // out. So if the custom format used for the timestamp further down contains '/', that
            // character is rendered with dateSeparator, because that ToString call passes
            // cultureInfo.
            dateTimeFormatInfo = cultureInfo.DateTimeFormat;
            dateTimeFormatInfo.DateSeparator = dateSeparator;
            ASCIIEncoding encoding = new ASCIIEncoding();

            // When the check fails, the method returns before opening a connection. The caller
            // then gets fiber_test_result exactly as earlier calls left it.
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Export_File_Incompatible, Localization.GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return fiber_test_result;
            }

           
            // Every read and write of fiber_test_result below happens inside this lock. So it is
            // serialized with any other code that locks _lock_db. The final return is outside the
            // lock.
            lock (_lock_db)
            {
                SqlCeConnection sqlKay = new SqlCeConnection(connectionString);
                sqlKay.Open();
                SqlCeCommand command = sqlKay.CreateCommand();
                // Each column constant is cut at its first space, and only the first word is used
                // as the column name. For example, a constant "Site nvarchar(100)" gives "Site".
                // The id is passed as a parameter rather than pasted into the SQL text.
                command.CommandText = String.Format("SELECT * FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                // A null id becomes DBNull. In SQL, a comparison with NULL matches no row, so the
                // loop below never runs and the field is returned unchanged.
                command.Parameters.AddWithValue("@autotest_id", (object)autotest_id ?? DBNull.Value);
                SqlCeDataReader reader = command.ExecuteReader();          
                // Each matching row overwrites the same fields. With several rows the last one
                // wins, and with none nothing is written.
                while (reader.Read())
                {                   
                    // Any positive IsPowerMeter value later selects the power-meter branch. Every
                    // other test type stores 0 and takes the fiber-length branch instead.
                    if (getTestTypeFromString(reader.GetString(reader.GetOrdinal(TEST_TYPE.Split(' ')[0]))) == TestType.POWER_METER)
                    {
                        fiber_test_result.autotest_info_fiber.IsPowerMeter = 32767;
                    }
                    else
                    {
                        fiber_test_result.autotest_info_fiber.IsPowerMeter = 0;
                    }
                    // GetString and the other typed getters expect non-NULL columns. Only the
                    // columns wrapped in an IsDBNull or DBNull check below may be NULL.
                    fiber_test_result.autotest_info_common.cablelabel =  reader.GetString(reader.GetOrdinal(CABLE_LABEL.Split(' ')[0]));
                    fiber_test_result.overallResult = getResultTypeFromString(reader.GetString(reader.GetOrdinal(OVERALL_RESULT.Split(' ')[0])));
                    fiber_test_result.autotest_info_common.sitename = reader.GetString(reader.GetOrdinal(SITE.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.siteAddress = reader.GetString(reader.GetOrdinal(SITE_ADDRESS.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.siteContact = reader.GetString(reader.GetOrdinal(SITE_CONTACT.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.siteNotes = reader.GetString(reader.GetOrdinal(SITE_NOTES.Split(' ')[0]));
                    // The stored DateTime becomes a string: the date format, one space, then the
                    // time format, rendered with cultureInfo and the separator set at the top.
                    fiber_test_result.autotest_info_common.testtimestamp =reader.GetDateTime(reader.GetOrdinal(TIME_STAMP.Split(' ')[0])).ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
                    fiber_test_result.autotest_info_common.operator_name = reader.GetString(reader.GetOrdinal(OPERATOR.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.limitname = reader.GetString(reader.GetOrdinal(LIMIT.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.limitstandard = reader.GetString(reader.GetOrdinal(STANDARD.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.license = reader.GetString(reader.GetOrdinal(LICENSE.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.testerType = reader.GetString(reader.GetOrdinal(DEVICE_TYPE.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.localtester = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.localsn = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.localCalibDueDate = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.remotetester = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.remotesn = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.remoteCalibDueDate = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]));
                    // A NULL version gives an empty string. Otherwise every occurrence of
                    // "_BURN_IN" is removed, so "V2_BURN_IN" becomes "V2".
                    fiber_test_result.autotest_info_common.localsoftver = (Convert.IsDBNull(reader.GetValue(reader.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]))) ? String.Empty : reader.GetString(reader.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0])).Replace("_BURN_IN", ""));
                    fiber_test_result.autotest_info_common.localprobename = reader.GetString(reader.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.localprobesn = reader.GetString(reader.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.localprobecount = reader.GetInt16(reader.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.remoteprobename = reader.GetString(reader.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.remoteprobesn = reader.GetString(reader.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.remoteprobecount = reader.GetInt16(reader.GetOrdinal(REMOTE_PROBE_COUNT.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.building = reader.GetString(reader.GetOrdinal(BUILDING.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.floor = reader.GetString(reader.GetOrdinal(FLOOR.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.room = reader.GetString(reader.GetOrdinal(ROOM.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.rack = reader.GetString(reader.GetOrdinal(RACK.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.panel = reader.GetString(reader.GetOrdinal(PATCH_PANEL.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.pathway = reader.GetString(reader.GetOrdinal(PATHWAY.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.position = reader.GetString(reader.GetOrdinal(POSITION.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.cablename = reader.GetString(reader.GetOrdinal(CABLE_NAME.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.cableManufacturer = reader.GetString(reader.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.cableType = reader.GetString(reader.GetOrdinal(CABLE_TYPE.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.cablePerfGrade = reader.GetString(reader.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.connectorName = reader.GetString(reader.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.connectorManufacturer = reader.GetString(reader.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.connectorType = reader.GetString(reader.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]));
                    fiber_test_result.autotest_info_common.connectorPerfGrade = reader.GetString(reader.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]));
                    fiber_test_result.propDelay = reader.GetInt32(reader.GetOrdinal(PROP_DELAY.Split(' ')[0]));
                    fiber_test_result.fiberLength = reader.GetInt32(reader.GetOrdinal(FIBER_LENGTH.Split(' ')[0]));
                    // This one measurement, fiber 1 wavelength 1 local-to-remote, is read whatever
                    // the test parameter is. It is the only data value kept in attenuation mode.
                    fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData = reader.GetInt16(reader.GetOrdinal(F1_W1_L2R_DATA.Split(' ')[0]));
                    // The same column is read again near the end into fiber_test_params. When it
                    // is NULL, only this copy is forced to 0, and that later field keeps its
                    // previous value.
                    if (reader.GetValue(reader.GetOrdinal(FIBER_TEST_PARAMS.Split(' ')[0])) != DBNull.Value)
                    {
                        fiber_test_result.fiber1.Wavelength1_LocalToRemote.fetch_FiberTestParam = reader.GetInt32(reader.GetOrdinal(FIBER_TEST_PARAMS.Split(' ')[0]));
                    }
                    else
                    {
                        fiber_test_result.fiber1.Wavelength1_LocalToRemote.fetch_FiberTestParam = 0;
                    }
                    // In attenuation mode all eight margins and the other seven measurements are
                    // set to 0, not read. In every other mode they come from their own columns.
                    if (fiber_test_result.fiber1.Wavelength1_LocalToRemote.fetch_FiberTestParam == (int)FiberTestParam.ATTENUATION)
                    {
                        fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin = 0;
                        fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin = 0;
                        fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin = 0;
                        fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin = 0;
                        fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin = 0;
                        fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin = 0;
                        fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin = 0;
                        fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin = 0;
                        fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData = 0;
                        fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData = 0;
                        fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData = 0;
                        fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData = 0;
                        fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData = 0;
                        fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData = 0;
                        fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData = 0;
                    }
                    else
                    {
                        fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin = reader.GetInt16(reader.GetOrdinal(F1_W1_L2R_MARGIN.Split(' ')[0]));
                        fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin = reader.GetInt16(reader.GetOrdinal(F1_W1_R2L_MARGIN.Split(' ')[0]));
                        fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin = reader.GetInt16(reader.GetOrdinal(F1_W2_L2R_MARGIN.Split(' ')[0]));
                        fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin = reader.GetInt16(reader.GetOrdinal(F1_W2_R2L_MARGIN.Split(' ')[0]));
                        fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin = reader.GetInt16(reader.GetOrdinal(F2_W1_L2R_MARGIN.Split(' ')[0]));
                        fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin = reader.GetInt16(reader.GetOrdinal(F2_W1_R2L_MARGIN.Split(' ')[0]));
                        fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin = reader.GetInt16(reader.GetOrdinal(F2_W2_L2R_MARGIN.Split(' ')[0]));
                        fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin = reader.GetInt16(reader.GetOrdinal(F2_W2_R2L_MARGIN.Split(' ')[0]));
                        fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData = reader.GetInt16(reader.GetOrdinal(F1_W1_R2L_DATA.Split(' ')[0]));
                        fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData = reader.GetInt16(reader.GetOrdinal(F1_W2_L2R_DATA.Split(' ')[0]));
                        fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData = reader.GetInt16(reader.GetOrdinal(F1_W2_R2L_DATA.Split(' ')[0]));
                        fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData = reader.GetInt16(reader.GetOrdinal(F2_W1_L2R_DATA.Split(' ')[0]));
                        fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData = reader.GetInt16(reader.GetOrdinal(F2_W1_R2L_DATA.Split(' ')[0]));
                        fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData = reader.GetInt16(reader.GetOrdinal(F2_W2_L2R_DATA.Split(' ')[0]));
                        fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData = reader.GetInt16(reader.GetOrdinal(F2_W2_R2L_DATA.Split(' ')[0]));
                    }
                    // Pass/fail types for all eight fiber, wavelength and direction combinations
                    // are read in every mode, including attenuation, where their data and margins
                    // were zeroed.
                    fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F1_W1_L2R_RESULT.Split(' ')[0])));
                    fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F1_W1_R2L_RESULT.Split(' ')[0])));
                    fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F1_W2_L2R_RESULT.Split(' ')[0])));
                    fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F1_W2_R2L_RESULT.Split(' ')[0])));
                    fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F2_W1_L2R_RESULT.Split(' ')[0])));
                    fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F2_W1_R2L_RESULT.Split(' ')[0])));
                    fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F2_W2_L2R_RESULT.Split(' ')[0])));
                    fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F2_W2_R2L_RESULT.Split(' ')[0])));
                    fiber_test_result.autotest_info_fiber.connectors = reader.GetInt16(reader.GetOrdinal(CONNECTORS.Split(' ')[0]));
                    fiber_test_result.autotest_info_fiber.connectorLoss = reader.GetInt16(reader.GetOrdinal(CONNECTOR_LOSS.Split(' ')[0]));
                    fiber_test_result.autotest_info_fiber.splice = reader.GetInt16(reader.GetOrdinal(SPLICES.Split(' ')[0]));
                    fiber_test_result.autotest_info_fiber.spliceLoss = reader.GetInt16(reader.GetOrdinal(SPLICE_LOSS.Split(' ')[0]));
                    // The length limit is read for every test. The per-km loss limits further down
                    // depend on the probe name.
                    fiber_test_result.updatedFiberLimit.lengthLimit = reader.GetInt32(reader.GetOrdinal(LENGTH_LIMIT.Split(' ')[0]));
                    if (!Convert.IsDBNull(reader.GetValue(reader.GetOrdinal(SET_REF_DATE.Split(' ')[0]))))
                    {
                        // The raw software-version column is passed here, not the localsoftver
                        // value with "_BURN_IN" stripped. The test type is parsed again from its
                        // column.
                        fiber_test_result.autotest_info_fiber.setRefDate = print_SET_REF_DATE(getTestTypeFromString(reader.GetString(reader.GetOrdinal(TEST_TYPE.Split(' ')[0]))), reader.GetString(reader.GetOrdinal(DEVICE_TYPE.Split(' ')[0])), reader.GetString(reader.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0])), reader.GetString(reader.GetOrdinal(SET_REF_DATE.Split(' ')[0])));
                    }
                    else
                    {
                        fiber_test_result.autotest_info_fiber.setRefDate = String.Empty;
                    }
                    fiber_test_result.autotest_info_fiber.calibMethod = reader.GetString(reader.GetOrdinal(CALIBRATION_METHOD.Split(' ')[0]));
                    fiber_test_result.autotest_info_fiber.testMethod = reader.GetString(reader.GetOrdinal(TEST_METHOD.Split(' ')[0]));
                    fiber_test_result.autotest_info_fiber.rxConfig = reader.GetString(reader.GetOrdinal(RX_CONFIG.Split(' ')[0]));
                    fiber_test_result.autotest_info_fiber.wavelength1 = reader.GetInt16(reader.GetOrdinal(WAVELENGTH_1.Split(' ')[0]));
                    fiber_test_result.autotest_info_fiber.wavelength2 = reader.GetInt16(reader.GetOrdinal(WAVELENGTH_2.Split(' ')[0]));
                    // The stored double is narrowed to float, as are the fiber losses and power
                    // values below.
                    fiber_test_result.fRefractiveIndex = (float)reader.GetDouble(reader.GetOrdinal(REFRACTIVE_INDEX.Split(' ')[0]));
                    // These four nullable fields are cleared before their conditional reads. A
                    // NULL column then leaves them null instead of keeping a value from an earlier
                    // call.
                    fiber_test_result.autotest_info_fiber.Connector_Grade = null;
                    fiber_test_result.autotest_info_fiber.Length_Result = null;
                   
                    fiber_test_result.autotest_info_fiber.Fiber_Loss_W1 = null;
                    fiber_test_result.autotest_info_fiber.Fiber_Loss_W2 = null;

                    if (!Convert.IsDBNull(reader.GetValue(reader.GetOrdinal(CONNECTOR_GRADE.Split(' ')[0]))))
                    {
                        fiber_test_result.autotest_info_fiber.Connector_Grade = reader.GetString(reader.GetOrdinal(CONNECTOR_GRADE.Split(' ')[0]));
                    }
                    if (!Convert.IsDBNull(reader.GetValue(reader.GetOrdinal(LENGTH_RESULT.Split(' ')[0]))))
                    {
                        fiber_test_result.autotest_info_fiber.Length_Result = reader.GetString(reader.GetOrdinal(LENGTH_RESULT.Split(' ')[0]));
                    }
                    if (!Convert.IsDBNull(reader.GetValue(reader.GetOrdinal(FIBER_LOSS_W1.Split(' ')[0]))))
                    {
                        fiber_test_result.autotest_info_fiber.Fiber_Loss_W1 = (float)reader.GetDouble(reader.GetOrdinal(FIBER_LOSS_W1.Split(' ')[0]));
                    }
                    if (!Convert.IsDBNull(reader.GetValue(reader.GetOrdinal(FIBER_LOSS_W2.Split(' ')[0]))))
                    {
                        fiber_test_result.autotest_info_fiber.Fiber_Loss_W2 = (float)reader.GetDouble(reader.GetOrdinal(FIBER_LOSS_W2.Split(' ')[0]));
                    }

                    // The match is case-sensitive. A probe name containing both "SM" and "MM"
                    // fills both limit sets. A name with neither leaves all loss limits as earlier
                    // calls set them.
                    if (fiber_test_result.autotest_info_common.localprobename.Contains("SM"))
                    {                       
                        // The same two columns fill both the per-km loss limits and the
                        // link-validation limits. In attenuation mode only the per-km limits are
                        // zeroed, and the SM link-validation limits keep their previous values.
                        if (fiber_test_result.fiber1.Wavelength1_LocalToRemote.fetch_FiberTestParam != (int)FiberTestParam.ATTENUATION)
                        {
                            fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1SM = reader.GetInt16(reader.GetOrdinal(LOSS_LIMIT_SM1.Split(' ')[0]));
                            fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2SM = reader.GetInt16(reader.GetOrdinal(LOSS_LIMIT_SM2.Split(' ')[0]));
                            fiber_test_result.updatedFiberLimit.linkValidationLimitLambda1SM = reader.GetInt16(reader.GetOrdinal(LOSS_LIMIT_SM1.Split(' ')[0]));
                            fiber_test_result.updatedFiberLimit.linkValidationLimitLambda2SM = reader.GetInt16(reader.GetOrdinal(LOSS_LIMIT_SM2.Split(' ')[0]));
                        }      
                        else
                        {
                            fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1SM = 0;
                            fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2SM = 0;
                        }
                    }

                    if (fiber_test_result.autotest_info_common.localprobename.Contains("MM"))
                    {                        
                        // Unlike the SM case, MM limits are read in every mode, attenuation
                        // included.
                        fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1MM = reader.GetInt16(reader.GetOrdinal(LOSS_LIMIT_MM1.Split(' ')[0]));
                        fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2MM = reader.GetInt16(reader.GetOrdinal(LOSS_LIMIT_MM2.Split(' ')[0]));
                        fiber_test_result.updatedFiberLimit.linkValidationLimitLambda1MM = reader.GetInt16(reader.GetOrdinal(LOSS_LIMIT_MM1.Split(' ')[0]));
                        fiber_test_result.updatedFiberLimit.linkValidationLimitLambda2MM = reader.GetInt16(reader.GetOrdinal(LOSS_LIMIT_MM2.Split(' ')[0]));
                    }
                   
                    // A wavelength of 0 or less means that wavelength's worst margin is not read
                    // and keeps its previous value.
                    if (fiber_test_result.autotest_info_fiber.wavelength1 > 0)
                    {
                        fiber_test_result.wavelength1_WorstMargin =reader.GetInt16(reader.GetOrdinal(W1_WORST_MARGIN.Split(' ')[0]));
                    }
                    if (fiber_test_result.autotest_info_fiber.wavelength2 > 0)
                    {
                        fiber_test_result.wavelength2_WorstMargin =reader.GetInt16(reader.GetOrdinal(W2_WORST_MARGIN.Split(' ')[0]));
                    }
                    // In power-meter mode the fiber-length result is not read. Exactly one lambda
                    // is filled: lambda 1 when wavelength1 is positive, otherwise lambda 2.
                    if (fiber_test_result.autotest_info_fiber.IsPowerMeter > 0)
                    {
                        if (fiber_test_result.autotest_info_fiber.wavelength1 > 0)
                        {
                            // Absolute and relative power are written only when present. Otherwise
                            // they keep the values already in the field.
                            if(reader.GetValue(reader.GetOrdinal(ABS_POWER.Split(' ')[0])) != System.DBNull.Value)
                            {
                                fiber_test_result.powerMeter.PowerMeterCalDatalamda1.AbsPowdBm = (float)reader.GetDouble(reader.GetOrdinal(ABS_POWER.Split(' ')[0]));
                            }
                            if(reader.GetValue(reader.GetOrdinal(REL_POWER.Split(' ')[0])) != System.DBNull.Value)
                            {
                                fiber_test_result.powerMeter.PowerMeterCalDatalamda1.RelPowdB = (float)reader.GetDouble(reader.GetOrdinal(REL_POWER.Split(' ')[0]));
                            }
                            // The lambda 1 reading, margin and verdict come from the fiber 1
                            // wavelength 1 remote-to-local columns.
                            fiber_test_result.powerMeter.PowerMeterResultLambda1.resultData = reader.GetInt16(reader.GetOrdinal(F1_W1_R2L_DATA.Split(' ')[0]));
                            fiber_test_result.powerMeter.PowerMeterResultLambda1.margin = reader.GetInt16(reader.GetOrdinal(F1_W1_R2L_MARGIN.Split(' ')[0]));
                            fiber_test_result.powerMeter.PowerMeterResultLambda1.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F1_W1_R2L_RESULT.Split(' ')[0])));
                        }
                        else
                        {
                            // As for lambda 1, absolute and relative power are left unchanged
                            // when NULL.
                            if(reader.GetValue(reader.GetOrdinal(ABS_POWER.Split(' ')[0])) != System.DBNull.Value)
                            {
                                fiber_test_result.powerMeter.PowerMeterCalDatalamda2.AbsPowdBm = (float)reader.GetDouble(reader.GetOrdinal(ABS_POWER.Split(' ')[0]));
                            }
                            if(reader.GetValue(reader.GetOrdinal(REL_POWER.Split(' ')[0])) != System.DBNull.Value)
                            {
                                fiber_test_result.powerMeter.PowerMeterCalDatalamda2.RelPowdB = (float)reader.GetDouble(reader.GetOrdinal(REL_POWER.Split(' ')[0]));
                            }
                            // The lambda 2 reading, margin and verdict come from the fiber 1
                            // wavelength 2 remote-to-local columns. The ABS_POWER and REL_POWER
                            // columns are the same ones used for lambda 1.
                            fiber_test_result.powerMeter.PowerMeterResultLambda2.resultData = reader.GetInt16(reader.GetOrdinal(F1_W2_R2L_DATA.Split(' ')[0]));
                            fiber_test_result.powerMeter.PowerMeterResultLambda2.margin = reader.GetInt16(reader.GetOrdinal(F1_W2_R2L_MARGIN.Split(' ')[0]));
                            fiber_test_result.powerMeter.PowerMeterResultLambda2.resultPassFailType = getResultTypeFromString(reader.GetString(reader.GetOrdinal(F1_W2_R2L_RESULT.Split(' ')[0])));
                        }

                    }
                    else
                    {
                        // Only non-power-meter tests get a fiber-length pass/fail. For power-meter
                        // tests this field keeps its previous value.
                        fiber_test_result.resultPassFail_fiberLength = getResultTypeFromString(reader.GetString(reader.GetOrdinal(FIBER_LENGTH_RESULT.Split(' ')[0])));
                    }
                    // The next three nullable columns overwrite their fields only when present. A
                    // NULL leaves what earlier calls stored.
                    if (reader.GetValue(reader.GetOrdinal(NL_ACTIVE.Split(' ')[0])) != DBNull.Value)
                    {
                        fiber_test_result.enableNetworkActive = reader.GetInt32(reader.GetOrdinal(NL_ACTIVE.Split(' ')[0]));
                    }
                    if (reader.GetValue(reader.GetOrdinal(FIBER_TEST_PARAMS.Split(' ')[0])) != DBNull.Value)
                    {
                        fiber_test_result.fiber_test_params = reader.GetInt32(reader.GetOrdinal(FIBER_TEST_PARAMS.Split(' ')[0]));
                    }
                    if (reader.GetValue(reader.GetOrdinal(OVERALL_RESULT.Split(' ')[0])) != DBNull.Value)
                    {
                        // The same column also fed the parsed overallResult near the top of the
                        // loop. This copy keeps the raw string.
                        fiber_test_result.OverallResult = reader.GetString(reader.GetOrdinal(OVERALL_RESULT.Split(' ')[0]));
                    }
                    // This column is cast directly to a byte array with no NULL check, so it must
                    // hold a value. The blob is converted with a fixed argument of 100.
                    fiber_test_result.Results = setBytesNetworkLimitsResultStr((Byte[])reader.GetValue(reader.GetOrdinal(NETWORK_LIMIT_RESULTS.Split(' ')[0])), 100);
                    if (reader.GetValue(reader.GetOrdinal(PLOTS_STREAM.Split(' ')[0])) != DBNull.Value)
                    {
                        // The stream is decompressed and parsed with the result passed by ref.
                        // This runs after all column reads, so anything the parser writes
                        // overrides the values set above.
                        FiberXMLFormat.readFiberXMLReport(DataCompression.unCompressByteStream((Byte[])reader.GetValue(reader.GetOrdinal(PLOTS_STREAM.Split(' ')[0]))), ref fiber_test_result);
                    }

                   
                }
                // Connection, reader and command are released only on this normal path, after the
                // loop ends.
                sqlKay.Close();
                sqlKay.Dispose();
                reader.Dispose();
                command.Dispose();
            }
            // The field is returned as left by the last row read, or as earlier calls left it if
            // no row matched.
            return fiber_test_result;
        }

        #endregion

    }
}
