// Stands in for Microsoft SQL Server Compact (System.Data.SqlServerCe) over System.Data.SQLite.
// This file: the data adapter (Fill through the stand-in's command), the engine (create,
// upgrade, shrink, verify, repair a database file) and ErikEJ's SqlCeBulkCopy.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection) { SelectCommand = new SqlCeCommand(selectCommandText, selectConnection); }
        public SqlCeDataAdapter(string selectCommandText, string selectConnectionString) { SelectCommand = new SqlCeCommand(selectCommandText, new SqlCeConnection(selectConnectionString)); }

        public new SqlCeCommand SelectCommand { get { return (SqlCeCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new SqlCeCommand InsertCommand { get { return (SqlCeCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new SqlCeCommand UpdateCommand { get { return (SqlCeCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
        public new SqlCeCommand DeleteCommand { get { return (SqlCeCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }
    }

    public enum RepairOption { DeleteCorruptedRows, RecoverCorruptedRows, RecoverAllPossibleRows, RecoverAllOrFail }

    public enum VerifyOption { Default, Enhanced }

    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }

        public string LocalConnectionString { get; set; }

        private string FilePath { get { return SqlCeConnection.FilePath(LocalConnectionString); } }

        /// <summary>Creates the empty database file; an existing file is an error, as in SQL CE.</summary>
        public void CreateDatabase()
        {
            if (File.Exists(FilePath))
                throw new SqlCeException(String.Format("The database file already exists. [ File name = {0} ]", FilePath));
            SQLiteConnection.CreateFile(FilePath);
        }

        /// <summary>The file format has one version here, so there is nothing to convert.</summary>
        public void Upgrade() { Upgrade(LocalConnectionString); }

        /// <summary>
        /// Ignores destinationConnectionString and only checks that the source file exists, whereas
        /// SQL CE's Upgrade writes an upgraded copy of the database to the destination connection
        /// string.
        /// </summary>
        public void Upgrade(string destinationConnectionString)
        {
            if (!File.Exists(FilePath))
                throw new SqlCeException(String.Format("The database file cannot be found. [ File name = {0} ]", FilePath));
        }

        public void Shrink() { Run("VACUUM"); }
        /// <summary>
        /// The connectionString argument is ignored, and the file named by LocalConnectionString is
        /// vacuumed in place; SQL CE's Compact writes the compacted database to the file that
        /// argument names.
        /// </summary>
        public void Compact(string connectionString) { Run("VACUUM"); }

        public bool Verify() { return Verify(VerifyOption.Default); }

        public bool Verify(VerifyOption option)
        {
            try
            {
                using (SQLiteConnection c = new SQLiteConnection(SqlCeConnection.ToSQLite(LocalConnectionString)))
                {
                    c.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(option == VerifyOption.Enhanced ? "PRAGMA integrity_check" : "PRAGMA quick_check", c))
                        return "ok".Equals(Convert.ToString(cmd.ExecuteScalar()), StringComparison.OrdinalIgnoreCase);
                }
            }
            catch (SQLiteException)
            {
                return false;
            }
        }

        /// <summary>Rebuilds the file; SQLite keeps what it can read.</summary>
        public void Repair(string connectionString, RepairOption options) { Run("VACUUM"); }

        private void Run(string sql)
        {
            try
            {
                using (SQLiteConnection c = new SQLiteConnection(SqlCeConnection.ToSQLite(LocalConnectionString)))
                {
                    c.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
                        cmd.ExecuteNonQuery();
                }
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        public void Dispose() { }
    }
}

namespace ErikEJ.SqlCe
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Data.SQLite;

    [Flags]
    public enum SqlCeBulkCopyOptions { None = 0, KeepNulls = 1, KeepIdentity = 2, DisableConstraints = 4 }

    /// <summary>
    /// Stands in for ErikEJ's SqlCeBulkCopy: writes all rows of a table into DestinationTableName
    /// in one transaction, column by column name (columns the destination lacks are left out); a
    /// row that breaks a unique index ends the copy with SQL CE's SqlCeException. Given a
    /// connection and its transaction, it writes in that transaction and leaves commit or
    /// rollback to the caller.
    /// </summary>
    public sealed class SqlCeBulkCopy : IDisposable
    {
        private readonly string connectionString;
        /// <summary>
        /// Stored but never read, so KeepNulls, KeepIdentity and DisableConstraints change nothing
        /// in this stub, whereas ErikEJ's SqlCeBulkCopy acts on them when it writes.
        /// </summary>
        private readonly SqlCeBulkCopyOptions options;
        private readonly SqlCeConnection connection;
        private readonly SqlCeTransaction transaction;

        public SqlCeBulkCopy(string connectionString) : this(connectionString, SqlCeBulkCopyOptions.None) { }

        public SqlCeBulkCopy(string connectionString, SqlCeBulkCopyOptions options)
        {
            this.connectionString = connectionString;
            this.options = options;
        }

        public SqlCeBulkCopy(SqlCeConnection connection, SqlCeBulkCopyOptions options, SqlCeTransaction transaction)
        {
            this.connection = connection;
            this.options = options;
            this.transaction = transaction;
        }

        public string DestinationTableName { get; set; }

        public void WriteToServer(DataTable table)
        {
            using (SQLiteConnection own = connection == null ? new SQLiteConnection(SqlCeConnection.ToSQLite(connectionString)) : null)
            {
                SQLiteConnection c = own ?? connection.Inner;
                if (own != null)
                    own.Open();
                var destination = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
                using (SQLiteCommand info = new SQLiteCommand(String.Format("PRAGMA table_info([{0}])", DestinationTableName), c))
                using (SQLiteDataReader r = info.ExecuteReader())
                    while (r.Read())
                        destination.Add(r.GetString(r.GetOrdinal("name")));
                var columns = new System.Collections.Generic.List<DataColumn>();
                foreach (DataColumn column in table.Columns)
                    if (destination.Contains(column.ColumnName))
                        columns.Add(column);
                using (SQLiteTransaction tx = transaction == null ? c.BeginTransaction() : null)
                using (SQLiteCommand cmd = c.CreateCommand())
                {
                    cmd.Transaction = tx ?? transaction.Inner;
                    var names = new System.Collections.Generic.List<string>();
                    var values = new System.Collections.Generic.List<string>();
                    for (int i = 0; i < columns.Count; i++)
                    {
                        names.Add("[" + columns[i].ColumnName + "]");
                        values.Add("@p" + i);
                    }
                    cmd.CommandText = String.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", DestinationTableName, String.Join(", ", names.ToArray()), String.Join(", ", values.ToArray()));
                    foreach (DataRow row in table.Rows)
                    {
                        if (row.RowState == DataRowState.Deleted)
                            continue;
                        cmd.Parameters.Clear();
                        for (int i = 0; i < columns.Count; i++)
                            cmd.Parameters.AddWithValue("@p" + i, row[columns[i]]);
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (SQLiteException e)
                        {
                            // The rows before the one that fails stay written, row by row as
                            // SQL CE inserts them (in the caller's transaction, if given).
                            if (tx != null)
                                tx.Commit();
                            throw new SqlCeException(duplicateMessage(c, e), e);
                        }
                    }
                    if (tx != null)
                        tx.Commit();
                }
            }
        }

        /// <summary>
        /// SQL CE's text for a row that breaks a unique index of the destination ("A duplicate
        /// value cannot be inserted into a unique index. [ Table name = T,Constraint name = I ]"),
        /// else SQLite's own text.
        /// </summary>
        private string duplicateMessage(SQLiteConnection c, SQLiteException e)
        {
            string failed = "UNIQUE constraint failed: " + DestinationTableName + ".";
            int at = e.Message.IndexOf(failed, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
                return e.Message;
            string column = e.Message.Substring(at + failed.Length).Trim();
            var indexes = new System.Collections.Generic.List<string>();
            using (SQLiteCommand list = new SQLiteCommand(String.Format("PRAGMA index_list([{0}])", DestinationTableName), c))
            using (SQLiteDataReader r = list.ExecuteReader())
                while (r.Read())
                    if (Convert.ToInt32(r["unique"]) == 1)
                        indexes.Add(Convert.ToString(r["name"]));
            foreach (string index in indexes)
                using (SQLiteCommand info = new SQLiteCommand(String.Format("PRAGMA index_info([{0}])", index), c))
                using (SQLiteDataReader r = info.ExecuteReader())
                    if (r.Read() && String.Equals(Convert.ToString(r["name"]), column, StringComparison.OrdinalIgnoreCase) && !r.Read())
                        return String.Format("A duplicate value cannot be inserted into a unique index. [ Table name = {0},Constraint name = {1} ]", DestinationTableName, index);
            return e.Message;
        }

        public void Close() { }
        public void Dispose() { }
    }
}
