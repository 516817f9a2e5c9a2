/*
 * Adds one MPOLP test result to the test result table as a single new row in a SQL Server Compact
 * database. It opens the table directly with an updatable result set, fills a fresh record column
 * by column, inserts it, and then closes the connection. Each column name comes from a constant,
 * taking the text before its first space. Nested test info, two wavelength blocks, array data
 * turned into bytes and optional extras all end up in the one row.
 */
using System;
using static eXport.Structure.MPOLPStructure;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using eXport.APIs.DatabaseModule;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// Returns SUCCESSFUL once the row is inserted. A SqlCeException is written to the console
        /// and turned into SQL_ERROR. Any other exception leaves the method, such as a failed
        /// DateTime.Parse, an unknown column name in GetOrdinal, or a null nested object.
        /// </summary>
        public ErrorCodeDB insert_MPOLP_Result(MpolpTestResult mpolp_test_result)
        {
            try
            {
                // A new connection is made for each call, using the class's connection string.
                SqlCeConnection conn = new SqlCeConnection(connectionString);
                conn.Open();

                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = TEST_RESULT_TABLE;
                // With TableDirect, CommandText is the table name itself rather than a SQL
                // statement, so the whole table is opened without a query.
                cmd.CommandType = System.Data.CommandType.TableDirect;

                // The Updatable option is needed so that CreateRecord and Insert can be used on
                // this result set.
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);

                // The record has the table's columns but is only a detached buffer; nothing is
                // stored until result.Insert runs.
                SqlCeUpdatableRecord record = result.CreateRecord();


                /// set new value
                String temp = mpolp_test_result.MpoTestInfo.commonMPOInfo.testtimestamp + mpolp_test_result.MpoTestInfo.commonMPOInfo.localsn;
                // The row ID is the timestamp text followed directly by the local serial number,
                // with no separator. A constant such as "COLNAME nvarchar(50)" yields "COLNAME"
                // through Split(' ')[0], and that name is looked up with GetOrdinal.
                record.SetValue(record.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), temp);
                // The test type is stored as the enum member's name text, not as its number.
                record.SetValue(record.GetOrdinal(TEST_TYPE.Split(' ')[0]), eXport.Structure.CommonStructure.TestType.MPOLP.ToString());
                record.SetValue(record.GetOrdinal(CABLE_LABEL.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.cablelabel);
                record.SetValue(record.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), mpolp_test_result.overallResult.ToString());
                record.SetValue(record.GetOrdinal(SITE.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.sitename);
                // Site address, contact and notes are always written as empty strings, never null.
                record.SetValue(record.GetOrdinal(SITE_ADDRESS.Split(' ')[0]), "");
                record.SetValue(record.GetOrdinal(SITE_CONTACT.Split(' ')[0]), "");
                record.SetValue(record.GetOrdinal(SITE_NOTES.Split(' ')[0]), "");
                // The timestamp text is parsed with the current culture's rules, so its format
                // must match that culture or a FormatException is thrown.
                record.SetValue(record.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Parse(mpolp_test_result.MpoTestInfo.commonMPOInfo.testtimestamp));
                record.SetValue(record.GetOrdinal(OPERATOR.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.operator_name);
                record.SetValue(record.GetOrdinal(LIMIT.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.limitname);
                record.SetValue(record.GetOrdinal(STANDARD.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.limitstandard);
                // Device type and local tester type both receive the same localtester value.
                record.SetValue(record.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.localtester);
                record.SetValue(record.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.localtester);
                record.SetValue(record.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.localsn);
                record.SetValue(record.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.localCalibDueDate);
                record.SetValue(record.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.remotetester);
                record.SetValue(record.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.remotesn);
                record.SetValue(record.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate);
                record.SetValue(record.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.localsoftver);
                record.SetValue(record.GetOrdinal(BUILDING.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.building);
                record.SetValue(record.GetOrdinal(FLOOR.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.floor);
                record.SetValue(record.GetOrdinal(ROOM.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.room);
                record.SetValue(record.GetOrdinal(RACK.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.rack);
                record.SetValue(record.GetOrdinal(PATCH_PANEL.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.panel);
                record.SetValue(record.GetOrdinal(CABLE_NAME.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.cablename);
                record.SetValue(record.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.cableManufacturer);
                record.SetValue(record.GetOrdinal(CABLE_TYPE.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.cableType);
                record.SetValue(record.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.connectorName);
                record.SetValue(record.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]), mpolp_test_result.MpoTestInfo.commonMPOInfo.connectorType);
                record.SetValue(record.GetOrdinal(LENGTH_LIMIT.Split(' ')[0]), mpolp_test_result.lengthlimit);
                // Overall length and fiber length are both filled from the single length field.
                record.SetValue(record.GetOrdinal(OVERALL_LENGTH.Split(' ')[0]), mpolp_test_result.length);
                record.SetValue(record.GetOrdinal(FIBER_LENGTH.Split(' ')[0]), mpolp_test_result.length);
                record.SetValue(record.GetOrdinal(REFRACTIVE_INDEX.Split(' ')[0]), mpolp_test_result.fRefractiveIndex);
                record.SetValue(record.GetOrdinal(PROP_DELAY.Split(' ')[0]), mpolp_test_result.PropDelay);

                // Columns without a W2 suffix hold the first wavelength's data, wavelength_W1.
                record.SetValue(record.GetOrdinal(MPO_LOSS_LIMIT.Split(' ')[0]), mpolp_test_result.wavelength_W1.LossLimit);
                record.SetValue(record.GetOrdinal(MPO_CHANNEL_SELECTOR.Split(' ')[0]), mpolp_test_result.MpoTestInfo.ChannelsUnderTest);
                record.SetValue(record.GetOrdinal(MPO_WAVELENGTH.Split(' ')[0]), mpolp_test_result.wavelength_W1.Wavelength);
                // Loss, power, margin and connection or reference maps are short arrays.
                // Per-channel results are enum arrays. DataConversion turns both kinds into byte
                // arrays to fit binary columns, so readers must decode them the same way.
                record.SetValue(record.GetOrdinal(MPO_LOSS.Split(' ')[0]), DataConversion.getBytesForShortArray(mpolp_test_result.wavelength_W1.loss));
                record.SetValue(record.GetOrdinal(MPO_POWER.Split(' ')[0]), DataConversion.getBytesForShortArray(mpolp_test_result.wavelength_W1.power));
                record.SetValue(record.GetOrdinal(MPO_MARGIN.Split(' ')[0]), DataConversion.getBytesForShortArray(mpolp_test_result.wavelength_W1.margin));
                record.SetValue(record.GetOrdinal(MPO_IND_RESULT.Split(' ')[0]), DataConversion.getBytesForEnumArray(mpolp_test_result.wavelength_W1.result));
                // The MPO overall result repeats the same overallResult text stored in
                // OVERALL_RESULT.
                record.SetValue(record.GetOrdinal(MPO_OVERALL_RESULT.Split(' ')[0]), mpolp_test_result.overallResult.ToString());
                record.SetValue(record.GetOrdinal(MPO_CONNECTION_MAP.Split(' ')[0]), DataConversion.getBytesForShortArray(mpolp_test_result.ConnectionMap));
                record.SetValue(record.GetOrdinal(MPO_CONNECTION_MAP_RESULT.Split(' ')[0]), DataConversion.getBytesForEnumArray(mpolp_test_result.connectMapResult));
                // Convert.ToChar stores one character. If ConnectionMethod holds the number 65,
                // for example, the column gets "A". ReferenceMethod below is handled the same way.
                record.SetValue(record.GetOrdinal(MPO_CONNECTION_MAP_POLARITY.Split(' ')[0]), Convert.ToChar(mpolp_test_result.ConnectionMethod).ToString());
                record.SetValue(record.GetOrdinal(MPO_REFERENCE_MAP.Split(' ')[0]), DataConversion.getBytesForShortArray(mpolp_test_result.ReferenceMap));
                record.SetValue(record.GetOrdinal(MPO_REFERENCE_METHOD.Split(' ')[0]), Convert.ToChar(mpolp_test_result.ReferenceMethod).ToString());
                record.SetValue(record.GetOrdinal(MPO_REFERENCE_SCHEME.Split(' ')[0]), mpolp_test_result.ReferenceScheme);
                record.SetValue(record.GetOrdinal(SET_REF_DATE.Split(' ')[0]), mpolp_test_result.setRefDate);


                // The second wavelength uses the same encoding as the first. Only the order of
                // setting loss and power differs, and that has no effect because each value goes
                // to its own column.
                record.SetValue(record.GetOrdinal(MPO_LOSS_LIMIT_W2.Split(' ')[0]), mpolp_test_result.wavelength_W2.LossLimit);
                record.SetValue(record.GetOrdinal(MPO_WAVELENGTH_W2.Split(' ')[0]), mpolp_test_result.wavelength_W2.Wavelength);
                record.SetValue(record.GetOrdinal(MPO_POWER_W2.Split(' ')[0]), DataConversion.getBytesForShortArray(mpolp_test_result.wavelength_W2.power));
                record.SetValue(record.GetOrdinal(MPO_MARGIN_W2.Split(' ')[0]), DataConversion.getBytesForShortArray(mpolp_test_result.wavelength_W2.margin));
                record.SetValue(record.GetOrdinal(MPO_LOSS_W2.Split(' ')[0]), DataConversion.getBytesForShortArray(mpolp_test_result.wavelength_W2.loss));
                record.SetValue(record.GetOrdinal(MPO_IND_RESULT_W2.Split(' ')[0]), DataConversion.getBytesForEnumArray(mpolp_test_result.wavelength_W2.result));
                // The optional columns are set to null first, so they stay empty unless the checks
                // below write a value over them.
                record.SetValue(record.GetOrdinal(MPO_NO_OF_CONNECTIONS.Split(' ')[0]), null);
                record.SetValue(record.GetOrdinal(MPO_LOSS_PER_CONNECTIONS.Split(' ')[0]), null);
                record.SetValue(record.GetOrdinal(MPO_NO_OF_SPLICES.Split(' ')[0]), null);
                record.SetValue(record.GetOrdinal(MPO_LOSS_PER_SPLICES.Split(' ')[0]), null);
                record.SetValue(record.GetOrdinal(CONNECTOR_GRADE.Split(' ')[0]), null);
                record.SetValue(record.GetOrdinal(LENGTH_RESULT.Split(' ')[0]), null);
                record.SetValue(record.GetOrdinal(FIBER_LOSS_W1.Split(' ')[0]), null);
                record.SetValue(record.GetOrdinal(FIBER_LOSS_W2.Split(' ')[0]), null);
                record.SetValue(record.GetOrdinal(EXPECTED_POLARITY.Split(' ')[0]), null);

                // The check works on the value's text. For a nullable number with no value,
                // ToString gives "", so the column keeps its null. A plain number always gives
                // non-empty text, so it is always written. The casts to short and float set the
                // stored type.
                if (!string.IsNullOrEmpty(mpolp_test_result.MPO_No_of_Connections.ToString()))
                    record.SetValue(record.GetOrdinal(MPO_NO_OF_CONNECTIONS.Split(' ')[0]), (short)mpolp_test_result.MPO_No_of_Connections);

                if (!string.IsNullOrEmpty(mpolp_test_result.MPO_Loss_per_Connections.ToString()))
                    record.SetValue(record.GetOrdinal(MPO_LOSS_PER_CONNECTIONS.Split(' ')[0]), (float)mpolp_test_result.MPO_Loss_per_Connections);

                if (!string.IsNullOrEmpty(mpolp_test_result.MPO_No_of_Splices.ToString()))
                    record.SetValue(record.GetOrdinal(MPO_NO_OF_SPLICES.Split(' ')[0]), (short)mpolp_test_result.MPO_No_of_Splices);

                if (!string.IsNullOrEmpty(mpolp_test_result.MPO_Loss_per_Splices.ToString()))
                    record.SetValue(record.GetOrdinal(MPO_LOSS_PER_SPLICES.Split(' ')[0]), (float)mpolp_test_result.MPO_Loss_per_Splices);

                // A null or empty string leaves this column null. Length result and expected
                // polarity below follow the same rule.
                if (!string.IsNullOrEmpty(mpolp_test_result.Connector_Grade))
                    record.SetValue(record.GetOrdinal(CONNECTOR_GRADE.Split(' ')[0]), mpolp_test_result.Connector_Grade);

                if (!string.IsNullOrEmpty(mpolp_test_result.Length_Result))
                    record.SetValue(record.GetOrdinal(LENGTH_RESULT.Split(' ')[0]), mpolp_test_result.Length_Result);

                // Both fiber loss fields use the same ToString test, then are cast to float before
                // storing.
                if (!string.IsNullOrEmpty(mpolp_test_result.Fiber_Loss_W1.ToString()))
                    record.SetValue(record.GetOrdinal(FIBER_LOSS_W1.Split(' ')[0]), (float)mpolp_test_result.Fiber_Loss_W1);

                if (!string.IsNullOrEmpty(mpolp_test_result.Fiber_Loss_W2.ToString()))
                    record.SetValue(record.GetOrdinal(FIBER_LOSS_W2.Split(' ')[0]), (float)mpolp_test_result.Fiber_Loss_W2);

                if (!string.IsNullOrEmpty(mpolp_test_result.Expected_Polarity))
                    record.SetValue(record.GetOrdinal(EXPECTED_POLARITY.Split(' ')[0]), mpolp_test_result.Expected_Polarity);


                //insert value
                result.Insert(record);

                // The connection is closed and disposed after the insert has finished.
                conn.Close();
                conn.Dispose();
                cmd.Dispose();

                return ErrorCodeDB.SUCCESSFUL;
            }
            catch (SqlCeException ex)
            {
                // The caller gets only the SQL_ERROR code; the exception's message goes to the
                // console output only.
                Console.WriteLine(ex.Message);
                return ErrorCodeDB.SQL_ERROR;
            }
        }
    }
}
