/*
 * Keeps copper and fiber test limits in a SQL Server Compact file, one row per limit with an ID, a
 * name and the limit structure stored as bytes, plus a Version table. The static
 * createLimitDatabase builds a new file with that schema. The constructor builds a connection
 * string and tries an engine upgrade, then holds a read handle on the file until closeDatabase or
 * the finalizer releases it. Every query and insert method takes _lock_db and opens, uses and
 * closes its own connection, so no connection is shared between calls. Limit bytes go in and out
 * through CopperLimit's conversion helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using ZALRONEX.MPO;
using System.IO;

using eXport.Structure;

namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// Provides method to access the LimitDatabase
    /// </summary>
    public class LimitDatabase
    {
        /// <summary>
        /// Formatted into both the constructor's and createLimitDatabase's connection strings, so
        /// created and opened files share the same size cap.
        /// </summary>
        const short DATABASE_SIZE = 4091; // The maximum database size of SQL CE is 4091 MB

        /// <summary>
        /// Table names are placed unquoted into the SQL text and into the INFORMATION_SCHEMA
        /// lookups, so they must stay free of spaces and quotes.
        /// </summary>
        const string COPPER_LIMIT_TABLE = "CopperLimit";
        const string FIBER_LIMIT_TABLE = "FiberLimit";

        /// <summary>
        /// Column constants hold "name type" pairs for CREATE TABLE; the code takes Split(' ')[0]
        /// wherever it needs the bare column name, e.g. "Major tinyint" gives "Major".
        /// </summary>
        const string MAJOR = "Major tinyint";
        const string MINOR = "Minor tinyint";
        const string BETA = "Beta bit";
        const string CONVERTED = "Converted bit";

        /// <summary>
        /// Values written into the Version row of each new file; checkDatabaseVersionCompatibility
        /// compares only Major and Minor (1 and 0) against these.
        /// </summary>
        const byte bMAJOR = 1;
        const byte bMINOR = 0;
        const byte bBETA = 0;
        const byte bCONVERTED = 0;

        //....- Copper Limit - . . . . . . . . . . . . . . . . . 
        public const string COPPER_LIMIT_ID = "Copper_Limit_ID nvarchar(100) NOT NULL";
        /// <summary>
        /// Index name has no space, so the Split(' ')[0] applied to it in createLimitDatabase
        /// returns it unchanged.
        /// </summary>
        const string COPPER_LIMIT_IDX = "Copper_Limit_IDX";
        /// <summary>
        /// Public column definitions; Split(' ')[0] on the ID one yields "Copper_Limit_ID", because
        /// the type and NOT NULL follow the first space.
        /// </summary>
        public const string COPPER_LIMIT_NAME = "Copper_Limit_Name nvarchar(50)";
        /// <summary>
        /// The image column holds the serialized limit; the three DataTable getters remove it
        /// before returning, so only getCopperLimit reads the bytes.
        /// </summary>
        const string COPPER_LIMIT_BIN = "Copper_Limit_Bin image";

        //....- Fiber Limit - . . . . . . . . . . . . . . . . . 
        public const string FIBER_LIMIT_ID = "Fiber_Limit_ID nvarchar(100) NOT NULL";
        const string FIBER_LIMIT_IDX = "Fiber_Limit_IDX";
        public const string FIBER_LIMIT_NAME = "Fiber_Limit_Name nvarchar(50)";
        const string FIBER_LIMIT_BIN = "Fiber_Limit_Bin image";
        
        /// <summary>
        /// Read handle opened by the constructor after upgradeDB and closed in closeDatabase;
        /// FileShare.ReadWrite lets the SQL CE connections still open the file.
        /// </summary>
        private FileStream db_access;

        public string connectionString;
        public string filepath;
        /// <summary>
        /// Serializes all database methods on one instance; the static createLimitDatabase does not
        /// take it.
        /// </summary>
        private object _lock_db = new object();

        //***********************************************************************
        #region - - - Constructor & Destructor - - - 

        /// <summary>
        /// Open the database for access.
        /// </summary>
        /// <param name="file_path">Path of the database file.</param>
        public LimitDatabase (string file_path)
        {
            // Kept for the File.Open below and for the finalizer's existence check.
            filepath = file_path;
            // Same as createLimitDatabase's string except for the added Temp File Max Size
            // setting.
            connectionString = String.Format("Data Source='{0}';" +
                                             "Max Database Size={1}; " +
                                             "Max Buffer Size = 4096; " +
                                             "Temp File Max Size = 512; " +  // Expand as needed but can't exceed 488MB * 10k for each test * 3 tests (fiber, copper, spliter)
                                             "flush interval = 1; " + 
                                             "Persist Security Info=False;",
                                             file_path, 
                                             DATABASE_SIZE.ToString());
            // Runs before File.Open. Any failure inside is swallowed, so construction continues
            // and a missing file only surfaces when File.Open throws.
            upgradeDB();
            
            // Keep the database file open so that other processes cannot delete it
            db_access = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        /// <summary>
        /// Release the file lock on the database file and shrink the database size
        /// </summary>
        public void closeDatabase()
        {
            // Shrink the database size
            shrinkDB();
            
            // Release the file lock for external access.
            db_access.Close();
        }

        /// <summary>
        /// Has no body, so closeDatabase only releases the file handle.
        /// </summary>
        public void shrinkDB()
        {
        }

        public void upgradeDB()
        {
            // Every exception from the engine, such as a file already in the current format, is
            // discarded and the instance is built anyway.
            try
            {
                SqlCeEngine engine = new SqlCeEngine(this.connectionString);
                engine.Upgrade();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls closeDatabase only while a file still exists at filepath.
        /// </summary>
        ~LimitDatabase()
        {
            if (File.Exists(filepath))
                this.closeDatabase();
        }

        #endregion - - - Constructor & Destructor - - - 

        #region - - - LimitDatabase Creation - - -
        //***********************************************************************
        public enum ErrorCodeDB
        {
            /// <summary>
            /// SUCCESSFUL is 0 and the rest number 1 to 5 in order. createLimitDatabase and
            /// insertCopperLimit return these.
            /// </summary>
            SUCCESSFUL = 0,
            FILE_EXISTED,
            FILE_ACCESS_DENIED,
            INVALID_FORMAT,
            VERSION_INCOMPATIBLE,
            SQL_ERROR
        };

        //***********************************************************************
        /// <summary>
        /// Structure for storing the version of the limit database.
        /// </summary>
        public struct Version
        {
            /// <summary>
            /// checkDatabaseVersionCompatibility fills only Major, Minor and Compatible; Beta and
            /// Converted keep their default false.
            /// </summary>
            public byte Major;
            public byte Minor;
            public bool Beta;
            public bool Converted;
            public bool Compatible;
        };

        /// <summary>
        /// Creates the database file at the specified path.
        /// </summary>
        /// <param name="file_path">Path of the database file.</param>
        /// <param name="overwrite">Overwrite the database file, if existed.</param>
        /// <returns>Error code.</returns>
        public static LimitDatabase.ErrorCodeDB createLimitDatabase(string file_path, bool overwrite)
        {
            // Reused both for COUNT(*) results and for affected-row counts from ExecuteNonQuery.
            int retVal;

            // Attempts to create the path if specified.
            string db_dir = Path.GetFullPath(file_path);

            // A directory is created only when the path has a directory part; a bare name like
            // "limits.sdf" gives an empty directory name and skips this.
            if (!String.IsNullOrEmpty(Path.GetDirectoryName(file_path)) && !Directory.Exists(Path.GetDirectoryName(file_path)))
                Directory.CreateDirectory(Path.GetDirectoryName(file_path));

            // With overwrite, an existing file that cannot be deleted returns FILE_ACCESS_DENIED
            // before any database work starts.
            if (overwrite)
            {
                if (File.Exists(file_path))
                {
                    try
                    {
                        File.Delete(file_path);
                    }
                    catch 
                    {
                        return LimitDatabase.ErrorCodeDB.FILE_ACCESS_DENIED;
                    }
                }
            }
            else
            {
                // Without overwrite, an existing file is left untouched and FILE_EXISTED is
                // returned.
                if (File.Exists(file_path))
                    return LimitDatabase.ErrorCodeDB.FILE_EXISTED;
            }

            // Create the database if it's does not exist.
            string connectionString = String.Format("Data Source='{0}';" +
                                                    "Max Database Size={1}; " +
                                                    "Max Buffer Size = 4096; " +
                                                    "flush interval = 1; Persist Security Info=False;",
                                        file_path, DATABASE_SIZE.ToString());

            // CreateDatabase creates the file itself, so the deletion above must run first.
            SqlCeEngine engine = new SqlCeEngine(connectionString);
            engine.CreateDatabase();

            // Opened from the engine's LocalConnectionString, which is the string the engine was
            // built with.
            SqlCeConnection connect = new SqlCeConnection(engine.LocalConnectionString);
            connect.Open();

            // Creates the table if it's does not exist.
            SqlCeCommand command = connect.CreateCommand();
            // On a file just created the count is 0, so the else branch returns SQL_ERROR only if
            // a Version table is somehow already present.
            command.CommandText = "SELECT count(*) FROM INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'Version'";
            retVal = (int)command.ExecuteScalar();

            if (retVal == 0)
            {
                // Uses the full "name type" constants as column definitions.
                command.CommandText = String.Format("create table Version ({0}, {1}, {2}, {3})",
                    MAJOR, MINOR, BETA, CONVERTED);
                command.ExecuteNonQuery();
            }
            else
                return LimitDatabase.ErrorCodeDB.SQL_ERROR;

            //Write a version
            command.CommandText = String.Format("INSERT INTO Version ({0}, {1}, {2}, {3}) VALUES (@{0}, @{1}, @{2}, @{3})",
                MAJOR.Split(' ')[0], MINOR.Split(' ')[0], BETA.Split(' ')[0], CONVERTED.Split(' ')[0]);
            // Parameter names come from the bare column names, e.g. "@Major" bound to 1 and
            // "@Beta" to 0.
            command.Parameters.AddWithValue("@" + MAJOR.Split(' ')[0], bMAJOR);
            command.Parameters.AddWithValue("@" + MINOR.Split(' ')[0], bMINOR);
            command.Parameters.AddWithValue("@" + BETA.Split(' ')[0], bBETA);
            command.Parameters.AddWithValue("@" + CONVERTED.Split(' ')[0], bCONVERTED);

            // A one-row INSERT reports 1 affected row; 0 is treated as SQL_ERROR.
            retVal = command.ExecuteNonQuery();

            if (retVal == 0)
                return LimitDatabase.ErrorCodeDB.SQL_ERROR;

            //Create table for fiber limit -...- . . . . . .  . . . . . . 
            // Creates the table if it's does not exist.
            command.CommandText = String.Format("SELECT count(*) FROM INFORMATION_SCHEMA.TABLES where TABLE_NAME = '{0}'",
                                                FIBER_LIMIT_TABLE);

            // Same existence check as for Version, now against FiberLimit.
            retVal = (int)command.ExecuteScalar();

            if (retVal == 0)
            {
                // Builds "create table FiberLimit (Fiber_Limit_ID nvarchar(100) NOT NULL,
                // Fiber_Limit_Name nvarchar(50), Fiber_Limit_Bin image)".
                command.CommandText = String.Format("create table {0} ({1}, {2}, {3})",
                        FIBER_LIMIT_TABLE, 
                        FIBER_LIMIT_ID,
                        FIBER_LIMIT_NAME,
                        FIBER_LIMIT_BIN);
                command.ExecuteNonQuery();
            }
            else
                return LimitDatabase.ErrorCodeDB.SQL_ERROR;

            // Create Primary Index
            command.CommandText = String.Format("CREATE UNIQUE INDEX {0} ON {1} ({2});", 
                                                FIBER_LIMIT_IDX.Split(' ')[0],
                                                FIBER_LIMIT_TABLE.Split(' ')[0], 
                                                FIBER_LIMIT_ID.Split(' ')[0]);
            // The statement built above reads "CREATE UNIQUE INDEX Fiber_Limit_IDX ON FiberLimit
            // (Fiber_Limit_ID);", so two fiber rows cannot share an ID.
            retVal = command.ExecuteNonQuery();

            if (retVal == 0)
                return LimitDatabase.ErrorCodeDB.SQL_ERROR;

            //Create table for copper limit -...- .  . . . . . . . . . . . . . . . .
            // Creates the table if it's does not exist.
            command.CommandText = String.Format("SELECT count(*) FROM INFORMATION_SCHEMA.TABLES where TABLE_NAME = '{0}'",
                                                COPPER_LIMIT_TABLE);

            // Copper table steps mirror the fiber ones with the COPPER_ constants.
            retVal = (int)command.ExecuteScalar();

            if (retVal == 0)
            {
                command.CommandText = String.Format("create table {0} ({1}, {2}, {3})",
                        COPPER_LIMIT_TABLE, 
                        COPPER_LIMIT_ID,
                        COPPER_LIMIT_NAME,
                        COPPER_LIMIT_BIN);
                command.ExecuteNonQuery();
            }
            else
                return LimitDatabase.ErrorCodeDB.SQL_ERROR;

            // Create Primary Index
            command.CommandText = String.Format("CREATE UNIQUE INDEX {0} ON {1} ({2});", 
                                                COPPER_LIMIT_IDX.Split(' ')[0],
                                                COPPER_LIMIT_TABLE.Split(' ')[0], 
                                                COPPER_LIMIT_ID.Split(' ')[0]);
            // The unique index on Copper_Limit_ID is what makes a duplicate ID fail in
            // insertCopperLimit.
            retVal = command.ExecuteNonQuery();

            if (retVal == 0)
                return LimitDatabase.ErrorCodeDB.SQL_ERROR;

            // Close the connection
            connect.Close();
            // The connection is closed before the engine-level Shrink and Verify run on the file.
            connect.Dispose();

            // Compacts the new file before it is checked.
            engine.Shrink();

            // Check the database for errors
            if (engine.Verify(VerifyOption.Enhanced))
            {
                // Delete the Log file
                File.Delete(Path.Combine(Path.GetDirectoryName(file_path), Path.GetFileNameWithoutExtension(file_path)) + ".log");
                // The log deleted above sits beside the file with the same base name, e.g.
                // "C:\db\limits.sdf" gives "C:\db\limits.log". SUCCESSFUL is returned only after
                // Verify passes.
                return LimitDatabase.ErrorCodeDB.SUCCESSFUL;
            }

            // Reached when enhanced verification reports a problem with the new file.
            return LimitDatabase.ErrorCodeDB.SQL_ERROR;
        }

#endregion

        #region . . . . Database Query . . . . . .

        /// <summary>
        /// Gets all copper and fiber limits without their binary data
        /// </summary>
        /// <returns>The Limit settings</returns>
        public DataTable getAllLimits()
        {
            // The two tables are read one after another over two separate connections, both inside
            // one hold of the lock.
            lock (_lock_db)
            {
                SqlCeConnection connect = new SqlCeConnection(connectionString);
                connect.Open();
                SqlCeCommand command = connect.CreateCommand();
                command.CommandText = String.Format("SELECT * FROM {0}", 
                                        COPPER_LIMIT_TABLE);

                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(command);

                DataTable copper_table = new DataTable();
                // Fill infers the columns from the result, so copper_table gets Copper_Limit_ID,
                // Copper_Limit_Name and Copper_Limit_Bin.
                dataAdapter.Fill(copper_table);
                
                connect.Close();
                connect.Dispose();
                dataAdapter.Dispose();
                command.Dispose();

                //------------------------------------
                connect = new SqlCeConnection(connectionString);
                connect.Open();
                command = connect.CreateCommand();
                command.CommandText = String.Format("SELECT * FROM {0}",
                                        FIBER_LIMIT_TABLE);

                dataAdapter = new SqlCeDataAdapter(command);

                DataTable fiber_table = new DataTable();
                dataAdapter.Fill(fiber_table);

                connect.Close();
                connect.Dispose();
                dataAdapter.Dispose();
                command.Dispose();

                // The column names differ, so Merge adds the fiber columns and appends fiber rows
                // with the copper columns null. Copper rows get null fiber columns. E.g. 2 copper
                // and 3 fiber rows give 5 rows and six columns. After both Bin columns are
                // removed, four columns remain.
                copper_table.Merge(fiber_table);
                copper_table.Columns.Remove(COPPER_LIMIT_BIN.Split(' ')[0]);
                copper_table.Columns.Remove(FIBER_LIMIT_BIN.Split(' ')[0]);

                return copper_table;
            }
        }

        /// <summary>
        /// Gets all copper limits without their binary data
        /// </summary>
        /// <returns>The Limit settings</returns>
        public DataTable getCopperLimits()
        {
            lock (_lock_db)
            {
                SqlCeConnection connect = new SqlCeConnection(connectionString);
                connect.Open();
                SqlCeCommand command = connect.CreateCommand();
                command.CommandText = String.Format("SELECT * FROM {0}", 
                                        COPPER_LIMIT_TABLE);

                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(command);

                DataTable copper_table = new DataTable();
                dataAdapter.Fill(copper_table);

                connect.Close();
                connect.Dispose();
                dataAdapter.Dispose();
                command.Dispose();

                // Drops the bytes so only ID and name are returned.
                copper_table.Columns.Remove(COPPER_LIMIT_BIN.Split(' ')[0]);

                return copper_table;
            }
        }

        /// <summary>
        /// Gets all fiber limits without their binary data
        /// </summary>
        /// <returns>The Limit settings</returns>
        public DataTable getFiberLimits()
        {
            lock (_lock_db)
            {
                SqlCeConnection connect = new SqlCeConnection(connectionString);
                connect.Open();
                SqlCeCommand command = connect.CreateCommand();
                command.CommandText = String.Format("SELECT * FROM {0}", 
                                        FIBER_LIMIT_TABLE);

                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(command);

                DataTable fiber_table = new DataTable();
                dataAdapter.Fill(fiber_table);

                connect.Close();
                connect.Dispose();
                dataAdapter.Dispose();
                command.Dispose();

                fiber_table.Columns.Remove(FIBER_LIMIT_BIN.Split(' ')[0]);

                return fiber_table;
            }
        }

        /// <summary>
        /// Gets the copper limit whose ID or name matches the given value
        /// </summary>
        /// <returns>The Limit settings</returns>
        public CopperLimit.TestLimit getCopperLimit(string limit_id)
        {
            lock (_lock_db)
            {
                // Returned unchanged when no row matches.
                CopperLimit.TestLimit limit = new CopperLimit.TestLimit();
                SqlCeConnection connect = new SqlCeConnection(connectionString);
                connect.Open();
                SqlCeCommand command = connect.CreateCommand();
                // One value is matched against both ID and name, e.g. "A1" finds a row whose ID is
                // A1 or whose name is A1.
                command.CommandText = String.Format("SELECT * FROM {0} WHERE {1}=@limit_id OR {2}=@limit_id", 
                                                    COPPER_LIMIT_TABLE, 
                                                    COPPER_LIMIT_ID.Split(' ')[0],
                                                    COPPER_LIMIT_NAME.Split(' ')[0]);
                // A null limit_id is bound as DBNull; an SQL equality with NULL is never true, so
                // no row is read and the default limit comes back.
                command.Parameters.AddWithValue("@limit_id", (object)limit_id ?? DBNull.Value);
                SqlCeDataReader dataReader = command.ExecuteReader();

                // If several rows match, say one by ID and another by name, each is converted and
                // the last one read is returned.
                while (dataReader.Read())
                {
                    // The image column comes back as byte[] and is passed to
                    // CopperLimit.setBytesStructure.
                    byte[] arr = (byte[])dataReader.GetValue(dataReader.GetOrdinal(COPPER_LIMIT_BIN.Split(' ')[0]));
                    limit = CopperLimit.setBytesStructure(arr);
                }

                connect.Close();
                connect.Dispose();
                dataReader.Dispose();
                command.Dispose();

                return limit;
            }
        }

        /// <summary>
        /// Insert the Copper Limit into the database.
        /// </summary>
        /// <param name="test_limit">The limit to store.</param>
        /// <param name="filename">Name of the limit.</param>
        /// <param name="limit_id">ID of the limit.</param>
        /// <returns>Error code.</returns>
        public LimitDatabase.ErrorCodeDB insertCopperLimit(CopperLimit.TestLimit test_limit,
                                                           string filename,
                                                           string limit_id)
        {
            lock (_lock_db)
            {
                SqlCeConnection connect = new SqlCeConnection(connectionString);
                connect.Open();

                SqlCeCommand command = connect.CreateCommand();
                command.CommandText = COPPER_LIMIT_TABLE;
                // TableDirect opens the CopperLimit table by name, with no SQL, so a record can be
                // built for it.
                command.CommandType = System.Data.CommandType.TableDirect;

                SqlCeResultSet resultSet = command.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord record = resultSet.CreateRecord();

                // Only a limit with nMaxLimitFreq above 0 is stored; 0 or less returns
                // INVALID_FORMAT without inserting anything.
                if (test_limit.nMaxLimitFreq > 0)
                {
                    record.SetValue(record.GetOrdinal(COPPER_LIMIT_ID.Split(' ')[0]), limit_id);
                    record.SetValue(record.GetOrdinal(COPPER_LIMIT_NAME.Split(' ')[0]), filename);
                    // The structure is stored in the image column as the byte array from
                    // CopperLimit.getBytesStructure.
                    record.SetValue(record.GetOrdinal(COPPER_LIMIT_BIN.Split(' ')[0]), CopperLimit.getBytesStructure(test_limit));

                    // A duplicate ID violates the unique index made in createLimitDatabase; the
                    // database then rejects the row by throwing, not by an error code.
                    resultSet.Insert(record);

                    connect.Close();
                    connect.Dispose();
                    resultSet.Dispose();
                    command.Dispose();

                    return LimitDatabase.ErrorCodeDB.SUCCESSFUL;
                }

                connect.Close();
                connect.Dispose();
                resultSet.Dispose();
                command.Dispose();
                
                return LimitDatabase.ErrorCodeDB.INVALID_FORMAT;
            }
        }

        //***********************************************************************
        public LimitDatabase.Version checkDatabaseVersionCompatibility()
        {
            // Starts as 0.0 with every flag false.
            LimitDatabase.Version version = new LimitDatabase.Version();

            lock (_lock_db)
            {
                SqlCeConnection connect = new SqlCeConnection(connectionString);
                SqlCeCommand command;

                // Open the database connection.
                try
                {
                    // If the connection cannot be opened, the result keeps 0.0 and Compatible is
                    // false.
                    connect.Open();
                    command = connect.CreateCommand();
                }
                catch
                {
                    version.Compatible = false;
                    return version;
                }

                // Database Version
                command.CommandText = String.Format("SELECT * FROM Version");
                SqlCeDataReader version_reader = command.ExecuteReader();

                // The last Version row read wins; an empty table leaves 0.0, which fails the check
                // because bMAJOR is 1.
                while (version_reader.Read())
                {
                    version.Major = version_reader.GetByte(version_reader.GetOrdinal(MAJOR.Split(' ')[0]));
                    version.Minor = version_reader.GetByte(version_reader.GetOrdinal(MINOR.Split(' ')[0]));
                }

                // Stored 1.0 is compatible; 1.1 or 2.0 is not. Beta and Converted play no part.
                if ((version.Major == bMAJOR) && (version.Minor == bMINOR))
                    version.Compatible = true;
                else
                    version.Compatible = false;

                connect.Close();
                connect.Dispose();
                version_reader.Dispose();
                command.Dispose();

                return version;
            }
        }

#endregion
    }
}
