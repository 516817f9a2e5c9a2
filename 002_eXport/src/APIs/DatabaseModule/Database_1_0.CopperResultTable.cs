/*
 * Loads the rows of the test result table for one or more autotest ids from a SQL Server Compact
 * database. Each id's query runs under the shared _lock_db lock with its own connection, and the
 * list overload merges the per-id tables.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.Data;
using eXport.Localization;
using ICSharpCode.SharpZipLib.Zip;

namespace eXport
{
    namespace APIs.DatabaseModule
    {
        public partial class Database_1_0
        {
            /// <summary>
            /// Each id gets its own query and connection; an empty list returns an empty table with
            /// no columns.
            /// </summary>
            public DataTable getDetailCopperResultTable(List<string> autotest_ids) 
            {
                DataTable result = new DataTable();
                foreach (String id in autotest_ids)
                    result.Merge(getDetailCopperResultTable(id)); return result;
            }
            public DataTable getDetailCopperResultTable(string autotest_id)
            {
                // An incompatible database shows an error box and yields an empty table instead of
                // querying.
                if (!checkDatabaseVersionCompatibility().Compatible)
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible,
                        GlobalStrings.MessageBox_Version_Incompatible,
                            CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error); 
                    return new DataTable();
                }

                SqlCeConnection conn;
                SqlCeCommand cmd;

                // The lock spans opening, filling and closing, so no two of these queries overlap.
                lock (_lock_db)
                {
                    conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    cmd = conn.CreateCommand();
                    // Only the first space-separated word of AUTOTEST_ID is used as the column
                    // name.
                    cmd.CommandText = String.Format("SELECT * FROM {0} WHERE {1}=@autotest_id",
                        TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                    // A null id is bound as an empty string.
                    cmd.Parameters.AddWithValue("@autotest_id", autotest_id ?? String.Empty);

                    SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(cmd);

                    DataTable result = new DataTable();
                    dataAdapter.Fill(result);

                    conn.Close();
                    conn.Dispose();
                    dataAdapter.Dispose();
                    cmd.Dispose();
                    return result;
                }
            }

        }
    }
}
