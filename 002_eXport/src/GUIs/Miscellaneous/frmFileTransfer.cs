/*
 * A form for moving files between users. A left tree lists each user's files and a right tree
 * lists the same users as destinations; a web server does the actual copy or move. On load it
 * posts the login email to FetchTechFiles.aspx, splits the reply at its "WSD:" and "LBT:" markers
 * into the static TechWSD and TechLBT arrays, and fills a "(PM)" root from them. It then posts to
 * GetUsers_ofPM.aspx for a comma list of names and adds one "(TECH)" root per name, fetching that
 * name's arrays just before filling its root. Copy and move collect the checked file nodes as
 * "name,rootIndex" strings, resolve each owner from its root's text, and post the file,
 * destination and owner lists. A "1" reply rebuilds both trees. Shared list fields and static
 * flags (fileTransfer, FileMove, DestUsers) carry state between these steps, so the call order
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eXport.GUIs.Miscellaneous {
    public class frmFileTransfer : System.Windows.Forms.Form {
        /// <summary>
        /// Last root node added to either tree; pmnode is a scratch copy of a root's text used
        /// while deciding which roots to expand.
        /// </summary>
        private System.Windows.Forms.TreeNode tNode;
        private string pmnode;
        public static string[] pmLBT;
        public static string[] pmWSD;

        /// <summary>
        /// Designer container owning the tooltip, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tvServerFiles;
        private System.Windows.Forms.TreeView tvDestinationUsers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnFileTransfer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnMove;
        private CodeVendor.Controls.Grouper grouperFileTransfer;
        private System.Windows.Forms.Button buttonClose;

        public frmFileTransfer()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Posts the user id to FetchTechFiles.aspx and, from the first reply line, fills the
        /// static TechWSD and TechLBT arrays through ExtractWSDandLBTforTech. The add methods read
        /// these arrays right after this call, so it must run before each root is filled. An error
        /// reply or an exception leaves both arrays as the previous call left them.
        /// </summary>
        public void readTechFiles(string email) {
            string Tech = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/FetchTechFiles.aspx";
            System.Net.WebClient client1 = new System.Net.WebClient();
            System.Collections.Specialized.NameValueCollection nameValCol = new System.Collections.Specialized.NameValueCollection();
            nameValCol["userid"] = email;

            try
            {
                // UploadValues sends a form-encoded POST and blocks until the reply arrives; the
                // raw bytes are read as UTF-8 text.
                string ss = System.Text.Encoding.UTF8.GetString(client1.UploadValues(Tech, nameValCol));
                string[] splitArray = SplitStringByLineFeed(ss);
                // Only the first line is inspected; if it carries the localized error marker, the
                // method shows a database message and returns without touching the arrays.
                if (splitArray[0].Contains(eXport.Localization.GlobalStrings.ErrorMSG))
                {
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.ErrorMSGforDB, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    return;
                }
                if (splitArray[0] != "")
                {
                    string technames = splitArray[0].ToString();
                    ExtractWSDandLBTforTech(technames);
                    string[] techname = technames.Split(commaSeparator);
                }
            }
            catch (Exception ex)
            {
                string X = ex.ToString();
                if (X.Length > 0)
                {

                    // Network errors and parse errors land here, for example an
                    // IndexOutOfRangeException when the reply has no "WSD:" marker. The exception
                    // text is appended to the local log file before the user is told where to
                    // look.
                    writtenPath = LogForDB4new("You should be on your network" + ex.ToString());
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.DBLogfile, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }

            }
        }
                /// <summary>
                /// Appends one timestamped line to a log file named by the current date
                /// (dd-MM-yyyy). The file sits under eXportCloud\DatabaseLog on the first drive
                /// that GetDrives returns; the break ends the loop after that drive. For drive
                /// "C:\" the folder is "C:\eXportCloud". Missing folders are created first, and the
                /// returned path has a leading space.
                /// </summary>
                public string LogForDB4new(String error)
        {

            System.IO.DriveInfo[] dinfo = System.IO.DriveInfo.GetDrives();
            foreach (System.IO.DriveInfo d in dinfo)
            {
                 drivename = d.Name;
                time = DateTime.Now.ToString("dd-MM-yyyy");
                 string t = DateTime.Now.ToString();

                dir = drivename + "eXportCloud";
                if (System.IO.Directory.Exists(dir) == false)
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                dir2 = dir + "\\DatabaseLog\\";
                if (System.IO.Directory.Exists(dir2) == false)
                {
                    System.IO.Directory.CreateDirectory(dir2);
                }

                using (System.IO.StreamWriter sw = System.IO.File.AppendText(dir2 + "\\" + time + ".txt"))
                {
                    sw.WriteLine("There is an exception  " + error + "  " + t);
                }
                break;
            }
            return " " + dir2 + "\\" + time + ".txt";
        }
        /// <summary>
        /// Splits on any run of CR and LF characters, so "1\r\n" gives ["1", ""] and blank lines
        /// between entries disappear instead of producing empty elements.
        /// </summary>
        private string[] SplitStringByLineFeed(string inpString)
        {
            string[] splitArrayRemovedCR = System.Text.RegularExpressions.Regex.Split(inpString,
               "[\r\n]+");

            return splitArrayRemovedCR;
        }

        /// <summary>
        /// Parses one reply line of the form "...WSD:a,b,LBT:c,d" into the two static arrays. For
        /// "WSD:x,y,LBT:z", splitting at "WSD:" gives ["", "x,y,LBT:z"]. Taking the text before
        /// "LBT" gives "x,y,", so TechWSD becomes ["x","y",""]. Splitting the whole line at "LBT:"
        /// leaves "z", so TechLBT becomes ["z"]. A line without "WSD:" or "LBT:" throws when index
        /// 1 is read, and the caller's catch handles it.
        /// </summary>
        public void ExtractWSDandLBTforTech(string colonString)
        {

            TechWSD = colonString.Split(SeparatorWSD, StringSplitOptions.None);
            string beforeWSD = Before(TechWSD[1].ToString(), "LBT");
            TechWSD = beforeWSD.Split(commaSeparator, StringSplitOptions.None);

            TechLBT = colonString.Split(SeparatorLBT, StringSplitOptions.None);
            string remWSD = TechLBT[1].ToString();
            TechLBT = remWSD.Split(commaSeparator, StringSplitOptions.None);
        }
        /// <summary>
        /// Returns the text before the first occurrence of a, or an empty string when a is absent,
        /// which then makes TechWSD a single empty entry.
        /// </summary>
        public string Before(string value, string a)
        {
            int posA = value.IndexOf(a);
            if (posA == -1)
            {
                return "";
            }
            return value.Substring(0, posA);
        }
        /// <summary>
        /// Removes the checkbox from one node while the tree's CheckBoxes stays on, so roots cannot
        /// be ticked and only file children carry boxes. It sends TVM_SETITEM with only the state
        /// flag in the mask and the state-image bits set to zero. Zero state-image bits mean no
        /// checkbox image.
        /// </summary>
        public static void HideCheckBox(TreeNode node)
        {
            TVITEM tvi = new TVITEM();

            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            SendMessage(node.TreeView.Handle, TVM_SETITEM,
                IntPtr.Zero, ref tvi);
        }
        /// <summary>
        /// Compares each Technicians entry, with "(TECH)" appended, to the given root text, and
        /// returns the TransTech field, which the loop sets to true on a match.
        /// </summary>
        public bool expandCheckedTech(string techname)
        {
            for (int t = 0; t <= Technicians.Count - 1; t++)
            {
                string tname = Technicians[t].ToString();
                tname += "(TECH)";
                if (tname == techname)
                {
                    TransTech = true;
                }
            }
            return TransTech;
        }


        /// <summary>
        /// Rebuilds the source tree: the "(PM)" root at index 0, filled from the arrays loaded for
        /// the login email, then one "(TECH)" root per returned name at indices 1, 2 and so on. The
        /// request always uses frmLogin's email and company; the parameters only label the first
        /// root and build the path in the add methods.
        /// </summary>
        public void readFilesForPM(string Company, string EMAIL)
        {          
            tvServerFiles.Nodes.Clear();
            try
            {
                if (frmLogin._ipaddress != null && frmLogin._port != null)
                {
                    string PMLogin = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//GetUsers_ofPM.aspx";
                    System.Net.WebClient client1 = new System.Net.WebClient();
                    System.Collections.Specialized.NameValueCollection nameValCol = new System.Collections.Specialized.NameValueCollection();
                    nameValCol["pm"] = frmLogin._email;
                    nameValCol["company"] = frmLogin._company;

                    string ss = System.Text.Encoding.UTF8.GetString(client1.UploadValues(PMLogin, nameValCol));
                    string[] splitArray = SplitStringByLineFeed(ss);

                    // The localized "zero" reply (checked before the error marker) means there are
                    // no users to list; in both message cases the tree stays empty apart from the
                    // clear above.
                    if (splitArray[0].Contains(eXport.Localization.GlobalStrings.textZero))
                    {
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.NoTechMsg, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    }
                    else if (splitArray[0].Contains(eXport.Localization.GlobalStrings.ErrorMSG))
                    {
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.ErrorMSG, eXport.Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    }
                    else
                    {
                        tvServerFiles.CheckBoxes = true;
                        tNode = tvServerFiles.Nodes.Add(EMAIL + "(PM)");
                       
                        // Index 99 tells both add methods to put entries directly under root 0.
                        // TechWSD and TechLBT still hold the login user's lists here because
                        // readTechFiles ran for that email just before this method.
                        PMFromDevice(99, Company, EMAIL);
                        
                        PMFToDevice(99, Company, EMAIL);
                        
                        if (splitArray[0] != "")
                        {
                            string technames = splitArray[0].ToString();
                            string[] techname = technames.Split(commaSeparator);                    
                            // The last split element is skipped, so a trailing-comma list such as
                            // "a,b," (three elements) yields total_ = 2 and two "(TECH)" roots.
                            total_ = techname.Length - 1;
                            for (int t = 0; t <= total_ - 1; t++)
                            {
                                // Root index for this name: the "(PM)" root holds index 0, so name
                                // t lands at index t + 1, and the add calls below must receive
                                // that same index.
                                int ival = t + 1;
                                tNode = tvServerFiles.Nodes.Add(techname[t] + "(TECH)");
                                // A value of 1 in the static foldernotfound stops the loop right
                                // after the current root is added, leaving that root without
                                // children.
                                if (foldernotfound == 1)
                                {

                                    break;
                                }
                                frmLogin.clearArray();
                                // Refetches the static arrays for this name before the two add
                                // calls read them; calling in any other order would file one
                                // user's lists under another user's root.
                                readTechFiles(techname[t].ToString());
                                TechOfPmwsd(ival, techname[t].ToString());//KEEP INDEX AND EMAIL HERE
                                TechOfPmlbt(ival, techname[t].ToString());//KEEP INDEX AND EMAIL HERE
                               
                            }
                            tvServerFiles.Visible = true;
                        }
                        else
                        {
                            CustomMessageBox.Show(eXport.Localization.GlobalStrings.ErrorInvalidPm, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                        }
                    }
                    // Checkboxes are hidden only after all roots exist, so every root, including
                    // "(PM)", ends up without a box while its children keep theirs.
                    for (int i = 0; i <= tvServerFiles.Nodes.Count - 1; i++)
                    {
                        HideCheckBox(tvServerFiles.Nodes[i]);
                    }
                    foreach (System.Windows.Forms.TreeNode TN in tvServerFiles.Nodes)
                    {
                        string tnv = TN.Text;
                        bool output = expandCheckedTech(tnv);
                        if (output == true)
                        {
                            TN.ExpandAll();
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                string X = ex.ToString();
                if (X.Length > 0)
                {

                    // Any failure while building the tree is logged to the local file, and the
                    // tree is made visible so the partial result still shows.
                    writtenPath = LogForDB4new(ex.ToString());
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.DBLogfile, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    tvServerFiles.Visible = true;
                }
                else
                {
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.ErrorInvalidPortNo, eXport.Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
        }
        /// <summary>
        /// Adds the non-empty, non-"null" TechWSD entries under the "(PM)" root when indexval is
        /// 99. For any other index it adds them under the first child of root indexval, a path this
        /// form's own calls never use. The loop breaks when v1 reaches TechWSD.Length - 1, so the
        /// final element, usually the empty one left by a trailing comma, is never added. The loop
        /// is also bounded by frmLogin.resultWSD's length.
        /// </summary>
        public void PMFromDevice(int indexval, string Company, string EMAIL)
        {
            // Runs only while HeronGlobal.GlobalVar is not 2 and neither the static pmdel nor
            // RefreshStatus equals 1.
            if (HeronGlobal.GlobalVar != 2 && pmdel != 1 && RefreshStatus != 1)
            {
                WSDCollection.Clear();
                string wsdpath = @"\\" + frmLogin._ipaddress + InstalLoca;
                // dir ends with EMAIL, so the Contains test below is true when EMAIL includes the
                // login email, and only then is TotFileFromDevice updated.
                dir = wsdpath + "\\" + Company + "\\" + EMAIL;

                try
                {
                    if (TechWSD.Length > 0)
                    {
                        for (int v1 = 0; v1 <= frmLogin.resultWSD.Length - 1; v1++)
                        {
                            if (v1 == TechWSD.Length - 1)
                            {
                                break;
                            }
                            string filesarr = TechWSD[v1].ToString();
                            if (filesarr != "null" && filesarr != "")
                            {
                                WSDCollection.Add(filesarr);
                            }
                        }
                    }
                    if (WSDCollection.Count != 0)
                    {
                        if (dir.Contains(frmLogin._email))
                        {
                            TotFileFromDevice = WSDCollection.Count;

                        }
                        if (WSDCollection.Count > 0)
                        {
                            foreach (string wsdnames in WSDCollection)
                            {
                                if (indexval == 99)
                                {
                                    if (wsdnames != "null")
                                    {
                                        //use only index 0
                                        tvServerFiles.Nodes[0].Nodes.Add(wsdnames);
                                    }
                                }
                                else
                                {
                                    if (wsdnames != "null")
                                    {
                                        tvServerFiles.Nodes[indexval].Nodes[indexval - indexval].Nodes.Add(wsdnames);
                                    }
                                }
                            }
                        }
                        if (WSDCollection.Count == 0)
                        {
                            tvServerFiles.Nodes.Clear();

                        }
                        // The outer loop repeats the same pass once per root; ExpandAll has the
                        // same effect each time, so the result equals a single pass that expands
                        // the "(PM)" root.
                        for (int z = 0; z <= tvServerFiles.Nodes.Count - 1; z++)
                        {
                            foreach (System.Windows.Forms.TreeNode TN in tvServerFiles.Nodes)
                            {

                                pmnode = TN.Text;
                                if (pmnode.Contains("(PM)"))
                                {
                                    TN.ExpandAll();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(ex.ToString(), eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
        }

        /// <summary>
        /// Does for TechLBT what PMFromDevice does for TechWSD, but it keeps every non-empty,
        /// non-"null" entry including the last. The non-99 branch targets the second child of root
        /// indexval. Whenever the list is non-empty, TotFileToDevice is set from this list's count.
        /// </summary>
        public void PMFToDevice(int indexval, string Company, string EMAIL)
        {
            if (HeronGlobal.GlobalVar != 2 && pmdel != 1 && RefreshStatus != 1)
            {
                LBTCollection.Clear();
                string lbtpath = @"\\" + frmLogin._ipaddress + InstalLoca;
                dir = lbtpath + "\\" + Company + "\\" + EMAIL;

                try
                {
                    if (TechLBT.Length > 0)
                    {
                        for (int v1 = 0; v1 <= TechLBT.Length - 1; v1++)
                        {
                            if (TechLBT[v1].ToString() != "")
                            {
                                string filesarr = TechLBT[v1].ToString();
                                if (filesarr != "null")
                                {
                                    LBTCollection.Add(filesarr);
                                }
                            }
                        }
                    }
                    if (LBTCollection.Count != 0)
                    {
                        if (dir.Contains(frmLogin._email))
                        {
                            TotFileToDevice = LBTCollection.Count;
                        }
                        if (LBTCollection.Count > 0)
                        {

                            foreach (string lbtnames in LBTCollection)
                            {

                                if (indexval == 99)
                                {
                                    if (lbtnames != "null")
                                    {
                                        //use only index 0
                                        tvServerFiles.Nodes[0].Nodes.Add(lbtnames);
                                    }
                                }
                                else
                                {
                                    if (lbtnames != "null")
                                    {
                                        tvServerFiles.Nodes[indexval].Nodes[1].Nodes.Add(lbtnames);
                                    }
                                }
                            }
                        }
                        for (int z = 0; z <= tvServerFiles.Nodes.Count - 1; z++)
                        {
                            foreach (System.Windows.Forms.TreeNode TN in tvServerFiles.Nodes)
                            {

                                string tnText = TN.Text;
                                if (tnText.Contains("(PM)"))
                                {
                                    TN.ExpandAll();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(ex.ToString(), eXport.Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }

        }



        /// <summary>
        /// Adds each non-empty, non-"null" TechWSD entry directly under root indexval, then decides
        /// which roots to expand. After a copy (FileMove 0 and fileTransfer 1), roots whose text
        /// contains any DestUsers name are expanded. After a move (FileMove 1), names in
        /// DestUsersForMove are used instead. Otherwise the "(PM)" root is expanded.
        /// </summary>
        public void TechOfPmwsd(int indexval, string EMAIL)
        {
            WSDforTech.Clear();
            if (TechWSD.Length > 0)
            {
                for (int v1 = 0; v1 <= TechWSD.Length - 1; v1++)
                {
                    if (TechWSD[v1].ToString() != "")
                    {
                        string filesarr = TechWSD[v1].ToString();
                        if (filesarr != "null")
                        {
                            WSDforTech.Add(filesarr);
                        }
                    }
                }
            }
            if (WSDforTech.Count != 0)
            {
                if (dir.Contains(frmLogin._email))
                {
                    TotFileFromDevice = WSDforTech.Count;
                }
                if (WSDforTech.Count > 0)
                {

                    foreach (string wsdnames1 in WSDforTech)
                    {

                        if (wsdnames1 != "null")
                        {
                            tvServerFiles.Nodes[indexval].Nodes.Add(wsdnames1);
                        }
                    }
                }
                if (WSDforTech.Count == 0)
                {
                    tvServerFiles.Nodes.Clear();
                }
                if (FileMove == 0)
                {
                    for (int z = 0; z <= tvServerFiles.Nodes.Count - 1; z++)
                    {
                        foreach (System.Windows.Forms.TreeNode TN in tvServerFiles.Nodes)
                        {

                            pmnode = TN.Text;
                            if (fileTransfer == 1)
                            {
                                // When the last name in the list matches, the list is cleared,
                                // which also ends this inner loop. Later roots, the following
                                // TechOfPmlbt call and later users then find no names. For
                                // example, with DestUsers ["a","b"], a match of "b" on root 2
                                // clears the list, so root 3 is not expanded even if it contains
                                // "a".
                                for (int j = 0; j <= DestUsers.Count - 1; j++)
                                {
                                    if (pmnode.Contains(DestUsers[j].ToString()))
                                    {
                                        TN.ExpandAll();
                                        if (j == DestUsers.Count - 1)
                                        {
                                            DestUsers.Clear();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (pmnode.Contains("(PM)"))
                                {
                                    TN.ExpandAll();
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int z = 0; z <= tvServerFiles.Nodes.Count - 1; z++)
                    {
                        foreach (System.Windows.Forms.TreeNode TN in tvServerFiles.Nodes)
                        {

                            pmnode = TN.Text;
                            if (FileMove == 1)
                            {
                                for (int j = 0; j <= DestUsersForMove.Count - 1; j++)
                                {
                                    if (pmnode.Contains(DestUsersForMove[j].ToString()))
                                    {
                                        TN.ExpandAll();
                                        if (j == DestUsersForMove.Count - 1)
                                        {
                                            DestUsersForMove.Clear();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (pmnode.Contains("(PM)"))
                                {
                                    TN.ExpandAll();
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The same as TechOfPmwsd but for TechLBT entries. The expand step checks only
        /// fileTransfer, so after a move (fileTransfer 0) it expands the "(PM)" root rather than
        /// the move destination.
        /// </summary>
        public void TechOfPmlbt(int indexval, string EMAIL)
        {
            LBTforTech.Clear();
            if (TechLBT.Length > 0)
            {
                for (int v1 = 0; v1 <= TechLBT.Length - 1; v1++)
                {
                    if (TechLBT[v1].ToString() != "")
                    {
                        string filesarr = TechLBT[v1].ToString();
                        if (filesarr != "null")
                        {
                            LBTforTech.Add(filesarr);
                        }
                    }
                }
            }
            if (LBTforTech.Count != 0)
            {
                if (dir.Contains(frmLogin._email))
                {
                    TotFileToDevice = LBTforTech.Count;
                }
                if (LBTforTech.Count > 0)
                {

                    foreach (string lbtnames in LBTforTech)
                    {

                        if (lbtnames != "null")
                        {
                            tvServerFiles.Nodes[indexval].Nodes.Add(lbtnames);
                        }
                    }
                }

                for (int z = 0; z <= tvServerFiles.Nodes.Count - 1; z++)
                {
                    foreach (System.Windows.Forms.TreeNode TN in tvServerFiles.Nodes)
                    {

                        pmnode = TN.Text;
                        if (fileTransfer == 1)
                        {
                            for (int j = 0; j <= DestUsers.Count - 1; j++)
                            {
                                if (pmnode.Contains(DestUsers[j].ToString()))
                                {
                                    TN.ExpandAll();
                                    if (j == DestUsers.Count - 1)
                                    {
                                        DestUsers.Clear();
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (pmnode.Contains("(PM)"))
                            {
                                TN.ExpandAll();
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Order matters: the login user's arrays are loaded before the source tree is built, and
        /// the destination tree is made last because it copies the source roots. Both buttons start
        /// disabled until Enable_Disable_Buttons sees checks in both trees.
        /// </summary>
        private void frmFileTransfer_Load(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(btnFileTransfer, eXport.Localization.GlobalStrings.ToolTipTextbtnCopy);
            toolTip1.SetToolTip(btnMove, eXport.Localization.GlobalStrings.ToolTipTextbtnMove);
            readTechFiles(frmLogin._email);
            readFilesForPM(frmLogin._company, frmLogin._email);
            btnFileTransfer.Enabled=false;
            btnMove.Enabled = false;
            makeDestinationUserNode();
        }
        /// <summary>
        /// Each click on a source node recomputes the checked-file lists and the button state.
        /// </summary>
        private void tvServerFiles_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            findPMFiles();
            findTechFiles();
            Enable_Disable_Buttons();
        }
        /// <summary>
        /// Collects the text of each checked direct child of the "(PM)" root; deeper nodes are not
        /// visited.
        /// </summary>
        public void findPMFiles()
        {
            pmfiles.Clear();
            foreach (TreeNode Files in tvServerFiles.Nodes[0].Nodes)
            {
                if (Files.Checked == true)
                {
                    pmfiles.Add(Files.Text);
                }
            }
        }
        /// <summary>
        /// Records every checked direct child of every root, the "(PM)" root included, as
        /// "text,rootIndex". A checked "a.txt" under the third root gives "a.txt,2";
        /// splitFileAndUser later reads the index back to find the owner.
        /// </summary>
        public void findTechFiles()
        {
            techfiles.Clear();
            nodecnt = tvServerFiles.Nodes.Count - 1;
            for (int i = 0; i <= nodecnt; i++)
            {
                foreach (TreeNode Files in tvServerFiles.Nodes[i].Nodes)
                {
                    if (Files.Checked == true)
                    {
                        techfiles.Add(Files.Text + ',' + i);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the destination tree from scratch with one checkable root per source root, same
        /// text and order, so any earlier destination checks are dropped after each copy or move.
        /// </summary>
        public void makeDestinationUserNode()
        {
            tvDestinationUsers.CheckBoxes = true;
            tvDestinationUsers.Nodes.Clear();
            int t = techfiles.Count;
            for (int i = 0; i <= tvServerFiles.Nodes.Count - 1; i++)
            {

                tNode = tvDestinationUsers.Nodes.Add(tvServerFiles.Nodes[i].Text);//add usernames on destination file node
            }
        }
        /// <summary>
        /// Copy flow: the checked files become sourceFile and FileOwner, the checked destination
        /// roots become DestUsers, and the server is called only when both the file and user lists
        /// have entries. The destination tree is reset in every case.
        /// </summary>
        private void btnFileTransfer_Click(object sender, EventArgs e)
        {
            FileOwner.Clear();
            findTechFiles();
            if (techfiles.Count != 0)
            {
                sourceFile.Clear();
                for (int t = 0; t <= techfiles.Count - 1; t++)
                {
                    splitFileAndUser(techfiles[t]);
                }
            }
            checkedDestinatioUsers();
            if (DestUsers.Count > 0 && sourceFile.Count > 0)
            {
                fileCopyTech_to_Tech(DestUsers, sourceFile, FileOwner);
            }
            makeDestinationUserNode();

        }
        /// <summary>
        /// Expects "file,index". Each call adds one entry to sourceFile and, because exactly one
        /// root carries that index, one to FileOwner, keeping both lists aligned by position.
        /// </summary>
        public void splitFileAndUser(string combinedStr)
        {
            string[] fileandowner = combinedStr.Split(commaSeparator);
            sourceFile.Add(fileandowner[0]);
            IdentifyFileBelongsTo(fileandowner[1]);
        }
        /// <summary>
        /// Finds the root whose Index equals the parsed number and strips its suffix from the last
        /// "(TECH)" or "(PM)", so "bob(TECH)" gives "bob". Convert.ToInt32 throws on a non-numeric
        /// index.
        /// </summary>
        public void IdentifyFileBelongsTo(string nodeindex)
        {
            int fileindex = Convert.ToInt32(nodeindex);
            int treeindex;

            foreach (TreeNode FileOwner in tvServerFiles.Nodes)
            {
                treeindex = FileOwner.Index;
                if (fileindex == treeindex)
                {
                    _techName = FileOwner.Text;

                    if (_techName.Contains("(TECH)"))
                    {
                        _techName = _techName.Substring(0, _techName.LastIndexOf("(TECH)"));

                    }
                    if (_techName.Contains("(PM)"))
                    {

                        _techName = _techName.Substring(0, _techName.LastIndexOf("(PM)"));

                    }
                    this.FileOwner.Add(_techName);
                }

            }
        }
        /// <summary>
        /// Collects the checked destination roots with their "(TECH)" or "(PM)" suffix removed,
        /// giving the bare names that the copy request sends as techname.
        /// </summary>
        public void checkedDestinatioUsers()
        {
            DestUsers.Clear();
            foreach (TreeNode DestU in tvDestinationUsers.Nodes)
            {
                if (DestU.Checked == true)
                {
                    _techName = DestU.Text;
                    if (_techName.Contains("(TECH)"))
                    {
                        _techName = _techName.Substring(0, _techName.LastIndexOf("(TECH)"));
                    }
                    if (_techName.Contains("(PM)"))
                    {
                        _techName = _techName.Substring(0, _techName.LastIndexOf("(PM)"));
                    }
                    DestUsers.Add(_techName);
                }

            }
        }
        /// <summary>
        /// Posts the company plus every file, destination and owner to FileCopyTechToTech.aspx. Add
        /// on an existing key appends another value, so each key keeps its values in list order and
        /// filename and fileowner stay paired by position. The form-level lists are posted; the
        /// parameters are only null-checked.
        /// </summary>
        public void fileCopyTech_to_Tech(List<string> techName, List<string> filename, List<string> fileowner)
        {
            // Set before the rebuild below so TechOfPmwsd and TechOfPmlbt expand the destination
            // users' roots instead of the "(PM)" root.
            fileTransfer = 1;
            FileMove = 0;
            if (frmLogin._ipaddress != null && frmLogin._port != null && techName != null && filename != null)
            {
                string Tech1 = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//FileCopyTechToTech.aspx";
                System.Net.WebClient client3 = new System.Net.WebClient();
                System.Collections.Specialized.NameValueCollection post1 = new System.Collections.Specialized.NameValueCollection();
                post1.Add("company", frmLogin._company.ToString());
                for (int l = 0; l <= sourceFile.Count - 1; l++)
                {
                    post1.Add("filename", sourceFile[l].ToString());
                }
                for (int j = 0; j <= DestUsers.Count - 1; j++)
                {
                    post1.Add("techname", DestUsers[j].ToString());
                }
                for (int m = 0; m <= FileOwner.Count - 1; m++)
                {
                    post1.Add("fileowner", FileOwner[m].ToString());
                }
                string outputTech;
                try
                {
                    outputTech = System.Text.Encoding.UTF8.GetString(client3.UploadValues(Tech1, post1));
                }
                catch (Exception ex)
                {
                    writtenPath = LogForDB4new(ex.ToString());
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.DBLogfile, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    return;
                }
                string[] outputArrayTech = SplitStringByLineFeed(outputTech);
                string result = outputArrayTech[0].ToString();

                // Only a first reply line of exactly "1" counts as success; both trees are then
                // reloaded in the same order as on load.
                if (result == "1")
                {

                    readTechFiles(frmLogin._email);
                    readFilesForPM(frmLogin._company, frmLogin._email);
                    successTransTech_Tech = 1;
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.FileTransfer, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
                else
                {
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.FileTransferFail, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
        }
        /// <summary>
        /// A move accepts exactly one destination. The caller empties DestUsersForMove first, so
        /// the first checked root fills it. A second checked root sets morethanone to 1, warns the
        /// user, clears the collected file, owner and destination lists, and stops.
        /// </summary>
        public void checkedDestinatioUsersForMove()
        {
            morethanone = 0;
            foreach (TreeNode DestU in tvDestinationUsers.Nodes)
            {
                if (DestU.Checked == true)
                {
                    if (DestUsersForMove.Count == 0)
                    {
                        _techNameForMove = DestU.Text;
                        if (_techNameForMove.Contains("(TECH)"))
                        {
                            _techNameForMove = _techNameForMove.Substring(0, _techNameForMove.LastIndexOf("(TECH)"));
                        }
                        if (_techNameForMove.Contains("(PM)"))
                        {
                            _techNameForMove = _techNameForMove.Substring(0, _techNameForMove.LastIndexOf("(PM)"));
                        }
                        DestUsersForMove.Add(_techNameForMove);
                    }
                    else
                    {
                        morethanone = 1;
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.morethanone, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                        FileOwner.Clear();
                        techfiles.Clear();
                        DestUsersForMove.Clear();
                        sourceFile.Clear();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// A user close is cancelled and the form only hidden, so this instance and its static
        /// state remain for the next time it is shown; Close from buttonClose arrives here as
        /// UserClosing too.
        /// </summary>
        private void frmFileTransfer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        /// <summary>
        /// Move flow: DestUsersForMove is emptied before the check method runs because that method
        /// relies on the list starting empty. The server is called only with one destination, at
        /// least one file and no multiple-selection warning.
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e)
        {

            FileOwner.Clear();
            findTechFiles();
            DestUsersForMove.Clear();
            if (techfiles.Count != 0)
            {
                sourceFile.Clear();
                for (int t = 0; t <= techfiles.Count - 1; t++)
                {
                    splitFileAndUser(techfiles[t]);
                }
            }
            checkedDestinatioUsersForMove();
            if (morethanone == 0 && DestUsersForMove.Count > 0 && sourceFile.Count > 0)
            {
                fileMoveTech_to_Tech(DestUsersForMove, sourceFile, FileOwner);
            }
            makeDestinationUserNode();

        }
        /// <summary>
        /// Posts to FileMoveTechToTech.aspx in the same field layout as the copy request, but with
        /// the single move destination as techname.
        /// </summary>
        public void fileMoveTech_to_Tech(List<string> techName, List<string> filename, List<string> fileowner)
        {
            fileTransfer = 0;
            if (frmLogin._ipaddress != null && frmLogin._port != null && techName != null && filename != null)
            {
                string Tech1 = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//FileMoveTechToTech.aspx";
                System.Net.WebClient client3 = new System.Net.WebClient();
                System.Collections.Specialized.NameValueCollection post1 = new System.Collections.Specialized.NameValueCollection();
                post1.Add("company", frmLogin._company.ToString());
                for (int l = 0; l <= sourceFile.Count - 1; l++)
                {
                    post1.Add("filename", sourceFile[l].ToString());
                }
                for (int j = 0; j <= DestUsersForMove.Count - 1; j++)
                {
                    post1.Add("techname", DestUsersForMove[j].ToString());
                }
                for (int m = 0; m <= FileOwner.Count - 1; m++)
                {
                    post1.Add("fileowner", FileOwner[m].ToString());
                }
                string outputTech;
                try
                {
                    outputTech = System.Text.Encoding.UTF8.GetString(client3.UploadValues(Tech1, post1));
                }
                catch (Exception ex)
                {
                    writtenPath = LogForDB4new(ex.ToString());
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.DBLogfile, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    return;
                }
                string[] outputArrayTech = SplitStringByLineFeed(outputTech);
                string result = outputArrayTech[0].ToString();

                if (result == "1")
                {

                    // Set before the rebuild so TechOfPmwsd expands the destination's root. It is
                    // not reset here and stays 1 until a later copy sets it back to 0.
                    FileMove = 1;
                    readTechFiles(frmLogin._email);
                    readFilesForPM(frmLogin._company, frmLogin._email);
                    successTransTech_Tech = 1;
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.FileMoved, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
                else
                {
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.FileMovedFail, eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Counts checked nodes at every depth by recursing into children. A root with two checked
        /// files, plus one checked file elsewhere, gives 3.
        /// </summary>
        public int GetCheckedNodesCount(TreeNodeCollection nodes)
        {
            int t_count = 0;
            for (int a = 0; a < nodes.Count; a++)
            {
                TreeNode t_node = nodes[a];
                if (t_node.Checked)
                    t_count++;
                if (t_node.Nodes.Count > 0)
                    t_count += GetCheckedNodesCount(t_node.Nodes);
            }
            return t_count;
        }
        /// <summary>
        /// Both buttons are enabled only when each tree has at least one checked node; two checked
        /// files with no checked user keeps them disabled.
        /// </summary>
        private void Enable_Disable_Buttons()
        {
            int nSource = GetCheckedNodesCount(tvServerFiles.Nodes);
            int nTarget = GetCheckedNodesCount(tvDestinationUsers.Nodes);

            bool blnEnable = (nSource < 1 || nTarget < 1) ? false : true;

            btnFileTransfer.Enabled = blnEnable;
            btnMove.Enabled = blnEnable;

        }

        private void tvDestinationUsers_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            Enable_Disable_Buttons();
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. BackColor and TransparencyKey are both Fuchsia and the form has no
        /// border, so only the rounded grouper panel and its controls are visible on screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileTransfer));
            this.tvServerFiles = new System.Windows.Forms.TreeView();
            this.tvDestinationUsers = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnMove = new System.Windows.Forms.Button();
            this.btnFileTransfer = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grouperFileTransfer = new CodeVendor.Controls.Grouper();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.grouperFileTransfer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvServerFiles
            // 
            this.tvServerFiles.Location = new System.Drawing.Point(11, 55);
            this.tvServerFiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tvServerFiles.Name = "tvServerFiles";
            this.tvServerFiles.Size = new System.Drawing.Size(369, 591);
            this.tvServerFiles.TabIndex = 0;
            this.tvServerFiles.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvServerFiles_NodeMouseClick);
            // 
            // tvDestinationUsers
            // 
            this.tvDestinationUsers.Location = new System.Drawing.Point(545, 55);
            this.tvDestinationUsers.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tvDestinationUsers.Name = "tvDestinationUsers";
            this.tvDestinationUsers.Size = new System.Drawing.Size(397, 591);
            this.tvDestinationUsers.TabIndex = 1;
            this.tvDestinationUsers.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvDestinationUsers_NodeMouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(154, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Server Files";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Location = new System.Drawing.Point(681, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Destination Users";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnMove);
            this.panel1.Controls.Add(this.btnFileTransfer);
            this.panel1.Location = new System.Drawing.Point(385, 55);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(155, 591);
            this.panel1.TabIndex = 4;
            // 
            // btnMove
            // 
            this.btnMove.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnMove.Image = ((System.Drawing.Image)(resources.GetObject("btnMove.Image")));
            this.btnMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMove.Location = new System.Drawing.Point(4, 292);
            this.btnMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(141, 48);
            this.btnMove.TabIndex = 1;
            this.btnMove.Text = "         Move file(s)";
            this.btnMove.UseVisualStyleBackColor = false;
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnFileTransfer
            // 
            this.btnFileTransfer.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnFileTransfer.Image = eXport.Properties.Resources.cloud_copy_file;
            this.btnFileTransfer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFileTransfer.Location = new System.Drawing.Point(4, 238);
            this.btnFileTransfer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnFileTransfer.Name = "btnFileTransfer";
            this.btnFileTransfer.Size = new System.Drawing.Size(141, 49);
            this.btnFileTransfer.TabIndex = 0;
            this.btnFileTransfer.Text = "         Copy file(s)";
            this.btnFileTransfer.UseVisualStyleBackColor = false;
            this.btnFileTransfer.Click += new System.EventHandler(this.btnFileTransfer_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.Location = new System.Drawing.Point(436, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = "Action";
            // 
            // grouperFileTransfer
            // 
            this.grouperFileTransfer.AllowDrop = true;
            this.grouperFileTransfer.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperFileTransfer.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperFileTransfer.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperFileTransfer.BorderColor = System.Drawing.Color.Black;
            this.grouperFileTransfer.BorderThickness = 1F;
            this.grouperFileTransfer.Controls.Add(this.buttonClose);
            this.grouperFileTransfer.Controls.Add(this.label3);
            this.grouperFileTransfer.Controls.Add(this.tvServerFiles);
            this.grouperFileTransfer.Controls.Add(this.panel1);
            this.grouperFileTransfer.Controls.Add(this.tvDestinationUsers);
            this.grouperFileTransfer.Controls.Add(this.label2);
            this.grouperFileTransfer.Controls.Add(this.label1);
            this.grouperFileTransfer.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperFileTransfer.GroupImage = null;
            this.grouperFileTransfer.GroupTitle = "FileTransfer";
            this.grouperFileTransfer.Location = new System.Drawing.Point(0, 0);
            this.grouperFileTransfer.Margin = new System.Windows.Forms.Padding(4);
            this.grouperFileTransfer.Name = "grouperFileTransfer";
            this.grouperFileTransfer.Padding = new System.Windows.Forms.Padding(27, 25, 27, 25);
            this.grouperFileTransfer.PaintGroupBox = false;
            this.grouperFileTransfer.RoundCorners = 10;
            this.grouperFileTransfer.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperFileTransfer.ShadowControl = false;
            this.grouperFileTransfer.ShadowThickness = 3;
            this.grouperFileTransfer.Size = new System.Drawing.Size(954, 689);
            this.grouperFileTransfer.TabIndex = 5;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(804, 654);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(119, 28);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // frmFileTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(964, 695);
            this.ControlBox = false;
            this.Controls.Add(this.grouperFileTransfer);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmFileTransfer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FileTransfer";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.frmFileTransfer_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFileTransfer_FormClosing);
            this.panel1.ResumeLayout(false);
            this.grouperFileTransfer.ResumeLayout(false);
            this.grouperFileTransfer.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// ref passes the TVITEM struct by address, which TVM_SETITEM reads as its lParam.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd,
                int Msg, IntPtr wParam, ref TVITEM lParam);
        /// <summary>
        /// Per-user scratch lists refilled by TechOfPmwsd and TechOfPmlbt for each root.
        /// </summary>
        private List<string> WSDforTech = new List<string>();

        private List<string> LBTforTech = new List<string>();
        /// <summary>
        /// Markers that split one reply line into its WSD and LBT sections.
        /// </summary>
        string[] SeparatorWSD = new string[] { "WSD:" };
        string[] SeparatorLBT = new string[] { "LBT:" };
        /// <summary>
        /// Static flag read by readFilesForPM; 1 stops adding users after the current root.
        /// </summary>
        public static int foldernotfound;
        char[] commaSeparator = new char[] { ',' };
        /// <summary>
        /// Scratch lists refilled by PMFromDevice and PMFToDevice for the "(PM)" root.
        /// </summary>
        private List<string> WSDCollection = new List<string>();
        private List<string> LBTCollection = new List<string>();

        /// <summary>
        /// Appended after "\\" and the server address to build the path held in dir.
        /// </summary>
        string InstalLoca = @"C:\Calrito IT Networks\eXportCloud\HeronWebUI\AppData\";

        private List<string> WSDforPM = new List<string>();
        private List<string> LBTforPM = new List<string>();
        private List<string> Technicians = new List<string>();
        private List<string> pmfiles = new List<string>();
        /// <summary>
        /// Checked files as "text,rootIndex", refilled by findTechFiles.
        /// </summary>
        private List<string> techfiles = new List<string>();
        /// <summary>
        /// Parallel lists: sourceFile[i] is a file name and FileOwner[i] the bare name of the root
        /// it came from.
        /// </summary>
        private List<string> sourceFile = new List<string>();
        private List<string> FileOwner = new List<string>();
        /// <summary>
        /// Copy destinations; TechOfPmwsd and TechOfPmlbt clear this list once they expand the last
        /// of its names.
        /// </summary>
        private List<string> DestUsers = new List<string>();
        /// <summary>
        /// The one move destination; filled by checkedDestinatioUsersForMove.
        /// </summary>
        private List<string> DestUsersForMove = new List<string>();
        /// <summary>
        /// Static so readTechFiles can fill them and the add methods read them right after; each
        /// readTechFiles call overwrites the previous user's lists.
        /// </summary>
        public static string[] TechLBT;
        public static string[] TechWSD;
        string dir2;
        string dir;
        string time;
        string drivename;
        string writtenPath;
        bool TransTech;
        /// <summary>
        /// Win32 tree-view values used by HideCheckBox: the state mask flag, the state-image bit
        /// range and the set-item message built from the tree-view message base.
        /// </summary>
        private const int TVIF_STATE = 0x8;
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        private const int TV_FIRST = 0x1100;
        private const int TVM_SETITEM = TV_FIRST + 63;
        public static int TotFileFromDevice;
        public static int TotFileToDevice;
        static int total_;
        static int pmdel;
        static int RefreshStatus;
        int nodecnt;
        string nodetext;
        string _techName;
        /// <summary>
        /// 1 after a copy request is sent, 0 after a move; selects the expand rule used during the
        /// rebuild.
        /// </summary>
        static int fileTransfer;
        static int successTransTech_Tech;
        string _techNameForMove;
        /// <summary>
        /// 1 when more than one destination was checked for a move, which blocks the move request.
        /// </summary>
        public static int morethanone;
        public static int FileMove;
        /// <summary>
        /// Mirrors the Win32 TVITEM layout for SendMessage. Only mask, hItem, state and stateMask
        /// are set; the other fields stay zero and are ignored because the mask names only the
        /// state.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
    }
}
