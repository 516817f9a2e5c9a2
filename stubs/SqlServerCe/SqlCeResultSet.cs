// Stands in for Microsoft SQL Server Compact (System.Data.SqlServerCe) over System.Data.SQLite.
// This file: the result set of ExecuteResultSet, read into memory: Read, Seek on the index
// columns, SetValue + Update on the current row, CreateRecord + Insert, Delete; each change is
// written to the table at once.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeResultSet : SqlCeDataReader
    {
        internal const string ROWID = "__ce_rowid";

        private readonly SqlCeConnection connection;
        private readonly string table;
        private readonly DataTable rows;
        private readonly List<string> keys;
        private readonly ResultSetOptions options;
        private readonly List<DataColumn> fields;
        private readonly HashSet<int> changed = new HashSet<int>();
        private int position = -1;
        private int seeked = -1;
        private bool closed;

        internal SqlCeResultSet(SqlCeConnection connection, string table, DataTable rows, List<string> keys, ResultSetOptions options)
            : base(null)
        {
            this.connection = connection;
            this.table = table;
            this.rows = rows;
            this.keys = keys;
            this.options = options;
            rows.Constraints.Clear();
            rows.PrimaryKey = null;
            foreach (DataColumn c in rows.Columns)
            {
                c.ReadOnly = false;
                c.AllowDBNull = true;
                c.Unique = false;
                c.AutoIncrement = false;
                if (c.DataType == typeof(string))
                    c.MaxLength = -1;
            }
            fields = rows.Columns.Cast<DataColumn>().Where(c => c.ColumnName != ROWID).ToList();
        }

        public bool Updatable { get { return (options & ResultSetOptions.Updatable) != 0; } }
        /// <summary>
        /// Only reported: this result set has none of SQL CE's ReadFirst, ReadLast, ReadPrevious or
        /// ReadAbsolute, so apart from Seek its rows are read forward only.
        /// </summary>
        public bool Scrollable { get { return (options & ResultSetOptions.Scrollable) != 0; } }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return fields.Count; } }
        public override bool HasRows { get { return rows.Rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return -1; } }

        public override bool Read()
        {
            if (seeked >= 0)
            {
                position = seeked;
                seeked = -1;
            }
            else
                position++;
            // Values set with SetValue but not written by Update stay in the row held in memory
            // and show again if a Seek returns to that row. SQL CE drops such changes when the
            // cursor moves.
            changed.Clear();
            return position < rows.Rows.Count;
        }


        public override bool NextResult() { return false; }
        public override void Close() { closed = true; }
        public override DataTable GetSchemaTable()
        {
            // Gives only name, ordinal and type, whereas SQL CE's schema table also has columns
            // such as ColumnSize, AllowDBNull and IsKey.
            DataTable schema = new DataTable();
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("DataType", typeof(Type));
            for (int i = 0; i < fields.Count; i++)
                schema.Rows.Add(fields[i].ColumnName, i, fields[i].DataType);
            return schema;
        }

        public override string GetName(int ordinal) { return fields[ordinal].ColumnName; }
        public override string GetDataTypeName(int ordinal) { return fields[ordinal].DataType.Name; }
        public override Type GetFieldType(int ordinal) { return fields[ordinal].DataType; }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < fields.Count; i++)
                if (String.Equals(fields[i].ColumnName, name, StringComparison.OrdinalIgnoreCase))
                    return i;
            throw new IndexOutOfRangeException(name);
        }

        private DataRow Current
        {
            get
            {
                if (position < 0 || position >= rows.Rows.Count)
                    throw new InvalidOperationException("No current row.");
                return rows.Rows[position];
            }
        }

        public override object GetValue(int ordinal) { return Current[fields[ordinal]]; }

        /// <summary>
        /// Finds the first row whose index columns equal the given values; the following Read
        /// makes it the current row. Only FirstEqual is used by the program.
        /// </summary>
        public bool Seek(DbSeekOptions dbSeekOptions, params object[] index)
        {
            // dbSeekOptions is not read: every option finds the first row whose index columns
            // match, compared as text. In SQL CE, LastEqual, After and Before find other rows.
            for (int r = 0; r < rows.Rows.Count; r++)
            {
                bool match = true;
                for (int k = 0; k < keys.Count && k < index.Length; k++)
                    if (!Object.Equals(Convert.ToString(rows.Rows[r][keys[k]]), Convert.ToString(index[k])))
                        match = false;
                if (match)
                {
                    seeked = r;
                    return true;
                }
            }
            return false;
        }

        public void SetValue(int ordinal, object value)
        {
            CheckUpdatable();
            Current[fields[ordinal]] = value ?? DBNull.Value;
            changed.Add(ordinal);
        }

        /// <summary>Writes the changed values of the current row to the table.</summary>
        public void Update()
        {
            CheckUpdatable();
            if (changed.Count == 0)
                return;
            using (SQLiteCommand cmd = connection.Inner.CreateCommand())
            {
                List<string> sets = new List<string>();
                foreach (int i in changed)
                {
                    sets.Add(String.Format("[{0}] = @p{1}", fields[i].ColumnName, i));
                    cmd.Parameters.AddWithValue("@p" + i, Current[fields[i]]);
                }
                cmd.CommandText = String.Format("UPDATE [{0}] SET {1} WHERE rowid = @rowid", table, String.Join(", ", sets.ToArray()));
                cmd.Parameters.AddWithValue("@rowid", Current[ROWID]);
                Execute(cmd);
            }
            changed.Clear();
        }

        /// <summary>Deletes the current row from the table.</summary>
        public void Delete()
        {
            CheckUpdatable();
            using (SQLiteCommand cmd = connection.Inner.CreateCommand())
            {
                cmd.CommandText = String.Format("DELETE FROM [{0}] WHERE rowid = @rowid", table);
                cmd.Parameters.AddWithValue("@rowid", Current[ROWID]);
                Execute(cmd);
            }
            rows.Rows.RemoveAt(position);
            position--;
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(fields.Select(f => f.ColumnName).ToArray(), fields.Select(f => f.DataType).ToArray());
        }

        /// <summary>Inserts the record's set values as a new row of the table.</summary>
        public void Insert(SqlCeUpdatableRecord record)
        {
            CheckUpdatable();
            using (SQLiteCommand cmd = connection.Inner.CreateCommand())
            {
                List<string> names = new List<string>();
                List<string> values = new List<string>();
                foreach (int i in record.SetOrdinals)
                {
                    names.Add("[" + record.GetName(i) + "]");
                    values.Add("@p" + i);
                    cmd.Parameters.AddWithValue("@p" + i, record.GetValue(i));
                }
                cmd.CommandText = names.Count == 0
                    ? String.Format("INSERT INTO [{0}] DEFAULT VALUES", table)
                    : String.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", table, String.Join(", ", names.ToArray()), String.Join(", ", values.ToArray()));
                Execute(cmd);
                DataRow row = rows.NewRow();
                row[ROWID] = connection.Inner.LastInsertRowId;
                foreach (int i in record.SetOrdinals)
                    row[fields[i]] = record.GetValue(i);
                rows.Rows.Add(row);
            }
        }

        private static void Execute(SQLiteCommand cmd)
        {
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        private void CheckUpdatable()
        {
            if (!Updatable || table == null)
                throw new InvalidOperationException("The result set is not updatable.");
        }

        protected override void Dispose(bool disposing)
        {
            closed = true;
        }
    }

    /// <summary>
    /// A new row for SqlCeResultSet.Insert: the result set's columns, the values set so far.
    /// </summary>
    public sealed class SqlCeUpdatableRecord
    {
        private readonly string[] names;
        private readonly Type[] types;
        private readonly object[] values;
        private readonly SortedSet<int> set = new SortedSet<int>();

        internal SqlCeUpdatableRecord(string[] names, Type[] types)
        {
            this.names = names;
            this.types = types;
            values = Enumerable.Repeat((object)DBNull.Value, names.Length).ToArray();
        }

        internal IEnumerable<int> SetOrdinals { get { return set; } }

        public int FieldCount { get { return names.Length; } }
        public string GetName(int ordinal) { return names[ordinal]; }
        public Type GetFieldType(int ordinal) { return types[ordinal]; }
        public object GetValue(int ordinal) { return values[ordinal]; }
        public object this[int ordinal] { get { return values[ordinal]; } set { SetValue(ordinal, value); } }

        public int GetOrdinal(string name)
        {
            for (int i = 0; i < names.Length; i++)
                if (String.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
                    return i;
            throw new IndexOutOfRangeException(name);
        }

        /// <summary>
        /// Values are set only through SetValue and the indexer, whereas SQL CE's record also has
        /// typed setters such as SetInt32 and SetString.
        /// </summary>
        public void SetValue(int ordinal, object value)
        {
            values[ordinal] = value ?? DBNull.Value;
            set.Add(ordinal);
        }
    }
}
