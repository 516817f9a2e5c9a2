// Stands in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the project database
// (.prx / .sdf file) is kept as a SQLite file through System.Data.SQLite. This file: the
// connection and the connection-string translation.
using System.Data.Common;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        internal SQLiteConnection Inner { get; private set; }
        private string connectionString;

        public SqlCeConnection() : this(String.Empty) { }

        public SqlCeConnection(string connectionString)
        {
            Inner = new SQLiteConnection();
            ConnectionString = connectionString;
        }

        /// <summary>
        /// The file named by "Data Source" (quotes removed) of a SQL CE connection string; the
        /// other SQL CE keywords (sizes, flush interval, ...) have no meaning here.
        /// </summary>
        internal static string FilePath(string connectionString)
        {
            Match m = Regex.Match(connectionString ?? String.Empty, @"(?:Data Source|DataSource)\s*=\s*('([^']*)'|""([^""]*)""|([^;]*))", RegexOptions.IgnoreCase);
            if (!m.Success)
                return String.Empty;
            // A Password keyword is dropped as well, whereas SQL CE uses it to open an encrypted
            // database file.
            string path = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
            // The native SQLite does not pass through MONO_IOMAP: the code's backslashes are mapped here likewise.
            return System.IO.Path.DirectorySeparatorChar == '/' ? path.Trim().Replace('\\', '/') : path.Trim();
        }

        internal static string ToSQLite(string connectionString)
        {
            return new SQLiteConnectionStringBuilder { DataSource = FilePath(connectionString), FailIfMissing = true }.ConnectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? String.Empty;
                Inner.ConnectionString = connectionString.Length == 0 ? String.Empty : ToSQLite(connectionString);
            }
        }

        public override string Database { get { return String.Empty; } }
        public override string DataSource { get { return FilePath(connectionString); } }
        /// <summary>
        /// A fixed string here, whereas SQL CE reports the version of its engine.
        /// </summary>
        public override string ServerVersion { get { return "4.0.8876.1"; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        public override void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        public override void Close() { Inner.Close(); }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(String.Empty, this);
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        internal SQLiteTransaction Inner { get; private set; }

        internal SqlCeTransaction(SqlCeConnection connection, SQLiteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    /// <summary>
    /// Carries only a message and an inner exception. SQL CE's exception also has NativeError and
    /// an Errors collection.
    /// </summary>
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }
}
