/*
 * Wraps a SqlCeDataReader so callers read columns of the current row by name, and most typed
 * accessors map database NULL to a default. Every accessor first resolves the name through
 * getOrdinal, which passes it through StringHelper.GetFirstValueOnSplittedString before asking the
 * reader for the ordinal.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using eXport.APIs.Misc;

namespace eXport.APIs.DatabaseModule
{
	/// <summary>
	/// Helper class to get local data from the columns of SqlCe
	/// 
	/// </summary>
	public class SqlCeDataReaderHelper
	{
		private SqlCeDataReader mReader = null;
		public SqlCeDataReaderHelper(SqlCeDataReader r)
		{
			mReader = r;
		}

        private int getOrdinal(string index)
        {
            return mReader.GetOrdinal(StringHelper.GetFirstValueOnSplittedString(index));
        }
        
		/// <summary>
		/// GetByte, GetBytes and GetDateTime have no NULL check, so the reader's own handling of
		/// NULL applies.
		/// </summary>
		public byte GetByte(string index)
		{
			return mReader.GetByte(getOrdinal(index));
		}
        public object GetValue(string index)
        {
            int ordinal = getOrdinal(index);
            // Gives null instead of DBNull.Value for a NULL column.
            object ret = null;
            if (!mReader.IsDBNull(ordinal))
                ret = mReader.GetValue(ordinal);
            return ret;
        }		
		public long GetBytes(string index, byte[] buffer, int len)
		{
            // Reads up to len bytes from the start of the field into the start of buffer and
            // returns the count read.
            return mReader.GetBytes(getOrdinal(index), 0, buffer, 0, len);
		}
		public bool IsDBValueNull(string index)
		{
            int ordinal = getOrdinal(index);
			return mReader.IsDBNull(ordinal);
		}

		public Int16 GetInt16(string index)
		{
			int ordinal = getOrdinal(index);
            // NULL reads as 0, so only IsDBValueNull tells NULL apart from a stored zero.
            Int16 ret = 0;
            if (!mReader.IsDBNull(ordinal))
				ret = mReader.GetInt16(ordinal);

			return ret;
		}
		public Int32 GetInt32(string index)
		{
            int ordinal = getOrdinal(index);
			Int32 ret = 0;
			if (!mReader.IsDBNull(ordinal))
                ret = mReader.GetInt32(ordinal);

			return ret;
		}

		public string GetTrimmedString(string index)
		{
            int ordinal = getOrdinal(index);
			string ret = string.Empty;
			if (!mReader.IsDBNull(ordinal))
                ret = StringHelper.SafeTrimmer(mReader.GetString(ordinal));

			return ret;
		}

        public string GetTrimmedString(string index, string defaultvalue)
        {
            int ordinal = getOrdinal(index);
            // For NULL, defaultvalue is returned untrimmed.
            string ret = defaultvalue;
            if (!mReader.IsDBNull(ordinal))
                ret = StringHelper.SafeTrimmer(mReader.GetString(ordinal));

            return ret;
        }

		public DateTime GetDateTime(string index)
		{
            return mReader.GetDateTime(getOrdinal(index));
		}

		public Single GetFloat(string index)
		{
            int ordinal = getOrdinal(index);
			Single ret = 0f;
			if (!mReader.IsDBNull(ordinal))
                ret = (Single)mReader.GetDouble(ordinal);

			return ret;
		}
	}
}
