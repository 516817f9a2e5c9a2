// Stands in for Microsoft SQL Server Compact (System.Data.SqlServerCe) over System.Data.SQLite.
// This file: the command. The SQL the program gives runs as it is, with what SQLite lacks
// translated here: CHARINDEX, LEN, SUBSTRING, '+' joining strings, GETDATE(),
// INFORMATION_SCHEMA.TABLES, TableDirect (a table opened by name, ordered by IndexName) and the
// -1 that SQL CE returns for DDL.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions { None = 0, Updatable = 1, Scrollable = 2, Sensitive = 4, Insensitive = 8 }

    public enum DbSeekOptions { FirstEqual, LastEqual, AfterEqual, After, BeforeEqual, Before }

    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SQLiteCommand inner = new SQLiteCommand();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private CommandType commandType = CommandType.Text;

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }
        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction) : this(commandText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get { return commandType; } set { commandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        /// <summary>For TableDirect: the index whose columns order the rows and that Seek searches.</summary>
        public string IndexName { get; set; }

        public new SqlCeConnection Connection { get { return connection; } set { connection = value; } }
        public new SqlCeTransaction Transaction { get { return transaction; } set { transaction = value; } }
        public new SQLiteParameterCollection Parameters { get { return inner.Parameters; } }

        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }
        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (SqlCeTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        private SQLiteCommand Prepared()
        {
            if (connection == null)
                throw new InvalidOperationException("Connection property has not been initialized.");
            inner.Connection = connection.Inner;
            inner.Transaction = transaction != null ? transaction.Inner : null;
            inner.CommandText = commandType == CommandType.TableDirect
                ? String.Format("SELECT * FROM [{0}]{1}", CommandText, OrderBy(connection, IndexName))
                : Translate(CommandText);
            return inner;
        }

        public override int ExecuteNonQuery()
        {
            try
            {
                int rows = Prepared().ExecuteNonQuery();
                return Regex.IsMatch(CommandText ?? String.Empty, @"^\s*(CREATE|ALTER|DROP)\b", RegexOptions.IgnoreCase) ? -1 : rows;
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        /// <summary>
        /// SQLite gives every integer as Int64; SQL CE gives COUNT(*) and int columns as Int32, which
        /// the callers unbox, so an Int64 that fits is handed back as Int32.
        /// </summary>
        public override object ExecuteScalar()
        {
            try
            {
                object value = Prepared().ExecuteScalar();
                if (value is long && (long)value >= Int32.MinValue && (long)value <= Int32.MaxValue)
                    return (int)(long)value;
                return value;
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            try
            {
                return new SqlCeDataReader(Prepared().ExecuteReader(behavior));
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        /// <summary>
        /// Opens the rows as a result set that can be read, searched (Seek) and, with Updatable,
        /// changed in place (SetValue + Update) or added to (CreateRecord + Insert).
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            try
            {
                string table;
                string select;
                List<string> keys = new List<string>();
                if (commandType == CommandType.TableDirect)
                {
                    table = CommandText;
                    keys = IndexColumns(Prepared().Connection, IndexName);
                    select = String.Format("SELECT rowid AS {0}, * FROM [{1}]{2}", SqlCeResultSet.ROWID, table, OrderBy(connection, IndexName));
                }
                else
                {
                    select = Translate(CommandText);
                    Match m = Regex.Match(select, @"\bFROM\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
                    table = m.Success ? m.Groups[1].Value : null;
                    if (table != null)
                        select = Regex.Replace(select, @"^\s*SELECT\s", String.Format("SELECT [{0}].rowid AS {1}, ", table, SqlCeResultSet.ROWID), RegexOptions.IgnoreCase);
                }
                SQLiteCommand cmd = Prepared();
                cmd.CommandText = select;
                DataTable rows = new DataTable();
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                    rows.Load(reader);
                return new SqlCeResultSet(connection, table, rows, keys, options);
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        internal static List<string> IndexColumns(SQLiteConnection connection, string index)
        {
            List<string> columns = new List<string>();
            if (String.IsNullOrEmpty(index))
                return columns;
            using (SQLiteCommand cmd = new SQLiteCommand("PRAGMA index_info([" + index + "])", connection))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                    columns.Add(reader.GetString(reader.GetOrdinal("name")));
            return columns;
        }

        private static string OrderBy(SqlCeConnection connection, string index)
        {
            List<string> columns = IndexColumns(connection.Inner, index);
            return columns.Count == 0 ? String.Empty : " ORDER BY [" + String.Join("], [", columns.ToArray()) + "]";
        }

        /// <summary>
        /// Rewrites the T-SQL (SQL CE) functions and operators that SQLite lacks; everything else
        /// is passed on as written.
        /// </summary>
        internal static string Translate(string sql)
        {
            if (String.IsNullOrEmpty(sql))
                return sql;
            sql = Regex.Replace(sql, @"INFORMATION_SCHEMA\.TABLES", "(SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type='table')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"INFORMATION_SCHEMA\.INDEXES", "(SELECT name AS INDEX_NAME, tbl_name AS TABLE_NAME FROM sqlite_master WHERE type='index')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bSUBSTRING\s*\(", "substr(", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bLEN\s*\(", "length(", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"('(?:[^']|'')*')\s*\+", "$1 ||");
            sql = Regex.Replace(sql, @"\+\s*('(?:[^']|'')*')", "|| $1");
            // CHARINDEX(find, text) is instr(text, find): the two arguments change places.
            Match m;
            while ((m = Regex.Match(sql, @"\bCHARINDEX\s*\(", RegexOptions.IgnoreCase)).Success)
            {
                int start = m.Index + m.Length;
                List<string> args = new List<string>();
                int depth = 0, argStart = start, i = start;
                bool quoted = false;
                for (; i < sql.Length; i++)
                {
                    char c = sql[i];
                    if (c == '\'') quoted = !quoted;
                    if (quoted) continue;
                    if (c == '(') depth++;
                    else if (c == ')' && depth-- == 0) break;
                    else if (c == ',' && depth == 0) { args.Add(sql.Substring(argStart, i - argStart)); argStart = i + 1; }
                }
                args.Add(sql.Substring(argStart, i - argStart));
                sql = sql.Substring(0, m.Index) + "instr(" + args[1].Trim() + ", " + args[0].Trim() + ")" + sql.Substring(Math.Min(i + 1, sql.Length));
            }
            return sql;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
