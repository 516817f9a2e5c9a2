/*
 * These methods store CM600 and AXT test results as rows of the SQL Server Compact test-result
 * table and read one AXT result back by its autotest id. Each method takes _lock_db, opens its own
 * connection, does its work and closes the connection before returning. The two inserts fill a new
 * record through an updatable TableDirect result set. Column names come from the first word of the
 * column constants. AXT plot data is compressed binary on write and uncompressed back into the
 * result structure on read, while CM600 plot bytes are stored as getBytesStructure returns them.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Data;
using eXport.APIs;
using eXport.APIs.PostProcessingModule;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /*!
         * Show a warning message if the DB is not a supported version.
         * Save all information about CM600 test into DB, together with the CM600 plot streams.
         * */
        public ErrorCodeDB insertCM600Result(eXport.Structure.CM600Structure.CM600TestResult cm600_test_result, string cableid)
        {
            // The version check runs before the lock is taken, so an incompatible database shows
            // an error box and returns VERSION_INCOMPATIBLE without opening a connection or
            // touching the table.
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Export_File_Incompatible, Localization.GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return ErrorCodeDB.VERSION_INCOMPATIBLE;
            }

            // Callers that share _lock_db are serialized, so only one of them works through a
            // connection at a time.
            lock (_lock_db)
            {
                SqlCeConnection cn = new SqlCeConnection(connectionString);
                cn.Open();
                SqlCeCommand cmd = cn.CreateCommand();
                // With TableDirect the command text is only the table name, and ExecuteResultSet
                // below opens that whole table for direct row insertion instead of running a SQL
                // statement.
                cmd.CommandText = TEST_RESULT_TABLE;
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet rs;


                rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable);

                SqlCeUpdatableRecord record = rs.CreateRecord();

                // A row is written only when the valid field equals this exact marker. Any other
                // value skips the insert and returns INVALID_FORMAT after the same cleanup.
                if (cm600_test_result.CM600_file_type.valid == 0x5555AAAEu)
                {
                    // Split(' ')[0] keeps the text before the first space of each constant, and
                    // that text is looked up as the column name. The same pattern is used for
                    // every column in this file.
                    record.SetValue(record.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), cableid);
                    record.SetValue(record.GetOrdinal(TEST_TYPE.Split(' ')[0]), eXport.Structure.CommonStructure.TestType.CM600.ToString());
                    // The CM600 test-type name is stored in both the test type and device type
                    // columns.
                    record.SetValue(record.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), eXport.Structure.CommonStructure.TestType.CM600.ToString());
                    record.SetValue(record.GetOrdinal(CABLE_LABEL.Split(' ')[0]), cm600_test_result.CM600_file_type.File_Name);
                    // Bit 0x10 of mode decides the overall result. For example, mode 0x13 masks to
                    // 0x10 and gives FAIL, while mode 0x03 masks to 0 and gives PASS.
                    if ((cm600_test_result.CM600_file_type.mode & 0x10) == 0x10)
                    {
                        record.SetValue(record.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), Structure.CommonStructure.ResultType.FAIL.ToString());
                    }
                    else
                    {
                        record.SetValue(record.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), Structure.CommonStructure.ResultType.PASS.ToString());
                    }
                    // The length from getCableLength is stored multiplied by ten, so a returned 12
                    // is written as 120.
                    record.SetValue(record.GetOrdinal(OVERALL_LENGTH.Split(' ')[0]), CM600PostProcessing.getCableLength(cm600_test_result) * 10);
                    record.SetValue(record.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Now);
                    // The location columns get fixed placeholder text because the CM600 result
                    // supplies no location here.
                    record.SetValue(record.GetOrdinal(SITE.Split(' ')[0]), "Unspecified-Site");
                    record.SetValue(record.GetOrdinal(BUILDING.Split(' ')[0]), "Unspecified-Building");
                    record.SetValue(record.GetOrdinal(FLOOR.Split(' ')[0]), "Unspecified-Floor");
                    record.SetValue(record.GetOrdinal(ROOM.Split(' ')[0]), "Unspecified-Room");
                    record.SetValue(record.GetOrdinal(RACK.Split(' ')[0]), "Unspecified-Rack");
                    record.SetValue(record.GetOrdinal(PATCH_PANEL.Split(' ')[0]), "Unspecified-Panel");
                    record.SetValue(record.GetOrdinal(PLOTS_STREAM.Split(' ')[0]), eXport.Structure.CM600Structure.getBytesStructure(cm600_test_result.CM600_file_type));
                    // Insert adds the filled record to the table. Nothing is stored until this
                    // call.
                    rs.Insert(record);
                    cn.Close();
                    cn.Dispose();
                    rs.Dispose();
                    cmd.Dispose();
                    return ErrorCodeDB.SUCCESSFUL;
                }
                else
                {
                    cn.Close();
                    cn.Dispose();
                    rs.Dispose();
                    cmd.Dispose();
                    return ErrorCodeDB.INVALID_FORMAT;
                }
            }
        }

        /*!
         * Get information of field autotest_id and compare it with current autotest_id
         * If they are the same => return detail of information from DB
         * Otherwise return nothing.
         * */
        public eXport.Structure.AXTStructure.OverallAXTFullTestResult getDetailAXTResult(string autotest_id)
        {
            // A fresh default object is created up front, so an incompatible database or a query
            // with no matching row returns it unfilled.
            eXport.Structure.AXTStructure.OverallAXTFullTestResult axt_full_test_result = new eXport.Structure.AXTStructure.OverallAXTFullTestResult();
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Export_File_Incompatible, Localization.GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return axt_full_test_result;
            }
            lock (_lock_db)
            {
                SqlCeConnection cn = new SqlCeConnection(connectionString);
                cn.Open();
                SqlCeCommand cmd = cn.CreateCommand();
                cmd.CommandText = String.Format("SELECT * FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                // A null id is sent as an empty string, so the query still runs and matches only
                // rows whose id is empty.
                cmd.Parameters.AddWithValue("@autotest_id", autotest_id ?? String.Empty);

                SqlCeDataReader reader = cmd.ExecuteReader();

                // If several rows share the id, each pass overwrites the result, and the values of
                // the last row read are returned.
                while (reader.Read())
                {

                    axt_full_test_result.overallResult = Structure.CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(OVERALL_RESULT.Split(' ')[0])));
                    // The stored plot stream is uncompressed and parsed into a new result object
                    // that replaces the current one. The reverse of this step is in
                    // insertAXTResult.
                    axt_full_test_result = AXTBinFormat.getOverallAXTFullTestResultFromBin(DataCompression.unCompressByteStream((byte[])reader.GetValue(reader.GetOrdinal(Database_1_0.PLOTS_STREAM.Split(' ')[0]))));
                    // The common info is assigned after the blob is parsed, so the values in the
                    // table's columns override whatever the parsed stream held for these fields.
                    axt_full_test_result.autotest_info_common.cablelabel = reader.GetString(reader.GetOrdinal(Database_1_0.CABLE_LABEL.Split(' ')[0]));
                    axt_full_test_result.autotest_info_common.sitename = reader.GetString(reader.GetOrdinal(Database_1_0.SITE.Split(' ')[0]));
                    axt_full_test_result.autotest_info_common.operator_name = reader.GetString(reader.GetOrdinal(Database_1_0.OPERATOR.Split(' ')[0]));
                    axt_full_test_result.autotest_info_common.building = reader.GetString(reader.GetOrdinal(Database_1_0.BUILDING.Split(' ')[0]));
                    axt_full_test_result.autotest_info_common.floor = reader.GetString(reader.GetOrdinal(Database_1_0.FLOOR.Split(' ')[0]));
                    axt_full_test_result.autotest_info_common.room = reader.GetString(reader.GetOrdinal(Database_1_0.ROOM.Split(' ')[0]));
                    axt_full_test_result.autotest_info_common.rack = reader.GetString(reader.GetOrdinal(Database_1_0.RACK.Split(' ')[0]));
                    axt_full_test_result.autotest_info_common.panel = reader.GetString(reader.GetOrdinal(Database_1_0.PATCH_PANEL.Split(' ')[0]));
                    // The software version column may be NULL, which gives an empty string.
                    // Otherwise every "_BURN_IN" is removed, so "2.1_BURN_IN" becomes "2.1".
                    axt_full_test_result.autotest_info_common.localsoftver
                        = Convert.IsDBNull(reader.GetValue(reader.GetOrdinal(Database_1_0.LOCAL_SOFTWARE_VER.Split(' ')[0])))
                        ? String.Empty
                        : reader.GetString(reader.GetOrdinal(Database_1_0.LOCAL_SOFTWARE_VER.Split(' ')[0])).Replace("_BURN_IN", "");
                }
                // The connection is closed before the reader is disposed.
                cn.Close();
                cn.Dispose();
                reader.Dispose();
                cmd.Dispose();
                return axt_full_test_result;
            }
        }

        /*!
         * Save all information about AXT test into DB, save all plot streams and compress them before save.
         * */
        public ErrorCodeDB insertAXTResult(eXport.Structure.AXTStructure.OverallAXTFullTestResult axt_test_result, string cable_id)
        {
            lock (_lock_db)
            {
                SqlCeConnection cn = new SqlCeConnection(connectionString);
                cn.Open();
                SqlCeCommand cmd = cn.CreateCommand();
                cmd.CommandText = TEST_RESULT_TABLE;
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet rs;

                rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable);

                SqlCeUpdatableRecord record = rs.CreateRecord();

                // A result counts as valid only if it has at least one disturber. A zero or
                // negative no_disturber returns INVALID_FORMAT and inserts nothing.
                if (axt_test_result.no_disturber > 0)
                {
                    record.SetValue(record.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), cable_id);
                    record.SetValue(record.GetOrdinal(TEST_TYPE.Split(' ')[0]), Structure.CommonStructure.TestType.AXT.ToString());
                    record.SetValue(record.GetOrdinal(CABLE_LABEL.Split(' ')[0]), axt_test_result.victim_label);
                    // AXT rows are always written with a PASS overall result, whatever the test
                    // data holds.
                    record.SetValue(record.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), Structure.CommonStructure.ResultType.PASS.ToString());
                    record.SetValue(record.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Now);
                    record.SetValue(record.GetOrdinal(SITE.Split(' ')[0]), "Unspecified-Site");
                    record.SetValue(record.GetOrdinal(BUILDING.Split(' ')[0]), "Unspecified-Building");
                    record.SetValue(record.GetOrdinal(FLOOR.Split(' ')[0]), "Unspecified-Floor");
                    record.SetValue(record.GetOrdinal(ROOM.Split(' ')[0]), "Unspecified-Room");
                    record.SetValue(record.GetOrdinal(RACK.Split(' ')[0]), "Unspecified-Rack");
                    record.SetValue(record.GetOrdinal(PATCH_PANEL.Split(' ')[0]), "Unspecified-Panel");

                    // The result is turned into its binary form and then compressed before
                    // storing. getDetailAXTResult undoes this with unCompressByteStream and
                    // getOverallAXTFullTestResultFromBin.
                    record.SetValue(record.GetOrdinal(PLOTS_STREAM.Split(' ')[0]), DataCompression.compressByteStream(AXTBinFormat.convertOverallAXTFullTestResult2Bin(axt_test_result)));
                    rs.Insert(record);
                    cn.Close();
                    cn.Dispose();
                    rs.Dispose();
                    cmd.Dispose();
                    return ErrorCodeDB.SUCCESSFUL;
                }
                else
                {
                    cn.Close();
                    cn.Dispose();
                    rs.Dispose();
                    cmd.Dispose();
                    return ErrorCodeDB.INVALID_FORMAT;
                }
            }
        }
    }
}
