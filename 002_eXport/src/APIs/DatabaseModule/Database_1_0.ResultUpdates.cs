/*
 * Writes edits to single rows of the TestResult table in a SQL Server Compact database, and merges
 * whole DataTables of test records into that table. Most methods first check database version
 * compatibility, then take the shared _lock_db lock and open a fresh connection. Row edits seek
 * the row by autotest id through the AUTOTEST_IDX index on an updatable result set, set columns
 * and call Update. Two methods instead run parameterised UPDATE statements and report success only
 * when a row changed. Successful edits clear the shared IsSave flag, and the merge deletes
 * matching ids and bulk-copies the new rows in one transaction.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using ErikEJ.SqlCe;
using System.Collections.Generic;
using System.Windows.Forms;
using eXport.Structure;
using eXport.Localization;


namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {

        #region Public Methods

        /// <summary>
        /// Update Test Result.
        /// </summary>
        /// <param name="autotest_id">Autotest id (serial number)</param>
        /// <param name="hierarchy">class Hierarchy)</param>
        /// <returns>Return true if record has been successfuly updated, otherwise false.</returns>
        public bool updateTestResult(String autotest_id, CommonStructure.Hierarchy hierarchy)
        {

            // The version check runs before the lock is taken, so an incompatible file gets an
            // error box and false back without the table being opened.
            if (!checkDatabaseVersionCompatibility().Compatible)
            {

                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible,
                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return false;
            }

            // All database work here is serialised on the one _lock_db object, so only one of
            // these methods touches the file at a time, even though each opens its own connection.
            lock (_lock_db)
            {
                // Each call builds and opens its own connection from connectionString and closes
                // and disposes it on both return paths below.
                SqlCeConnection srCon = new SqlCeConnection(connectionString);

                srCon.Open();

                SqlCeCommand srCommand = srCon.CreateCommand();
                srCommand.CommandText = TEST_RESULT_TABLE;
                // TableDirect opens the table itself rather than a query, which together with
                // IndexName is what lets Seek run against an index.
                srCommand.CommandType = CommandType.TableDirect;

                //Seek the index so we can use DataReader and insert custom hierarchy
                srCommand.IndexName = AUTOTEST_IDX;
                // Updatable is what allows SetValue and Update to write back into the current row;
                // without it those calls cannot change the table.
                SqlCeResultSet result = srCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable);

                // Seek with FirstEqual places the cursor on the first index entry equal to
                // autotest_id and returns false when no row has that id.
                if (result.Seek(DbSeekOptions.FirstEqual, autotest_id))
                {
                    // Seek only positions the cursor; Read makes that row current so the Get and
                    // Set calls act on it.
                    result.Read();
                    // Column names are taken as the text before the first space of each constant,
                    // so a constant of the form "Name rest" resolves "Name" via GetOrdinal. A null
                    // hierarchy field stores a fixed placeholder, e.g. a null site writes
                    // "Unspecified-Site", so all six columns always get a value.
                    if (hierarchy.site != null)
                        result.SetValue(result.GetOrdinal(SITE.Split(' ')[0]), hierarchy.site);
                    else
                        result.SetValue(result.GetOrdinal(SITE.Split(' ')[0]), "Unspecified-Site");

                    if (hierarchy.building != null)
                        result.SetValue(result.GetOrdinal(BUILDING.Split(' ')[0]), hierarchy.building);
                    else
                        result.SetValue(result.GetOrdinal(BUILDING.Split(' ')[0]), "Unspecified-Building");

                    if (hierarchy.floor != null)
                        result.SetValue(result.GetOrdinal(FLOOR.Split(' ')[0]), hierarchy.floor);
                    else
                        result.SetValue(result.GetOrdinal(FLOOR.Split(' ')[0]), "Unspecified-Floor");

                    if (hierarchy.room != null)
                        result.SetValue(result.GetOrdinal(ROOM.Split(' ')[0]), hierarchy.room);
                    else
                        result.SetValue(result.GetOrdinal(ROOM.Split(' ')[0]), "Unspecified-Room");

                    if (hierarchy.rack != null)
                        result.SetValue(result.GetOrdinal(RACK.Split(' ')[0]), hierarchy.rack);
                    else
                        result.SetValue(result.GetOrdinal(RACK.Split(' ')[0]), "Unspecified-Rack");

                    if (hierarchy.panel != null)
                        result.SetValue(result.GetOrdinal(PATCH_PANEL.Split(' ')[0]), hierarchy.panel);
                    else
                        result.SetValue(result.GetOrdinal(PATCH_PANEL.Split(' ')[0]), "Unspecified-Panel");

                    // One Update writes all six hierarchy columns to the row together after every
                    // SetValue is done.
                    result.Update();
                    // The shared IsSave flag is cleared only when a row was actually written; the
                    // not-found path leaves it unchanged.
                    IsSave = false;
                    srCon.Close();
                    srCon.Dispose();
                    result.Dispose();
                    srCommand.Dispose();

                    return true;
                }
                else
                {
                    // No row with this id: nothing is written and false is returned.
                    srCon.Close();
                    srCon.Dispose();
                    result.Dispose();
                    srCommand.Dispose();

                    return false;
                }
            }
        }


        /// <summary>
        /// Update  PlotsStream
        /// </summary>
        /// <param name="autotest_id">serial number</param>
        /// <param name="updateData">data stream to update the plots stream</param>
        /// <returns></returns>
        public ErrorCodeDB zalronexUpdate(String autotest_id, Byte[] updateData)
        {
            // Unlike the seek-based methods, this one skips the version compatibility check and
            // shows no message boxes.
            lock (_lock_db)
            {
                SqlCeConnection srCon = new SqlCeConnection(connectionString);

                srCon.Open();
                SqlCeCommand srCommand = srCon.CreateCommand();



                // The statement changes every row whose Autotest_ID matches, not only the first,
                // and string.Format with no arguments returns the text unchanged.
                string sSQL = string.Format("UPDATE TestResult SET Plots_Stream=@updateData WHERE Autotest_ID=@autotest_id");

                //Add Value Parameter To Avoid SQL Injection
                srCommand.CommandText = sSQL;
                // The byte array is bound as a parameter value, so the blob replaces Plots_Stream
                // as a whole.
                srCommand.Parameters.Add("@updateData", updateData);
                srCommand.Parameters.Add("@autotest_id", autotest_id);
                // ExecuteNonQuery returns the count of updated rows, which is the only signal this
                // method has of whether the id existed.
                int rowsAffected = srCommand.ExecuteNonQuery();
                srCommand.Dispose();                
                srCon.Close();
                srCon.Dispose();

                // Zero rows means no record had this id, and that is reported as SQL_ERROR; one or
                // more rows gives SUCCESSFUL.
                if (rowsAffected > 0)
                    return ErrorCodeDB.SUCCESSFUL;
                else
                    return ErrorCodeDB.SQL_ERROR;
            }
        } 

        /// <summary>
        /// Overwrites the operator, site contact, site address and site notes columns of each row
        /// matching autotest_id in a single parameterised UPDATE; like zalronexUpdate it has no
        /// compatibility check and reports SQL_ERROR when no row matched.
        /// </summary>
        public ErrorCodeDB SiteInfoUpdate(String sOperator,String sContact,String sAddress,String sNotes,String autotest_id)
        {
            lock (_lock_db)
            {
                SqlCeConnection srCon = new SqlCeConnection(connectionString);

                srCon.Open();
                SqlCeCommand srCommand = srCon.CreateCommand();

                // All four columns are set in one statement, so they change together or not at all
                // for a given row.
                string sSQL = string.Format("UPDATE TestResult SET operator=@sOperator,site_contact=@sContact,site_address=@sAddress,site_notes=@sNotes WHERE Autotest_ID=@autotest_id");

                //Add Value Parameter To Avoid SQL Injection
                srCommand.CommandText = sSQL;

                
                //---Parameter Passing ---//
                srCommand.Parameters.Add("@sOperator", sOperator);
                srCommand.Parameters.Add("@sContact", sContact);
                srCommand.Parameters.Add("@sAddress", sAddress);
                srCommand.Parameters.Add("@sNotes", sNotes);
                srCommand.Parameters.Add("@autotest_id", autotest_id);
                int rowsAffected = srCommand.ExecuteNonQuery();
                srCommand.Dispose();
                srCon.Close();
                srCon.Dispose();

                // Success is judged only by the affected row count, the same rule as
                // zalronexUpdate.
                if (rowsAffected > 0)
                    return ErrorCodeDB.SUCCESSFUL;
                else
                    return ErrorCodeDB.SQL_ERROR;
            }
        }
        /// <summary>
        /// Updates column CABLE_PAIRING
        /// </summary>
        /// <param name="autotest_id">serial number</param>
        /// <param name="cable_pairing">T568A or T568B</param>
        /// <returns></returns>
        public bool convertCablePairing(String autotest_id, CablePairing cable_pairing)
        {
            // An incompatible database stops the conversion before any connection is opened and
            // returns false after showing the error box.
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible, 
                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return false;
            }

            lock (_lock_db)
            {
                SqlCeConnection srCon = new SqlCeConnection(connectionString);

                srCon.Open();
                SqlCeCommand srCommand = srCon.CreateCommand();
                srCommand.CommandText = TEST_RESULT_TABLE;
                srCommand.CommandType = CommandType.TableDirect;

                //Seek the index so we can use DataReader
                srCommand.IndexName = AUTOTEST_IDX;
                SqlCeResultSet result = srCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable);
                // A missing id falls through to the final else and returns false.
                if (result.Seek(DbSeekOptions.FirstEqual, autotest_id))
                {
                    result.Read();
                    // The stored test type text is converted with getTestTypeFromString, and only
                    // COPPER records get a cable pairing; any other test type returns false with
                    // the row untouched.
                    if ((CommonStructure.getTestTypeFromString(result.GetString(result.GetOrdinal(TEST_TYPE.Split(' ')[0])))) == CommonStructure.TestType.COPPER)
                    {
                        // The enum is written as the literal text "T568A" or "T568B", and each
                        // case calls Update straight after SetValue.
                        switch (cable_pairing)
                        {
                            case CablePairing.T568A:
                                result.SetValue(result.GetOrdinal(CABLE_PAIRING.Split(' ')[0]), "T568A");
                                result.Update();
                                break;
                            case CablePairing.T568B:
                                result.SetValue(result.GetOrdinal(CABLE_PAIRING.Split(' ')[0]), "T568B");
                                result.Update();
                                break;
                        }
                        IsSave = false;
                        srCon.Close();
                        srCon.Dispose();
                        result.Dispose();
                        srCommand.Dispose();

                        return true;
                    }
                    else
                    {
                        // The record exists but is not copper, so resources are released and false
                        // is returned without clearing IsSave.
                        srCon.Close();
                        srCon.Dispose();
                        result.Dispose();
                        srCommand.Dispose();

                        return false;
                    }
                }
                else
                {
                    srCon.Close();
                    srCon.Dispose();
                    result.Dispose();
                    srCommand.Dispose();

                    return false;
                }
            }
        }

        /// <summary>
        /// Replaces Cable Name of Operator Name.
        /// </summary>
        /// <param name="autotest_id">serial number</param>
        /// <param name="old_replace">Text to be replaced (leave empty if want to replace full column text)</param>
        /// <param name="new_replace">New text</param>
        /// <param name="replace_type">CABLE_NAME, OPERATOR_NAME (if OPERATOR_NAME, it'll use the Remote Operator)</param>
        /// <returns></returns>
        public bool replaceLabelName(String autotest_id, String old_replace, String new_replace, ReplaceType replace_type)
        {
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible,
                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return false;
            }

            lock (_lock_db)
            {
                SqlCeConnection srCon = new SqlCeConnection(connectionString);

                srCon.Open();
                SqlCeCommand srCommand = srCon.CreateCommand();
                srCommand.CommandText = TEST_RESULT_TABLE;
                srCommand.CommandType = CommandType.TableDirect;
                //Seek the index so we can use DataReader
                srCommand.IndexName = AUTOTEST_IDX;
                SqlCeResultSet result = srCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable);
                if (result.Seek(DbSeekOptions.FirstEqual, autotest_id))
                {
                    result.Read();
                    // The replace type picks which column is edited: CABLE_NAME edits the
                    // CABLE_LABEL column and OPERATOR_NAME edits the OPERATOR column.
                    switch (replace_type)
                    {
                        case ReplaceType.CABLE_NAME:
                            // The current cable label is read from the row so that a partial
                            // replacement can be applied to it.
                            string cable_name = result.GetString(result.GetOrdinal(CABLE_LABEL.Split(' ')[0]));
                            // Cable name equals to Cable Label
                            if (old_replace != string.Empty)
                            {
                                    // String.Replace swaps every case-sensitive occurrence, e.g.
                                    // label "Cab-01-Cab" with old "Cab" and new "X" becomes
                                    // "X-01-X".
                                    cable_name = cable_name.Replace(old_replace, new_replace);
                            }
                            else
                            {
                                // An empty old_replace means overwrite the whole value; this
                                // branch is also needed because String.Replace throws when its
                                // search text is empty.
                                cable_name = new_replace;
                            }

                            result.SetValue(result.GetOrdinal(CABLE_LABEL.Split(' ')[0]), cable_name);
                            result.Update();

                            break;

                        case ReplaceType.OPERATOR_NAME:
                            // Same rule as the cable label: partial replace when old_replace has
                            // text, full overwrite when it is empty.
                            string remote_opt = result.GetString(result.GetOrdinal(OPERATOR.Split(' ')[0]));
                            if (old_replace != string.Empty)
                            {                                
                                    remote_opt = remote_opt.Replace(old_replace, new_replace);
                            }
                            else
                            {
                                remote_opt = new_replace;
                            }
                            result.SetValue(result.GetOrdinal(OPERATOR.Split(' ')[0]), remote_opt);
                            result.Update();

                            break;
                    }
                    // Reached for every replace type once the row was found, so true means the row
                    // existed, and IsSave is cleared.
                    IsSave = false;
                    srCon.Close();
                    srCon.Dispose();
                    result.Dispose();
                    srCommand.Dispose();
                    return true;
                }
                else
                {
                    srCon.Close();
                    srCon.Dispose();
                    result.Dispose();
                    srCommand.Dispose();

                    return false;
                }
            }
        }

        /// <summary>
        /// Sets one hierarchy column of the row matching autotest_id, picked by update_type, to the
        /// text form of value, returning false for an incompatible database or a missing id.
        /// </summary>
        public bool updateColumnValue(String autotest_id, object value, UpdateType update_type)
        {
            if (!checkDatabaseVersionCompatibility().Compatible)
            {

                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible,
                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return false;
            }

            lock (_lock_db)
            {
                SqlCeConnection srCon = new SqlCeConnection(connectionString);

                srCon.Open();

                SqlCeCommand srCommand = srCon.CreateCommand();
                srCommand.CommandText = TEST_RESULT_TABLE;
                srCommand.CommandType = CommandType.TableDirect;

                //Seek the index so we can use DataReader and insert custom hierarchy
                srCommand.IndexName = AUTOTEST_IDX;
                SqlCeResultSet result = srCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable);

                if (result.Seek(DbSeekOptions.FirstEqual, autotest_id))
                {
                    result.Read();
                    // Each case maps an UpdateType to its column constant and saves the row
                    // straight away with Update.
                    switch (update_type)
                    {
                        case UpdateType.SITE:
                                // value is stored through ToString, so any object becomes text,
                                // e.g. the integer 3 is saved as "3".
                                result.SetValue(result.GetOrdinal(SITE.Split(' ')[0]), value.ToString());
                                result.Update();
                            break;

                        case UpdateType.BUILDING:
                                result.SetValue(result.GetOrdinal(BUILDING.Split(' ')[0]), value.ToString());
                                result.Update();
                            break;

                            case UpdateType.FLOOR:
                                result.SetValue(result.GetOrdinal(FLOOR.Split(' ')[0]), value.ToString());
                                result.Update();
                                break;

                            case UpdateType.ROOM:
                                result.SetValue(result.GetOrdinal(ROOM.Split(' ')[0]), value.ToString());
                                result.Update();
                                break;

                            case UpdateType.RACK:
                                result.SetValue(result.GetOrdinal(RACK.Split(' ')[0]), value.ToString());
                                result.Update();
                                break;
                            
                            case UpdateType.PANEL:
                                result.SetValue(result.GetOrdinal(PATCH_PANEL.Split(' ')[0]), value.ToString());
                                result.Update();                      
                            break;
                    }
                    IsSave = false;
                    srCon.Close();
                    srCon.Dispose();
                    result.Dispose();
                    srCommand.Dispose();

                    return true;
                }
                else
                {
                    srCon.Close();
                    srCon.Dispose();
                    result.Dispose();
                    srCommand.Dispose();

                    return false;
                }
            }
        }

        /// <summary>
        /// Merge Data Table results with the database. (this will erase all duplicate records 
        /// and save the new records instead)
        /// </summary>
        /// <param name="all_table">Test records to merge</param>
        /// <returns></returns>
        public ErrorCodeDB mergeTableResults(DataTable all_table)
        {
            // Check Compatibility
            if (!checkDatabaseVersionCompatibility().Compatible)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Export_File_Incompatible, GlobalStrings.MessageBox_Version_Incompatible,
                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return ErrorCodeDB.VERSION_INCOMPATIBLE;
            }

            // A null table returns the VERSION_INCOMPATIBLE code without a message box, so callers
            // cannot tell it apart from a failed version check.
            if (all_table == null)
                return ErrorCodeDB.VERSION_INCOMPATIBLE;


            // The lock is held for the whole delete-and-copy sequence, so no other method here can
            // read or change the table in between.
            lock (_lock_db)
            {
                SqlCeConnection sourceConnection = null;

                sourceConnection = new SqlCeConnection(connectionString);
                sourceConnection.Open();
                SqlCeCommand selectCommand = sourceConnection.CreateCommand();
                selectCommand.CommandText = string.Format("SELECT * FROM {0}", TEST_RESULT_TABLE);
                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(selectCommand);

                // KeepIdentity writes the identity values carried in all_table instead of letting
                // the database assign new ones. The deletes and the copy run in one transaction, so
                // a failed copy puts the deleted records back.
                SqlCeTransaction transaction = sourceConnection.BeginTransaction();
                SqlCeBulkCopy bulk = new SqlCeBulkCopy(sourceConnection, SqlCeBulkCopyOptions.KeepIdentity, transaction);
                try
                {
                    // Holds the autotest id of every incoming row; these are the records deleted
                    // before the copy so the new versions replace them.
                    List<String> autotestIDs = new List<string>();

                    //Bulkcopy the data in the source and insert it into the target table
                    bulk.DestinationTableName = TEST_RESULT_TABLE;

                    // collect all autotest ids to be removed
                    if (all_table.Rows.Count > 0)
                    {
                        foreach (DataRow row in all_table.Rows)
                        {
                            // The id column is found by name with IndexOf on the incoming table's
                            // columns, and each value is taken as text via ToString.
                            autotestIDs.Add(row.ItemArray[all_table.Columns.IndexOf(AUTOTEST_ID.Split(' ')[0])].ToString());
                        }
                    }
                    
                    // remove all duplicates
                    // start deleting from the target database all test records with autotestids from the list removing duplicate!
                    removeTestResults(autotestIDs.ToArray(), transaction);
                    // IsSave is cleared before the copy is tried, so it is false whether or not
                    // WriteToServer succeeds.
                    IsSave = false;
                    try
                    {
                        // copy the test records to the target database
                        bulk.WriteToServer(all_table);
                        // Commit makes the deletes and the inserted rows permanent together; it
                        // runs only if the whole bulk copy finished.
                        transaction.Commit();
                    }
                    catch (SqlCeException sqlce)
                    {
                        // Rollback undoes the copy and the deletes, so the table keeps its records
                        // as they were before the merge.
                        transaction.Rollback();
                        // Known failures are recognised by matching text inside the exception
                        // message: a duplicate id in the unique index or a database over its size
                        // limit get localised messages, and any other error shows its raw message.
                        if (sqlce.Message.Contains("A duplicate value cannot be inserted into a unique index. [ Table name = TestResult,Constraint name = Autotest_IDX ]"))
                         CustomMessageBox.Show(GlobalStrings.MessageBox_Duplicate_Records_Found, GlobalStrings.MessageBox_Warning,
                                CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        else if (sqlce.Message.Contains("The database file is larger than the configured maximum database size. This setting takes effect on the first concurrent database connection only."))
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Project_Max_Size, GlobalStrings.MessageBox_Warning,
                                CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        else CustomMessageBox.Show(sqlce.Message, "Fatal Error",
                               CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);


                    }
                }
                finally
                {
                    // Disposal runs in finally, so the bulk copier and transaction are released
                    // even when an exception other than SqlCeException leaves the try block.
                    if (bulk != null)
                        bulk.Dispose();
                    transaction.Dispose();
                }

                // This point is reached even after a failed WriteToServer (its deletes rolled
                // back), and the method then returns SUCCESSFUL, because the catch only shows a
                // message.
                sourceConnection.Close();
                sourceConnection.Dispose();

                dataAdapter.Dispose();
                selectCommand.Dispose();

                return ErrorCodeDB.SUCCESSFUL;
            }
        }
        #endregion
    }
}
