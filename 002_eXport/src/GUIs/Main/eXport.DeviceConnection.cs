/*
 * Detects the connected instrument by looking for three marker files on ready removable drives,
 * and switches the status bar and menus between the connected and disconnected states. When the
 * marker files are absent and the device status is disconnected, it falls back to initDevice under
 * an 8-second one-shot timer. If that timer fires, it shows an error dialog, resets the WcesComm
 * service on Windows 10 and restarts the application. It also lets the user pick a directory for
 * LBT files, stored as one line in LBTFilePath.txt under the parent of the roaming AppData folder,
 * and converts short arrays into pass/fail results.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using eXport.Structure;
using eXport.Localization;
using System.Drawing.Printing;
using System.Threading;
using System.Diagnostics;
using eXport.APIs.DatabaseModule;
using Microsoft.Win32;
using System.IO;
using eXport.APIs.DeviceModule.CM600;
using ICSharpCode.SharpZipLib.Zip;


namespace eXport.GUIs.Main
{
    public partial class eXport : System.Windows.Forms.Form
    {
        #region Initiate Device and WMDC

        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            // Forces a full collection on the worker thread, then hands the argument back
            // unchanged so the completed handler receives it as e.Result.
            GC.Collect();
            e.Result = e.Argument;

        }

        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        public void CreateAndWrite(string Message, string FileName)
        {
            try
            {
                // Passing false truncates any existing file, so the file ends up holding only
                // Message and a line break; any I/O failure is traced rather than thrown to the
                // caller.
                using (TextWriter writer = new StreamWriter(FileName, false))
                {
                    writer.WriteLine(Message);
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
            }
        }

        public string ReadPath(string path)
        {
            try
            {
                // Only the first line is read, because CreateAndWrite stores the path as a single
                // line. The result goes into the class field line, which this method does not
                // reset first. If the file is missing or unreadable, the value left from an
                // earlier call (or null) is returned.
                StreamReader sr = new StreamReader(path);
                //Read the first line of text
                line = sr.ReadLine();

                //close the file
                sr.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
            finally
            {
                Console.WriteLine("Executing finally block.");
            }
            return line;
        }

        private static bool IsWindows10()
        {
            // Windows 10 is recognised by the ProductName text under CurrentVersion starting with
            // "Windows 10", not by a version number.
            var reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
            string productName = (string)reg.GetValue("ProductName");
            return productName.StartsWith("Windows 10");
        }

        private void OntimerelapsedModal(Object state)
        {
            try
            {
                // Runs on a thread-pool thread when the 8-second timer in
                // connectToDeviceToolStripMenuItem_Click expires before initDevice returns. It
                // clears the keep-alive flag and releases the sync object and the RAPI session
                // before reporting the error.
                bKeepAlive = false;

                if (activesync != null)
                {
                    activesync.Dispose();
                }
                CeRapiUninit();
                timeoutModal.Dispose();

                WMDCError eXport_WMDCError = new WMDCError();
                eXport_WMDCError.ShowDialog();


            }
            finally
            {
                // The finally block runs even if the dialog or the cleanup throws. Every timeout
                // therefore ends in a service reset, a 500 ms pause to let the batch file start,
                // and a restart of the application.
                reset_WMDC_servicesettings();
                Thread.Sleep(500);
                Application.Restart();
            }
        }


        #endregion

        private void connectToDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is cleared first so that it stays false unless the drive scan below finds
            // all three marker files.
            Database_1_0.IS_DEVICE_WP_CONNECTED = false;

            if (IsDevice_Woodpecker_Connected())
            {
                Database_1_0.IS_DEVICE_WP_CONNECTED = true;
                Database_1_0.IS_DEVICE_WP_CONN_INITIALIZE = true;

                toolStripStatusLabelConnectionStatus.Text = GlobalStrings.Statusbar_Connected;
                toolStripStatusLabelConnectionImage.Image = global::eXport.Properties.Resources.connected32x32;
                toolStripSplitButtonDeviceControl.Enabled = true;
                connectToDeviceToolStripMenuItem.Enabled = false; // Disable connect to instrument button
                deviceInformationToolStripMenuItem.Enabled = true;
                remoteDisplayToolStripMenuItem.Visible = false;

                // The menu changes above disable the connect item and enable device information.
                // IsDevice_Woodpecker_Active reverses them when the marker files disappear.
                DeviceInfoStatus.devicestatus = DeviceInfoStatus.Status.CONNECTED;
            }
            else if ((DeviceInfoStatus.devicestatus == DeviceInfoStatus.Status.DISCONNECTED) && activesync == null)
            {
                // One-shot timer: its due time is 8000 ms and its period is Infinite, so
                // OntimerelapsedModal runs at most once. Disposing it after initDevice returns
                // stops the callback if it has not yet fired.
                timeoutModal = new System.Threading.Timer(new System.Threading.TimerCallback(OntimerelapsedModal), null, 8000, System.Threading.Timeout.Infinite);

                initDevice();

                timeoutModal.Dispose();
            }
            else if ((DeviceInfoStatus.devicestatus == DeviceInfoStatus.Status.DISCONNECTED) && activesync != null)
            {
                // A disconnected status together with an existing sync object means an earlier
                // initialisation left the object in place, so only a cable prompt is shown instead
                // of starting again.
                CustomMessageBox.Show("Connect the device to PC using USB cable");
            }
        }

        #region Device_Connection_Check

        private bool IsDevice_Woodpecker_Connected()
        {
            // The three flags live outside the drive loop, so the marker files may sit on
            // different removable drives. The scan succeeds once all three have been seen
            // anywhere.
            bool isConnected = false, isConnected_Src = false, isConnected_Cache = false;

            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo d in allDrives)
            {
                // The non-short-circuit & still evaluates DriveType for drives that are not ready;
                // only ready removable drives are searched.
                if (d.IsReady == true & d.DriveType == DriveType.Removable)
                {
                    // Only the top level of each drive root is searched, filtered by the
                    // configured file pattern.
                    string[] strAllFiles = Directory.GetFiles(d.RootDirectory.ToString(), Database_1_0.DEVICE_WP_DRIVE_FILETYPE, SearchOption.TopDirectoryOnly);
                    foreach (string strFile in strAllFiles)
                    {
                        // Removing the root leaves the bare file name, for example "E:\NAME.EXT"
                        // becomes "NAME.EXT". The name is compared without regard to case, and the
                        // matching drive root is stored for later use.
                        if (strFile.Replace(d.RootDirectory.ToString(), "").ToUpper() == Database_1_0.DEVICE_WP_DRIVE_FILE_1.ToUpper())
                        {
                            isConnected = true;
                            DEVICE_DRIVE_NAME_1 = d.RootDirectory.ToString();
                        }
                        else if (strFile.Replace(d.RootDirectory.ToString(), "").ToUpper() == Database_1_0.DEVICE_WP_DRIVE_FILE_2.ToUpper())
                        {
                            isConnected_Src = true;
                            DEVICE_DRIVE_NAME_2 = d.RootDirectory.ToString();
                        }
                        else if (strFile.Replace(d.RootDirectory.ToString(), "").ToUpper() == Database_1_0.DEVICE_WP_DRIVE_FILE_3.ToUpper())
                        {
                            isConnected_Cache = true;
                            DEVICE_DRIVE_NAME_3 = d.RootDirectory.ToString();
                        }

                        // Checked after every file, so the method returns as soon as the third
                        // marker is found and stops scanning the remaining files and drives.
                        if (isConnected && isConnected_Src && isConnected_Cache)
                        {
                            return true;
                        }
                    }
                }
            }
            // Reached when any of the three markers was not found. The DEVICE_DRIVE_NAME fields
            // may still hold roots recorded for the markers that were found.
            return false;
        }

        /// <summary>
        /// Guard for device operations: it rescans the drives and, on failure, puts the UI back
        /// into the disconnected state. It returns true without touching the UI when the device is
        /// still present.
        /// </summary>
        private bool IsDevice_Woodpecker_Active(bool showMessage)
        {
            if (IsDevice_Woodpecker_Connected() == false)
            {
                Database_1_0.IS_DEVICE_WP_CONNECTED = false;
                connectToDeviceToolStripMenuItem.Enabled = true;
                toolStripStatusLabelConnectionStatus.Text = GlobalStrings.Statusbar_Disconnected;
                toolStripStatusLabelConnectionImage.Image = global::eXport.Properties.Resources.offline32x32;
                connectToDeviceToolStripMenuItem.Enabled = true;
                deviceInformationToolStripMenuItem.Enabled = false;
                remoteDisplayToolStripMenuItem.Visible = false;

                DeviceInfoStatus.devicestatus = DeviceInfoStatus.Status.DISCONNECTED;

                // Callers pass false to update the status silently, for example during background
                // checks, and true when a user action needs the device.
                if (showMessage == true)
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Instrument_Not_Connected, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }

                return false;
            }
            return true;
        }

        #endregion

        #region Reset Services settings

        private void reset_WMDC_servicesettings()
        {
            // Nothing is done on other Windows versions.
            if (IsWindows10())
            {
                string path = Path.GetTempPath();
                // Any earlier test.bat is deleted and rewritten, so the batch file always holds
                // exactly the five commands below.
                string filePath = System.IO.Path.Combine(path, "test.bat");
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                StreamWriter streamWriter = new StreamWriter(filePath);
                {
                    // The batch file sets WcesComm to delayed automatic start, runs it under the
                    // LocalSystem account as its own interactive process, and then stops and
                    // starts it so the new settings take effect.
                    streamWriter.WriteLine("sc config \"WcesComm\" start= delayed-auto");
                    streamWriter.WriteLine("sc config \"WcesComm\" obj= \"localsystem\"");
                    streamWriter.WriteLine("sc config \"WcesComm\" type= own type= interact");
                    streamWriter.WriteLine("net stop WcesComm");
                    streamWriter.WriteLine("net start WcesComm");

                    streamWriter.Flush();
                    streamWriter.Close();
                    streamWriter.Dispose();
                    streamWriter = null;
                }
                // Started through the shell, which runs the .bat file. The method returns without
                // waiting for the commands to finish.
                Process.Start(filePath);
            }

        }
        #endregion

        private void toolStripLBTDirectoryPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbDlg = new FolderBrowserDialog();

            tempPathforLBT2 = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            int lastIndex = tempPathforLBT2.LastIndexOf('\\');
            if (lastIndex != -1)
            {
                tempPathforLBT2 = tempPathforLBT2.Substring(0, lastIndex);
            }



            // JReporter equal to 1 chooses the JReporter settings folder; every other value
            // chooses eXportCloud. temp_Path keeps that folder as the fallback shown to the user.
            if (JReporter == 1)
            {
                tempPathforLBT2 += "\\JReporter";
                temp_Path = tempPathforLBT2;
            }
            else
            {
                tempPathforLBT2 += "\\eXportCloud";
                temp_Path = tempPathforLBT2;
            }



            tempPathforLBT2 += "\\LBTFilePath.txt"; foundPath = ReadPath(tempPathforLBT2);

            // The dialog text shows the path saved earlier if LBTFilePath.txt yielded a non-empty
            // line; otherwise it shows the settings folder.
            if (foundPath != null && foundPath != String.Empty)
            {
                fbDlg.Description =
                string.Format("{0} ", "Select Directory for storing LBT files" + Environment.NewLine + GlobalStrings.TextCurrentPath + " " + foundPath);
            }

            else
            {
                fbDlg.Description =
                string.Format("{0} ", "Select Directory for storing LBT files" + Environment.NewLine + GlobalStrings.TextCurrentPath + " " + temp_Path);
            }

            // Nothing is saved if the dialog is cancelled.
            if (fbDlg.ShowDialog() == DialogResult.OK)
            {
                this.LBTPath = fbDlg.SelectedPath;

                if (JReporter == 1)
                {

                    int len = LBTPath.Length;
                    // A three-character path is a drive root such as "D:\". A subfolder is
                    // appended, giving "D:\MYLBT", so LBT files are not stored directly in the
                    // root.
                    if (len == 3)
                    {
                        LBTPath += "MYLBT";
                        if (!Directory.Exists(LBTPath))
                        {
                            Directory.CreateDirectory(LBTPath);
                        }

                        tempPathforLBT = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        int lastIndex1 = tempPathforLBT.LastIndexOf('\\');
                        if (lastIndex1 != -1)
                        {
                            tempPathforLBT = tempPathforLBT.Substring(0, lastIndex1);
                        }
                        // The settings folder is created before LBTFilePath.txt is written,
                        // because StreamWriter does not create missing directories and
                        // CreateAndWrite would only trace the error.
                        if (!Directory.Exists(Path.Combine(tempPathforLBT, "JReporter")))
                        {
                            Directory.CreateDirectory(Path.Combine(tempPathforLBT, "JReporter"));
                        }

                        tempPathforLBT = (tempPathforLBT + "\\JReporter");
                        _dir = (tempPathforLBT);
                        if (!System.IO.Directory.Exists(_dir))
                        {
                            System.IO.Directory.CreateDirectory(_dir);
                        }
                        tempPathforLBT += "\\LBTFilePath.txt";

                        // The chosen path is written as one line, which ReadPath reads back as the
                        // current path the next time this dialog opens.
                        CreateAndWrite(LBTPath, tempPathforLBT);
                    }
                    else
                    {


                        // A path that is not a drive root is saved as selected, with no subfolder
                        // added.
                        tempPathforLBT = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        int lastIndex2 = tempPathforLBT.LastIndexOf('\\');
                        if (lastIndex2 != -1)
                        {
                            tempPathforLBT = tempPathforLBT.Substring(0, lastIndex2);
                        }
                        if (!Directory.Exists(Path.Combine(tempPathforLBT, "JReporter")))
                        {
                            Directory.CreateDirectory(Path.Combine(tempPathforLBT, "JReporter"));
                        }

                        // This branch spells the folder as "Jreporter". On a case-insensitive
                        // Windows file system it resolves to the JReporter folder created just
                        // above.
                        tempPathforLBT = (tempPathforLBT + "\\Jreporter");
                        _dir = (tempPathforLBT);
                        if (!System.IO.Directory.Exists(_dir))
                        {
                            System.IO.Directory.CreateDirectory(_dir);
                        }
                        tempPathforLBT += "\\LBTFilePath.txt";

                        CreateAndWrite(LBTPath, tempPathforLBT);
                    }

                }
                else
                {


                    // The eXportCloud branch repeats the JReporter handling but uses the
                    // eXportCloud settings folder.
                    int len = LBTPath.Length;

                    // Same drive-root rule as above: "D:\" becomes "D:\MYLBT" and that folder is
                    // created if needed.
                    if (len == 3)
                    {
                        LBTPath += "MYLBT";
                        if (!Directory.Exists(LBTPath))
                        {
                            Directory.CreateDirectory(LBTPath);
                        }

                        tempPathforLBT = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        int lastIndex1 = tempPathforLBT.LastIndexOf('\\');
                        if (lastIndex1 != -1)
                        {
                            tempPathforLBT = tempPathforLBT.Substring(0, lastIndex1);
                        }
                        if (!Directory.Exists(Path.Combine(tempPathforLBT, "eXportCloud")))
                        {
                            Directory.CreateDirectory(Path.Combine(tempPathforLBT, "eXportCloud"));
                        }

                        tempPathforLBT = (tempPathforLBT + "\\eXportCloud");
                        _dir = (tempPathforLBT);
                        if (!System.IO.Directory.Exists(_dir))
                        {
                            System.IO.Directory.CreateDirectory(_dir);
                        }
                        tempPathforLBT += "\\LBTFilePath.txt";

                        CreateAndWrite(LBTPath, tempPathforLBT);
                    }
                    else
                    {


                        // A non-root selection is stored unchanged under the eXportCloud settings
                        // folder.
                        tempPathforLBT = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        int lastIndex2 = tempPathforLBT.LastIndexOf('\\');
                        if (lastIndex2 != -1)
                        {
                            tempPathforLBT = tempPathforLBT.Substring(0, lastIndex2);
                        }
                        if (!Directory.Exists(Path.Combine(tempPathforLBT, "eXportCloud")))
                        {
                            Directory.CreateDirectory(Path.Combine(tempPathforLBT, "eXportCloud"));
                        }

                        tempPathforLBT = (tempPathforLBT + "\\eXportCloud");
                        _dir = (tempPathforLBT);
                        if (!System.IO.Directory.Exists(_dir))
                        {
                            System.IO.Directory.CreateDirectory(_dir);
                        }
                        tempPathforLBT += "\\LBTFilePath.txt";

                        CreateAndWrite(LBTPath, tempPathforLBT);
                    }

                }

            }
        }

      
        /// <summary>
        /// Maps a raw connection map to exactly 12 results. value must hold at least 12 elements,
        /// or indexing throws; any elements beyond the twelfth are ignored.
        /// </summary>
        public static global::eXport.Structure.CommonStructure.ResultType[] CreateconnectMapResult(short[] value)
        {
            global::eXport.Structure.CommonStructure.ResultType[] returnConnectMapResult = new global::eXport.Structure.CommonStructure.ResultType[12];

            for (int i = 0; i < 12; ++i)
            {
                // Only an exact match with the numeric value of PASS gives PASS; any other value,
                // including codes for other ResultType members, becomes FAIL.
                returnConnectMapResult[i] = (value[i] == (short)global::eXport.Structure.CommonStructure.ResultType.PASS) ? global::eXport.Structure.CommonStructure.ResultType.PASS : global::eXport.Structure.CommonStructure.ResultType.FAIL;
            }
            return returnConnectMapResult;
        }

     
    }
}
