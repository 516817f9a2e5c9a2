/*
 * Lists the values found at the next level of a site, building, floor, room, rack and panel
 * hierarchy, read from the test result table. The first null field of the hierarchy sets the
 * column to select and the number of ancestor filters. The parameter loop relies on that same
 * order to bind one value for each filter.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using static eXport.Structure.CommonStructure;

namespace eXport.APIs.DatabaseModule
{
	public partial class Database_1_0
	{
		public DataTable getTestResultFromHierarchy(Hierarchy hierarchy)
		{
			//To make it compatible with old database versions.
			if (!checkDatabaseVersionCompatibility().Compatible)
			{
				// An incompatible database shows an error box and returns an empty table with no
				// columns, so callers get no rows and no exception.
				CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Export_File_Incompatible,
									 eXport.Localization.GlobalStrings.MessageBox_Version_Incompatible, 
									 CustomMessageBox.CustomButtons.OK,
									 CustomMessageBox.CustomIcon.Error);
				return (new DataTable());
			}
			// The lock on _lock_db is held for the whole life of the connection, so concurrent
			// callers of this method run one after another.
			lock (_lock_db)
			{
				SqlCeConnection cn = new SqlCeConnection(connectionString);
				cn.Open();
				SqlCeCommand cmd = cn.CreateCommand();
				// Column names are the text before the first space of each constant. For example,
				// site "A" and building null selects the building column filtered on @site only.
				// COALESCE turns null columns into the 'Unspecified-…' text, so passing that text
				// matches rows whose column is null.
				if (hierarchy.site == null)
					cmd.CommandText = string.Format("SELECT {0} FROM {1}", SITE.Split(' ')[0], TEST_RESULT_TABLE);
				else if (hierarchy.building == null)
					cmd.CommandText = string.Format("SELECT {0} FROM {2} WHERE COALESCE({1},'Unspecified-Site')=@site", BUILDING.Split(' ')[0], SITE.Split(' ')[0], TEST_RESULT_TABLE);
				else if (hierarchy.floor == null)
					cmd.CommandText = string.Format("SELECT {0} FROM {3} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building", FLOOR.Split(' ')[0], SITE.Split(' ')[0], BUILDING.Split(' ')[0], TEST_RESULT_TABLE);
				else if (hierarchy.room == null)
					cmd.CommandText = string.Format("SELECT {0} FROM {4} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor", ROOM.Split(' ')[0], SITE.Split(' ')[0], BUILDING.Split(' ')[0], FLOOR.Split(' ')[0], TEST_RESULT_TABLE);
				else if (hierarchy.rack == null)
					cmd.CommandText = string.Format("SELECT {0} FROM {5} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room", RACK.Split(' ')[0], SITE.Split(' ')[0], BUILDING.Split(' ')[0], FLOOR.Split(' ')[0], ROOM.Split(' ')[0], TEST_RESULT_TABLE);
				else if (hierarchy.panel == null)
					cmd.CommandText = string.Format("SELECT {0} FROM {6} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room AND COALESCE({5},'Unspecified-Rack')=@rack", PATCH_PANEL.Split(' ')[0], SITE.Split(' ')[0], BUILDING.Split(' ')[0], FLOOR.Split(' ')[0], ROOM.Split(' ')[0], RACK.Split(' ')[0], TEST_RESULT_TABLE);
				else
					cmd.CommandText = string.Format("SELECT {0} FROM {7} WHERE COALESCE({1},'Unspecified-Site')=@site AND COALESCE({2},'Unspecified-Building')=@building AND COALESCE({3},'Unspecified-Floor')=@floor AND COALESCE({4},'Unspecified-Room')=@room AND COALESCE({5},'Unspecified-Rack')=@rack AND COALESCE({6},'Unspecified-Panel')=@panel", PATCH_PANEL.Split(' ')[0], SITE.Split(' ')[0], BUILDING.Split(' ')[0], FLOOR.Split(' ')[0], ROOM.Split(' ')[0], RACK.Split(' ')[0], PATCH_PANEL.Split(' ')[0], TEST_RESULT_TABLE);

				object[] values = { hierarchy.site, hierarchy.building, hierarchy.floor, hierarchy.room, hierarchy.rack, hierarchy.panel };
				string[] names = { "@site", "@building", "@floor", "@room", "@rack", "@panel" };
				// Binding stops at the first null, which matches the placeholders in the query
				// chosen above. For example, site set and building null binds only @site.
				for (int i = 0; i < values.Length && values[i] != null; i++)
					cmd.Parameters.AddWithValue(names[i], values[i]);

				SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
				DataTable dt = new DataTable();
				// Fill opens nothing new; it runs the query on the already open connection.
				da.Fill(dt);

				cn.Close();
				cn.Dispose();

				da.Dispose();
				cmd.Dispose();

				return dt;
			}
		}
	}
}
