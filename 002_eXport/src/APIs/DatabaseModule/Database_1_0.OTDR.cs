/*
 * Stores OTDR trace results in a SQL Server Compact test-result table and reads them back.
 * getDetailOTDRResult checks version compatibility, selects rows by autotest id, writes each row's
 * stored blob to a temporary file, parses it with parseSORFile and fills the common info from the
 * row's columns. insertOTDRResult parses the given file first and, when its map block size is
 * positive, stores the raw file bytes with fields taken from the parsed trace and fixed
 * placeholder location text. Both methods keep _lock_db held while their connection is open, and
 * take column names from constants using only the text before the first space.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using eXport.Structure;
using System.Text;
using System.Data.SqlClient;
using System.Data.Common;
using eXport.Localization;

namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// Implements a database connection.
    /// Currently Microsoft SQL is used.
    /// </summary>
    public partial class Database_1_0
    {
        /// <summary>
        /// Returns an instance of the OTDR Structure for a given AUTOTEST_ID.
        /// Cannot return more than one results.
        /// </summary>
        /// <param name="autotest_id">Unique ID for each table entry.</param>
        /// <returns>OTDR Structure containing the trace data. Returns empty structure if the database entry is unable to be retrieved.</returns>
        public OTDRStructure.OTDRData getDetailOTDRResult(string autotest_id)
        {
            // The separator is set on the culture's date format, which is the cultureInfo passed
            // when the timestamp is formatted below.
            dateTimeFormatInfo = cultureInfo.DateTimeFormat;
            dateTimeFormatInfo.DateSeparator = dateSeparator;

            // This default is what the caller gets when the version check fails or no row matches
            // the id.
            OTDRStructure.OTDRData otdr_data = new OTDRStructure.OTDRData();

            if (!this.checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible,CustomMessageBox.CustomButtons.OK,CustomMessageBox.CustomIcon.Error);
                return otdr_data;
            }
            lock (_lock_db)
            {
                SqlCeConnection connection = new SqlCeConnection(connectionString);
                connection.Open();

                SqlCeCommand query = connection.CreateCommand();
                // Split(' ')[0] keeps only the text before the first space of each column
                // constant. For example, "COL NVARCHAR" gives "COL". The table name is
                // concatenated into the SQL text, while the id goes in as a parameter.
                query.CommandText = "SELECT * FROM " + TEST_RESULT_TABLE + " WHERE " + AUTOTEST_ID.Split(' ')[0] + "=@autotest_id";
                // A null id is sent as an empty string, so the parameter always has a value.
                query.Parameters.AddWithValue("@autotest_id", autotest_id ?? "");

                SqlCeDataReader reader = query.ExecuteReader();
                // If several rows match, each pass replaces otdr_data, so the last row read is
                // what gets returned.
                while (reader.Read())
                {
                    // The stored trace blob is written to a temporary file because parseSORFile
                    // reads from a path. The file is deleted once it has been parsed.
                    string TEMP_FILENAME = Path.GetTempFileName();
                    // The cast needs the blob column to hold bytes; a NULL value would fail here.
                    byte[] NLResults = (byte[])(reader.GetValue(reader.GetOrdinal(NETWORK_LIMIT_RESULTS.Split(' ')[0])));

                    FileStream fs = File.OpenWrite(TEMP_FILENAME);
                    fs.Write(NLResults, 0, NLResults.Length);
                    fs.Flush();
                    fs.Close();

                    // Parsing replaces the whole structure, so the common info fields can only be
                    // filled after this call.
                    otdr_data = eXport.APIs.PostProcessingModule.OTDRPostProcessing.parseSORFile(TEMP_FILENAME);
                    File.Delete(TEMP_FILENAME);

                    otdr_data.autotest_common_info.cablelabel = reader.GetString(reader.GetOrdinal(CABLE_LABEL.Split(' ')[0]));
                    // Only the cable name and operator columns are checked for NULL and turned
                    // into ""; the other string columns go through GetString directly.
                    otdr_data.autotest_common_info.cablename = reader.GetValue(reader.GetOrdinal(CABLE_NAME.Split(' ')[0])) == DBNull.Value ? "" : reader.GetString(reader.GetOrdinal(CABLE_NAME.Split(' ')[0]));
                    // The stored DateTime is formatted as the date pattern and time pattern joined
                    // by a space.
                    otdr_data.autotest_common_info.testtimestamp = reader.GetDateTime(reader.GetOrdinal(TIME_STAMP.Split(' ')[0])).ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
                    otdr_data.autotest_common_info.building = reader.GetString(reader.GetOrdinal(BUILDING.Split(' ')[0]));
                    otdr_data.autotest_common_info.floor = reader.GetString(reader.GetOrdinal(FLOOR.Split(' ')[0]));
                    otdr_data.autotest_common_info.room = reader.GetString(reader.GetOrdinal(ROOM.Split(' ')[0]));
                    otdr_data.autotest_common_info.rack = reader.GetString(reader.GetOrdinal(RACK.Split(' ')[0]));
                    otdr_data.autotest_common_info.panel = reader.GetString(reader.GetOrdinal(PATCH_PANEL.Split(' ')[0]));
                    otdr_data.autotest_common_info.operator_name = reader.GetValue(reader.GetOrdinal(OPERATOR.Split(' ')[0])) == DBNull.Value ? "" : reader.GetString(reader.GetOrdinal(OPERATOR.Split(' ')[0]));
                }

                connection.Close();
                connection.Dispose();
                reader.Dispose();
                query.Dispose();

                return otdr_data;
            }
        }

        #region Database Insertion

        /// <summary>
        /// Returns VERSION_INCOMPATIBLE when the database version check fails. Otherwise it parses
        /// the file, inserts one row keyed by cableid, and returns SUCCESSFUL. INVALID_FORMAT
        /// covers a bad trace and also any exception raised while parsing, reading or inserting.
        /// </summary>
        public Database_1_0.ErrorCodeDB insertOTDRResult(string otdr_filename, string cableid)
        {
            // The incompatibility message is shown here, and the insert does not go ahead.
            if (!this.checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return Database_1_0.ErrorCodeDB.VERSION_INCOMPATIBLE;
            }
            lock (_lock_db)
            {
                SqlCeConnection connection = new SqlCeConnection(connectionString);
                connection.Open();

                SqlCeCommand query = connection.CreateCommand();
                query.CommandText = TEST_RESULT_TABLE;
                // TableDirect opens the table by name without SQL, and the updatable result set
                // lets a new record be created and inserted directly.
                query.CommandType = CommandType.TableDirect;
                SqlCeResultSet rs = query.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord newRow = rs.CreateRecord();

                try//<validation check>
                {
                    OTDRStructure.OTDRData tmp_otdr = eXport.APIs.PostProcessingModule.OTDRPostProcessing.parseSORFile(otdr_filename);
                    // A map block size of zero or less marks the file as not a usable trace, and
                    // nothing is inserted.
                    if (tmp_otdr.map_block.MapInfo.size > 0)
                    {
                        // The unparsed file bytes are stored so getDetailOTDRResult can rebuild
                        // the full structure by parsing them again.
                        FileStream fs = new FileStream(otdr_filename, FileMode.Open);
                        byte[] temp_network_limit_results = new byte[fs.Length];
                        fs.Read(temp_network_limit_results, 0, (int)fs.Length);
                        fs.Close();

                        newRow.SetValue(newRow.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), cableid);
                        newRow.SetValue(newRow.GetOrdinal(TEST_TYPE.Split(' ')[0]), CommonStructure.TestType.OTDR.ToString());
                        newRow.SetValue(newRow.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), tmp_otdr.sup_params_block.OTDR_mainframe_id);
                        // The label is the file name without folder or extension. For example,
                        // "C:\traces\F12.sor" gives "F12".
                        newRow.SetValue(newRow.GetOrdinal(CABLE_LABEL.Split(' ')[0]), Path.GetFileNameWithoutExtension(otdr_filename));
                        newRow.SetValue(newRow.GetOrdinal(CABLE_NAME.Split(' ')[0] ),tmp_otdr.gen_params_block.cable_id);
                        // The pass/fail result is stored as its ToString text.
                        newRow.SetValue(newRow.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), eXport.APIs.PostProcessingModule.OTDRPostProcessing.getEVTARAPassFail(tmp_otdr).ToString());
                        // date_time_stamp is taken as seconds since 1970-01-01 00:00:00. For
                        // example, 86400 gives 1970-01-02 00:00:00.
                        newRow.SetValue(newRow.GetOrdinal(TIME_STAMP.Split(' ')[0]), new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(tmp_otdr.fxd_params_block.date_time_stamp));
                        // The location columns are filled with fixed placeholder text because they
                        // are not taken from the parsed file here.
                        newRow.SetValue(newRow.GetOrdinal(SITE.Split(' ')[0]), "Unspecified-Site");
                        newRow.SetValue(newRow.GetOrdinal(BUILDING.Split(' ')[0]), "Unspecified-Building");
                        newRow.SetValue(newRow.GetOrdinal(FLOOR.Split(' ')[0]), "Unspecified-Floor");
                        newRow.SetValue(newRow.GetOrdinal(ROOM.Split(' ')[0]), "Unspecified-Room");
                        newRow.SetValue(newRow.GetOrdinal(RACK.Split(' ')[0]), "Unspecified-Rack");
                        newRow.SetValue(newRow.GetOrdinal(PATCH_PANEL.Split(' ')[0]), "Unspecified-Panel");
                        newRow.SetValue(newRow.GetOrdinal(OPERATOR.Split(' ')[0]), tmp_otdr.gen_params_block.operator_name);
                        newRow.SetValue(newRow.GetOrdinal(NETWORK_LIMIT_RESULTS.Split(' ')[0]), temp_network_limit_results);

                        rs.Insert(newRow);

                        // There is no finally block, so each exit path closes and disposes the
                        // connection, result set and command on its own.
                        connection.Close();
                        connection.Dispose();
                        rs.Dispose();
                        query.Dispose();

                        return Database_1_0.ErrorCodeDB.SUCCESSFUL;
                    }
                    else
                    {
                        connection.Close();
                        connection.Dispose();
                        rs.Dispose();
                        query.Dispose();

                        return Database_1_0.ErrorCodeDB.INVALID_FORMAT;
                    }
                }
                catch
                {
                    // Any exception, whether from the file, the parser or the database, ends here
                    // and is reported the same way as a bad trace.
                    connection.Close();
                    connection.Dispose();
                    rs.Dispose();
                    query.Dispose();

                    return Database_1_0.ErrorCodeDB.INVALID_FORMAT;
                } //<validation check>
            }
        }

        #endregion


    }
}
