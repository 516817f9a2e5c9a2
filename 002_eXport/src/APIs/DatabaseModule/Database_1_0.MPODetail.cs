/*
 * Loads one MPO test record from the SQL Server CE database by its autotest id and copies its
 * columns into a new MpoTestResult. A database version check runs first; if it fails, an error box
 * is shown and the empty result is returned. Otherwise, holding the shared _lock_db lock, it runs
 * a parameterized select on the test result table. Each column is mapped into the result's common
 * info or MPO fields: timestamps and calibration dates are reformatted with the shared
 * cultureInfo, blob columns are decoded through DataConversion, and the set-reference date is
 * formatted by print_SET_REF_DATE. It also sets ProjectName from filepath.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.CommonStructure;
using eXport.Localization;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Globalization;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// Takes the autotest id to look up and returns the filled result, or a default
        /// MpoTestResult when the version check fails or no row matches.
        /// </summary>
        public MpoTestResult getDetailMPOResult(string autotest_id)
        {
            // dateTimeFormatInfo is cultureInfo's own format object, so setting DateSeparator here
            // makes every later ToString call that passes cultureInfo use dateSeparator.
            dateTimeFormatInfo = cultureInfo.DateTimeFormat;
            dateTimeFormatInfo.DateSeparator = dateSeparator;
            // Fields keep their constructor defaults unless a matching row is read below.
            MpoTestResult result = new MpoTestResult();
            ASCIIEncoding enc = new ASCIIEncoding();

            // Check database version compatibility
            Version dvd = checkDatabaseVersionCompatibility();
            // The early return happens before the lock is taken and the connection is opened, so
            // an incompatible database is never queried.
            if (!dvd.Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible,
                        CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return result;
            }

            // Other methods that lock _lock_db cannot use the database while this read runs.
            lock (_lock_db)
            {
                // Each call opens its own connection from connectionString and closes it before
                // leaving the lock.
                SqlCeConnection con = new SqlCeConnection(connectionString);
                // Open db
                con.Open();
                SqlCeCommand cmd = con.CreateCommand();

                //Retrieve autotest info from Auto test name
                cmd.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                // A null autotest_id is sent as an empty string.
                cmd.Parameters.AddWithValue("@autotest_id", autotest_id ?? string.Empty);
                // If several rows match, each later row overwrites the same fields, so the values
                // of the last row read are returned.
                SqlCeDataReader dr = cmd.ExecuteReader();

                SqlCeDataReaderHelper helper = new SqlCeDataReaderHelper(dr);

                //Auto test info fetch
                while (dr.Read())
                {
                    //Read autotest info
                    result.MpoTestInfo.commonMPOInfo.cablelabel = dr.GetString(dr.GetOrdinal(CABLE_LABEL.Split(' ')[0]));
                    // This value is replaced at the end of the loop by the MPO overall result
                    // column.
                    result.overallResult = getResultTypeFromString(dr.GetString(dr.GetOrdinal(OVERALL_RESULT.Split(' ')[0])));
                    result.MpoTestInfo.commonMPOInfo.sitename = dr.GetString(dr.GetOrdinal(SITE.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.siteAddress = dr.GetString(dr.GetOrdinal(SITE_ADDRESS.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.siteContact = dr.GetString(dr.GetOrdinal(SITE_CONTACT.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.siteNotes = dr.GetString(dr.GetOrdinal(SITE_NOTES.Split(' ')[0]));
                    // The stored DateTime is turned into text using the date and time format
                    // fields joined by a space, rendered in cultureInfo with the separator set
                    // above.
                    result.MpoTestInfo.commonMPOInfo.testtimestamp = dr.GetDateTime(dr.GetOrdinal(TIME_STAMP.Split(' ')[0])).ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
                    result.MpoTestInfo.commonMPOInfo.operator_name = dr.GetString(dr.GetOrdinal(OPERATOR.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.limitname = dr.GetString(dr.GetOrdinal(LIMIT.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.limitstandard = dr.GetString(dr.GetOrdinal(STANDARD.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.license = dr.GetString(dr.GetOrdinal(LICENSE.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.localtester = dr.GetString(dr.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.localsn = dr.GetString(dr.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.localCalibDueDate = dr.GetString(dr.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]));
                    // The calibration due date is read as text. If it matches ts_MMM_d_yyyy
                    // exactly in the invariant culture, it is rewritten as ts_dd_MM_yyyy in
                    // cultureInfo. Otherwise, or if an exception is caught, the raw stored text is
                    // kept.
                    try
                    {
                        if (result.MpoTestInfo.commonMPOInfo.localCalibDueDate != null && result.MpoTestInfo.commonMPOInfo.localCalibDueDate != string.Empty)
                        {
                            string format = ts_MMM_d_yyyy;

                            DateTime parsedInputDate;
                            // TryParseExact does not throw on a mismatch; it returns false and
                            // leaves the value unchanged.
                            if (DateTime.TryParseExact(result.MpoTestInfo.commonMPOInfo.localCalibDueDate, format, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out parsedInputDate))
                            {
                                string localCalibDueDate = parsedInputDate.ToString(ts_dd_MM_yyyy, cultureInfo);
                                result.MpoTestInfo.commonMPOInfo.localCalibDueDate = localCalibDueDate;
                            }
                        }

                    }
                    catch (Exception)
                    {

                    }
                    result.MpoTestInfo.commonMPOInfo.remotetester = dr.GetString(dr.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.remotesn = dr.GetString(dr.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate = dr.GetString(dr.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]));
                    // Same conversion as for the local date, applied to the remote tester's
                    // calibration due date.
                    try
                    {
                        if (result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate != null && result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate != string.Empty)
                        {
                            string format = ts_MMM_d_yyyy;

                            DateTime parsedInputDate;
                            if (DateTime.TryParseExact(result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate, format, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out parsedInputDate))
                            {
                                string remoteCalibDueDate = parsedInputDate.ToString(ts_dd_MM_yyyy, cultureInfo);
                                result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate = remoteCalibDueDate;
                            }
                        }

                    }
                    catch (Exception)
                    {

                    }
                    // A NULL version gives an empty string. Otherwise the "_BURN_IN" suffix is
                    // removed, so "abc_BURN_IN" becomes "abc".
                    result.MpoTestInfo.commonMPOInfo.localsoftver = dr.IsDBNull(dr.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0])) 
                        ?  string.Empty :  (dr.GetString(dr.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]))).Replace("_BURN_IN", "");
                    result.MpoTestInfo.commonMPOInfo.localprobename = dr.GetString(dr.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.localprobesn = dr.GetString(dr.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]));
                    // GetInt16 requires these count columns to be stored as 16-bit integers.
                    result.MpoTestInfo.commonMPOInfo.localprobecount = dr.GetInt16(dr.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.remoteprobename = dr.GetString(dr.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.remoteprobesn = dr.GetString(dr.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.remoteprobecount = dr.GetInt16(dr.GetOrdinal(REMOTE_PROBE_COUNT.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.building = dr.GetString(dr.GetOrdinal(BUILDING.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.floor = dr.GetString(dr.GetOrdinal(FLOOR.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.room = dr.GetString(dr.GetOrdinal(ROOM.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.rack = dr.GetString(dr.GetOrdinal(RACK.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.panel = dr.GetString(dr.GetOrdinal(PATCH_PANEL.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.pathway = dr.GetString(dr.GetOrdinal(PATHWAY.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.position = dr.GetString(dr.GetOrdinal(POSITION.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.cablename = dr.GetString(dr.GetOrdinal(CABLE_NAME.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.cableManufacturer = dr.GetString(dr.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.cableType = dr.GetString(dr.GetOrdinal(CABLE_TYPE.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.cablePerfGrade = dr.GetString(dr.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.connectorName = dr.GetString(dr.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.connectorManufacturer = dr.GetString(dr.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.connectorType = dr.GetString(dr.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.connectorPerfGrade = dr.GetString(dr.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]));
                    result.MpoTestInfo.commonMPOInfo.testerType = dr.GetString(dr.GetOrdinal(DEVICE_TYPE.Split(' ')[0]));
                    // LossLimit and ChannelsUnderTest are read as 16-bit integers in the same way.
                    result.MpoTestInfo.LossLimit = dr.GetInt16(dr.GetOrdinal(MPO_LOSS_LIMIT.Split(' ')[0]));
                    result.MpoTestInfo.ChannelsUnderTest = dr.GetInt16(dr.GetOrdinal(MPO_CHANNEL_SELECTOR.Split(' ')[0]));
                    // The loss, power and margin blob columns are cast to byte[] and decoded into
                    // short arrays. A NULL in any of them would make the cast throw.
                    result.loss = DataConversion.getShortArrayFromByteArray((byte[])dr.GetValue(dr.GetOrdinal(MPO_LOSS.Split(' ')[0])));
                    result.power = DataConversion.getShortArrayFromByteArray((byte[])dr.GetValue(dr.GetOrdinal(MPO_POWER.Split(' ')[0])));
                    result.margin = DataConversion.getShortArrayFromByteArray((byte[])dr.GetValue(dr.GetOrdinal(MPO_MARGIN.Split(' ')[0])));
                    // The per-channel results blob is decoded into an enum array rather than
                    // shorts.
                    result.result = DataConversion.getEnumFromByteArray((byte[])(dr.GetValue(dr.GetOrdinal(MPO_IND_RESULT.Split(' ')[0]))));
                    // This overwrites the value assigned from OVERALL_RESULT earlier in the loop.
                    result.overallResult = getResultTypeFromString(dr.GetString(dr.GetOrdinal(MPO_OVERALL_RESULT.Split(' ')[0])));
                    // The connection map and its per-entry results are decoded like the
                    // measurement blobs above.
                    result.ConnectionMap = DataConversion.getShortArrayFromByteArray((byte[])dr.GetValue(dr.GetOrdinal(MPO_CONNECTION_MAP.Split(' ')[0])));
                    result.connectMapResult = DataConversion.getEnumFromByteArray((byte[])(dr.GetValue(dr.GetOrdinal(MPO_CONNECTION_MAP_RESULT.Split(' ')[0]))));
                    result.ReferenceMap = DataConversion.getShortArrayFromByteArray((byte[])dr.GetValue(dr.GetOrdinal(MPO_REFERENCE_MAP.Split(' ')[0])));
                    // ConnectionMethod is filled from the polarity column.
                    result.ConnectionMethod = dr.GetString(dr.GetOrdinal(MPO_CONNECTION_MAP_POLARITY.Split(' ')[0]));
                    result.ReferenceMethod = dr.GetString(dr.GetOrdinal(MPO_REFERENCE_METHOD.Split(' ')[0]));

                    // Data retrieved in String, need to convert it to 'TestType'

                    // Conditional expression to retrieve [SET_REF_DATE]
                    // If it already exist (NOT NULL : data is loaded from oldest version)
                    // Convert it during loading
                    if (!Convert.IsDBNull(dr.GetValue(dr.GetOrdinal(SET_REF_DATE.Split(' ')[0]))))
                    {
                        // Print [SET_REF_DATE] in String format
                        TestType tt = getTestTypeFromString(dr.GetString(dr.GetOrdinal(TEST_TYPE.Split(' ')[0])));
                        // The set-reference date is formatted from the test type, the device type,
                        // the raw software version (still including any "_BURN_IN" suffix) and the
                        // stored date text.
                        string devtype = dr.GetString(dr.GetOrdinal(DEVICE_TYPE.Split(' ')[0]));
                        string softver = dr.GetString(dr.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]));
                        result.setRefTime = print_SET_REF_DATE(tt, devtype, softver, dr.GetString(dr.GetOrdinal(SET_REF_DATE.Split(' ')[0])));
                    }
                    else
                    {
                        // A NULL set-reference date leaves setRefTime empty.
                        result.setRefTime = string.Empty;
                    }
                }
                // ProjectName is set even when no row matched. For example, a filepath of
                // "folder/site.db" gives "site".
                ProjectName = Path.GetFileNameWithoutExtension(filepath);
                // Close Db connection
                con.Close();
                // The connection is closed and disposed first, then the reader and the command are
                // disposed.
                con.Dispose();
                dr.Dispose();
                cmd.Dispose();
            }
            // Returned outside the lock.
            return result;
        }
    }
}
