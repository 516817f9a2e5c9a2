/*
 * Lists the .lbt and .wsd files kept under an eXportCloud folder on a local drive in a grid, and
 * sends the user's choices to a server whose address and port come from frmLogin. Checked grid
 * rows are either uploaded by HTTP POST or deleted from disk. Checked tree nodes are either
 * deleted through the server's DeleteFiles page or downloaded into local folders. The methods
 * share form fields: the lists lines, CheckedNodes and CheckedNodesforlbt, the counters copiedcnt,
 * overWrite, download_cnt, wsdcnt and lbtcnt, and the mode flags delete, delTech and pmdel. A list
 * is filled first, then each entry is processed, and the views are refreshed only when a counter
 * equals its list's count. The delete flag picks the mode in selectedFiles and
 * Selected_filesFromServer, and delTech picks which lists are reread after a server delete.
 */
namespace eXport.GUIs.Main
{
    #region Namespaces

    using System;
    using System.IO;
    using System.Text;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using System.Data.SqlClient;
    using System.Collections.Specialized;
    using System.Net.Sockets;
    using System.Threading;
    using global::eXport.Localization;
    using System.Net;
    using System.Resources;
    using global::eXport.Properties;
    using global::eXport.GUIs.Miscellaneous;
    using System.ComponentModel;

    #endregion

    public partial class eXport : Form
    {
        /// <summary>
        /// Fills gvHeron from tblPM for the folder eXportCloud\_com\_emil under a drive root. For
        /// each drive root it either binds and stops at the first drive where that folder holds any
        /// file, or hides the data views when the folder is missing. If the folder exists but holds
        /// no files, that drive changes nothing.
        /// </summary>
        public void BindHeronGVforPM(string _com, string _emil)
        {
            // mergefile is a form field, so it is cleared here to keep files from an earlier call
            // out of this listing.
            mergefile.Clear();
            gvHeron.AllowDrop = true;
            tvHeron.AllowDrop = true;
            dragedItemText = "";
            gvHeron.AllowUserToAddRows = false;
            gvHeron.BackgroundColor = System.Drawing.Color.White;
            gvHeron.RowHeadersVisible = false;
            // Drives are tried in the order GetDrives returns them, and the folder is built from
            // each drive's root name, for example "C:\" gives C:\eXportCloud\_com\_emil.
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo d in allDrives)
            {
                drivename3PM = d.Name;
                //Directory under Docunent root folder
                dir3PM = drivename3PM + "eXportCloud\\" + _com + "\\" + _emil;
                if (Directory.Exists(dir3PM))
                {
                    //Directory information
                    dinfoPM = new DirectoryInfo(dir3PM);

                    //Merging files into a string array
                    string[] fileAryPM = Directory.GetFiles(dir3PM, "*.*", SearchOption.AllDirectories);
                    if (fileAryPM.Length > 0)
                    {
                        foreach (string _filePath3PM in fileAryPM)
                        {
                            //file information
                            FileInfo finfoPM = null;
                            finfoPM = new FileInfo(_filePath3PM);
                            mergefile.Add(finfoPM);
                        }
                        // Here the array holds every file found, of any type; the filtering to
                        // .lbt and .wsd happens only when rows are built below.
                        mergedAryPM = mergefile.ToArray();
                        //adding checkbox
                        if (PMDownload == 0 && logoutStatus == 0)
                        {
                            // The checkbox column is added only while PMDownload and logoutStatus
                            // are both zero. client_DownloadFileCompleted sets PMDownload to 1
                            // before rebinding, so that rebind adds no checkbox column here.
                            DataGridViewCheckBoxColumn chkcol = new DataGridViewCheckBoxColumn();
                            this.gvHeron.Columns.Add(chkcol);
                            chkcol.HeaderText = GlobalStrings.TextSelectFile;
                            chkcol.Name = GlobalStrings.Textchk;
                        }
                        // When tblPM still has the four columns from an earlier bind, they are
                        // dropped and the rows cleared, so the Columns.Add calls below do not fail
                        // on duplicate names.
                        if (tblPM != null)
                        {
                            if (tblPM.Columns.Count == 4)
                            {
                                tblPM.Columns.Remove(GlobalStrings.TextFileName);
                                tblPM.Columns.Remove(GlobalStrings.TextFilePath);
                                tblPM.Columns.Remove(GlobalStrings.TextFileExtension);
                                tblPM.Columns.Remove(GlobalStrings.TextFileSize);
                                tblPM.Clear();
                                if (PMDownload == 0 && logoutStatus == 0)
                                {
                                    gvHeron.Columns.Remove(GlobalStrings.Textchk);
                                }
                                gvHeron.Refresh();
                            }
                        }
                        // Only the file name column is typed as string. The others are added with
                        // the default type, and the size value is converted to fit it.
                        tblPM.Columns.Add(GlobalStrings.TextFileName, typeof(string));
                        tblPM.Columns.Add(GlobalStrings.TextFilePath);
                        tblPM.Columns.Add(GlobalStrings.TextFileExtension);
                        tblPM.Columns.Add(GlobalStrings.TextFileSize);
                        foreach (FileInfo filename3pm in mergedAryPM)
                        {
                            DataRow dr;
                            dr = tblPM.NewRow();
                            string s = filename3pm.Name.ToString();
                            // The match uses Contains, not the extension, so "a.lbt.bak" is listed
                            // too, while "a.txt" is skipped.
                            if (s.Contains(".lbt") || s.Contains(".wsd"))
                            {
                                dr[GlobalStrings.TextFileName] = filename3pm.Name.ToString();
                                dr[GlobalStrings.TextFilePath] = Path.GetFullPath(filename3pm.Directory.ToString());
                                dr[GlobalStrings.TextFileExtension] = filename3pm.Extension.ToString();
                                // The size is whole kilobytes by integer division, for example
                                // 2047 bytes gives 1 and 3072 bytes gives 3.
                                dr[GlobalStrings.TextFileSize] = filename3pm.Length / 1024L;
                                tblPM.Rows.Add(dr);

                            }
                        }
                        // The grid is shown on its own: Panel2 of the split container is hidden
                        // and collapsed, and the test results grid is hidden.
                        gvHeron.DataSource = tblPM;
                        gvHeron.ClearSelection();
                        splitContainerDataView.Visible = true;
                        dataGridViewTestResults.Visible = false;
                        splitContainerDataView.BorderStyle = BorderStyle.None;
                        splitContainerDataView.Panel2.Hide();
                        // Widths are set by column position, so they depend on the column order
                        // left by the checkbox handling above.
                        gvHeron.Columns[1].Width = 90;
                        gvHeron.Columns[2].Width = 500;
                        gvHeron.Columns[3].Width = 80;
                        gvHeron.Dock = DockStyle.Fill;
                        gvHeron.Show();
                        splitContainerDataView.Panel2Collapsed = true;
                        gvHeron.Visible = true;


                        // This stops the drive search after the first drive whose folder holds
                        // files, so later drives are not listed.
                        break;
                    }
                }
                else
                {
                    // This hides the views for each drive that lacks the folder. A later drive
                    // that has the folder shows them again through the branch above.
                    splitContainerDataView.Visible = false;
                    dataGridViewTestResults.Visible = false;
                    toolStripStatusLabelStatus.Visible = false;
                    toolStripStatusLabelTotalRecords.Visible = false;
                    toolStripStatusLabelSelectedRow.Visible = false;
                }

            }
        }
       
        private void tvHeron_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
        /// <summary>
        /// Acts on the checked grid rows and tree nodes according to the delete flag. With delete
        /// at 0 it gathers full paths into lines and uploads each one. Otherwise it deletes checked
        /// rows from disk and collects checked tree names for a server delete of .lbt files.
        /// </summary>
        public void selectedFiles()
        {
            // In upload mode each checked row adds directory plus backslash plus name to lines,
            // which fileUpload later matches against its copiedcnt counter.
            if (delete == 0)
            {
                for (int id = 0; id < gvHeron.Rows.Count; id++)
                {
                    // Convert.ToBoolean treats a null cell value as false, so rows whose checkbox
                    // was never touched are skipped.
                    bool isChecked = Convert.ToBoolean(gvHeron.Rows[id].Cells[GlobalStrings.Textchk].Value);
                    if (isChecked)
                    {
                        subjId = gvHeron.Rows[id].Cells[GlobalStrings.TextFilePath].Value.ToString();
                        gvHeron.Rows[id].Cells[GlobalStrings.TextFileName].Value.ToString();
                        subjId = subjId + "\\" + gvHeron.Rows[id].Cells[GlobalStrings.TextFileName].Value.ToString();
                        lines.Add(subjId);
                    }
                }
            }
            else
            {
                for (int id = 0; id < gvHeron.Rows.Count; id++)
                {
                    bool isChecked = Convert.ToBoolean(gvHeron.Rows[id].Cells[GlobalStrings.Textchk].Value);
                    if (isChecked)
                    {
                        localFilePath = gvHeron.Rows[id].Cells[GlobalStrings.TextFilePath].Value.ToString();
                        string deletefirst = gvHeron.Rows[id].Cells[GlobalStrings.TextFileName].Value.ToString();
                        // The confirmation is asked once. After a Yes, showConfMsg becomes 1 and
                        // later rows are deleted without asking, and nottoshow keeps the "no file
                        // checked" message from appearing.
                        if (showConfMsg == 0)
                        {
                            DialogResult dialogDelete = MessageBox.Show(GlobalStrings.DeleteConfirmLocally, GlobalStrings.DeleteText, MessageBoxButtons.YesNo);
                            if (dialogDelete == DialogResult.Yes)
                            {
                                isDelLocally = file_Delete_Local(deletefirst, localFilePath);
                                showConfMsg = 1;
                                nottoshow = 1;
                            }
                            else
                            {
                                // A No stops the row loop, so no later checked row is deleted
                                // either.
                                break;
                            }
                        }
                        else
                        {
                            isDelLocally = file_Delete_Local(deletefirst, localFilePath);
                        }
                    }
                }
                // Both roles check the second root node, so _folder is always taken from that
                // node's text here.
                if (frmLogin._role == GlobalStrings.textPM)
                {
                    tvHeron.Nodes[1].Checked = true;
                }
                else
                {
                    tvHeron.Nodes[1].Checked = true;
                }
                if (tvHeron.Nodes[1].Checked) _folder = tvHeron.Nodes[1].Text;

                // A PM with delfromPM set gathers names two levels below the first root, keeping
                // only names containing ".lbt", and sets pmdel so the final "no file" message is
                // suppressed.
                if (frmLogin._role == GlobalStrings.textPM && delfromPM == 1)
                {
                    CheckedNodesforlbt.Clear();
                    foreach (TreeNode node in tvHeron.Nodes[0].Nodes)
                    {
                        foreach (TreeNode node1 in node.Nodes)
                        {
                            if (node1.Checked)
                            {
                                String delchck = node1.Text;
                                if (delchck.Contains(".lbt"))
                                {
                                    CheckedNodesforlbt.Add(node1.Text);
                                }
                            }
                        }
                    }
                    pmdel = 1;
                }
                else if (frmLogin._role == GlobalStrings.textPM)
                {
                    // For other PM calls and for all other roles, only the direct children of the
                    // second root are gathered, with no name filter.
                    CheckedNodesforlbt.Clear();
                    foreach (TreeNode node in tvHeron.Nodes[1].Nodes)
                    {
                        if (node.Checked)
                        {
                            CheckedNodesforlbt.Add(node.Text);
                        }
                    }
                }
                else
                {
                    CheckedNodesforlbt.Clear();
                    foreach (TreeNode node in tvHeron.Nodes[1].Nodes)
                    {
                        if (node.Checked)
                        {
                            CheckedNodesforlbt.Add(node.Text);
                        }
                    }
                }//to delete lbt files

            }
          // This runs after both modes. With delete set and names collected, one confirmation
          // covers the whole batch.
          if (delete == 1 && (CheckedNodesforlbt.Count != 0))//to delete from DB
            {
                
                DialogResult dialogDelete = MessageBox.Show(GlobalStrings.DeleteConfirmlbt, GlobalStrings.DeleteText, MessageBoxButtons.YesNo);
                if (dialogDelete == DialogResult.Yes)
                {
                    // lbtcheckcnt records the batch size so file_lbt_Delete can detect its last
                    // success and refresh the lists once.
                    lbtcheckcnt = CheckedNodesforlbt.Count;
                    for (int i = 0; i <= CheckedNodesforlbt.Count - 1; i++)
                    {
                        lbtDelete = file_lbt_Delete(CheckedNodesforlbt[i], frmLogin._email, frmLogin._company);
                    }
                }
            }

            else if (lines.Count != 0)
            {
                // Each path in lines is uploaded in turn, and fileUpload clears lines only after
                // every upload has been confirmed.
                for (int i = 0; i <= lines.Count - 1; i++)
                {
                    fileUpload(lines[i], frmLogin._email, frmLogin._company);
                }
            }
            else
            {
                // The warning shows only when no delete step has run, so an empty delete pass
                // stays silent.
                if (nottoshow == 0 && pmdel == 0 && delTech == 0)
                {
                    if (lines.Count == 0)
                    {
                        MessageBox.Show(GlobalStrings.NofileCheckedforUploading);
                    }
                }
            }
        }
        /// <summary>
        /// Posts one local file's bytes to Upload_ToDevice.ashx and counts it as done only when the
        /// server replies with the same byte count. fileName must be a full path with at least one
        /// backslash, as selectedFiles builds it.
        /// </summary>
        public void fileUpload(string fileName, string userid, string _company)
        {
            if (frmLogin._ipaddress != string.Empty && frmLogin._port != string.Empty)
            {
                string baseUploadUrl = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//Upload_ToDevice.ashx";
                int separator = fileName.LastIndexOf('\\');
                string fileUploadName = fileName.Substring(separator + 1);
                string passfileName = fileName.Substring(0, fileName.LastIndexOf('\\'));
                string message = "";
                int i = 0;
                ASCIIEncoding encoder = new ASCIIEncoding();
                // The target is passed in the query string as userid:company:filename, for example
                // "?myfile=u1:Co1:a.lbt".
                baseUploadUrl = baseUploadUrl + "?myfile=" + userid + ":" + _company + ":" + fileUploadName;
                try
                {
                    // The whole file is read into memory, so i holds its length for the reply
                    // check below.
                    FileStream stream = new FileStream(passfileName + "\\" + fileUploadName, FileMode.Open);
                    BinaryReader read = new BinaryReader(stream);
                    byte[] file = read.ReadBytes((int)stream.Length);
                    i = file.Length;
                    read.Close();
                    stream.Close();
                    // Upload File to Client App Data                     
                    WebRequest webRequest = WebRequest.Create(baseUploadUrl);
                    webRequest.Method = "POST";
                    // A 15000 millisecond timeout applies. A timeout or any other failure lands in
                    // the catch, which shows the full exception text.
                    webRequest.Timeout = 15000;
                    webRequest.ContentLength = file.Length;
                    Stream dataStream = webRequest.GetRequestStream();
                    // Write the upload file bytes to the request.
                    BinaryWriter wr = new BinaryWriter(dataStream);
                    wr.Write(file);
                    wr.Close();
                    dataStream.Close();
                    //Get Response
                    WebResponse webResponse = webRequest.GetResponse();
                    message = new StreamReader(webResponse.GetResponseStream(), Encoding.Default).ReadToEnd();
                    webResponse.Close();
                    // The reply is trimmed and compared with the byte count as text, for example a
                    // 2048-byte file needs the reply "2048". Any other reply leaves copiedcnt
                    // unchanged, so the final refresh for this batch does not happen.
                    if (i.ToString() == message.Trim())
                    {
                        copiedcnt = copiedcnt + 1;
                        // The children of every root node are cleared so that readFiles can
                        // rebuild the tree.
                        foreach (TreeNode node in tvHeron.Nodes)
                        {
                            node.Nodes.Clear();
                        }

                        // After the last file of the batch is confirmed, lines is cleared and the
                        // tree is reread. copiedcnt is not reset in this method.
                        if (copiedcnt == lines.Count)
                        {
                            MessageBox.Show(GlobalStrings.FileUpload);
                            lines.Clear();
                            readFiles(frmLogin._company, frmLogin._email);
                            MessageBox.Show(GlobalStrings.FileUpload);

                        }
                    }

                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(ex.ToString(), GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
            else
            {
                // Nothing is sent when the address or the port is empty.
                MessageBox.Show(GlobalStrings.IPandPort);
            }
        }
        /// <summary>
        /// Copies the grid file whose name equals _dragedText into the folderName subfolder of the
        /// user's AppData share on the server, asking before an existing file is overwritten. It
        /// shares copiedcnt and lines with fileUpload to decide when to refresh.
        /// </summary>
        public void FileCopy(string _dragedText, string folderName)
        {
            dragedItemText = _dragedText;

            // The first row with a matching name sets sourcePath. When no row matches, the
            // sourcePath field keeps its earlier value.
            foreach (DataGridViewRow row in gvHeron.Rows)
            {
                if (Convert.ToString(row.Cells[GlobalStrings.TextFileName].Value) == dragedItemText)
                {
                    sourcePath = row.Cells[GlobalStrings.TextFilePath].Value.ToString();
                    break;
                }
            }
            string targetPath = "\\\\" + frmLogin._ipaddress + "\\eXportCloud\\HeronWebUI\\AppData";
            targetPath = targetPath + "\\" + frmLogin._company + "\\" + frmLogin._email + "\\" + folderName + "\\" + dragedItemText;
            string sourceFile = System.IO.Path.Combine(sourcePath, dragedItemText);
            string destFile1 = targetPath;

            // On No the file is not copied and neither counter moves.
            if (File.Exists(destFile1))
            {
                DialogResult dialog = MessageBox.Show(GlobalStrings.textDialogue + dragedItemText + "\"?", GlobalStrings.textDialogue, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialog == DialogResult.Yes)
                {
                    System.IO.File.Copy(sourceFile, destFile1, true);
                    // Overwrites are counted apart from new copies, but both count toward the
                    // batch total checked below.
                    overWrite = overWrite + 1;
                    foreach (TreeNode node in tvHeron.Nodes)
                    {
                        node.Nodes.Clear();
                    }
                }
            }
            else
            {
                System.IO.File.Copy(sourceFile, destFile1, true);
                copiedcnt = copiedcnt + 1;
                foreach (TreeNode node in tvHeron.Nodes)
                {
                    node.Nodes.Clear();
                }
            }
            // The refresh runs when new copies plus overwrites equal lines.Count, for example 2
            // new copies plus 1 overwrite for 3 lines.
            if (copiedcnt + overWrite == lines.Count)
            {
                  readFiles(frmLogin._company, frmLogin._email);
                  MessageBox.Show(GlobalStrings.FileUpload);
            }
        }
        /// <summary>
        /// Toggles the checkbox in the first cell of gvHeron's current row, not the clicked cell,
        /// and enables or disables the grid from the result.
        /// </summary>
        private void gvHeron_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCheckBoxCell ch1 = new DataGridViewCheckBoxCell();
            ch1 = (DataGridViewCheckBoxCell)gvHeron.Rows[gvHeron.CurrentRow.Index].Cells[0];
            // uncheckchk is set once any click finds a set value and is not reset in this method,
            // so after that the grid is never disabled here.
            if (ch1.Value != null)
            {
                uncheckchk = GlobalStrings.textTrue;
            }
            // A never-touched cell holds null, which is treated as unchecked so the switch below
            // can flip it to checked.
            if (ch1.Value == null)
            {
                ch1.Value = false;
            }

            // A bool value turns into "True" or "False". Any other value matches neither case, and
            // flagChk keeps its previous value.
            switch (ch1.Value.ToString())
            {
                case "True":
                    {
                        ch1.Value = false;
                        flagChk = 0;
                        break;
                    }
                case "False":
                    {
                        ch1.Value = true;
                        flagChk = 1;
                        break;
                    }

            }
            // The grid is disabled only when the box ends unchecked and uncheckchk has not been
            // set.
            if (flagChk == 1)
            {
                gvHeron.Enabled = true;
            }
            else if (uncheckchk != GlobalStrings.textTrue)
            {
                gvHeron.Enabled = false;
            }
        }
        /// <summary>
        /// Collects checked server-side tree nodes into CheckedNodes, then either deletes them
        /// through DeleteFiles.aspx or downloads each one. The delete flag picks the action, and
        /// the role picks which tree level is read.
        /// </summary>
        public void Selected_filesFromServer()
        {

            // A PM checks the first child of the first root; other roles check the first root
            // itself.
            if ((frmLogin._role == GlobalStrings.textPM))
            {
                tvHeron.Nodes[0].Nodes[0].Checked = true;
            }
            else
            {
                tvHeron.Nodes[0].Checked = true;
            }
            // _folder takes the root's text only when the root itself is checked.
            if ((tvHeron.Nodes[0].Checked))
            {
                _folder = tvHeron.Nodes[0].Text;
            }
            // For a PM, files sit two levels below the first root, and only names containing
            // ".wsd" are kept.
            if ((frmLogin._role == GlobalStrings.textPM))
            {
                CheckedNodes.Clear();
                foreach (TreeNode parent in tvHeron.Nodes[0].Nodes)
                {
                    foreach (TreeNode node in parent.Nodes)
                    {
                        if (node.Checked)
                        {
                            String delchck = node.Text;
                            if (delchck.Contains(".wsd"))
                            {
                                CheckedNodes.Add(node.Text);
                            }
                        }
                    }
                }
            }
            else
            {
                CheckedNodes.Clear();
                foreach (TreeNode node in tvHeron.Nodes[0].Nodes)
                {
                    if (node.Checked)
                    {
                        CheckedNodes.Add(node.Text);
                    }
                }
                // delTech marks the non-PM path. It makes fileDelete reread the tech lists and
                // suppresses the "no file" message in selectedFiles.
                delTech = 1;
            }
            // With delete set but nothing collected, control falls to the download loop, which
            // then runs zero times.
            if (delete == 1 && (CheckedNodes.Count != 0))
            {
                DialogResult dialogDelete = MessageBox.Show(GlobalStrings.DeleteConfirmWSD, GlobalStrings.DeleteText, MessageBoxButtons.YesNo);
                if (dialogDelete == DialogResult.Yes)
                {
                    // wsdcheckedcnt records the batch size so fileDelete can find its last success
                    // and refresh the lists once.
                    wsdcheckedcnt = CheckedNodes.Count;
                    for (int i = 0; i <= CheckedNodes.Count - 1; i++)
                    {
                        wsdDelete = fileDelete(CheckedNodes[i], frmLogin._email, frmLogin._company);
                    }
                }
            }
            else
            {
                for (int i = 0; i <= CheckedNodes.Count - 1; i++)
                {
                    // PM downloads go through downloadFilesForPM, which builds a per-user folder
                    // under pmid. Other roles use downloadFiles, which counts toward a message and
                    // a grid rebind.
                    if ((frmLogin._role == GlobalStrings.textPM))
                    {
                        downloadfilePm = 1;
                        downloadFilesForPM(CheckedNodes[i], frmLogin._email, frmLogin._company, CheckedNodes.Count);
                    }
                    else
                    {
                        downloadFiles(CheckedNodes[i], frmLogin._email, frmLogin._company);
                    }
                }
            }
        }
        /// <summary>
        /// Asks DeleteFiles.aspx to delete one file for a user and company, counting replies of
        /// "True" in wsdcnt. The lists are reread once wsdcnt equals wsdcheckedcnt.
        /// </summary>
        public bool fileDelete(string filename, string userid, string _company)
        {
            string url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/DeleteFiles.aspx";
            WebClient client = new WebClient();
            var myNVC = new NameValueCollection();
            myNVC["userid"] = userid;
            myNVC["fileName"] = filename;
            myNVC["Company"] = _company;
            try
            {
                // UploadValues sends the three fields as a form POST and returns the raw reply
                // body.
                byte[] postResult = client.UploadValues(url, myNVC);
                var result = System.Text.Encoding.UTF8.GetString(postResult);
                // Only the first line of the reply is read.
                string[] final = SplitStringByLineFeed(result);
                // A first line containing the ErrorMSG text shows a database error and is not
                // counted.
                if (final[0].Contains(GlobalStrings.ErrorMSG))
                {
                    MessageBox.Show(GlobalStrings.ErrorMSGforDB);
                }
                else
                {
                    if ((final[0] != string.Empty))
                    {
                        var status = final[0].ToString();
                        // Only the exact text "True" counts as a deleted file. Any other line is
                        // ignored without a message.
                        if (status == "True")
                        {
                            wsdcnt = wsdcnt + 1;
                            // The refresh depends on delTech: the tech path clears frmLogin's
                            // array and rereads the tech and company lists, and the other path
                            // sets pmdel and rereads the PM lists.
                            if (delTech == 1)
                            {
                                if (wsdcheckedcnt == wsdcnt)
                                {
                                    frmLogin.clearArray();
                                    readTechFiles(frmLogin._email);
                                    readFiles(frmLogin._company, frmLogin._email);
                                }
                            }
                            else
                            {
                                if (wsdcheckedcnt == wsdcnt)
                                {
                                    pmdel = 1;
                                    readpmFiles(frmLogin._email);
                                    readFilesForPM(frmLogin._company, frmLogin._email);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On a failed request, the exception text with a network hint in front is passed
                // to LogForDB4new, its returned path is stored in writtenPath, and the user is
                // told a log was written.
                string strex = ex.ToString();

                if (strex.Length > 0)
                {
                    writtenPath = LogForDB4new("You should be in your network" + ex.ToString());
                    MessageBox.Show(GlobalStrings.DBLogfile);
                }
                else
                {
                    MessageBox.Show(GlobalStrings.ErrorInvalidPortNo);
                }
            }
            return isDeleted;
        }
        /// <summary>
        /// Same request and reply handling as fileDelete, but the successes go into lbtcnt and are
        /// compared with lbtcheckcnt, which selectedFiles sets for .lbt batches.
        /// </summary>
        public bool file_lbt_Delete(string filename, string userid, string _company)
        {
            string url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/DeleteFiles.aspx";
            WebClient client = new WebClient();
            var myNVC = new NameValueCollection();
            myNVC["userid"] = userid;
            myNVC["fileName"] = filename;
            myNVC["Company"] = _company;
            try
            {
                byte[] postResult = client.UploadValues(url, myNVC);
                var result = System.Text.Encoding.UTF8.GetString(postResult);
                string[] final = SplitStringByLineFeed(result);
                if (final[0].Contains(GlobalStrings.ErrorMSG))
                {
                    MessageBox.Show(GlobalStrings.ErrorMSGforDB);
                }
                else
                {
                    if ((final[0] != string.Empty))
                    {
                        var status = final[0].ToString();
                        if (status == "True")
                        {
                            lbtcnt = lbtcnt + 1;
                            if (delTech == 1)
                            {
                                if (lbtcheckcnt == lbtcnt)
                                {
                                    frmLogin.clearArray();
                                    readTechFiles(frmLogin._email);
                                    readFiles(frmLogin._company, frmLogin._email);
                                }
                            }
                            else
                            {
                                if (lbtcheckcnt == lbtcnt)
                                {
                                    pmdel = 1;
                                    readpmFiles(frmLogin._email);
                                    readFilesForPM(frmLogin._company, frmLogin._email);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strex = ex.ToString();
               
                if (strex.Length > 0)
                {
                    writtenPath = LogForDB4new("You should be in your network" + ex.ToString());
                    MessageBox.Show(GlobalStrings.DBLogfile);
                }
                else
                {
                    MessageBox.Show(GlobalStrings.ErrorInvalidPortNo);
                }
            }
            return isDeletedlbt;
        }
        /// <summary>
        /// Deletes localPath\filename from disk and records the outcome in isDeletedLocal,
        /// returning true when the file existed and was deleted.
        /// </summary>
        public bool file_Delete_Local(string filename, string localPath)//to delete local files
        {
            // When either argument is empty, nothing is done and the isDeletedLocal field is
            // returned with its earlier value.
            if ((filename != string.Empty) && (localPath != string.Empty))
            {
                // The joined path also goes into the strPath form field, which the download
                // methods overwrite too.
                strPath = localPath + "\\" + filename;
                if (System.IO.File.Exists(strPath))
                {
                    System.IO.File.Delete(strPath);
                    isDeletedLocal = true;
                }
                else
                {
                    isDeletedLocal = false;
                }
            }
            return isDeletedLocal;
        }
        /// <summary>
        /// For a PM, downloads checked files from the tree in two passes. The first pass reads the
        /// per-user roots after the first; the second reads the direct children of every checked
        /// root except "ToDevice".
        /// </summary>
        public void Collect_filesForPM()
        {
            // Checking the first root makes it part of the second pass, unless its text is
            // "ToDevice".
            tvHeron.Nodes[0].Checked = true;
            CheckedParent.Clear();
            CheckedIndex.Clear();
            UserNames.Clear();
            int count = tvHeron.Nodes.Count;
            pmid = tvHeron.Nodes[0].Text;
            // pmid keeps the text before the first '(', for example "pm1(4)" gives "pm1".
            // downloadFilesForPM compares it with userid to choose the folder.
            pmid = pmid.Split('(')[0];
            int count1;
            for (count1 = 1; count1 <= count - 1; count1++)
            {
                // Each root from the second one on must have at least one child, because only the
                // first child's children are read.
                foreach (TreeNode node in tvHeron.Nodes[count1].Nodes[0].Nodes)
                {
                    if (node.Checked)
                    {
                        string subStr = tvHeron.Nodes[count1].Text;
                        subStr = subStr.Split('(')[0];
                        downloadFilesForPM(node.Text, subStr, frmLogin._company, 1);
                        downloadfile = 1;

                    }
                }
            }
            int j;
            for (count1 = 0; count1 <= count - 1; count1++)
            {
                // The indexes of the checked roots are kept so their children can be read in the
                // next loop.
                if (tvHeron.Nodes[count1].Checked && tvHeron.Nodes[count1].Text != "ToDevice")
                {
                    CheckedParent.Add(tvHeron.Nodes[count1].Text);
                    CheckedIndex.Add(count1);
                }
            }
            for (int i1 = 0; i1 <= CheckedIndex.Count - 1; i1++)
            {
                CheckedNodes.Clear();
                foreach (TreeNode node in tvHeron.Nodes[CheckedIndex[i1]].Nodes)
                {
                    if (node.Checked)
                    {
                        CheckedNodes.Add(node.Text);
                        UserNames.Add(tvHeron.Nodes[CheckedIndex[i1]].Text);
                    }
                }
                // UserNames gets one entry per checked child, so both counts reach at least one
                // together, and both lists are cleared before the next root.
                if (CheckedNodes.Count >= 1 && UserNames.Count >= 1)
                {
                    for (j = 0; j <= CheckedNodes.Count - 1; j++)
                    {
                        if (CheckedNodes.Count != 0)
                        {
                            // These files are saved under frmLogin._email as the user, which
                            // decides the folder chosen in downloadFilesForPM.
                            downloadFilesForPM(CheckedNodes[j], frmLogin._email, frmLogin._company, CheckedNodes.Count);
                        }
                    }
                    CheckedNodes.Clear();
                    UserNames.Clear();
                }
            }

        }
        public void downloadFiles(string fileName, string userid, string _company)
        {
            if (frmLogin._ipaddress != string.Empty && frmLogin._port != string.Empty && fileName != string.Empty)
            {
                // Both branches break, so only the first drive GetDrives returns is used, and the
                // folder is created there when missing.
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    string drivename = d.Name;
                    _dirwsd = drivename + "eXportCloud\\" + _company + "\\" + userid;
                    if (Directory.Exists(_dirwsd))
                    {
                        break;
                    }
                    else
                    {
                        Directory.CreateDirectory(_dirwsd);
                        break;
                    }
                }
                ASCIIEncoding encoder = new ASCIIEncoding();
                _dirwsd = _dirwsd + "\\" + fileName;
                string networkpath = "\\\\" + frmLogin._ipaddress + "\\eXportCloud\\HeronWebUI\\AppData\\";
                strPath = networkpath + "\\" + _company + "\\" + userid + "\\FromDevice\\" + fileName;
                try
                {
                    ipfound = frmLogin._ipaddress;
                    // Creating the file and disposing it at once leaves an empty file, which
                    // matters because SaveMemoryStream opens the file without truncating it.
                    System.IO.File.Create(_dirwsd).Dispose();

                    url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//AppData//" + _company + "//" + userid + "//FromDevice//" + fileName;
                    DownloadData(url, _dirwsd);
                    download_cnt++;
                    // download_cnt is not reset in this method, so it must equal
                    // CheckedNodes.Count exactly after this batch to trigger the message and
                    // rebind.
                    if (download_cnt == CheckedNodes.Count)
                    {
                        MessageBox.Show(GlobalStrings.FileDownload);
                        BindHeronGV(frmLogin._company, frmLogin._email);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show(GlobalStrings.IPandPort);
            }

        }
        /// <summary>
        /// Downloads one FromDevice file for userid into a local folder under the PM's tree,
        /// refusing names that would resolve outside that folder.
        /// </summary>
        public void downloadFilesForPM(string fileName, string userid, string _company, int totFiles)
        {
            if (frmLogin._ipaddress != string.Empty && frmLogin._port != string.Empty && fileName != string.Empty)
            {
                DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    string drivename = d.Name;
                    if (pmid == userid)
                    {
                        _dir2 = drivename + "eXportCloud\\" + _company + "\\" + userid;
                    }
                    else
                    {
                        _dir2 = drivename + "eXportCloud\\" + _company + "\\" + pmid + "\\" + userid;
                    }
                    // As in downloadFiles, only the first drive is used and the folder is created
                    // there when missing.
                    if (Directory.Exists(_dir2))
                    {
                        break;
                    }
                    else
                    {
                        Directory.CreateDirectory(_dir2);
                        break;
                    }
                }
                ASCIIEncoding encoder = new ASCIIEncoding();
                WebClient webClient = new WebClient();
                string targetFolder = _dir2;
                _dir2 = _dir2 + "\\" + fileName;
                string networkpath = "\\\\" + frmLogin._ipaddress + "\\eXportCloud\\HeronWebUI\\AppData\\";
                strPath = networkpath + "\\" + _company + "\\" + userid + "\\FromDevice\\" + fileName;
                try
                {
                    // A name such as "..\a.wsd" resolves to C:\eXportCloud\Co1\a.wsd, outside
                    // C:\eXportCloud\Co1\pm1, so the IOException is thrown and shown by the catch
                    // below.
                    if (!IsInsideFolder(targetFolder, _dir2))
                    {
                        throw new IOException("Invalid file name: " + fileName);
                    }
                    // The file is created empty first so the later non-truncating write leaves no
                    // old bytes past the new end.
                    System.IO.File.Create(_dir2).Dispose();
                    url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//AppData//" + _company + "//" + userid + "//FromDevice//" + fileName;
                    DownloadData(url, _dir2);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
            else
            {
                MessageBox.Show(GlobalStrings.IPandPort);
            }
        }
        /// <summary>
        /// Downloads the whole resource into memory and writes it to localPath. It assigns the
        /// static client field, and exceptions pass to the caller's catch.
        /// </summary>
        public static void DownloadData(string strFileUrlToDownload, string localPath)
        {
            client = new WebClient();

            byte[] byteFile = client.DownloadData(new Uri(strFileUrlToDownload));
            MemoryStream ms = new MemoryStream();
            // SetLength makes Length equal the downloaded size, so the Write count covers every
            // byte.
            ms.SetLength(byteFile.Length);
            ms.Write(byteFile, 0, Convert.ToInt32(ms.Length));
            ms.Flush();
            SaveMemoryStream(ms, localPath);
        }
        /// <summary>
        /// Writes the MemoryStream's whole buffer to FileName. WriteTo ignores Position, so the
        /// stream need not be rewound after writing.
        /// </summary>
        public static void SaveMemoryStream(MemoryStream ms, string FileName)
        {

            // OpenWrite creates a missing file but does not truncate an existing one. This is why
            // the download methods create an empty file first.
            FileStream outStream = System.IO.File.OpenWrite(FileName);
            ms.WriteTo(outStream);
            outStream.Flush();
            outStream.Close();
        }
        /// <summary>
        /// Tells whether path resolves to a location strictly inside baseFolder, comparing without
        /// regard to case after both paths are made absolute.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // Exactly one trailing backslash is kept, so C:\A\B matches C:\A\B\x but not the
            // sibling C:\A\BC\x, and the folder path itself does not match.
            string root = Path.GetFullPath(baseFolder).TrimEnd('\\') + "\\";
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Once download_cnt equals CheckedNodes.Count, shows the download message and rebinds the
        /// grid for the current role. It does not change download_cnt.
        /// </summary>
        private void client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (download_cnt == CheckedNodes.Count)
            {
                MessageBox.Show(GlobalStrings.FileDownload);
                if ((frmLogin._role == GlobalStrings.textPM))
                {
                    // Setting PMDownload before rebinding keeps BindHeronGVforPM from adding
                    // another checkbox column.
                    PMDownload = 1;

                    BindHeronGVforPM(frmLogin._company, frmLogin._email);
                }
                else
                {
                    BindHeronGV(frmLogin._company, frmLogin._email);
                }
            }
        }
    }
}
