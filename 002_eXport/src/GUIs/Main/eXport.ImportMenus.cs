/*
 * Brings test results into the project database held in the Tag of the current project tree node.
 * The sources are site databases from a USB drive, .wsd files on local or network paths, SOR
 * files, CSV files, an .flw file converted by an external executable, and a USB-connected device.
 * Site-database imports first merge all source rows into one DataTable. When the CheckDuplicate
 * setting is on, the project database flags duplicates and a DuplicateData dialog decides how to
 * proceed before the merge runs on the UI thread; otherwise the merge runs on a BackgroundWorker.
 * Background workers report through updateProgressBar, and their completion handlers reload the
 * project and set the status back to Ready.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using eXport.APIs.DatabaseModule;
using eXport.APIs.PostProcessingModule;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.SummaryStructure;
using eXport.APIs.DeviceModule.CM600;
using static eXport.Structure.CM600Structure;
using ICSharpCode.SharpZipLib.Zip;
using ZALRONEX.MPO;
using eXport;
using CodeVendor;
using CodeVendor.Controls;
using eXport.Properties;

using eXport.GUIs;
using eXport.GUIs.Main;

using System.Security.Principal;
using System.Security;


namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        #region Button Actions

        /// <summary>
        /// Imports results from the site databases chosen in the ImportUSBDrive dialog into the
        /// current project. With CheckDuplicate off, the whole job goes to
        /// backgroundWorkerUSBDriveImport. With it on, the sources are read here on the UI thread
        /// so duplicates can be reviewed before anything is written.
        /// </summary>
        private void toolStripButtonUSBDrive_Click(object sender, EventArgs e)
        {
            ImportUSBDrive importUSBDrive = new ImportUSBDrive();
            if (importUSBDrive.ShowDialog() == DialogResult.OK)
            {
                if (treeViewProject.Nodes.Count > 0)
                {
                    updateAppStatus(AppStatus.Importing);

                    // The target project database travels in the dialog's Tag, so the background
                    // worker, which receives the dialog as its argument, can reach it without
                    // touching the tree view.
                    importUSBDrive.Tag = ((Database_1_0)getCurrentProjectNode().Tag);

                    if (Properties.Settings.Default.CheckDuplicate)
                    {
                        DataTable dtImport = new DataTable();

                        foreach (string filepath in importUSBDrive.SiteFilePaths)
                        {
                            // Each site file is opened and its rows merged. A file that fails to
                            // open or read is skipped silently, so one bad file does not stop the
                            // others.
                            try
                            {
                                Database_1_0 db = new Database_1_0(filepath);
                                dtImport.Merge(db.getAllResults());
                            }
                            catch { /*DO NOTHING, IF DATABASE IS WRONG IT WILL RETURN AN ERROR*/ }

                        }


                        // If no source row was read, nothing is checked or merged, and control
                        // falls through to setting the status to Ready.
                        if (dtImport.Rows.Count > 0)
                        {
                            Database_1_0 db = (Database_1_0)importUSBDrive.Tag;
                            // The column is added only when the source tables did not already
                            // carry it, because adding an existing column name to a DataTable
                            // throws.
                            if (!dtImport.Columns.Contains("Duplicate_Order"))
                            {
                                dtImport.Columns.Add("Duplicate_Order", typeof(string));
                            }

                            // Fills db.dtDuplicateData with the rows judged duplicates. Its row
                            // count decides between the review dialog and a plain background
                            // import.
                            db.CheckDuplicateData(dtImport);

                            if (db.dtDuplicateData.Rows.Count > 0)
                            {
                                dgv_summary_table = db.getSummaryResult();

                                // The status goes to Ready while the modal review dialog is open.
                                // It goes back to Importing only if the user chose one of the
                                // three proceed actions; any other result leaves the project
                                // unchanged.
                                updateAppStatus(AppStatus.Ready);
                                //CHECK DUPLICATE DATA GUI
                                DuplicateData DD;
                                DD = new DuplicateData(dgv_summary_table, dtImport, db.dtDuplicateData, this.Location, this.Size, this.Text);
                                DD.ShowDialog();
                                if (DD.actionResult == "Proceed_Ignore" || DD.actionResult == "Proceed_Overwrite" || DD.actionResult == "Proceed_AllowDuplicate")
                                {
                                    updateAppStatus(AppStatus.Importing);
                                    // For AllowDuplicate, the rows first pass through
                                    // UpdateDuplicateDataOrder; for Ignore and Overwrite, the
                                    // dialog's own edited table is used. In both cases a copy of
                                    // the table is what gets merged.
                                    if (DD.actionResult == "Proceed_AllowDuplicate")
                                    {
                                        dtImport = db.UpdateDuplicateDataOrder(DD.dtImport).Copy();
                                    }
                                    else
                                    {
                                        dtImport = DD.dtImport.Copy();
                                    }

                                    // This merge runs synchronously on the UI thread, unlike the
                                    // no-duplicate path, so the reload that follows sees the new
                                    // rows at once.
                                    db.mergeTableResults(dtImport);
                                    loadCurrentProject();
                                    dataGridViewTestResults.Refresh();
                                }
                            }
                            else
                            {
                                // No duplicates were found, so the background worker reads every
                                // site file again and merges them; the rows collected above are
                                // not reused.
                                backgroundWorkerUSBDriveImport.RunWorkerAsync(importUSBDrive);
                            }
                        }

                        // Reached on every CheckDuplicate path, including right after the
                        // background worker was started; the worker's completion handler sets
                        // Ready again when it finishes.
                        updateAppStatus(AppStatus.Ready);
                        return;
                    }

                    // Reached only when CheckDuplicate is off.
                    backgroundWorkerUSBDriveImport.RunWorkerAsync(importUSBDrive);
                }
                else
                    CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Create_Project, Localization.GlobalStrings.MessageBox_Error,
                        CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether or not it succeeded, because e.Error is
        /// not checked here. updateProgressBar(0, 0) clears the bar used during the import.
        /// </summary>
        private void backgroundWorkerUSBDriveImport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //import completed

            loadCurrentProject();

            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Re-reads each site file and collects all rows, then merges them into the project
        /// database from the dialog's Tag with a single mergeTableResults call after the loop.
        /// Progress counts from 0, so the last report for three files is (2, 3).
        /// </summary>
        private void backgroundWorkerUSBDriveImport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int iJob = 0;

            DataTable dtImport = new DataTable();
            ImportUSBDrive importUSBDrive = (ImportUSBDrive)e.Argument;

            foreach (string filepath in importUSBDrive.SiteFilePaths)
            {
                try
                {
                    Database_1_0 db = new Database_1_0(filepath);
                    dtImport.Merge(db.getAllResults());
                }
                catch { /*DO NOTHING, IF DATABASE IS WRONG IT WILL RETURN AN ERROR*/ }
                // Called even when the file failed to open, so progress still advances past
                // skipped files.
                updateProgressBar(iJob++, importUSBDrive.SiteFilePaths.Count);
            }

            if (dtImport.Rows.Count > 0)
            {
                Database_1_0 db = (Database_1_0)importUSBDrive.Tag;
                db.mergeTableResults(dtImport);
            }
        }

        #endregion

        #region From PC

        /// <summary>
        /// Imports one or more .wsd site databases chosen from disk. Files on network shares are
        /// copied to a local folder first, under impersonated credentials when the share is not
        /// reachable. With CheckDuplicate on, the copying and reading happen here on the UI thread;
        /// otherwise backgroundWorkerImportFromPC repeats them.
        /// </summary>
        private void fromPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfiledialog = new OpenFileDialog();

            openfiledialog.DefaultExt = Properties.Resources.WIREXPERT_SITE_DATABASE_EXT;
            openfiledialog.Title = Localization.GlobalStrings.Dialog_Import_Site;

            openfiledialog.Filter = "Site Database (*.wsd)|*.wsd";
            openfiledialog.Multiselect = true;

            if (openfiledialog.ShowDialog() == DialogResult.OK)
            {
                toolStripStatusLabelTotalRecords.Visible = true;

                if (treeViewProject.Nodes.Count > 0)
                {
                    // The Tag carries the project database to the background worker, which
                    // receives the dialog itself as its argument.
                    openfiledialog.Tag = (Database_1_0)getCurrentProjectNode().Tag;

                    if (Properties.Settings.Default.CheckDuplicate)
                    {
                        updateAppStatus(AppStatus.Importing);

                        DataTable dtDuplicateData = new DataTable();
                        DataTable dtImport = new DataTable();
                        Database_1_0 db_project = null;
                        Database_1_0 db = null;

                        foreach (string filepath in openfiledialog.FileNames)
                        {
                            db_project = (Database_1_0)openfiledialog.Tag;
                            string path = filepath;

                            // A network file is never opened in place. It is copied into a
                            // "Network" folder beside default_prx, and that local copy is what
                            // gets opened.
                            if (PathIsNetworkPath(path))
                            {
                                using (Security.Windows.Forms.UserCredentialsDialog credentials = new Security.Windows.Forms.UserCredentialsDialog(Path.GetPathRoot(path)))
                                {
                                    IntPtr tokenHandle = new IntPtr(0);
                                    WindowsIdentity.GetCurrent();
                                    WindowsIdentity newId = null;
                                    WindowsImpersonationContext impersonatedUser = null;

                                    // Credentials are asked for only when the file's directory
                                    // cannot be seen with the current identity. When it can be
                                    // seen, newId and impersonatedUser stay null and the copy runs
                                    // as the current user.
                                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                                    {
                                        // LOGON32_LOGON_NEW_CREDENTIALS yields a token whose
                                        // credentials are used for outbound network access while
                                        // the local identity stays the same. LogonUser returns
                                        // nonzero on success and fills tokenHandle.
                                        if (credentials.ShowDialog() == DialogResult.OK && LogonUser(credentials.User, credentials.Domain, credentials.PasswordToString(), (int)Security.Credentials.LogonType.LOGON32_LOGON_NEW_CREDENTIALS, (int)Security.Credentials.LogonProvider.LOGON32_PROVIDER_DEFAULT, ref tokenHandle) != 0)
                                        {
                                            newId = new WindowsIdentity(tokenHandle);
                                            impersonatedUser = newId.Impersonate();
                                        }
                                        else
                                        {
                                            CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Logon_Fail, Localization.GlobalStrings.MessageBox_Error,
                                                CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                                            // A cancelled credentials dialog or a failed logon
                                            // ends the whole import, including any files already
                                            // read into dtImport.
                                            return;
                                        }
                                    }

                                    // Only the file name is kept. For example, a project file in
                                    // folder P and a share file x.wsd give the local path
                                    // P\Network\x.wsd.
                                    path = Path.Combine(Path.GetDirectoryName(default_prx), Path.Combine("Network", Path.GetFileName(filepath)));

                                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                                    }

                                    // The existence check and the copy both use the path returned
                                    // by GetUNCPath rather than the selected path. The copy
                                    // overwrites any earlier local copy with the same name.
                                    if (Directory.Exists(Path.GetDirectoryName(GetUNCPath(filepath))))
                                    {
                                        File.Copy(GetUNCPath(filepath), path, true);
                                        // Impersonation ends right after the copy, so opening the
                                        // local copy and merging its rows run as the original
                                        // user.
                                        EndImpersonation(impersonatedUser, newId, tokenHandle);
                                    }
                                    else
                                    {
                                        CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Logon_Fail, Localization.GlobalStrings.MessageBox_Error,
                                            CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                                        // This ends any impersonation begun above before leaving.
                                        EndImpersonation(impersonatedUser, newId, tokenHandle);
                                        return;
                                    }
                                }
                            }

                            db = new Database_1_0(path);
                            dtImport.Merge(db.getAllResults());

                        }

                        // From here the duplicate handling follows the USB import, except that
                        // Ready is also set inside the proceed branch.
                        if (dtImport.Rows.Count > 0)
                        {

                            if (!dtImport.Columns.Contains("Duplicate_Order"))
                            {
                                dtImport.Columns.Add("Duplicate_Order", typeof(string));
                            }
                            Database_1_0 database = (Database_1_0)openfiledialog.Tag;
                            database.CheckDuplicateData(dtImport);

                            if (database.dtDuplicateData.Rows.Count > 0)
                            {
                                dgv_summary_table = database.getSummaryResult();

                                updateAppStatus(AppStatus.Ready);

                                DuplicateData DD;
                                DD = new DuplicateData(dgv_summary_table, dtImport, database.dtDuplicateData, this.Location, this.Size, this.Text);
                                DD.ShowDialog();
                                if (DD.actionResult == "Proceed_Ignore" || DD.actionResult == "Proceed_Overwrite" || DD.actionResult == "Proceed_AllowDuplicate")
                                {
                                    updateAppStatus(AppStatus.Importing);

                                    if (DD.actionResult == "Proceed_AllowDuplicate")
                                    {
                                        dtImport = database.UpdateDuplicateDataOrder(DD.dtImport).Copy();
                                    }
                                    else
                                    {
                                        dtImport = DD.dtImport.Copy();
                                    }

                                    database.mergeTableResults(dtImport);
                                    dataGridViewTestResults.Refresh();
                                    loadCurrentProject();
                                    updateAppStatus(AppStatus.Ready);
                                }
                            }
                            else
                            {
                                // The background worker processes every selected file again from
                                // its original path, including the network copy step.
                                backgroundWorkerImportFromPC.RunWorkerAsync(openfiledialog);
                            }

                        }

                        updateAppStatus(AppStatus.Ready);
                        return;
                    }

                    backgroundWorkerImportFromPC.RunWorkerAsync(openfiledialog);
                }
                else
                    CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Create_Project, Localization.GlobalStrings.MessageBox_Error,
                        CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            }
        }
        #endregion

        #region Import from WSD in PC
        /// <summary>
        /// Lists the files matching FileType_devwsd in an eXportCloud folder and records each name
        /// with its size in KB. For each file in turn, it waits until b is idle, opens the file as
        /// a site database and passes its rows to b.RunWorkerAsync. A file that cannot be opened is
        /// logged and reported to the user.
        /// </summary>
        public void WSDToOpen()
        {
            selectedFile.Clear();
            selectedSize.Clear();
            // The last path segment is cut off, so the parent of the roaming application-data
            // folder is used. A path ending in AppData\Roaming becomes AppData, and the folder
            // searched is AppData\eXportCloud. If the path has no backslash, it is kept whole.
            tempPath = (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            int found = tempPath.LastIndexOf('\\');
            if (found != -1)
            {
                tempPath = tempPath.Substring(0, found);
            }
            drivenamewsd = tempPath + @"\eXportCloud";

            _dir = drivenamewsd;
            DirectoryInfo d = new DirectoryInfo(_dir);
            // The folder must exist, because DirectoryInfo.GetFiles throws
            // DirectoryNotFoundException otherwise.
            FileInfo[] filepaths = d.GetFiles(FileType_devwsd);

            if (filepaths.Length > 0)
            {
                for (int i = 0; i <= filepaths.Length - 1; i++)
                {
                    selectedFile.Add(filepaths[i].ToString());
                    // The size is in whole kilobytes, truncated; for example, a 5,000-byte file
                    // records 4.
                    int size = Convert.ToInt32(filepaths[i].Length / 1024);
                    selectedSize.Add(size);
                }
            }

            for (int i = 0; i <= selectedFile.Count - 1; i++) 
               { 
                   // Worker b is started again only after its previous run has completed.
                   while (b.IsBusy)
                   {
                       Application.DoEvents();
                       System.Threading.Thread.Sleep(10);
                   }
                   // The static errordb is reset before each open and read right after it, so a
                   // nonzero value comes from this file's constructor call and not from an earlier
                   // file.
                   Database_1_0.errordb = 0; 
                int iJob = 0;
                DataTable dgv_summary_table = new DataTable();
                
                    Database_1_0 db = new Database_1_0(_dir + @"\" + selectedFile[i]);
                    if (Database_1_0.errordb == 0)
                    {

                        dgv_summary_table.Merge(db.getAllResults());

                        Application.DoEvents();
                        // iJob starts at 0 on every pass, so each file reports progress as (0, its
                        // size in KB).
                        updateProgressBar(iJob++, (int)selectedSize[i]);

                        b.RunWorkerAsync(dgv_summary_table);

                    }
                    else
                    {
                        // A file that could not be opened is logged, and the user is told where
                        // the log is. An empty table is still passed on, so the per-file sequence
                        // continues.
                        string errorPath = UnableWSDList(selectedFile[i].ToString());

                        MessageBox.Show(this, Localization.GlobalStrings.TextUnableToImport + " " + errorPath + Localization.GlobalStrings.TextReferDetails);
                        b.RunWorkerAsync(dgv_summary_table);
                    }
               }
        }
        /// <summary>
        /// Appends one line to a per-day log file under eXportCloud\ImportErrorLog in the
        /// application's base directory. It returns that log path with a leading space, so it can
        /// be concatenated straight into a message.
        /// </summary>
        public string UnableWSDList(string error)
        {
            // Only the text before the first space is logged, followed by ".wsd"; for example,
            // "Floor 2.wsd" is logged as "Floor.wsd".
            string[] devicepath = error.Split(' ');
            baseApp = System.AppDomain.CurrentDomain.BaseDirectory;
            applicationPath = Path.Combine(baseApp, "eXportCloud");
            if (!System.IO.Directory.Exists(applicationPath))
            {
                System.IO.Directory.CreateDirectory(applicationPath);
            }
            if (System.IO.Directory.Exists(applicationPath))
            {
                // The log file is named by day, month and year, so all failures on one day share a
                // file. File.AppendText creates the file on the first failure.
                time = DateTime.Now.ToString("dd-MM-yyyy");
                string sTimeStamp = DateTime.Now.ToString();
                if (!System.IO.Directory.Exists(applicationPath))
                {
                    System.IO.Directory.CreateDirectory(applicationPath);

                }
                apppath = applicationPath + @"\ImportErrorLog\";
                if (!System.IO.Directory.Exists(apppath))
                {
                    System.IO.Directory.CreateDirectory(apppath);

                }
                using (StreamWriter w = File.AppendText(apppath + @"\" + time + ".txt"))
                {
                    w.WriteLine("Unable to import  " + devicepath[0] + ".wsd" + "  " + sTimeStamp);

                }
            }
            return " " + apppath + @"\" + time + ".txt";

        }
        #endregion

        #region Import from WSD from Server
        /// <summary>
        /// Restores the standard project view: the project tree, the result grid, both split
        /// panels, the summary group and the record and row status labels are shown, and gvHeron
        /// and tvHeron are hidden. When logoutStatus is 1, the server view menu item is also
        /// disabled.
        /// </summary>
        public void hide_afterHeron()
        {
            treeViewProject.Visible = true;
            gvHeron.Visible = false;
            tvHeron.Visible = false;
            toolStripStatusLabelTotalRecords.Visible = true;
            toolStripStatusLabelSelectedRow.Visible = true;

            splitContainerDataView.Visible = true;
            splitContainerDataView.Panel2.Show();
            splitContainerDataView.Panel1.Show();
            dataGridViewTestResults.Visible = true;
            splitContainerDataView.Panel2Collapsed = false;
            grouperFiberSummaryResults.Visible = true;
            if (logoutStatus == 1)
                serverViewToolStripMenuItem.Enabled = false;
           
        }
        #endregion

        #region From PC - Function

        /// <summary>
        /// An exception thrown in DoWork is reported by its message only. The project is then
        /// reloaded either way, so results merged before a failure are shown.
        /// </summary>
        private void backgroundWorkerImportFromPC_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }

            loadCurrentProject();

            updateProgressBar(0, 0);

            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Merges each file's rows straight into the project database, one mergeTableResults call
        /// per file, with no duplicate check. Files merged before a later failure stay in the
        /// project.
        /// </summary>
        private void backgroundWorkerImportFromPC_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int iJob = 0;
            DataTable dtImport = new DataTable();
            OpenFileDialog openfiledialog = (OpenFileDialog)e.Argument;

            foreach (string filepath in openfiledialog.FileNames)
            {
                Database_1_0 db_project = (Database_1_0)openfiledialog.Tag;
                string path = filepath;

                if (PathIsNetworkPath(path))
                {
                    using (Security.Windows.Forms.UserCredentialsDialog credentials = new Security.Windows.Forms.UserCredentialsDialog(Path.GetPathRoot(path)))
                    {
                        IntPtr tokenHandle = new IntPtr(0);
                        WindowsIdentity.GetCurrent();
                        WindowsIdentity newId = null;
                        WindowsImpersonationContext impersonatedUser = null;

                        // Unlike the click handler, a failed logon here ends the loop with break
                        // instead of returning. Files already merged stay in the project, and the
                        // completion handler still runs.
                        if (!Directory.Exists(Path.GetDirectoryName(path)))
                        {
                            if (credentials.ShowDialog() == DialogResult.OK && LogonUser(credentials.User, credentials.Domain, credentials.PasswordToString(), (int)Security.Credentials.LogonType.LOGON32_LOGON_NEW_CREDENTIALS, (int)Security.Credentials.LogonProvider.LOGON32_PROVIDER_DEFAULT, ref tokenHandle) != 0)
                            {
                                newId = new WindowsIdentity(tokenHandle);
                                impersonatedUser = newId.Impersonate();
                            }
                            else
                            {
                                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Logon_Fail, Localization.GlobalStrings.MessageBox_Error,
                                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                                break;
                            }
                        }

                        path = Path.Combine(Path.GetDirectoryName(default_prx), Path.Combine("Network", Path.GetFileName(filepath)));

                        if (!Directory.Exists(Path.GetDirectoryName(path)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(path));
                        }

                        if (Directory.Exists(Path.GetDirectoryName(GetUNCPath(filepath))))
                        {
                            File.Copy(GetUNCPath(filepath), path, true);
                            EndImpersonation(impersonatedUser, newId, tokenHandle);
                        }
                        else
                        {
                            CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Logon_Fail, Localization.GlobalStrings.MessageBox_Error,
                                CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                            EndImpersonation(impersonatedUser, newId, tokenHandle);
                            // An unreachable share also ends the loop after the impersonation is
                            // undone.
                            break;
                        }
                    }
                }

                Database_1_0 db = new Database_1_0(path);
                db_project.mergeTableResults(db.getAllResults());

                // Progress is reported after each file; for two files the reports are (0, 2) and
                // (1, 2).
                updateProgressBar(iJob++, openfiledialog.FileNames.Length);
            }
        }

        /// <summary>
        /// Reverts to the original identity, disposes the impersonated identity and closes the
        /// logon token, each only if it was created. When no credentials were needed, all three are
        /// unset and nothing happens. Undo comes first, so the thread stops using the identity
        /// before it is disposed.
        /// </summary>
        private static void EndImpersonation(WindowsImpersonationContext impersonatedUser, WindowsIdentity newId, IntPtr tokenHandle)
        {
            if (impersonatedUser != null)
                impersonatedUser.Undo();
            if (newId != null)
                newId.Dispose();
            if (tokenHandle != IntPtr.Zero)
                CloseHandle(tokenHandle);
        }

        #endregion
        #region OTDR - OTDR button action

        /// <summary>
        /// Imports SOR files one at a time through insertOTDRResult. A file reported as
        /// INVALID_FORMAT shows an error and the loop moves on to the next file. Importing is set
        /// before the project check and Ready after it, so the status is reset even when no project
        /// exists.
        /// </summary>
        private void oTDRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfiledialog = new OpenFileDialog();

            openfiledialog.DefaultExt = "sor";
            openfiledialog.Title = Localization.GlobalStrings.Dialog_Import_SOR;

            openfiledialog.Filter = "SOR File (*.sor)|*.sor";
            openfiledialog.Multiselect = true;

            if (openfiledialog.ShowDialog() == DialogResult.OK)
            {
                updateAppStatus(AppStatus.Importing);

                if (treeViewProject.Nodes.Count > 0)
                {
                    Database_1_0 db_project = (Database_1_0)getCurrentProjectNode().Tag;

                    foreach (string filepath in openfiledialog.FileNames)
                    {
                        // Each file is tagged with the current time, converted with
                        // DateTime.ToBinary and stored as a string; the value is taken per file.
                        if (db_project.insertOTDRResult(filepath, DateTime.Now.ToBinary().ToString()) == Database_1_0.ErrorCodeDB.INVALID_FORMAT)
                        {
                            CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Invalid_Format, Localization.GlobalStrings.MessageBox_Error,
                                CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        }
                    }

                    loadCurrentProject();
                }
                else
                    CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Create_Project, Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                updateAppStatus(AppStatus.Ready);
            }
        }

        #endregion

        #region Artifact - From CSV

        /// <summary>
        /// Routes each chosen CSV by its full path. A path containing "CU" goes to the copper
        /// converter and one containing "FX" to the fiber converter. A path containing both is
        /// inserted once as each type, and a path containing neither is ignored. The match is
        /// case-sensitive and includes folder names, not just the file name.
        /// </summary>
        private void importCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfiledialog = new OpenFileDialog();

            openfiledialog.DefaultExt = "csv";

            openfiledialog.Filter = "Comma Seperated Values (*.csv)|*.csv";
            openfiledialog.Multiselect = true;

            if (openfiledialog.ShowDialog() == DialogResult.OK)
            {
                Database_1_0 db_project = (Database_1_0)getCurrentProjectNode().Tag;

                foreach (string filepath in openfiledialog.FileNames)
                {
                    if (filepath.Contains("CU"))
                        db_project.insertCopperResult(CopperPostProcessing.convertCopperCSVtoStructure(filepath));

                    if (filepath.Contains("FX"))
                        db_project.insertFiberResult(FiberPostProcessing.convertFiberCSVtoStructure(filepath));
                }

                loadCurrentProject();
            }
        }

        #endregion

        #region Fluke - From LinkWare

        /// <summary>
        /// If the executable path in settings does not exist, the user is warned and may pick a new
        /// one. The choice is stored in Settings.Default without calling Save here. Cancelling
        /// keeps the old path, and the .flw import is still offered afterwards. The chosen .flw
        /// file goes to backgroundWorkerImportFlukeFLW with the project database in its Tag.
        /// </summary>
        private void flukeLinkWareflwToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfiledialog = new OpenFileDialog();

            if (!File.Exists(Properties.Settings.Default.LinkWare_EXE_Filepath))
            {
                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_LinkWare_Not_Exist,
                    Localization.GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);

                openfiledialog.DefaultExt = "exe";

                openfiledialog.Filter = "Executable File (*.exe)|*.exe";

                if (openfiledialog.ShowDialog() == DialogResult.OK)
                {
                    Properties.Settings.Default.LinkWare_EXE_Filepath = openfiledialog.FileName;
                }
            }

            openfiledialog = new OpenFileDialog();

            openfiledialog.DefaultExt = "flw";

            openfiledialog.Filter = "Fluke LinkWare File (*.flw)|*.flw";

            if (openfiledialog.ShowDialog() == DialogResult.OK)
            {
                updateAppStatus(AppStatus.Importing);

                Database_1_0 db_project = (Database_1_0)getCurrentProjectNode().Tag;
                openfiledialog.Tag = db_project;

                backgroundWorkerImportFlukeFLW.RunWorkerAsync(openfiledialog);
            }
        }

        /// <summary>
        /// Shows an error message if DoWork threw, then reloads the project, clears the progress
        /// bar and sets Ready.
        /// </summary>
        private void backgroundWorkerImportFlukeFLW_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }

            loadCurrentProject();

            updateProgressBar(0, 0);

            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Converts the chosen file to a summary CSV with the configured executable, parses it into
        /// SummaryResult entries and inserts each one into the project. The serialized file
        /// contents are produced only once: the first insert receives them and returns parsedresult
        /// through its out parameter, and every later insert reuses that value.
        /// </summary>
        private void backgroundWorkerImportFlukeFLW_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int iJob = 0;
            OpenFileDialog openfiledialog = (OpenFileDialog)e.Argument;
            Database_1_0 db_project = (Database_1_0)openfiledialog.Tag;

            SummaryResult[] flukeResults;
            string parsedresult = string.Empty;

            string exportedCSV = FlukePostProcessing.getFlukeSummaryCSV(Properties.Settings.Default.LinkWare_EXE_Filepath, openfiledialog.FileName);

            flukeResults = FlukePostProcessing.parseFlukeSummaryCSV(exportedCSV);

            foreach (SummaryResult flukeResult in flukeResults)
            {
                // iJob is incremented before the iJob == 1 check, so the first result sees 1.
                // Progress for three results goes (0, 3), (1, 3), (2, 3).
                updateProgressBar(iJob++, flukeResults.Length);

                if (iJob == 1)
                {
                    db_project.insertFlukeSummaryResult(flukeResult, FlukePostProcessing.serializeFLWFile(openfiledialog.FileName), out parsedresult);
                }
                else
                {
                    db_project.insertFlukeSummaryResult(flukeResult, parsedresult);
                }
            }
        }

        #endregion

        #region CM600

        /// <summary>
        /// Finds the device; on success it subscribes to the device's data events and sends the
        /// read command. The two handlers below store the results. The status stays Importing until
        /// the completion handler resets it.
        /// </summary>
        private void cM600ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            device = CM600USBDevice.FindCM600Device();

            if (device != null)
            {
                // The completion handler unsubscribes itself once the data is stored; the progress
                // handler is not removed anywhere in this code.
                device.OnDataReceived += new CM600USBDevice.DataReceivedEventHandler(device_OnDataReceived);
                device.OnDataReceivedCompleted += new CM600USBDevice.DataReceivedCompletedEventHandler(device_OnDataReceivedCompleted);
                device.SetReadCommand();

                updateAppStatus(AppStatus.Importing);
            }
            else
            {
                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Instrument_Not_Connected,
                    Localization.GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
            }
        }

        void device_OnDataReceived(object sender, CM600USBDevice.DataReceivedChangedEventArgs args)
        {
            // Progress is the packet count received so far out of a fixed total of 384.
            updateProgressBar(args.packet_received, 384);
        }

        /// <summary>
        /// Invoke runs the tree lookup, the project reload and the status update on the form's UI
        /// thread, whichever thread raises this event. Each entry in args.cm600_result is wrapped
        /// in a CM600TestResult and inserted with the current time as a ToBinary string.
        /// </summary>
        void device_OnDataReceivedCompleted(object sender, CM600USBDevice.DataReceivedCompletedChangedEventArgs args)
        {
            Database_1_0 prx_db = null;
            Invoke((MethodInvoker)(() => { prx_db = (Database_1_0)getCurrentProjectNode().Tag; }));

            foreach (CM600FileType cm600res in args.cm600_result)
            {
                CM600TestResult testresult = new CM600TestResult();
                testresult.CM600_file_type = cm600res;

                prx_db.insertCM600Result(testresult, System.DateTime.Now.ToBinary().ToString());
            }

            // Because the handler is removed here, the next import must subscribe again, which the
            // click handler does each time it finds the device.
            device.OnDataReceivedCompleted -= new CM600USBDevice.DataReceivedCompletedEventHandler(device_OnDataReceivedCompleted);

            Invoke((MethodInvoker)(() => { loadCurrentProject(); updateAppStatus(AppStatus.Ready); }));
        }

        #endregion
    }
}
