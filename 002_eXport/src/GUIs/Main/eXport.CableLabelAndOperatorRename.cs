/*
 * Opens detail windows for the selected test results and renames cable labels or operator names in
 * the database behind the results grid. Each grid row is matched to its record by using the row's
 * index into dgv_summary_table, and the database object is read from the grid's Tag. The replace
 * and rename paths show a ReplaceLabel dialog and reject two sets of characters, allowing one
 * retry. A valid dialog is then handed to a BackgroundWorker, with the grid stored in the dialog's
 * Tag, and the worker writes through replaceLabelName while reporting progress. Each completion
 * handler refreshes the tree view, resets the progress bar and status, and reselects the row saved
 * in RowIndex.
 */
using eXport.APIs.DatabaseModule;
using eXport.GUIs.DataPresentation;
using eXport.Localization;
using eXport.Structure;
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Opens one modeless detail window for each selected grid row, choosing the window class
        /// and the database lookup from that row's test type.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The status is set to Processing before the loop and back to Ready after it. The
            // windows are modeless, so Ready is shown once they have all opened, not when they
            // close.
            updateAppStatus(AppStatus.Processing);
            foreach (DataGridViewRow r in dataGridViewTestResults.SelectedRows)
            {
                // The grid row index is used directly as a row index into dgv_summary_table, so
                // this is only correct while the two keep the same row order. The column name is
                // the first space-separated token of a column definition: "Autotest_ID
                // nvarchar(50) NOT NULL" splits to "Autotest_ID", and "Test_Type nvarchar(20)"
                // below gives "Test_Type". A DBNull cell makes the string cast throw.
                string autotest_id = (string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                // The grid's Tag holds the open Database_1_0. If it holds any other type, this
                // cast throws InvalidCastException.
                Database_1_0 db = (Database_1_0)dataGridViewTestResults.Tag;
                // Every else-if parses the test type string again. The first branch that matches
                // wins, and a type that matches no branch opens no window for that row.
                if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                {
                    CopperDetailPresentation viewer = new CopperDetailPresentation(db.getDetailCopperResult(autotest_id));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM ||
                    CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM ||
                    CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.POWER_METER)
                {
                    // FIBER_MM, FIBER_SM and POWER_METER results all come from the same fiber
                    // lookup and the same viewer.
                    FiberDetailPresentation viewer = new FiberDetailPresentation(db.getDetailFiberResult(autotest_id));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.MPO)
                {
                    MPODetailPresentation viewer = new MPODetailPresentation(db.getDetailMPOResult(autotest_id));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.MPOLP)
                {
                    MPOLPDetailPresentation viewer = new MPOLPDetailPresentation(db.getDetailMPOLPResult(autotest_id));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.OTDR)
                {
                    OTDRDetailPresentation viewer = new OTDRDetailPresentation(db.getDetailOTDRResult(autotest_id));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.INSPECTION_PROBE)
                {
                    // INSPECTION_PROBE results fetch their detail with false. OLTS85_IP and
                    // MPOLP_IP, below, use the same viewer but fetch with true.
                    IPDetailPresentation viewer = new IPDetailPresentation(db.getDetailIPResult(autotest_id, false));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.OLTS85_IP ||
                        CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.MPOLP_IP)
                {
                    IPDetailPresentation viewer = new IPDetailPresentation(db.getDetailIPResult(autotest_id, true));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.CM600)
                {
                    CM600DetailPresentation viewer = new CM600DetailPresentation(db.getDetailCM600Result(autotest_id));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.AXT)
                {
                    AXTDetailPresentation viewer = new AXTDetailPresentation(db.getDetailAXTResult(autotest_id));
                    viewer.Show();
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.OFDR)
                {
                    OFDRDetailPresentation viewer = new OFDRDetailPresentation(db.getDetailOFDRResult(autotest_id));
                    viewer.Show();
                }
            }
            // Ready is also set when no row is selected and the loop never ran.
            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Replaces the cable label for every selected row. The dialog is prefilled with the label
        /// of the first selected row, and the change runs on backgroundWorkerReplaceCableLabel.
        /// </summary>
        private void cableLabelReplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                // RowIndex is a shared field that the completion handlers read to reselect this
                // row. It is set before the dialog opens, so a cancel leaves it set but unused.
                RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                ReplaceLabel replaceForm = new ReplaceLabel(ReplaceLabel.ReplaceDialogType.Replacement, (string)dataGridViewTestResults.SelectedRows[0].Cells[GlobalStrings.Database_Cable_Label].Value, "RCableLabel");
                if (replaceForm.ShowDialog() == DialogResult.OK)
                {
                    tobeRename = replaceForm.NewReplacement;
                    // These are the nine characters Windows rejects in file names. For example,
                    // "A/1" gives IndexOfAny = 1, which is not -1, so the error is shown.
                    if (tobeRename.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_CableLabel_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        // After an invalid entry the same dialog opens one more time. The retry is
                        // checked once more by ReplaceAfterErrorMessage, and if it fails again the
                        // action ends with a message. There is no third attempt.
                        if (replaceForm.ShowDialog() == DialogResult.OK)
                        {
                            tobeRename = replaceForm.NewReplacement;
                            // The retry goes through the same replace worker as the first attempt.
                            ReplaceAfterErrorMessage(replaceForm, GlobalStrings.MsgBox_CableLabel_CharFilter, backgroundWorkerReplaceCableLabel);
                        }
                        return;
                    }
                    // The apostrophe is checked separately and has its own message. Its retry
                    // still passes the forbidden-character message to ReplaceAfterErrorMessage,
                    // which shows that message only if the retry contains one of the nine
                    // characters.
                    if (tobeRename.IndexOfAny(new char[] { '\'' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        if (replaceForm.ShowDialog() == DialogResult.OK)
                        {
                            tobeRename = replaceForm.NewReplacement;
                            ReplaceAfterErrorMessage(replaceForm, GlobalStrings.MsgBox_CableLabel_CharFilter, backgroundWorkerReplaceCableLabel);
                        }
                        return;
                    }
                    updateAppStatus(AppStatus.Processing);
                    // The Tag must be set before RunWorkerAsync. DoWork reads the grid from
                    // replaceForm.Tag and the database from that grid's Tag, so a missing Tag
                    // fails inside the worker.
                    replaceForm.Tag = dataGridViewTestResults;
                    // RunWorkerAsync throws InvalidOperationException if this worker is still busy
                    // from an earlier run.
                    backgroundWorkerReplaceCableLabel.RunWorkerAsync(replaceForm);
                }
            }
        }

        /// <summary>
        /// Repeats the click handler's two checks on the dialog's current NewReplacement, but on
        /// failure it only shows the message and stops instead of reopening the dialog. The worker
        /// is a parameter, so the caller chooses which worker runs with the dialog as its argument.
        /// </summary>
        private void ReplaceAfterErrorMessage(ReplaceLabel replaceForm, string char_filter_message, BackgroundWorker worker)
        {
            if (replaceForm.NewReplacement.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
            {
                CustomMessageBox.Show(char_filter_message, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return;
            }
            if (replaceForm.NewReplacement.IndexOfAny(new char[] { '\'' }) != -1)
            {
                CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return;
            }
            updateAppStatus(AppStatus.Processing);
            replaceForm.Tag = dataGridViewTestResults;
            worker.RunWorkerAsync(replaceForm);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. The grid reselection comes last, after the tree
        /// view refresh, the progress reset to (0, 0) and the Ready status.
        /// </summary>
        private void backgroundWorkerReplaceCableLabel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            refreshTreeView();
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
            // RowIndex still holds the index saved by the click handler that started this run.
            remainOnRenameCableLable(RowIndex);
        }

        /// <summary>
        /// Runs on a worker thread and touches every selected grid row. The rows, and the total,
        /// come from a copy of the selection of dgv, the grid stored in replaceForm.Tag, taken on
        /// the UI thread when the worker starts.
        /// </summary>
        private void backgroundWorkerReplaceCableLabel_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the dialog itself. Its OldReplacement and NewReplacement values are
            // the two labels passed to the database.
            ReplaceLabel replaceForm = (ReplaceLabel)e.Argument;
            DataGridView dgv = (DataGridView)replaceForm.Tag;
            // The loop works on this array, not on the live SelectedRows collection.
            DataGridViewRow[] selectedRows = getSelectedRowsSnapshot(dgv);
            int count = 0;
            foreach (DataGridViewRow r in selectedRows)
            {
                // Progress is reported before each row, so three rows report (0,3), (1,3) and
                // (2,3) and never (3,3). The completion handler then resets it with (0, 0).
                updateProgressBar(count++, selectedRows.Length);
                // Uses the same grid-index-to-summary-row mapping and column-name split as the
                // open handler.
                string autotest_id = (string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                Database_1_0 db = (Database_1_0)dgv.Tag;
                // Each selected row's record gets OldReplacement replaced by NewReplacement as a
                // CABLE_NAME. The database is read again from the grid's Tag on every pass.
                db.replaceLabelName(autotest_id, replaceForm.OldReplacement, replaceForm.NewReplacement, Database_1_0.ReplaceType.CABLE_NAME);
            }
        }

        /// <summary>
        /// Renames a cable label. Both branches below do the same thing, and both check for a
        /// selection before reading SelectedRows[0].
        /// </summary>
        private void cableLabelRenameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolStripComboBoxSearch.Text == GlobalStrings.Database_Cable_Label && toolStripComboBoxTestType.Text != string.Empty)
            {
                if (dataGridViewTestResults.SelectedRows.Count > 0)
                {
                    // The dialog is prefilled with the cable label of the first selected row. The
                    // third argument here is "CableLabel", while the replace handler passes
                    // "RCableLabel".
                    ReplaceLabel replaceForm = new ReplaceLabel(ReplaceLabel.ReplaceDialogType.Rename, (string)dataGridViewTestResults.SelectedRows[0].Cells[GlobalStrings.Database_Cable_Label].Value, "CableLabel");
                    RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                    if (replaceForm.ShowDialog() == DialogResult.OK)
                    {
                        tobeRename = replaceForm.NewReplacement;
                        if (tobeRename.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
                        {
                            CustomMessageBox.Show(GlobalStrings.MsgBox_CableLabel_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            if (replaceForm.ShowDialog() == DialogResult.OK)
                            {
                                tobeRename = replaceForm.NewReplacement;
                                // The retry does not reuse replaceForm. RenameAfterErrorMessage
                                // builds a new, unshown ReplaceLabel from the retry text and
                                // starts the worker with that one.
                                RenameAfterErrorMessage(tobeRename);
                            }
                            return;
                        }
                        if (tobeRename.IndexOfAny(new char[] { '\'' }) != -1)
                        {
                            CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            if (replaceForm.ShowDialog() == DialogResult.OK)
                            {
                                tobeRename = replaceForm.NewReplacement;
                                RenameAfterErrorMessage(tobeRename);
                            }
                            return;
                        }
                        updateAppStatus(AppStatus.Processing);
                        replaceForm.Tag = dataGridViewTestResults;
                        // The rename worker handles only the first row of the selection snapshot,
                        // unlike the replace worker, which handles every row.
                        backgroundWorkerRenameCableLabel.RunWorkerAsync(replaceForm);
                    }
                }
            }
            else if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                // Only reached with a selected row, so SelectedRows[0] exists here.
                ReplaceLabel replaceForm = new ReplaceLabel(ReplaceLabel.ReplaceDialogType.Rename, (string)dataGridViewTestResults.SelectedRows[0].Cells[GlobalStrings.Database_Cable_Label].Value, "CableLabel");
                RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                if (replaceForm.ShowDialog() == DialogResult.OK)
                {
                    tobeRename = replaceForm.NewReplacement;
                    if (tobeRename.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_CableLabel_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        if (replaceForm.ShowDialog() == DialogResult.OK)
                        {
                            tobeRename = replaceForm.NewReplacement;
                            RenameAfterErrorMessage(tobeRename);
                        }
                        return;
                    }
                    if (tobeRename.IndexOfAny(new char[] { '\'' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        if (replaceForm.ShowDialog() == DialogResult.OK)
                        {
                            tobeRename = replaceForm.NewReplacement;
                            RenameAfterErrorMessage(tobeRename);
                        }
                        return;
                    }
                    updateAppStatus(AppStatus.Processing);
                    replaceForm.Tag = dataGridViewTestResults;
                    backgroundWorkerRenameCableLabel.RunWorkerAsync(replaceForm);
                }
            }
        }

        /// <summary>
        /// Handles the retry text after an invalid first entry. It checks the same combo-box
        /// condition as the click handler, builds a ReplaceLabel that is never shown, runs the two
        /// character checks, and starts the rename worker.
        /// </summary>
        private void RenameAfterErrorMessage(string tobeRename)
        {
            if (toolStripComboBoxSearch.Text == GlobalStrings.Database_Cable_Label && toolStripComboBoxTestType.Text != string.Empty)
            {
                if (dataGridViewTestResults.SelectedRows.Count > 0)
                {
                    // The retry text is passed where the click handler passes the row's current
                    // label. The form's Old and New values therefore come from this constructor
                    // call alone, with no dialog input.
                    ReplaceLabel replaceForm = new ReplaceLabel(ReplaceLabel.ReplaceDialogType.Rename, tobeRename, "CableLabel");
                    RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                    // Unlike the click handler, a failure here ends the action after the message,
                    // with no further dialog.
                    if (tobeRename.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_CableLabel_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        return;
                    }
                    if (tobeRename.IndexOfAny(new char[] { '\'' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        return;
                    }
                    updateAppStatus(AppStatus.Processing);
                    replaceForm.Tag = dataGridViewTestResults;
                    backgroundWorkerRenameCableLabel.RunWorkerAsync(replaceForm);
                }
            }
            else
            {
                // This branch mirrors the first one but reads SelectedRows[0] without checking
                // Count first.
                ReplaceLabel replaceForm = new ReplaceLabel(ReplaceLabel.ReplaceDialogType.Rename, tobeRename, "CableLabel");
                RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                if (tobeRename.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
                {
                    CustomMessageBox.Show(GlobalStrings.MsgBox_CableLabel_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;
                }
                if (tobeRename.IndexOfAny(new char[] { '\'' }) != -1)
                {
                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;
                }
                updateAppStatus(AppStatus.Processing);
                replaceForm.Tag = dataGridViewTestResults;
                backgroundWorkerRenameCableLabel.RunWorkerAsync(replaceForm);
            }
        }

        /// <summary>
        /// Same finishing order as the replace worker: tree view refresh, progress reset, Ready
        /// status, then row reselection.
        /// </summary>
        private void backgroundWorkerRenameCableLabel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            refreshTreeView();
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
            remainOnRenameCableLable(RowIndex);
        }      

        /// <summary>
        /// Clears the selection, scrolls the row at gvIndex to the top of the view, and selects
        /// both the row and its first cell. Any exception is swallowed. For example, if gvIndex is
        /// 5 but the grid now holds 3 rows, setting FirstDisplayedScrollingRowIndex throws and the
        /// grid is left with no selection.
        /// </summary>
        private void remainOnRenameCableLable(int gvIndex)
        {
            try
            {
                // Clearing first makes sure only the restored row ends up selected, and it is also
                // why a failed restore leaves nothing selected.
                dataGridViewTestResults.ClearSelection();
                dataGridViewTestResults.FirstDisplayedScrollingRowIndex = gvIndex;
                dataGridViewTestResults.Rows[gvIndex].Selected = true;
                dataGridViewTestResults.Rows[gvIndex].Cells[0].Selected = true;
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Takes the same snapshot as the replace worker, but the break means only the first row in
        /// the snapshot is renamed. Progress is reported once, as (0, Length).
        /// </summary>
        private void backgroundWorkerRenameCableLabel_DoWork(object sender, DoWorkEventArgs e)
        {
            ReplaceLabel replaceForm = (ReplaceLabel)e.Argument;
            DataGridView dgv = (DataGridView)replaceForm.Tag;
            DataGridViewRow[] selectedRows = getSelectedRowsSnapshot(dgv);
            int count = 0;
            foreach (DataGridViewRow r in selectedRows)
            {
                updateProgressBar(count++, selectedRows.Length);
                string autotest_id = (string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];

                Database_1_0 db = (Database_1_0)dgv.Tag;
                // Writes a CABLE_NAME change from the form's OldReplacement to its NewReplacement
                // for that single record.
                db.replaceLabelName(autotest_id, replaceForm.OldReplacement, replaceForm.NewReplacement, Database_1_0.ReplaceType.CABLE_NAME);
                break;
            }
        }

        /// <summary>
        /// Renames the operator for every selected row. The current operator name is read from the
        /// first selected row's detail record to prefill the dialog, and the change runs on
        /// backgroundWorkerRenameOperatorName.
        /// </summary>
        private void operatorNameRenameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This stays empty when no row is selected or the first row's type is not one of the
            // handled types. In that second case the dialog still opens, just prefilled with an
            // empty name.
            string operator_name = string.Empty;
            // Every branch ends with break, so only the first row in SelectedRows is read. Each
            // lookup loads a full detail record just to get the operator name.
            foreach (DataGridViewRow r in dataGridViewTestResults.SelectedRows)
            {
                string autotest_id = (string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                Database_1_0 db = (Database_1_0)dataGridViewTestResults.Tag;
                // The type string is parsed again in each condition, as in the open handler.
                if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                {
                    operator_name = db.getDetailCopperResult(autotest_id).autotest_info_common.operator_name;
                    break;
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM ||
                    CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM ||
                    CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.POWER_METER)
                {
                    operator_name = db.getDetailFiberResult(autotest_id).autotest_info_common.operator_name;
                    break;
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)" .Split(' ')[0])]) == CommonStructure.TestType.MPO)
                {
                    // MPO records keep the operator name under MpoTestInfo.commonMPOInfo instead
                    // of autotest_info_common.
                    operator_name = db.getDetailMPOResult(autotest_id).MpoTestInfo.commonMPOInfo.operator_name;
                    break;
                }
                else
                {
                    break;
                }
            }
            // With no selection the loop above never ran, and this check keeps the dialog from
            // opening at all.
            if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                ReplaceLabel replaceForm = new ReplaceLabel(ReplaceLabel.ReplaceDialogType.Rename, operator_name, "Operator");
                RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                if (replaceForm.ShowDialog() == DialogResult.OK)
                {
                    operator_name = replaceForm.NewReplacement;
                    // The operator path uses its own forbidden-character message but the same nine
                    // characters.
                    if (operator_name.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_OperatorName_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        if (replaceForm.ShowDialog() == DialogResult.OK)
                        {
                            operator_name = replaceForm.NewReplacement;
                            // The retry goes to RenameOperatorAfterErrorMsg, which builds a new
                            // ReplaceLabel from the retry text instead of reusing replaceForm.
                            RenameOperatorAfterErrorMsg(operator_name);
                        }
                        return;
                    }
                    if (operator_name.IndexOfAny(new char[] { '\'' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        if (replaceForm.ShowDialog() == DialogResult.OK)
                        {
                            operator_name = replaceForm.NewReplacement;
                            RenameOperatorAfterErrorMsg(operator_name);
                        }
                        return;
                    }
                    updateAppStatus(AppStatus.Processing);
                    // As in the cable-label paths, the Tag must be set before the worker starts,
                    // because DoWork reads the grid from it.
                    replaceForm.Tag = dataGridViewTestResults;
                    backgroundWorkerRenameOperatorName.RunWorkerAsync(replaceForm);
                }
            }
        }

        /// <summary>
        /// Validates the retry text once and starts the operator worker with a ReplaceLabel that is
        /// never shown. It returns after a message when either check fails, and does nothing when
        /// no row is selected.
        /// </summary>
        private void RenameOperatorAfterErrorMsg(string operator_name)
        {
            if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                ReplaceLabel replaceForm = new ReplaceLabel(ReplaceLabel.ReplaceDialogType.Rename, operator_name, "Operator");
                // RowIndex is saved again here, so the completion handler reselects the current
                // first selected row.
                RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                if (operator_name.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
                {
                    CustomMessageBox.Show(GlobalStrings.MsgBox_OperatorName_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;
                }
                if (operator_name.IndexOfAny(new char[] { '\'' }) != -1)
                {
                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;
                }
                updateAppStatus(AppStatus.Processing);
                replaceForm.Tag = dataGridViewTestResults;
                backgroundWorkerRenameOperatorName.RunWorkerAsync(replaceForm);
            }
        }

        /// <summary>
        /// Same finishing sequence as the cable-label workers, so the row saved in RowIndex is
        /// reselected after an operator rename as well.
        /// </summary>
        private void backgroundWorkerRenameOperatorName_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            refreshTreeView();
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
            remainOnRenameCableLable(RowIndex);
        }

        /// <summary>
        /// Unlike the cable-label rename worker, this loop has no break, so every row in the
        /// selection snapshot gets its operator name rewritten.
        /// </summary>
        private void backgroundWorkerRenameOperatorName_DoWork(object sender, DoWorkEventArgs e)
        {
            ReplaceLabel replaceForm = (ReplaceLabel)e.Argument;
            DataGridView dgv = (DataGridView)replaceForm.Tag;
            DataGridViewRow[] selectedRows = getSelectedRowsSnapshot(dgv);
            int count = 0;
            foreach (DataGridViewRow r in selectedRows)
            {
                updateProgressBar(count++, selectedRows.Length);
                string autotest_id = (string)dgv_summary_table.Rows[r.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                Database_1_0 db = (Database_1_0)dgv.Tag;
                // OPERATOR_NAME selects the operator field. The old and new values come from the
                // dialog passed as the worker argument.
                db.replaceLabelName(autotest_id, replaceForm.OldReplacement, replaceForm.NewReplacement, Database_1_0.ReplaceType.OPERATOR_NAME);
            }
        }
    }
}
