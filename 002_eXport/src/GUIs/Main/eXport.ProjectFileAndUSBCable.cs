/*
 * Handles the main form's File menu and USB import actions. It creates, opens and saves project
 * database files, keeps a recent-files list in application settings, clears a temporary folder,
 * and imports site files from a connected instrument into the current project. Open and save run
 * on background workers, whose DoWork handlers use Invoke to change the project tree on the UI
 * thread. Network paths are copied into a "Network" folder beside default_prx, after an optional
 * credential prompt and impersonation, and the tree is given that local copy. A USB import gathers
 * the chosen files into a fresh temp folder, merges their results into one DataTable, may ask the
 * user about duplicates, and merges the rows into the Database_1_0 held in the current project
 * node's Tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Devices;
using System.Security.Principal;
using DataTable = System.Data.DataTable;
using eXport.APIs.DatabaseModule;
using eXport.GUIs.Miscellaneous;
using eXport.Localization;
using eXport.Properties;
using eXport.Structure;
using Debug = System.Diagnostics.Debug;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Creates an empty project database at the chosen path, then loads it through the same
        /// background worker that Open Project uses. dlg.FileNames is passed rather than
        /// dlg.FileName because backgroundWorkerOpenPRX_DoWork casts its argument to string[]; here
        /// that array has one entry.
        /// </summary>
        private void newProjectToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            contextMenuStripProjectTree.Enabled = true;
            contextMenuStripDataGrid.Enabled = true;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = Resources.EXPORT_PROJECT_DATABASE_EXT;
            dlg.Title = GlobalStrings.Dialog_Create_New_Project;
            dlg.Filter = "Test Project File (*.prx)|*.prx";
            dlg.FileName = $"{"New Project"}";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Names containing an apostrophe are refused before any file is written. The save
                // worker applies the same check.
                if (!dlg.FileName.Contains("'"))
                {
                    //check if the selected file already existing, then check whether want to overwrite it
                    if (Database_1_0.createProjectDatabase(dlg.FileName, dlg.OverwritePrompt) == Database_1_0.ErrorCodeDB.FILE_ACCESS_DENIED)
                    {
                        // Only FILE_ACCESS_DENIED stops here. Any other code returned by
                        // createProjectDatabase continues into loading the file.
                        CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        return;
                    }
                    // The title update has an empty catch so that a failure here cannot stop the
                    // load. For example, "C:\Proj\Site A.prx" gives "<product> - Site A".
                    try { Text = $"{AboutBox.AssemblyProduct} - {Path.GetFileNameWithoutExtension(dlg.FileName)}"; }
                    catch (Exception) { }

                    treeViewProject.Enabled = true;
                    // Status goes to Processing here. backgroundWorkerOpenPRX_RunWorkerCompleted
                    // sets it back to Ready.
                    updateAppStatus(AppStatus.Processing);
                    // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the
                    // worker is still busy with an earlier open or create.
                    backgroundWorkerOpenPRX.RunWorkerAsync(dlg.FileNames);
                }
                else
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Invalid_Name, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
        }

        /// <summary>
        /// Lets the user pick one or more project files and hands them all to the background open
        /// worker. Unlike New Project, nothing is created or checked before loading.
        /// </summary>
        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            contextMenuStripProjectTree.Enabled = true;
            contextMenuStripDataGrid.Enabled = true;
            toolStripStatusLabelSelectedRow.Visible = true;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = Resources.EXPORT_PROJECT_DATABASE_EXT;
            dlg.Title = GlobalStrings.Dialog_Open_Project;
            dlg.Filter = "Test Project File (*.prx)|*.prx";
            dlg.Multiselect = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // With several files selected, SafeFileName is the first file's name, so the title
                // names only that file. Replace removes every ".prx" in the name, so "a.prx"
                // becomes "a".
                try { Text = $"{AboutBox.AssemblyProduct} - {dlg.SafeFileName.Replace(".prx", "")}"; }
                catch (Exception) { }

                updateAppStatus(AppStatus.Processing);

                treeViewProject.Enabled = true;
                backgroundWorkerOpenPRX.RunWorkerAsync(dlg.FileNames);
            }
        }

        /// <summary>
        /// Runs on the UI thread after the open worker finishes, including when the loop stopped
        /// early with break. It resets the progress bar, reloads the current project and summary
        /// view, and returns the status to Ready.
        /// </summary>
        private void backgroundWorkerOpenPRX_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            updateProgressBar(0, 0);
            loadCurrentProject();
            loadSummaryView();
            updateAppStatus(AppStatus.Ready);
        }
        /// <summary>
        /// Runs on a worker thread. Each file gets a tree node, network files first being copied to
        /// a local folder, and the original path is recorded in the recent list. A failed logon or
        /// unreachable share stops the loop; files handled before that stay loaded.
        /// </summary>
        private void backgroundWorkerOpenPRX_DoWork(object sender, DoWorkEventArgs e)
        {
            var filenames = (string[])e.Argument;

            int idx = 0;
            foreach (var filename in filenames)
            {
                // Holds the path the tree node will use. For network files it is replaced by the
                // local copy, while storeRecentOpen still receives the original filename, so the
                // recent list keeps the network path.
                var localFilename = filename;

                // Post-increment reports the index before this file is processed. With 3 files the
                // bar shows 0/3, 1/3 and 2/3, and the completion handler resets it.
                updateProgressBar(idx++, filenames.Length);

                if (PathIsNetworkPath(localFilename))
                {
                    using (var c = new Security.Windows.Forms.UserCredentialsDialog(
                        Path.GetPathRoot(localFilename)))
                    {
                        // The token starts as IntPtr.Zero. LogonUser fills it through ref when the
                        // logon succeeds.
                        var token = new IntPtr();
                        var ident = WindowsIdentity.GetCurrent();
                        WindowsIdentity user_ident = null;
                        WindowsImpersonationContext ctx = null;

                        // The credential prompt is shown only when the file's directory cannot be
                        // reached under the current identity. Otherwise ctx and user_ident stay
                        // null and no impersonation takes place.
                        if (!Directory.Exists(Path.GetDirectoryName(localFilename)))
                        {
                            // The && short-circuit means LogonUser is called only after the user
                            // presses OK. A nonzero return is success; a cancelled dialog and a
                            // failed logon both go to the else branch.
                            if (c.ShowDialog() == DialogResult.OK &&
                                LogonUser(c.User, c.Domain,
                                    c.PasswordToString(), 9, 0, ref token) != 0)
                            {
                                user_ident = new WindowsIdentity(token);
                                // From here until EndImpersonation, file operations on this thread
                                // run under the logged-on account.
                                ctx = user_ident.Impersonate();
                            }
                            else
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_Logon_Fail, GlobalStrings.MessageBox_Error,
                                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                // break abandons this file and every remaining one. The completion
                                // handler still runs and reloads whatever was added.
                                break;
                            }
                        }
                        // The local copy goes in a "Network" subfolder of default_prx's directory.
                        // For example, default_prx "C:\Data\default.prx" and filename
                        // "\\srv\share\Site.prx" give "C:\Data\Network\Site.prx". Two network
                        // files with the same name map to the same local path, and the later copy
                        // overwrites the earlier.
                        localFilename = Path.Combine(Path.GetDirectoryName(default_prx),
                            Path.Combine("Network", Path.GetFileName(filename)));

                        if (!Directory.Exists(Path.GetDirectoryName(localFilename)))
                        {
                            // Directory.CreateDirectory also creates any missing parent folders,
                            // so the first network open works on a fresh install folder.
                            Directory.CreateDirectory(Path.GetDirectoryName(localFilename));
                        }

                        // The source is read through GetUNCPath(filename), and an existing local
                        // copy is overwritten because of the true argument.
                        if (Directory.Exists(Path.GetDirectoryName(GetUNCPath(filename))))
                            File.Copy(GetUNCPath(filename), localFilename, true);
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Logon_Fail, GlobalStrings.MessageBox_Error,
                            CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            // ctx is only set when the logon prompt ran; EndImpersonation skips
                            // what was never set.
                            EndImpersonation(ctx, user_ident, token);
                            break;
                        }
                        // Impersonation ends right after the copy, before the node is created, so
                        // the project is loaded under the process's own identity.
                        EndImpersonation(ctx, user_ident, token);
                    }
                }

                // Invoke runs the tree changes on the UI thread and blocks this worker until they
                // finish, so nodes are added in file order.
                Invoke(new MethodInvoker(() =>
                {
                    createProjectNode(treeViewProject, localFilename);
                    storeRecentOpen(filename);
                }));
            }
        }

        /// <summary>
        /// Save As for the current project. It does nothing when the tree has no project node. The
        /// suggested file name is the current node's Name.
        /// </summary>
        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dlg = new SaveFileDialog();
            if (treeViewProject.Nodes.Count > 0)
            {
                dlg.DefaultExt = Resources.EXPORT_PROJECT_DATABASE_EXT;
                dlg.Title = GlobalStrings.Dialog_Save_Project;
                dlg.Filter = "Test Project File (*.prx)|*.prx";
                dlg.FileName = $"{getCurrentProjectNode().Name}";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try { Text = $"{AboutBox.AssemblyProduct} - {Path.GetFileNameWithoutExtension(dlg.FileName)}"; }
                    catch (Exception) { }

                    updateAppStatus(AppStatus.Processing);

                    // The single chosen path is passed as a string, which
                    // backgroundWorkerSavePRX_DoWork casts back.
                    backgroundWorkerSavePRX.RunWorkerAsync(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Only the status is reset here, because DoWork has already rebuilt the project node
        /// through Invoke.
        /// </summary>
        private void backgroundWorkerSavePRX_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Writes the current project to the chosen path and replaces its tree node with one bound
        /// to the new file. If the path differs from the open file, the database file is copied,
        /// the default scratch file is deleted if it was the source, and a network target is
        /// mirrored into the local Network folder. Saving to the same path just rebuilds the node.
        /// </summary>
        private void backgroundWorkerSavePRX_DoWork(object sender, DoWorkEventArgs e)
        {
            var localFilename = String.Empty;
            var filename = (String)e.Argument;

            Database_1_0 prx_db = null;
            // The node's Tag is read through Invoke because getCurrentProjectNode reads the tree
            // view, which belongs to the UI thread.
            this.Invoke(new MethodInvoker(() => { prx_db = (Database_1_0)getCurrentProjectNode().Tag; }));
            MethodInvoker del = null;

            // A path with an apostrophe skips every step below, so nothing is written and no
            // message is shown.
            if (!filename.Contains("'"))
            {
                // When the target equals the open file's path, the copy and delete steps are
                // skipped and the else branch only rebinds the node.
                if (prx_db.filepath != filename)
                {
                    // The true argument lets File.Copy overwrite an existing file at the target.
                    if (prx_db.filepath != filename)
                        File.Copy(prx_db.filepath, filename, true);

                    // When the open project is the default scratch file, its database is closed
                    // and the scratch file deleted once the copy exists. The new file then
                    // replaces it in the tree.
                    if (prx_db.filepath.Contains(default_prx))
                    {
                        prx_db.closeDatabase();
                        try
                        {
                            File.Delete(default_prx);
                        }
                        catch
                        {
                            // If the scratch file cannot be deleted, the copy just written is
                            // removed and the save is abandoned. The tree is left untouched, and
                            // the node still holds the database closed above.
                            File.Delete(filename);
                            CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            return;
                        }
                    }
                    localFilename = filename;

                    // Saving to a network path mirrors the open logic. The network file just
                    // written is copied into the local Network folder, and the node is bound to
                    // that local copy.
                    if (PathIsNetworkPath(localFilename))
                    {
                        using (var c = new Security.Windows.Forms.UserCredentialsDialog(
                            Path.GetPathRoot(localFilename)))
                        {
                            var token = new IntPtr();
                            var ident = WindowsIdentity.GetCurrent();
                            var user_ident = default(WindowsIdentity);
                            var ctx = default(WindowsImpersonationContext);

                            if (!Directory.Exists(Path.GetDirectoryName(localFilename)))
                            {
                                if (c.ShowDialog() == DialogResult.OK &&
                                    LogonUser(c.User, c.Domain,
                                        c.PasswordToString(), 9, 0, ref token) != 0)
                                {
                                    user_ident = new WindowsIdentity(token);
                                    ctx = user_ident.Impersonate();
                                }
                                else
                                {
                                    CustomMessageBox.Show(GlobalStrings.MessageBox_Logon_Fail, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                    // On a failed logon the worker resets through
                                    // initDefaultProject and returns without rebuilding the node.
                                    initDefaultProject();
                                    return;
                                }
                            }
                            // Same mapping as on open. "\\srv\share\Site.prx" becomes
                            // "Network\Site.prx" under default_prx's folder.
                            localFilename = Path.Combine(Path.GetDirectoryName(default_prx), Path.Combine("Network", Path.GetFileName(filename)));

                            if (!Directory.Exists(Path.GetDirectoryName(localFilename)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(localFilename));
                            }

                            if (Directory.Exists(Path.GetDirectoryName(GetUNCPath(filename))))
                                File.Copy(GetUNCPath(filename), localFilename, true);
                            else
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_Logon_Fail, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                EndImpersonation(ctx, user_ident, token);
                                initDefaultProject();
                                return;
                            }
                            EndImpersonation(ctx, user_ident, token);
                        }
                    }
                }
                else
                {
                    // Saving to the open file's own path keeps that path. The node is still
                    // removed and recreated below, and IsSave is set.
                    localFilename = filename;
                }

                if (del == null)
                {
                    // This delegate runs on the UI thread. It removes the current node before
                    // creating the new one, then selects the new node by the file name without
                    // extension, because TreeNodeCollection's string indexer looks nodes up by
                    // key. It then marks the database saved, points the results grid at it, and
                    // records the chosen path as most recent.
                    del = new MethodInvoker(() =>
                   {
                       getCurrentProjectNode().Remove();
                       createProjectNode(treeViewProject, localFilename);
                       treeViewProject.SelectedNode = treeViewProject.Nodes[Path.GetFileNameWithoutExtension(localFilename)];
                       prx_db = (Database_1_0)getCurrentProjectNode().Tag;
                       prx_db.IsSave = true;
                       dataGridViewTestResults.Tag = prx_db;

                       storeRecentOpen(filename);
                   });
                }
                // Invoke blocks until the tree is rebuilt, so RunWorkerCompleted sees the new
                // node.
                Invoke(del);
            }
        }

        /// <summary>
        /// Fills the recent-files menu newest first. The loop walks the settings list from the end,
        /// and each new item sits at menu index Count - i, which assumes the menu starts empty.
        /// With 3 entries, i=3 adds entry 2 at menu index 0, i=2 adds entry 1 at index 1, and i=1
        /// adds entry 0 at index 2.
        /// </summary>
        private void initRecentOpen()
        {
            // The setting is null until a collection has been assigned, so one is created on first
            // use.
            if (Settings.Default.RecentOpenPRX == null)
                Settings.Default.RecentOpenPRX = new StringCollection();

            if (Settings.Default.RecentOpenPRX.Count != 0)
            {
                for (int i = Settings.Default.RecentOpenPRX.Count; i > 0; i--)
                {
                    contextMenuStripRecentOpen.Items.Add(Settings.Default.RecentOpenPRX[i - 1]);
                    contextMenuStripRecentOpen.Items[Settings.Default.RecentOpenPRX.Count - i].Click += new EventHandler(RecentOpen_Click);
                }
            }
        }

        /// <summary>
        /// Moves file_path to the end of the list, the newest position. StringCollection.Remove
        /// drops its first occurrence and does nothing if it is absent. The oldest entry is dropped
        /// only when the count is above 10 before adding, so the list can reach 11. For example, 10
        /// entries plus a new path gives 11; the next new path removes one and adds one, staying at
        /// 11.
        /// </summary>
        private void storeRecentOpen(string file_path)
        {
            if (Settings.Default.RecentOpenPRX == null)
                Settings.Default.RecentOpenPRX = new StringCollection();

            if (Settings.Default.RecentOpenPRX.Count > 10)
                Settings.Default.RecentOpenPRX.RemoveAt(0);

            Settings.Default.RecentOpenPRX.Remove(file_path);
            Settings.Default.RecentOpenPRX.Add(file_path);
        }

        /// <summary>
        /// Returns the newest entry, which is the last one because storeRecentOpen appends. Returns
        /// null when the list is missing or empty.
        /// </summary>
        private string getLatestRecentOpen()
        {
            if (Settings.Default.RecentOpenPRX != null && Settings.Default.RecentOpenPRX.Count > 0)
                return Settings.Default.RecentOpenPRX[Settings.Default.RecentOpenPRX.Count - 1];
            else
                return null;
        }

        /// <summary>
        /// This is only reached from RecentOpen_Click, whose items come from initRecentOpen, which
        /// has already created the collection.
        /// </summary>
        private void removeRecentOpen(string file_path)
        {
            Settings.Default.RecentOpenPRX.Remove(file_path);
        }

        /// <summary>
        /// Closes the form, then clears the eXportCloud folder when frmImportWSD.CheckedWSD equals
        /// 1.
        /// </summary>
        private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();

            if (frmImportWSD.CheckedWSD == 1)
            {
                cleareXporCloud();
            }
        }

        /// <summary>
        /// Builds the folder path as the parent of the roaming ApplicationData folder plus
        /// "\eXportCloud". For example, "C:\Users\User\AppData\Roaming" gives
        /// "C:\Users\User\AppData\eXportCloud". It deletes top-level files whose names contain
        /// ".wsd" and every subfolder with its contents. Other top-level files are kept.
        /// </summary>
        public void cleareXporCloud()
        {
            //remove all temportary wsd file and directory.
            GC.Collect();
            // Collecting and waiting for finalizers first lets unreachable objects release file
            // handles before the deletes run.
            GC.WaitForPendingFinalizers();

            tempPathwsd = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            int LastSlashPos;
            // If the path has no backslash, LastIndexOf returns -1 and the path is used unchanged
            // before the folder name is appended.
            LastSlashPos = tempPathwsd.LastIndexOf('\\');
            if (LastSlashPos != -1)
            {
                tempPathwsd = tempPathwsd.Substring(0, LastSlashPos);
            }
            tempPathwsd = tempPathwsd + "\\eXportCloud";

            if (Directory.Exists(tempPathwsd))
            {
                DirectoryInfo di = new DirectoryInfo(tempPathwsd);

                foreach (FileInfo fi in di.GetFiles())
                {
                    string file_name_list = fi.ToString();
                    // Contains matches ".wsd" anywhere in the name, not only as the extension, so
                    // "a.wsd.bak" is deleted as well.
                    if (file_name_list.Contains(".wsd"))
                    {
                        fi.Delete();
                    }
                }
                foreach (DirectoryInfo fi in di.GetDirectories())
                {
                    // Deleting with true removes each subfolder recursively, whatever it contains.
                    fi.Delete(true);
                }
            }

        }
        /// <summary>
        /// Rebuilds the recent-files menu each time the File menu is clicked. Clearing first stops
        /// entries piling up and keeps the index arithmetic in initRecentOpen aligned with the
        /// menu.
        /// </summary>
        private void fileToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            contextMenuStripRecentOpen.Items.Clear();
            initRecentOpen();
            contextMenuStripDataGrid.Enabled = true;
        }

        /// <summary>
        /// Opens a recent project synchronously on the UI thread. A network file is copied straight
        /// into the Network folder with no credential prompt. The recent list order is not changed.
        /// A missing file triggers a warning and its entry is removed; the menu item disappears the
        /// next time the File menu is rebuilt.
        /// </summary>
        private void RecentOpen_Click(object sender, EventArgs e)
        {
            var obj = (ToolStripMenuItem)sender;

            treeViewProject.Enabled = true;
            contextMenuStripProjectTree.Enabled = true;
            // File.Exists also returns false for a path the process cannot access, so an
            // unreachable network file is treated as missing and dropped from the list.
            if (File.Exists(obj.Text))
            {
                var localFilename = obj.Text;

                if (PathIsNetworkPath(localFilename))
                {
                    // Same local mapping as the open worker: the file goes into the Network folder
                    // under default_prx's directory, keeping its file name.
                    localFilename = Path.Combine(Path.GetDirectoryName(default_prx),
                        Path.Combine("Network", Path.GetFileName(obj.Text)));

                    if (!Directory.Exists(Path.GetDirectoryName(localFilename)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(localFilename));
                    }
                    File.Copy(obj.Text, localFilename, true);
                }
                createProjectNode(treeViewProject, localFilename);
                loadCurrentProject();
                loadSummaryView();
            }
            else
            {
                //No file exist in the record
                CustomMessageBox.Show(GlobalStrings.MessageBox_Recent_Open_Not_Exist, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                removeRecentOpen(obj.Text);
            }
        }

        private void uSBCableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item fires the toolbar button so that both paths run
            // toolStripButtonUSBCable_Click.
            toolStripButtonUSBCable.PerformClick();
        }

        private void uSBDriveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripStatusLabelSelectedRow.Visible = true;
            contextMenuStripProjectTree.Enabled = true;
            contextMenuStripDataGrid.Enabled = true;
            // The UI items are enabled before delegating to the toolbar button's handler.
            toolStripButtonUSBDrive.PerformClick();
        }

        /// <summary>
        /// Imports site files from the instrument. With the wirexpert configuration the user picks
        /// files in ImportView; otherwise, after a confirmation, the files come from BackupView.
        /// When IS_DEVICE_WP_CONNECTED is set, files are copied with File.Copy. Otherwise they go
        /// through RemoteFile using wxpert, between killDeviceProc plus CeRapiInit and CeRapiUninit
        /// plus launchXSave. The copied results are then merged into the current project, either
        /// inline after the duplicate dialog or through backgroundWorkerUSBCableImport.
        /// </summary>
        private void toolStripButtonUSBCable_Click(object sender, EventArgs e)
        {
            // With IS_DEVICE_WP_CONNECTED set, the import stops when
            // IsDevice_Woodpecker_Active(true) returns false.
            if (Database_1_0.IS_DEVICE_WP_CONNECTED && !IsDevice_Woodpecker_Active(true))
                return;


            String[] files;
            // The work folder is named by the form's Name under the user temp path. It is deleted
            // and recreated on every run, so only this run's files are merged later.
            String copyPath = Path.Combine(Path.GetTempPath(), Name);
            GC.Collect();
            // Waiting for finalizers lets unreachable database objects from a previous import
            // release their files before the folder is deleted.
            GC.WaitForPendingFinalizers();
            if (Directory.Exists(copyPath))
                Directory.Delete(copyPath, true);

            Directory.CreateDirectory(copyPath);

            if (DeviceInfoStatus.devicestatus == DeviceInfoStatus.Status.CONNECTED)
            {
                if (getDeviceConfig() == Config.wirexpert)
                {
                    // ImportView receives the list from getWSDFiles, and its SiteFilePaths holds
                    // the user's selection.
                    var dlg = new ImportView(getWSDFiles(Resources.DEV_DATA_DIRECTORY));
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        updateDeviceStatusIndication(DeviceInfoStatus.Status.BUSYING);

                        // The notification dialog is disposed and replaced with a new instance
                        // before the transfer starts.
                        status_msg_box.Dispose();
                        status_msg_box = new NotificationDialog();

                        // killDeviceProc stops the process named by XSAVE_PROC_NAME before
                        // CeRapiInit. The same process is relaunched with launchXSave after
                        // CeRapiUninit.
                        if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            killDeviceProc(Resources.XSAVE_PROC_NAME);

                        if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            CeRapiInit();

                        // Each file is copied inside its own try with an empty catch. A failed
                        // file is skipped, and the progress bar still advances.
                        for (int i = 0; i < dlg.SiteFilePaths.Count; i++)
                        {
                            if (Database_1_0.IS_DEVICE_WP_CONNECTED)
                            {
                                try
                                {
                                    var filename =
                                        Path.Combine(copyPath, Path.GetFileName(dlg.SiteFilePaths[i]));
                                    File.Copy(dlg.SiteFilePaths[i], filename, true);
                                }
                                catch (Exception) { }
                            }
                            else
                            {
                                try
                                {
                                    // Each file is first copied on the device into
                                    // \ResidentFlash\, then pulled into copyPath, then the device
                                    // copy is deleted. For example, "\Data\Site1" becomes
                                    // "\ResidentFlash\Site1" on the device. If the pull throws,
                                    // the delete is skipped and the device copy stays.
                                    var tempFILE = dlg.SiteFilePaths[i];
                                    var tempFilename =
                                        Path.Combine("\\ResidentFlash\\", Path.GetFileName(dlg.SiteFilePaths[i]));
                                    RemoteFile.Copy(wxpert, tempFILE, tempFilename, true);

                                    var filename =
                                        Path.Combine(copyPath, Path.GetFileName(dlg.SiteFilePaths[i]));
                                    RemoteFile.CopyFileFromDevice(wxpert, tempFilename, filename, true);

                                    RemoteFile.Delete(wxpert, tempFilename);
                                }
                                catch (Exception) { }
                            }
                            // Progress runs from 1/n to n/n. Refresh repaints because this loop
                            // blocks the UI thread.
                            updateProgressBar(i + 1, dlg.SiteFilePaths.Count);
                            this.Refresh();
                        }

                        if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            CeRapiUninit();

                        updateProgressBar(0, 0);

                        if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            launchXSave();

                        treeViewProject.Enabled = true;
                        updateDeviceStatusIndication(DeviceInfoStatus.Status.CONNECTED);

                        // A project node is needed to receive the data. Without one, the copied
                        // files stay in copyPath and an error is shown.
                        if (treeViewProject.Nodes.Count > 0)
                        {
                            updateAppStatus(AppStatus.Importing);
                            // Only files ending in WIREXPERT_SITE_DATABASE_EXT are read; the
                            // pattern is "*" followed by the extension.
                            files = Directory.GetFiles(copyPath, string.Format("*{0}",
                                Resources.WIREXPERT_SITE_DATABASE_EXT));
                            var data = new DataTable();
                            foreach (var file in files)
                            {
                                var db = new Database_1_0(file);
                                // The first Merge into the empty table also takes on the columns
                                // of the results, and later files add their rows.
                                data.Merge(db.getAllResults());
                                // DoEvents keeps the window responsive between files, so other UI
                                // events, including clicks on this button, can run during the
                                // loop.
                                System.Windows.Forms.Application.DoEvents();
                            }
                            // With duplicate checking on, the import finishes inside this block,
                            // either inline or through the worker. The return stops the second
                            // RunWorkerAsync below from starting.
                            if (Settings.Default.CheckDuplicate)
                            {
                                // With no rows, nothing is merged and the method only resets
                                // status and returns.
                                if (data.Rows.Count > 0)
                                {
                                    var _db = (Database_1_0)getCurrentProjectNode().Tag;

                                    // A string Duplicate_Order column is added if missing before
                                    // _db.CheckDuplicateData, which fills _db.dtDuplicateData.
                                    if (!data.Columns.Contains("Duplicate_Order"))
                                        data.Columns.Add("Duplicate_Order", typeof(string));
                                    _db.CheckDuplicateData(data);
                                    if (_db.dtDuplicateData.Rows.Count > 0)
                                    {
                                        // The summary is computed with an empty Hierarchy and
                                        // stored in dgv_summary_table for the duplicate dialog.
                                        dgv_summary_table = _db.getSummaryResult(new CommonStructure.Hierarchy());

                                        updateAppStatus(AppStatus.Ready);

                                        var dlgdata = new DuplicateData(dgv_summary_table,
                                            data, _db.dtDuplicateData, this.Location, this.Size, this.Text);
                                        dlgdata.ShowDialog();

                                        // Only the three Proceed results import anything. Any
                                        // other result leaves the project unchanged.
                                        if (dlgdata.actionResult == "Proceed_Ignore" || dlgdata.actionResult == "Proceed_Overwrite" || dlgdata.actionResult == "Proceed_AllowDuplicate")
                                        {
                                            updateAppStatus(AppStatus.Importing);
                                            if (dlgdata.actionResult == "Proceed_AllowDuplicate")
                                            {
                                                // AllowDuplicate runs the dialog's rows through
                                                // UpdateDuplicateDataOrder. Ignore and Overwrite
                                                // take dtImport as returned. Copy gives a separate
                                                // table either way.
                                                data = _db.UpdateDuplicateDataOrder(dlgdata.dtImport).Copy();
                                            }
                                            else
                                            {
                                                data = dlgdata.dtImport.Copy();
                                            }
                                            GC.Collect();
                                            // In this case the merge happens on the UI thread, not
                                            // through backgroundWorkerUSBCableImport.
                                            _db.mergeTableResults(data);
                                            loadCurrentProject();
                                            dataGridViewTestResults.Refresh();
                                        }
                                    }
                                    else
                                    {
                                        GC.Collect();
                                        // RunWorkerAsync returns at once, so the Ready status and
                                        // progress reset below run before the worker finishes. The
                                        // merge itself happens in
                                        // backgroundWorkerUSBCableImport_RunWorkerCompleted.
                                        backgroundWorkerUSBCableImport.RunWorkerAsync(data);
                                    }
                                }
                                updateAppStatus(AppStatus.Ready);
                                updateProgressBar(0, 0);

                                return;
                            }

                            GC.Collect();
                            // Without duplicate checking, every merged row goes to the worker, and
                            // its completion handler merges them into the project.
                            backgroundWorkerUSBCableImport.RunWorkerAsync(data);
                        }
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Create_Project, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            updateProgressBar(0, 0);
                            updateAppStatus(AppStatus.Ready);
                            treeViewProject.Enabled = true;
                        }

                    }
                }
                else
                {
                    //access backup location

                    if (CustomMessageBox.Show(GlobalStrings.MessageBox_Accessing_Backup, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Stop) == DialogResult.No) return;

                    // The backup branch runs only after the user answers Yes. BackupView receives
                    // the same getWSDFiles list, and its selected paths are copied directly from
                    // the device.
                    var dlg = new BackupView(getWSDFiles(Resources.DEV_DATA_DIRECTORY));
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        updateDeviceStatusIndication(DeviceInfoStatus.Status.BUSYING);

                        updateAppStatus(AppStatus.Importing);

                        treeViewProject.Enabled = true;

                        // This information message appears before any file is copied.
                        CustomMessageBox.Show(GlobalStrings.MessageBox_USB_Cable_Copy_Info, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);

                        if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            killDeviceProc(Resources.XSAVE_PROC_NAME);

                        if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            CeRapiInit();

                        if (Database_1_0.IS_DEVICE_WP_CONNECTED)
                        {
                            for (int i = 0; i < dlg.SiteFilePaths.Count; i++)
                            {
                                File.Copy(dlg.SiteFilePaths[i], Path.Combine(copyPath, Path.GetFileName(dlg.SiteFilePaths[i])), true);
                                updateProgressBar(i + 1, dlg.SiteFilePaths.Count);
                            }
                        }
                        else
                        {
                            try
                            {
                                // Here one try covers the whole loop, so the first failure
                                // abandons the remaining files. Files already copied stay in
                                // copyPath until the next run deletes it.
                                for (int i = 0; i < dlg.SiteFilePaths.Count; i++)
                                {
                                    RemoteFile.CopyFileFromDevice(wxpert, dlg.SiteFilePaths[i], Path.Combine(copyPath, Path.GetFileName(dlg.SiteFilePaths[i])), true);
                                    updateProgressBar(i + 1, dlg.SiteFilePaths.Count);
                                }
                            }
                            catch
                            {
                                // After the error, the device state is restored in the same order
                                // as the success path, and the method returns without importing.
                                CustomMessageBox.Show(GlobalStrings.MessageBox_Active_Sync_Not_Present, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                                if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                                    CeRapiUninit();

                                updateProgressBar(0, 0);

                                if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                                    launchXSave();

                                updateDeviceStatusIndication(DeviceInfoStatus.Status.CONNECTED);
                                updateAppStatus(AppStatus.Ready);

                                return;
                            }
                        }

                        if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            CeRapiUninit();

                        updateProgressBar(0, 0);

                        if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                            launchXSave();

                        // Status passes through Processing, then becomes Importing below when a
                        // project node exists.
                        updateAppStatus(AppStatus.Processing);

                        treeViewProject.Enabled = true;
                        updateDeviceStatusIndication(DeviceInfoStatus.Status.CONNECTED);

                        // From here the merge and duplicate handling are the same as in the
                        // wirexpert branch, including the early return when duplicate checking is
                        // on.
                        if (treeViewProject.Nodes.Count > 0)
                        {
                            updateAppStatus(AppStatus.Importing);
                            files = Directory.GetFiles(copyPath,
                                string.Format("*{0}", Resources.WIREXPERT_SITE_DATABASE_EXT));
                            var data = new DataTable();
                            foreach (var file in files)
                            {
                                var db = new Database_1_0(file);
                                data.Merge(db.getAllResults());
                                System.Windows.Forms.Application.DoEvents();
                            }
                            if (Settings.Default.CheckDuplicate)
                            {
                                if (data.Rows.Count > 0)
                                {
                                    var _db = (Database_1_0)getCurrentProjectNode().Tag;

                                    if (!data.Columns.Contains("Duplicate_Order"))
                                        data.Columns.Add("Duplicate_Order", typeof(string));
                                    _db.CheckDuplicateData(data);
                                    if (_db.dtDuplicateData.Rows.Count > 0)
                                    {
                                        dgv_summary_table = _db.getSummaryResult(new CommonStructure.Hierarchy());

                                        updateAppStatus(AppStatus.Ready);
                                        var dlgdata = new DuplicateData(dgv_summary_table,
                                            data, _db.dtDuplicateData, this.Location, this.Size, this.Text);
                                        dlgdata.ShowDialog();

                                        if (dlgdata.actionResult == "Proceed_Ignore" || dlgdata.actionResult == "Proceed_Overwrite" || dlgdata.actionResult == "Proceed_AllowDuplicate")
                                        {
                                            updateAppStatus(AppStatus.Importing);
                                            if (dlgdata.actionResult == "Proceed_AllowDuplicate")
                                            {
                                                data = _db.UpdateDuplicateDataOrder(dlgdata.dtImport).Copy();
                                            }
                                            else
                                            {
                                                data = dlgdata.dtImport.Copy();
                                            }
                                            _db.mergeTableResults(data);
                                            loadCurrentProject();
                                            dataGridViewTestResults.Refresh();
                                        }
                                    }
                                    else
                                    {
                                        backgroundWorkerUSBCableImport.RunWorkerAsync(data);
                                    }
                                }
                                updateAppStatus(AppStatus.Ready);
                                updateProgressBar(0, 0);
                                return;
                            }
                            backgroundWorkerUSBCableImport.RunWorkerAsync(data);
                            
                        }
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Create_Project, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            updateProgressBar(0, 0);
                            updateAppStatus(AppStatus.Ready);
                            treeViewProject.Enabled = true;
                        }
                    }
                }

            }
            else
            {
                // Both device configurations need DeviceInfoStatus to report CONNECTED. Otherwise
                // only this warning is shown, after copyPath has already been recreated.
                CustomMessageBox.Show(GlobalStrings.MessageBox_Instrument_Not_Connected, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread. e.Result is the merged DataTable that DoWork passed through. Rows
        /// are merged into the current project's database and the view is reloaded; an empty table
        /// merges nothing.
        /// </summary>
        private void backgroundWorkerUSBCableImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var dt = (DataTable)e.Result;
            if (dt.Rows.Count > 0)
            {
                var db = (Database_1_0)getCurrentProjectNode().Tag;
                db.mergeTableResults(dt);
                loadCurrentProject();
            }
            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Runs off the UI thread and only collects garbage and passes its argument through as the
        /// result. The merge into the project happens in the completion handler.
        /// </summary>
        private void backgroundWorkerUSBCableImport_DoWork(object sender, DoWorkEventArgs e)
        {
            GC.Collect();
            e.Result = e.Argument;
        }
    }
}
