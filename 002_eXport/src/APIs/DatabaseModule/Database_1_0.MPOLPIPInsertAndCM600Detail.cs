/*
 * Stores one inspection-probe test result as a new row in the test result table, and reads back
 * summary fields of a stored CM600 result by its test id. Both methods open a new SQL Server
 * Compact connection from the shared connection string. They find each column by taking the first
 * space-separated token of a column constant. The insert fills an updatable record through a
 * table-direct result set. The lookup first checks database-version compatibility, then runs a
 * parameterized SELECT while holding the shared _lock_db lock.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Data;
using eXport.Structure;
using static eXport.Structure.OTDRStructure;
using System.Windows.Forms;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// Builds one record column by column, resolving each ordinal by name. It returns
        /// SUCCESSFUL once Insert completes and SQL_ERROR when a SqlCeException is raised. Any
        /// other exception type is not caught here and reaches the caller.
        /// </summary>
        public ErrorCodeDB insert_MPOLP_IPResult(Structure.InspectionProbeStructure.InspectionProbeTestResult ip_test_result)
        {
            try
            {
                SqlCeConnection conn = conn = new SqlCeConnection(connectionString);
                conn.Open();

                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = TEST_RESULT_TABLE;
                // TableDirect opens the named table itself rather than running a query text. The
                // Updatable option on the next line is what allows CreateRecord and Insert on the
                // result set.
                cmd.CommandType = System.Data.CommandType.TableDirect;
                SqlCeResultSet results = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord row = results.CreateRecord();

                string autotest_id_ip_report = ip_test_result.autotest_info_common.testtimestamp;
                // The stored id is the timestamp string with the local serial number appended,
                // with no separator. For example, timestamp "A" and serial "123" give "A123".
                // Lookups such as getDetailCM600Result must pass this exact concatenated string.
                string autotest_id_ip_report_description = autotest_id_ip_report + ip_test_result.autotest_info_common.localsn;

                // Split(' ')[0] keeps only the text before the first space. A constant "X Y"
                // resolves the column "X", and a constant with no space is used whole.
                row.SetValue(row.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), autotest_id_ip_report_description);
                row.SetValue(row.GetOrdinal(TEST_TYPE.Split(' ')[0]), eXport.Structure.CommonStructure.TestType.MPOLP_IP.ToString());
                row.SetValue(row.GetOrdinal(CABLE_LABEL.Split(' ')[0]), ip_test_result.autotest_info_common.cablelabel);
                row.SetValue(row.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), ip_test_result.overallResult.ToString());
                row.SetValue(row.GetOrdinal(SITE.Split(' ')[0]), ip_test_result.autotest_info_common.sitename);
                row.SetValue(row.GetOrdinal(SITE_ADDRESS.Split(' ')[0]), ip_test_result.autotest_info_common.siteAddress);
                row.SetValue(row.GetOrdinal(SITE_CONTACT.Split(' ')[0]), ip_test_result.autotest_info_common.siteContact);
                row.SetValue(row.GetOrdinal(SITE_NOTES.Split(' ')[0]), ip_test_result.autotest_info_common.siteNotes);
                // The string timestamp is parsed with DateTime.Parse under the current culture.
                // Text it cannot parse throws FormatException, which the SqlCeException handler
                // does not catch.
                row.SetValue(row.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Parse(ip_test_result.autotest_info_common.testtimestamp));
                row.SetValue(row.GetOrdinal(OPERATOR.Split(' ')[0]), ip_test_result.autotest_info_common.operator_name);
                row.SetValue(row.GetOrdinal(LIMIT.Split(' ')[0]), ip_test_result.autotest_info_common.limitname);
                row.SetValue(row.GetOrdinal(STANDARD.Split(' ')[0]), ip_test_result.autotest_info_common.limitstandard);
                row.SetValue(row.GetOrdinal(LICENSE.Split(' ')[0]), ip_test_result.autotest_info_common.license);
                // RECERTIFIED starts as an empty string on every newly inserted result.
                row.SetValue(row.GetOrdinal(RECERTIFIED.Split(' ')[0]), "");
                // The local tester value is written to both DEVICE_TYPE and LOCAL_TESTER_TYPE.
                row.SetValue(row.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), ip_test_result.autotest_info_common.localtester);
                row.SetValue(row.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]), ip_test_result.autotest_info_common.localtester);
                row.SetValue(row.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]), ip_test_result.autotest_info_common.localsn);
                row.SetValue(row.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]), ip_test_result.autotest_info_common.localCalibDueDate);
                row.SetValue(row.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]), ip_test_result.autotest_info_common.remotetester);
                row.SetValue(row.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]), ip_test_result.autotest_info_common.remotesn);
                row.SetValue(row.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]), ip_test_result.autotest_info_common.remoteCalibDueDate);
                row.SetValue(row.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]), ip_test_result.autotest_info_common.localsoftver);
                row.SetValue(row.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]), ip_test_result.autotest_info_common.localprobename);
                row.SetValue(row.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]), ip_test_result.autotest_info_common.localprobesn);
                row.SetValue(row.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]), ip_test_result.autotest_info_common.localprobecount);
                row.SetValue(row.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]), ip_test_result.autotest_info_common.remoteprobename);
                row.SetValue(row.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]), ip_test_result.autotest_info_common.remoteprobesn);
                row.SetValue(row.GetOrdinal(REMOTE_PROBE_COUNT.Split(' ')[0]), ip_test_result.autotest_info_common.remoteprobecount);
                row.SetValue(row.GetOrdinal(BUILDING.Split(' ')[0]), ip_test_result.autotest_info_common.building);
                row.SetValue(row.GetOrdinal(FLOOR.Split(' ')[0]), ip_test_result.autotest_info_common.floor);
                row.SetValue(row.GetOrdinal(ROOM.Split(' ')[0]), ip_test_result.autotest_info_common.room);
                row.SetValue(row.GetOrdinal(RACK.Split(' ')[0]), ip_test_result.autotest_info_common.rack);
                row.SetValue(row.GetOrdinal(PATCH_PANEL.Split(' ')[0]), ip_test_result.autotest_info_common.panel);
                row.SetValue(row.GetOrdinal(PATHWAY.Split(' ')[0]), ip_test_result.autotest_info_common.pathway);
                row.SetValue(row.GetOrdinal(POSITION.Split(' ')[0]), ip_test_result.autotest_info_common.position);
                row.SetValue(row.GetOrdinal(CABLE_NAME.Split(' ')[0]), ip_test_result.autotest_info_common.cablename);
                row.SetValue(row.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]), ip_test_result.autotest_info_common.cableManufacturer);
                row.SetValue(row.GetOrdinal(CABLE_TYPE.Split(' ')[0]), ip_test_result.autotest_info_common.cableType);
                row.SetValue(row.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]), ip_test_result.autotest_info_common.cablePerfGrade);
                row.SetValue(row.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]), ip_test_result.autotest_info_common.connectorName);
                row.SetValue(row.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]), ip_test_result.autotest_info_common.connectorManufacturer);
                row.SetValue(row.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]), ip_test_result.autotest_info_common.connectorType);
                row.SetValue(row.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]), ip_test_result.autotest_info_common.connectorPerfGrade);
                row.SetValue(row.GetOrdinal(CENTER_XH.Split(' ')[0]), ip_test_result.centerXH);
                row.SetValue(row.GetOrdinal(CENTER_YH.Split(' ')[0]), ip_test_result.centerYH);
                row.SetValue(row.GetOrdinal(WIDTH_H.Split(' ')[0]), ip_test_result.widthH);
                row.SetValue(row.GetOrdinal(HEIGHT_H.Split(' ')[0]), ip_test_result.heightH);
                // Each image is stored through its data member rather than the image object
                // itself.
                row.SetValue(row.GetOrdinal(IMAGE_HIGH.Split(' ')[0]), ip_test_result.imageH.data);
                row.SetValue(row.GetOrdinal(CENTER_XL.Split(' ')[0]), ip_test_result.centerXL);
                row.SetValue(row.GetOrdinal(CENTER_YL.Split(' ')[0]), ip_test_result.centerYL);
                row.SetValue(row.GetOrdinal(WIDTH_L.Split(' ')[0]), ip_test_result.widthL);
                row.SetValue(row.GetOrdinal(HEIGHT_L.Split(' ')[0]), ip_test_result.heightL);
                row.SetValue(row.GetOrdinal(IMAGE_LOW.Split(' ')[0]), ip_test_result.imageL.data);
                row.SetValue(row.GetOrdinal(NM_PER_PIXEL_H.Split(' ')[0]), ip_test_result.NMPerPixelH);
                row.SetValue(row.GetOrdinal(NM_PER_PIXEL_L.Split(' ')[0]), ip_test_result.NMPerPixelL);
                row.SetValue(row.GetOrdinal(SIZE_FEATURE_H.Split(' ')[0]), ip_test_result.sizeFeatureH);
                row.SetValue(row.GetOrdinal(SIZE_FEATURE_L.Split(' ')[0]), ip_test_result.sizeFeatureL);
                // The report size is always stored, so readers can check it before reading the
                // report and feature-map columns.
                row.SetValue(row.GetOrdinal(SIZE_IP_REPORT.Split(' ')[0]), ip_test_result.sizeReport);
                // The two feature maps and the report are set only when sizeReport is positive.
                // With a size of zero or less, those three columns are never assigned on this
                // record.
                if(ip_test_result.sizeReport > 0)                
                {
                    row.SetValue(row.GetOrdinal(FEATURE_L.Split(' ')[0]), ip_test_result.featuremaplow.data);
                    row.SetValue(row.GetOrdinal(FEATURE_H.Split(' ')[0]), ip_test_result.featuremaphigh.data);
                    row.SetValue(row.GetOrdinal(IP_REPORT.Split(' ')[0]), ip_test_result.report.data);
                }
                row.SetValue(row.GetOrdinal(CLADDING_DIAM.Split(' ')[0]), ip_test_result.claddingDiam);
                row.SetValue(row.GetOrdinal(CORE_DIAM.Split(' ')[0]), ip_test_result.coreDiam);
                row.SetValue(row.GetOrdinal(NUM_ZONE.Split(' ')[0]), ip_test_result.numZone);

                // Insert writes the filled record into the table; until this call nothing has been
                // stored.
                results.Insert(row);

                conn.Close();
                conn.Dispose();
                cmd.Dispose();

                return ErrorCodeDB.SUCCESSFUL;
            }
            catch (SqlCeException sqlEx)
            {
                System.Console.WriteLine(sqlEx.Message);
                return ErrorCodeDB.SQL_ERROR;
            }
        }

        /// <summary>
        /// Returns label, site, location, formatted timestamp, CM600 file type and overall result
        /// for the row whose id equals autotest_id.
        /// </summary>
        public CM600Structure.CM600TestResult getDetailCM600Result(string autotest_id)
        {
            CM600Structure.CM600TestResult res = new CM600Structure.CM600TestResult();

            // An incompatible database shows an error box and returns the freshly constructed
            // result without opening a connection or running any query.
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Export_File_Incompatible, Localization.GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return res;
            }

            // Holding _lock_db makes this read wait for, and block, any other code that takes the
            // same lock.
            lock (_lock_db)
            {
                SqlCeConnection conn = conn = new SqlCeConnection(connectionString);
                conn.Open();

                SqlCeCommand cmd = conn.CreateCommand();
                // Table and column names are formatted into the SQL text, while the id itself is
                // passed only as a parameter.
                cmd.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                // A null id is sent as an empty string, so the parameter always carries a non-null
                // value. An empty id then matches only rows whose id column is empty.
                cmd.Parameters.AddWithValue("@autotest_id", (object)autotest_id ?? string.Empty);
                SqlCeDataReader rdr = cmd.ExecuteReader();

                // With no matching row, the loop body never runs and res keeps its constructed
                // values. If several rows share the id, each pass overwrites the same fields, so
                // the last row read wins.
                while (rdr.Read())
                {
                    // These columns are read with GetString, so a NULL in any of them makes the
                    // read throw instead of yielding a value.
                    res.autotest_info_common.cablelabel = rdr.GetString(rdr.GetOrdinal(CABLE_LABEL.Split(' ')[0]));
                    res.autotest_info_common.sitename = rdr.GetString(rdr.GetOrdinal(SITE.Split(' ')[0]));
                    res.autotest_info_common.building = rdr.GetString(rdr.GetOrdinal(BUILDING.Split(' ')[0]));
                    res.autotest_info_common.floor = rdr.GetString(rdr.GetOrdinal(FLOOR.Split(' ')[0]));
                    res.autotest_info_common.room = rdr.GetString(rdr.GetOrdinal(ROOM.Split(' ')[0]));
                    res.autotest_info_common.rack = rdr.GetString(rdr.GetOrdinal(RACK.Split(' ')[0]));
                    res.autotest_info_common.panel = rdr.GetString(rdr.GetOrdinal(PATCH_PANEL.Split(' ')[0]));
                    // The stored DateTime is formatted with ts_dd_MM_yyyy and ts_hh_mm_ss_tt
                    // joined by a space, using cultureInfo. The text follows that format, not
                    // necessarily the format of the string originally parsed on insert.
                    res.autotest_info_common.testtimestamp = rdr.GetDateTime(rdr.GetOrdinal(TIME_STAMP.Split(' ')[0])).ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);

                    // The PLOTS_STREAM column is cast directly to byte[], and those raw bytes are
                    // what setBytesCM600FileTypeStr uses to set the file type.
                    byte[] file_data = (byte[])rdr.GetValue(rdr.GetOrdinal(PLOTS_STREAM.Split(' ')[0]));
                    res.CM600_file_type = CM600Structure.setBytesCM600FileTypeStr(file_data);
                    // The overall result is kept as text, such as the enum ToString written by the
                    // insert path, and is mapped back to a result type here.
                    res.overall_result = CommonStructure.getResultTypeFromString(rdr.GetString(rdr.GetOrdinal(OVERALL_RESULT.Split(' ')[0])));
                }

                // The connection is closed and disposed before the reader and command are
                // disposed.
                conn.Close();
                conn.Dispose();
                rdr.Dispose();
                cmd.Dispose();
            }

            return res;
        }

    }
}
