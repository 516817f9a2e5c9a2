/*
 * Implements the project tree's drag-and-drop and builds its nodes on the main form. DragEnter
 * picks an effect from the dragged data: file paths become Move, a List<string> of test IDs
 * becomes Copy, and anything else becomes Link, such as a node dragged out of this tree in
 * MouseDown. DragDrop then branches. A Copy drop reassigns or merges test results into the
 * dropped-on location. A Move drop opens project database files, first copying network ones into a
 * local Network folder. A Link drop copies one location's detail results into another project's
 * database. The database work runs on background workers, whose completion handlers refresh the
 * tree and reset progress and status. The create*Node methods build the project, site, building,
 * floor, room, rack and panel levels, each keyed by Name. The project node's Tag holds its
 * Database_1_0 and each lower node's Tag holds a HierarchyType; the drop handlers climb these to
 * rebuild a Hierarchy and find the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;
using CodeVendor.Controls;
using eXport.APIs;
using eXport.APIs.DatabaseModule;
using eXport.Localization;
using eXport.Properties;
using eXport.Structure;
using static eXport.Structure.CommonStructure;
using Security.Windows.Forms;
using PdfSharp.Pdf;
using ZALRONEX.Device;
using ZALRONEX.MPO;

namespace eXport.GUIs.Main
{
    // Summary class, forms used by summary
    public partial class eXport : Form
    {
        // shlwapi's PathIsNetworkPath in managed code, so that it answers on every platform: a UNC
        // path, or a path on a network drive.
        static bool PathIsNetworkPath(string pszPath)
        {
            // Both slash styles count as a UNC prefix, so "\\server\share\a.db" returns true
            // before any drive lookup is made.
            if (pszPath.StartsWith(@"\\") || pszPath.StartsWith("//"))
                return true;
            // A path with no root, such as "a.db", gets an empty root here and falls through to
            // false below.
            string root = Path.GetPathRoot(pszPath);
            try
            {
                // For "Z:\data\a.db" the root is "Z:\", and the answer depends on whether Windows
                // reports that drive as mapped to a network share.
                return !string.IsNullOrEmpty(root) && new DriveInfo(root).DriveType == DriveType.Network;
            }
            catch (ArgumentException)
            {
                // DriveInfo rejects roots it cannot treat as a drive name; such paths are reported
                // as not networked rather than failing the drop.
                return false;
            }
        }
        /// <summary>
        /// Win32 logon used to get a token for the credentials typed into UserCredentialsDialog; a
        /// nonzero return means success and the token is written to phToken.
        /// </summary>
        [DllImport("advapi32.DLL", SetLastError = true)]
        extern static int LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
        /// <summary>
        /// Win32 call that releases a handle, such as the token returned by LogonUser.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        extern static bool CloseHandle(IntPtr hObject);

        /* drag and drop for treeview */
        private void treeViewProject_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Exceptions are swallowed, for example when getCurrentProjectNode returns null
                // because no project is loaded and .Text would throw.
                Text = string.Format("{0} - {1}", AboutBox.AssemblyProduct, getCurrentProjectNode().Text);
            }
            catch (Exception) { }

            // The sender is the tree the drop landed on; the drop point is converted from screen
            // coordinates against it.
            TreeView tempTreeView2 = (TreeView)sender;

            // copy testresult
            if (e.AllowedEffect == DragDropEffects.Copy)
            {
                // DragEnter switches the tree to Normal drawing for the drag, and this restores
                // owner-drawn text once a test result drop arrives.
                tempTreeView2.DrawMode = TreeViewDrawMode.OwnerDrawText;

                Point DropPoint = tempTreeView2.PointToClient(new Point(e.X, e.Y));
                TreeNode DropNode = tempTreeView2.GetNodeAt(DropPoint);
                if (DropNode == null)
                    return;
                // Walks from the dropped-on node up to the project root, filling one Hierarchy
                // field per ancestor from its HierarchyType tag. Dropping on a ROOM node fills
                // room, floor, building and site, and leaves rack and panel unset. Dropping on the
                // project node itself leaves every field unset.
                Hierarchy hierarchy = new Hierarchy();
                TreeNode node = DropNode;
                while (node.Level > 0)
                {
                    switch ((HierarchyType)node.Tag)
                    {
                        case HierarchyType.SITE: hierarchy.site = node.Name; break;
                        case HierarchyType.BUILDING: hierarchy.building = node.Name; break;
                        case HierarchyType.FLOOR: hierarchy.floor = node.Name; break;
                        case HierarchyType.ROOM: hierarchy.room = node.Name; break;
                        case HierarchyType.RACK: hierarchy.rack = node.Name; break;
                        case HierarchyType.PANEL: hierarchy.panel = node.Name; break;
                    }
                    node = node.Parent;
                }
                // Clears the hover highlight and records the drop node as the last click, which a
                // later Link drag reads as its source.
                DropNode.BackColor = Color.White;
                prev_nodeclick_arg = new TreeNodeMouseClickEventArgs(DropNode, MouseButtons.Left, 1, DropPoint.X, DropPoint.Y);

                CopyArgs args = new CopyArgs();
                // The payload is the list of test IDs that made DragEnter choose Copy.
                args.autotest_ids = (List<string>)e.Data.GetData(typeof(List<string>)); //"Autotest_ID"
                args.hierarchy = hierarchy;
                // After the loop, node is the level-0 project node, whose Tag holds that project's
                // Database_1_0; the source database is the one the results grid is showing.
                args.dest_db = (Database_1_0)node.Tag;
                args.src_db = (Database_1_0)dataGridViewTestResults.Tag;

                // same database: move the test results within it
                if (args.dest_db.Equals(args.src_db))
                {
                    updateAppStatus(AppStatus.Processing);
                    backgroundWorkerCopyTestResults.RunWorkerAsync(args);
                    return;
                }

                // show confirm if exists
                if (CustomMessageBox.Show(GlobalStrings.MessageBox_Copy_Test_Results, GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Warning) == DialogResult.Yes)
                {
                    updateAppStatus(AppStatus.Processing);
                    backgroundWorkerCopyOverTestResults.RunWorkerAsync(args);
                }

            } // copy testresult
            else if (e.Effect == DragDropEffects.Move)
            {
                // The FileDrop payload is an array of full paths, one per dropped file.
                string[] file = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                foreach (string filename in file)
                {
                    // extension
                    if (Path.GetExtension(filename).Equals(Resources.EXPORT_PROJECT_DATABASE_EXT))
                    {
                        string temp = filename;
                        // is file location on network
                        if (PathIsNetworkPath(temp))
                        {
                            // stored it locally too
                            UserCredentialsDialog dlg = new UserCredentialsDialog(Path.GetPathRoot(temp));

                            IntPtr tokenHandle = new IntPtr(0);
                            WindowsIdentity tempWindowsIdentity = null;
                            WindowsImpersonationContext impersonatedUser = null;
                            try
                            {
                                WindowsIdentity.GetCurrent();

                                // directory not exist
                                if (!Directory.Exists(Path.GetDirectoryName(temp)))
                                {
                                    if (dlg.ShowDialog() == DialogResult.OK && LogonUser(dlg.User, dlg.Domain, dlg.PasswordToString(), 9, 0, ref tokenHandle) != 0)
                                    {
                                        tempWindowsIdentity = new WindowsIdentity(tokenHandle);
                                        impersonatedUser = tempWindowsIdentity.Impersonate();
                                    }
                                    else
                                    {
                                        CustomMessageBox.Show(GlobalStrings.MessageBox_Logon_Fail, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                        return;
                                    }
                                }

                                // check existance if yes some copy over mode combine data to exist data
                                temp = Path.Combine(Path.GetDirectoryName(default_prx), Path.Combine("Network", Path.GetFileName(filename)));

                                if (!Directory.Exists(Path.GetDirectoryName(temp)))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(temp));
                                }

                                // open unc path
                                if (Directory.Exists(Path.GetDirectoryName(GetUNCPath(filename))))
                                {
                                    // Overwrite is allowed, so reopening the same network file
                                    // replaces the earlier local copy.
                                    File.Copy(GetUNCPath(filename), temp, true);
                                }
                                else
                                {
                                    CustomMessageBox.Show(GlobalStrings.MessageBox_Logon_Fail, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error); ;
                                    // Impersonation is undone on this failure path; on the
                                    // success path it is undone in the finally block.
                                    if (impersonatedUser != null)
                                        impersonatedUser.Undo();
                                    return;
                                }
                            }
                            finally
                            {
                                // Runs on every exit from the try, including the early returns, so
                                // the impersonation state and the dialog are handed off or
                                // released before the handler continues.
                                EndImpersonation(impersonatedUser, tempWindowsIdentity, tokenHandle);
                                if (dlg != null)
                                    dlg.Dispose();
                            }
                        }

                        // The tree node is built from temp, which is the local copy for a network
                        // file and the dropped path otherwise. The recent-files list stores the
                        // path as it was dropped.
                        createProjectNode(treeViewProject, temp);
                        storeRecentOpen(filename);
                    }

                }
                // Reloads once, after every dropped file has been handled.
                loadCurrentProject();
                loadSummaryView();
            }
            else if (e.Effect == DragDropEffects.Link)
            {
                // Link drop: the source is the node recorded in prev_nodeclick_arg, and the target
                // is the node under the cursor. Dropping on empty space does nothing.
                tempTreeView2.DrawMode = TreeViewDrawMode.OwnerDrawText;
                Hierarchy source_hierarchy = new Hierarchy();
                Hierarchy target_hierarchy = new Hierarchy();
                Point DropPoint = tempTreeView2.PointToClient(new Point(e.X, e.Y));
                TreeNode NewTarget = tempTreeView2.GetNodeAt(DropPoint);
                if (NewTarget == null)
                    return;
                TreeNode source = prev_nodeclick_arg.Node;
                System.Collections.Generic.List<string> autotestIDs = new List<string>();

                //find autotest id set source
                TreeNode n = source;
                // Same upward walk as in the Copy branch. It builds the source Hierarchy and
                // leaves n on the source project node, whose Tag gives the source database.
                while (n.Level > 0)
                {
                    switch ((HierarchyType)n.Tag)
                    {
                        case HierarchyType.SITE: source_hierarchy.site = n.Name; break;
                        case HierarchyType.BUILDING: source_hierarchy.building = n.Name; break;
                        case HierarchyType.FLOOR: source_hierarchy.floor = n.Name; break;
                        case HierarchyType.ROOM: source_hierarchy.room = n.Name; break;
                        case HierarchyType.RACK: source_hierarchy.rack = n.Name; break;
                        case HierarchyType.PANEL: source_hierarchy.panel = n.Name; break;
                    }
                    n = n.Parent;
                }
                Database_1_0 databaseSrc = (Database_1_0)n.Tag;

                DataTable firsresult = databaseSrc.getSummaryResult(source_hierarchy);
                foreach (DataRow testresultrow in firsresult.Rows)
                {
                    // The column name is the first word of a column definition string, so this
                    // reads the "Autotest_ID" column of each summary row under the source
                    // location.
                    autotestIDs.Add((string)testresultrow["Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0]]);
                }

                //find target
                n = NewTarget;
                // A second walk does the same for the target, ending on the target project node
                // and its database.
                while (n.Level > 0)
                {
                    switch ((HierarchyType)n.Tag)
                    {
                        case HierarchyType.SITE: target_hierarchy.site = n.Name; break;
                        case HierarchyType.BUILDING: target_hierarchy.building = n.Name; break;
                        case HierarchyType.FLOOR: target_hierarchy.floor = n.Name; break;
                        case HierarchyType.ROOM: target_hierarchy.room = n.Name; break;
                        case HierarchyType.RACK: target_hierarchy.rack = n.Name; break;
                        case HierarchyType.PANEL: target_hierarchy.panel = n.Name; break;
                    }
                    n = n.Parent;
                }
                Database_1_0 databaseTarget = (Database_1_0)n.Tag;
                NewTarget.BackColor = Color.White;
                // The target becomes the remembered node, so a following Link drag starts from
                // here.
                prev_nodeclick_arg = new TreeNodeMouseClickEventArgs(NewTarget, MouseButtons.Left, 1, DropPoint.X, DropPoint.Y);

                CopyArgs args = new CopyArgs();
                args.autotest_ids = autotestIDs;
                // The hierarchy passed is the source one; the copy-project worker reads only the
                // IDs and the two databases.
                args.hierarchy = source_hierarchy;
                args.dest_db = databaseTarget;
                args.src_db = databaseSrc;

                // if equal stop
                if (args.dest_db.Equals(args.src_db))
                    return;

                // show confirm if exists
                if (CustomMessageBox.Show(GlobalStrings.MessageBox_Copy_Test_Results, GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Warning) == DialogResult.Yes)
                {
                    updateAppStatus(AppStatus.Processing);
                    backgroundWorkerCopyProject.RunWorkerAsync(args);
                }

            }
        }
        /// <summary>
        /// Shared completion pattern: redraw the tree from the databases, clear the progress bar
        /// and return the status to Ready.
        /// </summary>
        private void backgroundWorkerCopyTestResults_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            refreshTreeView();
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
        }
        /// <summary>
        /// Reassigns each ID's test result to the dropped-on hierarchy in the destination database.
        /// Progress is reported before each step, so 4 IDs report 0, 1, 2 and 3 of 4.
        /// </summary>
        private void backgroundWorkerCopyTestResults_DoWork(object sender, DoWorkEventArgs e)
        {
            int progress_val = 0;
            CopyArgs cargs = ((CopyArgs)e.Argument);
            foreach (string str in cargs.autotest_ids)
            {
                updateProgressBar(progress_val++, cargs.autotest_ids.Count);
                cargs.dest_db.updateTestResult(str, cargs.hierarchy);
            }
        }
        private void backgroundWorkerCopyOverTestResult_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            refreshTreeView();
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
        }
        private void backgroundWorkerCopyOverTestResult_DoWork(object sender, DoWorkEventArgs e)
        {
            // Two passes over the IDs share one counter against twice the count. With 3 IDs, the
            // merge pass reports 0 to 2 of 6 and the update pass reports 3 to 5 of 6.
            int progress_val = 0;
            CopyArgs cargs = ((CopyArgs)e.Argument);
            DataTable tbl = new DataTable();
            foreach (string str1 in cargs.autotest_ids)
            {
                updateProgressBar(progress_val++, cargs.autotest_ids.Count * 2);
                // The detail rows of every ID are gathered into one table, so the destination
                // receives a single merge call instead of one per ID.
                tbl.Merge(cargs.src_db.getDetailCopperResultTable(str1));
            }
            // 1st merge two tables
            cargs.dest_db.mergeTableResults(tbl);

            // 2nd merge test result table
            foreach (string str2 in cargs.autotest_ids)
            {
                updateProgressBar(progress_val++, cargs.autotest_ids.Count * 2);
                cargs.dest_db.updateTestResult(str2, cargs.hierarchy);
            }
        }
        private void backgroundWorkerCopyProject_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            refreshTreeView();
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
        }
        /// <summary>
        /// Copies the detail rows for all IDs under the source location into the target database in
        /// one merge, without changing any hierarchy.
        /// </summary>
        private void backgroundWorkerCopyProject_DoWork(object sender, DoWorkEventArgs e)
        {
            int progress_val = 0;
            CopyArgs cargs = ((CopyArgs)e.Argument);
            DataTable tbl = new DataTable();
            foreach (string str1 in cargs.autotest_ids)
            {
                // Progress runs from 0 to count-1 of count, one step per ID fetched.
                updateProgressBar(progress_val++, cargs.autotest_ids.Count);
                tbl.Merge(cargs.src_db.getDetailCopperResultTable(str1));
            }
            // 1st merge two tables
            cargs.dest_db.mergeTableResults(tbl);
        }
        private void treeViewProject_DragEnter(object sender, DragEventArgs e)
        {
            // Normal drawing during the drag; DragDrop restores owner-drawn text for the Copy and
            // Link drops.
            treeViewProject.DrawMode = TreeViewDrawMode.Normal;
            // The order sets priority: files first, then a test ID list, and anything else,
            // including a dragged tree node, falls to Link.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(typeof(List<string>)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        private void treeViewProject_DragLeave(object sender, EventArgs e)
        {
            // Clears the highlight left on hover_node when the drag leaves the tree without
            // dropping.
            hover_node.BackColor = Color.White;
        }

        /// <summary>
        /// Adds one root node per project, keyed by the file name without its extension.
        /// C:\p\Alpha.ext gets the key "Alpha", so a second file named Alpha from another folder is
        /// not added.
        /// </summary>
        private void createProjectNode(TreeView treeViewProject, string project_path)
        {
            // toolstrip
            toolStripStatusLabelSelectedRow.Visible = false;

            if (!treeViewProject.Nodes.ContainsKey(Path.GetFileNameWithoutExtension(project_path)))
            {
                TreeNode tempProjectApp = new TreeNode();
                // prename
                tempProjectApp.Text = Path.GetFileNameWithoutExtension(project_path);

                // tag : data base
                tempProjectApp.Tag = new Database_1_0(project_path);
                tempProjectApp.Name = Path.GetFileNameWithoutExtension(project_path);

                tempProjectApp.ImageIndex = 0;
                tempProjectApp.SelectedImageIndex = 0;

                // ToolTipText
                tempProjectApp.ToolTipText = project_path;

                // The new project becomes the selection, so getCurrentProjectNode returns it
                // afterwards.
                treeViewProject.Nodes.Add(tempProjectApp);
                treeViewProject.SelectedNode = tempProjectApp;
            }
        }

        /// <summary>
        /// Adds a site under an existing project node; the project must already exist, or the Nodes
        /// lookup yields null and throws. Empty or already-present names are skipped.
        /// </summary>
        private void createSiteNode(TreeView treeViewProject, string project_name, string site_name)
        {
            TreeNode tempBuilding = new TreeNode();
            if (!treeViewProject.Nodes[project_name].Nodes.ContainsKey(site_name) && site_name != string.Empty)
            {

                // check "Unspecified-Site"
                if (site_name.Contains("Unspecified-Site"))
                {
                    tempBuilding.Text = "-";
                }
                else
                {
                    tempBuilding.Text = site_name;
                }

                // Below the root, every Tag is a HierarchyType, and the drop handlers and
                // MouseDown cast it back to find the node's level.
                tempBuilding.Tag = HierarchyType.SITE; // make sure this node at certian level of tree
                tempBuilding.Name = site_name;

                // Image indexes follow depth: 0 for a project, 1 for a site, up to 6 for a panel.
                tempBuilding.ImageIndex = 1;
                tempBuilding.SelectedImageIndex = 1;

                tempBuilding.ToolTipText = GlobalStrings.Context_Site;

                treeViewProject.Nodes[project_name].Nodes.Add(tempBuilding);
            }
        }

        /// <summary>
        /// Same pattern one level down: the project and site nodes must exist, and empty or
        /// duplicate building names are skipped.
        /// </summary>
        private void createBuildingNode(TreeView treeViewProject, string project_name, string site_name, string building_name)
        {
            TreeNode tempBuilding = new TreeNode();
            if (!treeViewProject.Nodes[project_name].Nodes[site_name].Nodes.ContainsKey(building_name) && building_name != string.Empty)
            {

                // check "Unspecified-Building"
                if (building_name.Contains("Unspecified-Building"))
                {
                    tempBuilding.Text = "-";
                }
                else
                {
                    tempBuilding.Text = building_name;
                }

                tempBuilding.Tag = HierarchyType.BUILDING; // make sure this node at certian level of tree
                tempBuilding.Name = building_name;

                tempBuilding.ImageIndex = 2;
                tempBuilding.SelectedImageIndex = 2;

                tempBuilding.ToolTipText = GlobalStrings.Context_Building;

                treeViewProject.Nodes[project_name].Nodes[site_name].Nodes.Add(tempBuilding);
            }
        }

        /// <summary>
        /// Adds a floor. The null check covers only a missing building; the project and site must
        /// already exist or the chained lookups throw first.
        /// </summary>
        private void createFloorNode(TreeView treeViewProject, string project_name, string site_name, string building_name, string floor_name)
        {
            TreeNode tempFloor = new TreeNode();
            TreeNode existing_building_node = treeViewProject.Nodes[project_name];
            existing_building_node = existing_building_node.Nodes[site_name];
            existing_building_node = existing_building_node.Nodes[building_name];


            if (existing_building_node != null && building_name != string.Empty && !treeViewProject.Nodes[project_name].Nodes[site_name].Nodes[building_name].Nodes.ContainsKey(floor_name) && floor_name != string.Empty)
            {
                // check "Unspecified-Floor"
                if (floor_name.Contains("Unspecified-Floor"))
                {
                    tempFloor.Text = "-";
                }
                else
                {
                    tempFloor.Text = floor_name;
                }

                tempFloor.Tag = HierarchyType.FLOOR; // make sure this node at certian level of tree
                tempFloor.Name = floor_name;

                tempFloor.ImageIndex = 3;
                tempFloor.SelectedImageIndex = 3;

                tempFloor.ToolTipText = GlobalStrings.Context_Floor;

                treeViewProject.Nodes[project_name].Nodes[site_name].Nodes[building_name].Nodes.Add(tempFloor);
            }
        }

        /// <summary>
        /// Adds a room under its floor. Callers build the levels top-down so every parent key along
        /// the path exists.
        /// </summary>
        private void createRoomNode(TreeView treeViewProject, string project_name, string site_name, string building_name, string floor_name, string room_name)
        {
            TreeNode temproom = new TreeNode();
            TreeNode existing_building_node = treeViewProject.Nodes[project_name];
            existing_building_node = existing_building_node.Nodes[site_name];
            existing_building_node = existing_building_node.Nodes[building_name];

            if (existing_building_node != null && floor_name != string.Empty && !treeViewProject.Nodes[project_name].Nodes[site_name].Nodes[building_name].Nodes[floor_name].Nodes.ContainsKey(room_name) && room_name != string.Empty)
            {

                // check "Unspecified-Room"
                if (room_name.Contains("Unspecified-Room"))
                {
                    temproom.Text = "-";
                }
                else
                {
                    temproom.Text = room_name;
                }

                temproom.Tag = HierarchyType.ROOM; // make sure this node at certian level of tree
                temproom.Name = room_name;

                temproom.ImageIndex = 4;
                temproom.SelectedImageIndex = 4;

                temproom.ToolTipText = GlobalStrings.Context_Room;

                treeViewProject.Nodes[project_name].Nodes[site_name].Nodes[building_name].Nodes[floor_name].Nodes.Add(temproom);
            }
        }

        /// <summary>
        /// Adds a rack under its room; an empty room name or an empty or duplicate rack name adds
        /// nothing.
        /// </summary>
        private void createRackNode(TreeView treeViewProject, string project_name, string site_name, string building_name, string floor_name, string room_name, string rack_name)
        {
            TreeNode temprack = new TreeNode();
            TreeNode existing_building_node = treeViewProject.Nodes[project_name];
            existing_building_node = existing_building_node.Nodes[site_name];
            existing_building_node = existing_building_node.Nodes[building_name];

            if (existing_building_node != null && room_name != string.Empty && !treeViewProject.Nodes[project_name].Nodes[site_name].Nodes[building_name].Nodes[floor_name].Nodes[room_name].Nodes.ContainsKey(rack_name) && rack_name != string.Empty)
            {

                // check "Unspecified-Rack"
                if (rack_name.Contains("Unspecified-Rack"))
                {
                    temprack.Text = "-";
                }
                else
                {
                    temprack.Text = rack_name;
                }

                temprack.Tag = HierarchyType.RACK; // make sure this node at certian level of tree
                temprack.Name = rack_name;

                temprack.ImageIndex = 5;
                temprack.SelectedImageIndex = 5;

                temprack.ToolTipText = GlobalStrings.Context_Rack;

                treeViewProject.Nodes[project_name].Nodes[site_name].Nodes[building_name].Nodes[floor_name].Nodes[room_name].Nodes.Add(temprack);
            }
        }

        /// <summary>
        /// Adds a panel, the deepest level, under its rack, following the same key, display and
        /// duplicate rules as the levels above.
        /// </summary>
        private void createPanelNode(TreeView treeViewProject, string project_name, string site_name, string building_name, string floor_name, string room_name, string rack_name, string panel_name)
        {
            TreeNode temppanel = new TreeNode();
            TreeNode existing_building_node = treeViewProject.Nodes[project_name];
            existing_building_node = existing_building_node.Nodes[site_name];
            existing_building_node = existing_building_node.Nodes[building_name];

            if (existing_building_node != null && rack_name != string.Empty && !treeViewProject.Nodes[project_name].Nodes[site_name].Nodes[building_name].Nodes[floor_name].Nodes[room_name].Nodes[rack_name].Nodes.ContainsKey(panel_name) && panel_name != string.Empty)
            {

                // check "Unspecified-Panel"
                if (panel_name.Contains("Unspecified-Panel"))
                {
                    temppanel.Text = "-";
                }
                else
                {
                    temppanel.Text = panel_name;
                }

                temppanel.Tag = HierarchyType.PANEL; // make sure this node at certian level of tree
                temppanel.Name = panel_name;

                temppanel.ImageIndex = 6;
                temppanel.SelectedImageIndex = 6;

                temppanel.ToolTipText = GlobalStrings.Context_Panel;

                treeViewProject.Nodes[project_name].Nodes[site_name].Nodes[building_name].Nodes[floor_name].Nodes[room_name].Nodes[rack_name].Nodes.Add(temppanel);
            }
        }

        /// <summary>
        /// Returns the project that owns the selected node, or the first project when nothing is
        /// selected. It returns null when the tree is empty, and the climb to level 0 gives the
        /// root for any depth.
        /// </summary>
        private TreeNode getCurrentProjectNode()
        {
            TreeNode current;

            if (treeViewProject.SelectedNode != null)
                current = treeViewProject.SelectedNode;
            else
            {
                if (treeViewProject.Nodes.Count == 0)
                    return null;

                current = treeViewProject.Nodes[0];
            }

            while (current.Level > 0)
                current = current.Parent;

            return current;
        }

        /// <summary>
        /// Same lookup applied to the tvHeron tree.
        /// </summary>
        private TreeNode getCurrentProjectNode2()
        {
            TreeNode current;

            if (tvHeron.SelectedNode != null)
                current = tvHeron.SelectedNode;
            else
            {
                if (tvHeron.Nodes.Count == 0)
                    return null;

                current = tvHeron.Nodes[0];
            }

            while (current.Level > 0)
                current = current.Parent;

            return current;
        }

        /// <summary>
        /// Returns the tree's live root collection, so changes made through it show in the tree.
        /// </summary>
        private TreeNodeCollection getAllProjectNode()
        {
            return treeViewProject.Nodes;
        }

        /* drag and drop */
        private void treeViewProject_MouseDown(object sender, MouseEventArgs e)
        {
            // --------------------------------------------------------
            //  merge condition with HitTest()
            //  Don't go anywhere unless there's a project
            //  Get the active node coordinates and store
            // --------------------------------------------------------
            if (treeViewProject.Nodes.Count > 0)
            {
                // Right click: the node under the cursor is first routed through the node click
                // handler, and the menu is then configured from cur_node. When cur_node is null,
                // nothing more happens.
                if (e.Button == MouseButtons.Right)
                {
                    TreeNode cur_tmp_node;
                    TreeViewHitTestInfo hittest = treeViewProject.HitTest(e.X, e.Y);
                    if (hittest.Node != null)
                    {
                        TreeNodeMouseClickEventArgs rargs = new TreeNodeMouseClickEventArgs(hittest.Node, e.Button, e.Clicks, e.X, e.Y);
                        //right click event
                        treeViewProject_NodeMouseClick(sender, rargs);

                    }

                    if (cur_node != null)
                    {
                        cur_tmp_node = cur_node;
                    }
                    else { return; }

                    // let that rightclick proccesss first
                    HierarchyType current_type = cur_tmp_node.Level == 0 ? HierarchyType.PROJECT : (HierarchyType)cur_node.Tag;
                    switch (current_type)
                    {
                        case HierarchyType.PROJECT:
                            {
                                deleteToolStripMenuItem.Visible = false;
                                break;
                            }
                        default:
                            {
                                // menu item but visible
                                deleteToolStripMenuItem.Visible = true;
                                break;
                            }
                    }
                }

                // Left click: the click is forwarded as a node click, and then a Link drag starts
                // carrying those click args. DoDragDrop returns only when the drag ends.
                if (e.Button == MouseButtons.Left)
                {
                    TreeViewHitTestInfo hittest = treeViewProject.HitTest(e.X, e.Y);
                    if (hittest.Node != null)
                    {
                        TreeNodeMouseClickEventArgs args = new TreeNodeMouseClickEventArgs(hittest.Node, e.Button, e.Clicks, e.X, e.Y);
                        treeViewProject_NodeMouseClick(sender, args);
                        // A handler is attached before each drag and removes itself in
                        // QueryContinueDrag, so repeated clicks do not pile up handlers.
                        treeViewProject.QueryContinueDrag += new QueryContinueDragEventHandler(treeViewProject_QueryContinueDrag);
                        treeViewProject.DoDragDrop(args, DragDropEffects.Link);
                    }
                }
            }
        }

        private void treeViewProject_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Bit 1 of KeyState is the left mouse button; once it is released, the drag is
            // cancelled instead of dropped.
            if ((e.KeyState & 1) != 1)  // check whether the left mouse button is still pressed
            {
                e.Action = DragAction.Cancel;  // end
            }
            // Detaching here pairs with the attach in MouseDown.
            treeViewProject.QueryContinueDrag -= new QueryContinueDragEventHandler(treeViewProject_QueryContinueDrag);
        }


    }
}
