/*
 * Reads one MPO LP test record, selected by its autotest id, from a SqlCe database into an
 * MpolpTestResult for export. The single method first checks database version compatibility. On
 * failure it shows an error box and returns a default result. Otherwise, under _lock_db, it opens
 * its own connection, selects the matching row and copies each column onto the result: site and
 * tester text, calibration due dates re-formatted for display, per-wavelength blobs decoded into
 * arrays, connection and reference maps, and optional values that stay null. It relies on the
 * class's shared fields cultureInfo, dateSeparator, the ts_ format strings, connectionString and
 * filepath, and it sets ProjectName as a side effect.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Data;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using eXport.Localization;
using System.Windows;
using eXport.Structure;
using PdfSharp.Pdf;




namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// Implements <see cref="Database_1_0"/>
    /// </summary>
    public partial class Database_1_0
    {

        #region MPO LP Methods

        /// <summary>
        /// Gets single detail mpo lp test result of an autotestid
        /// </summary>
        /// <param name="autotest_id">autotestid</param>
        /// <returns><see cref="MPOLPStructure.MpolpTestResult"/></returns>
        public MPOLPStructure.MpolpTestResult getDetailMPOLPResult(string autotest_id)
        {
            // The culture's DateTimeFormat is fetched and given dateSeparator before any value
            // below is formatted with cultureInfo, so the timestamp and due-date strings built
            // further down use that separator.
            dateTimeFormatInfo = cultureInfo.DateTimeFormat;
            dateTimeFormatInfo.DateSeparator = dateSeparator;

            // Created before the compatibility check so that both the early return and an id with
            // no matching row give back this default-initialised object rather than null.
            MPOLPStructure.MpolpTestResult rtn = new MPOLPStructure.MpolpTestResult();
            ASCIIEncoding ascii = new ASCIIEncoding();

            // mpolp is a new feature of 1.3.0.x.
            bool isCompatible = checkDatabaseVersionCompatibility().Compatible;
            // An incompatible database ends the call here: the user sees a modal error box, no
            // connection is opened and the default result is returned.
            if (!isCompatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return rtn;
            }

            // Holding _lock_db for the whole read keeps this connection and reader from
            // overlapping with any other code that locks the same object; the lock statement
            // releases it on return or on an exception.
            lock (_lock_db)
            {
                SqlCeConnection dbConnection = new SqlCeConnection(connectionString);
                dbConnection.Open();
                SqlCeCommand dbCommand = dbConnection.CreateCommand();
                //select common result
                dbCommand.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                // A null id is sent as DBNull; in SQL a comparison with NULL is never true, so no
                // row is read and the default result is returned.
                dbCommand.Parameters.AddWithValue("@autotest_id", (object)autotest_id ?? DBNull.Value);
                SqlCeDataReader readerCommonResult = dbCommand.ExecuteReader();
                SqlCeDataReaderHelper helperCommonResult = new SqlCeDataReaderHelper(readerCommonResult);
                // With no matching row the loop body never runs; if several rows matched, each
                // would overwrite the same fields and the last row read would decide the result.
                while (readerCommonResult.Read())
                {
                    // GetString throws when the column holds NULL, so these plain string columns
                    // must be filled in the stored row for the read to succeed.
                    rtn.MpoTestInfo.commonMPOInfo.cablelabel = readerCommonResult.GetString(readerCommonResult.GetOrdinal(CABLE_LABEL.Split(' ')[0]));
                    rtn.overallResult = CommonStructure.getResultTypeFromString(readerCommonResult.GetString(readerCommonResult.GetOrdinal(OVERALL_RESULT.Split(' ')[0])));
                    rtn.MpoTestInfo.commonMPOInfo.sitename = readerCommonResult.GetString(readerCommonResult.GetOrdinal(SITE.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.siteAddress = readerCommonResult.GetString(readerCommonResult.GetOrdinal(SITE_ADDRESS.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.siteContact = readerCommonResult.GetString(readerCommonResult.GetOrdinal(SITE_CONTACT.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.siteNotes = readerCommonResult.GetString(readerCommonResult.GetOrdinal(SITE_NOTES.Split(' ')[0]));
                    // The stored DateTime is turned into display text with the date pattern and
                    // the time pattern joined by one space, using cultureInfo and so the separator
                    // set at the start.
                    rtn.MpoTestInfo.commonMPOInfo.testtimestamp = readerCommonResult.GetDateTime(readerCommonResult.GetOrdinal(TIME_STAMP.Split(' ')[0])).ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
                    rtn.MpoTestInfo.commonMPOInfo.operator_name = readerCommonResult.GetString(readerCommonResult.GetOrdinal(OPERATOR.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.limitname = readerCommonResult.GetString(readerCommonResult.GetOrdinal(LIMIT.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.limitstandard = readerCommonResult.GetString(readerCommonResult.GetOrdinal(STANDARD.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.localtester = readerCommonResult.GetString(readerCommonResult.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.localsn = readerCommonResult.GetString(readerCommonResult.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.localCalibDueDate = readerCommonResult.GetString(readerCommonResult.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]));
                    /* Display Date Format from PowerTest accordingly */
                    try
                    {
                        // Null and empty due dates are left as they are. Otherwise the text is
                        // parsed with ts_yyyy_MMM_dd under the invariant culture and rewritten
                        // with ts_dd_MM_yyyy in cultureInfo. If the text does not fit the pattern
                        // it is kept unchanged, and the empty catch keeps a formatting error from
                        // stopping the row read.
                        if (rtn.MpoTestInfo.commonMPOInfo.localCalibDueDate != null && rtn.MpoTestInfo.commonMPOInfo.localCalibDueDate != String.Empty)
                        {
                            string localCaliDate = ts_yyyy_MMM_dd;
                            DateTime localConvertedDateA = new DateTime();
                            if (DateTime.TryParseExact(rtn.MpoTestInfo.commonMPOInfo.localCalibDueDate, localCaliDate, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out localConvertedDateA))
                            {
                                string a = localConvertedDateA.ToString(ts_dd_MM_yyyy, cultureInfo);
                                rtn.MpoTestInfo.commonMPOInfo.localCalibDueDate = a;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    rtn.MpoTestInfo.commonMPOInfo.remotetester = readerCommonResult.GetString(readerCommonResult.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.remotesn = readerCommonResult.GetString(readerCommonResult.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.remoteCalibDueDate = readerCommonResult.GetString(readerCommonResult.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]));
                    /* Display Date Format from PowerTest accordingly */
                    try
                    {
                        // Same conversion as for the local due date: parsed with ts_yyyy_MMM_dd
                        // under the invariant culture and, on success, rewritten with
                        // ts_dd_MM_yyyy in cultureInfo; any other text is left as read.
                        if (rtn.MpoTestInfo.commonMPOInfo.remoteCalibDueDate != null && rtn.MpoTestInfo.commonMPOInfo.remoteCalibDueDate != String.Empty)
                        {
                            string remoteCaliDate = ts_yyyy_MMM_dd;
                            DateTime remoteConvertedDateA = new DateTime();

                            if (DateTime.TryParseExact(rtn.MpoTestInfo.commonMPOInfo.remoteCalibDueDate, remoteCaliDate, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out remoteConvertedDateA))
                            {
                                string a = remoteConvertedDateA.ToString(ts_dd_MM_yyyy, cultureInfo);
                                rtn.MpoTestInfo.commonMPOInfo.remoteCalibDueDate = a;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The "_BURN_IN" marker is removed from a non-null version string. The DBNull
                    // branch gives an empty version.
                    rtn.MpoTestInfo.commonMPOInfo.localsoftver = readerCommonResult.GetValue(readerCommonResult.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0])) is DBNull ? String.Empty : readerCommonResult.GetString(readerCommonResult.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0])).Replace("_BURN_IN", "");
                    // Location and cable description columns, read with GetString and therefore
                    // expected to be non-NULL.
                    rtn.MpoTestInfo.commonMPOInfo.building = readerCommonResult.GetString(readerCommonResult.GetOrdinal(BUILDING.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.floor = readerCommonResult.GetString(readerCommonResult.GetOrdinal(FLOOR.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.room = readerCommonResult.GetString(readerCommonResult.GetOrdinal(ROOM.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.rack = readerCommonResult.GetString(readerCommonResult.GetOrdinal(RACK.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.panel = readerCommonResult.GetString(readerCommonResult.GetOrdinal(PATCH_PANEL.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.cablename = readerCommonResult.GetString(readerCommonResult.GetOrdinal(CABLE_NAME.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.cableManufacturer = readerCommonResult.GetString(readerCommonResult.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.cableType = readerCommonResult.GetString(readerCommonResult.GetOrdinal(CABLE_TYPE.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.connectorName = readerCommonResult.GetString(readerCommonResult.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]));
                    // connectorType is filled from the CONNECTOR_SHIELD column.
                    rtn.MpoTestInfo.commonMPOInfo.connectorType = readerCommonResult.GetString(readerCommonResult.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]));
                    rtn.MpoTestInfo.commonMPOInfo.testerType = readerCommonResult.GetString(readerCommonResult.GetOrdinal(DEVICE_TYPE.Split(' ')[0]));
                    // First wavelength: the loss limit and the channels-under-test value are
                    // 16-bit integers.
                    rtn.wavelength_W1.LossLimit = readerCommonResult.GetInt16(readerCommonResult.GetOrdinal(MPO_LOSS_LIMIT.Split(' ')[0]));
                    rtn.MpoTestInfo.ChannelsUnderTest = readerCommonResult.GetInt16(readerCommonResult.GetOrdinal(MPO_CHANNEL_SELECTOR.Split(' ')[0]));
                    // Loss, power and margin are stored as blobs and decoded by DataConversion
                    // into short arrays, one value per entry in the blob; the (byte[]) cast fails
                    // if the column holds NULL.
                    rtn.wavelength_W1.loss = DataConversion.getShortArrayFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_LOSS.Split(' ')[0])));
                    rtn.wavelength_W1.power = DataConversion.getShortArrayFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_POWER.Split(' ')[0])));
                    rtn.wavelength_W1.margin = DataConversion.getShortArrayFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_MARGIN.Split(' ')[0])));
                    // The per-channel pass/fail values come from their own blob through
                    // getEnumFromByteArray, kept beside the loss arrays of the same wavelength.
                    rtn.wavelength_W1.result = DataConversion.getEnumFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_IND_RESULT.Split(' ')[0])));
                    rtn.wavelength_W1.Wavelength = readerCommonResult.GetInt16(readerCommonResult.GetOrdinal(MPO_WAVELENGTH.Split(' ')[0]));
                    // This assignment replaces the overall result read earlier from
                    // OVERALL_RESULT, so the MPO overall result column decides the final value.
                    rtn.overallResult = CommonStructure.getResultTypeFromString(readerCommonResult.GetString(readerCommonResult.GetOrdinal(MPO_OVERALL_RESULT.Split(' ')[0])));
                    // The second wavelength has the same layout as the first but reads from the
                    // _W2 columns.
                    rtn.wavelength_W2.LossLimit = readerCommonResult.GetInt16(readerCommonResult.GetOrdinal(MPO_LOSS_LIMIT_W2.Split(' ')[0]));
                    rtn.wavelength_W2.loss = DataConversion.getShortArrayFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_LOSS_W2.Split(' ')[0])));
                    rtn.wavelength_W2.power = DataConversion.getShortArrayFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_POWER_W2.Split(' ')[0])));
                    rtn.wavelength_W2.margin = DataConversion.getShortArrayFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_MARGIN_W2.Split(' ')[0])));
                    rtn.wavelength_W2.result = DataConversion.getEnumFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_IND_RESULT_W2.Split(' ')[0])));
                    rtn.wavelength_W2.Wavelength = readerCommonResult.GetInt16(readerCommonResult.GetOrdinal(MPO_WAVELENGTH_W2.Split(' ')[0]));
                    // The connection map and reference map are decoded from blobs into short
                    // arrays, and the connection map result into per-entry result values, in the
                    // same way as the loss arrays.
                    rtn.ConnectionMap = DataConversion.getShortArrayFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_CONNECTION_MAP.Split(' ')[0])));
                    rtn.connectMapResult = DataConversion.getEnumFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_CONNECTION_MAP_RESULT.Split(' ')[0])));
                    rtn.ReferenceMap = DataConversion.getShortArrayFromByteArray((byte[])readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_REFERENCE_MAP.Split(' ')[0])));
                    rtn.ConnectionMethod = readerCommonResult.GetString(readerCommonResult.GetOrdinal(MPO_CONNECTION_MAP_POLARITY.Split(' ')[0]));
                    rtn.ReferenceMethod = readerCommonResult.GetString(readerCommonResult.GetOrdinal(MPO_REFERENCE_METHOD.Split(' ')[0]));
                    rtn.ReferenceScheme = readerCommonResult.GetString(readerCommonResult.GetOrdinal(MPO_REFERENCE_SCHEME.Split(' ')[0]));
                    // Length and length limit are 32-bit integer columns. The refractive index is
                    // stored as a double and narrowed to float here.
                    rtn.length = readerCommonResult.GetInt32(readerCommonResult.GetOrdinal(FIBER_LENGTH.Split(' ')[0]));
                    rtn.lengthlimit = readerCommonResult.GetInt32(readerCommonResult.GetOrdinal(LENGTH_LIMIT.Split(' ')[0]));
                    rtn.fRefractiveIndex = Convert.ToSingle(readerCommonResult.GetDouble(readerCommonResult.GetOrdinal(REFRACTIVE_INDEX.Split(' ')[0])));
                    rtn.PropDelay = readerCommonResult.GetInt32(readerCommonResult.GetOrdinal(PROP_DELAY.Split(' ')[0]));
                    //print setref data
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(SET_REF_DATE.Split(' ')[0]))))
                    {
                        // The set-reference text is built only when SET_REF_DATE is not NULL.
                        // print_SET_REF_DATE receives the test type, device type and the raw local
                        // software version, which still carries any "_BURN_IN" marker removed from
                        // localsoftver above, together with the raw set-reference value.
                        CommonStructure.TestType testTypeOriginal = CommonStructure.getTestTypeFromString(readerCommonResult.GetString(readerCommonResult.GetOrdinal(TEST_TYPE.Split(' ')[0])));
                        string deviceTypeOriginal = readerCommonResult.GetString(readerCommonResult.GetOrdinal(DEVICE_TYPE.Split(' ')[0]));
                        string localSoftwareVerOriginal = readerCommonResult.GetString(readerCommonResult.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]));
                        string setref = readerCommonResult.GetString(readerCommonResult.GetOrdinal(SET_REF_DATE.Split(' ')[0]));

                        rtn.setRefDate = print_SET_REF_DATE(testTypeOriginal, deviceTypeOriginal, localSoftwareVerOriginal, setref);
                    }
                    else
                    {
                        // A NULL set-reference date gives an empty string rather than null.
                        rtn.setRefDate = String.Empty;
                    }
                    //new data from mpolp
                    rtn.MPO_No_of_Connections = null;
                    rtn.MPO_Loss_per_Connections = null;
                    rtn.MPO_No_of_Splices = null;
                    rtn.MPO_Loss_per_Splices = null;
                    rtn.Connector_Grade = null;
                    rtn.Length_Result = null;
                    rtn.Fiber_Loss_W1 = null;
                    rtn.Fiber_Loss_W2 = null;
                    rtn.Expected_Polarity = null;
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_NO_OF_CONNECTIONS.Split(' ')[0]))))
                        rtn.MPO_No_of_Connections = readerCommonResult.GetInt16(readerCommonResult.GetOrdinal(MPO_NO_OF_CONNECTIONS.Split(' ')[0]));
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_LOSS_PER_CONNECTIONS.Split(' ')[0]))))
                        rtn.MPO_Loss_per_Connections = (float)readerCommonResult.GetDouble(readerCommonResult.GetOrdinal(MPO_LOSS_PER_CONNECTIONS.Split(' ')[0]));
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_NO_OF_SPLICES.Split(' ')[0]))))
                        rtn.MPO_No_of_Splices = readerCommonResult.GetInt16(readerCommonResult.GetOrdinal(MPO_NO_OF_SPLICES.Split(' ')[0]));
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(MPO_LOSS_PER_SPLICES.Split(' ')[0]))))
                        rtn.MPO_Loss_per_Splices = (float)readerCommonResult.GetDouble(readerCommonResult.GetOrdinal(MPO_LOSS_PER_SPLICES.Split(' ')[0]));
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(CONNECTOR_GRADE.Split(' ')[0]))))
                        rtn.Connector_Grade = readerCommonResult.GetString(readerCommonResult.GetOrdinal(CONNECTOR_GRADE.Split(' ')[0]));
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(LENGTH_RESULT.Split(' ')[0]))))
                        rtn.Length_Result = readerCommonResult.GetString(readerCommonResult.GetOrdinal(LENGTH_RESULT.Split(' ')[0]));
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(FIBER_LOSS_W1.Split(' ')[0]))))
                        rtn.Fiber_Loss_W1 = (float)readerCommonResult.GetDouble(readerCommonResult.GetOrdinal(FIBER_LOSS_W1.Split(' ')[0]));
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(FIBER_LOSS_W2.Split(' ')[0]))))
                        rtn.Fiber_Loss_W2 = (float)readerCommonResult.GetDouble(readerCommonResult.GetOrdinal(FIBER_LOSS_W2.Split(' ')[0]));
                    if (!Convert.IsDBNull(readerCommonResult.GetValue(readerCommonResult.GetOrdinal(EXPECTED_POLARITY.Split(' ')[0]))))
                        rtn.Expected_Polarity = readerCommonResult.GetString(readerCommonResult.GetOrdinal(EXPECTED_POLARITY.Split(' ')[0]));
                }
                // ProjectName is set from the database file name without its extension, for
                // example "site_a" for a file named "site_a.sdf". It is set even when no row
                // matched.
                ProjectName = Path.GetFileNameWithoutExtension(filepath);
                // The connection, reader and command are released before the result is handed
                // back; the lock is released by the lock statement.
                dbConnection.Close();
                dbConnection.Dispose();
                readerCommonResult.Dispose();
                dbCommand.Dispose();
                return rtn;
            }
        }        
        #endregion

    }
}
