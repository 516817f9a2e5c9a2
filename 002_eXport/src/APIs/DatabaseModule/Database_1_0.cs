/*
 * Manages a SQL Server Compact project database file. It can open an existing file, build a new
 * one with a Version table and a wide test-result table, and read the location fields of one test
 * by its id. The constructor checks the database type. For SQLCE it builds the connection string,
 * upgrades the file format and checks version compatibility, running a 13-to-14 upgrade on the
 * main form's thread when needed, and then keeps a read handle on the file until closeDatabase or
 * the finalizer releases it. createProjectDatabase is static and needs no instance.
 * getHierarchyFromTestResult uses the instance connection string and serializes its reads through
 * _lock_db.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using ZALRONEX.Device;
using ZALRONEX.MPO;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// Lock object held by getHierarchyFromTestResult around its whole open, seek, read and
        /// close sequence, so reads made through one instance never overlap.
        /// </summary>
        private object _lock_db = new object();
        public bool IsSave = true;
        private eXport.Structure.CommonStructure.Hierarchy hierarchy = default(eXport.Structure.CommonStructure.Hierarchy);
        private float[] worstValues = new float[4];
        private eXport.Structure.FiberStructure.FiberTier1TestResult fiber_test_result = default(eXport.Structure.FiberStructure.FiberTier1TestResult);

        #region Open / close database
        /// <summary>
        /// Work happens only for the SQLCE type. dataBase_Type is compared in upper case, so
        /// "SQLCE" matches in any letter case; any other value leaves the constructor after
        /// filepath is stored.
        /// </summary>
        public Database_1_0(string file_path)
        {
            filepath = file_path;
            check_Database_Type(file_path);
            // The SQLite branch returns before this constructor builds connectionString or opens
            // db_access.
            if (dataBase_Type.ToUpper() == "SQLITE")
            {
                return;
            }
            if (dataBase_Type.ToUpper() == "SQLCE")
            {
                // The path is wrapped in single quotes so that spaces in it don't break the
                // key/value parsing. The settings match createProjectDatabase, plus a temp-file
                // cap and an auto-shrink threshold.
                connectionString = string.Format("Data Source='{0}';Max Database Size={1}; Max Buffer Size = 4096; Temp File Max Size = 512; flush interval = 1; AutoShrink Threshold = 100; Persist Security Info=False;", file_path, 4091);
                // Runs before the compatibility check, so the check sees the file after any engine
                // format upgrade; upgradeDB discards its own errors.
                upgradeDB();
                // The upgrade prompt runs only when the file is incompatible and dberror does not
                // hold the localized unspecified-error text. With that text, both the prompt and
                // the file handle below are skipped.
                if (!checkDatabaseVersionCompatibility().Compatible && dberror != eXport.Localization.GlobalStrings.TextUnspecifiedError)
                {
                    // NoshowOk is 1 only while the delegate runs. Control.Invoke blocks until the
                    // delegate returns, so the flag covers the whole dialog and upgradeDB13to14
                    // before it is reset to 0.
                    NoshowOk = 1;
                    // The delegate runs on the thread that owns the form found under the name
                    // "eXport" in Application.OpenForms.
                    System.Windows.Forms.Form mainForm = System.Windows.Forms.Application.OpenForms["eXport"];
                    mainForm.Invoke(new EventHandler((object sender, EventArgs e) =>
                    {
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Database_Upgrade, eXport.Localization.GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information, 3000);
                        upgradeDB13to14(file_path);
                    }));
                    NoshowOk = 0;
                }
                if (dberror != eXport.Localization.GlobalStrings.TextUnspecifiedError)
                {
                    // Read-only handle opened with FileShare.ReadWrite, so SQL CE connections can
                    // still read and write the file while it stays open. closeDatabase releases
                    // it.
                    db_access = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
            }
        }

        /// <summary>
        /// Calls shrinkDB first, then closes and disposes the file handle if the constructor opened
        /// one. db_access is not reset to null.
        /// </summary>
        public void closeDatabase()
        {
            shrinkDB();
            if (db_access != null)
            {
                db_access.Close();
                db_access.Dispose();
            }
        }

        public void shrinkDB()
        {
        }

        /// <summary>
        /// SqlCeEngine.Upgrade converts a file from an older SQL CE format in place. Every
        /// exception it throws is discarded, so construction goes on whether or not it worked.
        /// </summary>
        public void upgradeDB()
        {
            try
            {
                SqlCeEngine engine = new SqlCeEngine(connectionString);
                engine.Upgrade();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The finalizer runs on the finalizer thread and closes only when a file still exists at
        /// filepath.
        /// </summary>
        ~Database_1_0()
        {
            if (File.Exists(filepath))
            {
                closeDatabase();
            }
        }
        #endregion

        #region Function to repair database if needed
        /// <summary>
        /// Verifies the database file and tries to repair it when it is corrupted.
        /// </summary>
        private void RepairDatabaseFile()
        {
            SqlCeEngine engine = new SqlCeEngine("Data Source= D:\\prx\\Sample (2).sdf");
            // Verify checks the file's page checksums; repair is attempted only when it reports a
            // failure.
            if (!engine.Verify())
            {
                Console.WriteLine("Database is corrupted.");               
                try
                {
                    // DeleteCorruptedRows drops rows that cannot be recovered instead of failing
                    // the whole repair. A failure is only written to the console.
                    engine.Repair(null, RepairOption.DeleteCorruptedRows);
                    
                }
                catch (SqlCeException ex)
                {
                    Console.WriteLine(ex.Message);                   
                }
            }
        }

        #endregion

        #region Create project database
        /// <summary>
        /// Builds a new database and returns a status code instead of throwing for the cases it
        /// handles. The schema is the Version table with one row, then the test-result table, then
        /// a unique index on the autotest id.
        /// </summary>
        public static ErrorCodeDB createProjectDatabase(string file_path, bool overwrite)
        {
            // The return value is discarded, but GetFullPath still throws on a malformed path,
            // before any directory or file is touched.
            Path.GetFullPath(file_path);
            // A bare file name has an empty directory part, so nothing is created and the file
            // lands in the current directory.
            if (!String.IsNullOrEmpty(Path.GetDirectoryName(file_path)) && !Directory.Exists(Path.GetDirectoryName(file_path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file_path));
            }
            // With overwrite set, an existing file is deleted and a failed delete returns
            // FILE_ACCESS_DENIED. Without it, an existing file returns FILE_EXISTED before
            // anything is created.
            if (overwrite)
            {
                if (File.Exists(file_path))
                {
                    try
                    {
                        File.Delete(file_path);
                    }
                    catch
                    {
                        return ErrorCodeDB.FILE_ACCESS_DENIED;
                    }
                }
            }
            else if (File.Exists(file_path))
            {
                return ErrorCodeDB.FILE_EXISTED;
            }

            SqlCeEngine engine = new SqlCeEngine(string.Format("Data Source='{0}';Max Database Size={1}; Max Buffer Size = 4096; flush interval = 1; Persist Security Info=False;", file_path, 4091));
            engine.CreateDatabase();
            // LocalConnectionString reuses the engine's settings for the connection to the file
            // just created.
            SqlCeConnection connection = new SqlCeConnection(engine.LocalConnectionString);
            connection.Open();
            SqlCeCommand command = connection.CreateCommand();
            try
            {

            // On a freshly created file the count should be 0. Any other count returns SQL_ERROR,
            // and the finally block below still closes the connection.
            command.CommandText = "SELECT count(*) FROM INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'Version'";
            int count = (int)command.ExecuteScalar();
            if (count == 0)
            {
                // MAJOR, MINOR, BETA and CONVERTED hold whole column definitions. Later steps take
                // the name as the text before the first space: a definition "Name type" gives
                // "Name".
                command.CommandText = string.Format("create table Version ({0}, {1}, {2}, {3})", MAJOR, MINOR, BETA, CONVERTED);
                command.ExecuteNonQuery();
            }
            else
            {
                return ErrorCodeDB.SQL_ERROR;
            }

            string majorName = MAJOR.Split(' ')[0];
            string minorName = MINOR.Split(' ')[0];
            string betaName = BETA.Split(' ')[0];
            string convertedName = CONVERTED.Split(' ')[0];
            // Each parameter is named after its column, for example "@Name" for column Name, so
            // the names in VALUES match the AddWithValue calls below.
            command.CommandText = string.Format("INSERT INTO Version ({0}, {1}, {2}, {3}) VALUES (@{0}, @{1}, @{2}, @{3})", majorName, minorName, betaName, convertedName);
            // Seeds the single Version row with the values 2, 2, 0 and 0, each passed as a byte.
            command.Parameters.AddWithValue(string.Format("@{0}", majorName), (byte)2);
            command.Parameters.AddWithValue(string.Format("@{0}", minorName), (byte)2);
            command.Parameters.AddWithValue(string.Format("@{0}", betaName), (byte)0);
            command.Parameters.AddWithValue(string.Format("@{0}", convertedName), (byte)0);
            // count now holds the number of rows inserted; 0 means the Version row was not
            // written.
            count = command.ExecuteNonQuery();
            if (count == 0)
            {
                return ErrorCodeDB.SQL_ERROR;
            }

            command.CommandText = string.Format("SELECT count(*) FROM INFORMATION_SCHEMA.TABLES where TABLE_NAME = '{0}'", TEST_RESULT_TABLE);
            count = (int)command.ExecuteScalar();
            if (count == 0)
            {
                // Each entry is a full column definition, and their order here becomes the column
                // order of the table. Joined with commas, they form the body of the CREATE TABLE
                // statement.
                string[] columns = new string[]
                {
                    AUTOTEST_ID, TEST_TYPE, DEVICE_TYPE, CABLE_LABEL, OVERALL_RESULT, SITE, SITE_ADDRESS, SITE_CONTACT, SITE_NOTES, TIME_STAMP,
                    OPERATOR, LIMIT, STANDARD, LIMITFILE_VERSION, LIMIT_DESCRIPTION, LICENSE, DOCUMENT_NAME, MEASUREMENT, DELETED, RECERTIFIED,
                    LOCAL_TESTER_TYPE, LOCAL_TESTER_SN, LOCAL_TESTER_CALDUE, REMOTE_TESTER_TYPE, REMOTE_TESTER_SN, REMOTE_TESTER_CALDUE,
                    LOCAL_SOFTWARE_VER, LOCAL_PROBE_NAME, LOCAL_PROBE_SN, LOCAL_PROBE_COUNT, REMOTE_PROBE_NAME, REMOTE_PROBE_SN, REMOTE_PROBE_COUNT,
                    BUILDING, FLOOR, ROOM, RACK, PATCH_PANEL, BUNDLE, PATHWAY, POSITION,
                    CABLE_NAME, CABLE_MANUFACTURER, CABLE_TYPE, CABLE_PERFORM_GRADE, CONNECTOR_NAME, CONNECTOR_MANUFACTURER, CONNECTOR_SHIELD,
                    CONNECTOR_PERFORM_GRADE, CABLE_PAIRING, CABLE_PAIRS, CABLE_NVP, CABLE_IMPEDANCE, COPPER_TEST_PARAMS, CROSSOVER_OPTIONS,
                    COPPER_TEST_OPTIONS, IL_RESULT, IL_MARGIN, RL_RESULT, RL_MARGIN, NEXT_RESULT, NEXT_MARGIN, ACRF_RESULT, ACRF_MARGIN,
                    ACRN_RESULT, ACRN_MARGIN, PSNEXT_RESULT, PSNEXT_MARGIN, PSACRF_RESULT, PSACRF_MARGIN, PSACRN_RESULT, PSACRN_MARGIN,
                    WMAP_P1, WMAP_P2, WMAP_P3, WMAP_P4, WMAP_P5, WMAP_P6, WMAP_P7, WMAP_P8, WMAP_SHIELD,
                    WMAP_P1R, WMAP_P2R, WMAP_P3R, WMAP_P4R, WMAP_P5R, WMAP_P6R, WMAP_P7R, WMAP_P8R, WMAP_SHIELDR, WMAP_RESULT,
                    RESULT_SHIELDMEAS_LOCAL, RESULT_SHIELDMEAS_REMOTE, RESULT_SHIELDMEAS_OVERALL, SHIELDMEAS_LOCAL, SHIELDMEAS_REMOTE,
                    LENGTH_PAIR_12, LENGTH_PAIR_36, LENGTH_PAIR_45, LENGTH_PAIR_78, OVERALL_LENGTH,
                    LENGTH_PAIR_RESULT_12, LENGTH_PAIR_RESULT_36, LENGTH_PAIR_RESULT_45, LENGTH_PAIR_RESULT_78, OVERALL_LENGTH_RESULT,
                    DC_RES_PAIR_12, DC_RES_PAIR_36, DC_RES_PAIR_45, DC_RES_PAIR_78, DC_RES_DELTA,
                    DC_RES_PAIR_RESULT_12, DC_RES_PAIR_RESULT_36, DC_RES_PAIR_RESULT_45, DC_RES_PAIR_RESULT_78, DC_RES_DELTA_RESULT,
                    OVERALL_DC_RESISTANCE_RESULT, OVERALL_DCRU_INP_RESULT, OVERALL_DCRU_P2P_RESULT,
                    DCRU_P2P_PER_PAIR_RESULT_1236, DCRU_P2P_PER_PAIR_RESULT_1245, DCRU_P2P_PER_PAIR_RESULT_1278, DCRU_P2P_PER_PAIR_RESULT_3645,
                    DCRU_P2P_PER_PAIR_RESULT_3678, DCRU_P2P_PER_PAIR_RESULT_4578, DCRU_P2P_PER_PAIR_RESULT_OVERALL,
                    DCRU_P2P_VAL_PAIR_RESULT_1236, DCRU_P2P_VAL_PAIR_RESULT_1245, DCRU_P2P_VAL_PAIR_RESULT_1278, DCRU_P2P_VAL_PAIR_RESULT_3645,
                    DCRU_P2P_VAL_PAIR_RESULT_3678, DCRU_P2P_VAL_PAIR_RESULT_4578, DCRU_P2P_VAL_PAIR_RESULT_OVERALL,
                    DCRU_P2P_PER_PAIR_1236, DCRU_P2P_PER_PAIR_1245, DCRU_P2P_PER_PAIR_1278, DCRU_P2P_PER_PAIR_3645, DCRU_P2P_PER_PAIR_3678, DCRU_P2P_PER_PAIR_4578,
                    DCRU_P2P_VAL_PAIR_1236, DCRU_P2P_VAL_PAIR_1245, DCRU_P2P_VAL_PAIR_1278, DCRU_P2P_VAL_PAIR_3645, DCRU_P2P_VAL_PAIR_3678, DCRU_P2P_VAL_PAIR_4578,
                    DCRU_INP_PER_PAIR_RESULT_12, DCRU_INP_PER_PAIR_RESULT_36, DCRU_INP_PER_PAIR_RESULT_45, DCRU_INP_PER_PAIR_RESULT_78, DCRU_INP_PER_PAIR_RESULT_OVERALL,
                    DCRU_INP_VAL_PAIR_RESULT_12, DCRU_INP_VAL_PAIR_RESULT_36, DCRU_INP_VAL_PAIR_RESULT_45, DCRU_INP_VAL_PAIR_RESULT_78, DCRU_INP_VAL_PAIR_RESULT_OVERALL,
                    DCRU_INP_PER_PAIR_12, DCRU_INP_PER_PAIR_36, DCRU_INP_PER_PAIR_45, DCRU_INP_PER_PAIR_78,
                    DCRU_INP_VAL_PAIR_12, DCRU_INP_VAL_PAIR_36, DCRU_INP_VAL_PAIR_45, DCRU_INP_VAL_PAIR_78,
                    RTDELAY_PAIR_12, RTDELAY_PAIR_36, RTDELAY_PAIR_45, RTDELAY_PAIR_78, RTDELAY_SKEW,
                    RTDELAY_PAIR_RESULT_12, RTDELAY_PAIR_RESULT_36, RTDELAY_PAIR_RESULT_45, RTDELAY_PAIR_RESULT_78, RTDELAY_SKEW_RESULT, RTDELAY_RESULT,
                    TOTAL_FREQ_POINTS, TOTAL_FREQ_POINTS_DISPLAY, MAX_LIMIT_FREQ, PLOTS_STREAM,
                    IL_W_PLOT_DEVICE, IL_W_PLOT_PAIR_ID, IL_F_W_MARGIN, IL_N_W_MARGIN_FREQ, IL_LOC_F_W_MARGIN_PER_PLOT, IL_LOC_F_W_MARGIN_FREQ_PER_PLOT, IL_REM_F_W_MARGIN_PER_PLOT, IL_REM_F_W_MARGIN_FREQ_PER_PLOT,
                    RL_W_PLOT_DEVICE, RL_W_PLOT_PAIR_ID, RL_F_W_MARGIN, RL_N_W_MARGIN_FREQ, RL_LOC_F_W_MARGIN_PER_PLOT, RL_LOC_F_W_MARGIN_FREQ_PER_PLOT, RL_REM_F_W_MARGIN_PER_PLOT, RL_REM_F_W_MARGIN_FREQ_PER_PLOT,
                    NEXT_W_PLOT_DEVICE, NEXT_W_PLOT_PAIR_ID, NEXT_F_W_MARGIN, NEXT_N_W_MARGIN_FREQ, NEXT_LOC_F_W_MARGIN_PER_PLOT, NEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT, NEXT_REM_F_W_MARGIN_PER_PLOT, NEXT_REM_F_W_MARGIN_FREQ_PER_PLOT,
                    PSNEXT_W_PLOT_DEVICE, PSNEXT_W_PLOT_PAIR_ID, PSNEXT_F_W_MARGIN, PSNEXT_N_W_MARGIN_FREQ, PSNEXT_LOC_F_W_MARGIN_PER_PLOT, PSNEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT, PSNEXT_REM_F_W_MARGIN_PER_PLOT, PSNEXT_REM_F_W_MARGIN_FREQ_PER_PLOT,
                    ACRF_W_PLOT_DEVICE, ACRF_W_PLOT_PAIR_ID, ACRF_F_W_MARGIN, ACRF_N_W_MARGIN_FREQ, ACRF_LOC_F_W_MARGIN_PER_PLOT, ACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT, ACRF_REM_F_W_MARGIN_PER_PLOT, ACRF_REM_F_W_MARGIN_FREQ_PER_PLOT,
                    PSACRF_W_PLOT_DEVICE, PSACRF_W_PLOT_PAIR_ID, PSACRF_F_W_MARGIN, PSACRF_N_W_MARGIN_FREQ, PSACRF_LOC_F_W_MARGIN_PER_PLOT, PSACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT, PSACRF_REM_F_W_MARGIN_PER_PLOT, PSACRF_REM_F_W_MARGIN_FREQ_PER_PLOT,
                    ACRN_W_PLOT_DEVICE, ACRN_W_PLOT_PAIR_ID, ACRN_F_W_MARGIN, ACRN_N_W_MARGIN_FREQ, ACRN_LOC_F_W_MARGIN_PER_PLOT, ACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT, ACRN_REM_F_W_MARGIN_PER_PLOT, ACRN_REM_F_W_MARGIN_FREQ_PER_PLOT,
                    PSACRN_W_PLOT_DEVICE, PSACRN_W_PLOT_PAIR_ID, PSACRN_F_W_MARGIN, PSACRN_N_W_MARGIN_FREQ, PSACRN_LOC_F_W_MARGIN_PER_PLOT, PSACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT, PSACRN_REM_F_W_MARGIN_PER_PLOT, PSACRN_REM_F_W_MARGIN_FREQ_PER_PLOT,
                    LIMIT_GRADE, LIMIT_INTERFACE, LIMIT_DELAY, LIMIT_DELAY_SKEW, LIMIT_LENGTH, LIMIT_RES_UBAL, LIMIT_DCRU_INP_VAL, LIMIT_DCRU_INP_PER, LIMIT_DCRU_P2P_VAL, LIMIT_DCRU_P2P_PER,
                    FOUR_WORST_MEAS_RESULTS_1, FOUR_WORST_MEAS_RESULTS_2, FOUR_WORST_MEAS_RESULTS_3, FOUR_WORST_MEAS_RESULTS_4,
                    RESISTANCE_VALUE_OVERALL, DCRU_INP_VALUE_OVERALL, DCRU_P2P_VALUE_OVERALL, DCRU_INP_PER_OVERALL, DCRU_P2P_PER_OVERALL,
                    I_NEXT_LOCATOR_PT_NUMBER, I_NEXT_LOCATOR_PEAK, I_RL_LOCATOR_PT_NUMBER, I_RL_LOCATOR_PEAK, PROP_DELAY, FIBER_LENGTH,
                    F1_W1_L2R_DATA, F1_W1_L2R_MARGIN, F1_W1_L2R_RESULT, F1_W1_R2L_DATA, F1_W1_R2L_MARGIN, F1_W1_R2L_RESULT,
                    F1_W2_L2R_DATA, F1_W2_L2R_MARGIN, F1_W2_L2R_RESULT, F1_W2_R2L_DATA, F1_W2_R2L_MARGIN, F1_W2_R2L_RESULT,
                    F2_W1_L2R_DATA, F2_W1_L2R_MARGIN, F2_W1_L2R_RESULT, F2_W1_R2L_DATA, F2_W1_R2L_MARGIN, F2_W1_R2L_RESULT,
                    F2_W2_L2R_DATA, F2_W2_L2R_MARGIN, F2_W2_L2R_RESULT, F2_W2_R2L_DATA, F2_W2_R2L_MARGIN, F2_W2_R2L_RESULT,
                    CONNECTORS, SPLICES, CONNECTOR_LOSS, SPLICE_LOSS, LENGTH_LIMIT, SET_REF_DATE, CALIBRATION_METHOD, TEST_METHOD, RX_CONFIG,
                    WAVELENGTH_1, WAVELENGTH_2, REFRACTIVE_INDEX, LOSS_LIMIT_SM1, LOSS_LIMIT_SM2, LOSS_LIMIT_MM1, LOSS_LIMIT_MM2,
                    W1_WORST_MARGIN, W2_WORST_MARGIN, FIBER_LENGTH_RESULT, ABS_POWER, REL_POWER, NL_ACTIVE, NETWORK_LIMIT_RESULTS, FIBER_TEST_PARAMS,
                    MPO_LOSS_LIMIT, MPO_CHANNEL_SELECTOR, MPO_WAVELENGTH, MPO_POWER, MPO_LOSS, MPO_MARGIN, MPO_IND_RESULT, MPO_OVERALL_RESULT,
                    MPO_CONNECTION_MAP, MPO_CONNECTION_MAP_RESULT, MPO_CONNECTION_MAP_ERROR, MPO_CONNECTION_MAP_POLARITY,
                    MPO_REFERENCE_MAP, MPO_REFERENCE_METHOD, MPO_REFERENCE_SCHEME,
                    MPO_LOSS_LIMIT_W2, MPO_WAVELENGTH_W2, MPO_POWER_W2, MPO_LOSS_W2, MPO_MARGIN_W2, MPO_IND_RESULT_W2,
                    MPO_NO_OF_CONNECTIONS, MPO_LOSS_PER_CONNECTIONS, MPO_NO_OF_SPLICES, MPO_LOSS_PER_SPLICES, MPOLC_NO_OF_CASSETTES, MPOLC_LOSS_PER_CASSETTES,
                    CONNECTOR_GRADE, LENGTH_RESULT, FIBER_LOSS_W1, FIBER_LOSS_W2, EXPECTED_POLARITY,
                    CENTER_XH, CENTER_YH, WIDTH_H, HEIGHT_H, IMAGE_HIGH, CENTER_XL, CENTER_YL, WIDTH_L, HEIGHT_L, IMAGE_LOW,
                    NM_PER_PIXEL_H, NM_PER_PIXEL_L, SIZE_FEATURE_H, SIZE_FEATURE_L, FEATURE_L, FEATURE_H, SIZE_IP_REPORT, IP_REPORT,
                    CLADDING_DIAM, CORE_DIAM, NUM_ZONE, ZONE_DETAIL, DUPLICATE_ORDER, FIP
                };
                command.CommandText = string.Format(" create table {0} ( {1} ) ", TEST_RESULT_TABLE, string.Join(",", columns));
                command.ExecuteNonQuery();
            }
            else
            {
                return ErrorCodeDB.SQL_ERROR;
            }

            // The index name and table name are each the text before the first space in their
            // constants. The unique index makes a second row with the same autotest id fail on
            // insert. It is also the index the TableDirect seek in getHierarchyFromTestResult
            // uses.
            command.CommandText = string.Format("CREATE UNIQUE INDEX {0} ON {1} ({2});", AUTOTEST_IDX.Split(' ')[0], TEST_RESULT_TABLE.Split(' ')[0], AUTOTEST_ID.Split(' ')[0]);
            // A DDL statement reports zero affected rows, so a failure here is reported by the
            // exception it throws.
            command.ExecuteNonQuery();
            }
            finally
            {
                // Also runs on the early SQL_ERROR returns inside the try, so command and
                // connection are released on those paths too.
                command.Dispose();
                connection.Close();
            }

            // Calling Close on a connection the finally block already closed has no effect;
            // Dispose then frees it.
            connection.Close();
            connection.Dispose();
            try
            {
                // Compacts the new file. A failure here is ignored, because the outcome is judged
                // by the Verify call below.
                engine.Shrink();
            }
            catch (Exception)
            {
            }
            // Success is reported only when the enhanced integrity check passes. If it fails,
            // SQL_ERROR is returned and the file stays on disk.
            if (engine.Verify(VerifyOption.Enhanced))
            {
                try
                {
                    // Deletes a .log file next to the database with the same base name, for
                    // example "C:\data\proj.sdf" gives "C:\data\proj.log". A missing or locked
                    // file is ignored.
                    File.Delete(Path.Combine(Path.GetDirectoryName(file_path), Path.GetFileNameWithoutExtension(file_path)) + ".log");
                }
                catch (Exception)
                {
                }
                return ErrorCodeDB.SUCCESSFUL;
            }
            return ErrorCodeDB.SQL_ERROR;
        }
        #endregion

        #region Read hierarchy
        /// <summary>
        /// Looks up one test row by autotest id and copies its six location fields into the result.
        /// An incompatible file shows an error box and returns the default value.
        /// </summary>
        public eXport.Structure.CommonStructure.Hierarchy getHierarchyFromTestResult(string autotest_id)
        {
            eXport.Structure.CommonStructure.Hierarchy result = default(eXport.Structure.CommonStructure.Hierarchy);
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Export_File_Incompatible, eXport.Localization.GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return result;
            }
            // Everything from opening the connection to returning runs under _lock_db.
            lock (_lock_db)
            {
                SqlCeConnection connection = new SqlCeConnection(connectionString);
                connection.Open();
                SqlCeCommand command = connection.CreateCommand();
                command.CommandText = TEST_RESULT_TABLE;
                // TableDirect with IndexName opens the table through that index, which the Seek
                // call needs.
                command.CommandType = CommandType.TableDirect;
                command.IndexName = AUTOTEST_IDX;
                SqlCeResultSet resultSet = command.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable);
                // FirstEqual finds the first row whose index key equals autotest_id. When there is
                // none, the fields of result keep their default values.
                if (resultSet.Seek(DbSeekOptions.FirstEqual, new object[] { autotest_id }))
                {
                    // Seek only positions the cursor; Read loads that row so the Get calls can
                    // read it.
                    resultSet.Read();
                    // Each column is found by name, taken as the text before the first space in
                    // its definition. A NULL in any of these six columns makes GetString throw.
                    result.site = resultSet.GetString(resultSet.GetOrdinal(SITE.Split(' ')[0]));
                    result.building = resultSet.GetString(resultSet.GetOrdinal(BUILDING.Split(' ')[0]));
                    result.floor = resultSet.GetString(resultSet.GetOrdinal(FLOOR.Split(' ')[0]));
                    result.room = resultSet.GetString(resultSet.GetOrdinal(ROOM.Split(' ')[0]));
                    result.rack = resultSet.GetString(resultSet.GetOrdinal(RACK.Split(' ')[0]));
                    result.panel = resultSet.GetString(resultSet.GetOrdinal(PATCH_PANEL.Split(' ')[0]));
                }
                connection.Close();
                connection.Dispose();
                resultSet.Dispose();
                command.Dispose();
                return result;
            }
        }
        #endregion
    }

    
}
