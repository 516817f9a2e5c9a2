/*
 * Exports the test results listed in the main grid. One background worker builds a summary CSV. A
 * menu handler collects PDF export choices and starts a second worker, whose completion handler
 * reports any error and restores the UI. Both paths treat dataGridViewTestResults as the list of
 * records and expect its Tag to hold the open Database_1_0. Each grid row's test type and autotest
 * ID are read from dgv_summary_table at the same row index, so the grid and that table must stay
 * in the same order. The worker argument's Tag carries the destination, and updateProgressBar(0,
 * 0) resets progress when a run ends.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CustomControl;

//ZedGraph
using ZedGraph;
using System.Linq;
using Microsoft.Win32;
using CodeVendor.Controls;
using System.Data.SqlServerCe;
using eXport.Structure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.MPOLPStructure;
using static eXport.Structure.MPOStructure;
using System.IO.Compression;
using System.Net.NetworkInformation;
using eXport.Localization;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        #region --------- Event Handler Function --------------------------------------
        /// <summary>
        /// Builds one CSV from the chosen rows and writes it to the path in the argument's Tag,
        /// then opens it. Each branch calls createCSVDocument once before any append, then walks
        /// the rows and fetches each record's full detail from the database by autotest ID. Rows
        /// whose test type is in no handled group are skipped without a message. An exception
        /// thrown here, such as a failed cast, ends the run and is handed by BackgroundWorker to
        /// the completed event.
        /// </summary>
        private void backgroundWorkerSummaryCSV_DoWork(object sender, DoWorkEventArgs e)
        {
            // The caller must pass an ExportOptionSumCsv whose Tag is a string path, or these
            // casts throw.
            ExportOptionSumCsv args = (ExportOptionSumCsv)e.Argument;
            string outputPath = (String)args.Tag;
            // Counts rows visited and is passed with the row total, so it is a position rather
            // than a percentage: with 3 rows updateProgressBar gets (0,3), (1,3), (2,3).
            int processPercent = 0;

            initLocalization(false);

            // One report object collects every appended result, and saveCSV at the end writes the
            // whole document.
            APIs.ReportModule.CSVSummaryReport csvReport = new APIs.ReportModule.CSVSummaryReport();
            // The four type-specific SELECTED variants share this branch, and each passes its own
            // value to createCSVDocument. The loop below picks the append method from each row's
            // own test type, not from the variant.
            if (args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.SELECTED ||
                args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER ||
                args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.SELECTEDFIBER ||
                args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.SELECTEDMPO ||
                args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.SELECTEDMPOLP
                )
            {
                csvReport.createCSVDocument(args.ExportOptionResult);
                // Only the rows the user highlighted are exported here, in the order SelectedRows
                // returns them.
                foreach (DataGridViewRow row in dataGridViewTestResults.SelectedRows)
                {
                    // Postfix increment: the first call reports 0 and the counter then moves to 1.
                    updateProgressBar(processPercent++, dataGridViewTestResults.SelectedRows.Count);

                    #region detail Copper Result
                    // The column name comes from the first word of a column definition, so
                    // "Test_Type nvarchar(20)" gives "Test_Type". If the table has no such column,
                    // IndexOf returns -1 and ItemArray[-1] throws. A DBNull cell fails the string
                    // cast.
                    if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                    {
                        CopperTestResult oneResult = new CopperTestResult();
                        // The autotest ID is the key for the detail lookup, taken from the
                        // "Autotest_ID" column in the same way.
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        // The grid's Tag must hold a Database_1_0, or this cast throws.
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        // The placeholder created on the previous line is replaced by the record
                        // the database returns.
                        oneResult = dbSummary.getDetailCopperResult(autoTestID);
                        csvReport.appendCopperResult(oneResult);
                    }
                    #endregion detail Copper Result
                    #region detail Fiber Result
                    else if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM ||
                             CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM ||
                             CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.POWER_METER)
                    {
                        // Multimode fiber, single-mode fiber and power meter rows all share the
                        // fiber result type, detail query and CSV append.
                        FiberTier1TestResult oneResult = new FiberTier1TestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailFiberResult(autoTestID);
                        csvReport.appendFiberResult(oneResult);
                    }
                    #endregion detail Fiber Result
                    #region detail MPO Result
                    else if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPO)
                    {
                        // MPO rows use their own result type, detail query and append method.
                        MpoTestResult oneResult = new MpoTestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailMPOResult(autoTestID);
                        csvReport.appendMPOResult(oneResult);
                    }
                    #endregion detail MPO Result
                    #region detail MPOLP Result
                    else if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPOLP)
                    {
                        // MPOLP rows use their own result type, detail query and append method.
                        MpolpTestResult oneResult = new MpolpTestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailMPOLPResult(autoTestID);
                        csvReport.appendMPOLPResult(oneResult);
                    }
                    #endregion
                }
            }
            else if (args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.ALL)
            {
                // ALL visits every grid row, whether selected or not, and appends each handled
                // type into one document.
                csvReport.createCSVDocument(ExportOptionSumCsv.ExportOptions.ALL);
                // The progress total is the full row count, so skipped rows still advance the bar.
                foreach (DataGridViewRow row in dataGridViewTestResults.Rows)
                {
                    updateProgressBar(processPercent++, dataGridViewTestResults.Rows.Count);

                    #region detail Copper Result
                    if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                    {
                        CopperTestResult oneResult = new CopperTestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailCopperResult(autoTestID);
                        csvReport.appendCopperResult(oneResult);
                    }
                    #endregion detail Copper Result
                    #region detail Fiber Result
                    else if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM ||
                             CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM ||
                             CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.POWER_METER)
                    {
                        FiberTier1TestResult oneResult = new FiberTier1TestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailFiberResult(autoTestID);
                        csvReport.appendFiberResult(oneResult);
                    }
                    #endregion detail Fiber Result
                    #region detail MPO Result
                    else if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPO)
                    {
                        MpoTestResult oneResult = new MpoTestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailMPOResult(autoTestID);
                        csvReport.appendMPOResult(oneResult);
                    }
                    #endregion detail MPO Result
                    #region detail MPOLP Result
                    else if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPOLP)
                    {
                        MpolpTestResult oneResult = new MpolpTestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailMPOLPResult(autoTestID);
                        csvReport.appendMPOLPResult(oneResult);
                    }
                    #endregion
                }
            }
            else if (args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.ALLCOPPER)
            {
                // Each ALL<type> branch opens the document for that type and appends only matching
                // rows. All rows are still visited and counted for progress.
                csvReport.createCSVDocument(ExportOptionSumCsv.ExportOptions.ALLCOPPER);

                foreach (DataGridViewRow row in dataGridViewTestResults.Rows)
                {
                    updateProgressBar(processPercent++, dataGridViewTestResults.Rows.Count);

                    // Only COPPER passes this filter, so a copper-only CSV gets no fiber or MPO
                    // rows.
                    if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                    {
                        CopperTestResult oneResult = new CopperTestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailCopperResult(autoTestID);
                        csvReport.appendCopperResult(oneResult);
                    }
                }
            }
            else if (args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.ALLFIBER)
            {
                // The fiber-only document also takes power meter rows, matching the fiber group
                // used in the mixed branches.
                csvReport.createCSVDocument(ExportOptionSumCsv.ExportOptions.ALLFIBER);

                foreach (DataGridViewRow row in dataGridViewTestResults.Rows)
                {
                    updateProgressBar(processPercent++, dataGridViewTestResults.Rows.Count);

                    // The same three test types as the mixed fiber branch are accepted here.
                    if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM ||
                        CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM ||
                        CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.POWER_METER)
                    {
                        FiberTier1TestResult oneResult = new FiberTier1TestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailFiberResult(autoTestID);
                        csvReport.appendFiberResult(oneResult);
                    }
                }
            }
            else if (args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.ALLMPO)
            {
                // Only MPO rows are appended. MPOLP rows are left out, since they are a separate
                // test type.
                csvReport.createCSVDocument(ExportOptionSumCsv.ExportOptions.ALLMPO);

                foreach (DataGridViewRow row in dataGridViewTestResults.Rows)
                {
                    updateProgressBar(processPercent++, dataGridViewTestResults.Rows.Count);

                    if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPO)
                    {
                        MpoTestResult oneResult = new MpoTestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailMPOResult(autoTestID);
                        csvReport.appendMPOResult(oneResult);
                    }
                }
            }
            else if (args.ExportOptionResult == ExportOptionSumCsv.ExportOptions.ALLMPOLP)
            {
                // Only MPOLP rows are appended into this document.
                csvReport.createCSVDocument(ExportOptionSumCsv.ExportOptions.ALLMPOLP);

                foreach (DataGridViewRow row in dataGridViewTestResults.Rows)
                {
                    updateProgressBar(processPercent++, dataGridViewTestResults.Rows.Count);

                    if (CommonStructure.getTestTypeFromString((String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPOLP)
                    {
                        MpolpTestResult oneResult = new MpolpTestResult();
                        String autoTestID = (String)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                        APIs.DatabaseModule.Database_1_0 dbSummary = (APIs.DatabaseModule.Database_1_0)dataGridViewTestResults.Tag;
                        oneResult = dbSummary.getDetailMPOLPResult(autoTestID);
                        csvReport.appendMPOLPResult(oneResult);
                    }
                }
            }

            // Writes the collected document to the path taken from the argument's Tag.
            csvReport.saveCSV(outputPath);
            // Starting a process with a file path opens the file in whatever application is
            // registered for its extension.
            System.Diagnostics.Process.Start(outputPath);

            // A total of zero resets the bar once the file has been written and opened.
            updateProgressBar(0, 0);
        }

        /// <summary>
        /// Gathers options for a detailed PDF export and starts backgroundWorkerDetailPDF. It
        /// passes an ExportOption whose Tag is a file path for one combined PDF, or a folder path
        /// when IndividualPDF is set. If the font check fails or any dialog is cancelled, nothing
        /// is started here.
        /// </summary>
        private void detailPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The export only goes ahead when the localization fonts check passes.
            if (APIs.Misc.LocalizationFonts.Check_Font_Availablity())
            {
                // Both dialogs are prepared before the options dialog is shown, because which one
                // opens depends on the IndividualPDF answer.
                SaveFileDialog dlgSave = new SaveFileDialog();
                FolderBrowserDialog folderBrowserDialog;
                ExportOption exportOption = new ExportOption(true);
                dlgSave.DefaultExt = "pdf";
                dlgSave.Title = String.Format("{0} {1}", GlobalStrings.Dialog_Save_As, "PDF");
                dlgSave.Filter = "Adobe Reader Document(*.pdf)|*.pdf";


                // The selected project node's text becomes the default file name: a node "Site A"
                // suggests "Site A.pdf". With no node selected, the dialog keeps its own default.
                if (treeViewProject.SelectedNode != null)
                {
                    dlgSave.FileName = string.Format("{0}.pdf", treeViewProject.SelectedNode.Text);
                }
                folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = String.Format("{0} {1}", GlobalStrings.Dialog_Save_As, "PDF");
                
                // The empty-grid check runs after the options dialog closes with OK. Cancelling
                // skips it, and so does any export.
                if (exportOption.ShowDialog() == DialogResult.OK)
                {
                    // Only the total row count is tested, so the export stops here when the grid
                    // has no rows at all.
                    if (dataGridViewTestResults.Rows.Count == 0)
                    {
                        CustomMessageBox.Show(GlobalStrings.MessageBox_Data_View_Empty, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        return;
                    }
                    // One combined PDF needs a file name, while individual PDFs need a destination
                    // folder.
                    if (!exportOption.IndividualPDF)
                    {
                        // The per-file limit comes from application settings and only chooses
                        // which notice is shown. It does not stop or split the export here.
                        int i_countPerFile = global::eXport.Properties.Settings.Default.MaxCountPerPDF; 

                        // For SELECTED the selection count is compared with the limit. For
                        // example, 450 selected rows with a limit of 400 shows the 400 notice, and
                        // the save dialog still opens afterwards.
                        if (exportOption.ExportOptionResult == ExportOption.ExportOptions.SELECTED)
                        {
                            // A notice appears only when the setting is exactly 400 or 500. Any
                            // other limit value shows nothing, even when the count exceeds it.
                            if (dataGridViewTestResults.SelectedRows.Count > i_countPerFile && i_countPerFile == 400)
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_Pdf_Limit, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                            }
                            else if (dataGridViewTestResults.SelectedRows.Count > i_countPerFile && i_countPerFile == 500)
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_Pdf_500_Limit, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                            }
                            

                        }
                        else if (exportOption.ExportOptionResult == ExportOption.ExportOptions.ALL)
                        {
                            // For ALL the same notice rule is applied to the grid's total row
                            // count.
                            if (dataGridViewTestResults.Rows.Count > i_countPerFile && i_countPerFile == 400)
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_Pdf_Limit, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                            }
                            else if (dataGridViewTestResults.Rows.Count > i_countPerFile && i_countPerFile == 500)
                            {

                                CustomMessageBox.Show(GlobalStrings.MessageBox_Pdf_500_Limit, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                            }

                           
                           
                        }

                        // The worker starts only if a file is chosen. Its Tag carries the full
                        // file name chosen in the save dialog.
                        if (dlgSave.ShowDialog() == DialogResult.OK)
                        {
                            updateAppStatus(AppStatus.Processing);
                            exportOption.Tag = dlgSave.FileName;
                            // RunWorkerAsync throws InvalidOperationException if this worker is
                            // still running a previous export.
                            backgroundWorkerDetailPDF.RunWorkerAsync(exportOption);
                        }
                    }
                    else
                    {
                        // In individual mode the save dialog is never shown, and the worker gets
                        // the chosen folder instead.
                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        {
                            exportOption.Tag = (String)folderBrowserDialog.SelectedPath;
                            updateAppStatus(AppStatus.Processing);
                            backgroundWorkerDetailPDF.RunWorkerAsync(exportOption);
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Runs on the UI thread after the PDF worker ends. If the worker threw, the error is shown
        /// first, then cleanup always follows.
        /// </summary>
        private void backgroundWorkerDetailPDF_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Error != null)
            {
                // Out-of-memory failures are recognised by their message text, not by exception
                // type. A message containing either phrase gets the localized notice.
                if (e.Error.Message.Contains("Out of memory.") || e.Error.Message.Contains("System.OutOfMemoryException"))
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Out_Of_Memory, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
                else
                {
                    // Any other error shows its raw message without a localized caption.
                    CustomMessageBox.Show(e.Error.Message);
                }
            }

            // Forces a full garbage collection so memory allocated during the export can be
            // reclaimed before the app is marked ready.
            GC.Collect();
            // Resetting progress and then status returns the UI to idle whether the export
            // succeeded or failed.
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
        }
        #endregion -------------------------------------------------------------------------------
    }
}
