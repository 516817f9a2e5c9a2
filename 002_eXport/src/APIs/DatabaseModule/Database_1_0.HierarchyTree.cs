/*
 * Reads, checks, deletes and inserts test-result rows by their location path of site, building,
 * floor, room, rack and patch panel in the SQL Server Compact results table. getFullHierarchyTree
 * collects the distinct paths and shows a NULL level as an "Unspecified-…" label.
 * removeHierachryTree and hierarchyExist turn a path back into a WHERE clause that uses COALESCE
 * with the same labels, so a path read from the tree matches its rows again. These three methods
 * check database version compatibility first and hold _lock_db while their connection is open;
 * insertHierarchyTree does neither.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Uk.Org.Adcock.Parallel;
using eXport.Localization;

namespace eXport.APIs.DatabaseModule
{
	public partial class Database_1_0
	{
		/// <summary>
		/// Changes the given table in place and returns that same instance. Each column name is the
		/// text before the first space of its constant. The id, test type and overall result
		/// columns stay in the table with MappingType.Hidden, so code can still read them. The
		/// other listed columns are dropped.
		/// </summary>
		DataTable hideEssentialColumns(DataTable dt)
		{
			dt.Columns[AUTOTEST_ID.Split(' ')[0]].ColumnMapping = MappingType.Hidden;
			dt.Columns[TEST_TYPE.Split(' ')[0]].ColumnMapping = MappingType.Hidden;
			// DataColumnCollection.Remove(string) throws ArgumentException when the column is
			// absent, so every unguarded name here must exist in the table passed in.
			dt.Columns.Remove(DEVICE_TYPE.Split(' ')[0]);
			dt.Columns.Remove(CABLE_LABEL.Split(' ')[0]);
			dt.Columns[OVERALL_RESULT.Split(' ')[0]].ColumnMapping = MappingType.Hidden;
			dt.Columns.Remove(LIMIT.Split(' ')[0]);
			
			dt.Columns.Remove(OVERALL_LENGTH.Split(' ')[0]);
			dt.Columns.Remove(NEXT_MARGIN.Split(' ')[0]);
			dt.Columns.Remove(RL_MARGIN.Split(' ')[0]);
			dt.Columns.Remove(W1_WORST_MARGIN.Split(' ')[0]);
			dt.Columns.Remove(W2_WORST_MARGIN.Split(' ')[0]);
			dt.Columns.Remove(TIME_STAMP.Split(' ')[0]);
			
			dt.Columns.Remove(FIBER_TEST_PARAMS.Split(' ')[0]);
			dt.Columns.Remove(LOCAL_TESTER_SN.Split(' ')[0]);
			dt.Columns.Remove(REMOTE_TESTER_SN.Split(' ')[0]);
			dt.Columns.Remove(DUPLICATE_ORDER.Split(' ')[0]);
			
			// Only the copper parameters column is optional, so a table without it is still
			// accepted.
			if (dt.Columns.Contains(COPPER_TEST_PARAMS.Split(' ')[0]))
				dt.Columns.Remove(COPPER_TEST_PARAMS.Split(' ')[0]);
			
			return dt;
		}

		
		/// <summary>
		/// Returns one entry per distinct six-level path found in the results table, or null after
		/// showing an error box when the database version is incompatible. The array order follows
		/// the order in which the parallel workers add nodes, not the row order.
		/// </summary>
		public Structure.CommonStructure.Hierarchy[] getFullHierarchyTree()
		{
			ArrayList hierarchy_list = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList());
			
			if (!checkDatabaseVersionCompatibility().Compatible)
			{
				CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible,GlobalStrings.MessageBox_Version_Incompatible,CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
				return null;
			}
			

			
			// Holding _lock_db keeps this read from running at the same time as the delete and
			// exists queries in this class, which take the same lock.
			lock(_lock_db)
			{
				SqlCeConnection conn = new SqlCeConnection(connectionString);
				conn.Open();
				
				SqlCeCommand cmd = conn.CreateCommand();
				// Only the six location columns are read, because the rest of each test row plays
				// no part in building the tree.
				cmd.CommandText = string.Format("SELECT {0}, {1}, {2}, {3}, {4}, {5} FROM {6}", 
				                                SITE.Split(' ')[0],
				                                BUILDING.Split(' ')[0], 
				                                FLOOR.Split(' ')[0], 
				                                ROOM.Split(' ')[0], 
				                                RACK.Split(' ')[0],
				                                PATCH_PANEL.Split(' ')[0],
				                                TEST_RESULT_TABLE);
				
				SqlCeDataAdapter dap = new SqlCeDataAdapter(cmd);
				DataTable dt = new DataTable();
				dap.Fill(dt);
				
                // Each iteration turns one row into a node. The shared list is synchronized, but
                // the duplicate check and the add must happen together, so they run under SyncRoot
                // below.
                Parallel.For(0, dt.Rows.Count, (row_pointer) =>
				             {
				             	Structure.CommonStructure.Hierarchy node = new Structure.CommonStructure.Hierarchy();
				             	
				             	// A NULL level is replaced by a fixed placeholder label, so a row
				             	// with no site shows up as "Unspecified-Site". Passing these
				             	// labels back to the delete or exists methods matches the NULL
				             	// rows as well as rows that store that literal text.
				             	if (dt.Rows[row_pointer][SITE.Split(' ')[0]] != DBNull.Value)
				             		node.site = (string)dt.Rows[row_pointer][SITE.Split(' ')[0]];
				             	else
				             		node.site = "Unspecified-Site";
				             	
				             	if (dt.Rows[row_pointer][BUILDING.Split(' ')[0]] != DBNull.Value)
				             		node.building = (string)dt.Rows[row_pointer][BUILDING.Split(' ')[0]];
				             	else
				             		node.building = "Unspecified-Building";
				             	
				             	if (dt.Rows[row_pointer][FLOOR.Split(' ')[0]] != DBNull.Value)
				             		node.floor = (string)dt.Rows[row_pointer][FLOOR.Split(' ')[0]];
				             	else
				             		node.floor =  "Unspecified-Floor";
				             	
				             	if (dt.Rows[row_pointer][ROOM.Split(' ')[0]] != DBNull.Value)
				             		node.room = (string)dt.Rows[row_pointer][ROOM.Split(' ')[0]];
				             	else
				             		node.room = "Unspecified-Room";
				             	
				             	if (dt.Rows[row_pointer][RACK.Split(' ')[0]] != DBNull.Value)
				             		node.rack = (string)dt.Rows[row_pointer][RACK.Split(' ')[0]];
				             	else
				             		node.rack = "Unspecified-Rack";
				             	
				             	if (dt.Rows[row_pointer][PATCH_PANEL.Split(' ')[0]] != DBNull.Value)
				             		node.panel = (string)dt.Rows[row_pointer][PATCH_PANEL.Split(' ')[0]];
				             	else
				             		node.panel = "Unspecified-Panel";

				             	// Contains relies on the Hierarchy type's own equality, so whether
				             	// two rows with the same path give one entry depends on that type.
				             	lock (hierarchy_list.SyncRoot)
				             	{
				             		if (!hierarchy_list.Contains(node))
				             			hierarchy_list.Add(node);
				             	}
				             }
				             );
				// The table has already been filled, so the connection and adapter are released
				// before the array is built.
				conn.Close();
				conn.Dispose();
				dap.Dispose();
				cmd.Dispose();
			
				return (Structure.CommonStructure.Hierarchy[])hierarchy_list.ToArray(typeof(Structure.CommonStructure.Hierarchy)); 
			}
		
		}
		
		/// <summary>
		/// This function has the only objective of removing a given hierarchy leaf from the database.
		/// NOTE: if the hierarchy cotains more than one non-null term, it will be removed from database all tests with such hierarchy.
		/// </summary>
		/// <param name="hierarchy">Given hierarchy leaf to remove from database</param>
		/// <returns>Database error code</returns>
		public ErrorCodeDB removeHierachryTree(Structure.CommonStructure.Hierarchy hierarchy)
		{
			// On an incompatible version the user sees an error box and nothing is deleted.
			if (!checkDatabaseVersionCompatibility().Compatible)
			{
				CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible,GlobalStrings.MessageBox_Version_Incompatible,CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
				return ErrorCodeDB.VERSION_INCOMPATIBLE;
			}
			
			lock(_lock_db)
			{
				SqlCeConnection conn = new SqlCeConnection(connectionString);
				conn.Open();
				SqlCeCommand cmd = conn.CreateCommand();
				
				// The first null field from building downward sets how many levels are matched.
				// For example, site "A", building "B" and floor null take the second branch and
				// delete every row under site A and building B, whatever its floor, room, rack or
				// panel. Only site is needed, so a path with site alone deletes the whole site.
				if (hierarchy.building == null)
				{
					// COALESCE maps a NULL site to the label that getFullHierarchyTree shows.
					// Passing "Unspecified-Site" therefore deletes both the NULL rows and any rows
					// that store that exact text.
					cmd.CommandText = string.Format("DELETE FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0]);
					// A null site is sent as the empty string, which after COALESCE matches only
					// rows whose site holds empty text, not NULL rows.
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
				}
				else if (hierarchy.floor == null)
				{
					cmd.CommandText = string.Format("DELETE FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
				}
				else if (hierarchy.room == null)
				{
					cmd.CommandText = string.Format("DELETE FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0],
					                                FLOOR.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
					cmd.Parameters.AddWithValue("@floor", hierarchy.floor);
				}
				else if (hierarchy.rack == null)
				{
					cmd.CommandText = string.Format("DELETE FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0],
					                                FLOOR.Split(' ')[0],
					                                ROOM.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
					cmd.Parameters.AddWithValue("@floor", hierarchy.floor);
					cmd.Parameters.AddWithValue("@room", hierarchy.room);
				}
				else if (hierarchy.panel == null)
				{
					cmd.CommandText = string.Format("DELETE FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room AND COALESCE({5},'Unspecified-Rack')=@rack",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0],
					                                FLOOR.Split(' ')[0],
					                                ROOM.Split(' ')[0],
					                                RACK.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
					cmd.Parameters.AddWithValue("@floor", hierarchy.floor);
					cmd.Parameters.AddWithValue("@room", hierarchy.room);
					cmd.Parameters.AddWithValue("@rack", hierarchy.rack);
				}
				else
				{
					cmd.CommandText = string.Format("DELETE FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room AND COALESCE({5},'Unspecified-Rack')=@rack AND COALESCE({6},'Unspecified-Panel')=@panel",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0],
					                                FLOOR.Split(' ')[0],
					                                ROOM.Split(' ')[0],
					                                RACK.Split(' ')[0],
					                                PATCH_PANEL.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
					cmd.Parameters.AddWithValue("@floor", hierarchy.floor);
					cmd.Parameters.AddWithValue("@room", hierarchy.room);
					cmd.Parameters.AddWithValue("@rack", hierarchy.rack);
					cmd.Parameters.AddWithValue("@panel", hierarchy.panel);
				}
				// The number of affected rows is not checked. A path that matches nothing still
				// returns SUCCESSFUL.
				cmd.ExecuteNonQuery();
				
				// IsSave is cleared after the table changes, here and after an insert.
				IsSave = false;
				conn.Close();
				conn.Dispose();
				cmd.Dispose();
				return ErrorCodeDB.SUCCESSFUL;
			}
		}
		
		/// <summary>
		/// This function checks if a given hierarchy exists in the database.
		/// </summary>
		/// <param name="hierarchy">Defines the hierarchy leaf of the database to check</param>
		/// <returns>True if the hierarchy leaf exists in the database False if not.</returns>
		public bool hierarchyExist(Structure.CommonStructure.Hierarchy hierarchy)
		{
			// An incompatible version also returns false, so callers cannot tell it apart from a
			// path that does not exist.
			if (!checkDatabaseVersionCompatibility().Compatible)
			{
				CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible,GlobalStrings.MessageBox_Version_Incompatible,CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
				return false;
			}
			
			lock(_lock_db)
			{
				SqlCeConnection conn = new SqlCeConnection(connectionString);
				conn.Open();
				SqlCeCommand cmd = conn.CreateCommand();
				
				// The branches and parameters are the same as in removeHierachryTree, so a path is
				// reported as existing exactly when the matching delete would remove at least one
				// row.
				if (hierarchy.building == null)
				{
					cmd.CommandText = string.Format("SELECT * FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
				}
				else if (hierarchy.floor == null)
				{
					cmd.CommandText = string.Format("SELECT * FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
				}
				else if (hierarchy.room == null)
				{
					cmd.CommandText = string.Format("SELECT * FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0],
					                                FLOOR.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
					cmd.Parameters.AddWithValue("@floor", hierarchy.floor);
				}
				else if (hierarchy.rack == null)
				{
					cmd.CommandText = string.Format("SELECT * FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0],
					                                FLOOR.Split(' ')[0],
					                                ROOM.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
					cmd.Parameters.AddWithValue("@floor", hierarchy.floor);
					cmd.Parameters.AddWithValue("@room", hierarchy.room);
				}
				else if (hierarchy.panel == null)
				{
					cmd.CommandText = string.Format("SELECT * FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room AND COALESCE({5},'Unspecified-Rack')=@rack",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0],
					                                FLOOR.Split(' ')[0],
					                                ROOM.Split(' ')[0],
					                                RACK.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
					cmd.Parameters.AddWithValue("@floor", hierarchy.floor);
					cmd.Parameters.AddWithValue("@room", hierarchy.room);
					cmd.Parameters.AddWithValue("@rack", hierarchy.rack);
				}
				else
				{
					cmd.CommandText = string.Format("SELECT * FROM {0} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room AND COALESCE({5},'Unspecified-Rack')=@rack AND COALESCE({6},'Unspecified-Panel')=@panel",
					                                TEST_RESULT_TABLE,
					                                SITE.Split(' ')[0],
					                                BUILDING.Split(' ')[0],
					                                FLOOR.Split(' ')[0],
					                                ROOM.Split(' ')[0],
					                                RACK.Split(' ')[0],
					                                PATCH_PANEL.Split(' ')[0]);
					cmd.Parameters.AddWithValue("@site", (object)hierarchy.site ?? string.Empty);
					cmd.Parameters.AddWithValue("@building", hierarchy.building);
					cmd.Parameters.AddWithValue("@floor", hierarchy.floor);
					cmd.Parameters.AddWithValue("@room", hierarchy.room);
					cmd.Parameters.AddWithValue("@rack", hierarchy.rack);
					cmd.Parameters.AddWithValue("@panel", hierarchy.panel);
				}
				// Every matching row is loaded only to count it. The result is true when the count
				// is one or more.
				SqlCeDataAdapter dap = new SqlCeDataAdapter(cmd);
				DataTable dt = new DataTable();
				dap.Fill(dt);
				conn.Close();
				conn.Dispose();
				dap.Dispose();
				cmd.Dispose();
				
				if (dt.Rows.Count > 0)
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Inserts a given hierarchy leaf node in the database. The hierarchy is defined by site, building, floor, room,
		/// rack and panel classification.
		/// </summary>
		/// <param name="hierarchy">Defines the hierarchy leaf to assign in database.</param>
		/// <returns>Database error code.</returns>
		public ErrorCodeDB insertHierarchyTree(Structure.CommonStructure.Hierarchy hierarchy)
		{
			// Only SqlCeException is caught and turned into SQL_ERROR. Any other exception goes to
			// the caller.
			try
			{
				SqlCeConnection conn = new SqlCeConnection(connectionString);
				conn.Open();
				SqlCeCommand com = conn.CreateCommand();
				// TableDirect with the table name as command text opens the whole table as an
				// updatable result set, with no SQL statement.
				com.CommandText = TEST_RESULT_TABLE;
				com.CommandType = CommandType.TableDirect;

				SqlCeResultSet rs = com.ExecuteResultSet(ResultSetOptions.Updatable);
				SqlCeUpdatableRecord rec = rs.CreateRecord();

				// The id column gets the current local time encoded by DateTime.ToBinary, a 64-bit
				// value that also holds the DateTimeKind.
				rec.SetValue(rec.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), System.DateTime.Now.ToBinary());
				
				// Only the id and the six location columns are set. Every other column of the new
				// row keeps whatever CreateRecord gives it.
				rec.SetValue(rec.GetOrdinal(SITE.Split(' ')[0] ), hierarchy.site);
				rec.SetValue(rec.GetOrdinal(BUILDING.Split(' ')[0]), hierarchy.building);
				rec.SetValue(rec.GetOrdinal(FLOOR.Split(' ')[0] ), hierarchy.floor);
				rec.SetValue(rec.GetOrdinal(ROOM.Split(' ')[0] ), hierarchy.room);
				rec.SetValue(rec.GetOrdinal(RACK.Split(' ')[0] ), hierarchy.rack);
				rec.SetValue(rec.GetOrdinal(PATCH_PANEL.Split(' ')[0] ), hierarchy.panel);
				

				// The record is written to the table here. The open result set is never disposed
				// in this method.
				rs.Insert(rec);

				IsSave = false;
				conn.Close();
				conn.Dispose();
				com.Dispose();
				return ErrorCodeDB.SUCCESSFUL;
			}
			catch (SqlCeException se)
			{
				// The message goes only to the console. The caller gets SQL_ERROR with no detail.
				Console.WriteLine(se.Message);
				return ErrorCodeDB.SQL_ERROR;
			}
		}
	}
}
