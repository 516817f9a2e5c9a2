using System;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Globalization; //Culture
using System.Threading; // Used for thread safe
using eXport;
using eXport.Localization;

namespace eXport.APIs.DatabaseModule
{
	/// <summary>
	/// Desc: Connects to the pdg database and performs select, insert, and update operations. For use with the Windows API modules.
	/// </summary>
    public partial class Database_1_0
	{
        /// <summary>
        /// Gets the number of records in the test result table.
        /// </summary>
        /// <returns></returns>
        public int getSummaryResult_Count()
        {
            /* A version compatibility check is needed because some of the queries might be out of synch. */
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                // An incompatible schema is reported to the user and counted as zero, so callers
                // cannot tell it from an empty table; the query never runs in that case.
                CustomMessageBox.Show(
                    GlobalStrings.MessageBox_Export_File_Incompatible,
                    GlobalStrings.MessageBox_Version_Incompatible,
                    CustomMessageBox.CustomButtons.OK,
                    CustomMessageBox.CustomIcon.Error);
                return 0;
            }

            // Holding _lock_db for the whole open-query-close sequence keeps concurrent callers
            // from using the database file at the same time.
            lock (_lock_db)
            {
                SqlCeConnection conn = new SqlCeConnection(connectionString);
                conn.Open();
                SqlCeCommand Sqlcommand = conn.CreateCommand();
                SqlCeDataReader Sqlreader = null;
                int count = 0;

                Sqlcommand.CommandText = String.Format("SELECT COUNT(*) AS TOTAL_RECORD FROM {0}", TEST_RESULT_TABLE);
                Sqlreader = Sqlcommand.ExecuteReader();
                while (Sqlreader.Read())
                {
                    if (!Convert.IsDBNull(Sqlreader.GetValue(Sqlreader.GetOrdinal("TOTAL_RECORD"))))
                    {
                        // COUNT(*) returns a single row, so the loop body runs once and the last
                        // value read is the result.
                        count = Convert.ToInt32(Sqlreader.GetInt32(Sqlreader.GetOrdinal("TOTAL_RECORD")));
                    }
                }
                // Dispose calls run only on success; an exception from Open or ExecuteReader
                // leaves these objects undisposed.
                conn.Close();
                conn.Dispose();
                Sqlreader.Dispose();
                Sqlcommand.Dispose();
                return count;
            }
        }

        /// <summary>
        /// Gets the number of records in the Duplicate table where the Duplicate_Order field is not blank.
        /// </summary>
        /// <returns></returns>
        public int getDuplicateResult_Count()
        {
            // Unlike the summary count, no version compatibility check is made before this query.
            lock (_lock_db)
            {
                SqlCeConnection conn = new SqlCeConnection(connectionString);
                conn.Open();
                SqlCeCommand Sqlcommand = conn.CreateCommand();
                SqlCeDataReader Sqlreader = null;
                int count = 0;

                // Only the first space-separated word of DUPLICATE_ORDER is used as the column
                // name, so any trailing type or modifier text in that constant is dropped. Rows
                // whose value is blank or spaces only are excluded; NULL values make Len return
                // NULL and are excluded too.
                Sqlcommand.CommandText = String.Format("SELECT COUNT(*) AS TOTAL_RECORD FROM {0} WHERE Len(LTrim(RTrim({1}))) > 0",
                    TEST_RESULT_TABLE, DUPLICATE_ORDER.Split(' ')[0]);
                Sqlreader = Sqlcommand.ExecuteReader();
                while (Sqlreader.Read())
                {
                    if (!Convert.IsDBNull(Sqlreader.GetValue(Sqlreader.GetOrdinal("TOTAL_RECORD"))))
                    {
                        count = Convert.ToInt32(Sqlreader.GetInt32(Sqlreader.GetOrdinal("TOTAL_RECORD")));
                    }
                }
                conn.Close();
                conn.Dispose();
                Sqlreader.Dispose();
                Sqlcommand.Dispose();
                return count;
            }
        }
    }
}
