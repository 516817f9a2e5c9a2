/*
 * Stores OFDR test results in a SQL Server Compact test-result table and reads back compressed
 * stream data for a test, looked up by its autotest ID. insertOFDRResult fills one updatable
 * record from the result's common info and adds a compressed byte image of the whole result
 * structure. Reading takes two lookups: getDetailFlukeResultFLWIndex reads the LICENSE column of
 * the test's row, and getDetailFlukeResultFLWRawStream uses that value as an AUTOTEST_ID to find a
 * row and decompress its PLOTS_STREAM column. getFLWStream runs both in that order. The read
 * methods first check database version compatibility, then open their own connection while holding
 * _lock_db.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;

using eXport.Localization;
using eXport.Structure;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// Adds one row for an OFDR result and returns SUCCESSFUL, or SQL_ERROR if SQL Server
        /// Compact throws; exceptions of any other type reach the caller.
        /// </summary>
        public ErrorCodeDB insertOFDRResult(OFDRStructure.OFDRTestResults ofdr_test_result)
        {
            SqlCeConnection conn;

            try
            {
                // Opens a new connection per call from the shared connectionString.
                conn = new SqlCeConnection(connectionString);
                conn.Open();

                SqlCeCommand comm = conn.CreateCommand();
                comm.CommandText = TEST_RESULT_TABLE;
                // TableDirect opens TEST_RESULT_TABLE by name with no SQL text, and the Updatable
                // option is required for CreateRecord and Insert on the result set.
                comm.CommandType = CommandType.TableDirect;
                SqlCeResultSet results = comm.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord record = results.CreateRecord();

                String timestamp = ofdr_test_result.autotest_info_common.testtimestamp;
                // The row key is the test timestamp string followed by the local serial number, so
                // timestamp "T1" and serial "SN9" give "T1SN9"; two results with the same
                // timestamp and serial produce the same key.
                String autotest_id = timestamp + ofdr_test_result.autotest_info_common.localsn;

                // Each column constant is cut at its first space and only the leading word is used
                // as the column name, so a constant "ABC xyz" addresses column "ABC".
                record.SetValue(record.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), autotest_id);
                record.SetValue(record.GetOrdinal(TEST_TYPE.Split(' ')[0]), CommonStructure.TestType.OFDR.ToString());
                record.SetValue(record.GetOrdinal(CABLE_LABEL.Split(' ')[0]), ofdr_test_result.autotest_info_common.cablelabel);
                record.SetValue(record.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), ofdr_test_result.overallResult.ToString());
                record.SetValue(record.GetOrdinal(SITE.Split(' ')[0]), ofdr_test_result.autotest_info_common.sitename);
                record.SetValue(record.GetOrdinal(SITE_ADDRESS.Split(' ')[0]), ofdr_test_result.autotest_info_common.siteAddress);
                record.SetValue(record.GetOrdinal(SITE_CONTACT.Split(' ')[0]), ofdr_test_result.autotest_info_common.siteContact);
                record.SetValue(record.GetOrdinal(SITE_NOTES.Split(' ')[0]), ofdr_test_result.autotest_info_common.siteNotes);
                // This column gets the local clock time at insert, not the test's own timestamp
                // used in the key.
                record.SetValue(record.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Now);
                record.SetValue(record.GetOrdinal(OPERATOR.Split(' ')[0]), ofdr_test_result.autotest_info_common.operator_name);
                record.SetValue(record.GetOrdinal(LIMIT.Split(' ')[0]), ofdr_test_result.autotest_info_common.limitname);
                record.SetValue(record.GetOrdinal(STANDARD.Split(' ')[0]), ofdr_test_result.autotest_info_common.limitstandard);
                record.SetValue(record.GetOrdinal(LICENSE.Split(' ')[0]), ofdr_test_result.autotest_info_common.license);
                record.SetValue(record.GetOrdinal(RECERTIFIED.Split(' ')[0]), ofdr_test_result.autotest_info_common.recertified);
                // DEVICE_TYPE and LOCAL_TESTER_TYPE both receive the same localtester value.
                record.SetValue(record.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), ofdr_test_result.autotest_info_common.localtester);
                record.SetValue(record.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]), ofdr_test_result.autotest_info_common.localtester);
                record.SetValue(record.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]), ofdr_test_result.autotest_info_common.localsn);
                record.SetValue(record.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]), ofdr_test_result.autotest_info_common.localCalibDueDate);
                record.SetValue(record.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]), ofdr_test_result.autotest_info_common.remotetester);
                record.SetValue(record.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]), ofdr_test_result.autotest_info_common.remotesn);
                record.SetValue(record.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]), ofdr_test_result.autotest_info_common.remoteCalibDueDate);
                record.SetValue(record.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]), ofdr_test_result.autotest_info_common.localsoftver);
                record.SetValue(record.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]), ofdr_test_result.autotest_info_common.localprobename);
                record.SetValue(record.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]), ofdr_test_result.autotest_info_common.localprobesn);
                record.SetValue(record.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]), ofdr_test_result.autotest_info_common.localprobecount);
                record.SetValue(record.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]), ofdr_test_result.autotest_info_common.remoteprobename);
                record.SetValue(record.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]), ofdr_test_result.autotest_info_common.remoteprobesn);
                record.SetValue(record.GetOrdinal(REMOTE_PROBE_COUNT.Split(' ')[0]), ofdr_test_result.autotest_info_common.remoteprobecount);
                record.SetValue(record.GetOrdinal(BUILDING.Split(' ')[0]), ofdr_test_result.autotest_info_common.building);
                record.SetValue(record.GetOrdinal(FLOOR.Split(' ')[0]), ofdr_test_result.autotest_info_common.floor);
                record.SetValue(record.GetOrdinal(ROOM.Split(' ')[0]), ofdr_test_result.autotest_info_common.room);
                record.SetValue(record.GetOrdinal(RACK.Split(' ')[0]), ofdr_test_result.autotest_info_common.rack);
                record.SetValue(record.GetOrdinal(PATCH_PANEL.Split(' ')[0]), ofdr_test_result.autotest_info_common.panel);
                record.SetValue(record.GetOrdinal(PATHWAY.Split(' ')[0]), ofdr_test_result.autotest_info_common.pathway);
                record.SetValue(record.GetOrdinal(POSITION.Split(' ')[0]), ofdr_test_result.autotest_info_common.position);
                record.SetValue(record.GetOrdinal(CABLE_NAME.Split(' ')[0]), ofdr_test_result.autotest_info_common.cablename);
                record.SetValue(record.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]), ofdr_test_result.autotest_info_common.cableManufacturer);
                record.SetValue(record.GetOrdinal(CABLE_TYPE.Split(' ')[0]), ofdr_test_result.autotest_info_common.cableType);
                record.SetValue(record.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]), ofdr_test_result.autotest_info_common.cablePerfGrade);
                record.SetValue(record.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]), ofdr_test_result.autotest_info_common.connectorName);
                record.SetValue(record.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]), ofdr_test_result.autotest_info_common.connectorManufacturer);
                record.SetValue(record.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]), ofdr_test_result.autotest_info_common.connectorType);
                record.SetValue(record.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]), ofdr_test_result.autotest_info_common.connectorPerfGrade);
                // The stored length is the raw totalLength scaled by 0.1, so a totalLength of 1234
                // is written as 123.4.
                record.SetValue(record.GetOrdinal(OVERALL_LENGTH.Split(' ')[0]), ofdr_test_result.totalLength * 0.1);
                // The entire result structure is serialized to bytes and compressed into this one
                // column, keeping the detailed data alongside the summary columns.
                record.SetValue(record.GetOrdinal(NETWORK_LIMIT_RESULTS.Split(' ')[0]), DataCompression.compressByteStream(OFDRStructure.getBytesStructure(ofdr_test_result)));

                // The row is written to the table here; nothing is stored before this call.
                results.Insert(record);

                // Close and Dispose run only when every step above succeeded; they are skipped on
                // the exception path.
                conn.Close();
                conn.Dispose();
                comm.Dispose();

                return ErrorCodeDB.SUCCESSFUL;
            }
            catch (SqlCeException sqle)
            {
                // The message goes to the console only, and the caller sees only the error code.
                Console.WriteLine(sqle.Message);
                return ErrorCodeDB.SQL_ERROR;
            }
        }

        /// <summary>
        /// Chains the two lookups: the LICENSE value of the row for autotest_id becomes the
        /// AUTOTEST_ID used to fetch and decompress the stream. An empty index from the first step
        /// is passed on and matched as an empty ID.
        /// </summary>
        public byte[] getFLWStream(String autotest_id)
        {
            return getDetailFlukeResultFLWRawStream(getDetailFlukeResultFLWIndex(autotest_id));
        }

        /// <summary>
        /// Returns true when the stream column of the row for autotest_id holds data, and false on
        /// version mismatch (after showing an error box) or when the conditions below are not met.
        /// </summary>
        public Boolean isFLWStreamExist(String autotest_id)
        {
            Boolean exist = false;

            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return exist;
            }

            lock (_lock_db)
            {
                SqlCeConnection conn;
                SqlCeCommand comm;
                SqlCeDataReader dr;

                conn = new System.Data.SqlServerCe.SqlCeConnection(connectionString);
                conn.Open();

                comm = conn.CreateCommand();
                // First finds rows whose LICENSE column equals the given ID, which is the column
                // the index lookup reads.
                comm.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@id", TEST_RESULT_TABLE, LICENSE.Split(' ')[0]);
                comm.Parameters.AddWithValue("@id", autotest_id ?? string.Empty);
                dr = comm.ExecuteReader();
                // The two Read calls succeed only when at least two rows match, so a single
                // matching row leaves exist false.
                if (dr.Read() && dr.Read())
                {
                    comm = conn.CreateCommand();
                    // A second query looks up rows keyed by AUTOTEST_ID, replacing the earlier
                    // command and reader variables.
                    comm.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                    comm.Parameters.AddWithValue("@id", autotest_id ?? string.Empty);
                    dr = comm.ExecuteReader();
                    while (dr.Read())
                    {
                        // Each matching row overwrites exist, so the result reflects only the last
                        // row the reader returns.
                        if (dr.GetValue(dr.GetOrdinal(PLOTS_STREAM.Split(' ')[0])) == DBNull.Value)
                        {
                            exist = false;
                        }
                        else
                        {
                            exist = true;
                        }
                    }
                }

                conn.Close();
                conn.Dispose();
                dr.Dispose();
                comm.Dispose();

                return exist;
            }
        }

        /// <summary>
        /// Returns the LICENSE column of the row with the given AUTOTEST_ID, used by getFLWStream
        /// as the ID of the row holding the stream. Empty string on version mismatch, when no row
        /// matches, or when that column is null.
        /// </summary>
        public string getDetailFlukeResultFLWIndex(String autotest_id)
        {
            String flw_index = string.Empty;

            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return string.Empty;
            }

            lock (_lock_db)
            {
                SqlCeConnection conn;
                SqlCeCommand comm;
                SqlCeDataReader dr;

                conn = new System.Data.SqlServerCe.SqlCeConnection(connectionString);
                conn.Open();

                comm = conn.CreateCommand();
                comm.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                comm.Parameters.AddWithValue("@id", autotest_id ?? string.Empty);
                dr = comm.ExecuteReader();
                // If several rows match, the last non-null value read wins, and null values leave
                // an earlier value in place.
                while (dr.Read())
                {
                    if (dr.GetValue(dr.GetOrdinal(LICENSE.Split(' ')[0])) != DBNull.Value)
                    {
                        flw_index = dr.GetString(dr.GetOrdinal(LICENSE.Split(' ')[0]));
                    }
                }

                conn.Close();
                conn.Dispose();
                dr.Dispose();
                comm.Dispose();

                return flw_index;
            }
        }

        /// <summary>
        /// Returns the decompressed PLOTS_STREAM bytes of the row whose AUTOTEST_ID equals
        /// flw_index, or null on version mismatch or when no row matches.
        /// </summary>
        public byte[] getDetailFlukeResultFLWRawStream(String flw_index)
        {
            byte[] flw_file_content = null;

            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return null;
            }

            lock (_lock_db)
            {
                SqlCeConnection conn;
                SqlCeCommand comm;
                SqlCeDataReader dr;

                conn = new System.Data.SqlServerCe.SqlCeConnection(connectionString);
                conn.Open();

                comm = conn.CreateCommand();
                comm.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                comm.Parameters.AddWithValue("@id", flw_index ?? string.Empty);
                dr = comm.ExecuteReader();
                while (dr.Read())
                {
                    // Every matching row must hold a non-null stream, since a DBNull value cannot
                    // be cast to byte[]. isFLWStreamExist tests for this null. When several rows
                    // match, the last one read is returned.
                    flw_file_content = DataCompression.unCompressByteStream((byte[])dr.GetValue(dr.GetOrdinal(PLOTS_STREAM.Split(' ')[0])));
                }

                conn.Close();
                conn.Dispose();
                dr.Dispose();
                comm.Dispose();

                return flw_file_content;
            }
        }
    }
}
