/*
 * Handles a selection in the project tree. The selected node's depth and Tag decide which level it
 * stands for: project, site, building, floor, room, rack or panel. The names of its ancestors are
 * copied into a Hierarchy filter, and that filter drives two database queries. The first query's
 * column 0 lists the names of the next level down, which become child nodes. The second query
 * fills dgv_summary_table, which is sorted by AUTOTEST_ID and bound to the results grid. Shared
 * steps after the switch hide fixed columns, choose the column set for the selected row's test
 * type, replay a saved column sort, and restore the tree and the Ready status.
 */
using System;
using System.Windows.Forms;

using System.Data;
using eXport.APIs.Misc;
using eXport.Structure;
using eXport.Localization;
using eXport.GUIs.Advance;
using DatabaseModule = eXport.APIs.DatabaseModule;
namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Every exit after the tree is disabled below re-enables it, and every exit after the
        /// status is set to Processing sets it back to Ready. Any early return added to a case must
        /// do both, as the existing ones do.
        /// </summary>
        private void treeViewProject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The record-count label is shown only when the selected node already has children,
            // for example a site whose building nodes were added by an earlier selection. A node
            // without children hides the label.
            TreeNode Node = this.treeViewProject.SelectedNode;
			if (Node != null && Node.Nodes.Count != 0)
			{
				this.toolStripStatusLabelTotalRecords.Visible = true;
			}
			else
			{
				this.toolStripStatusLabelTotalRecords.Visible = false;
			}
			// Disabling the tree stops further selections from starting while the queries run and
			// the grid is rebuilt.
			this.treeViewProject.Enabled = false;
			TreeView view = (TreeView)sender;
            // This check comes after the tree has been disabled, so a null node enables the tree
            // again before returning.
            if (e.Node == null)
            {
                this.treeViewProject.Enabled = true;
                return;
            }
            TreeNode treeNode = e.Node;
			prev_nodeclick_arg = null;
			// The title always shows the text of the current project node, whatever level was
			// selected, so selecting a room still shows the project's name.
			this.Text = AboutBox.AssemblyProduct + " - " + this.getCurrentProjectNode().Text;
			this.toolStripStatusLabelFlashMsg.Text = "";
			this.updateAppStatus(AppStatus.Processing);
			DatabaseModule.Database_1_0 dbModule;
			CommonStructure.HierarchyType type;
			// Level-0 nodes are projects, and their Tag holds the database module rather than a
			// HierarchyType. The cast is therefore applied only to deeper nodes, whose Tag names
			// their level.
			type = treeNode.Level != 0 ? ((CommonStructure.HierarchyType)treeNode.Tag) : CommonStructure.HierarchyType.PROJECT;
            // If the Tag holds a type with no case below, the switch does nothing and the grid
            // keeps the previous selection's data.
            CommonStructure.Hierarchy hierarchy = new CommonStructure.Hierarchy();
            switch (type)
            {
                case CommonStructure.HierarchyType.PROJECT:
                    {
                        // Only the project case reads the module from the selected node itself.
                        // Every other case reads it from getCurrentProjectNode().
                        dbModule = (DatabaseModule.Database_1_0)treeNode.Tag;
                        hierarchy = new CommonStructure.Hierarchy();
                        // With no site set, the query covers the whole project, and column 0 of
                        // each result row is taken as a site name.
                        hierarchy.site = null;
                        DataTable dataTable = dbModule.getTestResultFromHierarchy(hierarchy);
                        // A null result ends the handler without adding child nodes or touching
                        // the grid, so the previous results stay visible.
                        if (dataTable == null)
                        {
                            this.updateAppStatus(AppStatus.Ready);
							this.treeViewProject.Enabled = true;
							return;
                        }
                        foreach (DataRow row in dataTable.Rows)
                        {
                            // DBNull and whitespace-only values are skipped. DBNull.ToString()
                            // returns an empty string, so the (string) cast below only sees real
                            // text.
                            if (!string.IsNullOrEmpty(row.ItemArray[0].ToString().Trim()))
                            {
                                // The new node's parent is identified by name, which here is the
                                // project node's Name.
                                createSiteNode(this.treeViewProject, treeNode.Name, (string)row.ItemArray[0]);
                            }
                        }
                        this.dataGridViewTestResults.Tag = dbModule;
                        this.dataGridViewTestResults.DataSource = null;
                        this.dataGridViewTestResults.Rows.Clear();
                        this.dataGridViewTestResults.Columns.Clear();
                        // Project-level summaries load only when the QuickView_2000 setting is on
                        // or the project has at most 2000 summary rows. For example, with the
                        // setting off and a count of 2500, the grid stays empty and the flash
                        // message is shown instead.
                        if (Properties.Settings.Default.QuickView_2000 || dbModule.getSummaryResult_Count() <= 2000)
						{
							dgv_summary_table = dbModule.getSummaryResult(hierarchy);

                            #region ForceSorting
                            // Sorting the DefaultView and copying it with ToTable makes a new
                            // table whose physical row order is by AUTOTEST_ID. A grid row's Index
                            // then also indexes dgv_summary_table.Rows, which the test-type lookup
                            // after the switch relies on. The table must have an AUTOTEST_ID
                            // column.
                            dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                            dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                            #endregion

                            this.dataGridViewTestResults.DataSource = this.dgv_summary_table;
                            // Formatting, row numbering and row colouring are applied only after
                            // the sorted table is bound.
                            this.datagridviewCellFormatting();
                            this.dataGridViewSetRowNumber();
                            this.dataGridView_ChangeRowColor();
                            this.dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                            this.dataGridViewTestResults.Refresh();
                        }
                        else
						{
							if (this.dgv_summary_table != null)
							{
								// Only the rows are dropped, so the table keeps its columns; with
								// zero rows, the check after the switch calls clearSummaryView. If
								// no summary table was ever loaded, it stays null and that check
								// is skipped.
								this.dgv_summary_table.Rows.Clear();
							}
							this.toolStripStatusLabelFlashMsg.Text = GlobalStrings.QuickView_2000_FlashMsg;
						}
                        break;
                    }
                case CommonStructure.HierarchyType.SITE:
                    {
                        // Levels below the project query through the database module of the
                        // current project node.
                        dbModule = (DatabaseModule.Database_1_0)this.getCurrentProjectNode().Tag;
                        hierarchy = new CommonStructure.Hierarchy();
                        // The filter is the path from the project down. At a site only site is
                        // set, and the building names come from column 0 of the result.
                        hierarchy.site = treeNode.Name;
                        DataTable dataTable = dbModule.getTestResultFromHierarchy(hierarchy);
                        if (dataTable == null)
                        {
                            this.updateAppStatus(AppStatus.Ready);
							this.treeViewProject.Enabled = true;
							return;
                        }

                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (!string.IsNullOrEmpty(row.ItemArray[0].ToString().Trim()))
                            {
                                // Parent names are passed from the project node down, so a new
                                // building node goes under this site of this project.
                                createBuildingNode(this.treeViewProject, treeNode.Parent.Name, treeNode.Name, (string)row.ItemArray[0]);
                            }
                        }

                        this.dataGridViewTestResults.Tag = dbModule;

                        this.dataGridViewTestResults.DataSource = null;
                        this.dataGridViewTestResults.Rows.Clear();
                        this.dataGridViewTestResults.Columns.Clear();

                        // Below project level, the summary loads without the 2000-row check that
                        // the project case applies.
                        this.dgv_summary_table = dbModule.getSummaryResult(hierarchy);

                        // Automatic column sizing is turned off before binding, so the widths come
                        // from the single AutoResizeColumns call once the data is in place.
                        this.dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                        #region ForceSorting
                        this.dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        this.dgv_summary_table = this.dgv_summary_table.DefaultView.ToTable();
                        #endregion

                        this.dataGridViewTestResults.DataSource = this.dgv_summary_table;
                        this.datagridviewCellFormatting();
                            this.dataGridViewSetRowNumber();
                        this.dataGridView_ChangeRowColor();
                            this.dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        this.dataGridViewTestResults.Refresh();

                        break;
                    }
                case CommonStructure.HierarchyType.BUILDING:
                    {
                        dbModule = (DatabaseModule.Database_1_0)this.getCurrentProjectNode().Tag;
                        hierarchy = new CommonStructure.Hierarchy();
                        // Hierarchy fields are read by walking up Parent, so a building node must
                        // sit directly under its site node. Each deeper case climbs one more
                        // level; for example, a floor's site is Parent.Parent.
                        hierarchy.site = treeNode.Parent.Name;
                        hierarchy.building = treeNode.Name;
                        DataTable dataTable = dbModule.getTestResultFromHierarchy(hierarchy);
                        if (dataTable == null)
                        {
                            this.updateAppStatus(AppStatus.Ready);
							this.treeViewProject.Enabled = true;
							return;
                        }

                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (!string.IsNullOrEmpty(row.ItemArray[0].ToString().Trim()))
                            {
                                // A building is at level 2, so Parent.Parent is the project node.
                                // The names therefore run project, site, building, then the new
                                // floor name.
                                createFloorNode(this.treeViewProject, treeNode.Parent.Parent.Name, treeNode.Parent.Name, treeNode.Name, (string)row.ItemArray[0]);
                            }
                        }

                        this.dataGridViewTestResults.Tag = dbModule;

                        this.dataGridViewTestResults.DataSource = null;
                        this.dataGridViewTestResults.Rows.Clear();
                        this.dataGridViewTestResults.Columns.Clear();

                        this.dgv_summary_table = dbModule.getSummaryResult(hierarchy);

                        this.dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                        #region ForceSorting
                        this.dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        this.dgv_summary_table = this.dgv_summary_table.DefaultView.ToTable();
                        #endregion

                        this.dataGridViewTestResults.DataSource = this.dgv_summary_table;
                        this.datagridviewCellFormatting();
                            this.dataGridViewSetRowNumber();
                            this.dataGridView_ChangeRowColor();
                        this.dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        this.dataGridViewTestResults.Refresh();

                        break;
                    }
                case CommonStructure.HierarchyType.FLOOR:
                    {
                        dbModule = (DatabaseModule.Database_1_0)this.getCurrentProjectNode().Tag;
                        hierarchy = new CommonStructure.Hierarchy();
                        // The floor sits at level 3, so three Parent steps reach the project node,
                        // as the createRoomNode call below shows.
                        hierarchy.site = treeNode.Parent.Parent.Name;
                        hierarchy.building = treeNode.Parent.Name;
                        hierarchy.floor = treeNode.Name;
                        DataTable dataTable = dbModule.getTestResultFromHierarchy(hierarchy);
                        if (dataTable == null)
                        {
                            this.updateAppStatus(AppStatus.Ready);
							this.treeViewProject.Enabled = true;
							return;
                        }

                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (!string.IsNullOrEmpty(row.ItemArray[0].ToString().Trim()))
                            {
                                createRoomNode(this.treeViewProject, treeNode.Parent.Parent.Parent.Name, treeNode.Parent.Parent.Name, treeNode.Parent.Name, treeNode.Name, (string)row.ItemArray[0]);
                            }
                        }

                        this.dataGridViewTestResults.Tag = dbModule;

                        this.dataGridViewTestResults.DataSource = null;
                        this.dataGridViewTestResults.Rows.Clear();
                        this.dataGridViewTestResults.Columns.Clear();

                        this.dgv_summary_table = dbModule.getSummaryResult(hierarchy);

                        this.dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                        #region ForceSorting
                        this.dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        this.dgv_summary_table = this.dgv_summary_table.DefaultView.ToTable();
                        #endregion

                        this.dataGridViewTestResults.DataSource = this.dgv_summary_table;
                        this.datagridviewCellFormatting();
                            this.dataGridViewSetRowNumber();
                            this.dataGridView_ChangeRowColor();
                        this.dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        this.dataGridViewTestResults.Refresh();

                        break;
                    }
                case CommonStructure.HierarchyType.ROOM:
                    {
                        dbModule = (DatabaseModule.Database_1_0)this.getCurrentProjectNode().Tag;
                        hierarchy = new CommonStructure.Hierarchy();
                        // Each Parent step moves one level up: the site is three steps above a
                        // room and the project is four.
                        hierarchy.site = treeNode.Parent.Parent.Parent.Name;
                        hierarchy.building = treeNode.Parent.Parent.Name;
                        hierarchy.floor = treeNode.Parent.Name;
                        hierarchy.room = treeNode.Name;

                        DataTable dataTable = dbModule.getTestResultFromHierarchy(hierarchy);

                        if (dataTable == null)
                        {
                            this.updateAppStatus(AppStatus.Ready);
							this.treeViewProject.Enabled = true;
							return;
                        }

                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (!string.IsNullOrEmpty(row.ItemArray[0].ToString().Trim()))
                            {
                                // The room's ancestors are passed from the project node down (four
                                // Parent steps up), followed by the room itself and the new rack
                                // name.
                                createRackNode(this.treeViewProject, treeNode.Parent.Parent.Parent.Parent.Name, treeNode.Parent.Parent.Parent.Name, treeNode.Parent.Parent.Name, treeNode.Parent.Name, treeNode.Name, (string)row.ItemArray[0]);
                            }
                        }

                        this.dataGridViewTestResults.Tag = dbModule;

                        this.dataGridViewTestResults.DataSource = null;
                        this.dataGridViewTestResults.Rows.Clear();
                        this.dataGridViewTestResults.Columns.Clear();

                        this.dgv_summary_table = dbModule.getSummaryResult(hierarchy);

                        this.dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                        #region ForceSorting
                        this.dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        this.dgv_summary_table = this.dgv_summary_table.DefaultView.ToTable();
                        #endregion

                        this.dataGridViewTestResults.DataSource = this.dgv_summary_table;
                        this.datagridviewCellFormatting();
                            this.dataGridViewSetRowNumber();
                            this.dataGridView_ChangeRowColor();
                        this.dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        this.dataGridViewTestResults.Refresh();

                        break;
                    }
                case CommonStructure.HierarchyType.RACK:
                    {
                        dbModule = (DatabaseModule.Database_1_0)this.getCurrentProjectNode().Tag;
                        hierarchy = new CommonStructure.Hierarchy();
                        // A rack is at level 5, so the site is four steps up and the project five,
                        // which the createPanelNode call below passes first.
                        hierarchy.site = treeNode.Parent.Parent.Parent.Parent.Name;
                        hierarchy.building = treeNode.Parent.Parent.Parent.Name;
                        hierarchy.floor = treeNode.Parent.Parent.Name;
                        hierarchy.room = treeNode.Parent.Name;
                        hierarchy.rack = treeNode.Name;

                        DataTable dataTable = dbModule.getTestResultFromHierarchy(hierarchy);

                        if (dataTable == null)
                        {
                            this.updateAppStatus(AppStatus.Ready);
							this.treeViewProject.Enabled = true;
							return;
                        }

                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (!string.IsNullOrEmpty(row.ItemArray[0].ToString().Trim()))
                            {
                                createPanelNode(this.treeViewProject, treeNode.Parent.Parent.Parent.Parent.Parent.Name, treeNode.Parent.Parent.Parent.Parent.Name, treeNode.Parent.Parent.Parent.Name, treeNode.Parent.Parent.Name, treeNode.Parent.Name, treeNode.Name, (string)row.ItemArray[0]);
                            }
                        }

                        this.dataGridViewTestResults.Tag = dbModule;

                        this.dataGridViewTestResults.DataSource = null;
                        this.dataGridViewTestResults.Rows.Clear();
                        this.dataGridViewTestResults.Columns.Clear();

                        this.dgv_summary_table = dbModule.getSummaryResult(hierarchy);

                        this.dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                        this.dataGridViewTestResults.DataSource = this.dgv_summary_table;

                        #region ForceSorting
                        this.dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        this.dgv_summary_table = this.dgv_summary_table.DefaultView.ToTable();
                        #endregion

                        this.dataGridViewTestResults.DataSource = this.dgv_summary_table;
                        this.datagridviewCellFormatting();
                            this.dataGridViewSetRowNumber();
                            this.dataGridView_ChangeRowColor();
                        this.dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        this.dataGridViewTestResults.Refresh();

                        break;
                    }
                case CommonStructure.HierarchyType.PANEL:
                    {
                        dbModule = (DatabaseModule.Database_1_0)this.getCurrentProjectNode().Tag;
                        hierarchy = new CommonStructure.Hierarchy();
                        hierarchy.site = treeNode.Parent.Parent.Parent.Parent.Parent.Name;
                        hierarchy.building = treeNode.Parent.Parent.Parent.Parent.Name;
                        hierarchy.floor = treeNode.Parent.Parent.Parent.Name;
                        hierarchy.room = treeNode.Parent.Parent.Name;
                        hierarchy.rack = treeNode.Parent.Name;
                        hierarchy.panel = treeNode.Name;

                        // Unlike the other cases, no child nodes are added under a panel node. The
                        // query result is only checked for null.
                        DataTable dataTable = dbModule.getTestResultFromHierarchy(hierarchy);

                        if (dataTable == null)
                        {
                            this.updateAppStatus(AppStatus.Ready);
							this.treeViewProject.Enabled = true;
							return;
                        }

                        this.dataGridViewTestResults.Tag = dbModule;

                        this.dataGridViewTestResults.DataSource = null;
                        this.dataGridViewTestResults.Rows.Clear();
                        this.dataGridViewTestResults.Columns.Clear();

                        this.dgv_summary_table = dbModule.getSummaryResult(hierarchy);

                        this.dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                        this.dataGridViewTestResults.DataSource = this.dgv_summary_table;

                        #region ForceSorting
                        this.dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        this.dgv_summary_table = this.dgv_summary_table.DefaultView.ToTable();
                        #endregion

                        this.dataGridViewTestResults.DataSource = this.dgv_summary_table;
                        this.datagridviewCellFormatting();
                            this.dataGridViewSetRowNumber();
                            this.dataGridView_ChangeRowColor();
                        this.dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        this.dataGridViewTestResults.Refresh();

                        break;
                    }
            }
            // The Columns check skips this step when nothing was bound, for example in the project
            // case over the 2000-row limit.
            if (this.dataGridViewTestResults.Columns.Count > 0)
            {
                // Split(' ')[0] keeps the text before the first space, so "Local_Tester_CalDue
                // nvarchar(20)" names the column Local_Tester_CalDue. Each of these five columns
                // must exist in the bound table for its Visible assignment to succeed.
                this.dataGridViewTestResults.Columns["Local_Tester_CalDue nvarchar(20)".Split(' ')[0]].Visible = false;
                this.dataGridViewTestResults.Columns["Remote_Tester_CalDue nvarchar(20)".Split(' ')[0]].Visible = false;
                this.dataGridViewTestResults.Columns["Local_Software_Ver nvarchar(20)".Split(' ')[0]].Visible = false;
                this.dataGridViewTestResults.Columns["Site nvarchar(40)".Split(' ')[0]].Visible = false;
                this.dataGridViewTestResults.Columns["Natural_Cable_Label"].Visible = false;
            }
            if (this.dataGridViewTestResults.Rows.Count > 0)
            {
                // The count is taken from dgv_summary_table, the table bound to the grid in every
                // case that gets here with rows.
                this.updateTotalRecordsIndicator(this.dgv_summary_table.Rows.Count);
                if (this.dataGridViewTestResults.SelectedRows.Count > 0)
                {
                    // The selected grid row's Index picks the same row in dgv_summary_table, which
                    // holds because the bound table was physically sorted. The Test_Type column is
                    // found by the name before the first space. Each branch reads the value again.
                    // If none of the eight types matches, column visibility stays as it was.
                    if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == CommonStructure.TestType.COPPER)
                    {
                        this.dataGridViewColumnsVisible(CommonStructure.TestType.COPPER);
                    }
                    else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == CommonStructure.TestType.FIBER_SM)
                    {
                        this.dataGridViewColumnsVisible(CommonStructure.TestType.FIBER_SM);
                    }
                    else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == CommonStructure.TestType.FIBER_MM)
                    {
                        this.dataGridViewColumnsVisible(CommonStructure.TestType.FIBER_MM);
                    }
                    else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == CommonStructure.TestType.POWER_METER)
                    {
                        this.dataGridViewColumnsVisible(CommonStructure.TestType.POWER_METER);
                    }
                    else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == CommonStructure.TestType.MPO)
                    {
                        this.dataGridViewColumnsVisible(CommonStructure.TestType.MPO);
                    }
                    else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == CommonStructure.TestType.OTDR)
                    {
                        this.dataGridViewColumnsVisible(CommonStructure.TestType.OTDR);
                    }
                    else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == CommonStructure.TestType.INSPECTION_PROBE)
                    {
                        this.dataGridViewColumnsVisible(CommonStructure.TestType.INSPECTION_PROBE);
                    }
                    else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == CommonStructure.TestType.MPOLP)
                    {
                        this.dataGridViewColumnsVisible(CommonStructure.TestType.MPOLP);
                    }
                }
            }
            // An empty result resets the summary view, including the project case whose rows were
            // cleared above. The null check covers a table that was never loaded.
            if (this.dgv_summary_table != null && this.dgv_summary_table.Rows.Count == 0)
            {
                this.clearSummaryView();
            }
            #region ForceSorting
            // When a column sort was recorded in prev_sort, the saved header-click arguments are
            // replayed on the freshly loaded table. sort_order is inverted first, so the replay
            // starts from the opposite of the stored direction.
            if (prev_sort != null)
            {
                if (this.sort_order == SortOrder.Ascending)
                {
                    this.sort_order = SortOrder.Descending;
                }
                else
                {
                    this.sort_order = SortOrder.Ascending;
                }

                this.dataGridViewTestResults_ColumnHeaderMouseClick(dataGridViewTestResults, this.prev_sort);
            }
            #endregion
            this.treeViewProject.Enabled = true;
			// ExpandAll opens the whole tree, so the child nodes just added are visible.
			this.treeViewProject.ExpandAll();
			this.updateAppStatus(AppStatus.Ready);
			// This runs last, after the tree is enabled again and the status is back to Ready.
			ShowHide_SearchDropDownItem_DuplicateData();
        }
    }

}
