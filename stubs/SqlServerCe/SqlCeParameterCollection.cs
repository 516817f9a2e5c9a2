// Stands in for Microsoft SQL Server Compact (System.Data.SqlServerCe) over System.Data.SQLite.
// This file: the command's parameters, handed on to SQLite's, with SQL CE's Add(name, value).
using System.Collections;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly SQLiteParameterCollection inner;

        internal SqlCeParameterCollection(SQLiteParameterCollection inner) { this.inner = inner; }

        public DbParameter AddWithValue(string parameterName, object value) { return inner.AddWithValue(parameterName, value ?? DBNull.Value); }
        public DbParameter Add(string parameterName, object value) { return AddWithValue(parameterName, value); }
        /// <summary>
        /// Takes a DbType here, whereas SQL CE's Add overload with a type takes a SqlDbType.
        /// </summary>
        public DbParameter Add(string parameterName, DbType dbType) { return inner.Add(parameterName, dbType); }

        public override int Count { get { return inner.Count; } }
        public override object SyncRoot { get { return inner.SyncRoot; } }
        public override int Add(object value) { return inner.Add(value); }
        public override void AddRange(Array values) { inner.AddRange(values); }
        public override void Clear() { inner.Clear(); }
        public override bool Contains(object value) { return inner.Contains(value); }
        public override bool Contains(string value) { return inner.Contains(value); }
        public override void CopyTo(Array array, int index) { inner.CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
        public override int IndexOf(object value) { return inner.IndexOf(value); }
        public override int IndexOf(string parameterName) { return inner.IndexOf(parameterName); }
        public override void Insert(int index, object value) { inner.Insert(index, value); }
        public override void Remove(object value) { inner.Remove(value); }
        public override void RemoveAt(int index) { inner.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { inner.RemoveAt(parameterName); }
        protected override DbParameter GetParameter(int index) { return inner[index]; }
        protected override DbParameter GetParameter(string parameterName) { return inner[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { inner[index] = (SQLiteParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { inner[parameterName] = (SQLiteParameter)value; }
    }
}
