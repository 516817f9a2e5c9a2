/*
 * Reads, tags and deletes test-result rows in an SQL CE or SQLite results file. SQL CE work runs
 * under _lock_db, and the calls share the connectionString, dataBase_Type and dtDuplicateData
 * fields; check_Database_Type sets the first two, and the other methods read them. Duplicate
 * results are told apart by a "~~n" suffix on the autotest ID, with n also stored in the
 * duplicate-order column. UpdateDuplicateDataOrder gives that suffix to the caller's rows marked
 * 9999, and CheckDuplicateData lists the caller's rows whose ID already exists in the file. When
 * only one suffixed copy of a base ID is left, the single-ID removeTestResults strips its suffix
 * again.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;


using System.Xml.Serialization;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlServerCe;

using System.Windows.Forms;



using eXport.Localization;
using ZALRONEX.MPO;
using System.Data.SQLite;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        #region INTERFACE METHODS  .........................

        #region Get Results

        // 20100903 : eXport 3.0 - add new columns to views
        /// <summary>
        /// Generates new table containing only the columns displayed at main-table
        /// </summary>
        /// <param name="all_table"></param>
        /// <returns></returns>
        public DataTable CheckDuplicateData(DataTable all_table)
        {
            lock (_lock_db)
            {
                SqlCeConnection SqlCeCn = new SqlCeConnection(connectionString);
                SqlCeCn.Open();
                SqlCeCommand SqlCeCmd = SqlCeCn.CreateCommand();
                // WHERE 1=0 returns no rows, so the fill below only gives dtDuplicateData the
                // schema of these 19 columns. Each name constant is cut at its first space to get
                // the bare column name used in SQL and in row indexing.
                SqlCeCmd.CommandText = string.Format("SELECT {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15} ,{16},{17},{18} FROM {19} WHERE 1=0",
                                                                    AUTOTEST_ID.Split(' ')[0],
                                                                    TEST_TYPE.Split(' ')[0],
                                                                    DEVICE_TYPE.Split(' ')[0],
                                                                    CABLE_LABEL.Split(' ')[0],
                                                                    OVERALL_RESULT.Split(' ')[0],
                                                                    LIMIT.Split(' ')[0],
                                                                    OVERALL_LENGTH.Split(' ')[0],
                                                                    NEXT_MARGIN.Split(' ')[0],
                                                                    RL_MARGIN.Split(' ')[0],
                                                                    TIME_STAMP.Split(' ')[0],
                                                                    W1_WORST_MARGIN.Split(' ')[0],
                                                                    W2_WORST_MARGIN.Split(' ')[0],
                                                                    FIBER_TEST_PARAMS.Split(' ')[0],
                                                                    LOCAL_TESTER_SN.Split(' ')[0],
                                                                    REMOTE_TESTER_SN.Split(' ')[0],
                                                                    DUPLICATE_ORDER.Split(' ')[0],
                                                                    LOCAL_SOFTWARE_VER.Split(' ')[0], //new v3.3
                                                                    LOCAL_TESTER_CALDUE.Split(' ')[0],
                                                                    REMOTE_TESTER_CALDUE.Split(' ')[0],
                                                                    TEST_RESULT_TABLE);

                dtDuplicateData = new DataTable();
                SqlCeDataAdapter SqlCeAptr = new SqlCeDataAdapter(SqlCeCmd);
                SqlCeAptr.Fill(dtDuplicateData);
                SqlCeAptr.Dispose();


                // The whole result table is loaded once so each caller row can be matched in
                // memory instead of by one query per row.
                SqlCeCmd.CommandText = string.Format("SELECT * FROM {0}", TEST_RESULT_TABLE);
                DataTable all_Table_tmp = new DataTable();
                SqlCeAptr = new SqlCeDataAdapter(SqlCeCmd);
                SqlCeAptr.Fill(all_Table_tmp);


                DataRow new_row;
                dtDuplicateData.Rows.Clear();
                foreach (DataRow dr in all_table.Select())
                {
                    // Quotes are doubled so an ID containing ' still forms a valid
                    // DataTable.Select filter. A caller row whose ID matches k stored rows is
                    // added k times, and a row with no stored match is left out.
                    foreach (DataRow dr_tmp in all_Table_tmp.Select("autoTest_ID='" + dr["autoTest_ID"].ToString().Replace("'", "''") + "'"))
                    {
                        new_row = dtDuplicateData.NewRow();
                        // Values come from the caller's row dr, not from the stored row dr_tmp.
                        // Only these 15 columns are filled; duplicate order, software version and
                        // both calibration columns stay DBNull.
                        new_row[AUTOTEST_ID.Split(' ')[0]] = dr[AUTOTEST_ID.Split(' ')[0]];
                        new_row[TEST_TYPE.Split(' ')[0]] = dr[TEST_TYPE.Split(' ')[0]];
                        new_row[DEVICE_TYPE.Split(' ')[0]] = dr[DEVICE_TYPE.Split(' ')[0]];
                        new_row[CABLE_LABEL.Split(' ')[0]] = dr[CABLE_LABEL.Split(' ')[0]];
                        new_row[OVERALL_RESULT.Split(' ')[0]] = dr[OVERALL_RESULT.Split(' ')[0]];
                        new_row[LIMIT.Split(' ')[0]] = dr[LIMIT.Split(' ')[0]];
                        new_row[OVERALL_LENGTH.Split(' ')[0]] = dr[OVERALL_LENGTH.Split(' ')[0]];
                        new_row[NEXT_MARGIN.Split(' ')[0]] = dr[NEXT_MARGIN.Split(' ')[0]];
                        new_row[RL_MARGIN.Split(' ')[0]] = dr[RL_MARGIN.Split(' ')[0]];
                        new_row[TIME_STAMP.Split(' ')[0]] = dr[TIME_STAMP.Split(' ')[0]];
                        new_row[W1_WORST_MARGIN.Split(' ')[0]] = dr[W1_WORST_MARGIN.Split(' ')[0]];
                        new_row[W2_WORST_MARGIN.Split(' ')[0]] = dr[W2_WORST_MARGIN.Split(' ')[0]];
                        new_row[FIBER_TEST_PARAMS.Split(' ')[0]] = dr[FIBER_TEST_PARAMS.Split(' ')[0]];
                        new_row[LOCAL_TESTER_SN.Split(' ')[0]] = dr[LOCAL_TESTER_SN.Split(' ')[0]];
                        new_row[REMOTE_TESTER_SN.Split(' ')[0]] = dr[REMOTE_TESTER_SN.Split(' ')[0]];
                        dtDuplicateData.Rows.Add(new_row);

                    }
                }
                SqlCeCn.Close();
                SqlCeCn.Dispose();

                SqlCeAptr.Dispose();
                SqlCeCmd.Dispose();

            }

            // These run after the lock is released and change the shared dtDuplicateData field,
            // which is also the object returned.
            postProcessColumns(dtDuplicateData);
            reorderingColumns(dtDuplicateData);
            hideEssentialColumns(dtDuplicateData);


            return dtDuplicateData;
        }
        #endregion

        public DataTable UpdateDuplicateDataOrder(DataTable all_table)
        {

            lock (_lock_db)
            {
                SqlCeConnection SqlCeCn = new SqlCeConnection(connectionString);
                SqlCeCn.Open();
                SqlCeCommand SqlCeCmd = SqlCeCn.CreateCommand();
                SqlCeDataReader SqlCeReader = null;
                int nOrder = 0;
                Dictionary<string, int> assignedOrders = new Dictionary<string, int>();
                // Only rows whose duplicate-order column equals 9999 get a new order. The caller's
                // table is changed in place, and the same reference is returned.
                foreach (DataRow dr in all_table.Select("Duplicate_Order= '9999'"))
                {
                    nOrder = 0;
                    // For every stored ID that starts with this row's ID and contains ~~, the
                    // query takes up to ten characters from the marker and removes the ~~, leaving
                    // the sequence number. The largest of these becomes nOrder; for example,
                    // stored A~~1 and A~~2 give 2, and no match leaves 0.
                    SqlCeCmd.CommandText = string.Format("SELECT REPLACE(SUBSTRING({0}, CHARINDEX('~~',{0}),10), '~~','') as SeqNo FROM {1} WHERE {0} LIKE @AutotestPrefix AND CHARINDEX('~~',{0})>0",
                                                                        AUTOTEST_ID.Split(' ')[0], TEST_RESULT_TABLE);
                    SqlCeCmd.Parameters.Clear();
                    SqlCeCmd.Parameters.AddWithValue("@AutotestPrefix", dr[AUTOTEST_ID.Split(' ')[0]] + "%");
                    SqlCeReader = SqlCeCmd.ExecuteReader();
                    while (SqlCeReader.Read())
                    {
                        if (!Convert.IsDBNull(SqlCeReader.GetValue(SqlCeReader.GetOrdinal("SeqNo"))))
                        {
                            // Convert.ToInt16 throws if the sequence text is not a number within
                            // the Int16 range, and the exception leaves the method with the lock
                            // released.
                            nOrder = Math.Max(nOrder, Convert.ToInt16(SqlCeReader.GetString(SqlCeReader.GetOrdinal("SeqNo"))));
                        }
                    }
                    string baseId = dr[AUTOTEST_ID.Split(' ')[0]].ToString();
                    int lastAssigned;
                    // assignedOrders covers rows of the same batch that are not yet stored. A
                    // second pending row A still reads a maximum of 2 from the file, but
                    // lastAssigned 3 raises it to 3, so it gets A~~4 instead of repeating A~~3.
                    if (assignedOrders.TryGetValue(baseId, out lastAssigned) && lastAssigned > nOrder)
                    {
                        nOrder = lastAssigned;
                    }
                    nOrder = nOrder + 1;
                    assignedOrders[baseId] = nOrder;
                    // The ID gets the suffix, so A becomes A~~3, and the same number is written to
                    // the duplicate-order column.
                    dr[AUTOTEST_ID.Split(' ')[0]] = dr[AUTOTEST_ID.Split(' ')[0]] + "~~" + nOrder;
                    dr[DUPLICATE_ORDER.Split(' ')[0]] = nOrder;
                    // The reader is disposed on every pass, before the next ExecuteReader runs on
                    // the same command and connection.
                    SqlCeReader.Dispose();
                }
                SqlCeCn.Close();
                SqlCeCn.Dispose();

                SqlCeCmd.Dispose();
            }
            return all_table;
        }

        #region Remove

        public ErrorCodeDB removeTestResults(string autotest_id)
        {
            // An incompatible file shows a message and stops the method before anything is
            // deleted.
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                //MessageBox incompatible
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return ErrorCodeDB.VERSION_INCOMPATIBLE;
            }

            lock (_lock_db)
            {
                SqlCeConnection SqlCeCn = new SqlCeConnection(connectionString);
                SqlCeCn.Open();
                SqlCeCommand SqlCeCmd = SqlCeCn.CreateCommand();
                // The match is exact, so deleting A~~2 removes only that row and not A or A~~1.
                SqlCeCmd.CommandText = string.Format("DELETE FROM {0} WHERE {1}=@AutotestId", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                SqlCeCmd.Parameters.AddWithValue("@AutotestId", autotest_id);
                SqlCeCmd.ExecuteNonQuery();
                SqlCeCmd.Dispose();

                IsSave = false; //result is removed. requires a new save

                // refresh dup order
                SqlCeCmd = SqlCeCn.CreateCommand();

                string[] deliter = { "~~" };
                // The text before the first ~~ is the base ID; an ID without the marker is its own
                // base.
                string[] autotest_id_list = autotest_id.Split(deliter, StringSplitOptions.None);

                // Only when exactly one stored row still has a suffixed ID for this base is that
                // suffix cut off at the marker and its duplicate order set to null. For example,
                // deleting A~~1 while A~~2 remains turns A~~2 into A. With two or more suffixed
                // rows left, nothing changes.
                SqlCeCmd.CommandText = string.Format("UPDATE {0} SET {1}= SUBSTRING({1},0, charindex('~~',{1})), {2}=null WHERE {1} LIKE @DupPrefix " +
                                                                    "AND 1 IN (SELECT COUNT(*) AS CNT FROM {0} WHERE {1} LIKE @DupPrefixCount)",
                                                                    TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0], DUPLICATE_ORDER.Split(' ')[0]);
                // The prefix appears twice in the statement, so each placeholder gets its own
                // parameter with the same value.
                SqlCeCmd.Parameters.AddWithValue("@DupPrefix", autotest_id_list[0] + "~~%");
                SqlCeCmd.Parameters.AddWithValue("@DupPrefixCount", autotest_id_list[0] + "~~%");
                SqlCeCmd.ExecuteNonQuery();

                SqlCeCn.Close();
                SqlCeCn.Dispose();

                SqlCeCmd.Dispose();
            }
            return ErrorCodeDB.SUCCESSFUL;
        }

        /// <summary>
        /// Deletes each ID in array order by exact match, without the suffix clean-up of the
        /// single-ID overload. An empty array deletes nothing but still marks the data as unsaved.
        /// </summary>
        public ErrorCodeDB removeTestResults(string[] autotest_ids, SqlCeTransaction transaction = null)
        {
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                //messaging incompatible files
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return ErrorCodeDB.VERSION_INCOMPATIBLE;
            }

            lock (_lock_db)
            {
                // Within the caller's transaction the deletes run on its connection, which stays
                // open for the caller.
                SqlCeConnection SqlCeCn = transaction != null ? (SqlCeConnection)transaction.Connection : new SqlCeConnection(connectionString);
                // A connection that belongs to a transaction is already open and is neither opened
                // nor closed here.
                if (transaction == null)
                    SqlCeCn.Open();
                SqlCeCommand SqlCeCmd = SqlCeCn.CreateCommand();
                // A null transaction leaves the command outside any transaction; otherwise commit
                // or rollback stays with the caller.
                SqlCeCmd.Transaction = transaction;
                for (int i = 0; i < autotest_ids.Length; i++)
                {
                    SqlCeCmd.CommandText = string.Format("DELETE FROM {0} WHERE {1}=@AutotestId", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                    // Clearing parameters on each pass keeps exactly one @AutotestId bound,
                    // holding the current ID.
                    SqlCeCmd.Parameters.Clear();
                    SqlCeCmd.Parameters.AddWithValue("@AutotestId", autotest_ids[i]);
                    SqlCeCmd.ExecuteNonQuery();
                }
                IsSave = false; //result is removed. requires a new save

                if (transaction == null)
                {
                    SqlCeCn.Close();
                    SqlCeCn.Dispose();
                }

                SqlCeCmd.Dispose();
            }
            return ErrorCodeDB.SUCCESSFUL;
        }



        #endregion



        #endregion .........................................

        #region Database View Params ........
        public DataTable getAllResults()
        {
            DataTable dt = new DataTable();

            // ToUpper makes the type comparison case-insensitive. A type matching neither branch,
            // such as the empty string left when detection fails, returns an empty table.
            if (dataBase_Type.ToUpper() == "SQLITE")
            {
                // This branch reuses the SQLiteCn, SQLiteCmd and SQLiteAptr fields and runs
                // outside _lock_db. The LimitName column is returned an extra time, placed first,
                // under the LIMIT column name.
                SQLiteCn = new SQLiteConnection("data source=" + filepath);
                SQLiteCn.Open();
                SQLiteCmd = new SQLiteCommand(SQLiteCn);
                SQLiteCmd.CommandText = string.Format("SELECT [LimitName] as [" + LIMIT.Split(' ')[0] + "], * FROM {0}", TEST_RESULT_TABLE);
                SQLiteAptr = new SQLiteDataAdapter(SQLiteCmd);
                SQLiteAptr.Fill(dt);
                SQLiteCn.Close();
                SQLiteCn.Dispose();
                SQLiteCmd.Dispose();
                SQLiteAptr.Dispose();
            }
            else if (dataBase_Type.ToUpper() == "SQLCE")
            {
                // We use try/catch to avoid bad saved path existing at the registry causing abnormal termination
                try
                {
                    // The SQL CE read takes the same lock as the other SQL CE methods, so it
                    // cannot run while they read or delete.
                    lock (_lock_db)
                    {
                        SqlCeConnection SqlCeCn = new SqlCeConnection(connectionString);
                        SqlCeCn.Open();
                        SqlCeCommand SqlCeCmd = SqlCeCn.CreateCommand();
                        SqlCeCmd.CommandText = string.Format("SELECT * FROM {0}", TEST_RESULT_TABLE);
                        SqlCeDataAdapter SqlCeAdapter = new SqlCeDataAdapter(SqlCeCmd);
                        SqlCeAdapter.Fill(dt);

                        SqlCeCn.Close();
                        SqlCeCn.Dispose();

                        SqlCeAdapter.Dispose();
                        SqlCeCmd.Dispose();

                    }
                }
                catch (Exception e)
                {
                    // On failure the exception text is shown, and whatever dt holds is still
                    // returned.
                    MessageBox.Show(e.ToString());
                }
            }

            return dt;
        }




        #endregion Results

        #region Other method.............................

        ///<summary>
        ///tries opening the database to determine if it is SQL CE or SQLite
        ///</summary>
        ///<param name="file_path">path to the database</param>
        private void check_Database_Type(string file_path)
        {
            // The type is reset first, so it stays empty if neither provider can open the file.
            dataBase_Type = string.Empty;
            try
            {
                // The connection string is built from file_path with 4091 as the maximum database
                // size, and it stays set even when the SQL CE open below fails.
                connectionString = string.Format("Data Source='{0}';Max Database Size={1}; Max Buffer Size = 4096; Temp File Max Size = 512; flush interval = 1; AutoShrink Threshold = 100; Persist Security Info=False;"
                                                                                , file_path, 4091);
                SqlCeConnection SqlCeCn = new SqlCeConnection(connectionString);
                SqlCeCn.Open();
                // The type is set only after Open succeeds, so any file that SQL CE cannot open
                // falls through to the SQLite attempt.
                dataBase_Type = "SQLCE";
                SqlCeCn.Close();
                SqlCeCn.Dispose();
            }
            catch (Exception)
            {
                //try SqlLite
                try
                {
                    // This attempt opens the path in the filepath field, not the file_path
                    // argument. It marks the file as SQLite only if a Version table can be read,
                    // and any failure here is ignored.
                    SQLiteCn = new SQLiteConnection("data source=" + filepath);
                    SQLiteCn.Open();
                    SQLiteCmd = new SQLiteCommand(SQLiteCn);
                    SQLiteCmd.CommandText = string.Format("SELECT * FROM Version");
                    SQLiteAptr = new SQLiteDataAdapter(SQLiteCmd);
                    DataTable dt = new DataTable();
                    SQLiteAptr.Fill(dt);
                    dataBase_Type = "SQLITE";
                    dt.Dispose();
                    SQLiteAptr.Dispose();
                    SQLiteCmd.Dispose();
                    SQLiteCn.Close();
                    SQLiteCn.Dispose();
                }
                catch (Exception)
                { }
            }
        }
        #endregion
    }
}
