/*
 * Reads one inspection probe test result row from the SQL Server Compact test result table and
 * assembles it into an InspectionProbeTestResult. getDetailIPResult first checks database version
 * compatibility. It then queries under _lock_db by autotest ID and copies the common site, tester,
 * cable and connector fields, the geometry values, the images, the feature maps and the report.
 * The test_type_OLTS85 flag selects between two storage layouts. For OLTS85, blobs are used as
 * stored and zones and firmware come from the report XML. For other results, blobs pass through
 * DataCompression.unCompressByteStream, zones come from a separate compressed column, and the
 * object may be replaced by rebuildIPResult and validateIPResult before it is returned.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using eXport;
using eXport.APIs.Misc;
using eXport.Localization;
using eXport.Structure;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.InspectionProbeStructure;
using eXport.APIs.PostProcessingModule;

namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// eXport application database operations
    /// </summary>
    public partial class Database_1_0
    {
        /// <summary>
        /// Get one existing Inspection Probe test result from the database
        /// </summary>
        /// <param name="autotest_id">the ID of the test to be retrieved</param>
        /// <returns>
        /// an object which contains all the detail of the test result
        /// </returns>
        public InspectionProbeTestResult getDetailIPResult(string autotest_id, Boolean test_type_OLTS85)
        {
            // The date separator is set on the culture's format info before any reading, so the
            // timestamp text built with cultureInfo further down uses dateSeparator between day,
            // month and year.
            dateTimeFormatInfo = cultureInfo.DateTimeFormat;
            dateTimeFormatInfo.DateSeparator = dateSeparator;

            InspectionProbeTestResult ip_test_result = new InspectionProbeTestResult();
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            // On an incompatible database the user sees an error box, and the caller gets a
            // freshly constructed result with default fields rather than null, so callers cannot
            // tell an empty result from a missing row by a null check.
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible,
                    GlobalStrings.MessageBox_Version_Incompatible,
                    CustomMessageBox.CustomButtons.OK,
                    CustomMessageBox.CustomIcon.Error);
                return ip_test_result;
            }

            // The whole query and object build run under _lock_db, so other code locking the same
            // object waits until the result is complete and the connection is closed.
            lock (_lock_db)
            {
                SqlCeConnection spCeConnect = new SqlCeConnection(connectionString);
                spCeConnect.Open();
                SqlCeCommand spCeCommand = spCeConnect.CreateCommand();
                // Each column constant is cut at its first space and only the leading token is
                // used as the column name, both here in the WHERE clause and in every GetOrdinal
                // lookup below.
                spCeCommand.CommandText = String.Format("SELECT * FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE,
                    AUTOTEST_ID.Split(' ')[0]);
                // A null ID is sent as DBNull; in SQL a comparison with NULL is never true, so no
                // row is read and the default result is returned.
                spCeCommand.Parameters.AddWithValue("@autotest_id", (object)autotest_id ?? DBNull.Value);
                SqlCeDataReader sqlCeDataReader = spCeCommand.ExecuteReader();
                // Every matching row overwrites the same fields, so with duplicate IDs the last
                // row read wins, and with no match the loop body never runs and the default object
                // is returned.
                while (sqlCeDataReader.Read())
                {
                    // Get COMMON result
                    ip_test_result.autotest_info_common.cablelabel = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CABLE_LABEL.Split(' ')[0]));
                    ip_test_result.autotest_info_common.sitename = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(SITE.Split(' ')[0]));
                    ip_test_result.autotest_info_common.siteAddress = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(SITE_ADDRESS.Split(' ')[0]));
                    ip_test_result.autotest_info_common.siteContact = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(SITE_CONTACT.Split(' ')[0]));
                    ip_test_result.autotest_info_common.siteNotes = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(SITE_NOTES.Split(' ')[0]));
                    // The stored DateTime is turned into text here by joining the date pattern and
                    // the time pattern with one space, formatted with cultureInfo as adjusted at
                    // the top of the method.
                    ip_test_result.autotest_info_common.testtimestamp = sqlCeDataReader.GetDateTime(sqlCeDataReader.GetOrdinal(TIME_STAMP.Split(' ')[0])).ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
                    ip_test_result.autotest_info_common.operator_name = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(OPERATOR.Split(' ')[0]));
                    ip_test_result.autotest_info_common.testerType = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(DEVICE_TYPE.Split(' ')[0]));
                    ip_test_result.autotest_info_common.limitname = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LIMIT.Split(' ')[0]));
                    ip_test_result.autotest_info_common.limitstandard = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(STANDARD.Split(' ')[0]));
                    ip_test_result.autotest_info_common.license = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LICENSE.Split(' ')[0]));
                    ip_test_result.autotest_info_common.recertified = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(RECERTIFIED.Split(' ')[0]));
                    ip_test_result.autotest_info_common.localtester = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]));
                    ip_test_result.autotest_info_common.localsn = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]));
                    ip_test_result.autotest_info_common.localCalibDueDate = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]));
                    ip_test_result.autotest_info_common.remotetester = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]));
                    ip_test_result.autotest_info_common.remoteprobename = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]));
                    ip_test_result.autotest_info_common.remoteprobesn = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]));
                    ip_test_result.autotest_info_common.remotesn = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]));
                    ip_test_result.autotest_info_common.remoteCalibDueDate = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]));

                    // Only OLTS85 results pass the local probe name through
                    // StringHelper.UnicodeDecompress; for other test types the column text is used
                    // as is.
                    if (test_type_OLTS85)
                    {
                        ip_test_result.autotest_info_common.localprobename = StringHelper.UnicodeDecompress(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0])));
                    }
                    else
                    {
                        ip_test_result.autotest_info_common.localprobename = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]));
                    }

                    ip_test_result.autotest_info_common.localprobesn = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]));
                    // The probe count is read with GetInt16, so the column must hold a 16-bit
                    // integer or the typed getter throws.
                    ip_test_result.autotest_info_common.localprobecount = sqlCeDataReader.GetInt16(sqlCeDataReader.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]));
                    ip_test_result.autotest_info_common.building = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(BUILDING.Split(' ')[0]));
                    ip_test_result.autotest_info_common.floor = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(FLOOR.Split(' ')[0]));
                    ip_test_result.autotest_info_common.room = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(ROOM.Split(' ')[0]));
                    ip_test_result.autotest_info_common.rack = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(RACK.Split(' ')[0]));
                    ip_test_result.autotest_info_common.panel = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(PATCH_PANEL.Split(' ')[0]));
                    ip_test_result.autotest_info_common.pathway = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(PATHWAY.Split(' ')[0]));
                    ip_test_result.autotest_info_common.position = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(POSITION.Split(' ')[0]));
                    ip_test_result.autotest_info_common.cablename = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CABLE_NAME.Split(' ')[0]));
                    ip_test_result.autotest_info_common.cableManufacturer = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]));
                    ip_test_result.autotest_info_common.cableType = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CABLE_TYPE.Split(' ')[0]));
                    ip_test_result.autotest_info_common.cablePerfGrade = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]));
                    ip_test_result.autotest_info_common.connectorName = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]));
                    ip_test_result.autotest_info_common.connectorManufacturer = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]));
                    ip_test_result.autotest_info_common.connectorType = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]));
                    ip_test_result.autotest_info_common.connectorPerfGrade = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]));
                    // Geometry comes in H and L pairs (centre, height, width, and later nm per
                    // pixel and feature size), one value for each of the two image sets stored
                    // with the result.
                    ip_test_result.centerXH = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(CENTER_XH.Split(' ')[0]));
                    ip_test_result.centerXL = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(CENTER_XL.Split(' ')[0]));
                    ip_test_result.centerYH = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(CENTER_YH.Split(' ')[0]));
                    ip_test_result.centerYL = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(CENTER_YL.Split(' ')[0]));
                    // Cladding and core diameters are stored as double and narrowed to float here.
                    ip_test_result.claddingDiam = (float)sqlCeDataReader.GetDouble(sqlCeDataReader.GetOrdinal(CLADDING_DIAM.Split(' ')[0]));
                    ip_test_result.coreDiam = (float)sqlCeDataReader.GetDouble(sqlCeDataReader.GetOrdinal(CORE_DIAM.Split(' ')[0]));
                    ip_test_result.heightH = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(HEIGHT_H.Split(' ')[0]));
                    ip_test_result.heightL = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(HEIGHT_L.Split(' ')[0]));
                    ip_test_result.widthH = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(WIDTH_H.Split(' ')[0]));
                    ip_test_result.widthL = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(WIDTH_L.Split(' ')[0]));

                    // OLTS85 image blobs are copied as stored, while the other branch passes the
                    // same two columns through DataCompression.unCompressByteStream before use.
                    if (test_type_OLTS85)
                    {
                        ip_test_result.imageH.data = (byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(IMAGE_HIGH.Split(' ')[0]));
                        ip_test_result.imageL.data = (byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(IMAGE_LOW.Split(' ')[0]));

                        // For OLTS85 the tester type read from the device type column earlier is
                        // overwritten with the local tester type column.
                        ip_test_result.autotest_info_common.testerType = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]));
                    }
                    else
                    {
                        ip_test_result.imageH.data = DataCompression.unCompressByteStream((byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(IMAGE_HIGH.Split(' ')[0])));
                        ip_test_result.imageL.data = DataCompression.unCompressByteStream((byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(IMAGE_LOW.Split(' ')[0])));

                        // A DBNull firmware column gives an empty string; otherwise every
                        // "_BURN_IN" occurrence is removed, so for example "2.1.0_BURN_IN" becomes
                        // "2.1.0".
                        ip_test_result.autotest_info_common.localsoftver = Convert.IsDBNull(sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0])))
                            ? ""
                            : sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0])).Replace("_BURN_IN", ""); //Remove _BURN_IN label from firmware version

                        // NMPerPixelH and NMPerPixelL are read only for non-OLTS85 results; for
                        // OLTS85 they keep whatever the new result object was created with.
                        ip_test_result.NMPerPixelH = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(NM_PER_PIXEL_H.Split(' ')[0]));
                        ip_test_result.NMPerPixelL = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(NM_PER_PIXEL_L.Split(' ')[0]));
                    }

                    ip_test_result.numZone = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(NUM_ZONE.Split(' ')[0]));
                    ip_test_result.sizeFeatureH = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(SIZE_FEATURE_H.Split(' ')[0]));
                    ip_test_result.sizeFeatureL = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(SIZE_FEATURE_L.Split(' ')[0]));

                    // The report size decides whether the feature maps and report blob are read at
                    // all; at zero or below those three fields keep their defaults from the new
                    // object.
                    ip_test_result.sizeReport = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal(SIZE_IP_REPORT.Split(' ')[0]));
                    if (ip_test_result.sizeReport > 0)
                    {
                        if (test_type_OLTS85)
                        {
                            ip_test_result.featuremaplow.data = (byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(FEATURE_L.Split(' ')[0]));
                            ip_test_result.featuremaphigh.data = (byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(FEATURE_H.Split(' ')[0]));
                            ip_test_result.report.data = (byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(IP_REPORT.Split(' ')[0]));
                        }
                        else
                        {
                            ip_test_result.featuremaplow.data = DataCompression.unCompressByteStream((byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(FEATURE_L.Split(' ')[0])));
                            ip_test_result.featuremaphigh.data = DataCompression.unCompressByteStream((byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(FEATURE_H.Split(' ')[0])));
                            ip_test_result.report.data = DataCompression.unCompressByteStream((byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(IP_REPORT.Split(' ')[0])));
                        }
                    }
                    if (!test_type_OLTS85)
                    {
                        // A zero in either nm-per-pixel value makes rebuildIPResult replace the
                        // whole object, and every later step uses the returned instance.
                        if (ip_test_result.NMPerPixelH == 0 || ip_test_result.NMPerPixelL == 0) //Some old n/r results do not have the nm/pixel attribute, need to recalculate
                        {
                            ip_test_result = rebuildIPResult(ip_test_result);
                        }
                    }

                    // This check runs after the rebuild, so validateIPResult sees the recalculated
                    // nm-per-pixel values; it is called only when the high value exceeds the low
                    // one, for example 12 against 8.
                    if (!test_type_OLTS85 && ip_test_result.NMPerPixelH > ip_test_result.NMPerPixelL)
                    {
                        ip_test_result = validateIPResult(ip_test_result);
                    }

                    if (test_type_OLTS85)
                    {
                        if (ip_test_result.sizeReport > 0)
                        {
                            // Zones are parsed from the report XML using numZone as the expected
                            // count, and the firmware version is taken from the same XML, because
                            // for OLTS85 the firmware column was never read above.
                            ip_test_result.zone = IPPostProcessing.getZoneDetailsFromReportXML(ip_test_result.report.data, ip_test_result.numZone);
                            ip_test_result.autotest_info_common.localsoftver = IPPostProcessing.getCameraFirmwareFromReportXML(ip_test_result.report.data);
                        }
                        else
                        {
                            // Without a report, the zones are an empty array rather than null and
                            // the firmware is empty; the zone count goes to 0 with them, as every
                            // reader of the zones walks numZone entries.
                            ip_test_result.zone = new ZoneDetail[0];
                            ip_test_result.numZone = 0;
                            ip_test_result.autotest_info_common.localsoftver = "";
                        }
                    }
                    else
                    {
                        // Non-OLTS85 results keep their zone details in their own compressed
                        // column, which is decompressed and then converted to the zone array;
                        // numZone read earlier is not used for this conversion.
                        byte[] bytes = DataCompression.unCompressByteStream(
                                            (byte[])sqlCeDataReader.GetValue(sqlCeDataReader.GetOrdinal(ZONE_DETAIL.Split(' ')[0])));
                        ip_test_result.zone = InspectionProbeStructure.setBytesZoneDetailStr(bytes, 10);
                    }

                }
                // The connection, reader and command are released before returning; the reader is
                // disposed after its connection has already been closed.
                spCeConnect.Close();

                spCeConnect.Dispose();
                sqlCeDataReader.Dispose();
                spCeCommand.Dispose();

                // Returning from inside the lock block releases _lock_db once the result leaves
                // the method.
                return ip_test_result;
            }
        }
    }
}
