/*
 * Handles renames in the project tree and a few other tree, device and view tasks of the main
 * form. A label edit is validated first. Renaming the root renames the project's database file on
 * disk. Renaming any deeper level rewrites the project database: the new branch name is inserted,
 * each test record under the old name is repointed to it, and the old branch is removed. The root
 * node's Tag and dataGridViewTestResults.Tag share one Database_1_0 instance, so whenever that
 * instance is replaced both must be set again. The tree menu handlers expand, collapse, sort and
 * rebuild nodes from the database, and an owner-draw handler paints the selection. The device
 * helpers wrap their remote calls between CeRapiInit and CeRapiUninit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using CodeVendor.Controls;
using eXport;
using eXport.APIs.DatabaseModule;
using eXport.GUIs.Miscellaneous;
using eXport.Localization;
using eXport.Properties;
using eXport.Structure;
using Microsoft.Win32;

/// <summary>
/// Applies to the whole assembly, not just this class: it declares the assembly not CLS-compliant,
/// so compilers do not check its public surface against CLS rules.
/// </summary>
[ assembly: CLSCompliant(false) ]

namespace eXport.GUIs.Main
{
    /// <summary>
    /// Class file for the JReporter Form.
    /// </summary>
    public partial class eXport : Form
    {
        #region Treeview Utilites

    #region ForTreeViewNodeModification
        /// <summary>
        /// Perform Database Update based on Edited Hierarchy Node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewProject_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Check for special chars, to cancel before dealing with context.
            if (e.Label != null)
            {
                // Only the root node has no parent, and its label becomes the project database
                // file name. So only there are the characters that Windows forbids in file names
                // rejected; deeper levels may contain them.
                if (e.Node.Parent == null)
                {
                    // Check to see if the first node was edited (Project File).
                    // If yes, filter filenames.
                    if (e.Label.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
                    {
                        // Cancelling makes the TreeView restore the old text. The return skips all
                        // database and file work, so nothing on disk changes.
                        e.CancelEdit = true;
                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        return;
                    }
                }

                // Single quotes are refused at every level, root included, before any database or
                // file access takes place.
                if(e.Label.IndexOfAny(new char[] { '\'' }) != -1)
                {
                    e.CancelEdit = true;
                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;
                }
            }

            // One Hierarchy value is reused and mutated in each case arm. Its fields are first
            // filled with the new name for the existence check and insert. The edited field is
            // then switched back to the old name, so the later calls find and remove the old
            // branch.
            Structure.CommonStructure.Hierarchy tempHierarchy = new Structure.CommonStructure.Hierarchy();
            TreeNode editedNode = e.Node;
            Database_1_0 tempDatabase;
            DataTable tempDt;
            String EditedSite;
            String EditedSiteName;

            // A null label means the edit ended without new text, for example through Escape. The
            // whole body is then skipped and the node keeps its text without any cancel.
            if (e.Label != null) // Prevents from crashing when deleting last root node.
            {
                // Stored in the form field nodeText, so the typed text stays available outside
                // this handler.
                nodeText = e.Label.ToString();

                //Prevent crashing on esc key during root node renaming
                if (nodeText_beforeEdit == nodeText) {
                    e.CancelEdit = true;
                    return;
                }

                // The limit is 39 characters: a 40-character label takes this branch and is
                // cancelled, while a 39-character label passes on.
                if (e.Label.Length >= 40)
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Max_Char_Hierarchy, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    e.CancelEdit = true;
                    return;
                }
                // An empty label skips the switch and falls through to the cancel at the end of
                // the method, so a node can never be renamed to nothing.
                if (e.Label != String.Empty)
                {
                    String data;
                    // The node's Level is cast straight onto HierarchyType. The arms below reach
                    // ancestors by counting Parent hops: the site is one hop above a building and
                    // five above a panel. This only works while each enum value equals its depth
                    // in the tree.
                    switch (((Structure.CommonStructure.HierarchyType)editedNode.Level))
                    {
                        case Structure.CommonStructure.HierarchyType.PROJECT:

                            #region Root Node - PROJECT

                            // The project node's Tag holds the open Database_1_0 of that project;
                            // deeper arms fetch it through getCurrentProjectNode instead.
                            tempDatabase = (Database_1_0)editedNode.Tag; // loads database at the node
                            // Cuts the file name off the end to keep the folder. Example: for
                            // C:\data\Old.x, Path.GetFileName gives Old.x (5 characters), and
                            // removing the last 5 characters leaves C:\data\ with its trailing
                            // separator.
                            data = tempDatabase.filepath.Remove(tempDatabase.filepath.Length - (Path.GetFileName(tempDatabase.filepath).Length)); // retrieves the folder path
                            // Appends the new label and the project database extension resource to
                            // build the target file path. Any single quote is mapped to a double
                            // quote, the same mapping this handler applies to every stored name.
                            data = data.Insert(data.Length, e.Label.Replace("'","\"") + Resources.EXPORT_PROJECT_DATABASE_EXT); // constructs the new path
                            
                            // The database is closed before its file is copied, deleted or moved.
                            // Every cancel path below opens a new Database_1_0 on the old path, so
                            // the node never keeps a closed instance.
                            tempDatabase.closeDatabase(); // closes the previous database                                                                                 

                            if (File.Exists(data)) // if the path already exists
                            {
                                // An existing file at the target path is only replaced after the
                                // user confirms it; choosing No cancels the rename.
                                if (CustomMessageBox.Show(GlobalStrings.MessageBox_Overwrite_Existed_PRX, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Question) == DialogResult.Yes)
                                {
                                    // When the target path equals the current path there is
                                    // nothing to copy. The code goes on and opens the database
                                    // again at that same path.
                                    if (!tempDatabase.filepath.Equals(data)) // if the path is NOT the same as the previous one
                                    {
                                        try
                                        {
                                            // Uses copy-with-overwrite followed by delete because
                                            // File.Move refuses a destination that already exists.
                                            // The old file is deleted only after the copy
                                            // succeeds.
                                            File.Copy(tempDatabase.filepath, data, true); // copy database over the existing path
                                            File.Delete(tempDatabase.filepath); // remove database from the previous path
                                        }
                                        catch
                                        {
                                            // Any failure in the copy or the delete cancels the
                                            // edit and reopens the database from its old path.
                                            CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                            e.CancelEdit = true;
                                            editedNode.Tag = new Database_1_0(tempDatabase.filepath); // reopen the previous database
                                            // The results grid may hold the instance that was just
                                            // closed. If it does, it is pointed at the reopened
                                            // instance so the grid and the node stay in step.
                                            if (dataGridViewTestResults.Tag == tempDatabase)
                                            {
                                                dataGridViewTestResults.Tag = editedNode.Tag;
                                            }
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    e.CancelEdit = true;
                                    // The user declined the overwrite, so the old file is reopened
                                    // and the node keeps its name.
                                    editedNode.Tag = new Database_1_0(tempDatabase.filepath); // reopen the previous database
                                    if (dataGridViewTestResults.Tag == tempDatabase)
                                    {
                                        dataGridViewTestResults.Tag = editedNode.Tag;
                                    }
                                    return;
                                }
                            }
                            else // if the path doesn't exist
                            {
                                // No file exists at the target, so a plain move renames the
                                // database file.
                                File.Move(tempDatabase.filepath, data); // move database to the new path
                            }

                            // If the renamed file was the default project, default_prx follows it
                            // to the new path. The check uses the old path held by the closed
                            // instance.
                            if(tempDatabase.filepath == default_prx)
                            {
                                default_prx = data;
                            }

                            // Name becomes the new file name without its extension, which is the
                            // mapped label.
                            editedNode.Name = Path.GetFileNameWithoutExtension(data); // update root node title
                            // Opens a new Database_1_0 on the new path; the old instance is not
                            // reused.
                            editedNode.Tag = new Database_1_0(data); // update root node data
                            // storeRecentOpen records the new path for the Recent Open menu.
                            this.storeRecentOpen(data); // update Recent Open menu

                            // Unlike the cancel paths, this always points the results grid at the
                            // project database, whatever it showed before.
                            dataGridViewTestResults.Tag = editedNode.Tag; // update Summary Result data grid to the project

                            #endregion

                            break;

                        case Structure.CommonStructure.HierarchyType.SITE:

                            #region Updating SITE Name - Replacing inexisting item.

                            // Non-root levels take the database from getCurrentProjectNode,
                            // because only a project node's Tag holds a Database_1_0.
                            tempDatabase = (Database_1_0)getCurrentProjectNode().Tag;

                            // Only the site field is set, so the check asks whether a site with
                            // the new name already exists.
                            tempHierarchy.site = e.Label;

                            //check the new label to be unique in the hierarchy
                            if (tempDatabase.hierarchyExist(tempHierarchy))
                            {
                                // If the new site name already exists, OK merges the edited site
                                // into it and Cancel leaves everything as it was.
                                if (CustomMessageBox.Show("\"" + e.Label.ToString() + "\" - " + GlobalStrings.MessageBox_NameExisting1 + Environment.NewLine + Environment.NewLine + GlobalStrings.MessageBox_NameExisting2 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting3 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting4, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OKCancel, CustomMessageBox.CustomIcon.Information) == DialogResult.OK)
                                {
                                    //insert hierarchy to get a new tree id
                                    tempDatabase.insertHierarchyTree(tempHierarchy);
                                    //delete previous hierarchy for the new id
                                    tempHierarchy.site = editedNode.Name;
                                    tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                    // Reads the summary rows of the old site. Each row's
                                    // Autotest_ID is passed to updateColumnValue with the new name
                                    // and the SITE update type, so test records are repointed
                                    // before the old branch is removed.
                                    tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                    foreach (DataRow row in tempDt.Rows)
                                    {
                                        // The column name is the first space-separated token of
                                        // the definition string: splitting "Autotest_ID
                                        // nvarchar(50) NOT NULL" on spaces gives "Autotest_ID",
                                        // and its column index selects the cell. The cast assumes
                                        // that cell holds a string.
                                        EditedSite = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                        //toinsert in resultdetails
                                        tempDatabase.updateColumnValue(EditedSite, e.Label.Replace("'", "\""), Database_1_0.UpdateType.SITE);
                                    }
                                    // Removes the old site branch only after its records were
                                    // updated, while tempHierarchy still holds the old site name.
                                    tempDatabase.removeHierachryTree(tempHierarchy);

                                    //remove the node from the tree
                                    editedNode.Remove();

                                    // The edited node was removed from the tree just above,
                                    // because its records now sit under the existing name.
                                    // ShowingRecAfterDel runs only when HeronGlobal.GlobalVar is
                                    // 0.
                                    if (HeronGlobal.GlobalVar == 0)
                                    { ShowingRecAfterDel(); }
                                }
                                else
                                {
                                    // Declining the merge leaves the database untouched, and the
                                    // cancel restores the old label.
                                    e.CancelEdit = true;
                                    return;
                                }
                            }
                            else
                            {
                                // The name is not in use yet. The same insert, repoint and remove
                                // sequence runs, but the node stays in the tree and is renamed at
                                // the end.
                                tempDatabase.insertHierarchyTree(tempHierarchy);
                                tempHierarchy.site = editedNode.Name;
                                tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                foreach (DataRow row in tempDt.Rows)
                                {
                                    EditedSiteName = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                    // Each record under the old site gets the new site name, with
                                    // the same quote mapping as the node name.
                                    tempDatabase.updateColumnValue(EditedSiteName, e.Label.Replace("'", "\""), Database_1_0.UpdateType.SITE);
                                }
                                tempDatabase.removeHierachryTree(tempHierarchy);
                            }
                            #endregion

                            break;

                        // A building name only needs to be unique within its site, so the check
                        // and the insert carry the parent site name as well.
                        case Structure.CommonStructure.HierarchyType.BUILDING:

                            #region Updating BUILDING Name

                            tempDatabase = (Database_1_0)getCurrentProjectNode().Tag;

                            // Ancestor names come from the nodes' Name properties, not their Text,
                            // so Names must match the names stored in the database.
                            tempHierarchy.site = editedNode.Parent.Name;
                            tempHierarchy.building = e.Label;

                            //check the new label to be unique in the hierarchy
                            if (tempDatabase.hierarchyExist(tempHierarchy))
                            {
                                // OK merges this building into the existing one of the same name
                                // under the same site.
                                if (CustomMessageBox.Show("\"" + e.Label.ToString() + "\" - " + GlobalStrings.MessageBox_NameExisting1 + Environment.NewLine + Environment.NewLine + GlobalStrings.MessageBox_NameExisting2 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting3 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting4, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OKCancel, CustomMessageBox.CustomIcon.Information) == DialogResult.OK)
                                {
                                    //insert hierarchy to get a new tree id
                                    tempDatabase.insertHierarchyTree(tempHierarchy);
                                    //delete previous hierarchy for the new id
                                    tempHierarchy.building = editedNode.Name;
                                    tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                    tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                    foreach (DataRow row in tempDt.Rows)
                                    {
                                        EditedSite = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                        //toinsert in resultdetails
                                        tempDatabase.updateColumnValue(EditedSite, e.Label.Replace("'", "\""), Database_1_0.UpdateType.BUILDING);
                                    }
                                    // The old building branch is removed with site and old
                                    // building set, so other buildings of the site are untouched.
                                    tempDatabase.removeHierachryTree(tempHierarchy);

                                    //remove the node from the tree
                                    editedNode.Remove();

                                    if (HeronGlobal.GlobalVar == 0)
                                    { ShowingRecAfterDel(); }
                                }
                                else
                                {
                                    // Cancelling restores the old label, and no database call has
                                    // been made in this case.
                                    e.CancelEdit = true;
                                    return;
                                }
                            }
                            else
                            {
                                // New building name: insert it, repoint its records with the
                                // BUILDING update type, then remove the old branch.
                                tempDatabase.insertHierarchyTree(tempHierarchy);
                                tempHierarchy.building = editedNode.Name;
                                tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                foreach (DataRow row in tempDt.Rows)
                                {
                                    EditedSiteName = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                    tempDatabase.updateColumnValue(EditedSiteName, e.Label.Replace("'", "\""), Database_1_0.UpdateType.BUILDING);
                                }
                                tempDatabase.removeHierachryTree(tempHierarchy);
                            }

                            #endregion

                            break;

                        // A floor is unique within its site and building, so both ancestor names
                        // go into the key.
                        case Structure.CommonStructure.HierarchyType.FLOOR:

                            #region Updating FLOOR Name

                            tempDatabase = (Database_1_0)getCurrentProjectNode().Tag;

                            // For a floor node the grandparent holds the site name and the parent
                            // holds the building name.
                            tempHierarchy.site = editedNode.Parent.Parent.Name;
                            tempHierarchy.building = editedNode.Parent.Name;
                            tempHierarchy.floor = e.Label;

                            //check the new label to be unique in the hierarchy
                            if (tempDatabase.hierarchyExist(tempHierarchy))
                            {
                                // OK merges the edited floor into the existing floor of the same
                                // name under the same building.
                                if (CustomMessageBox.Show("\"" + e.Label.ToString() + "\" - " + GlobalStrings.MessageBox_NameExisting1 + Environment.NewLine + Environment.NewLine + GlobalStrings.MessageBox_NameExisting2 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting3 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting4, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OKCancel, CustomMessageBox.CustomIcon.Information) == DialogResult.OK)
                                {
                                    //insert hierarchy to get a new tree id
                                    tempDatabase.insertHierarchyTree(tempHierarchy);
                                    //delete previous hierarchy for the new id
                                    tempHierarchy.floor = editedNode.Name;
                                    tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                    tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                    foreach (DataRow row in tempDt.Rows)
                                    {
                                        EditedSite = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                        //toinsert in resultdetails
                                        tempDatabase.updateColumnValue(EditedSite, e.Label.Replace("'", "\""), Database_1_0.UpdateType.FLOOR);
                                    }
                                    // Removes the old floor branch only after every summary row
                                    // under it has the new floor name.
                                    tempDatabase.removeHierachryTree(tempHierarchy);

                                    //remove the node from the tree
                                    editedNode.Remove();

                                    if (HeronGlobal.GlobalVar == 0)
                                    { ShowingRecAfterDel(); }
                                }
                                else
                                {
                                    e.CancelEdit = true;
                                    return;
                                }
                            }
                            else
                            {
                                // New floor name: the records are repointed with the FLOOR update
                                // type and the node stays.
                                tempDatabase.insertHierarchyTree(tempHierarchy);
                                tempHierarchy.floor = editedNode.Name;
                                tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                foreach (DataRow row in tempDt.Rows)
                                {
                                    EditedSiteName = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                    tempDatabase.updateColumnValue(EditedSiteName, e.Label.Replace("'", "\""), Database_1_0.UpdateType.FLOOR);
                                }
                                tempDatabase.removeHierachryTree(tempHierarchy);
                            }

                            #endregion

                            break;

                        // A room key needs site, building and floor, which are three, two and one
                        // Parent hops above it.
                        case Structure.CommonStructure.HierarchyType.ROOM:

                        #region Updating ROOM Name

                            tempDatabase = (Database_1_0)getCurrentProjectNode().Tag;

                            // Three hops up from a room reach its site node.
                            tempHierarchy.site = editedNode.Parent.Parent.Parent.Name;
                            tempHierarchy.building = editedNode.Parent.Parent.Name;
                            tempHierarchy.floor = editedNode.Parent.Name;
                            tempHierarchy.room = e.Label;

                            //check the new label to be unique in the hierarchy
                            if (tempDatabase.hierarchyExist(tempHierarchy))
                            {
                                // OK merges the edited room into the existing room of the same
                                // name in the same floor.
                                if (CustomMessageBox.Show("\"" + e.Label.ToString() + "\" - " + GlobalStrings.MessageBox_NameExisting1 + Environment.NewLine + Environment.NewLine + GlobalStrings.MessageBox_NameExisting2 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting3 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting4, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OKCancel, CustomMessageBox.CustomIcon.Information) == DialogResult.OK)
                                {
                                    //insert hierarchy to get a new tree id
                                    tempDatabase.insertHierarchyTree(tempHierarchy);
                                    //delete previous hierarchy for the new id
                                    tempHierarchy.room = editedNode.Name;
                                    tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                    tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                    foreach (DataRow row in tempDt.Rows)
                                    {
                                        EditedSite = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                        //toinsert in resultdetails
                                        tempDatabase.updateColumnValue(EditedSite, e.Label.Replace("'", "\""), Database_1_0.UpdateType.ROOM);
                                    }
                                    // Removes the old room branch after its test records were
                                    // moved to the new room name.
                                    tempDatabase.removeHierachryTree(tempHierarchy);

                                    //remove the node from the tree
                                    editedNode.Remove();

                                    if (HeronGlobal.GlobalVar == 0)
                                    {ShowingRecAfterDel(); }
                                }
                                else
                                {
                                    e.CancelEdit = true;
                                    return;
                                }
                            }
                            else
                            {
                                // New room name: insert it, repoint the records with the ROOM
                                // update type, then remove the old branch.
                                tempDatabase.insertHierarchyTree(tempHierarchy);
                                tempHierarchy.room = editedNode.Name;
                                tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                foreach (DataRow row in tempDt.Rows)
                                {
                                    EditedSiteName = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                    tempDatabase.updateColumnValue(EditedSiteName, e.Label.Replace("'", "\""), Database_1_0.UpdateType.ROOM);
                                }
                                tempDatabase.removeHierachryTree(tempHierarchy);
                            }
                            #endregion

                            break;

                        // A rack key holds four ancestor names; the site is four Parent hops above
                        // the rack.
                        case Structure.CommonStructure.HierarchyType.RACK:

                            #region Updating RACK Name

                            tempDatabase = (Database_1_0)getCurrentProjectNode().Tag;

                            // Example: rack node, parent room, grandparent floor, then building,
                            // then site at the fourth hop.
                            tempHierarchy.site = editedNode.Parent.Parent.Parent.Parent.Name;
                            tempHierarchy.building = editedNode.Parent.Parent.Parent.Name;
                            tempHierarchy.floor = editedNode.Parent.Parent.Name;
                            tempHierarchy.room = editedNode.Parent.Name;
                            tempHierarchy.rack = e.Label;

                            //check the new label to be unique in the hierarchy
                            if (tempDatabase.hierarchyExist(tempHierarchy))
                            {
                                // OK merges the edited rack into the existing rack of the same
                                // name in the same room.
                                if (CustomMessageBox.Show("\"" + e.Label.ToString() + "\" - " + GlobalStrings.MessageBox_NameExisting1 + Environment.NewLine + Environment.NewLine + GlobalStrings.MessageBox_NameExisting2 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting3 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting4, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OKCancel, CustomMessageBox.CustomIcon.Information) == DialogResult.OK)
                                {
                                    //insert hierarchy to get a new tree id
                                    tempDatabase.insertHierarchyTree(tempHierarchy);
                                    //delete previous hierarchy for the new id
                                    tempHierarchy.rack = editedNode.Name;
                                    tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                    tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                    foreach (DataRow row in tempDt.Rows)
                                    {
                                        EditedSite = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                        //toinsert in resultdetails
                                        tempDatabase.updateColumnValue(EditedSite, e.Label.Replace("'", "\""), Database_1_0.UpdateType.RACK);
                                    }
                                    // Removes the old rack branch after its records have been
                                    // updated.
                                    tempDatabase.removeHierachryTree(tempHierarchy);

                                    //remove the node from the tree
                                    editedNode.Remove();

                                    if (HeronGlobal.GlobalVar == 0)
                                    { ShowingRecAfterDel(); }
                                }
                                else
                                {
                                    e.CancelEdit = true;
                                    return;
                                }
                            }
                            else
                            {
                                // New rack name: insert it, repoint the records with the RACK
                                // update type, then remove the old branch.
                                tempDatabase.insertHierarchyTree(tempHierarchy);
                                tempHierarchy.rack = editedNode.Name;
                                tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                foreach (DataRow row in tempDt.Rows)
                                {
                                    EditedSiteName = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                    tempDatabase.updateColumnValue(EditedSiteName, e.Label.Replace("'", "\""), Database_1_0.UpdateType.RACK);
                                }
                                tempDatabase.removeHierachryTree(tempHierarchy);
                            }

                            #endregion

                            break;

                        // A panel is the deepest level handled here; its key carries all five
                        // ancestor names.
                        case Structure.CommonStructure.HierarchyType.PANEL:

                            #region Updating PANEL  Name

                            tempDatabase = (Database_1_0)getCurrentProjectNode().Tag;

                            // The site is five Parent hops above a panel.
                            tempHierarchy.site = editedNode.Parent.Parent.Parent.Parent.Parent.Name;
                            tempHierarchy.building = editedNode.Parent.Parent.Parent.Parent.Name;
                            tempHierarchy.floor = editedNode.Parent.Parent.Parent.Name;
                            tempHierarchy.room = editedNode.Parent.Parent.Name;
                            tempHierarchy.rack = editedNode.Parent.Name;
                            tempHierarchy.panel = e.Label;

                            //check the new label to be unique in the hierarchy
                            if (tempDatabase.hierarchyExist(tempHierarchy))
                            {
                                // OK merges the edited panel into the existing panel of the same
                                // name in the same rack.
                                if (CustomMessageBox.Show("\"" + e.Label.ToString() + "\" - " + GlobalStrings.MessageBox_NameExisting1 + Environment.NewLine + Environment.NewLine + GlobalStrings.MessageBox_NameExisting2 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting3 + Environment.NewLine + GlobalStrings.MessageBox_NameExisting4, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OKCancel, CustomMessageBox.CustomIcon.Information) == DialogResult.OK)
                                {
                                    //insert hierarchy to get a new tree id
                                    tempDatabase.insertHierarchyTree(tempHierarchy);
                                    //delete previous hierarchy for the new id
                                    tempHierarchy.panel = editedNode.Name;
                                    tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                    tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                    foreach (DataRow row in tempDt.Rows)
                                    {
                                        EditedSite = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                        //toinsert in resultdetails
                                        tempDatabase.updateColumnValue(EditedSite, e.Label.Replace("'", "\""), Database_1_0.UpdateType.PANEL);
                                    }
                                    // Removes the old panel branch after its records point at the
                                    // new panel name.
                                    tempDatabase.removeHierachryTree(tempHierarchy);

                                    //remove the node from the tree
                                    editedNode.Remove();

                                    if (HeronGlobal.GlobalVar == 0)
                                    { ShowingRecAfterDel(); }
                                }
                                else
                                {
                                    e.CancelEdit = true;
                                    return;
                                }
                            }
                            else
                            {
                                // New panel name: insert it, repoint the records with the PANEL
                                // update type, then remove the old branch.
                                tempDatabase.insertHierarchyTree(tempHierarchy);
                                tempHierarchy.panel = editedNode.Name;
                                tempDatabase.getTestResultFromHierarchy(tempHierarchy);
                                tempDt = tempDatabase.getSummaryResult(tempHierarchy);
                                foreach (DataRow row in tempDt.Rows)
                                {
                                    EditedSiteName = (String)(row.ItemArray[tempDt.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                                    tempDatabase.updateColumnValue(EditedSiteName, e.Label.Replace("'", "\""), Database_1_0.UpdateType.PANEL);
                                }
                                tempDatabase.removeHierachryTree(tempHierarchy);
                            }

                            #endregion

                            break;
                        // Any other level changes nothing in the database, but the node's Name
                        // below is still updated.
                        default:

                            break;
                    }

                    // Finally, if successfull, rename treenode to remove possible single quotes in project name.
                    editedNode.Name = e.Label.Replace("'", "\"");
                    // Returning without a cancel keeps the edit, so the TreeView shows the label
                    // as typed while Name holds the quote-mapped text.
                    return;
                }
                // Reached only for an empty label, which is refused.
                e.CancelEdit = true;
            }
        }
    #endregion
        
    #region ForMenuItemJReporterTreeOption_Expand-Collapse-Sort

        /// <summary>
        /// Expands the tree, then rebuilds every hierarchy branch of the current project from its
        /// database and expands again so the new nodes are shown open.
        /// </summary>
        private void expandAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first ExpandAll runs only when the tree has nodes. The status is set to Ready
            // here and again at the end.
            if (this.treeViewProject.Nodes.Count > 0)
            {
                this.treeViewProject.ExpandAll();
                this.updateAppStatus(AppStatus.Ready);
            }

            Structure.CommonStructure.Hierarchy[] hierarchies;
            // Assumes getCurrentProjectNode returns a node whose Tag is the project's
            // Database_1_0.
            Database_1_0 projectDatabase = (Database_1_0)getCurrentProjectNode().Tag;

            // Any exception from the title update is swallowed, so the rebuild still runs.
            try
            {
                // The title reads "product - project node text".
                this.Text = String.Format("{0} - {1}", AboutBox.AssemblyProduct, getCurrentProjectNode().Text);
            }
            catch (Exception)
            {
            }

            // Marks the app as processing during the rebuild; it is set back to Ready at the end.
            this.updateAppStatus(AppStatus.Processing);

            // Rebuild every level of the hierarchy under the project node
            hierarchies = projectDatabase.getFullHierarchyTree();
            // For each hierarchy record, nodes are created from site down to panel, each call
            // given the full chain of names above it. A child's create call therefore always
            // follows its parent's within the same record.
            foreach (Structure.CommonStructure.Hierarchy hierarchy in hierarchies)
            {
                createSiteNode(this.treeViewProject, getCurrentProjectNode().Name, hierarchy.site);
                createBuildingNode(this.treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building);
                createFloorNode(this.treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building, hierarchy.floor);
                createRoomNode(this.treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building, hierarchy.floor, hierarchy.room);
                createRackNode(this.treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building, hierarchy.floor, hierarchy.room, hierarchy.rack);
                createPanelNode(this.treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building, hierarchy.floor, hierarchy.room, hierarchy.rack, hierarchy.panel);
            }

            // Expands a second time so the nodes just created are shown open too.
            this.treeViewProject.ExpandAll();
            this.updateAppStatus(AppStatus.Ready);
        }

        private void collapseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Collapses all nodes; it has no effect on the database.
            this.treeViewProject.CollapseAll();
        }

        private void sortingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sorts with the TreeView's sorter; with no TreeViewNodeSorter set, nodes are ordered
            // alphabetically by Text.
            this.treeViewProject.Sort();
        }

        /// <summary>
        /// Owner-draw handler that keeps the selected node painted in highlight colours even when
        /// the tree does not have focus.
        /// </summary>
        private void DrawTreeNodeHighlightSelectedEvenWithoutFocus(object sender, DrawTreeNodeEventArgs e)
        {
            TreeView tree = (TreeView)sender;
            Color foreColor;
            // Only the tree's SelectedNode gets the highlight fill and the focus rectangle.
            if (e.Node == tree.SelectedNode)
            {
                foreColor = SystemColors.HighlightText;
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, foreColor, SystemColors.Highlight);
            }
            else
            {
                // A node without its own colour (Color.Empty) falls back to the tree's ForeColor.
                foreColor = e.Node.ForeColor == Color.Empty ? tree.ForeColor : e.Node.ForeColor;
                // Every node's bounds are filled first, so the text is drawn over a cleared
                // background.
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
            }
            Point p = e.Bounds.Location;
            // If NodeFont is null, the tree's font is used; the text is drawn at the top-left
            // corner of the node's bounds.
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? e.Node.TreeView.Font, p, foreColor);
        }

        #endregion

        /// <summary>
        /// Expands every ancestor of a node up to the root.
        /// </summary>
        public void expandTreeNodeFromRoot(TreeNode cur_node)
        {
            // Walks up from the node and expands each ancestor. The node itself is not expanded,
            // and a root node at Level 0 changes nothing.
            while(cur_node.Level > 0)
            {
                cur_node = cur_node.Parent;
                cur_node.Expand();
            }
        }

        /// <summary>
        /// This method will search recursively an item in TreeNode.
        /// </summary>
        /// <param name="itemId">the item id to search.</param>
        /// <param name="rootNode">the root node to search.</param>
        /// <returns>the TreeNode with the specified item id value.</returns>
        public TreeNode searchTreeNode(string itemId, TreeNode rootNode)
        {
            // Depth-first, pre-order search: each child is tested, then its whole subtree, before
            // the next sibling, so the first match in that order is returned. rootNode itself is
            // never tested.
            foreach (TreeNode node in rootNode.Nodes)
            {
                // check the itemID value on the root level
                if (node.Tag.Equals(itemId))
                {
                    // The match uses Tag.Equals with the id string, so only nodes whose Tag equals
                    // that string are found.
                    return node;
                }
                else
                {
                    // loof for the item in sub-levels of the root
                    TreeNode resultNode = this.searchTreeNode(itemId, node);
                    // A null from the subtree means no match there, and the search moves on to the
                    // next sibling.
                    if (resultNode != null)
                    {
                        return resultNode;
                    }
                }
            }
            // Returns null when no descendant matches, including when rootNode has no children.
            return null;
        }
        #endregion

        /// <summary>
        /// Runs the Task Killer Routine to Kill a Remote Process
        /// </summary>
        /// <param name="proc_name"></param>
        private void killDeviceProc(String proc_name)
        {
            // Each path after this init calls CeRapiUninit once: the catch calls it before
            // returning, and the success path calls it after the try.
            CeRapiInit();
                
            try
            {
                // Test the temporary path
                if (!System.Devices.RemoteDirectory.Exists(wxpert, Resources.EXPORT_TEMPPATH))
                {
                    // Creates the temporary folder on the device if it is missing, before the
                    // terminator is copied into it.
                    System.Devices.RemoteDirectory.CreateDirectory(wxpert, Resources.EXPORT_TEMPPATH);
                }
                //copy the proc terminator to the mobile device
                System.Devices.RemoteFile.CopyFileToDevice(wxpert, Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), PROCTERM_FILENAME), Path.Combine(Resources.EXPORT_TEMPPATH, Resources.PROCTERM_PROC_NAME), true);
                //run the proc terminator with the argument
                wxpert.CreateProcess(Path.Combine(Resources.EXPORT_TEMPPATH, Resources.PROCTERM_PROC_NAME), proc_name, System.Devices.ProcessCreationFlags.None);
                // wait for 4 sec for the proc terminator to close the process
                Thread.Sleep(4000);
                // delete the proc terminator
                System.Devices.RemoteFile.Delete(wxpert, Path.Combine(Resources.EXPORT_TEMPPATH, Resources.PROCTERM_PROC_NAME));
                // Deletes the temporary folder recursively, so anything else inside it is removed
                // as well.
                System.Devices.RemoteDirectory.Delete(wxpert, Resources.EXPORT_TEMPPATH, true);
            }
            catch
            {
                // Any exception from the copy, launch, wait or cleanup steps shows this same
                // message and ends the method.
                CustomMessageBox.Show(GlobalStrings.MessageBox_Active_Sync_Not_Present, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                CeRapiUninit();
                return;
            }
            CeRapiUninit();
        }

        /// <summary>
        /// Launches the XSave.exe
        /// </summary>
        private void launchXSave()
        {
            // Uses the same init and uninit bracket as killDeviceProc. The process is started with
            // no arguments and is not waited on, so uninit runs right after the launch.
            CeRapiInit();
                
            // If the file is absent on the device, nothing is launched and no message is shown.
            if (System.Devices.RemoteFile.Exists(wxpert, Resources.XSAVE_FILE_PATH))
            {
                wxpert.CreateProcess(Resources.XSAVE_FILE_PATH, String.Empty, System.Devices.ProcessCreationFlags.None);
            }
                
            CeRapiUninit();
        }

        /// <summary>
        /// Clears All The UI Items From Summary View.
        /// </summary>
        private void clearSummaryView()
        {
            // Hides the six result groupers (overall and summary for MPO, Fiber and Copper); their
            // contents are left unchanged.
            grouperMPOOverallResult.Visible = false;
            grouperMPOSummaryResults.Visible = false;
            grouperFiberOverallResult.Visible = false;
            grouperFiberSummaryResults.Visible = false;
            grouperCopperOverallResult.Visible = false;
            grouperCopperSummaryResults.Visible = false;
        }
    }
}
