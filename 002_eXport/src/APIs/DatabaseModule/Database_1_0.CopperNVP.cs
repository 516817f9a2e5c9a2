/*
 * Reads and rewrites copper test result rows in a SQL Server Compact database as part of
 * Database_1_0. recertifyNVPCopperTestResult rescales a row's stored lengths to the NVP held in
 * RecertificationNVP.NewNVP and sets its recertified flag. The getDetailCopperResultTableNVP
 * overloads fetch whole rows by autotest id. Each database access holds _lock_db and opens its own
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
//Assembly ref: System.Data.dll
using System.Data.SqlServerCe;
//Assembly ref: System.Data.SqlServerCe.dll
using System.Reflection;
using System.Globalization;
//Assembly ref: Microsoft.VisualBasic
using Microsoft.VisualBasic;
using eXport.GUIs.Main;
using CustomControl;
using eXport.Localization;



using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;

namespace eXport.APIs.DatabaseModule
{
	public partial class Database_1_0 {
		
		public bool recertifyNVPCopperTestResult(String autotest_id) {
			// The new NVP is read once, before the lock, and used both to scale the lengths and as
			// the value stored in CABLE_NVP.
			Single NVPRe = RecertificationNVP.NewNVP;
			lock (_lock_db) {
				SqlCeConnection conn = new SqlCeConnection(connectionString);
				conn.Open();
				SqlCeCommand select_stm = conn.CreateCommand();
				
		        // Only the first space-separated word of AUTOTEST_ID is used as the column name.
		        select_stm.CommandText = String.Format("SELECT Recertified FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                select_stm.Parameters.AddWithValue("@autotest_id", autotest_id);
                SqlCeDataAdapter da = new SqlCeDataAdapter(select_stm);
                DataTable table = new DataTable();
                da.Fill(table);
                
                // At least one matching row is expected; the first row's flag is the one mapped.
                String recertified = (String)table.Rows[0][0];
                // N, Y and empty become Y; UGN, UGY and UG become UGY; any other value is written
                // back unchanged.
                if (recertified == "N" || recertified == "Y" || recertified == "") recertified = "Y";
                else if (recertified == "UGN" || recertified == "UGY" || recertified == "UG") recertified = "UGY";
                
                // Invariant culture keeps a '.' decimal separator in the SQL text.
                string nvp = NVPRe.ToString(CultureInfo.InvariantCulture);
                // CABLE_NVP holds ten times the NVP. For CABLE_NVP 6.0 and new NVP 0.75, a length
                // of 100 becomes 100*0.75/0.6 = 125, and CABLE_NVP becomes 7.5.
                select_stm.CommandText = "UPDATE testresult "
               + " SET LENGTH_PAIR_12= ((LENGTH_PAIR_12 * " + nvp + ")/(CABLE_NVP / 10)), " 
               + " LENGTH_PAIR_36= ((LENGTH_PAIR_36 * " + nvp + ")/(CABLE_NVP / 10)), " 
               + " LENGTH_PAIR_45= ((LENGTH_PAIR_45 * " + nvp + ")/(CABLE_NVP / 10)), "
               + " LENGTH_PAIR_78= ((LENGTH_PAIR_78 * " + nvp + ")/(CABLE_NVP/10)), " 
               + " OVERALL_LENGTH= ((OVERALL_LENGTH * " + nvp + ")/(CABLE_NVP/10)), "
               + " CABLE_NVP=" + (NVPRe*10f).ToString(CultureInfo.InvariantCulture) + ", "
               + " RECERTIFIED=@recertified"
               + " WHERE " + "Autotest_ID= @autotest_id";
                // The command is reused, so the SELECT's parameter is cleared before both are
                // added again.
                select_stm.Parameters.Clear();
                select_stm.Parameters.AddWithValue("@recertified", recertified);
                select_stm.Parameters.AddWithValue("@autotest_id", autotest_id);
                select_stm.ExecuteNonQuery();
				conn.Close();
				conn.Dispose();
				select_stm.Dispose();       
				return true;
			}

		}

		/// <summary>
		/// Each id's table from getDetailCopperResultTable is merged in turn; an empty list gives
		/// an empty table.
		/// </summary>
		public DataTable getDetailCopperResultTableNVP(List<string> autotest_ids) {
			DataTable result = new DataTable();
			foreach(string autotest_id in autotest_ids) {
				result.Merge(getDetailCopperResultTable(autotest_id));
			
			}
			return result;
			
		}

		/// <summary>
		/// Gets the detail copper result table.
		/// </summary>
		/// <param name="autotest_id">The autotest_id.</param>
		/// <returns>DataTable.</returns>
		public DataTable getDetailCopperResultTableNVP(string autotest_id)
		{

			// An incompatible database shows an error box and returns an empty table without
			// taking the lock.
			Version status = checkDatabaseVersionCompatibility();

			if (!status.Compatible)
			{
				CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
				return new DataTable();
			}
			lock (_lock_db)
			{
				SqlCeConnection conn = new SqlCeConnection(connectionString);
				conn.Open();
				SqlCeCommand select_stm = conn.CreateCommand();
                select_stm.CommandText = String.Format("SELECT * FROM {0} WHERE {1}=@autotest_id", TEST_RESULT_TABLE, AUTOTEST_ID.Split(' ')[0]);
                select_stm.Parameters.AddWithValue("@autotest_id", autotest_id);
				SqlCeDataAdapter da = new SqlCeDataAdapter(select_stm);
				DataTable test_result_table = new DataTable();
				da.Fill(test_result_table);

				
				conn.Close();
				conn.Dispose();
				da.Dispose();
				select_stm.Dispose();
				return test_result_table;
			}

			
		}
	}
}
