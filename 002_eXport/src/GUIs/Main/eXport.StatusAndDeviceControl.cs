/*
 * Part of the main form that drives its status bar, the fiber direction labels, device information
 * and the progress indicator, and that lists files on a connected device. Device files are read by
 * one of two routes chosen by Database_1_0.IS_DEVICE_WP_CONNECTED: when it is set they are copied
 * from a local drive path, otherwise through the wxpert RAPI connection between CeRapiInit and
 * CeRapiUninit. Status changes pass through updateAppStatus and updateDeviceStatusIndication,
 * which apply their changes inside Invoke. Several form fields carry state between calls:
 * lenthUnit, the length totals, startTime, previous_progress, status_msg_box and hover_node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using eXport.APIs.DatabaseModule;
using eXport.Properties;
using eXport.Structure;
using eXport.GUIs.Miscellaneous;
using eXport.Localization;

using ZedGraph;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Diagnostics;
using System.Devices;
using System.Threading;
using Microsoft.Win32;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Truncates only names longer than 13 characters, and then to 12 characters, so a
        /// 13-character name is kept whole and a 14-character one loses two. The result is written
        /// to labelMPOOperator and returned from that label's text. A null name throws on Length.
        /// </summary>
        public string shortenOperator(string opname)
        {
            if (opname.Length > 13)
            {
                this.labelMPOOperator.Text = opname.Substring(0, 12);
            }

            else
            {
                this.labelMPOOperator.Text = opname;

            }

            return this.labelMPOOperator.Text;

        }

        #region Status Indicator Method

        /// <summary>
        /// Sums column 6 of every summary table row into the overallLength field and shows it with
        /// the unit. DBNull cells are skipped. A total of zero or less clears both labels and
        /// leaves lenthUnit unchanged.
        /// </summary>
        private void updateTotalRecordsIndicator(int total)
        {
            if (total > 0)
            {
                this.toolStripStatusLabelTotalRecords.Text = string.Format("  {0}: {1}", GlobalStrings.Statusbar_Total_Records, total);

                // overallLength is a field, not a local, so it must be zero on entry; the reset
                // after display below keeps it that way for the next call.
                for (int a = 0; a <= dgv_summary_table.Rows.Count - 1; a++)
                {
                    if (dgv_summary_table.Rows[a][6] != DBNull.Value)
                    {
                        this.overallLength = this.overallLength + Convert.ToDecimal(dgv_summary_table.Rows[a][6]);
                    }
                }

                // lenthUnit is also used by updateRecordNoIndicator, so the selected-length text
                // uses the unit chosen on the last call here.
                if (this.metermToolStripMenuItem.Checked == true)
                {
                    this.lenthUnit = "(m)";
                }

                else
                {
                    this.lenthUnit = "(ft)";
                }

                this.toolStripStatusLabelLength.Text = string.Format("  {0}:  {1}  {2}", GlobalStrings.Statusbar_Total_Length, this.overallLength, this.lenthUnit);
                // Reset so the next call does not add onto this total.
                this.overallLength = 0;
            }

            else
            {
                this.toolStripStatusLabelTotalRecords.Text = string.Empty;
                this.toolStripStatusLabelLength.Text = string.Empty;
            }
        }

        /// <summary>
        /// Adds up column 5 of the selected grid rows. The count shown is the caller's current
        /// value, not the number of selected rows. totalSelectedLength restarts at zero on every
        /// call. For example, selected values 10 and 2.5 give 12.5 followed by the unit.
        /// </summary>
        private void updateRecordNoIndicator(int current)
        {
            if (current > 0)
            {


                int selectedcount = this.dataGridViewTestResults.SelectedRows.Count;
                this.totalSelectedLength = 0;

                // The labels are rewritten on each pass, so their final text depends on the last
                // selected row. A DBNull cell there leaves only the caption. A negative value is
                // left out of the sum and the labels are not touched for it.
                for (int a = 0; a <= selectedcount - 1; a++)
                {
                    if (this.dataGridViewTestResults.SelectedRows[a].Cells[5].Value != DBNull.Value)
                    {
                        // _Overalllength holds only the current row's value, used for the sign
                        // test.
                        this._Overalllength = Convert.ToDecimal(this.dataGridViewTestResults.SelectedRows[a].Cells[5].Value);

                        if (_Overalllength >= 0)
                        {
                            this.totalSelectedLength = this.totalSelectedLength + Convert.ToDecimal(this.dataGridViewTestResults.SelectedRows[a].Cells[5].Value);
                            this.toolStripTotSelectedRecordLength.Text = string.Format("  {0}: {1}  {2}", GlobalStrings.Statusbar_TotalSelectedLength, this.totalSelectedLength, this.lenthUnit);

                            this.toolStripStatusLabelSelectedRow.Text = string.Format("  {0}: {1}", GlobalStrings.Statusbar_Selected_Records, current);
                        }

                    }

                    else
                    {
                        this.toolStripTotSelectedRecordLength.Text = GlobalStrings.Statusbar_TotalSelectedLength + ":";
                        this.toolStripStatusLabelSelectedRow.Text = string.Format("  {0}: {1}", GlobalStrings.Statusbar_Selected_Records, current);
                    }
                }
            }

            else
            {
                this.toolStripStatusLabelSelectedRow.Text = string.Empty;
                this.toolStripTotSelectedRecordLength.Text = string.Empty;


            }
        }

        /// <summary>
        /// Picks the label layout from two exact, case-sensitive strings. A loopback in either
        /// direction gets its own layout; every other combination, including unknown direction
        /// text, blanks the labels with dashes.
        /// </summary>
        public void hyphenloopback(string DirectionType, string looptype)
        {
            if (DirectionType == "Bi-Direction")
            {
                if (looptype == "Loopback")
                {
                    this.showBidirectionLoopback();
                }

                else
                {
                    this.showHypen();
                }
            }

            else if (DirectionType == "Single Direction")
            {
                if (looptype == "Loopback")
                {
                    this.showSingleDirectionLoopback();
                }

                else
                {
                    this.showHypen();
                }

            }

            else
            {
                this.showHypen();
            }
        }

        /// <summary>
        /// Uses the same mapping as hyphenloopback, except that the non-loopback and unknown cases
        /// restore the usual arrows instead of dashes.
        /// </summary>
        public void undo_hypen(string Direction_type, string looptype)
        {
            if (Direction_type == "Bi-Direction")
            {
                if (looptype == "Loopback")
                {
                    this.showBidirectionLoopback();
                }

                else
                {
                    this.showUsual();
                }
            }

            else if (Direction_type == "Single Direction")
            {
                if (looptype == "Loopback")
                {
                    this.showSingleDirectionLoopback();
                }

                else
                {
                    this.showUsual();
                }
            }

            else
            {
                this.showUsual();
            }
        }

        /// <summary>
        /// The chained assignments give every listed label the same dash text. The fiber summary
        /// labels are not touched.
        /// </summary>
        public void showHypen()
        {
            labelFiberF2W1L2RLoss.Text = "     -";



            labelF1W1L2R.Text =
            labelF2W1L2R.Text =
            labelF1W1R2L.Text =
            labelF2W1R2L.Text = "     -";

            labelFiberF2W1L2RLimit.Text =
            labelFiberF2W1L2RMargin.Text =
            labelFiberF1W1R2LLimit.Text =
            labelFiberF1W1R2LLoss.Text =
            labelFiberF1W1R2LMargin.Text =

            labelF1W2L2R.Text =
            labelF2W2L2R.Text =
            labelFiberF2W2L2RLoss.Text =
            labelFiberF2W2L2RLimit.Text =
            labelFiberF2W1L2RMargin.Text =
            labelF2W2R2L.Text =
            labelF1W2R2L.Text =
            labelFiberF2W2R2LMargin.Text = "     -";
        }

        /// <summary>
        /// Only the eight direction labels and the two fiber summary labels are reset. The loss,
        /// limit and margin labels that showHypen set to a dash keep that dash here.
        /// </summary>
        public void showUsual()
        {
            labelF1W1L2R.Text = "L->R";
            labelF2W1L2R.Text = "L->R";
            labelF1W1R2L.Text = "R->L";
            labelF2W1R2L.Text = "R->L";
            labelF1W2L2R.Text = "L->R";
            labelF2W2L2R.Text = "L->R";
            labelF1W2R2L.Text = "R->L";
            labelF2W2R2L.Text = "R->L";
            this.labelFiberSummaryW1L2RF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
            this.labelFiberSummaryW1R2LF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
        }

        /// <summary>
        /// In a bidirectional loopback only fiber 1 carries a direction, shown as A-&gt;B and
        /// B-&gt;A in both the W1 and W2 groups. Fiber 2 shows a dash.
        /// </summary>
        public void showBidirectionLoopback()
        {
            labelF1W1L2R.Text = "A->B";
            labelF2W1L2R.Text = "     -";
            labelF1W1R2L.Text = "B->A";
            labelF2W1R2L.Text = "     -";

            labelF1W2L2R.Text = "A->B";
            labelF2W2L2R.Text = "     -";
            labelF1W2R2L.Text = "B->A";
            labelF2W2R2L.Text = "     -";
            this.labelFiberSummaryW1L2RF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
            this.labelFiberSummaryW1R2LF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
        }

        /// <summary>
        /// A single-direction loopback shows no direction on any of the eight labels.
        /// </summary>
        public void showSingleDirectionLoopback()
        {
            labelF1W1L2R.Text =
            labelF2W1L2R.Text =
            labelF1W1R2L.Text =
            labelF2W1R2L.Text =
            labelF1W2L2R.Text =
            labelF2W2L2R.Text =
            labelF1W2R2L.Text =
            labelF2W2R2L.Text = "     -";
            this.labelFiberSummaryW1L2RF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
            this.labelFiberSummaryW1R2LF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
        }
        #endregion

        #region Control Event Handler

        /// <summary>
        /// Reuses the split button's click handler so the menu item and the button take the same
        /// path.
        /// </summary>
        private void deviceInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.toolStripSplitButtonDeviceControl.PerformButtonClick();
        }

        /// <summary>
        /// Does nothing unless the device status is CONNECTED. It reads the serial number, software
        /// version, device type and calibration value into DeviceInfoStatus, then opens the
        /// information dialog. One temp file is overwritten by each of the three copies.
        /// </summary>
        private void toolStripSplitButtonDeviceControl_ButtonClick(object sender, EventArgs e)
        {
            if (DeviceInfoStatus.devicestatus == DeviceInfoStatus.Status.CONNECTED)
            {
                updateDeviceStatusIndication(DeviceInfoStatus.Status.BUSYING);
                // GetTempFileName creates the file. Each return path after this point deletes it
                // and sets the status back to CONNECTED.
                string temp_file_path = System.IO.Path.GetTempFileName();

                // A RAPI session is opened only for the non-drive route, and the same flag guards
                // every CeRapiUninit below, so opens and closes stay paired.
                if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                {
                    CeRapiInit();
                }

                // A failure here shows an error, ends the RAPI session, deletes the temp file and
                // resets the status to CONNECTED before returning.
                try
                {
                    if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                    {
                        RemoteFile.CopyFileFromDevice(wxpert, Resources.MCV_OPEN_FILEPATH, temp_file_path, true);
                    }

                    else
                    {
                        // On the drive route the device folder prefix in the resource path is
                        // replaced by the drive name.
                        File.Copy(Resources.MCV_OPEN_FILEPATH.Replace("ResidentFlash3\\", DEVICE_DRIVE_NAME_3), temp_file_path, true);
                    }

                    using (StreamReader Sreader = new StreamReader(temp_file_path))
                    {
                        // The first line is skipped. The serial is the sixth space-separated token
                        // of the second line, so a shorter line throws into the catch below.
                        Sreader.ReadLine();
                        var serial_string = Sreader.ReadLine().Split(' ');
                        DeviceInfoStatus.device_serial = serial_string[5];
                    }
                }

                catch
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_File_Object_Not_Found, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                    {
                        CeRapiUninit();
                    }

                    System.IO.File.Delete(temp_file_path);
                    updateDeviceStatusIndication(DeviceInfoStatus.Status.CONNECTED);
                    return;
                }

                // The software version is optional: any failure is swallowed, and device_softver
                // keeps whatever value it had before.
                try
                {
                    if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                    {
                        RemoteFile.CopyFileFromDevice(wxpert, Resources.SOFTVER_FILEPATH, temp_file_path, true);
                    }

                    else
                    {
                        File.Copy(Resources.SOFTVER_FILEPATH.Replace("ResidentFlash2\\", DEVICE_DRIVE_NAME_2), temp_file_path, true);
                    }

                    using (StreamReader Sreader = new StreamReader(temp_file_path))
                    {
                        // Splitting on the double quote makes index 1 the text between the first
                        // pair of quotes on the first line.
                        var sw_ver_string = Sreader.ReadLine().Split('"');
                        DeviceInfoStatus.device_softver = sw_ver_string[1];
                    }
                }

                catch
                {
                }

                try
                {
                    if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                    {
                        RemoteFile.CopyFileFromDevice(wxpert, Resources.DEVICE_CONFIG_FILEPATH, temp_file_path, true);
                    }

                    else
                    {
                        File.Copy(Resources.DEVICE_CONFIG_FILEPATH.Replace("ResidentFlash3\\", DEVICE_DRIVE_NAME_3), temp_file_path, true);
                    }

                    using (StreamReader Sreader = new StreamReader(temp_file_path))
                    {
                        // Contains("0") is true if a 0 appears anywhere in the first line, not
                        // only when the line is exactly 0.
                        if (Sreader.ReadLine().Contains("0"))
                        {
                            DeviceInfoStatus.device_type = CommonStructure.DeviceType.LOCAL.ToString();
                        }

                        else
                        {
                            DeviceInfoStatus.device_type = CommonStructure.DeviceType.REMOTE.ToString();
                        }

                        // The next two lines are skipped, so the day is read from the fourth line,
                        // the year from the fifth and the month from the sixth.
                        Sreader.ReadLine();
                        Sreader.ReadLine();
                        string month, year, day;
                        // The stored day is one less than the file value, so a line reading 15
                        // gives 14. Text that is not a number throws into the catch.
                        day = Convert.ToString(Convert.ToInt16(Sreader.ReadLine()) - 1);
                        year = Sreader.ReadLine();
                        month = Sreader.ReadLine();
                        DeviceInfoStatus.device_caldate = month + "/" + year + "/" + day;
                    }
                }

                catch
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_File_Object_Not_Found, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                    {
                        CeRapiUninit();
                    }

                    System.IO.File.Delete(temp_file_path);
                    updateDeviceStatusIndication(DeviceInfoStatus.Status.CONNECTED);
                    return;
                }

                // Normal exit: the session is closed and the status restored before the dialog
                // opens, so the modal dialog does not hold the device busy.
                if (!Database_1_0.IS_DEVICE_WP_CONNECTED)
                {
                    CeRapiUninit();
                }

                System.IO.File.Delete(temp_file_path);
                updateDeviceStatusIndication(DeviceInfoStatus.Status.CONNECTED);
                DeviceInfomation DIF = new DeviceInfomation(wxpert);
                DIF.ShowDialog(this);
            }
        }

        /// <summary>
        /// Stops any running copy of the process named in resources on the device. It then copies
        /// the remote-display program from the application folder to the device, starts it there,
        /// and launches the local host program.
        /// </summary>
        private void remoteDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateDeviceStatusIndication(DeviceInfoStatus.Status.BUSYING);

            killDeviceProc(Resources.CERDISP_PROC_NAME);

            // The session is opened here without checking IS_DEVICE_WP_CONNECTED, unlike the
            // device information path.
            CeRapiInit();

            try
            {
                RemoteFile.CopyFileToDevice(wxpert, System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), CERDISP_FILENAME), System.IO.Path.Combine(REMOTE_LOCATION, Path.GetFileName(CERDISP_FILENAME)), true);
                wxpert.CreateProcess(System.IO.Path.Combine(REMOTE_LOCATION, Path.GetFileName(CERDISP_FILENAME)), null, default(ProcessCreationFlags));

                // Blocks the UI thread for one second between starting the device program and
                // launching the local host.
                Thread.Sleep(1000);

                Process.Start(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), CERHOST_FILENAME));
            }

            catch
            {
                // Any failure along the way is reported with the same message. The session is
                // still closed and the status reset after it.
                CustomMessageBox.Show(GlobalStrings.MessageBox_Active_Sync_Not_Present, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            }

            CeRapiUninit();
            updateDeviceStatusIndication(DeviceInfoStatus.Status.CONNECTED);
        }

        #endregion

        #region File Method

        /// <summary>
        /// Returns the first line of the device config file converted to a 16-bit integer and cast
        /// to DeviceType. This method opens no RAPI session, so the RemoteFile branch relies on one
        /// already being open. Copy or conversion errors reach the caller.
        /// </summary>
        private DeviceType getDeviceConfig()
        {
            string temp_file_path = Path.GetTempFileName();

            if (Database_1_0.IS_DEVICE_WP_CONNECTED)
            {
                File.Copy(Resources.DEVICE_CONFIG_FILEPATH.Replace("ResidentFlash3", DEVICE_DRIVE_NAME_3), temp_file_path, true);
            }

            else
            {
                RemoteFile.CopyFileFromDevice(wxpert, Resources.DEVICE_CONFIG_FILEPATH, temp_file_path, true);
            }

            using (StreamReader Sreader = new StreamReader(temp_file_path))
            {
                return (DeviceType)Convert.ToInt16(Sreader.ReadLine());
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Associates the project database extension with this executable under HKEY_CLASSES_ROOT.
        /// The extension key's default value gets the type name, a DefaultIcon subkey is added, and
        /// shell\open\command is set so Windows passes the opened file as the quoted %1 argument.
        /// Writing under that root can throw if the process lacks rights.
        /// </summary>
        private void initRegistry()
        {
            string extension = Resources.EXPORT_PROJECT_DATABASE_EXT;
            string kindName = "eXport File";
            string exe = Application.ExecutablePath.ToLower() + " \"%1\"";

            RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(extension);
            key.SetValue("", kindName);

            // CreateSubKey opens the key if it already exists, so this returns the same extension
            // key.
            key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(extension);
            RegistryKey key2 = key.CreateSubKey("DefaultIcon");
            key2.SetValue("", Application.ExecutablePath + "\\Icons\\logo.ico");
            key = key.CreateSubKey("shell");
            key = key.CreateSubKey("open");
            key = key.CreateSubKey("command");
            key.SetValue("", exe);
        }

        /// <summary>
        /// Clears only the ReadOnly bit and keeps the other attributes; for example, ReadOnly plus
        /// Archive becomes Archive.
        /// </summary>
        private void setFileAttributeWithoutReadonly(string file_path)
        {
            FileAttributes attributes = File.GetAttributes(file_path);
            attributes &= ~FileAttributes.ReadOnly;
            File.SetAttributes(file_path, attributes);
        }

        #endregion

        #region Delegate-Safe Call

        /// <summary>
        /// Sets the form's status display. Ready re-enables every top-level control and decides
        /// which record labels to show from the selected tree node and the summary table. Any other
        /// status disables every top-level control except the status strip. Both branches loop over
        /// Controls only, so nested child controls are not visited directly.
        /// </summary>
        private void updateAppStatus(AppStatus app_status)
        {
            TreeNode selected_node = treeViewProject.SelectedNode;

            if (app_status == AppStatus.Ready)
            {
                if (selected_node != null && selected_node.Nodes.Count >= 0)
                {
                    // A selected node with no children and an empty summary table hides the record
                    // labels and disables the grid's context menu.
                    if (selected_node.Nodes.Count == 0 && dgv_summary_table.Rows.Count == 0)
                    {
                        this.toolStripStatusLabelTotalRecords.Visible = false;
                        this.toolStripStatusLabelSelectedRow.Visible = false;
                        this.contextMenuStripDataGrid.Enabled = false;
                    }

                    else
                    {
                        this.toolStripStatusLabelTotalRecords.Visible = true;
                        this.toolStripStatusLabelSelectedRow.Visible = true;
                        this.contextMenuStripDataGrid.Enabled = true;
                    }
                }

                else
                {
                    // With no node selected the status text label is hidden as well.
                    toolStripStatusLabelStatus.Visible = false;
                    this.toolStripStatusLabelTotalRecords.Visible = false;
                    this.toolStripStatusLabelSelectedRow.Visible = false;
                }

                foreach (Control control in Controls)
                {
                    if (!control.Enabled)
                    {
                        control.Enabled = true;
                    }
                }
            }

            else
            {
                foreach (Control control in Controls)
                {
                    if (!control.Equals(statusStrip))
                    {
                        if (control.Enabled)
                        {
                            control.Enabled = false;
                        }
                    }
                }
            }

            //show the notification box
            if (!status_msg_box.Visible)
            {
                // The notification dialog is shown for every status, Ready included; the Ready
                // case then disposes it and creates a new one.
                status_msg_box.Show(this);
            }



            // The label and dialog updates run through Invoke on the UI thread.
            this.Invoke(new MethodInvoker(delegate
            {


                switch (app_status)
                {
                    case AppStatus.Ready:

                        // Closes the notification by replacing the dialog, see
                        // DisposeNotificationfrm.
                        this.DisposeNotificationfrm(); //hides the forms when done

                        this.toolStripStatusLabelStatus.Text = GlobalStrings.AppStatus_Ready;
                        // OpenForms is looked up by form name, so this assumes the main form's
                        // Name is eXport; with no match the lookup gives null.
                        Application.OpenForms["eXport"].BringToFront();


                        break;

                    case AppStatus.Processing:


                        // Each busy case sets the dialog title and message, shows the dialog if it
                        // is hidden and sets the status label text. Most cases use this form's
                        // Text as the title.
                        status_msg_box.updateMessage(Text, GlobalStrings.AppStatus_Processing_Msg);
                        //show the notification box
                        if (!status_msg_box.Visible)
                        {
                            status_msg_box.Show(this);
                        }



                        this.toolStripStatusLabelStatus.Text = GlobalStrings.AppStatus_Busying;
                        break;

                    case AppStatus.Deleting:

                        status_msg_box.updateMessage(Text, GlobalStrings.AppStatus_Deleting_Msg);
                        //show the notification box
                        if (!status_msg_box.Visible)
                        {
                            status_msg_box.Show(this);
                        }




                        this.toolStripStatusLabelStatus.Text = GlobalStrings.AppStatus_Deleting;
                        break;

                    case AppStatus.Importing:


                        status_msg_box.updateMessage(Text, GlobalStrings.AppStatus_Importing_Msg);
                        //show the notification box
                        if (!status_msg_box.Visible)
                        {
                            status_msg_box.Show(this);
                        }




                        this.toolStripStatusLabelStatus.Text = GlobalStrings.AppStatus_Importing;
                        break;

                    case AppStatus.Merging:

                        status_msg_box.updateMessage(Text, GlobalStrings.AppStatus_Merging_Msg);

                        //show the notification box
                        if (!status_msg_box.Visible)
                        {
                            status_msg_box.Show(this);
                        }


                        this.toolStripStatusLabelStatus.Text = GlobalStrings.AppStatus_Merging;
                        break;

                    case AppStatus.Loading:

                        // The Loading case uses a fixed title instead of the form text.
                        status_msg_box.updateMessage("eXportCloud", GlobalStrings.AppStatus_Loading_Msg);

                        //show the notification box
                        if (!status_msg_box.Visible)
                        {
                            status_msg_box.Show(this);
                        }




                        this.toolStripStatusLabelStatus.Text = GlobalStrings.AppStatus_Loading;
                        break;

                    case AppStatus.UpdateSW:
                        status_msg_box.updateMessage(string.Format("{0} - {1}", AboutBox.AssemblyProduct.ToString(), "Update Device Software"), GlobalStrings.AppStatus_Processing_Msg);

                        //show the notification box
                        if (!status_msg_box.Visible)
                        {
                            status_msg_box.Show(this);
                        }

                        this.toolStripStatusLabelStatus.Text = GlobalStrings.AppStatus_Processing_Msg;
                        break;

                    case AppStatus.Cancel:

                        status_msg_box.updateMessage(Text, GlobalStrings.AppStatus_Cancel_FirmWareDownload_Msg);

                        //show the notification box
                        if (!status_msg_box.Visible)
                        {
                            status_msg_box.Show(this);
                        }

                        this.toolStripStatusLabelStatus.Text = GlobalStrings.AppStatus_Cancel_FirmWareDownload_Msg;
                        break;

                }





                // After Ready this refreshes the newly created dialog, which has not been shown.
                status_msg_box.Refresh();



            }

            ));


        }
        /// <summary>
        /// A disposed form cannot be shown again, so a new NotificationDialog is created for the
        /// next Show call.
        /// </summary>
        private void DisposeNotificationfrm()
        {
            status_msg_box.Dispose();
            status_msg_box = new NotificationDialog();
        }



        /// <summary>
        /// Sets DeviceInfoStatus.devicestatus, which the device information handler checks, and
        /// updates the connection label, its icon, the menu states and the wait cursor to match.
        /// Only DISCONNECTED, BUSYING and CONNECTED change anything; any other value does nothing.
        /// </summary>
        private void updateDeviceStatusIndication(DeviceInfoStatus.Status status)
        {
            switch (status)
            {
                case DeviceInfoStatus.Status.DISCONNECTED:

                    this.Invoke(new MethodInvoker(delegate
                    {
                        DeviceInfoStatus.devicestatus = DeviceInfoStatus.Status.DISCONNECTED;
                        toolStripStatusLabelConnectionStatus.Text = GlobalStrings.Statusbar_Disconnected;
                        toolStripStatusLabelConnectionImage.Image = Resources.offline32x32;
                        // When disconnected, only connecting is offered: device information is
                        // disabled and remote display is hidden.
                        this.connectToDeviceToolStripMenuItem.Enabled = true;
                        deviceInformationToolStripMenuItem.Enabled = false;
                        this.remoteDisplayToolStripMenuItem.Visible = false;
                        this.UseWaitCursor = false;
                    }

                    ));



                    break;

                case DeviceInfoStatus.Status.BUSYING:

                    this.Invoke((new MethodInvoker(delegate
             {
                 DeviceInfoStatus.devicestatus = DeviceInfoStatus.Status.BUSYING;

                 toolStripStatusLabelConnectionStatus.Text = GlobalStrings.Statusbar_Transferring;
                 toolStripStatusLabelConnectionImage.Image = Resources.in_progress32x32;
                 this.connectToDeviceToolStripMenuItem.Enabled = false;
                 deviceInformationToolStripMenuItem.Enabled = true;
                 // Remote display is offered only on the RAPI route, since it copies and starts a
                 // program through wxpert.
                 this.remoteDisplayToolStripMenuItem.Visible = !Database_1_0.IS_DEVICE_WP_CONNECTED;
                 this.UseWaitCursor = true;
             }

             )));

                    break;

                case DeviceInfoStatus.Status.CONNECTED:
                    this.Invoke((new MethodInvoker(delegate
            {
                DeviceInfoStatus.devicestatus = DeviceInfoStatus.Status.CONNECTED;

                toolStripStatusLabelConnectionStatus.Text = GlobalStrings.Statusbar_Connected;
                toolStripStatusLabelConnectionImage.Image = Resources.connected32x32;
                // Only the CONNECTED case re-enables the split button.
                this.toolStripSplitButtonDeviceControl.Enabled = true;
                this.connectToDeviceToolStripMenuItem.Enabled = false;
                deviceInformationToolStripMenuItem.Enabled = true;
                this.remoteDisplayToolStripMenuItem.Visible = !Database_1_0.IS_DEVICE_WP_CONNECTED;
                this.UseWaitCursor = false;
            }

            )));

                    break;
            }
        }

        /// <summary>
        /// Shows progress as a whole percentage; for example, 3 of 8 gives 37.5, cut to 37. When
        /// current equals max the bar is hidden and startTime is reset to DateTime.MinValue, which
        /// marks that no run is in progress. The same reset happens when both counts are zero.
        /// </summary>
        private void updateProgressBar(int current_count, int max_count)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                if (current_count == max_count)
                {
                    toolStripProgressBar.Visible = false;
                    toolStripStatusLabelProgressTime.Visible = false;
                    startTime = DateTime.MinValue;
                }

                else
                {
                    if (startTime == DateTime.MinValue)
                    {
                        startTime = DateTime.Now;
                    }

                    if (!toolStripProgressBar.Visible)
                    {
                        toolStripProgressBar.Visible = true;
                        toolStripStatusLabelProgressTime.Visible = true;
                    }

                    // A count of zero sets the bar to 0 but leaves the percentage text from the
                    // previous value.
                    if (current_count == 0)
                    {
                        toolStripProgressBar.Value = 0;
                    }

                    else
                    {
                        toolStripProgressBar.Value = (int)((float)current_count / (float)max_count * 100.00);
                        toolStripStatusLabelProgressTime.Text = string.Format("{0} %", toolStripProgressBar.Value);
                    }

                    // previous_progress records the last value that was a multiple of ten, so each
                    // such step is recorded once.
                    if (toolStripProgressBar.Value % 10 == 0 && toolStripProgressBar.Value != previous_progress)
                    {
                        previous_progress = toolStripProgressBar.Value;
                    }
                }
            }));
        }

        #endregion

        #region Search Method

        /// <summary>
        /// Returns -1 on any failure so callers can tell an error from an empty folder. It opens no
        /// session itself and depends on wxpert being usable.
        /// </summary>
        private int getNumberDirectories(string path)
        {
            try
            {
                string[] deviceDirs = RemoteDirectory.GetDirectories(wxpert, path);
                return deviceDirs.Length;
            }

            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Opens and closes its own RAPI session. The device returns bare names, so each one is
        /// joined to the path; for example, path P and entry D give P\D.
        /// </summary>
        private string[] getDirectories(string path)
        {
            CeRapiInit();
            string[] deviceDirs = RemoteDirectory.GetDirectories(wxpert, path);

            if (deviceDirs.Length != 0)
            {
                //Update the array element with the full directory path
                for (int i = 0; i < deviceDirs.Length; i++)
                {
                    deviceDirs[i] = System.IO.Path.Combine(path, deviceDirs[i]);
                }
            }

            CeRapiUninit();
            return deviceDirs;
        }

        /// <summary>
        /// Works like getDirectories but for files. The empty-array check is not needed here
        /// because the loop simply runs zero times.
        /// </summary>
        private string[] getFiles(string path)
        {
            CeRapiInit();
            string[] deviceDirs = RemoteDirectory.GetFiles(wxpert, path);

            for (int i = 0; i < deviceDirs.Length; i++)
            {
                deviceDirs[i] = System.IO.Path.Combine(path, deviceDirs[i]);
            }

            CeRapiUninit();
            return deviceDirs;
        }

        /// <summary>
        /// On the drive route the path argument is ignored: drive 1 is searched recursively for
        /// files with the site database extension. On the RAPI route only the top level of path is
        /// listed, the extension must match exactly (case-sensitive), and full paths are built.
        /// </summary>
        private string[] getWSDFiles(string path)
        {

            List<string> foundFiles = new List<string>();

            if (Database_1_0.IS_DEVICE_WP_CONNECTED)
            {
                string[] deviceFiles = Directory.GetFiles(DEVICE_DRIVE_NAME_1, '*' + Resources.WIREXPERT_SITE_DATABASE_EXT, SearchOption.AllDirectories);

                foreach (string reportFile in deviceFiles)
                {
                    foundFiles.Add(reportFile);
                }
            }

            else
            {
                CeRapiInit();
                string[] deviceFiles = RemoteDirectory.GetFiles(wxpert, path);

                for (int i = 0; i < deviceFiles.Length; i++)
                {
                    if (System.IO.Path.GetExtension(deviceFiles[i]) == Resources.WIREXPERT_SITE_DATABASE_EXT)
                    {
                        foundFiles.Add(System.IO.Path.Combine(path, deviceFiles[i]));
                    }
                }

                CeRapiUninit();
            }

            return foundFiles.ToArray();
        }

        #endregion

        #region Drag Drop

        /// <summary>
        /// Highlights the tree node under the cursor during a drag. AllowedEffect must be exactly
        /// Copy or Link, so a combined value is not matched. Screen coordinates are converted to
        /// client coordinates before the node lookup.
        /// </summary>
        private void treeViewProject_DragOver(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;

            if (e.AllowedEffect == DragDropEffects.Copy || e.AllowedEffect == DragDropEffects.Link)
            {
                Point targetPoint = tv.PointToClient(new Point(e.X, e.Y));

                TreeNode destinationNode = tv.GetNodeAt(targetPoint.X, targetPoint.Y);

                if (destinationNode != null)
                {
                    // hover_node keeps the last node actually hovered; it is not cleared when the
                    // cursor is over empty space.
                    hover_node = destinationNode;
                }

                if (destinationNode == null)
                {
                    return;
                }

                // Only the nodes directly above and below are reset to white, which clears the
                // previous highlight when the cursor moves by one row.
                if (destinationNode.PrevVisibleNode != null)
                {
                    destinationNode.PrevVisibleNode.BackColor = Color.White;
                }

                if (destinationNode.NextVisibleNode != null)
                {
                    destinationNode.NextVisibleNode.BackColor = Color.White;
                }

                destinationNode.BackColor = SystemColors.Highlight;
            }
        }

        #endregion
    }
}
