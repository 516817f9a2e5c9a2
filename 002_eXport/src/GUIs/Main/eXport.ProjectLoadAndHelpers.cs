/*
 * Loads the selected project's database into the project tree and the test-result grid. It also
 * unpacks zip archives and copies them to a device drive, maps network drive letters to UNC paths,
 * and handles window messages for device attach/removal and for file-open requests sent by other
 * processes. loadCurrentProject reads the Database_1_0 stored on the current project node's Tag,
 * adds one site node per site row, fills dgv_summary_table, then sets column visibility from the
 * selected row's test type and updates the record counters. ExtractZipFile writes entries under
 * outFolder, then hands off to DirectoryCopy, which stops once Cancel_DeviceFirmware_download is
 * set. WndProc turns a WM_COPYDATA path into a project node, first copying network files into a
 * local "Network" folder. readFiles rebuilds the Heron tree from one of two name sources, chosen
 * by shared flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;

using eXport.GUIs.Miscellaneous;

using eXport.Structure;
using eXport.Localization;
using eXport.APIs.DatabaseModule;

using ZALRONEX.MPO;
using ZALRONEX.Device;

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;


using Security.Windows.Forms;

using System.Security.Principal;
using System.Runtime.InteropServices;

using eXport.APIs.Misc;
using Win32 = eXport.APIs.Misc.Win32;
using eXport.Properties;
using System.Threading;
using Timer = System.Threading.Timer;
using System.Security.Cryptography;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// MainForm.cs: This class content Main Form components such as 
    /// tree-view, Tool-Strip-Menu, Tool-Strip and Main-Data-View.
    /// </summary>  
    public partial class eXport : Form
    {
        #region Loading Project

        /// <summary>
        /// Rebuilds the view for the node returned by getCurrentProjectNode, whose Tag must hold a
        /// Database_1_0 or the cast throws. The site query drives the tree and the summary query
        /// drives the grid. If the site query returns null, the project node is removed instead.
        /// The grid's SelectionChanged handler is detached for the whole rebuild and reattached
        /// near the end, so rebinding and clearing the grid does not run selection logic against
        /// half-built data.
        /// </summary>
        private void loadCurrentProject()
        {
            dataGridViewTestResults.SelectionChanged -= new EventHandler(dataGridViewTestResults_SelectionChanged);

            // The tree stays hidden while site nodes are added and the grid is rebound. It is
            // shown again on both the success and the removal path.
            treeViewProject.Visible = false;

            Database_1_0 prx = (Database_1_0) getCurrentProjectNode().Tag;

            Text = string.Format("{0} - {1}", AboutBox.AssemblyProduct, getCurrentProjectNode().Text);

            treeViewProject.SelectedNode = getCurrentProjectNode();

            // A freshly constructed Hierarchy, with nothing set on it here, is the filter passed
            // to both the site query and the summary query.
            CommonStructure.Hierarchy h = new CommonStructure.Hierarchy();

            // Each returned row's first column is cast to string as a site name. A non-string
            // value in that column would throw at the cast below.
            DataTable dSiteTable = prx.getTestResultFromHierarchy(h);

            if (dSiteTable != null)
            {
                treeViewProject.Enabled = true;

                foreach (DataRow r in dSiteTable.Rows)
                {
                    createSiteNode(treeViewProject, getCurrentProjectNode().Name, ((string) r.ItemArray[0]));
                }

                getCurrentProjectNode().Expand();

                dataGridViewTestResults.Columns.Clear();

                dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                toolStripStatusLabelFlashMsg.Text = "";

                // Keeps the database reachable from the grid itself, so handlers that only see the
                // grid can find the current project.
                dataGridViewTestResults.Tag = prx; //for some fuction usage

                // The summary is bound only when the selected node is a project (level 0), and
                // only if the QuickView_2000 setting is on or the project has at most 2000 summary
                // rows. For example, 2500 rows with the setting off skips binding and shows the
                // QuickView flash message instead.
                if (treeViewProject.SelectedNode.Level == 0
                    && (Settings.Default.QuickView_2000
                        || prx.getSummaryResult_Count() <= 2000))
                {
                    dgv_summary_table = prx.getSummaryResult(h);

                    //20150507.v.2.3.10 - adding sorting function
                    dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";

                    // ToTable copies the rows in the view's sort order, so row indexes in
                    // dgv_summary_table line up with the sorted grid rows. The test-type lookup
                    // below indexes the table by the grid's selected row index and depends on this
                    // alignment.
                    dgv_summary_table = dgv_summary_table.DefaultView.ToTable();

                    dataGridViewTestResults.DataSource = dgv_summary_table;

                    // Formatting, row numbering and row colouring run only after DataSource is
                    // set, and column autosizing follows them, so widths are measured on the final
                    // cell contents.
                    datagridviewCellFormatting();

                    dataGridViewSetRowNumber();

                    dataGridView_ChangeRowColor();

                    dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                    dataGridViewTestResults.Refresh();
                }
                else
                {
                    // dgv_summary_table may still be null here if no summary was ever loaded.
                    // Otherwise the previous table's rows are emptied, while the grid's columns
                    // were already cleared above.
                    if (dgv_summary_table != null)
                    {
                        dgv_summary_table.Rows.Clear();
                    }

                    toolStripStatusLabelFlashMsg.Text = GlobalStrings.QuickView_2000_FlashMsg;
                }

                // Reads the selected row's Test_Type cell, using the column name before the first
                // space of "Test_Type nvarchar(20)", and maps it to a TestType. Each branch
                // repeats that lookup; the first matching type decides which column set
                // dataGridViewColumnsVisible shows. A type outside this list leaves column
                // visibility as it was.
                if (dataGridViewTestResults.SelectedRows.Count > 0)
                {
                    if (CommonStructure.getTestTypeFromString(
                        dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].
                            ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].
                            ToString()) == CommonStructure.TestType.COPPER)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.COPPER);
                    }
                    else if (
                        CommonStructure.getTestTypeFromString(
                            dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                dgv_summary_table.Columns.IndexOf(
                                    "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                        CommonStructure.TestType.FIBER_SM)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.FIBER_SM);
                    }
                    else if (
                        CommonStructure.getTestTypeFromString(
                            dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                dgv_summary_table.Columns.IndexOf(
                                    "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                        CommonStructure.TestType.FIBER_MM)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.FIBER_MM);
                    }
                    else if (
                        CommonStructure.getTestTypeFromString(
                            dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                dgv_summary_table.Columns.IndexOf(
                                    "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                        CommonStructure.TestType.POWER_METER)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.POWER_METER);
                    }
                    else if (
                        CommonStructure.getTestTypeFromString(
                            dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                dgv_summary_table.Columns.IndexOf(
                                    "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                        CommonStructure.TestType.MPO)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.MPO);
                    }
                    else if (
                        CommonStructure.getTestTypeFromString(
                            dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                dgv_summary_table.Columns.IndexOf(
                                    "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                        CommonStructure.TestType.OTDR)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.OTDR);
                    }
                    else if (
                            CommonStructure.getTestTypeFromString(
                                dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                    dgv_summary_table.Columns.IndexOf(
                                        "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                            CommonStructure.TestType.INSPECTION_PROBE)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.INSPECTION_PROBE);
                    }
                    else if (
                            CommonStructure.getTestTypeFromString(
                                dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                    dgv_summary_table.Columns.IndexOf(
                                        "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                            CommonStructure.TestType.OLTS85_IP)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.OLTS85_IP);
                    }
                    else if (
                            CommonStructure.getTestTypeFromString(
                                dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                    dgv_summary_table.Columns.IndexOf(
                                        "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                            CommonStructure.TestType.MPOLP_IP)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.MPOLP_IP);
                    }
                    else if (
                            CommonStructure.getTestTypeFromString(
                                dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[
                                    dgv_summary_table.Columns.IndexOf(
                                        "Test_Type nvarchar(20)".Split(' ')[0])].ToString()) ==
                            CommonStructure.TestType.MPOLP)
                    {
                        dataGridViewColumnsVisible(CommonStructure.TestType.MPOLP);
                    }
                }

                // The total counter gets the table's row count. The current-record counter is 1
                // when any row exists and 0 otherwise; a missing table counts as 0 and 0.
                if (dgv_summary_table != null)
                {
                    updateTotalRecordsIndicator(dgv_summary_table.Rows.Count);

                    updateRecordNoIndicator(dgv_summary_table.Rows.Count > 0 ? 1 : 0);
                }
                else
                {
                    updateTotalRecordsIndicator(0);

                    updateRecordNoIndicator(0);
                }
            }
            else
            {
                // A null site table drops the project node by key, the database file name without
                // extension. For example, a filepath ending in "project.db" removes the node keyed
                // "project".
                treeViewProject.Nodes.RemoveByKey(Path.GetFileNameWithoutExtension(prx.filepath));
            }

            treeViewProject.Visible = true;

            dataGridViewTestResults.SelectionChanged += new EventHandler(dataGridViewTestResults_SelectionChanged);

            // With no rows, the grid's context menu is disabled and the summary pane is cleared,
            // so menu actions are not offered without a row to work on.
            if (dataGridViewTestResults.Rows.Count == 0)
            {
                contextMenuStripDataGrid.Enabled = false;

                clearSummaryView();
            }
            else
            {
                contextMenuStripDataGrid.Enabled = true;
            }

            // Columns are looked up by the name before the first space of each definition string;
            // for example, "Site nvarchar(40)" gives "Site". The indexer returns null for an
            // absent name, so these five columns must exist whenever the grid has any column, or
            // setting Visible throws.
            if (dataGridViewTestResults.Columns.Count > 0)
            {
                dataGridViewTestResults.Columns["Local_Tester_CalDue nvarchar(20)".Split(' ')[0]].Visible = false;
                dataGridViewTestResults.Columns["Remote_Tester_CalDue nvarchar(20)".Split(' ')[0]].Visible = false;
                dataGridViewTestResults.Columns["Local_Software_Ver nvarchar(20)".Split(' ')[0]].Visible = false;
                dataGridViewTestResults.Columns["Site nvarchar(40)".Split(' ')[0]].Visible = false;
                dataGridViewTestResults.Columns["Natural_Cable_Label"].Visible = false;
            }

            // Brings the search list in line with the columns just bound.
            ShowHide_SearchDropDownItem_DuplicateData();
        }

        /// <summary>
        /// Offers the Search_Duplicate_Data search item only while the grid has a Duplicate_Order
        /// column, and removes it otherwise. The Contains checks stop it from being added twice or
        /// removed when absent. With no columns the list is left alone, and any exception is
        /// swallowed so loading is never interrupted here.
        /// </summary>
        private void ShowHide_SearchDropDownItem_DuplicateData()
        {
            try
            {
                if (dataGridViewTestResults.Columns.Count > 0)
                {
                    if (dataGridViewTestResults.Columns.Contains(GlobalStrings.Duplicate_Order))
                    {
                        if (!toolStripComboBoxSearch.Items.Contains(GlobalStrings.Search_Duplicate_Data))
                        {
                            toolStripComboBoxSearch.Items.Add(GlobalStrings.Search_Duplicate_Data);
                        }
                    }
                    else
                    {
                        if (toolStripComboBoxSearch.Items.Contains(GlobalStrings.Search_Duplicate_Data))
                        {
                            toolStripComboBoxSearch.Items.Remove(GlobalStrings.Search_Duplicate_Data);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        //Extract zip file from RXPert and copy into RXPert folder
        public void ExtractZipFile(string archiveFilenameIn, string password, string outFolder, string USBDrive)
        {
            // Starts at 1, so the first progress update reports entry 1 of zf.Count and the last
            // reports Count of Count.
            int idx = 1;
            ZipFile zf = null;

            try
            {
                // The stream is not closed here. Setting IsStreamOwner in the finally block makes
                // zf.Close close it along with the archive.
                FileStream fs = File.OpenRead(archiveFilenameIn);
                zf = new ZipFile(fs);

                // A null or empty password leaves Password unset, so the archive is read without
                // one.
                if (!String.IsNullOrEmpty(password))
                {
                    zf.Password = password;     // AES encrypted entries are handled automatically
                }
                foreach (ZipEntry zipEntry in zf)
                {
                    // Progress is reported only when a USB drive path is given. The counter
                    // advances on every entry, directories included, so it reaches the full count
                    // at the last entry.
                    if (USBDrive != "") { updateProgressBar(idx++, (int)zf.Count); }

                    if (!zipEntry.IsFile)
                    {
                        // Ignore directories
                        continue;
                    }

                    // The entry name is joined to outFolder. For example, entry "Sigma/app.bin"
                    // under outFolder "C:\out" targets a file in "C:\out\Sigma".
                    String entryFileName = zipEntry.Name;

                    String fullZipToPath = Path.Combine(outFolder, entryFileName);
                    // Any entry whose resolved path falls outside outFolder, such as a name with
                    // ".." segments, is skipped rather than written.
                    if (!IsPathInsideFolder(outFolder, fullZipToPath))
                    {
                        continue;
                    }

                    byte[] buffer = new byte[4096];     // 4K is optimum
                    Stream zipStream = zf.GetInputStream(zipEntry);

                    String directoryName = Path.GetDirectoryName(fullZipToPath);
                    // Creates the entry's parent folders, however deep, before its file is
                    // created.
                    if (directoryName.Length > 0)
                        Directory.CreateDirectory(directoryName);

                    // When the entry's folder name ends in "Sigma", an empty upgraded.txt is
                    // created in that folder once; an existing one is left untouched. Dispose
                    // releases the new file's handle straight away.
                    bool isSigma = directoryName.EndsWith("Sigma");
                    if (isSigma)
                    {
                        String newpath = directoryName + "\\upgraded.txt";

                        bool exist = System.IO.File.Exists(newpath);
                        if (!exist)
                        {
                            System.IO.File.Create(newpath).Dispose();
                        }
                    }

                    // Unzip file in buffered chunks. This is just as fast as unpacking
                    // to a buffer the full size of the file, but does not waste memory.
                    // The "using" will close the stream even if an exception occurs.
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        // Copies the entry through the shared 4096-byte buffer. Any existing file
                        // at the target was already truncated by File.Create.
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }

                // Resets the progress bar to 0 of 0. The finally block repeats the reset, so an
                // exception also leaves the bar cleared.
                if (USBDrive != "") { updateProgressBar(0, 0); }
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close();
                }

                if (USBDrive != "") { updateProgressBar(0, 0); }
            }

            //copy folder from outfolder to RXPert USBDrive
            if (USBDrive != "")
            {
                // Runs only if extraction finished without an exception. "RXPert" is appended with
                // no separator, so USBDrive must end in one; for example, "E:\" gives "E:\RXPert".
                // DirectoryCopy does not overwrite files, so an existing file of the same name at
                // the target throws.
                DirectoryCopy(outFolder, USBDrive + @"RXPert", true);
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks the path's prefix against the folder,
        /// ignoring case. A null or empty folder means the current directory. The trailing
        /// separator stops near-miss names from matching: root "C:\out\" does not prefix
        /// "C:\output\a".
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        //Copy folder invole with sub folder
        private void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // The copy, at this level and in every recursive call, runs only while
            // Cancel_DeviceFirmware_download is false. A cancel during the copy takes effect at
            // the next subfolder, and files already copied stay in place.
            if (Cancel_DeviceFirmware_download == false)
            {
                // Get the subdirectories for the specified directory.
                DirectoryInfo dir = new DirectoryInfo(sourceDirName);
                // The subfolder list is read before the Exists check, so a missing source already
                // fails at this call.
                DirectoryInfo[] dirs = dir.GetDirectories();

                if (!dir.Exists)
                {
                    throw new DirectoryNotFoundException(
                        "Source directory does not exist or could not be found: "
                        + sourceDirName);
                }

                // If the destination directory doesn't exist, create it. 
                if (!destDirName.EndsWith("\\")) destDirName = destDirName + "\\";

                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }

                // Get the files in the directory and copy them to the new location.
                FileInfo[] files = dir.GetFiles();

                foreach (FileInfo file in files)
                {
                    string temppath = Path.Combine(destDirName, file.Name);
                    // Overwrite is false, so a file already present at the destination makes
                    // CopyTo throw an IOException, which ends the whole copy.
                    file.CopyTo(temppath, false);
                }

                // If copying subdirectories, copy them and their contents to new location. 
                if (copySubDirs)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string temppath = Path.Combine(destDirName, subdir.Name);
                        // Each subfolder is copied under a folder of the same name in the
                        // destination, recursing with the same flag.
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Scans the archive for the first file entry named version_log.txt, in any folder, and
        /// extracts it under outFolder with the same path check as ExtractZipFile. It returns that
        /// file's first line. The result is an empty string if no such entry exists, and null if
        /// the file is empty, because ReadLine returns null at end of stream. The extracted file is
        /// left on disk.
        /// </summary>
        public static string getFullVersionFromRXPert(string archiveFilenameIn, string password, string outFolder)
        {
            string ver = string.Empty;
            ZipFile zf = null;

            try
            {
                FileStream fs = File.OpenRead(archiveFilenameIn);
                zf = new ZipFile(fs);

                if (!String.IsNullOrEmpty(password))
                {
                    zf.Password = password;     // AES encrypted entries are handled automatically
                }
                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        // Ignore directories
                        continue;
                    }
                    String entryFileName = zipEntry.Name;

                    // Only the last path segment is compared, with an exact case-sensitive match,
                    // so "logs/version_log.txt" matches but "Version_Log.txt" does not.
                    if (Path.GetFileName(entryFileName) == "version_log.txt")
                    {
                        String fullZipToPath = Path.Combine(outFolder, entryFileName);
                        if (!IsPathInsideFolder(outFolder, fullZipToPath))
                        {
                            continue;
                        }

                        byte[] buffer = new byte[4096];     // 4K is optimum
                        Stream zipStream = zf.GetInputStream(zipEntry);

                        String directoryName = Path.GetDirectoryName(fullZipToPath);
                        if (directoryName.Length > 0)
                            Directory.CreateDirectory(directoryName);

                        // Unzip file in buffered chunks. This is just as fast as unpacking
                        // to a buffer the full size of the file, but does not waste memory.
                        // The "using" will close the stream even if an exception occurs.
                        using (FileStream streamWriter = File.Create(fullZipToPath))
                        {
                            StreamUtils.Copy(zipStream, streamWriter, buffer);
                        }

                        // The writer's using block has closed the file, so it can be reopened here
                        // for reading.
                        using (StreamReader r = File.OpenText(fullZipToPath))
                        {
                            ver = r.ReadLine();
                        }
                        
                        // Stops after the first matching entry; any later version_log.txt entries
                        // are ignored.
                        break;
                    }
                }
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close();
                }
            }

            return ver;
        }

        /// <summary>
        /// Red when the text contains "FAIL" in that exact case, black otherwise. For example,
        /// "FAIL*" is red and "fail" is black. A null string throws.
        /// </summary>
        public static Color getPassFailColorFromString(String result)
        {
            return result.Contains("FAIL") ? Color.Red : Color.Black;
        }

        /// <summary>
        /// A negative margin is red; zero or positive is black.
        /// </summary>
        public static Color getPassFailColorFromMargin(float margin)
        {
            return margin < 0.0f ? Color.Red : Color.Black;
        }

        public static Color getPassFailColorFromMargin(double margin)
        {
            return margin < 0.0 ? Color.Red : Color.Black;
        }

        /// <summary>
        /// The margin here is limit minus value, so a value above the limit is red. For example,
        /// value 3.5 and limit 3.0 give -0.5, which is red; an equal value gives 0 and stays black.
        /// </summary>
        public static Color getPassFailColorFromMargin(double value, double limit)
        {
            return limit - value < 0.0 ? Color.Red : Color.Black;
        }

        #region convert a network drive mapping to UNC path

        /// <summary>
        /// Convert a mapped drive to UNC path using WNetGetConnection API
        /// If the original path is not a mapped drive, return original path
        /// </summary>
        /// <param name="originalPath"></param>
        /// <returns></returns>
        public static string GetUNCPath(string originalPath)
        {
            // The buffer holds 512 characters, and size passes that capacity to the API by
            // reference.
            StringBuilder sb = new StringBuilder(512);
            int size = sb.Capacity;

            // look for the {LETTER}: combination ...
            if (originalPath.Length > 2 && originalPath[1] == ':')
            {
                // don't use char.IsLetter here - as that can be misleading
                // the only valid drive letters are a-z && A-Z.
                char c = originalPath[0];
                // Only ASCII letters count as drive letters, so a path starting with any other
                // character before ':' is returned unchanged.
                if (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z')
                {
                    // Passes only the "X:" drive part; the API fills sb with the remote name
                    // mapped to that drive.
                    int error = WNetGetConnection(originalPath.Substring(0, 2),
                        sb, ref size);
                    // A result of 0 or 1201 both go on to build the UNC path from sb. Any other
                    // result falls through and returns the original path.
                    if (error == 0 || error == 1201)
                    {
                        DirectoryInfo dir = new DirectoryInfo(originalPath);

                        // Keeps the part after the drive root and appends it to the remote name,
                        // trimming trailing whitespace. For example, "Z:\data\p.db", with Z:
                        // mapped to "\\srv\share", becomes "\\srv\share\data\p.db".
                        string path = Path.GetFullPath(originalPath)
                            .Substring(Path.GetPathRoot(originalPath).Length);
                        return Path.Combine(sb.ToString().TrimEnd(), path);
                    }
                }
            }

            // Returns the path unchanged if it has fewer than three characters (for example,
            // "Z:"), does not start with a drive letter, or is on a drive the API does not
            // resolve.
            return originalPath;
        }
        #endregion

        /// <summary>
        /// Main Process: This process handles device attach/remove notifications and
        /// WM_COPYDATA from any messenger external to the application, coming with the
        /// file path to open as the lParam field. The path is converted to string and
        /// opened as a project.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            #region Detach USB

            // Device notifications are acted on only after IS_DEVICE_WP_CONN_INITIALIZE is set.
            // WM_DEVICECHANGE still reaches base.WndProc through the default case of the second
            // switch.
            if (m.Msg == WM_DEVICECHANGE && Database_1_0.IS_DEVICE_WP_CONN_INITIALIZE)
            {
                switch (m.WParam.ToInt32())
                {
                    case 0x8000: // Device Attach 
                        // Reads the 32-bit field at byte offset 4 of the structure LParam points
                        // to. Only the value 2 leads to a connection attempt.
                        var test = Marshal.ReadInt32(m.LParam, 4);

                        if (test == 2)
                        {
                            if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            {
                                // Checks up to four times, 100 ms apart (about 0.4 s at most), for
                                // the device to become detectable. The first success calls the
                                // connect menu handler with null arguments and stops. These sleeps
                                // block the window's message thread while they run.
                                for (int i = 0; i < 4; i++)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    if (!Database_1_0.IS_DEVICE_WP_CONNECTED && IsDevice_Woodpecker_Connected())
                                    {
                                        connectToDeviceToolStripMenuItem_Click(null, null);
                                        Console.WriteLine(@"---------> Connection attempt: " + i);
                                        break;
                                    }
                                    
                                }

                            }                            
                        }

                        break;
                    case 0x8004: // Device Remove 
                        // A removal whose field at offset 4 is 2 marks the device inactive through
                        // IsDevice_Woodpecker_Active(false).
                        test = Marshal.ReadInt32(m.LParam, 4);
                        if (test == 2)
                        {
                            test = Marshal.ReadInt32(m.LParam, 4);
                            if (test == 2)
                            {
                                IsDevice_Woodpecker_Active(false);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            #endregion

            switch (m.Msg)
            {
                // The sender's lpData is read as a null-terminated UTF-16 string that holds the
                // path of the file to open.
                case Win32.WM_COPYDATA:

                    Win32.CopyDataStruct Msg = (Win32.CopyDataStruct) Marshal.PtrToStructure(m.LParam, typeof (Win32.CopyDataStruct));
                    string Str = Marshal.PtrToStringUni(Msg.lpData);

                    string strFileToOpen = Str;

                    // A network path is opened from a local copy. Str keeps the original path for
                    // the recent-files list, while strFileToOpen is changed to point at the copy.
                    if (PathIsNetworkPath(strFileToOpen))
                    {
                        using (UserCredentialsDialog uc = new UserCredentialsDialog(Path.GetPathRoot(strFileToOpen)))
                        {
                            IntPtr userHandle = default(IntPtr);
                            WindowsIdentity loggedOnUserIdentity = WindowsIdentity.GetCurrent();
                            WindowsIdentity identity = null;
                            WindowsImpersonationContext context = null;

                            //check file path network folder get accessed
                            if (!Directory.Exists(Path.GetDirectoryName(strFileToOpen)))
                            {
                                //pop up window for login info
                                if (uc.ShowDialog() == DialogResult.OK &&
                                    LogonUser(uc.User, uc.Domain, uc.PasswordToString(), 9, 0, ref userHandle) != 0)
                                {
                                    // Credentials are requested only when the folder cannot be
                                    // reached as the current user. The logon token becomes an
                                    // impersonation context that applies to the file copy below.
                                    identity = new WindowsIdentity(userHandle);
                                    context = identity.Impersonate();
                                }
                                else
                                {
                                    // A cancelled dialog or failed logon shows an error, loads the
                                    // default project and returns. The message is then not passed
                                    // to base.WndProc.
                                    CustomMessageBox.Show(GlobalStrings.MessageBox_Logon_Fail,
                                                          GlobalStrings.MessageBox_Error,
                                                          CustomMessageBox.CustomButtons.OK,
                                                          CustomMessageBox.CustomIcon.Error);
                                    initDefaultProject();
                                    return;
                                }
                            }

                            #region Some File Function Won't support UNC.

                            // The local copy goes in a "Network" subfolder beside default_prx and
                            // keeps the source file's name.
                            strFileToOpen = Path.Combine(Path.GetDirectoryName(default_prx),
                                                         Path.Combine("Network", Path.GetFileName(Str)));

                            //check folder 'Network' exist
                            if (!Directory.Exists(Path.GetDirectoryName(strFileToOpen)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(strFileToOpen));
                            }

                            // Mapped drives are converted to UNC form before checking and copying.
                            // The copy overwrites, so each open picks up the current remote
                            // content, and impersonation is ended on both the success and failure
                            // paths.
                            if (Directory.Exists(Path.GetDirectoryName(GetUNCPath(Str))))
                            {
                                //Overwrite every time for latest changes
                                File.Copy(GetUNCPath(Str), strFileToOpen, true);
                                EndImpersonation(context, identity, userHandle);
                            }
                            else
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_Logon_Fail, GlobalStrings.MessageBox_Error,
                                                      CustomMessageBox.CustomButtons.OK,
                                                      CustomMessageBox.CustomIcon.Error);
                                EndImpersonation(context, identity, userHandle);
                                initDefaultProject();
                                return;
                            }

                            #endregion
                        }
                    }

                    // setFileAttributeWithoutReadonly is applied to files whose path contains
                    // "Temporary Internet Files" before they are opened.
                    if (strFileToOpen.Contains("Temporary Internet Files"))
                    {
                        setFileAttributeWithoutReadonly(strFileToOpen);
                    }

                    // The recent-files list records the path that was sent, while the tree node is
                    // created from the file actually opened, which may be the local copy.
                    storeRecentOpen(Str);
                    createProjectNode(treeViewProject, strFileToOpen);
                    refreshTreeView();
                    break;

                default:
                    // Every message other than WM_COPYDATA, device messages included, goes on to
                    // the base form handler.
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Localization: Replace Special Character for element of BSD File Name (v2.0)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string replaceSpecialChar(string value)
        {
            // Each line break, whether CRLF, lone CR or lone LF, becomes one underscore. For
            // example, "A\r\nB" becomes "A_B".
            value = Regex.Replace(value, @"\r\n?|\n", "_");
            value = value.Replace(@"\", "-");
            // "//" is replaced before the single "/", so a double slash collapses to one dash. For
            // example, "a//b" becomes "a-b", and "Site:1/2" becomes "Site-1-2".
            value = value.Replace(@"//", "-");
            value = value.Replace("\"", "-");
            value = value.Replace("/", "-");
            value = value.Replace(":", "-");
            value = value.Replace("*", "-");
            value = value.Replace("?", "-");
            value = value.Replace("<", "-");
            value = value.Replace(">", "-");
            value = value.Replace(@"|", "-");
            value = value.Replace("'", "-");
            return value;
        }

        /// <summary>
        /// Compare images for diff
        /// </summary>
        /// <param name="image1"></param>
        /// <param name="image2"></param>
        /// <returns></returns>
        public static bool compareImages(Bitmap image1, Bitmap image2)
        {
            // Images of different sizes are unequal at once. Same-size images are compared pixel
            // by pixel, returning false at the first difference. A 1000×1000 pair can take up to a
            // million GetPixel calls per image.
            if (image1.Width == image2.Width && image1.Height == image2.Height)
            {
                for (int x = 0; x < image1.Width; x++)
                {
                    for (int y = 0; y < image1.Height; y++)
                    {
                        if (image1.GetPixel(x, y) != image2.GetPixel(x, y))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        private void endUserLicenseAgreementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new EULA form is created on each click and shown as a modal dialog.
            frmEULA frm = new frmEULA();

            if (!frm.Visible)
            {
                frm.ShowDialog();
            }
            else
            {
                frm.Close();
            }
        }


        #region Heron

        private void heronToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds tvHeron with two roots: Folder_FromDevice at index 0, filled with WSD names,
        /// and Folder_ToDevice at index 1, filled with LBT names. When HeronGlobal.GlobalVar is 2,
        /// or delTech or RefreshTech is 1, names come from TechWSD/TechLBT via
        /// WSDforTech/LBTforTech. Otherwise they come from frmLogin.resultWSD/resultLBT via
        /// WSDCollection/LBTCollection, and dir is set from Company and EMAIL. Names that are empty
        /// or the text "null" are skipped. Exceptions are shown in a message box.
        /// </summary>
        public void readFiles(string Company, string EMAIL)
        {
            if (HeronGlobal.GlobalVar == 2 || delTech == 1 || RefreshTech == 1)
            {
                tvHeron.Nodes.Clear();
                WSDforTech.Clear();
                LBTforTech.Clear();
                
                // The Clear above leaves zero nodes, so both roots are always re-added here, in
                // this order.
                if (tvHeron.Nodes.Count != 2)
                {
                    tNode = tvHeron.Nodes.Add(GlobalStrings.Folder_FromDevice);
                    tNode = tvHeron.Nodes.Add(GlobalStrings.Folder_ToDevice);
                }
                
                try
                {
                    // Copies each non-empty TechWSD entry other than "null" into WSDforTech. That
                    // list was cleared above, so names from earlier calls do not pile up.
                    if (TechWSD.Length > 0)
                    {
                        for (int i = 0; i <= TechWSD.Length - 1; i++)
                        {
                            if (TechWSD[i].ToString() != string.Empty)
                            {
                                string ini = (TechWSD[i].ToString());
                                if (ini != "null")
                                {
                                    WSDforTech.Add(ini);
                                }
                            }
                        }
                    }

                    if (WSDforTech.Count > 0)
                    {
                        foreach (var i in WSDforTech)
                        {
                            if (i != "null")
                            {
                                tvHeron.Nodes[0].Nodes.Add(i);
                            }
                        }
                    }

                    if (TechLBT.Length > 0)
                    {
                        for (int i = 0; i <= TechLBT.Length - 1; i++)
                        {
                            if (TechLBT[i].ToString() != string.Empty)
                            {
                                string ini = (TechLBT[i].ToString());
                                if (ini != null)
                                {
                                    LBTforTech.Add(ini);
                                }
                            }
                        }
                    }
                    
                    // With no names in either list the roots are removed too. The LBT list is
                    // empty in that case, so the Nodes[1] access below is not reached.
                    if (WSDforTech.Count == 0 && LBTforTech.Count == 0)
                    {
                        tvHeron.Nodes.Clear();
                    }
                    
                    if (LBTforTech.Count > 0)
                    {
                        foreach (var i in LBTforTech)
                        {
                            if (i != "null")
                            {
                                tvHeron.Nodes[1].Nodes.Add(i);
                            }
                        }
                    }

                    foreach (TreeNode node in tvHeron.Nodes)
                    {
                        // Expands every root with all its children so the full file lists are
                        // visible.
                        node.ExpandAll();
                    }

                    // nofile is set to 1 only when the tree was built without an exception.
                    nofile = 1;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
            else
            {
                tvHeron.Nodes.Clear();
                WSDCollection.Clear();
                LBTCollection.Clear();
                
                if (tvHeron.Nodes.Count != 2)
                {
                    tNode = tvHeron.Nodes.Add(GlobalStrings.Folder_FromDevice);
                    tNode = tvHeron.Nodes.Add(GlobalStrings.Folder_ToDevice);
                }

                // dir becomes
                // \\<frmLogin._ipaddress>\eXportCloud\HeronWebUI\AppData\<Company>\<EMAIL>;
                // Company and EMAIL are used only here.
                string HeronPath = @"\\" + frmLogin._ipaddress + @"\eXportCloud\HeronWebUI\AppData";

                dir = HeronPath + @"\" + Company + @"\" + EMAIL;

                
                try
                {
                    //Assign all WSD file      
                    if (frmLogin.resultWSD.Length > 0)
                    {
                        // Copies each non-empty entry of frmLogin.resultWSD other than "null" into
                        // WSDCollection, which was cleared above.
                        for (int i = 0; i <= frmLogin.resultWSD.Length - 1; i++)
                        {
                            if (frmLogin.resultWSD[i].ToString() != string.Empty)
                            {
                                string ini = (frmLogin.resultWSD[i].ToString());
                                if (ini != "null")
                                {
                                    WSDCollection.Add(ini);
                                }
                            }
                        }
                    }

                    if (WSDCollection.Count > 0)
                    {
                        foreach (var i in WSDCollection)
                        {
                            if (i != "null")
                            {
                                tvHeron.Nodes[0].Nodes.Add(i);
                            }
                        }
                    }


                    //Assign all LBT file   
                    if (frmLogin.resultLBT.Length > 0)
                    {

                        // Copies each non-empty entry of frmLogin.resultLBT other than "null" into
                        // LBTCollection, which was cleared above.
                        for (int i = 0; i <= frmLogin.resultLBT.Length - 1; i++)
                        {
                            if (frmLogin.resultLBT[i].ToString() != string.Empty)
                            {
                                string ini = (frmLogin.resultLBT[i].ToString());
                                if (ini != "null")
                                {
                                    LBTCollection.Add(ini);
                                }
                            }
                        }
                    }


                    // With neither list holding a name, this branch also hides the data split
                    // view, the grid and the status, total-records and selected-row labels. The
                    // flag-driven branch above only clears the tree.
                    if (WSDCollection.Count == 0 && LBTCollection.Count == 0)
                    {
                        tvHeron.Nodes.Clear();
                        splitContainerDataView.Visible = false;
                        dataGridViewTestResults.Visible = false;
                        toolStripStatusLabelStatus.Visible = false;
                        toolStripStatusLabelTotalRecords.Visible = false;
                        toolStripStatusLabelSelectedRow.Visible = false;
                    }

                    if (LBTCollection.Count > 0)
                    {
                        foreach (var i in LBTCollection)
                        {
                            if (i != "null")
                            {
                                // LBT names go under the Folder_ToDevice root, which is at index 1
                                // because it was added second.
                                tvHeron.Nodes[1].Nodes.Add(i);
                            }
                        }
                    }
                    
                    foreach (TreeNode node in tvHeron.Nodes)
                    {
                        node.ExpandAll();
                    }

                    // As in the other branch, nofile is set to 1 only after the tree is built
                    // without an exception.
                    nofile = 1;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
                
            }
        }

        #endregion
    }
}
