/*
 * Loads one OFDR autotest record from a SQL Server Compact database and rebuilds it as an
 * OFDRStructure.OFDRTestResults object. A failed database version check shows an error box and
 * returns a freshly constructed, unfilled result instead of null. Otherwise, while holding the
 * shared _lock_db lock, it queries the test result table by autotest id. Each matching row's
 * compressed blob is decompressed and parsed into a new result structure. The row's other columns
 * then fill the structure's common info fields.
 */
using System;
using System.Text;

using System.Data.SqlServerCe;

using eXport.Structure;


namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        #region ofdr to eXport1x
        public OFDRStructure.OFDRTestResults getDetailOFDRResult(String autotest_id)
        {
            // The format info comes from cultureInfo, so setting its date separator here shapes
            // the timestamp string that is formatted with cultureInfo further down.
            dateTimeFormatInfo = cultureInfo.DateTimeFormat;
            dateTimeFormatInfo.DateSeparator = dateSeparator;
            OFDRStructure.OFDRTestResults ofdrtestresult = new OFDRStructure.OFDRTestResults();
            ASCIIEncoding encoding = new ASCIIEncoding();
            // Callers that get an incompatible database receive the default-constructed result
            // from the line above, so they cannot tell it apart from an id with no matching row.
            if (checkDatabaseVersionCompatibility().Compatible == false)
            {
                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Export_File_Incompatible, Localization.GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return ofdrtestresult;
            }
            // Holding _lock_db keeps this read from running alongside other database work in the
            // class that takes the same lock.
            lock (_lock_db)
            {
                SqlCeConnection sqlConn = new SqlCeConnection(connectionString);
                sqlConn.Open();

                SqlCeCommand cmd = sqlConn.CreateCommand();

                // Split(' ')[0] keeps only the text before the first space of each column
                // constant, so a constant such as "a b" yields the column name "a". The table name
                // is formatted into the SQL text, but the id is passed as a parameter, and a null
                // id is sent as an empty string.
                cmd.CommandText = String.Format("SELECT * FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                cmd.Parameters.AddWithValue("@autotest_id", (object)autotest_id ?? String.Empty);

                SqlCeDataReader reader = cmd.ExecuteReader();
                // With no matching row, the loop never runs and the empty structure is returned.
                // With several rows, each pass replaces the structure, so the last row read wins.
                while (reader.Read())
                {
                    // The blob is decompressed and then parsed into a brand-new structure. The
                    // common info assignments that follow overwrite whatever those fields held in
                    // the blob.
                    ofdrtestresult = OFDRStructure.setBytesStructure(DataCompression.unCompressByteStream((byte[])reader.GetValue(reader.GetOrdinal(NETWORK_LIMIT_RESULTS.Split(' ')[0]))));

                    // These string reads call GetString directly, so each column is expected to
                    // hold a non-null value. Only the local software version below checks for
                    // DBNull.
                    ofdrtestresult.autotest_info_common.cablelabel = reader.GetString(reader.GetOrdinal(CABLE_LABEL.Split(' ')[0]));
                    ofdrtestresult.overallResult = CommonStructure.getResultTypeFromString(reader.GetString(reader.GetOrdinal(OVERALL_RESULT.Split(' ')[0])));
                    ofdrtestresult.autotest_info_common.sitename = reader.GetString(reader.GetOrdinal(SITE.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.siteAddress = reader.GetString(reader.GetOrdinal(SITE_ADDRESS.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.siteContact = reader.GetString(reader.GetOrdinal(SITE_CONTACT.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.siteNotes = reader.GetString(reader.GetOrdinal(SITE_NOTES.Split(' ')[0]));
                    // The stored DateTime becomes text using the pattern ts_dd_MM_yyyy, a space,
                    // then ts_hh_mm_ss_tt, with the separator set at the top of the method.
                    ofdrtestresult.autotest_info_common.testtimestamp = reader.GetDateTime(reader.GetOrdinal(TIME_STAMP.Split(' ')[0])).ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
                    ofdrtestresult.autotest_info_common.operator_name = reader.GetString(reader.GetOrdinal(OPERATOR.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.limitname = reader.GetString(reader.GetOrdinal(LIMIT.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.limitstandard = reader.GetString(reader.GetOrdinal(STANDARD.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.license = reader.GetString(reader.GetOrdinal(LICENSE.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.localtester = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.localsn = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.localCalibDueDate = reader.GetString(reader.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.remotetester = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.remotesn = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.remoteCalibDueDate = reader.GetString(reader.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]));
                    // A DBNull version becomes an empty string. Otherwise every "_BURN_IN"
                    // substring is removed, so "V1_BURN_IN" becomes "V1".
                    ofdrtestresult.autotest_info_common.localsoftver = Convert.IsDBNull(reader.GetValue(reader.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]))) ? String.Empty : reader.GetString(reader.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0])).Replace("_BURN_IN", "");
                    ofdrtestresult.autotest_info_common.localprobename = reader.GetString(reader.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.localprobesn = reader.GetString(reader.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]));
                    // Probe counts are read with GetInt16, so these columns must hold 16-bit
                    // integers for the typed read to succeed.
                    ofdrtestresult.autotest_info_common.localprobecount = reader.GetInt16(reader.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.remoteprobename = reader.GetString(reader.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.remoteprobesn = reader.GetString(reader.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.remoteprobecount = reader.GetInt16(reader.GetOrdinal(REMOTE_PROBE_COUNT.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.building = reader.GetString(reader.GetOrdinal(BUILDING.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.floor = reader.GetString(reader.GetOrdinal(FLOOR.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.room = reader.GetString(reader.GetOrdinal(ROOM.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.rack = reader.GetString(reader.GetOrdinal(RACK.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.panel = reader.GetString(reader.GetOrdinal(PATCH_PANEL.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.pathway = reader.GetString(reader.GetOrdinal(PATHWAY.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.position = reader.GetString(reader.GetOrdinal(POSITION.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.cablename = reader.GetString(reader.GetOrdinal(CABLE_NAME.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.cableManufacturer = reader.GetString(reader.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.cableType = reader.GetString(reader.GetOrdinal(CABLE_TYPE.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.cablePerfGrade = reader.GetString(reader.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.connectorName = reader.GetString(reader.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.connectorManufacturer = reader.GetString(reader.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]));
                    // connectorType is taken from the CONNECTOR_SHIELD column.
                    ofdrtestresult.autotest_info_common.connectorType = reader.GetString(reader.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]));
                    ofdrtestresult.autotest_info_common.connectorPerfGrade = reader.GetString(reader.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]));

                }
                sqlConn.Close();
                sqlConn.Dispose();

                reader.Dispose();
                cmd.Dispose();
                // The result is returned from inside the lock, after the connection, reader and
                // command have been released.
                return ofdrtestresult;
            }
        }
        #endregion
    }
}
