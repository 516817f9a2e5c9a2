/*
 * Exports test results from the grid as one detail CSV per test, writes display and import options
 * to Settings.Default, prepares a drive for a device software update, and opens several helper
 * dialogs. The two long operations follow the same path: a click handler gathers choices through
 * dialogs, sets the status, and starts a BackgroundWorker with a single argument. DoWork then does
 * the file work and reports progress through updateProgressBar, and RunWorkerCompleted returns the
 * status to Ready and reports errors. The CSV export reads each row's data from dgv_summary_table
 * by grid row index. The firmware path shares the current_driveinfo and
 * Cancel_DeviceFirmware_download fields between the click handler, the worker and its completion
 * handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Xml.Serialization;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using eXport.APIs.DatabaseModule;
using eXport.APIs.ReportModule;
using eXport.Structure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.MPOLPStructure;
using eXport.Properties;
using eXport.Localization;
using eXport.GUIs.Miscellaneous;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Collects the export mode and the destination folder, then hands both to
        /// backgroundWorkerDetailCSV in one ExportOption object, so no file is written on the UI
        /// thread.
        /// </summary>
        private void detailCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The folder dialog is created here but shown only after a mode is chosen and the grid
            // is found to have rows.
            FolderBrowserDialog sfd = new FolderBrowserDialog();
            ExportOption exportoption = new ExportOption(false);

            sfd.Description = string.Format("{0} CSV", GlobalStrings.Dialog_Save_As);

            // Cancelling the mode dialog returns before the empty-grid check, so no error is shown
            // in that case.
            if (exportoption.ShowDialog() != DialogResult.OK)
                return;

            // An empty grid is rejected here so the worker never starts with no rows to walk.
            if (dataGridViewTestResults.Rows.Count == 0)
            {
                CustomMessageBox.Show(
                   GlobalStrings.MessageBox_Data_View_Empty,
                   GlobalStrings.MessageBox_Error,
                   CustomMessageBox.CustomButtons.OK,
                   CustomMessageBox.CustomIcon.Error);
                return;
            }

            // Cancelling the folder dialog leaves the status unchanged, because Processing is set
            // only when the worker is about to run.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                updateAppStatus(AppStatus.Processing);
                // The chosen folder travels in the option's Tag because RunWorkerAsync accepts a
                // single argument; DoWork casts it back to string.
                exportoption.Tag = sfd.SelectedPath;
                backgroundWorkerDetailCSV.RunWorkerAsync(exportoption);              
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether it finished or threw.
        /// </summary>
        private void backgroundWorkerDetailCSV_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            updateAppStatus(AppStatus.Ready);

            // An exception thrown in DoWork, such as a failed directory creation or save, arrives
            // here as e.Error, and the remaining rows are not processed; files already written
            // stay on disk.
            if (e.Error != null)
            {
                CustomMessageBox.Show(e.Error.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The export option carries the destination folder in its Tag,
        /// and the grid's Tag holds the open database. In SELECTED mode only the selected grid rows
        /// are exported, and in ALL mode every row is. Test types that match no branch are skipped
        /// without a file or a message.
        /// </summary>
        private void backgroundWorkerDetailCSV_DoWork(object sender, DoWorkEventArgs e)
        {
            // Both casts expect the click handler to have passed an ExportOption, and the grid's
            // Tag to still hold a Database_1_0 instance.
            ExportOption exportoption = (ExportOption)e.Argument;
            Database_1_0 database = (Database_1_0)dataGridViewTestResults.Tag;
            CommonStructure.Hierarchy current_hierarchy = new CommonStructure.Hierarchy();
            string destination_path = (string)exportoption.Tag;
            // index counts processed rows for the progress bar; it starts at 0, so the first
            // report is 0 of N.
            int index = 0;

            initLocalization(false);

            // Only SELECTED and ALL are handled; any other result exports nothing, and the
            // progress bar is still reset at the end.
            switch (exportoption.ExportOptionResult)
            {
                case ExportOption.ExportOptions.SELECTED:
                    // Each grid row is looked up in dgv_summary_table by row.Index, so the grid
                    // rows and the table rows must share the same order.
                    foreach (DataGridViewRow row in dataGridViewTestResults.SelectedRows)
                    {
                        updateProgressBar(index++, dataGridViewTestResults.SelectedRows.Count);

                        // The column name is the first word of the SQL column definition:
                        // "Test_Type nvarchar(20)".Split(' ')[0] gives "Test_Type", and its
                        // position in dgv_summary_table.Columns picks the cell. The ID column is
                        // found the same way from "Autotest_ID ... NOT NULL". The first branch
                        // whose type matches wins.
                        if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                        {
                            CopperTestResult copper = new CopperTestResult();

                            // The Autotest_ID cell keys both database lookups for this row: the
                            // detail result here and the hierarchy just after.
                            copper = database.getDetailCopperResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);

                            CSVDetailReport csv = new CSVDetailReport();

                            // The report is built in memory first and is written only by saveCSV,
                            // once the site folder exists.
                            csv.createCopperCSVReport(copper);
                            // The hierarchy supplies the site name used as a subfolder, so files
                            // are grouped by site under the chosen folder.
                            current_hierarchy = database.getHierarchyFromTestResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);
                            // The site name goes through replaceSpecialChar before it becomes a
                            // directory name, and the cleaned value is stored back into
                            // current_hierarchy.
                            current_hierarchy.site = replaceSpecialChar(current_hierarchy.site);
                            // A site folder is created the first time it is needed; later rows
                            // with the same site reuse it.
                            if (!Directory.Exists(Path.Combine(destination_path, current_hierarchy.site)))
                            {
                                Directory.CreateDirectory(Path.Combine(destination_path, current_hierarchy.site));
                            }
                            // For site S and cable label L, the path is destination\S\L.csv, with
                            // both S and L passed through replaceSpecialChar.
                            csv.saveCSV(Path.Combine(Path.Combine(destination_path, current_hierarchy.site), string.Format("{0}.csv", replaceSpecialChar(copper.autotest_info_common.cablelabel))));
                        }
                        else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM || (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])])) == CommonStructure.TestType.POWER_METER)
                        {
                            // FIBER_MM, FIBER_SM and POWER_METER rows share one fiber detail query
                            // and one report builder.
                            FiberTier1TestResult fiber = new FiberTier1TestResult();

                            fiber = database.getDetailFiberResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);

                            CSVDetailReport csv = new CSVDetailReport();

                            csv.createFiberCSVReport(fiber);
                            current_hierarchy = database.getHierarchyFromTestResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);
                            current_hierarchy.site = replaceSpecialChar(current_hierarchy.site);

                            if (!Directory.Exists(Path.Combine(destination_path, current_hierarchy.site)))
                            {
                                Directory.CreateDirectory(Path.Combine(destination_path, current_hierarchy.site));
                            }
                            // The layout letter comes from Settings.Default.csvLayout: 0 gives
                            // "A", and any other value gives "B".
                            var layout = "";
                            if (Settings.Default.csvLayout == 0)
                                layout = "A";
                            else
                                layout = "B";
                            // In SELECTED mode the fiber file name carries the layout letter. For
                            // example, label F12 with csvLayout 0 gives F12_A before the .csv
                            // extension. The suffix is joined before replaceSpecialChar, so the
                            // whole name goes through it.
                            csv.saveCSV(Path.Combine(Path.Combine(destination_path, current_hierarchy.site), string.Format("{0}.csv", replaceSpecialChar(fiber.autotest_info_common.cablelabel + "_" + layout))));

                        }
                        else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPOLP)
                        {
                            // MPOLP and MPO results take their cable label from
                            // MpoTestInfo.commonMPOInfo instead of autotest_info_common.
                            MpolpTestResult mpolp = new MpolpTestResult();

                            mpolp = database.getDetailMPOLPResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);

                            CSVDetailReport csv = new CSVDetailReport();

                            csv.CreateMPOLPCSVDetailReport(mpolp);
                            current_hierarchy = database.getHierarchyFromTestResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);
                            current_hierarchy.site = replaceSpecialChar(current_hierarchy.site);
                            if (!Directory.Exists(Path.Combine(destination_path, current_hierarchy.site)))
                            {
                                Directory.CreateDirectory(Path.Combine(destination_path, current_hierarchy.site));
                            }
                            csv.saveCSV(Path.Combine(Path.Combine(destination_path, current_hierarchy.site), string.Format("{0}.csv", replaceSpecialChar(mpolp.MpoTestInfo.commonMPOInfo.cablelabel))));
                        }
                        else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPO)
                        {
                            // MPO rows have their own detail query and report builder, but use the
                            // same site folder and file naming as MPOLP.
                            MpoTestResult mpo = new MpoTestResult();

                            mpo = database.getDetailMPOResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);

                            CSVDetailReport csv = new CSVDetailReport();

                            csv.CreateMPOCSVDetailReport(mpo);
                            current_hierarchy = database.getHierarchyFromTestResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);
                            current_hierarchy.site = replaceSpecialChar(current_hierarchy.site);
                            if (!Directory.Exists(Path.Combine(destination_path, current_hierarchy.site)))
                            {
                                Directory.CreateDirectory(Path.Combine(destination_path, current_hierarchy.site));
                            }
                            csv.saveCSV(Path.Combine(Path.Combine(destination_path, current_hierarchy.site), string.Format("{0}.csv", replaceSpecialChar(mpo.MpoTestInfo.commonMPOInfo.cablelabel))));
                        }
                    }
                    break;

                // ALL walks every grid row with the same per-type branches, except that MPO is
                // tested before MPOLP here.
                case ExportOption.ExportOptions.ALL:
                    foreach (DataGridViewRow row in dataGridViewTestResults.Rows)
                    {
                        // Progress uses the total row count, so for 50 rows the calls run from 0
                        // to 49 before the final reset.
                        updateProgressBar(index++, dataGridViewTestResults.Rows.Count);

                        if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.COPPER)
                        {
                            CopperTestResult copper = new CopperTestResult();

                            copper = database.getDetailCopperResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);

                            CSVDetailReport csv = new CSVDetailReport();

                            csv.createCopperCSVReport(copper);
                            current_hierarchy = database.getHierarchyFromTestResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);
                            current_hierarchy.site = replaceSpecialChar(current_hierarchy.site);
                            if (!Directory.Exists(Path.Combine(destination_path, current_hierarchy.site)))
                            {
                                Directory.CreateDirectory(Path.Combine(destination_path, current_hierarchy.site));
                            }
                            csv.saveCSV(Path.Combine(Path.Combine(destination_path, current_hierarchy.site), string.Format("{0}.csv", replaceSpecialChar(copper.autotest_info_common.cablelabel))));
                        }
                        else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_MM || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.FIBER_SM || (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])])) == CommonStructure.TestType.POWER_METER)
                        {
                            FiberTier1TestResult fiber = new FiberTier1TestResult();

                            fiber = database.getDetailFiberResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);

                            CSVDetailReport csv = new CSVDetailReport();

                            csv.createFiberCSVReport(fiber);
                            current_hierarchy = database.getHierarchyFromTestResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);
                            current_hierarchy.site = replaceSpecialChar(current_hierarchy.site);
                            if (!Directory.Exists(Path.Combine(destination_path, current_hierarchy.site)))
                            {
                                Directory.CreateDirectory(Path.Combine(destination_path, current_hierarchy.site));
                            }
                            // In ALL mode the fiber file name is the cable label alone, with no
                            // layout letter.
                            csv.saveCSV(Path.Combine(Path.Combine(destination_path, current_hierarchy.site), string.Format("{0}.csv", replaceSpecialChar(fiber.autotest_info_common.cablelabel))));

                        }
                        else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPO)
                        {
                            MpoTestResult mpo = new MpoTestResult();

                            mpo = database.getDetailMPOResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);

                            CSVDetailReport csv = new CSVDetailReport();

                            csv.CreateMPOCSVDetailReport(mpo);
                            current_hierarchy = database.getHierarchyFromTestResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);
                            current_hierarchy.site = replaceSpecialChar(current_hierarchy.site);
                            if (!Directory.Exists(Path.Combine(destination_path, current_hierarchy.site)))
                            {
                                Directory.CreateDirectory(Path.Combine(destination_path, current_hierarchy.site));
                            }
                            csv.saveCSV(Path.Combine(Path.Combine(destination_path, current_hierarchy.site), string.Format("{0}.csv", replaceSpecialChar(mpo.MpoTestInfo.commonMPOInfo.cablelabel))));
                        }
                        else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == CommonStructure.TestType.MPOLP)
                        {
                            MpolpTestResult mpolp = new MpolpTestResult();

                            mpolp = database.getDetailMPOLPResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);

                            CSVDetailReport csv = new CSVDetailReport();

                            csv.CreateMPOLPCSVDetailReport(mpolp);
                            current_hierarchy = database.getHierarchyFromTestResult((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])]);
                            current_hierarchy.site = replaceSpecialChar(current_hierarchy.site);
                            if (!Directory.Exists(Path.Combine(destination_path, current_hierarchy.site)))
                            {
                                Directory.CreateDirectory(Path.Combine(destination_path, current_hierarchy.site));
                            }
                            csv.saveCSV(Path.Combine(Path.Combine(destination_path, current_hierarchy.site), string.Format("{0}.csv", replaceSpecialChar(mpolp.MpoTestInfo.commonMPOInfo.cablelabel))));
                        }
                    }
                    break;
            }
            // The call with (0, 0) after the switch clears the bar in both modes.
            updateProgressBar(0, 0);
        }
        /// <summary>
        /// Opens the company details dialog modally; its result is not checked.
        /// </summary>
        private void companyDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CompanyDetails console = new CompanyDetails();
            console.ShowDialog();
        }

        /// <summary>
        /// LengthUnit 1 is the feet setting, which matches the "(ft)" label below; the body runs
        /// only when the unit actually changes.
        /// </summary>
        private void feetftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Settings.Default.LengthUnit != 1)
            {
                // The meter item is set to the opposite of the feet item's checked state, which
                // keeps the two items exclusive.
                metermToolStripMenuItem.Checked = !feetftToolStripMenuItem.Checked;
                Settings.Default.LengthUnit = 1;
                labelCopperOverallCableLengthTitle.Text = string.Format("{0} (ft)", GlobalStrings.TestResult_Length);
                // The tree view is refreshed and, when the grid has rows, the summary view is
                // reloaded, so lengths appear in the new unit.
                refreshTreeView();
                if (dataGridViewTestResults.Rows.Count > 0)
                {
                    // The first selected row becomes RowIndex before setHighlight and
                    // loadSummaryView run, so a selection is expected whenever the grid has rows.
                    RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                    setHighlight();
                    loadSummaryView();
                }
            }
            else
            {
                // Clicking the unit already in use only re-checks its item, so the active unit
                // stays checked after the click.
                feetftToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors the feet handler for LengthUnit 0 and the "(m)" label.
        /// </summary>
        private void metermToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Settings.Default.LengthUnit != 0)
            {
                feetftToolStripMenuItem.Checked = !metermToolStripMenuItem.Checked;
                Settings.Default.LengthUnit = 0;
                labelCopperOverallCableLengthTitle.Text = string.Format("{0} (m)", GlobalStrings.TestResult_Length);
                refreshTreeView();
                if (dataGridViewTestResults.Rows.Count > 0)
                {
                    RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
                    setHighlight();
                    loadSummaryView();
                }
            }
            else
            {
                metermToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Copies the item's checked state after the click into the setting, so the menu item's own
        /// check state decides the value.
        /// </summary>
        private void calibrationDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.IncludeCalibrationDate = calibrationDateToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Works like the calibration date item: the setting follows the item's checked state after
        /// the click.
        /// </summary>
        private void yAxisInvertedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.IsYAxisInverted = yAxisInvertedToolStripMenuItem.Checked;
        }
        /// <summary>
        /// The high and low resolution items form an exclusive pair; the high item stores 4 in
        /// CopperSettingResolutionPoint.
        /// </summary>
        private void highResolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            highResolutionToolStripMenuItem.Checked = true;
            lowResolutionToolStripMenuItem.Checked = false;
            Settings.Default.CopperSettingResolutionPoint = 4;
        }

        /// <summary>
        /// The low item stores 8 in CopperSettingResolutionPoint and unchecks the high item.
        /// </summary>
        private void lowResolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            highResolutionToolStripMenuItem.Checked = false;
            lowResolutionToolStripMenuItem.Checked = true;
            Settings.Default.CopperSettingResolutionPoint = 8;
        }

        /// <summary>
        /// Each yes/no pair below checks one item, clears its partner and stores the matching
        /// boolean; this pair sets Settings.Default.CheckDuplicate.
        /// </summary>
        private void yesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            yesToolStripMenuItem.Checked = true;
            noToolStripMenuItem.Checked = false;
            Settings.Default.CheckDuplicate = true;
        }

        private void noToolStripMenuItem_Click(object sender, EventArgs e)
        {
            noToolStripMenuItem.Checked = true;
            yesToolStripMenuItem.Checked = false;
            Settings.Default.CheckDuplicate = false;
        }

        /// <summary>
        /// The second yes/no pair sets Settings.Default.QuickView_2000.
        /// </summary>
        private void yesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            yesToolStripMenuItem1.Checked = true;
            noToolStripMenuItem1.Checked = false;
            Settings.Default.QuickView_2000 = true;
        }

        private void noToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            noToolStripMenuItem1.Checked = true;
            yesToolStripMenuItem1.Checked = false;
            Settings.Default.QuickView_2000 = false;
        }

        /// <summary>
        /// The third yes/no pair sets Settings.Default.OpenLastProject_on_Startup.
        /// </summary>
        private void yesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            yesToolStripMenuItem2.Checked = true;
            noToolStripMenuItem2.Checked = false;
            Settings.Default.OpenLastProject_on_Startup = true;
        }

        private void noToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            noToolStripMenuItem2.Checked = true;
            yesToolStripMenuItem2.Checked = false;
            Settings.Default.OpenLastProject_on_Startup = false;
        }

        /// <summary>
        /// Checks the local update folder, asks for a drive, finds the matching DriveInfo and,
        /// after a confirmation, starts backgroundWorkerFirmware with that drive.
        /// </summary>
        private void updateDeviceSoftwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cancel flag is reset on each start, because the completion handler reads it to
            // choose between reporting the result and cleaning up.
            Cancel_DeviceFirmware_download = false;
            CustomMessageBox.Show(GlobalStrings.MessageBox_Update_Device_Warning_EVTARA, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);

            // The folder Resources.RXPERT_FOLDER must exist next to the executable; if it is
            // missing, the process stops before any drive is chosen.
            if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER)))
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Firmware_Not_Found, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return;
            }

            ExportUSBDrive export_usb_drive = new ExportUSBDrive(ExportUSBDrive.ExportType.Upgrade_Device_Software);

            if (export_usb_drive.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    current_driveinfo = null;
                    // Drive enumeration and the IsReady, DriveType and RootDirectory reads are
                    // inside the try; any exception there shows the not-supported message and ends
                    // the handler.
                    DriveInfo[] drives = DriveInfo.GetDrives();
                    foreach (DriveInfo drive in drives)
                    {
                        if (drive.IsReady)
                        {
                            // Only removable and fixed drives are considered; drives of every
                            // other type are skipped.
                            if (drive.DriveType == DriveType.Removable || drive.DriveType == DriveType.Fixed)
                            {
                                // The first ready drive whose root path contains the selected
                                // drive text is used. current_driveinfo is a field and is
                                // cleared before the search, so it stays null when nothing
                                // matches.
                                if (drive.RootDirectory.FullName.Contains(export_usb_drive.SelectedUSBDrive))
                                {
                                    current_driveinfo = drive;
                                    break; 
                                }
                            }
                        }
                    }

                    
                }
                catch
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_USB_Upgrade_Not_Supported, GlobalStrings.MessageBox_Error, 
                        CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;

                }
                

                // A null field here means no ready drive matched the selection.
                if (current_driveinfo != null)
                {
                    // The confirmation shows the procedure text with the drive's volume label and
                    // root name; choosing Cancel leaves the drive untouched.
                    if (CustomMessageBox.Show(String.Format("{0}\n\n{1} {2}", 
                        GlobalStrings.MessageBox_Upgrade_Device_Software_Procedure, current_driveinfo.VolumeLabel, current_driveinfo.Name),
                        GlobalStrings.Menustrip_Update_Device_Software, CustomMessageBox.CustomButtons.OKCancel) == DialogResult.OK)
                    {
                        // The worker receives the DriveInfo as its argument, and current_driveinfo
                        // stays set for the completion handler.
                        updateAppStatus(AppStatus.UpdateSW);
                        backgroundWorkerFirmware.RunWorkerAsync(current_driveinfo);
                    }
                }
                else
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_No_USB_Drive, GlobalStrings.Menustrip_Update_Device_Software, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after the copy ends. Cancel_DeviceFirmware_download decides the
        /// path: when false, success or failure is reported; when true, the Resources.RXPERT_FOLDER
        /// copy on the drive is removed.
        /// </summary>
        private void backgroundWorkerFirmware_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!Cancel_DeviceFirmware_download)
            {
                if (e.Error == null)
                {
                    DialogResult result = CustomMessageBox.Show(GlobalStrings.MessageBox_Firmware_Completed, GlobalStrings.Menustrip_Update_Device_Software,
                        CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        // After the user acknowledges success, status_msg_box is disposed and
                        // replaced by a new NotificationDialog, so its next use gets a fresh
                        // instance.
                        status_msg_box.Dispose();
                        status_msg_box = new NotificationDialog();
                    }
                }
                else
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Firmware_Incomplete, GlobalStrings.MessageBox_Error,
                        CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
            else
            {
                // On cancel, the partial copy is deleted recursively from the drive in
                // current_driveinfo; Resources.RXPERT_FOLDER2 is not deleted here.
                if (Directory.Exists(Path.Combine(current_driveinfo.Name, Resources.RXPERT_FOLDER)))
                {
                    Directory.Delete(Path.Combine(current_driveinfo.Name, Resources.RXPERT_FOLDER), true);
                }
            }

            // Both paths end by clearing the progress bar and returning the status to Ready.
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Deletes any Resources.RXPERT_FOLDER and Resources.RXPERT_FOLDER2 already on the drive,
        /// then copies each of them from beside the executable if it exists there.
        /// </summary>
        private void backgroundWorkerFirmware_DoWork(object sender, DoWorkEventArgs e)
        {
            DriveInfo driveInfo = (DriveInfo)e.Argument;
            string application_path = Path.GetDirectoryName(Application.ExecutablePath);

            // Deleting first means no old files remain next to the new copy; each delete is
            // recursive.
            if (Directory.Exists(Path.Combine(driveInfo.Name, Resources.RXPERT_FOLDER)))
            {
                Directory.Delete(Path.Combine(driveInfo.Name, Resources.RXPERT_FOLDER), true);
            }

            if (Directory.Exists(Path.Combine(driveInfo.Name, Resources.RXPERT_FOLDER2)))
            {
                Directory.Delete(Path.Combine(driveInfo.Name, Resources.RXPERT_FOLDER2), true);
            }

            // A folder missing beside the executable is skipped without error, so the drive may
            // end up with one, both or neither of the two folders.
            if (Directory.Exists(Path.Combine(application_path, Resources.RXPERT_FOLDER)))
            {
                DirectoryCopy(Path.Combine(application_path, Resources.RXPERT_FOLDER), Path.Combine(driveInfo.Name, Resources.RXPERT_FOLDER), true);
            }

            if (Directory.Exists(Path.Combine(application_path, Resources.RXPERT_FOLDER2)))
            {
                DirectoryCopy(Path.Combine(application_path, Resources.RXPERT_FOLDER2), Path.Combine(driveInfo.Name, Resources.RXPERT_FOLDER2), true);
            }
        }

        /// <summary>
        /// Once confirmed, the generator dialog is passed to backgroundWorker1 as its argument, and
        /// that worker's handlers do the work.
        /// </summary>
        private void labelListGeneratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LabelListGenerator label_list = new LabelListGenerator();
            if (label_list.ShowDialog() == DialogResult.OK)
            {
                backgroundWorker1.RunWorkerAsync(label_list);
            }
        }

        private void victimListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateAppStatus(AppStatus.Processing);
            // The current project node's Tag holds the Database_1_0 that is queried.
            Database_1_0 database = (Database_1_0)getCurrentProjectNode().Tag;
            // searchSummaryResult is called with the text "1" and SearchType.TEST_TYPE, and its
            // result goes straight into the VictimList constructor.
            VictimList victim_list = new VictimList(database.searchSummaryResult(1.ToString(), Database_1_0.SearchType.TEST_TYPE));
            // The status returns to Ready before the dialog opens, because ShowDialog blocks until
            // the dialog is closed.
            updateAppStatus(AppStatus.Ready);
            victim_list.ShowDialog();
        }

        /// <summary>
        /// Sets both update flags to 1, shows the visit-website message and copies the address in
        /// Settings.Default.SoftwareUpdateEVTARAWebsite to the clipboard.
        /// </summary>
        private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chekupdate = 1;
            chekupdateJR = 1;
            CustomMessageBox.Show(String.Format("{0}\n\n", GlobalStrings.MessageBox_Visit_Website), GlobalStrings.MessageBox_Check_For_Update, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Find);
            Clipboard.SetText(Settings.Default.SoftwareUpdateEVTARAWebsite);
        }

        /// <summary>
        /// Opens the about box modally.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
        }
    }
}
