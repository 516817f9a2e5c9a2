using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using eXport.Localization;
using eXport.Structure;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// The summary rows (grid of results) of every result under the given node of the tree:
        /// a hierarchy whose fields are null from some level on selects everything below the
        /// last set level, an empty hierarchy selects the whole project. The rows get the display
        /// columns as CheckDuplicateData gives them.
        /// </summary>
        public DataTable getSummaryResult(CommonStructure.Hierarchy hierarchy)
        {
            string[] columns = { SITE, BUILDING, FLOOR, ROOM, RACK, PATCH_PANEL };
            string[] placeholders = { "Unspecified-Site", "Unspecified-Building", "Unspecified-Floor", "Unspecified-Room", "Unspecified-Rack", "Unspecified-Panel" };
            object[] values = { hierarchy.site, hierarchy.building, hierarchy.floor, hierarchy.room, hierarchy.rack, hierarchy.panel };
            string where = String.Empty;
            SqlCeCommand cmd = new SqlCeCommand();
            for (int i = 0; i < values.Length && values[i] != null; i++)
            {
                where += String.Format("{0}COALESCE({1},'{3}')=@p{2}", where.Length == 0 ? " WHERE " : " AND ", columns[i].Split(' ')[0], i, placeholders[i]);
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return selectSummary(cmd, where);
        }

        /// <summary>The summary rows of the whole project.</summary>
        public DataTable getSummaryResult()
        {
            return getSummaryResult(new CommonStructure.Hierarchy());
        }

        /// <summary>
        /// The summary rows that match one search: a cable label or limit containing the text, a
        /// test type (its TestType number; ALL: every row), a length in metres longer or shorter
        /// than the value, a time stamp on or after / before a date given as yyyyMMdd, or the
        /// duplicates (rows with a duplicate order) whose label contains the text.
        /// </summary>
        public DataTable searchSummaryResult(string value, SearchType search_type)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            string where;
            switch (search_type)
            {
                case SearchType.CABLE_NAME:
                    where = String.Format(" WHERE {0} LIKE @value", CABLE_LABEL.Split(' ')[0]);
                    cmd.Parameters.AddWithValue("@value", "%" + value + "%");
                    break;
                case SearchType.LIMIT:
                    where = String.Format(" WHERE {0} LIKE @value", LIMIT.Split(' ')[0]);
                    cmd.Parameters.AddWithValue("@value", "%" + value + "%");
                    break;
                case SearchType.TEST_TYPE:
                    if ((CommonStructure.TestType)Convert.ToInt32(value) == CommonStructure.TestType.ALL)
                        return getSummaryResult();
                    where = String.Format(" WHERE {0}=@value", TEST_TYPE.Split(' ')[0]);
                    cmd.Parameters.AddWithValue("@value", ((CommonStructure.TestType)Convert.ToInt32(value)).ToString());
                    break;
                case SearchType.LENGTH_LONGER:
                case SearchType.LENGTH_SHORTER:
                    where = String.Format(" WHERE {0} {1} @value", OVERALL_LENGTH.Split(' ')[0], search_type == SearchType.LENGTH_LONGER ? ">" : "<");
                    cmd.Parameters.AddWithValue("@value", Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    break;
                case SearchType.TIME_LATER:
                case SearchType.TIME_BEFORE:
                    where = String.Format(" WHERE {0} {1} @value", TIME_STAMP.Split(' ')[0], search_type == SearchType.TIME_LATER ? ">=" : "<");
                    cmd.Parameters.AddWithValue("@value", DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture));
                    break;
                default:
                    where = String.Format(" WHERE {0} LIKE @value AND Len(LTrim(RTrim({1}))) > 0", CABLE_LABEL.Split(' ')[0], DUPLICATE_ORDER.Split(' ')[0]);
                    cmd.Parameters.AddWithValue("@value", "%" + value + "%");
                    break;
            }
            return selectSummary(cmd, where);
        }

        private DataTable selectSummary(SqlCeCommand cmd, string where)
        {
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return new DataTable();
            }

            DataTable dt = new DataTable();
            lock (_lock_db)
            {
                using (SqlCeConnection cn = new SqlCeConnection(connectionString))
                {
                    cn.Open();
                    cmd.Connection = cn;
                    cmd.CommandText = String.Format("SELECT {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20} FROM {21}{22}",
                        AUTOTEST_ID.Split(' ')[0], TEST_TYPE.Split(' ')[0], DEVICE_TYPE.Split(' ')[0], CABLE_LABEL.Split(' ')[0],
                        OVERALL_RESULT.Split(' ')[0], LIMIT.Split(' ')[0], OVERALL_LENGTH.Split(' ')[0], NEXT_MARGIN.Split(' ')[0],
                        RL_MARGIN.Split(' ')[0], TIME_STAMP.Split(' ')[0], W1_WORST_MARGIN.Split(' ')[0], W2_WORST_MARGIN.Split(' ')[0],
                        FIBER_TEST_PARAMS.Split(' ')[0], LOCAL_TESTER_SN.Split(' ')[0], REMOTE_TESTER_SN.Split(' ')[0],
                        DUPLICATE_ORDER.Split(' ')[0], LOCAL_SOFTWARE_VER.Split(' ')[0], LOCAL_TESTER_CALDUE.Split(' ')[0],
                        REMOTE_TESTER_CALDUE.Split(' ')[0], COPPER_TEST_PARAMS.Split(' ')[0], SITE.Split(' ')[0], TEST_RESULT_TABLE, where);
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd))
                        adapter.Fill(dt);
                }
                cmd.Dispose();
            }

            postProcessColumns(dt);
            reorderingColumns(dt);
            hideEssentialColumns(dt);
            return dt;
        }
    }
}
