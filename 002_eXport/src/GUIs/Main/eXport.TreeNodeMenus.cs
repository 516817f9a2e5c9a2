/*
 * Handles clicks on the project tree. Each click expands one level of the site, building, floor,
 * room, rack and panel hierarchy from the project's database object and shows the matching summary
 * rows in the results grid. Control runs like this: find the clicked node's level, build a
 * Hierarchy filter from the names of its ancestors, add child nodes from the first column of the
 * filter query, then load, sort, bind and format the summary table. The handler shares form state
 * with the rest of the class: cur_node, prev_nodeclick_arg, dgv_summary_table, prev_sort and
 * sort_order. refreshTreeView replays the last recorded click through this state, and the context
 * menu handlers add uniquely named child nodes under the selected node or rename it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using eXport.APIs.DatabaseModule;
using eXport.Localization;
using eXport.Structure;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Runs on every mouse click on a tree node. The node's depth picks the branch: level 0 is
        /// the project, whose Tag holds the Database_1_0 object. Deeper nodes carry their
        /// HierarchyType in Tag, and their ancestors supply the site, building, floor, room and
        /// rack names for the filter. Each branch that loads data leaves dgv_summary_table holding
        /// the sorted summary rows that the grid is bound to. The common tail then hides columns,
        /// applies the per-test-type column layout, updates the record count and reapplies the last
        /// column sort.
        /// </summary>
        private void treeViewProject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The tree stays disabled while the database work runs, so a second click cannot start
            // another load halfway through. Every return path below turns it back on before
            // leaving.
            treeViewProject.Enabled = false;

            TreeView treeView = (TreeView)sender;
            // The hit test tells whether the pointer is really over e.Node. If it is not, cur_node
            // falls back to whatever node the tree already had selected.
            TreeViewHitTestInfo hitTestInfo = treeViewProject.HitTest(e.X, e.Y);

            if (hitTestInfo.Node == e.Node)
            {
                treeView.SelectedNode = e.Node;
                cur_node = (TreeNode)e.Node;
            }
            else { cur_node = (TreeNode)treeView.SelectedNode; }
          
            // A click on the expand/collapse glyph, or any right click, only updates the selection
            // and returns. Selecting first matters because the context menu handlers below act on
            // treeViewProject.SelectedNode.
            if (hitTestInfo.Location == TreeViewHitTestLocations.PlusMinus || e.Button == MouseButtons.Right)
            {
                treeViewProject.Enabled = true;
                return;
            } 

            // Only real load clicks are stored, so refreshTreeView can later replay exactly this
            // click.
            prev_nodeclick_arg = e;

            // The window title becomes the product name followed by the text of the project node
            // that owns cur_node.
            this.Text = String.Format("{0} - {1}", AboutBox.AssemblyProduct, getCurrentProjectNode().Text);

            toolStripStatusLabelFlashMsg.Text = "";

            updateAppStatus(AppStatus.Processing);
            
            // The filter starts with every level unset. The project case passes it as is, and each
            // deeper case fills in only the levels down to and including the clicked node.
            CommonStructure.Hierarchy treeview_data = new CommonStructure.Hierarchy();
            CommonStructure.HierarchyType type = 0;

            // The PROJECT enum value is compared with the tree depth, so a level-0 node is treated
            // as a project. Its Tag is then cast to Database_1_0 below, not to HierarchyType.
            if (cur_node.Level == (int)CommonStructure.HierarchyType.PROJECT){ type = CommonStructure.HierarchyType.PROJECT; }
            else
            { type = (CommonStructure.HierarchyType)cur_node.Tag; }

            switch (type)
            {
                case CommonStructure.HierarchyType.PROJECT:
                    Database_1_0 databaseObj_0 = (Database_1_0)cur_node.Tag;
                    // With an empty filter, column 0 of each returned row is taken as a site name.
                    // A null table means there is nothing to show, so the handler restores the
                    // Ready status and the tree and stops.
                    DataTable projectData_0 = databaseObj_0.getTestResultFromHierarchy(treeview_data);

                    if (projectData_0 == null){
                        updateAppStatus(AppStatus.Ready);
                        treeViewProject.Enabled = true;
                        return;
                    }
                    
                    // Rows whose first value is blank or whitespace are skipped, so no unnamed
                    // child node is created.
                    foreach (DataRow dr in projectData_0.Rows){
                        if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString().Trim()))
                            createSiteNode(treeViewProject, cur_node.Name, (string)dr.ItemArray[0]);
                    }

                    // The grid's Tag remembers which database object its rows came from. Every
                    // case sets it to the project's Database_1_0.
                    dataGridViewTestResults.Tag = databaseObj_0;
                    // The delete menu item is hidden when a project node is clicked and shown for
                    // every deeper level.
                    deleteToolStripMenuItem.Visible = false;

                    // The data source is detached before rows and columns are cleared, so the grid
                    // is empty before the new table is bound.
                    dataGridViewTestResults.DataSource = null;
                    dataGridViewTestResults.Rows.Clear();
                    dataGridViewTestResults.Columns.Clear();

                    // The whole project's summary is loaded only if the QuickView_2000 setting is
                    // on or the count is at most 2000. For example, with the setting off and a
                    // count of 2500, the grid stays empty and the flash message is shown instead.
                    if (Properties.Settings.Default.QuickView_2000 || databaseObj_0.getSummaryResult_Count() <= 2000)
                    {
                        dgv_summary_table = databaseObj_0.getSummaryResult(treeview_data);
                        dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                        // Sorting the DefaultView and copying it with ToTable gives a table whose
                        // physical row order is AUTOTEST_ID ascending. This keeps grid row indexes
                        // equal to dgv_summary_table row indexes, which the Test_Type lookup
                        // further down depends on.
                        dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();

                        dataGridViewTestResults.DataSource = dgv_summary_table;

                        // Formatting, row numbering and row colouring run after binding, because
                        // they work on the rows the grid has just created.
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();

                        // Column auto-sizing is switched off while binding and applied once over
                        // all cells afterwards.
                        dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dataGridViewTestResults.Refresh();
                    }
                    else
                    {
                        // When the summary is too large, the table kept from the previous click is
                        // emptied. The zero-row check below then clears the summary view and
                        // reports a total of 0.
                        if (dgv_summary_table != null) dgv_summary_table.Rows.Clear();
                        toolStripStatusLabelFlashMsg.Text = GlobalStrings.QuickView_2000_FlashMsg;
                    }

                    break;

                case CommonStructure.HierarchyType.SITE:
                    // Below the project level, the database object is always taken from the
                    // project node that owns cur_node.
                    Database_1_0 databaseObj_1 = (Database_1_0)getCurrentProjectNode().Tag;
                    deleteToolStripMenuItem.Visible = true;

                    // A site node's own Name is the only filter field. Column 0 of the result
                    // gives building names, which createBuildingNode adds under this site inside
                    // its parent project.
                    treeview_data.site = cur_node.Name;
                    DataTable projectData_1 = databaseObj_1.getTestResultFromHierarchy(treeview_data);

                    if (projectData_1 == null)
                    {
                        updateAppStatus(AppStatus.Ready);
                        treeViewProject.Enabled = true;
                        return;
                    }

                    foreach (DataRow dr in projectData_1.Rows)
                    {
                        if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString().Trim()))
                            createBuildingNode(treeViewProject, cur_node.Parent.Name, cur_node.Name, (string)dr.ItemArray[0]);
                    }

                    dataGridViewTestResults.Tag = databaseObj_1;

                    dataGridViewTestResults.DataSource = null;
                    dataGridViewTestResults.Rows.Clear();
                    dataGridViewTestResults.Columns.Clear();

                    dgv_summary_table = databaseObj_1.getSummaryResult(treeview_data);
                    dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                    dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                    dgv_summary_table = dgv_summary_table.DefaultView.ToTable();

                    dataGridViewTestResults.DataSource = dgv_summary_table;

                    datagridviewCellFormatting();
                    dataGridViewSetRowNumber();
                    dataGridView_ChangeRowColor();

                    dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    dataGridViewTestResults.Refresh();

                    break;

                case CommonStructure.HierarchyType.BUILDING:
                    Database_1_0 databaseObj_2 = (Database_1_0)getCurrentProjectNode().Tag;
                    deleteToolStripMenuItem.Visible = true;

                    // A building is filtered by its parent's name as site and its own name as
                    // building. The names passed to createFloorNode run from the project, the
                    // grandparent, down to this node.
                    treeview_data.site = cur_node.Parent.Name;
                    treeview_data.building = cur_node.Name;
                    DataTable projectData_2 = databaseObj_2.getTestResultFromHierarchy(treeview_data);

                    if (projectData_2 == null)
                    {
                        updateAppStatus(AppStatus.Ready);
                        treeViewProject.Enabled = true;
                        return;
                    }

                    foreach (DataRow dr in projectData_2.Rows)
                    {
                        if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString().Trim()))
                            createFloorNode(treeViewProject, cur_node.Parent.Parent.Name, cur_node.Parent.Name, cur_node.Name, (string)dr.ItemArray[0]);
                    }

                    dataGridViewTestResults.Tag = databaseObj_2;

                    dataGridViewTestResults.DataSource = null;
                    dataGridViewTestResults.Rows.Clear();
                    dataGridViewTestResults.Columns.Clear();

                    dgv_summary_table = databaseObj_2.getSummaryResult(treeview_data);
                    dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                    dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                    dgv_summary_table = dgv_summary_table.DefaultView.ToTable();

                    dataGridViewTestResults.DataSource = dgv_summary_table;

                    datagridviewCellFormatting();
                    dataGridViewSetRowNumber();
                    dataGridView_ChangeRowColor();

                    dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    dataGridViewTestResults.Refresh();

                    break;

                case CommonStructure.HierarchyType.FLOOR:
                    Database_1_0 databaseObj_3 = (Database_1_0)getCurrentProjectNode().Tag;
                    deleteToolStripMenuItem.Visible = true;

                    // Each level up the Parent chain gives one filter field. A floor has site at
                    // Parent.Parent, building at Parent and floor at itself, and room names come
                    // back in column 0.
                    treeview_data.site = cur_node.Parent.Parent.Name;
                    treeview_data.building = cur_node.Parent.Name;
                    treeview_data.floor = cur_node.Name;

                    DataTable projectData_3 = databaseObj_3.getTestResultFromHierarchy(treeview_data);

                    if (projectData_3 == null)
                    {
                        updateAppStatus(AppStatus.Ready);
                        treeViewProject.Enabled = true;
                        return;
                    }

                    foreach (DataRow dr in projectData_3.Rows)
                    {
                        if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString().Trim()))
                            createRoomNode(treeViewProject, cur_node.Parent.Parent.Parent.Name, cur_node.Parent.Parent.Name, cur_node.Parent.Name, cur_node.Name, (string)dr.ItemArray[0]);
                    }

                    dataGridViewTestResults.Tag = databaseObj_3;

                    dataGridViewTestResults.DataSource = null;
                    dataGridViewTestResults.Rows.Clear();
                    dataGridViewTestResults.Columns.Clear();

                    dgv_summary_table = databaseObj_3.getSummaryResult(treeview_data);
                    dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                    dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                    dgv_summary_table = dgv_summary_table.DefaultView.ToTable();

                    dataGridViewTestResults.DataSource = dgv_summary_table;

                    datagridviewCellFormatting();
                    dataGridViewSetRowNumber();
                    dataGridView_ChangeRowColor();

                    dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    dataGridViewTestResults.Refresh();

                    break;
 
                case CommonStructure.HierarchyType.ROOM:
                    Database_1_0 databaseObj_4 = (Database_1_0)getCurrentProjectNode().Tag;
                    deleteToolStripMenuItem.Visible = true;

                    // Going up four Parents from a room reaches the site. Five Parents, used when
                    // creating rack nodes, reaches the project node.
                    treeview_data.site = cur_node.Parent.Parent.Parent.Name;
                    treeview_data.building = cur_node.Parent.Parent.Name;
                    treeview_data.floor = cur_node.Parent.Name;
                    treeview_data.room = cur_node.Name;

                    DataTable projectData_4 = databaseObj_4.getTestResultFromHierarchy(treeview_data);

                    if (projectData_4 == null)
                    {
                        updateAppStatus(AppStatus.Ready);
                        treeViewProject.Enabled = true;
                        return;
                    }

                    foreach (DataRow dr in projectData_4.Rows)
                    {
                        if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString().Trim()))
                            createRackNode(treeViewProject, cur_node.Parent.Parent.Parent.Parent.Name, cur_node.Parent.Parent.Parent.Name, cur_node.Parent.Parent.Name, cur_node.Parent.Name, cur_node.Name, (string)dr.ItemArray[0]);
                    }

                    dataGridViewTestResults.Tag = databaseObj_4;

                    dataGridViewTestResults.DataSource = null;
                    dataGridViewTestResults.Rows.Clear();
                    dataGridViewTestResults.Columns.Clear();

                    dgv_summary_table = databaseObj_4.getSummaryResult(treeview_data);
                    dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                    dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                    dgv_summary_table = dgv_summary_table.DefaultView.ToTable();

                    dataGridViewTestResults.DataSource = dgv_summary_table;

                    datagridviewCellFormatting();
                    dataGridViewSetRowNumber();
                    dataGridView_ChangeRowColor();

                    dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    dataGridViewTestResults.Refresh();

                    break;

                case CommonStructure.HierarchyType.RACK:
                    Database_1_0 databaseObj_5 = (Database_1_0)getCurrentProjectNode().Tag;
                    deleteToolStripMenuItem.Visible = true;

                    // A rack node sits at depth 5, so the site is four Parents up. The panel names
                    // in column 0 are attached under this rack.
                    treeview_data.site = cur_node.Parent.Parent.Parent.Parent.Name;
                    treeview_data.building = cur_node.Parent.Parent.Parent.Name;
                    treeview_data.floor = cur_node.Parent.Parent.Name;
                    treeview_data.room = cur_node.Parent.Name;
                    treeview_data.rack = cur_node.Name;

                    DataTable projectData_5 = databaseObj_5.getTestResultFromHierarchy(treeview_data);

                    if (projectData_5 == null)
                    {
                        updateAppStatus(AppStatus.Ready);
                        treeViewProject.Enabled = true;
                        return;
                    }
                    
                    foreach (DataRow dr in projectData_5.Rows)
                    {
                        if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString().Trim()))
                            createPanelNode(treeViewProject, cur_node.Parent.Parent.Parent.Parent.Parent.Name, cur_node.Parent.Parent.Parent.Parent.Name, cur_node.Parent.Parent.Parent.Name, cur_node.Parent.Parent.Name, cur_node.Parent.Name, cur_node.Name, (string)dr.ItemArray[0]);
                    }

                    dataGridViewTestResults.Tag = databaseObj_5;

                    dataGridViewTestResults.DataSource = null;
                    dataGridViewTestResults.Rows.Clear();
                    dataGridViewTestResults.Columns.Clear();

                    dgv_summary_table = databaseObj_5.getSummaryResult(treeview_data);
                    dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                    dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                    dgv_summary_table = dgv_summary_table.DefaultView.ToTable();

                    dataGridViewTestResults.DataSource = dgv_summary_table;

                    datagridviewCellFormatting();
                    dataGridViewSetRowNumber();
                    dataGridView_ChangeRowColor();

                    dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    dataGridViewTestResults.Refresh();

                    break;

                case CommonStructure.HierarchyType.PANEL:
                    Database_1_0 databaseObj_6 = (Database_1_0)getCurrentProjectNode().Tag;
                    deleteToolStripMenuItem.Visible = true;

                    // A panel has no child level, so this case only fills the whole filter. The
                    // hierarchy query is used here only as the null check before the summary is
                    // loaded.
                    treeview_data.site = cur_node.Parent.Parent.Parent.Parent.Parent.Name;
                    treeview_data.building = cur_node.Parent.Parent.Parent.Parent.Name;
                    treeview_data.floor = cur_node.Parent.Parent.Parent.Name;
                    treeview_data.room = cur_node.Parent.Parent.Name;
                    treeview_data.rack = cur_node.Parent.Name;
                    treeview_data.panel = cur_node.Name;


                    DataTable projectData_6 = databaseObj_6.getTestResultFromHierarchy(treeview_data);
                    
                    if (projectData_6 == null)
                    {
                        updateAppStatus(AppStatus.Ready);
                        treeViewProject.Enabled = true;
                        return;
                    }

                    dataGridViewTestResults.Tag = databaseObj_6;

                    dataGridViewTestResults.DataSource = null;
                    dataGridViewTestResults.Rows.Clear();
                    dataGridViewTestResults.Columns.Clear();

                    dgv_summary_table = databaseObj_6.getSummaryResult(treeview_data);
                    dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                    dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                    dgv_summary_table = dgv_summary_table.DefaultView.ToTable();

                    dataGridViewTestResults.DataSource = dgv_summary_table;

                    datagridviewCellFormatting();
                    dataGridViewSetRowNumber();
                    dataGridView_ChangeRowColor();

                    dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    dataGridViewTestResults.Refresh();

                    break;
            }

            // Columns exist only when a table was bound. After the QuickView_2000 fallback they
            // were cleared, so this step is skipped and no lookup by column name is tried.
            if (dataGridViewTestResults.Columns.Count > 0)
            {
                // Each name is cut at its first space, so "Local_Tester_CalDue nvarchar(20)"
                // selects the column "Local_Tester_CalDue". These columns and Natural_Cable_Label
                // are hidden for every test type.
                dataGridViewTestResults.Columns[("Local_Tester_CalDue nvarchar(20)").Split(' ')[0]].Visible = false;
                dataGridViewTestResults.Columns[("Remote_Tester_CalDue nvarchar(20)").Split(' ')[0]].Visible = false;
                dataGridViewTestResults.Columns[("Local_Software_Ver nvarchar(20)").Split(' ')[0]].Visible = false;
                dataGridViewTestResults.Columns[("Site nvarchar(40)").Split(' ')[0]].Visible = false;
                dataGridViewTestResults.Columns["Natural_Cable_Label"].Visible = false;
            }

            if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                // The Test_Type value of the first selected grid row is read from the table row at
                // the same index, and its TestType picks which columns dataGridViewColumnsVisible
                // shows. The value is converted again for each comparison. If no branch matches,
                // the column visibility is left unchanged.
                if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.COPPER)
                {
                    dataGridViewColumnsVisible(CommonStructure.TestType.COPPER);
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.FIBER_SM)
                {
                    // Single-mode fiber results use their own column layout.
                    dataGridViewColumnsVisible(CommonStructure.TestType.FIBER_SM);
                    
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.FIBER_MM)
                {
                    // Multimode fiber results use their own column layout.
                    dataGridViewColumnsVisible(CommonStructure.TestType.FIBER_MM);
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.POWER_METER)
                {
                    // Power meter results use their own column layout.
                    dataGridViewColumnsVisible(CommonStructure.TestType.POWER_METER);
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.MPO)
                {
                    // MPO results use their own column layout.
                    dataGridViewColumnsVisible(CommonStructure.TestType.MPO);
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.OTDR)
                {
                    // OTDR results use their own column layout.
                    dataGridViewColumnsVisible(CommonStructure.TestType.OTDR);
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.INSPECTION_PROBE)
                {
                    // Inspection probe results use their own column layout.
                    dataGridViewColumnsVisible(CommonStructure.TestType.INSPECTION_PROBE);
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.OLTS85_IP)
                {
                    // OLTS85_IP results use their own column layout.
                    dataGridViewColumnsVisible(CommonStructure.TestType.OLTS85_IP);
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.MPOLP)
                {
                    // MPOLP results use their own column layout.
                    dataGridViewColumnsVisible(CommonStructure.TestType.MPOLP);
                }
                else if (CommonStructure.getTestTypeFromString(dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf(("Test_Type nvarchar(20)").Split(' ')[0])].ToString()) == CommonStructure.TestType.MPOLP_IP)
                {
                    // MPOLP_IP is the last type checked.
                    dataGridViewColumnsVisible(CommonStructure.TestType.MPOLP_IP);
                }



            }

            // An empty result, including the too-large project case, clears the summary view
            // rather than leaving stale details from the previous selection.
            if (dgv_summary_table.Rows.Count == 0)
            {
                clearSummaryView();
            }

            // The record indicator always shows the row count of the table behind the grid, which
            // can be 0.
            updateTotalRecordsIndicator(dgv_summary_table.Rows.Count);

            // If a column sort was chosen earlier, the header-click handler is replayed with the
            // saved event args so the new rows are sorted by that column again. sort_order is
            // inverted just before the call, and the handler reads it.
            if (prev_sort != null)
            {
                if (sort_order == SortOrder.Ascending) sort_order = SortOrder.Descending;
                else { sort_order = SortOrder.Ascending; }

                dataGridViewTestResults_ColumnHeaderMouseClick(dataGridViewTestResults, prev_sort);
            }

            // Re-enabling the tree and setting Ready come last, after the grid is fully built and
            // sorted.
            treeViewProject.Enabled = true;
            updateAppStatus(AppStatus.Ready);
            ShowHide_SearchDropDownItem_DuplicateData();
        }

        /// <summary>
        /// Reloads the current view after changes. It repeats the last recorded node click if there
        /// is one, otherwise it reloads the project, and it does nothing when the tree has no
        /// nodes.
        /// </summary>
        private void refreshTreeView()
        {
            if (treeViewProject.Nodes.Count > 0)
            {
                if (prev_nodeclick_arg != null)
                    treeViewProject_NodeMouseClick(treeViewProject, prev_nodeclick_arg);
                else
                    loadCurrentProject();
            }
        }

        #region MenuItem(TreeViewMenu)
        /// <summary>
        /// Adds a site node under the selected node, or does nothing if no node is selected. The
        /// node gets the first free numbered default name and opens for label editing.
        /// </summary>
        private void siteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The suffix starts at 1 and rises until NEW_SITE plus the number is not a child key.
            // For example, if children named with suffixes 1 and 2 already exist, the new site
            // gets suffix 3.
            int max = 1;
            TreeNode selected_node = (TreeNode)treeViewProject.SelectedNode;

            if (selected_node != null)
            {
                while (true)
                {
                    // ContainsKey checks child Names, and the new node's Name and Text are the
                    // same string. So the uniqueness test and the lookup by Text below both refer
                    // to this node.
                    if (!selected_node.Nodes.ContainsKey(String.Format("{0}{1}", NEW_SITE, max)))
                    {
                        TreeNode n = new TreeNode();
                        n.Text = String.Format("{0}{1}", NEW_SITE, max);
                        // Tag holds the HierarchyType, as the click handler expects for
                        // non-project nodes. The image index reuses the same enum value.
                        n.Tag = CommonStructure.HierarchyType.SITE;
                        n.Name = String.Format("{0}{1}", NEW_SITE, max);
                        n.ImageIndex = (int)CommonStructure.HierarchyType.SITE;
                        n.SelectedImageIndex = (int)CommonStructure.HierarchyType.SITE;

                        // The parent is expanded before editing starts, so the new child is
                        // visible when its label editor opens.
                        selected_node.Nodes.Add(n); selected_node.Expand();
                        // The node is looked up again by key among the parent's children. Since
                        // the key was just checked to be unused, the lookup finds the node that
                        // was added.
                        selected_node.Nodes[n.Text].BeginEdit();
                        break;
                    }
                    else { max++; }
                }
            }
        }

        /// <summary>
        /// Same steps as adding a site, with NEW_BUILDING names and the BUILDING type. The node
        /// goes under whichever node is selected.
        /// </summary>
        private void buildingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int max = 1;
            TreeNode selected_node = (TreeNode)treeViewProject.SelectedNode;

            if (selected_node != null)
            {
                while (true)
                {
                    if (!selected_node.Nodes.ContainsKey(String.Format("{0}{1}", NEW_BUILDING, max)))
                    {
                        TreeNode n = new TreeNode();
                        n.Text = String.Format("{0}{1}", NEW_BUILDING, max);
                        n.Tag = CommonStructure.HierarchyType.BUILDING;
                        n.Name = String.Format("{0}{1}", NEW_BUILDING, max);
                        n.ImageIndex = (int)CommonStructure.HierarchyType.BUILDING;
                        n.SelectedImageIndex = (int)CommonStructure.HierarchyType.BUILDING;

                        selected_node.Nodes.Add(n); selected_node.Expand();
                        selected_node.Nodes[n.Text].BeginEdit();
                        break;
                    }
                    else { max++; }
                }
            }
        }

        /// <summary>
        /// Same steps as adding a site, with NEW_FLOOR names and the FLOOR type.
        /// </summary>
        private void floorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int max = 1;
            TreeNode selected_node = (TreeNode)treeViewProject.SelectedNode;

            if (selected_node != null)
            {
                while (true)
                {
                    if (!selected_node.Nodes.ContainsKey(String.Format("{0}{1}", NEW_FLOOR, max)))
                    {
                        TreeNode n = new TreeNode();
                        n.Text = String.Format("{0}{1}", NEW_FLOOR, max);
                        n.Tag = CommonStructure.HierarchyType.FLOOR;
                        n.Name = String.Format("{0}{1}", NEW_FLOOR, max);
                        n.ImageIndex = (int)CommonStructure.HierarchyType.FLOOR;
                        n.SelectedImageIndex = (int)CommonStructure.HierarchyType.FLOOR;

                        selected_node.Nodes.Add(n); selected_node.Expand();
                        selected_node.Nodes[n.Text].BeginEdit();
                        break;
                    }
                    else { max++; }
                }
            }
        }

        /// <summary>
        /// Same steps as adding a site, with NEW_ROOM names and the ROOM type.
        /// </summary>
        private void telecomRoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int max = 1;
            TreeNode selected_node = (TreeNode)treeViewProject.SelectedNode;

            if (selected_node != null)
            {
                while (true)
                {
                    if (!selected_node.Nodes.ContainsKey(String.Format("{0}{1}", NEW_ROOM, max)))
                    {
                        TreeNode n = new TreeNode();
                        n.Text = String.Format("{0}{1}", NEW_ROOM, max);
                        n.Tag = CommonStructure.HierarchyType.ROOM;
                        n.Name = String.Format("{0}{1}", NEW_ROOM, max);
                        n.ImageIndex = (int)CommonStructure.HierarchyType.ROOM;
                        n.SelectedImageIndex = (int)CommonStructure.HierarchyType.ROOM;

                        selected_node.Nodes.Add(n); selected_node.Expand();
                        selected_node.Nodes[n.Text].BeginEdit();
                        break;
                    }
                    else { max++; }
                }
            }
        }

        /// <summary>
        /// Same steps as adding a site, with NEW_RACK names and the RACK type.
        /// </summary>
        private void rackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int max = 1;
            TreeNode selected_node = (TreeNode)treeViewProject.SelectedNode;

            if (selected_node != null)
            {
                while (true)
                {
                    if (!selected_node.Nodes.ContainsKey(String.Format("{0}{1}", NEW_RACK, max)))
                    {
                        TreeNode n = new TreeNode();
                        n.Text = String.Format("{0}{1}", NEW_RACK, max);
                        n.Tag = CommonStructure.HierarchyType.RACK;
                        n.Name = String.Format("{0}{1}", NEW_RACK, max);
                        n.ImageIndex = (int)CommonStructure.HierarchyType.RACK;
                        n.SelectedImageIndex = (int)CommonStructure.HierarchyType.RACK;

                        selected_node.Nodes.Add(n); selected_node.Expand();
                        selected_node.Nodes[n.Text].BeginEdit();
                        break;
                    }
                    else { max++; }
                }
            }
        }

        /// <summary>
        /// Same steps as adding a site, with NEW_PANEL names and the PANEL type.
        /// </summary>
        private void panelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int max = 1;
            TreeNode selected_node = (TreeNode)treeViewProject.SelectedNode;

            if (selected_node != null)
            {
                while (true)
                {
                    if (!selected_node.Nodes.ContainsKey(String.Format("{0}{1}", NEW_PANEL, max)))
                    {
                        TreeNode n = new TreeNode();
                        n.Text = String.Format("{0}{1}", NEW_PANEL, max);
                        n.Tag = CommonStructure.HierarchyType.PANEL;
                        n.Name = String.Format("{0}{1}", NEW_PANEL, max);
                        n.ImageIndex = (int)CommonStructure.HierarchyType.PANEL;
                        n.SelectedImageIndex = (int)CommonStructure.HierarchyType.PANEL;

                        selected_node.Nodes.Add(n); selected_node.Expand();
                        selected_node.Nodes[n.Text].BeginEdit();
                        break;
                    }
                    else { max++; }
                }
            }
        }

        /// <summary>
        /// Starts label editing on the selected node, or does nothing if no node is selected.
        /// </summary>
        private void renameTreeViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selected_node = (TreeNode)treeViewProject.SelectedNode;

            if (treeViewProject.SelectedNode != null)
            {
                // nodeText_beforeEdit keeps the label as it stood when editing began.
                selected_node.BeginEdit(); nodeText_beforeEdit = treeViewProject.SelectedNode.Text;
            }
        }
        #endregion
    }
}
