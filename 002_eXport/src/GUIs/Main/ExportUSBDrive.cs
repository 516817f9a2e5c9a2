/*
 * Lets the user choose a ready removable drive as an export target. The constructor lists each
 * such drive and stores its root joined to the USB_LBT_DIRECTORY resource as the item's Tag.
 * Export then acts on the first selected item according to the type given at construction. For the
 * two label list types it writes the text set through LabelList into a file named from the text
 * box. For a software upgrade it only records the drive root for SelectedUSBDrive. Drives
 * formatted as NTFS are refused with a message.
 */
using eXport.Localization;
using eXport.Properties;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace eXport.GUIs.Main
{
    public partial class ExportUSBDrive : Form
    {
        #region Enum

        /// <summary>
        /// Defines the supported types of export
        /// </summary>
        public enum ExportType
        {
            /// <summary>
            /// Label_List and AXT_Label_List both save label_list_data and differ only in the file
            /// extension; Upgrade_Device_Software writes nothing and only records the drive root.
            /// </summary>
            Label_List,             /// <summary>Label List</summary>
            Upgrade_Device_Software, /// <summary>Upgrade Device Software</summary>
            AXT_Label_List          /// <summary>AXT Label List</summary>
        };

        #endregion

        #region Member Variable

        /// <summary>
        /// Written to the label list file as it is; if it is never set through LabelList, the file
        /// is created empty.
        /// </summary>
        string label_list_data;
        /// <summary>
        /// Set in the constructor and read again in Export to decide what to write.
        /// </summary>
        ExportType export_type;
        /// <summary>
        /// Set only for Upgrade_Device_Software; it stays null for the other types and when the
        /// dialog is cancelled.
        /// </summary>
        string drive_name;
        /// <summary>
        /// File system name of the chosen drive, used only to reject NTFS.
        /// </summary>
        string f_type;

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="export_type">the export type</param>
        public ExportUSBDrive(ExportType export_type)
        {
            InitializeComponent();

            initLocalizationText();

            this.export_type = export_type;
            bool b_found = false;

            // The three cases list drives in the same way and differ only in whether the file name
            // box is enabled; Label_List leaves the box at its designer state.
            switch (export_type)
            {
                case ExportType.Label_List:
                    DriveInfo[] dinfo_label_list_set = DriveInfo.GetDrives();
                    foreach (DriveInfo drive in dinfo_label_list_set)
                    {
                        // IsReady is checked first because reading VolumeLabel on a drive that is
                        // not ready throws.
                        if (drive.IsReady == true && drive.DriveType == DriveType.Removable )                        
                        {
                            // The display text is "label (root)", e.g. "STICK (E:\)"; Export
                            // parses the root back out of the parentheses, so this format must
                            // stay in step with that regex.
                            listViewUSBDrive.Items.Add(string.Format("{0} ({1})", drive.VolumeLabel, drive.Name));
                            listViewUSBDrive.Items[listViewUSBDrive.Items.Count - 1].Tag = Path.Combine(drive.RootDirectory.ToString(), Resources.USB_LBT_DIRECTORY);
                            listViewUSBDrive.Items[listViewUSBDrive.Items.Count - 1].ImageIndex = 0;
                            b_found = true;
                        }
                    }
                    break;
                case ExportType.AXT_Label_List:
                    textBoxLabelListFilename.Enabled = true;
                    DriveInfo[] dinfo_axt_list_set = DriveInfo.GetDrives();
                    foreach (DriveInfo drive in dinfo_axt_list_set)
                    {
                        if (drive.IsReady == true && drive.DriveType == DriveType.Removable )                        
                        {
                            listViewUSBDrive.Items.Add(string.Format("{0} ({1})", drive.VolumeLabel, drive.Name));
                            listViewUSBDrive.Items[listViewUSBDrive.Items.Count - 1].Tag = Path.Combine(drive.RootDirectory.ToString(), Resources.USB_LBT_DIRECTORY);
                            listViewUSBDrive.Items[listViewUSBDrive.Items.Count - 1].ImageIndex = 0;
                            b_found = true;
                        }
                    }
                    break;
                case ExportType.Upgrade_Device_Software:
                    textBoxLabelListFilename.Enabled = false;
                    DriveInfo[] dinfo_upgrade_device_set = DriveInfo.GetDrives();
                    foreach (DriveInfo drive in dinfo_upgrade_device_set)
                    {
                        if (drive.IsReady == true && drive.DriveType == DriveType.Removable)
                        {
                            listViewUSBDrive.Items.Add(string.Format("{0} ({1})", drive.VolumeLabel, drive.Name));
                            listViewUSBDrive.Items[listViewUSBDrive.Items.Count - 1].Tag = Path.Combine(drive.RootDirectory.ToString(), Resources.USB_LBT_DIRECTORY);
                            listViewUSBDrive.Items[listViewUSBDrive.Items.Count - 1].ImageIndex = 0;
                            b_found = true;
                        }
                    }
                    break;
                default:
                    break;
            }

            // if the drive is found  
            if (b_found)
            {
                // Replaces the procedure text set by initLocalizationText, so an empty drive list
                // shows the not-found message instead.
                labelProcedure.Text = GlobalStrings.ExportUSBDrive_Procedure;
            }
            // the drive is not found
            else
            {
                labelProcedure.Text = GlobalStrings.ExportUSBDrive_NotFound;
            }
        }

        #endregion

        #region Public Functions

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // if the user haven't choose listview
            if (listViewUSBDrive.SelectedItems.Count == 0)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Select_USB, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
                return;
            }

            // The greedy match takes the text inside the last pair of parentheses, so "STICK
            // (E:\)" gives group 1 "E:\", which DriveInfo accepts; only the first selected item is
            // used.
            Regex regexDev = new Regex(@".*[(](.*)[)]");
            Match match = regexDev.Match(listViewUSBDrive.SelectedItems[0].Text);
            string str_temp = match.Groups[1].Value;
            DriveInfo drive_info = new DriveInfo(str_temp);
            f_type = drive_info.DriveFormat.ToString();
            if (f_type != "NTFS")
            {

                switch (export_type)
                {
                    case ExportType.Label_List:
                        // An empty name keeps the dialog open. Otherwise the text is used as
                        // typed, with the resource extension appended.
                        if (textBoxLabelListFilename.Text == string.Empty)
                        {
                            CustomMessageBox.Show(GlobalStrings.ExportUSBDrive_Label_Name_Procedure, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
                            return;
                        }

                        // The Tag path is created when it is missing, so that the StreamWriter
                        // below can open its file there.
                        if (!Directory.Exists((string)listViewUSBDrive.SelectedItems[0].Tag))
                        {
                            Directory.CreateDirectory((string)listViewUSBDrive.SelectedItems[0].Tag);
                        }

                        // StreamWriter creates or overwrites the file, and the using block flushes
                        // and closes it before the dialog closes.
                        using (StreamWriter file = new StreamWriter(Path.Combine((string)listViewUSBDrive.SelectedItems[0].Tag, string.Format("{0}{1}", textBoxLabelListFilename.Text, Resources.LABEL_LIST_EXT))))
                        {
                            file.Write(label_list_data);
                        }
                        break;
                    case ExportType.AXT_Label_List:
                        if (textBoxLabelListFilename.Text == string.Empty)
                        {
                            CustomMessageBox.Show(GlobalStrings.ExportUSBDrive_Label_Name_Procedure, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
                            return;
                        }

                        if (!Directory.Exists((string)listViewUSBDrive.SelectedItems[0].Tag))
                        {
                            Directory.CreateDirectory((string)listViewUSBDrive.SelectedItems[0].Tag);
                        }

                        // Same as Label_List, except that the AXT_LBT_EXT extension is used.
                        using (StreamWriter file = new StreamWriter(Path.Combine((string)listViewUSBDrive.SelectedItems[0].Tag, string.Format("{0}{1}", textBoxLabelListFilename.Text, Resources.AXT_LBT_EXT))))
                        {
                            file.Write(label_list_data);
                        }
                        break;
                    case ExportType.Upgrade_Device_Software:
                        // Only the drive root is kept, e.g. a Tag of E:\ joined with the directory
                        // resource yields E:\.
                        drive_name = Path.GetPathRoot((string)listViewUSBDrive.SelectedItems[0].Tag);
                        break;
                    default:
                        break;
                }


                // Reached for every non-NTFS type, so the caller sees OK only after the chosen
                // type's work is done.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // On NTFS nothing is written and drive_name stays unset; the dialog closes when
                // the message box returns OK.
                DialogResult dr = CustomMessageBox.Show(GlobalStrings.MessageBox_Detect_USB, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
                if (dr == DialogResult.OK)
                {
                    this.Close();
                }
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // user cancelled the dialog
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Write-only; the caller supplies the text to save before showing the dialog.
        /// </summary>
        public string LabelList { set { this.label_list_data = value; } }

        /// <summary>
        /// Gets the selected USB drive
        /// </summary>
        public string SelectedUSBDrive { get { return drive_name; } }

        #endregion

        #region Window Procedure Function

        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x112;
            const int SC_MOVE = 0xF010;
            switch (m.Msg)
            {
                case WM_SYSCOMMAND:
                    // The low four bits are masked off because the system uses them; returning
                    // early blocks the move command.
                    int command = m.WParam.ToInt32() & 0xfff0;
                    if (command == SC_MOVE)
                        return;
                    break;
            }
            base.WndProc(ref m);
        }

        #endregion

        #region Private Function

        /// <summary>
        /// The constructor replaces the procedure text set here once the drive search finishes.
        /// </summary>
        private void initLocalizationText()
        {
            this.Text = GlobalStrings.LBT_Export_USB;
            labelProcedure.Text = GlobalStrings.ExportUSBDrive_Procedure;
            buttonExport.Text = GlobalStrings.Menustrip_Export;
            buttonExit.Text = GlobalStrings.Menustrip_Exit;
        }

        #endregion
    }
}
