/*
 * Dialog that lets the user pick a removable drive and gathers site database files from it for
 * import. The constructor lists every ready removable drive that CheckUSBType rejects, storing in
 * each list item's Tag the path of the data directory on that drive. buttonImport_Click reads the
 * first selected item's Tag, collects site files one folder level below it and hands them to
 * ImportView. Only if that dialog returns OK are its chosen paths copied into the field exposed by
 * SiteFilePaths. The system close command is blocked, so the dialog ends only through its Exit or
 * Import buttons.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using eXport.APIs.ReportModule.PDF;

using eXport.GUIs.DataPresentation;

using eXport.Structure;
using static eXport.Structure.CommonStructure;
using eXport.Properties;
using eXport.APIs.DatabaseModule;

namespace eXport.GUIs.Main
{
    public partial class ImportUSBDrive : Form
    {
        public ImportUSBDrive()
        {
            this.InitializeComponent();
            this.initLocalizationText();
            bool isUSBIsCorrectFormat = false;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // A drive is listed only if it is ready, removable, and contains none of the three
                // device files that CheckUSBType looks for.
                if (drive.IsReady && drive.DriveType == DriveType.Removable
                    && CheckUSBType(drive.RootDirectory.ToString()) == false)
                {
                    listViewUSBDrive.Items.Add(string.Format("{0} ({1})", drive.VolumeLabel, drive.Name));
                    // Tag holds the data-directory path that buttonImport_Click reads back;
                    // whether that directory exists is not checked here.
                    listViewUSBDrive.Items[listViewUSBDrive.Items.Count - 1].Tag =
                        Path.Combine(drive.RootDirectory.ToString(), global::eXport.Properties.Resources.USB_DATA_DIRECTORY);
                    listViewUSBDrive.Items[listViewUSBDrive.Items.Count - 1].ImageIndex = 0;
                    isUSBIsCorrectFormat = true;
                }
            }
            // Replaces the text set by initLocalizationText with either the procedure message or
            // the not-found message.
            if(isUSBIsCorrectFormat == true)
            {
                labelProcedure.Text = global::eXport.Localization.GlobalStrings.ExportUSBDrive_Procedure;
            }
            else
            {
                labelProcedure.Text = global::eXport.Localization.GlobalStrings.ExportUSBDrive_NotFound;
            }
           
        }
        /// <summary>
        /// Returns true when any file under the root, found recursively by pattern, matches one of
        /// three device file names once the root prefix is removed, compared ignoring case. With
        /// root E:\ and a found file E:\Name, the comparison uses Name.
        /// </summary>
        private bool CheckUSBType(string driveInfo)
        {
            string[] USBListDirectory;
            List<string> found = new List<string>();
            CollectFiles(driveInfo, Database_1_0.DEVICE_WP_DRIVE_FILETYPE, found);
            USBListDirectory = found.ToArray();
            foreach (string file in USBListDirectory)
            {
                if (file.Replace(driveInfo, "").ToUpper() == Database_1_0.DEVICE_WP_DRIVE_FILE_1.ToUpper() 
                    || file.Replace(driveInfo, "").ToUpper() == Database_1_0.DEVICE_WP_DRIVE_FILE_2.ToUpper() 
                    || file.Replace(driveInfo, "").ToUpper() == Database_1_0.DEVICE_WP_DRIVE_FILE_3.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Collects matching files depth-first. A directory that throws UnauthorizedAccessException
        /// is skipped, together with any part of it not yet visited. Any other exception propagates
        /// to the caller.
        /// </summary>
        private static void CollectFiles(string dir, string pattern, List<string> files)
        {
            try
            {
                files.AddRange(Directory.GetFiles(dir, pattern));
                foreach (string sub in Directory.GetDirectories(dir))
                {
                    CollectFiles(sub, pattern, files);
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
        #region Controls
        private void buttonExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            List<string> file_paths = new List<string>();
            // With nothing selected, the dialog warns and stays open.
            if(listViewUSBDrive.SelectedItems.Count == 0)
            {
                CustomMessageBox.Show(global::eXport.Localization.GlobalStrings.MessageBox_Select_USB,
                        global::eXport.Localization.GlobalStrings.MessageBox_Warning,
                        CustomMessageBox.CustomButtons.OK,
                        CustomMessageBox.CustomIcon.Warning);
                return;
            }
            // A missing data directory leaves the list empty, and ImportView is still shown with
            // no files.
            if (Directory.Exists((string)listViewUSBDrive.SelectedItems[0].Tag))
            {
                foreach (string siteName_path in Directory.GetDirectories((string)listViewUSBDrive.SelectedItems[0].Tag))
                {
                    // Only the top level of each site folder is searched, for files with the site
                    // database extension.
                    foreach (string file_path in Directory.GetFiles(siteName_path, string.Format("*{0}", global::eXport.Properties.Resources.WIREXPERT_SITE_DATABASE_EXT)))
                    {
                        file_paths.Add(file_path);
                    }
                }
            }
            ImportView import_view = new ImportView(file_paths.ToArray());
            if (import_view.ShowDialog() == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
                // Before a successful import, this list is the empty one created with the field.
                this.file_paths = import_view.SiteFilePaths;
            }else{
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }
        #endregion

        public List<string> SiteFilePaths 
        {
            get
            {
                return file_paths;
            }
        }

        #region Overrided Methods
        /// <summary>
        /// Overrided to disable exit function in taskbar.
        /// </summary>
        /// <param name="m"> Windows message </param>
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CLOSE = 0xF060;

            if (m.Msg == WM_SYSCOMMAND)
            {
                // The system uses the low four bits of wParam, so they are masked off before
                // comparing with SC_CLOSE. Dropping this message makes the dialog ignore the
                // title-bar close button and Alt+F4.
                int command = m.WParam.ToInt32() & 0xfff0;
                if (command == SC_CLOSE)
                    return;
            }
            base.WndProc(ref m);
        }
        #endregion
        /// <summary>
        /// Initializes the localization text for form.
        /// </summary>
        private void initLocalizationText()
        {
            this.Text = global::eXport.Localization.GlobalStrings.Menustrip_Import;
            labelProcedure.Text            = global::eXport.Localization.GlobalStrings.ImportUSBDrive_Procedure;
            buttonImport.Text              = global::eXport.Localization.GlobalStrings.Menustrip_Import;
            buttonExit.Text                = global::eXport.Localization.GlobalStrings.Menustrip_Exit;
        }
    }
}
