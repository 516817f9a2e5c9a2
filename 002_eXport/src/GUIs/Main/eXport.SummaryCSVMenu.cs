/*
 * Exports the test-result summary to CSV. The click handler sorts the selected result rows into
 * five test-type buckets, using the form-level counters. It sets Mixed_Records from those counts
 * and picks layout A or B from settings. It then shows the export-options dialog and the save
 * dialog. Last, it starts backgroundWorkerSummaryCSV with the options object, which carries the
 * chosen path in its Tag. The completion handler returns the status to Ready and reports any
 * error. CheckSelectionValidity repeats the same bucketing with local counters and maps a
 * single-type selection to its type-specific option.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Windows.Forms;
using ZedGraph;
using System.Runtime.InteropServices;
using eXport.Structure;
using eXport.Properties;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics.Eventing.Reader;
using eXport.Localization;
using System.Windows;
using System.Data.OleDb;
using System.Data.SqlServerCe;

namespace eXport.GUIs.Main
{
    public partial class eXport : System.Windows.Forms.Form
    {
        private void summaryCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The emptiness check looks at all grid rows, but the counting below looks only at
            // selected rows. With rows present and none selected, every counter stays zero,
            // neither Mixed_Records branch runs, and the flag keeps its value from the previous
            // click.
            if (dataGridViewTestResults.Rows.Count == 0)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Data_View_Empty,
                                      GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK,
                                      CustomMessageBox.CustomIcon.Error);
                return;
            }
            // These counters are form fields, so they are reset on each click; otherwise counts
            // from an earlier export would add to this one.
            CopperCount = 0;
            FiberCount = 0;
            MPOCount = 0;
            MPOLPCount = 0;
            OtherCount = 0;
            foreach (DataGridViewRow row in dataGridViewTestResults.SelectedRows)
            {
                // The grid row's Index is used to read the same position in dgv_summary_table, so
                // grid and table rows must stay in the same order. "Test_Type
                // nvarchar(20)".Split(' ')[0] yields the column name "Test_Type". FIBER_MM,
                // FIBER_SM and POWER_METER all fall into the fiber bucket.
                if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                {
                    // Copper selected
                    CopperCount++;
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.POWER_METER)
                {
                    // Fiber selected
                    FiberCount++;
                }
                else if(CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPO)
                {
                    // MPO selected
                    MPOCount++;
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPOLP)
                {
                    // MPOLP selected
                    MPOLPCount++;
                }
                else
                {
                    //OTher test types
                    OtherCount++;
                }
            }

            if ((CopperCount > 0 && FiberCount > 0) || (CopperCount > 0 && MPOCount > 0) || (CopperCount > 0 && MPOLPCount > 0) || (CopperCount > 0 && OtherCount > 0) || (FiberCount > 0 && MPOCount > 0) || (FiberCount > 0 && MPOLPCount > 0) || (FiberCount > 0 && OtherCount > 0) || (MPOCount > 0 && MPOLPCount > 0) || (MPOCount > 0 && OtherCount > 0) || (MPOLPCount > 0 && OtherCount > 0))
            {
                // The pairwise test is true when at least two of the five counters are non-zero.
                // For example, 3 copper and 1 MPO gives true, while 5 fiber alone does not.
                Mixed_Records = true;
            }
            else if(CopperCount > 0 || FiberCount > 0 || MPOCount > 0 || MPOLPCount > 0 || OtherCount > 0)
            {
                // Reached when exactly one bucket is non-zero.
                Mixed_Records = false;
            }
            // A csvLayout of 0 gives layout "A"; any other value gives "B". The letter becomes a
            // file-name suffix below.
            if (Settings.Default.csvLayout == 0)
            {
                SummaryLayOut = "A";
            }
            else
            {
                SummaryLayOut = "B";
            }
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "csv";
            saveFileDialog.Title = String.Format("{0} CSV", GlobalStrings.Dialog_Save_As);
            saveFileDialog.Filter = "Comma Seperated Values(*.csv)|*.csv";

            // Set filename to selected node text
            if (treeViewProject.SelectedNode != null)
            {
                // For example, node text "Site1" with layout A gives "Site1_A". The name is set
                // again once the export option is known.
                saveFileDialog.FileName = String.Format("{0}", treeViewProject.SelectedNode.Text)+"_"+ SummaryLayOut;
            }
            var ee = new ExportOptionSumCsv();
            // If the options dialog is cancelled, the handler returns before any file dialog
            // appears, and the counters keep this click's values.
            if (ee.ShowDialog() != DialogResult.OK)
                return;
            // A plain SELECTED choice is narrowed only when the selection holds one type.
            // Copper-only, fiber-only, MPO-only or MPOLP-only selections get their specific
            // option. A selection of only other types has no branch, so it stays SELECTED.
            if ((ee.ExportOptionResult == ExportOptionSumCsv.ExportOptions.SELECTED) && !Mixed_Records)
            {
                if (CopperCount > 0 && FiberCount == 0 && MPOCount == 0 && MPOLPCount == 0 && OtherCount == 0)
                {
                    ee.ExportOptionResult = ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER;
                    
                }
                else if (CopperCount == 0 && FiberCount > 0 && MPOCount == 0 && MPOLPCount == 0 && OtherCount == 0)
                {
                    ee.ExportOptionResult = ExportOptionSumCsv.ExportOptions.SELECTEDFIBER;
                    
                }
                else if (CopperCount == 0 && FiberCount == 0 && MPOCount > 0 && MPOLPCount == 0 && OtherCount == 0)
                {
                    ee.ExportOptionResult = ExportOptionSumCsv.ExportOptions.SELECTEDMPO;
                }
                else if (CopperCount == 0 && FiberCount == 0 && MPOCount == 0 && MPOLPCount > 0 && OtherCount == 0)
                {
                    ee.ExportOptionResult = ExportOptionSumCsv.ExportOptions.SELECTEDMPOLP;
                }
            }
            if (treeViewProject.SelectedNode != null)
            {
                // Only fiber exports and ALL keep the layout suffix. For copper, MPO, MPOLP and
                // the other options, the default name is the bare node text.
                if (ee.ExportOptionResult == ExportOptionSumCsv.ExportOptions.SELECTEDFIBER || ee.ExportOptionResult == ExportOptionSumCsv.ExportOptions.ALLFIBER || ee.ExportOptionResult == ExportOptionSumCsv.ExportOptions.ALL)
                {
                saveFileDialog.FileName = String.Format("{0}", treeViewProject.SelectedNode.Text)+"_"+ SummaryLayOut;
                }
                else
                {
                    saveFileDialog.FileName = String.Format("{0}", treeViewProject.SelectedNode.Text);
                }
            }

            // The worker starts only when the user confirms and IsFileLocked reports false. If the
            // file is locked, nothing further happens in this handler.
            if ((saveFileDialog.ShowDialog() == DialogResult.OK) && (!IsFileLocked(saveFileDialog.FileName)))
            {
                updateAppStatus(AppStatus.Processing);
                // The path travels inside the options object because RunWorkerAsync takes a single
                // argument.
                ee.Tag = saveFileDialog.FileName;
                backgroundWorkerSummaryCSV.RunWorkerAsync(ee);
            }
        }
        private void backgroundWorkerSummaryCSV_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The status is set back to Ready whether the worker succeeded or threw. Only the
            // exception message is shown.
            updateAppStatus(AppStatus.Ready);
            if (e.Error != null)
            {
                CustomMessageBox.Show(e.Error.Message);
            }
        }
        /// <summary>
        /// Classifies the selected rows the same way as the click handler, but with local counters,
        /// so no form state changes. It returns SELECTEDCOPPER, SELECTEDFIBER, SELECTEDMPO or
        /// SELECTEDMPOLP when every selected row falls in that one bucket. It returns SELECTED for
        /// mixed selections, for other types only, or when nothing is selected. For example, 2
        /// fiber rows and 1 copper row give SELECTED.
        /// </summary>
        private ExportOptionSumCsv.ExportOptions CheckSelectionValidity()
        {
            int copperCnt = 0;
            int fiberCnt = 0;
            int mpoCnt = 0;
            int mpolpCnt = 0;
            int othCnt = 0;
            foreach (DataGridViewRow row in dataGridViewTestResults.SelectedRows)
            {
                // This uses the same index alignment between grid rows and dgv_summary_table as
                // the click handler. It applies the same fiber grouping of FIBER_MM, FIBER_SM and
                // POWER_METER.
                if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                {
                    // Copper selected
                    copperCnt++;
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.POWER_METER)
                {
                    // Fiber selected
                    fiberCnt++;
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPO)
                {
                    // MPO selected
                    mpoCnt++;
                }
                else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPOLP)
                {
                    // MPOLP selected
                    mpolpCnt++;
                }
                else
                {
                    // Other test types
                    othCnt++;
                }
            }
            // Each branch needs exactly one non-zero counter. For example, mpoCnt 4 with the rest
            // 0 gives SELECTEDMPO.
            if (copperCnt != 0 && fiberCnt == 0 && mpoCnt == 0 && mpolpCnt == 0 && othCnt == 0)
            {
                return ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER;
            }
            else if (copperCnt == 0 && fiberCnt != 0 && mpoCnt == 0 && mpolpCnt == 0 && othCnt == 0)
            {
                return ExportOptionSumCsv.ExportOptions.SELECTEDFIBER;
            }
            else if (copperCnt == 0 && fiberCnt == 0 && mpoCnt != 0 && mpolpCnt == 0 && othCnt == 0)
            {
                return ExportOptionSumCsv.ExportOptions.SELECTEDMPO;
            }
            else if (copperCnt == 0 && fiberCnt == 0 && mpoCnt == 0 && mpolpCnt != 0 && othCnt == 0)
            {
                return ExportOptionSumCsv.ExportOptions.SELECTEDMPOLP;
            }
            else
            {
                return ExportOptionSumCsv.ExportOptions.SELECTED;
            }
        }
    }
}
