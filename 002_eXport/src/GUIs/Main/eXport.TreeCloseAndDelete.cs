using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using eXport.Structure;
using eXport.Localization;
using System.Threading;
using System.ComponentModel;

using System.Drawing.Drawing2D;

using System.Diagnostics;

using eXport.APIs;
using eXport.APIs.DatabaseModule;
using System.Data.SqlServerCe;
using System.Reflection;



using eXport.GUIs.Miscellaneous;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
		#region TreeView Event Handler

		void treeViewProject_MouseClick(object sender, MouseEventArgs e)
        {
			// Use the currently selected tree node
			TreeNode currTN = treeViewProject.SelectedNode;
			
			// Show the context menu if it was the Right mouse button
            if (e.Button == System.Windows.Forms.MouseButtons.Right && currTN != null)
			{      
            
                // Figure out what type of node was right-clicked.
                CommonStructure.HierarchyType type;
                // Root nodes carry the project's Database_1_0 in Tag, not a hierarchy type, so
                // level 0 is mapped to PROJECT without reading Tag. Every deeper node must hold a
                // HierarchyType in its Tag, or the cast below throws.
                if (currTN.Level == 0)
                {
                    type = CommonStructure.HierarchyType.PROJECT;
                }
                else
                {
                    // A null node never reaches here, because the branch above requires one.
                    type = (CommonStructure.HierarchyType)currTN.Tag;
                }
                // Modify what's available in the context menu depending on node.
                switch (type)
                {
                    // Only the level directly below the clicked node can be added. The six cases
                    // together keep exactly one item, or none for a Panel, enabled.
                    case CommonStructure.HierarchyType.PROJECT:
                        // The Project node will always result in the Site menu being shown.
                        siteToolStripMenuItem.Enabled = true;
                        buildingToolStripMenuItem.Enabled = false;
                        floorToolStripMenuItem.Enabled = false;
                        telecomRoomToolStripMenuItem.Enabled = false;
                        rackToolStripMenuItem.Enabled = false;
                        panelToolStripMenuItem.Enabled = false;
                        break;
                    case CommonStructure.HierarchyType.SITE:
                        // The Site node will always result in the Building menu being shown.
                        siteToolStripMenuItem.Enabled = false;
                        buildingToolStripMenuItem.Enabled = true;
                        floorToolStripMenuItem.Enabled = false;
                        telecomRoomToolStripMenuItem.Enabled = false;
                        rackToolStripMenuItem.Enabled = false;
                        panelToolStripMenuItem.Enabled = false;
                        break;
                    case CommonStructure.HierarchyType.BUILDING:
                        // The Building node will always result in the Floor menu being shown.
                        siteToolStripMenuItem.Enabled = false;
                        buildingToolStripMenuItem.Enabled = false;
                        floorToolStripMenuItem.Enabled = true;
                        telecomRoomToolStripMenuItem.Enabled = false;
                        rackToolStripMenuItem.Enabled = false;
                        panelToolStripMenuItem.Enabled = false;
                        break;
                    case CommonStructure.HierarchyType.FLOOR:
                        // The Floor node will always result in the Telecom Room menu being shown.
                        siteToolStripMenuItem.Enabled = false;
                        buildingToolStripMenuItem.Enabled = false;
                        floorToolStripMenuItem.Enabled = false;
                        telecomRoomToolStripMenuItem.Enabled = true;
                        rackToolStripMenuItem.Enabled = false;
                        panelToolStripMenuItem.Enabled = false;
                        break;
                    case CommonStructure.HierarchyType.ROOM:
                        // The Telecom Room node will always result in the Rack menu being shown.
                        siteToolStripMenuItem.Enabled = false;
                        buildingToolStripMenuItem.Enabled = false;
                        floorToolStripMenuItem.Enabled = false;
                        telecomRoomToolStripMenuItem.Enabled = false;
                        rackToolStripMenuItem.Enabled = true;
                        panelToolStripMenuItem.Enabled = false;
                        break;
                    case CommonStructure.HierarchyType.RACK:
                        // The Rack node will always result in the Panel menu being shown.
                        siteToolStripMenuItem.Enabled = false;
                        buildingToolStripMenuItem.Enabled = false;
                        floorToolStripMenuItem.Enabled = false;
                        telecomRoomToolStripMenuItem.Enabled = false;
                        rackToolStripMenuItem.Enabled = false;
                        panelToolStripMenuItem.Enabled = true;
                        break;
                    case CommonStructure.HierarchyType.PANEL:
                        // The Panel node cannot add another level of hierarchy, so all options are disabled.
                        siteToolStripMenuItem.Enabled = false;
                        buildingToolStripMenuItem.Enabled = false;
                        floorToolStripMenuItem.Enabled = false;
                        telecomRoomToolStripMenuItem.Enabled = false;
                        rackToolStripMenuItem.Enabled = false;
                        panelToolStripMenuItem.Enabled = false;
                        break;
                }
            }
		}



		// Context menu ------------------------------------------------------------------------------------------

		// Close
		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (treeViewProject.Nodes.Count > 0)
			{

				// closeUnsavedProject returning true means the user allowed the close. If it
				// returns false, the project stays open, but the indicators and menu states below
				// are still refreshed.
				if (closeUnsavedProject() == true)
				{

					// The database connection is closed before the node is removed, because the
					// node's Tag is the only handle used here to reach it.
					Database_1_0 db = (Database_1_0)getCurrentProjectNode().Tag;
					db.closeDatabase();
					// getCurrentProjectNode is called again after closing. It must still return
					// the same node, so nothing in between may change the selection.
					getCurrentProjectNode().Remove();  //close prj
					// Mono's tree keeps the removed node as its selected one; the first project left
					// becomes the current one, as the Windows tree does.
					treeViewProject.SelectedNode = treeViewProject.Nodes.Count > 0 ? treeViewProject.Nodes[0] : null;

					// After removal another project may become current, so its records and summary
					// are loaded again. With no projects left, the grid and summary are emptied
					// instead.
					if (treeViewProject.Nodes.Count > 0)
					{
						loadCurrentProject();
						loadSummaryView();

						// UX Improvement -- Show description even when no test results
						if (dataGridViewTestResults.Rows.Count == 0)
						{
							clearSummaryView();
						}
					}
					else
					{
						// Clear test results view if there are no more projects
						if (dataGridViewTestResults.Rows.Count > 0)
						{
							// The DataSource is detached before Rows.Clear. Clearing rows while
							// the grid is data-bound throws.
							dataGridViewTestResults.DataSource = null;
							dataGridViewTestResults.Rows.Clear();
						}
						clearSummaryView();
					}


				}

				// The record counters are reset even when the close was cancelled. They are
				// refilled by the reload that ShowingRecAfterDel schedules.
				updateRecordNoIndicator(0);
				updateTotalRecordsIndicator(0);

				// Disable context menu for Project tree if no project present
				if (treeViewProject.Nodes.Count == 0)
				{
					contextMenuStripDataGrid.Enabled = false;
					contextMenuStripProjectTree.Enabled = false;
					// With no project open, the window title falls back to the bare product name.
					this.Text = AboutBox.AssemblyProduct;
				}
				else
				{
					contextMenuStripProjectTree.Enabled = true;
					contextMenuStripDataGrid.Enabled = true;
				}

				// The delayed reload of the current project's records happens only when
				// HeronGlobal.GlobalVar is 0.
				if (HeronGlobal.GlobalVar == 0)
				{
				    ShowingRecAfterDel();
				}
			}
		}

		// Open Containing Folder
		private void openContainFoldertoolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (treeViewProject.SelectedNode != null)
			{
				// Get filename and directory and open up an explorer window
				Database_1_0 db = (Database_1_0)getCurrentProjectNode().Tag;
				// Opens the directory that holds the project's database file in the shell's
				// default handler. It uses the current project node, not necessarily the selected
				// child node.
				System.Diagnostics.Process.Start(Path.GetDirectoryName(db.filepath));
			}

		}

		// Delete
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = treeViewProject.SelectedNode;
			Database_1_0 currdb;
            CommonStructure.Hierarchy hier = new CommonStructure.Hierarchy();
            // Process each type of node individually.
            // Nothing is deleted while an earlier hierarchy delete is still running.
            if (treeViewProject.SelectedNode != null && !backgroundWorkerDeleteHierarchy.IsBusy)
            {
                // Figure out what type of node right-clicked (based off nesting level).
                CommonStructure.HierarchyType type = (CommonStructure.HierarchyType)treeNode.Level;
                switch (type)
                {
                    // Project node.
                    case CommonStructure.HierarchyType.PROJECT:
                        // Confirm that they want to delete this Project.
                        if (CustomMessageBox.Show(GlobalStrings.MessageBox_Delete + " " + treeNode.Name + " " + GlobalStrings.Context_Project + "?", GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Question) == DialogResult.Yes)
                        {
                            // The status is shown as Deleting before the blocking file delete and
                            // reset to Ready on every exit path below.
                            updateAppStatus(eXport.AppStatus.Deleting);

                            // Delete file
                            currdb = (Database_1_0)treeNode.Tag;
                            
                            // Close the connection to allow it to be deleted.
                            currdb.closeDatabase();

                            // Attempt to delete the file.
                            try
                            {
                                // The connection must already be closed, or File.Delete fails
                                // while the file is held open. Any failure shows an error and
                                // leaves the project node in the tree.
                                File.Delete(currdb.filepath);
                            }
                            catch
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                updateAppStatus(eXport.AppStatus.Ready);
                                // Leaves the switch without removing the node, so the tree still
                                // matches the file on disk.
                                break;
                            }

                            // Remove the node.
                            treeNode.Remove();
                            
                            // Disable context menu for Project tree if there are no projects.
                            if (treeViewProject.Nodes.Count == 0)
                            {
                                contextMenuStripProjectTree.Enabled = false;
                                contextMenuStripDataGrid.Enabled = false;
                            }
                            else
                            {
                                contextMenuStripProjectTree.Enabled = true;
                                contextMenuStripDataGrid.Enabled = true;
                            }

                            if (HeronGlobal.GlobalVar == 0)
                            {
                                ShowingRecAfterDel();
                            }

                            // A project delete runs fully on the UI thread, so the grid and
                            // summary are cleared here rather than by the worker's completion
                            // handler.
                            clearDataGridRows();

                            clearSummaryView();

                            updateAppStatus(eXport.AppStatus.Ready);

                        }
                        break;

                    // Site node.
                    case CommonStructure.HierarchyType.SITE:
                        // Confirm that they want to delete this Site.
                        if (CustomMessageBox.Show(GlobalStrings.MessageBox_Delete + " " + treeNode.Name + " " + GlobalStrings.Context_Site + "?", GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Question) == DialogResult.Yes)
                        {
                            updateAppStatus(eXport.AppStatus.Deleting);
                            // Delete Site (all instances with same Site), as well as deleting corresponding nodes.
                            currdb = (Database_1_0)getCurrentProjectNode().Tag;
                            // A Site is identified only by its name, so every record in this
                            // project with the same site name is removed.
                            hier.site = treeNode.Name;
                            CopyArgs delArgs = new CopyArgs();
                            delArgs.dest_db = currdb;
                            delArgs.hierarchy = hier;

                            // RunWorkerAsync throws InvalidOperationException if this worker is
                            // still busy with an earlier delete. The node is removed right after
                            // queuing, so the tree updates before the database work finishes.
                            backgroundWorkerDeleteHierarchy.RunWorkerAsync(delArgs);
                            
                            treeNode.Remove();

                            // Disable context menu for Project tree if there are no projects.
                            if (treeViewProject.Nodes.Count == 0)
                            {
                                contextMenuStripProjectTree.Enabled = false;
                                contextMenuStripDataGrid.Enabled = false;
                            }
                            else
                            {
                                contextMenuStripProjectTree.Enabled = true;
                                contextMenuStripDataGrid.Enabled = true;
                            }

                            if (HeronGlobal.GlobalVar == 0)
                            {
                                ShowingRecAfterDel();
                            }

                        }
                        break;

                    // Building node.
                    case CommonStructure.HierarchyType.BUILDING:
                        // Confirm that they want to delete this Building.
                        if (CustomMessageBox.Show(GlobalStrings.MessageBox_Delete + " " + treeNode.Name + " " + GlobalStrings.Context_Building + "?", GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Question) == DialogResult.Yes)
                        {
                            updateAppStatus(eXport.AppStatus.Deleting);
                            // Delete Building, which will also delete child data.
                            currdb = (Database_1_0)getCurrentProjectNode().Tag;

                            // Each level is identified by its full chain of ancestor names,
                            // because names are only unique within their parent. For example,
                            // Building "B1" under Site "North" sets site to "North" and building
                            // to "B1".
                            hier.site = treeNode.Parent.Name;
                            hier.building = treeNode.Name;
                            CopyArgs delArgs = new CopyArgs();
                            delArgs.dest_db = currdb;
                            delArgs.hierarchy = hier;

                            backgroundWorkerDeleteHierarchy.RunWorkerAsync(delArgs);

                            // Remove the node.
                            treeNode.Remove();

                            // Disable context menu for Project tree if there are no projects.
                            if (treeViewProject.Nodes.Count == 0)
                            {
                                contextMenuStripProjectTree.Enabled = false;
                                contextMenuStripDataGrid.Enabled = false;
                            }
                            else
                            {
                                contextMenuStripProjectTree.Enabled = true;
                                contextMenuStripDataGrid.Enabled = true;
                            }

                            if (HeronGlobal.GlobalVar == 0)
                            {
                                ShowingRecAfterDel();
                            }
                        }
                        break;

                    // Floor node.
                    case CommonStructure.HierarchyType.FLOOR:
                        // Confirm that they want to delete this Floor.
                        if (CustomMessageBox.Show(GlobalStrings.MessageBox_Delete + " " + treeNode.Name + " " + GlobalStrings.Context_Floor + "?", GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Question) == DialogResult.Yes)
                        {
                            updateAppStatus(eXport.AppStatus.Deleting);
                            // Delete Floor, which will also delete child data.
                            currdb = (Database_1_0)getCurrentProjectNode().Tag;

                            // Parent chains are walked by depth. A Floor at level 3 reaches its
                            // Site two parents up, and this depth is guaranteed by the type taken
                            // from Level.
                            hier.site = treeNode.Parent.Parent.Name;
                            hier.building = treeNode.Parent.Name;
                            hier.floor = treeNode.Name;
                            CopyArgs delArgs = new CopyArgs();
                            delArgs.dest_db = currdb;
                            delArgs.hierarchy = hier;
                            backgroundWorkerDeleteHierarchy.RunWorkerAsync(delArgs);
                            
                            // Remove the node.
                            treeNode.Remove();

                            // Disable context menu for Project tree if there are no projects.
                            if (treeViewProject.Nodes.Count == 0)
                            {
                                contextMenuStripProjectTree.Enabled = false;
                                contextMenuStripDataGrid.Enabled = false;
                            }
                            else
                            {
                                contextMenuStripProjectTree.Enabled = true;
                                contextMenuStripDataGrid.Enabled = true;
                            }

                            if (HeronGlobal.GlobalVar == 0)
                            {
                                ShowingRecAfterDel();
                            }
                        }
                        break;

                    // Telecom Room node.
                    case CommonStructure.HierarchyType.ROOM:
                        // Confirm that they want to delete this Telecom Room.
                        if (CustomMessageBox.Show(GlobalStrings.MessageBox_Delete + " " + treeNode.Name + " " + GlobalStrings.Context_Telecom_Room + "?", GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Question) == DialogResult.Yes)
                        {
                            updateAppStatus(eXport.AppStatus.Deleting);
                            // Delete Room, which will also delete child data.
                            currdb = (Database_1_0)getCurrentProjectNode().Tag;

                            // A Room is identified by its site, building, floor and room names
                            // together.
                            hier.site = treeNode.Parent.Parent.Parent.Name;
                            hier.building = treeNode.Parent.Parent.Name;
                            hier.floor = treeNode.Parent.Name;
                            hier.room = treeNode.Name;
                            CopyArgs delArgs = new CopyArgs();
                            delArgs.dest_db = currdb;
                            delArgs.hierarchy = hier;
                            backgroundWorkerDeleteHierarchy.RunWorkerAsync(delArgs);

                            // Remove the node.
                            treeNode.Remove();

                            // Disable context menu for Project tree if there are no projects.
                            if (treeViewProject.Nodes.Count == 0)
                            {
                                contextMenuStripProjectTree.Enabled = false;
                                contextMenuStripDataGrid.Enabled = false;
                            }
                            else
                            {
                                contextMenuStripProjectTree.Enabled = true;
                                contextMenuStripDataGrid.Enabled = true;
                            }

                            if (HeronGlobal.GlobalVar == 0)
                            {
                                ShowingRecAfterDel();
                            }
                        }
                        break;

                    // Rack node.
                    case CommonStructure.HierarchyType.RACK:
                        // Confirm that they want to delete this Rack.
                        if (CustomMessageBox.Show(GlobalStrings.MessageBox_Delete + " " + treeNode.Name + " " + GlobalStrings.Context_Rack + "?", GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Question) == DialogResult.Yes)
                        {
                            updateAppStatus(eXport.AppStatus.Deleting);
                            // Delete Rack, which will also delete child data.
                            currdb = (Database_1_0)getCurrentProjectNode().Tag;

                            // A Rack is identified by its site, building, floor, room and rack
                            // names together.
                            hier.site = treeNode.Parent.Parent.Parent.Parent.Name;
                            hier.building = treeNode.Parent.Parent.Parent.Name;
                            hier.floor = treeNode.Parent.Parent.Name;
                            hier.room = treeNode.Parent.Name;
                            hier.rack = treeNode.Name;
                            CopyArgs delArgs = new CopyArgs();
                            delArgs.dest_db = currdb;
                            delArgs.hierarchy = hier;
                            
                            backgroundWorkerDeleteHierarchy.RunWorkerAsync(delArgs);

                            // Remove the node.
                            treeNode.Remove();

                            // Disable context menu for Project tree if there are no projects.
                            if (treeViewProject.Nodes.Count == 0)
                            {
                                contextMenuStripProjectTree.Enabled = false;
                                contextMenuStripDataGrid.Enabled = false;
                            }
                            else
                            {
                                contextMenuStripProjectTree.Enabled = true;
                                contextMenuStripDataGrid.Enabled = true;
                            }

                            if (HeronGlobal.GlobalVar == 0)
                            {
                                ShowingRecAfterDel();
                            }
                        }
                        break;

                    // Panel node.
                    case CommonStructure.HierarchyType.PANEL:
                        // Confirm that they want to delete this Panel.
                        if (CustomMessageBox.Show(GlobalStrings.MessageBox_Delete + " " + treeNode.Name + " " + GlobalStrings.Context_Panel + "?", GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Question) == DialogResult.Yes)
                        {
                            updateAppStatus(eXport.AppStatus.Deleting);
                            // Delete Panel.
                            currdb = (Database_1_0)getCurrentProjectNode().Tag;

                            // A Panel at level 6 sets all six hierarchy fields, so only records
                            // matching the entire path are targeted.
                            hier.site = treeNode.Parent.Parent.Parent.Parent.Parent.Name;
                            hier.building = treeNode.Parent.Parent.Parent.Parent.Name;
                            hier.floor = treeNode.Parent.Parent.Parent.Name;
                            hier.room = treeNode.Parent.Parent.Name;
                            hier.rack = treeNode.Parent.Name;  
                            hier.panel = treeNode.Name;                            
                            
                            CopyArgs delArgs = new CopyArgs();
                            delArgs.dest_db = currdb;
                            delArgs.hierarchy = hier;
                            backgroundWorkerDeleteHierarchy.RunWorkerAsync(delArgs);

                            // Remove the node.
                            treeNode.Remove();

                            // Disable context menu for Project tree if there are no projects.
                            if (treeViewProject.Nodes.Count == 0)
                            {
                                contextMenuStripProjectTree.Enabled = false;
                                contextMenuStripDataGrid.Enabled = false;
                            }
                            else
                            {
                                contextMenuStripProjectTree.Enabled = true;
                                contextMenuStripDataGrid.Enabled = true;
                            }

                            if (HeronGlobal.GlobalVar == 0)
                            {
                                ShowingRecAfterDel();
                            }
                        }
                        break;
                }            
            
            }
		}

        /// <summary>
        /// Reloads the records of whichever project node is current at the moment the delayed call
        /// runs.
        /// </summary>
        private void showCurrentProjectRecords()
        {
            TreeViewEventArgs e1 = new TreeViewEventArgs(getCurrentProjectNode());
            // Runs the same path as a user selecting the project node, so the grid and summary are
            // rebuilt from the node's Tag database. The sender is passed as null, so that handler
            // must not depend on it.
            treeViewProject_AfterSelect(null, e1);
        }

        private void ShowingRecAfterDel()
		{
            // The pause runs on a thread-pool thread, never on the UI thread, so the form stays
            // responsive. BeginInvoke then marshals the reload back onto the UI thread, since tree
            // and grid controls may only be touched from there.
            WaitCallback threadProc = delegate(object state)
            {
                // Waits half a second before reloading, so the tree removal and any menu or dialog
                // redraw finish first. A background hierarchy delete may still be running at that
                // point, because nothing here waits for it.
                Thread.Sleep(500);
                BeginInvoke(new MyDelegate(showCurrentProjectRecords));
            };

            // Returns at once. The reload happens later and is not ordered against
            // backgroundWorkerDeleteHierarchy_RunWorkerCompleted, which also clears the grid rows.
            ThreadPool.QueueUserWorkItem(threadProc);
			
		}	
#endregion

		/// <summary>
		/// Runs back on the UI thread after DoWork ends. It resets the grid, progress bar and
		/// status set to Deleting when the delete began. e.Error is not read here, so a failed
		/// delete still ends in Ready.
		/// </summary>
		private void backgroundWorkerDeleteHierarchy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			clearDataGridRows();
            
            updateProgressBar(0, 0);
            updateAppStatus(eXport.AppStatus.Ready);
        }

		/// <summary>
		/// Runs on a worker thread. It must not touch any control; all UI updates belong in
		/// RunWorkerCompleted. The hierarchy names were copied out of the tree nodes on the UI
		/// thread before the nodes were removed.
		/// </summary>
		private void backgroundWorkerDeleteHierarchy_DoWork(object sender, DoWorkEventArgs e)
		{
            CopyArgs args = (CopyArgs)e.Argument;
            Database_1_0 currdb = args.dest_db;
            CommonStructure.Hierarchy hier = args.hierarchy;
            // The Hierarchy carries only the levels down to the deleted node, for example site and
            // building for a Building delete. The deeper fields keep whatever a new Hierarchy
            // starts with.
            currdb.removeHierachryTree(hier);

		}


	}
}
