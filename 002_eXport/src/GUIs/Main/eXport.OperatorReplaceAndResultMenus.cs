/*
 * Handles the context-menu actions on the test-result grid: replacing operator names, deleting
 * results, converting copper cable pairing, recertifying copper results, showing a result's
 * properties and locating it in the project tree, plus re-sorting and refreshing the grid. Each
 * action maps a selected grid row to the row with the same index in dgv_summary_table to read the
 * result's id and test type. It then calls the Database_1_0 kept in the grid's Tag. The rename and
 * delete actions hand work to a BackgroundWorker whose DoWork copies the selection through the UI
 * thread and whose completion handler refreshes the tree and sets status back to Ready. RowIndex
 * is saved before an action and passed to remainOnRenameCableLable afterwards so the view returns
 * to the row the user was on.
 */
using System;
using System.Windows.Forms;
using eXport.APIs.DatabaseModule;
using eXport.Localization;
using Common = eXport.Structure.CommonStructure;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        #region Operator Name Replace
        /// <summary>
        /// Pre-fills the replace dialog with the operator name of the first selected row only,
        /// since every branch of the loop breaks after one row. Copper, fiber (MM, SM and power
        /// meter) and MPO results keep the name in different detail structures. Any other test type
        /// leaves the name empty. The type is read from dgv_summary_table, not the grid, so the
        /// grid row index must point to the same row in the table.
        /// </summary>
        private void operatorNameReplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string operatorname = string.Empty;
            // The first selected row's index is kept so the completion handler can put the view
            // back on it after the tree refresh.
            if (dataGridViewTestResults.SelectedRows.Count > 0)
                RowIndex = Convert.ToInt16(dataGridViewTestResults.SelectedRows[0].Index);
            foreach (DataGridViewRow item in dataGridViewTestResults.SelectedRows)
            {
                // The constant holds a column name followed by more words after a space. Only the
                // part before the first space is the DataTable column name, so IndexOf can find
                // it. Every column lookup in this file uses the same split.
                string autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                // The open database travels in the grid's Tag rather than being passed to these
                // handlers.
                Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;

                if (Common.getTestTypeFromString((String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.COPPER)
                {
                    operatorname = prx_db.getDetailCopperResult(autotest_id).autotest_info_common.operator_name;
                    break;
                }
                else if (Common.getTestTypeFromString((String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.FIBER_MM ||
                            Common.getTestTypeFromString((String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.FIBER_SM ||
                            Common.getTestTypeFromString((String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.POWER_METER)
                {
                    operatorname = prx_db.getDetailFiberResult(autotest_id).autotest_info_common.operator_name;
                    break;
                }
                else if (Common.getTestTypeFromString((String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.MPO)
                {
                    operatorname = prx_db.getDetailMPOResult(autotest_id).MpoTestInfo.commonMPOInfo.operator_name;
                    break;
                }
                else
                {
                    break;
                }
            }

            
            // With no selection nothing happens; the loop above has then run zero times and left
            // the name empty.
            if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                
                // The current name goes in as the old value. The dialog's OldReplacement and
                // NewReplacement are what the worker later passes to replaceLabelName.
                ReplaceLabel replaceLabel = new ReplaceLabel(ReplaceLabel.ReplaceDialogType.Replacement, operatorname, "ROperator");
                if (replaceLabel.ShowDialog() == DialogResult.OK)
                {
                    // A name containing any of these characters is rejected. The dialog is shown
                    // once more, and a second answer goes to ReplaceAfterErrorMessage, which checks
                    // it again before starting the same worker.
                    if (replaceLabel.NewReplacement.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_OperatorName_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                        if (replaceLabel.ShowDialog() == DialogResult.OK)
                        {
                             // pass the returned dialog again when it shows the messagebox 
                            ReplaceAfterErrorMessage(replaceLabel, GlobalStrings.MsgBox_OperatorName_CharFilter, backgroundWorkerReplaceOperatorName);
                        }
                        // Both outcomes return here, so a rejected first answer never reaches the
                        // worker from this method.
                        return;
                    }
                    // A single quote is rejected in a separate check with its own message, then
                    // follows the same retry path as above.
                    if (replaceLabel.NewReplacement.IndexOfAny(new char[] { '\'' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                        if (replaceLabel.ShowDialog() == DialogResult.OK)
                        {
                             // pass the returned dialog again when it shows the messagebox 
                            ReplaceAfterErrorMessage(replaceLabel, GlobalStrings.MsgBox_OperatorName_CharFilter, backgroundWorkerReplaceOperatorName);
                        }
                        return;
                    }
                    // Status stays Processing until the worker's completion handler sets it back
                    // to Ready.
                    updateAppStatus(AppStatus.Processing);
                    // The grid is attached to the dialog's Tag because DoWork receives a single
                    // argument and needs both the replacement values and the grid holding the
                    // database and selection.
                    replaceLabel.Tag = dataGridViewTestResults;
                    // RunWorkerAsync throws if this worker is still busy from an earlier run.
                    backgroundWorkerReplaceOperatorName.RunWorkerAsync(replaceLabel);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, even if DoWork threw. It rebuilds the tree,
        /// clears the progress bar, sets Ready and goes back to the row saved in RowIndex.
        /// </summary>
        private void backgroundWorkerReplaceOperatorName_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            refreshTreeView();
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
            remainOnRenameCableLable(RowIndex);
        }

        /// <summary>
        /// Runs on a worker thread, so it reads the selection through getSelectedRowsSnapshot
        /// instead of touching dgv.SelectedRows. It makes one database call per selected row,
        /// replacing the old operator name with the new one in that result.
        /// </summary>
        private void backgroundWorkerReplaceOperatorName_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ReplaceLabel replaceLabel = (ReplaceLabel)e.Argument;
            DataGridView dgv = (DataGridView)replaceLabel.Tag;
            DataGridViewRow[] selectedRows = getSelectedRowsSnapshot(dgv);
            int i = 0;
            foreach (DataGridViewRow item in selectedRows)
            {
                // Progress is reported before each row, so with 3 rows the calls are (0,3), (1,3),
                // (2,3); the completion handler then resets it with (0,0).
                updateProgressBar(i++, selectedRows.Length);
                /**Replace OperatorName*/
                String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                Database_1_0 prx_db = (Database_1_0)dgv.Tag;
                prx_db.replaceLabelName(autotest_id, replaceLabel.OldReplacement, replaceLabel.NewReplacement, Database_1_0.ReplaceType.OPERATOR_NAME);
            }
        }
        #endregion

        #region Delete Result
        /// <summary>
        /// Deletion starts only after the user answers Yes. The grid itself is the worker's
        /// argument, and the worker takes the selection from it.
        /// </summary>
        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            if (CustomMessageBox.Show(String.Format("{0}",GlobalStrings.MessageBox_Permanent_Delete), GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Warning) == DialogResult.Yes)
            {
                updateAppStatus(AppStatus.Deleting);
                backgroundWorkerDeleteTestResults.RunWorkerAsync(dataGridViewTestResults);
            }
        }

        private void dataGridViewTestResults_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Delete in the grid goes through the menu item's click, so the same
            // confirmation is asked as from the menu.
            if (e.KeyCode == Keys.Delete)
            {
                toolStripMenuItemDelete.PerformClick();
            }
        }

        /// <summary>
        /// Same clean-up as after a rename, except that it does not call remainOnRenameCableLable.
        /// </summary>
        private void backgroundWorkerDeleteTestResults_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            refreshTreeView();
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Control.Invoke runs the copy on the thread that owns the grid and blocks the calling
        /// worker until it returns. The worker thus gets a fixed array of the rows selected at that
        /// moment, and later selection changes do not alter its loop.
        /// </summary>
        private static DataGridViewRow[] getSelectedRowsSnapshot(DataGridView dgv)
        {
            return (DataGridViewRow[])dgv.Invoke(new Func<DataGridViewRow[]>(() =>
            {
                // The array is sized from the count read inside the same UI call, so CopyTo fills
                // it exactly.
                DataGridViewRow[] selected = new DataGridViewRow[dgv.SelectedRows.Count];
                dgv.SelectedRows.CopyTo(selected, 0);
                return selected;
            }));
        }

        private void backgroundWorkerDeleteTestResults_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            DataGridView dgv = (DataGridView)e.Argument;
            DataGridViewRow[] selectedRows = getSelectedRowsSnapshot(dgv);
            int i = 0;
            foreach (DataGridViewRow item in selectedRows)
            {
                // Same progress pattern as the rename worker: row k of N reports (k, N), starting
                // at 0.
                updateProgressBar(i++, selectedRows.Length);
                /**Delete*/
            String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
            Database_1_0 prx_db = (Database_1_0)dgv.Tag;
            
            // The stream check applies only to FLUKE results; a skipped one gets no message and
            // stays in the tree after refresh. Every other test type is removed without any check.
            if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.FLUKE)
            {
                if (!prx_db.isFLWStreamExist(autotest_id)) //do not remove if flw stream exists
                    prx_db.removeTestResults(autotest_id);
            }
            else
                prx_db.removeTestResults(autotest_id);
            }
        }
        #endregion

        #region Convert Cable Pairing
        /// <summary>
        /// Runs synchronously on the UI thread, unlike the worker-based actions. Only COPPER rows
        /// are converted, to T568B. Rows of other types are passed over without notice, and the
        /// grid and tree are not refreshed afterwards.
        /// </summary>
        private void t568AT568BToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateAppStatus(AppStatus.Processing);

            foreach (DataGridViewRow item in dataGridViewTestResults.SelectedRows)
            {
                if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.COPPER)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    prx_db.convertCablePairing(autotest_id, Database_1_0.CablePairing.T568B);
                }
            }

            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Mirror of the handler above, converting selected COPPER results to T568A with the same
        /// type filter and no refresh.
        /// </summary>
        private void t568BT568AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateAppStatus(AppStatus.Processing);

            foreach (DataGridViewRow item in dataGridViewTestResults.SelectedRows)
            {
                if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.COPPER)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    prx_db.convertCablePairing(autotest_id, Database_1_0.CablePairing.T568A);
                }
            }
            
            updateAppStatus(AppStatus.Ready);
        }
        #endregion

        #region Recertification
        /// <summary>
        /// Recertificate Copper Test Result
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reCertificationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The recertification dialog is shown before the selection is read. Its DialogResult
            // is checked for each row and again at the end, so a non-OK answer leaves the database
            // and view untouched.
            Recertification recert = new Recertification();
            recert.ShowDialog();
            if (dataGridViewTestResults.SelectedRows.Count > 0)
                RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
            foreach (DataGridViewRow item in dataGridViewTestResults.SelectedRows)
            {
                if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.COPPER)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    if (recert.DialogResult == DialogResult.OK)
                    {
                        // The dialog object gets the stored copper detail and the selected row
                        // count. If it throws, a message is shown and the whole loop stops. Rows
                        // already written stay recertified and later rows are not touched.
                        try
                        {
                            recert.recertifyCopperTestResult(prx_db.getDetailCopperResult(autotest_id), dataGridViewTestResults.SelectedRows.Count);
                        }
                        catch
                        {
                            CustomMessageBox.Show(String.Format("{0}",GlobalStrings.MessageBox_Recertification_Failed), GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Stop);
                            break;
                        }
                        // Reached only when the dialog call did not throw; it stores
                        // recert.CopperTestResult for this id.
                        prx_db.recertifyCopperTestResult(autotest_id, recert.CopperTestResult);
                    }
                }
            }
            // After OK the tree and summary are reloaded, even if the loop stopped on an error.
            // Row 0 is then deselected and the row saved in RowIndex is handed to
            // remainOnRenameCableLable.
            if (recert.DialogResult == DialogResult.OK)
            {
                refreshTreeView();
                loadSummaryView();
                dataGridViewTestResults.Rows[0].Selected = false;
                remainOnRenameCableLable(RowIndex);
            }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// When the search is by cable label, a test type is chosen and SortIndex is 2, it
        /// refreshes the tree and lets OrderGv re-sort by Natural_Cable_Label. The Descending and
        /// Ascending checks do the same thing. With any other sort order or SortIndex nothing is
        /// re-sorted. Otherwise it re-queries the summary for the chosen test type and rebinds it
        /// sorted by AUTOTEST_ID.
        /// </summary>
        private void setHighlight()
        {
            if ((toolStripComboBoxSearch.Text == GlobalStrings.Database_Cable_Label) && toolStripComboBoxTestType.Text != string.Empty)
            {
                if ((sort_order == SortOrder.Descending) && SortIndex == 2)
                {
                    refreshTreeView();
                    OrderGv();
                }

                if ((sort_order == SortOrder.Ascending) && SortIndex == 2)
                {
                    refreshTreeView();
                    OrderGv();
                }
            }
            else
            {
                
                refreshTreeView();
                if (prx_db != null)
                {
                    // The test type combo's SelectedIndex is sent as a string, so index 1 gives
                    // "1", and a combo with no selection gives "-1".
                    dgv_summary_table = prx_db.searchSummaryResult(toolStripComboBoxTestType.SelectedIndex.ToString(), Database_1_0.SearchType.TEST_TYPE);
                    // DefaultView.Sort only orders the view. ToTable copies it into a new table in
                    // that order, so row N of dgv_summary_table is row N of the bound grid. Every
                    // grid-row lookup in this file relies on that.
                    dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                    dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                    dataGridViewTestResults.DataSource = dgv_summary_table;
                    // Formatting, row numbers and row colours are applied after binding because
                    // they act on the rows the new source creates.
                    datagridviewCellFormatting();
                    dataGridViewSetRowNumber();
                    dataGridView_ChangeRowColor();
                    dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    dataGridViewTestResults.Refresh();

                    // Columns are looked up by name only when binding produced any.
                    // Natural_Cable_Label is hidden here but is still the sort column in OrderGv.
                    if (dataGridViewTestResults.Columns.Count > 0)
                    {
                        dataGridViewTestResults.Columns["Local_Tester_CalDue"].Visible = false;
                        dataGridViewTestResults.Columns[Database_1_0.REMOTE_TESTER_CALDUE.Split(' ')[0]].Visible = false;
                        dataGridViewTestResults.Columns[Database_1_0.LOCAL_SOFTWARE_VER.Split(' ')[0]].Visible = false;
                        dataGridViewTestResults.Columns["Site"].Visible = false;
                        dataGridViewTestResults.Columns["Natural_Cable_Label"].Visible = false;
                    }
                }
            }
            // Runs on both paths: clears progress, sets Ready and returns to the saved row.
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
            remainOnRenameCableLable(RowIndex);
            // Row 0 is deselected unless it is the saved row, so the saved row does not share the
            // selection with the first row.
            if (dataGridViewTestResults.Rows.Count > 0 && RowIndex != 0)
            {
                dataGridViewTestResults.Rows[0].Selected = false; 
            }
        }

        #endregion

        #region Set Order GridView
        /// <summary>
        /// If the state is descending on SortIndex 2, the table is sorted ascending by
        /// Natural_Cable_Label; in any other state it is sorted descending. This method does not
        /// update sort_order or SortIndex. ToTable fixes the order into a new table before binding,
        /// as in setHighlight.
        /// </summary>
        private void OrderGv()
        {
            if ((sort_order == SortOrder.Descending) && SortIndex == 2)
            {
                dgv_summary_table.DefaultView.Sort = "Natural_Cable_Label ASC";

            }
            else
            {
                dgv_summary_table.DefaultView.Sort = "Natural_Cable_Label DESC";
            }
            dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
            this.dataGridViewTestResults.SelectionChanged += new System.EventHandler(this.dataGridViewTestResults_SelectionChanged);
            // Auto-size is switched off while the new source is bound. Columns are then sized to
            // the displayed cells and, after formatting and row numbers are applied, to all cells.
            gvFocus.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            gvFocus.DataSource = dgv_summary_table;
            gvFocus.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            datagridviewCellFormatting();
            dataGridViewSetRowNumber();
            gvFocus.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            gvFocus.Refresh();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Opens the properties dialog for the first selected row only, since every branch breaks
        /// after one row. The test type chooses which detail loader fills the dialog, and the
        /// dialog also gets the database and id. POWER_METER, FLUKE and any other type without a
        /// branch here open nothing.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CableProperties cp;
            foreach (DataGridViewRow item in dataGridViewTestResults.SelectedRows)
            {

                if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.COPPER)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    cp = new CableProperties(prx_db.getDetailCopperResult(autotest_id));
                    cp.Db = prx_db;
                    cp.autoid = autotest_id;
                    cp.ShowDialog();
                    break;
                }
                else if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.FIBER_MM ||
                            Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.FIBER_SM)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    cp = new CableProperties(prx_db.getDetailFiberResult(autotest_id));
                    cp.Db = prx_db;
                    cp.autoid = autotest_id;
                    cp.ShowDialog();
                    break;
                }
                else if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.MPO)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    cp = new CableProperties(prx_db.getDetailMPOResult(autotest_id));
                    cp.Db = prx_db;
                    cp.autoid = autotest_id;
                    cp.ShowDialog();
                    break;
                }
                else if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.MPOLP)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    cp = new CableProperties(prx_db.getDetailMPOLPResult(autotest_id));
                    cp.Db = prx_db;
                    cp.autoid = autotest_id;
                    cp.ShowDialog();
                    break;
                }
                else if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.INSPECTION_PROBE)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    // Inspection-probe results call getDetailIPResult with false. The OLTS85_IP
                    // and MPOLP_IP branch below calls it with true.
                    cp = new CableProperties(prx_db.getDetailIPResult(autotest_id,false));
                    cp.Db = prx_db;
                    cp.autoid = autotest_id;
                    cp.ShowDialog();
                    break;
                }
                else if (Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.OLTS85_IP ||
                        Common.getTestTypeFromString((string)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.TEST_TYPE.Split(' ')[0])]) == Common.TestType.MPOLP_IP)
                {
                    String autotest_id = (String)dgv_summary_table.Rows[item.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                    Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;
                    cp = new CableProperties(prx_db.getDetailIPResult(autotest_id, true));
                    cp.Db = prx_db;
                    cp.autoid = autotest_id;
                    cp.ShowDialog();
                    break;
                }
                else
                {
                    break;
                }
            }
        }
        #endregion


        #region Locate Tree Item
        /// <summary>
        /// Unlike the other handlers, this one reads CurrentRow, which can differ from the first
        /// selected row. It finds the result's site-to-panel path, calls the create helper for each
        /// level, then selects and expands the deepest specified node.
        /// </summary>
        private void locateTreeItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Database_1_0 prx_db = (Database_1_0)dataGridViewTestResults.Tag;

            if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                /**Cable Hierarchy*/
                String autoid = (String)dgv_summary_table.Rows[dataGridViewTestResults.CurrentRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(Database_1_0.AUTOTEST_ID.Split(' ')[0])];
                // The hierarchy holds the site, building, floor, room, rack and panel names stored
                // for this result.
                Common.Hierarchy hierarchy = prx_db.getHierarchyFromTestResult(autoid);

                /**Create Hierarchy if Value is Exist*/
                createSiteNode(treeViewProject, getCurrentProjectNode().Name, hierarchy.site);
                // The calls go top-down from site to panel. Each one gets the current project
                // node's name and the names of every level above its own.
                createBuildingNode(treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building);
                createFloorNode(treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building, hierarchy.floor);
                createRoomNode(treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building, hierarchy.floor, hierarchy.room);
                createRackNode(treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building, hierarchy.floor, hierarchy.room, hierarchy.rack);
                createPanelNode(treeViewProject, getCurrentProjectNode().Name, hierarchy.site, hierarchy.building, hierarchy.floor, hierarchy.room, hierarchy.rack, hierarchy.panel);

                #region Priority : Panel > Rack > Room > Floor > Building > Site
                // Only the deepest level that is neither empty nor its Unspecified placeholder is
                // searched. Because this is an else-if chain, if that level's Find returns
                // nothing, no shallower level is tried. For example panel "Unspecified-Panel" with
                // rack "R1" takes the rack branch.
                TreeNode[] tna;
                if (hierarchy.panel != "Unspecified-Panel" && hierarchy.panel != String.Empty)
                {
                    // Find with true searches the whole tree by node Name, so the same panel name
                    // under another rack or site can match. The parent chain is compared up to
                    // site to pick the right node.
                    tna = treeViewProject.Nodes.Find(hierarchy.panel, true);
                    if (tna.Length > 0)
                    {
                        //Loop : Parent
                        foreach (TreeNode item in tna)
                        {
                            if (item.Parent.Name.Equals(hierarchy.rack)
                                && item.Parent.Parent.Name.Equals(hierarchy.room)
                                && item.Parent.Parent.Parent.Name.Equals(hierarchy.floor)
                                && item.Parent.Parent.Parent.Parent.Name.Equals(hierarchy.building)
                                && item.Parent.Parent.Parent.Parent.Parent.Name.Equals(hierarchy.site))
                            {
                                treeViewProject.SelectedNode = item;
                                break;
                            }
                        }
                        //Expand Tree Node and Locate View
                        expandTreeNodeFromRoot(treeViewProject.SelectedNode);
                        return;
                    }
                }
                else if (hierarchy.rack != "Unspecified-Rack" && hierarchy.rack != String.Empty)
                {
                    // Same search one level higher: rack candidates are matched on room, floor,
                    // building and site.
                    tna = treeViewProject.Nodes.Find(hierarchy.rack, true);
                    if (tna.Length > 0)
                    {
                        //Loop : Parent
                        foreach (TreeNode item in tna)
                        {
                            if (item.Parent.Name.Equals(hierarchy.room)
                                && item.Parent.Parent.Name.Equals(hierarchy.floor)
                                && item.Parent.Parent.Parent.Name.Equals(hierarchy.building)
                                && item.Parent.Parent.Parent.Parent.Name.Equals(hierarchy.site))
                            {
                                treeViewProject.SelectedNode = item;
                                break;
                            }
                        }
                        //Expand Tree Node and Locate View
                        expandTreeNodeFromRoot(treeViewProject.SelectedNode);
                        return;
                    }
                }
                else if (hierarchy.room != "Unspecified-Room" && hierarchy.room != String.Empty)
                {
                    // Room candidates are matched on floor, building and site.
                    tna = treeViewProject.Nodes.Find(hierarchy.room, true);
                    if (tna.Length > 0)
                    {
                        //Loop : Parent
                        foreach (TreeNode item in tna)
                        {
                            if (item.Parent.Name.Equals(hierarchy.floor)
                                && item.Parent.Parent.Name.Equals(hierarchy.building)
                                && item.Parent.Parent.Parent.Name.Equals(hierarchy.site))
                            {
                                treeViewProject.SelectedNode = item;
                                break;
                            }
                        }
                        //Expand Tree Node and Locate View
                        expandTreeNodeFromRoot(treeViewProject.SelectedNode);
                        return;
                    }
                }
                else if (hierarchy.floor != "Unspecified-Floor" && hierarchy.floor != String.Empty)
                {
                    // Floor candidates are matched on building and site.
                    tna = treeViewProject.Nodes.Find(hierarchy.floor, true);
                    if (tna.Length > 0)
                    {
                        //Loop : Parent
                        foreach (TreeNode item in tna)
                        {
                            if (item.Parent.Name.Equals(hierarchy.building) && item.Parent.Parent.Name.Equals(hierarchy.site))
                            {
                                treeViewProject.SelectedNode = item;
                                break;
                            }
                        }
                        //Expand Tree Node and Locate View
                        expandTreeNodeFromRoot(treeViewProject.SelectedNode);
                        return;
                    }
                }
                else if (hierarchy.building != "Unspecified-Building" && hierarchy.building != String.Empty)
                {
                    // Building candidates are matched on site only.
                    tna = treeViewProject.Nodes.Find(hierarchy.building, true);
                    if (tna.Length > 0)
                    {
                        //Loop : Parent
                        foreach (TreeNode item in tna)
                        {
                            if (item.Parent.Name.Equals(hierarchy.site))
                            {
                                treeViewProject.SelectedNode = item;
                                break;
                            }
                        }
                        //Expand Tree Node and Locate View
                        expandTreeNodeFromRoot(treeViewProject.SelectedNode);
                        return;
                    }
                }
                else if (hierarchy.site != "Unspecified-Site" && hierarchy.site != String.Empty)
                {
                    tna = treeViewProject.Nodes.Find(hierarchy.site, true);
                    // A single match is selected directly. With several matches, or none, the loop
                    // below decides based on the current selection.
                    if (tna.Length > 0 && tna.Length == 1)
                    {
                        foreach (TreeNode item in tna)
                        {
                            if (item.Name.Equals(hierarchy.site))
                            {
                                treeViewProject.SelectedNode = item;
                                break;
                            }
                        }
                        //Expand Tree Node and Locate View
                        expandTreeNodeFromRoot(treeViewProject.SelectedNode);
                        return;
                    }
                    else
                    {
                        foreach (TreeNode item in tna)
                        {
                            // If the current selection is a root node, a match that is its child
                            // is taken.
                            if (item.Parent == treeViewProject.SelectedNode && treeViewProject.SelectedNode.Parent == null && item.Name.Equals(hierarchy.site))
                            {
                                treeViewProject.SelectedNode = item;
                                break;
                            }
                            else if (item.Parent == treeViewProject.SelectedNode.Parent && treeViewProject.SelectedNode.Parent != null && item.Name.Equals(hierarchy.site))
                            {
                                treeViewProject.SelectedNode = item;
                                break;
                            }
                        }
                        //Expand Tree Node and Locate View
                        expandTreeNodeFromRoot(treeViewProject.SelectedNode);
                    }
                }
                #endregion               
            }
        }
        #endregion
    }
}
