/*
 * Shows the WSD and LBT file lists held on the server next to the .lbt files found locally, and
 * lets a PM or a technician delete, upload and download them. readTechFiles posts one user's
 * address and parses the reply into the static TechWSD and TechLBT arrays. readFiles or
 * readFilesForPM then copies those arrays into tvServerFiles, so readTechFiles must run first, and
 * each call replaces the previous user's lists. Local files are found below a folder named on the
 * first line of a path file. Every upload, delete or refresh ends by rebuilding the affected tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ComponentModel;
using eXport;
using eXport.Localization;
using System.Runtime.InteropServices;


namespace eXport.GUIs.Miscellaneous
{
    public class frmPMTech : Form
    {
        /// <summary>
        /// Number of technicians added by the last readFilesForPM: the count of comma-separated
        /// names minus the empty piece after the trailing comma. It is static, so every instance
        /// shares it, and it also bounds the loop in readFilesForPM that hides checkboxes.
        /// </summary>
        static int total_ = 0;
        

        /// <summary>
        /// Set to "Yes" when the PM has no technicians. It switches the server tree between a flat
        /// layout (Nodes[0] is the PM, Nodes[1] FromDevice, Nodes[2] ToDevice) and the nested
        /// layout, where both folders sit under each person node. Code in this class only ever
        /// assigns "Yes".
        /// </summary>
        public static string noTech = string.Empty;
        /// <summary>
        /// Working lists that TechOfPmwsd, TechOfPmlbt and readFiles clear and refill from TechWSD
        /// and TechLBT before they add nodes.
        /// </summary>
        List<string> WSDforPM = new List<string>();
        List<string> LBTforPM = new List<string>();
        List<string> WSDforTech = new List<string>();
        List<string> LBTforTech = new List<string>();
        /// <summary>
        /// Person names without the "(TECH)" suffix. expandCheckedTech and the expand passes
        /// compare them against node text to decide which top-level nodes stay open.
        /// </summary>
        List<string> Technicians = new List<string>();
        private bool TransTech = false;
        /// <summary>
        /// File counts for the PM's own folders. They are set only when the dir field contains the
        /// login address, and being public static they can be read without an instance.
        /// </summary>
        public static int TotFileFromDevice = 0;
        public static int TotFileToDevice = 0;
        public static string[] pmLBT;
        public static string[] pmWSD;
        /// <summary>
        /// When this is 1, readFilesForPM stops adding technicians right after the current
        /// technician's FromDevice folder.
        /// </summary>
        public static int foldernotfound = 0;
        List<string> filesWithPath = new List<string>();
        string[] paths;
        string tempPathforLBT;
        string dir3;
        string temp_path;
        string line;
        /// <summary>
        /// Appended to a double backslash and the server IP to build the dir field in PMFromDevice
        /// and PMFToDevice. The resulting dir is only compared against the login address and is
        /// never opened.
        /// </summary>
        string InstalLoca = "C:\\Calrito IT Networks\\eXportCloud\\HeronWebUI\\AppData\\";
        List<string> WSDCollection = new List<string>();
        List<string> LBTCollection = new List<string>();
        string dir;
        TreeNode tNode;
        /// <summary>
        /// Markers for ExtractWSDandLBTforTech: the server reply carries a "WSD:" list followed by
        /// an "LBT:" list, each one comma-separated.
        /// </summary>
        string[] SeparatorWSD = new string[] { "WSD:" };
        string[] SeparatorLBT = new string[] { "LBT:" };
        char[] commaSeparator = new char[] { ',' };
        /// <summary>
        /// Lists of the last user passed to readTechFiles. They are null until the first successful
        /// parse, and every method that reads them runs inside a try block that reports the
        /// resulting exception.
        /// </summary>
        public static string[] TechLBT;
        public static string[] TechWSD;
        /// <summary>
        /// Checked server file names gathered for deletion: CheckedNodes in the technician layout,
        /// PMCheckedNodes in the PM layout.
        /// </summary>
        List<string> CheckedNodes = new List<string>();
        List<string> PMCheckedNodes = new List<string>();

        List<string> LBTPath = new List<string>();
        string dir2;
        string time;
        string drivename;
        string writtenPath;
        string _folder;
        /// <summary>
        /// Delete bookkeeping. selectedfileDel and PMselectedfileDel hold how many files the user
        /// asked to delete, and fileDeleteTech rebuilds the tree once deletecnt reaches one of
        /// them.
        /// </summary>
        static int selectedfileDel = 0;
        static int PMselectedfileDel = 0;
        static int pmdel = 0;
        static int RefreshStatus = 0;
        bool isDeleted = false;
        /// <summary>
        /// Filled by filesSelectedFromPM and filesSelectedFromTech. They are used only to decide
        /// whether the delete tooltip is shown to a PM.
        /// </summary>
        List<string> _PMCheckedNodes = new List<string>();
        List<string> TECHCheckedNodes = new List<string>();
        List<TreeNode> checked_nodes = new List<TreeNode>();
        /// <summary>
        /// Number of uploads the server acknowledged with the exact byte count. btnUpload_Click
        /// compares it with the number of paths it sent.
        /// </summary>
        int copiedcnt = 0;
        static int deletecnt = 0;
        bool isDeletedLocal = false;
        string strPath;
        /// <summary>
        /// A single transfer dialog kept for the form's lifetime. A form shown with ShowDialog is
        /// hidden, not disposed, when it closes, so it can be shown again.
        /// </summary>
        frmFileTransfer ft = new frmFileTransfer();
        /// <summary>
        /// Win32 tree-view values used by HideCheckBox. TVIF_STATE marks the state fields as valid,
        /// TVIS_STATEIMAGEMASK selects the state-image bits that hold the checkbox, and TV_FIRST +
        /// 63 is TVM_SETITEMW, the wide-character message.
        /// </summary>
        const int TVIF_STATE = 0x8;
        const int TVIS_STATEIMAGEMASK = 0xF000;
        const int TV_FIRST = 0x1100;
        const int TVM_SETITEM = TV_FIRST + 63;
        private int totcntToDld = 0;
        List<string> CheckedNodesToUpload = new List<string>();
        List<string> CheckedNodesTechDld = new List<string>();
        /// <summary>
        /// Captured from frmLogin._ipaddress when the form is constructed and refreshed again by
        /// downloadFiles.
        /// </summary>
        string ipfound = frmLogin._ipaddress;
        /// <summary>
        /// Incremented after each downloadFiles call and decremented by downloadFiles on a caught
        /// error or a missing download folder. A batch is reported as done only when this count
        /// equals the number requested.
        /// </summary>
        public static int DownloadedCnt = 0;
        string _dir;
        string url;
        string downloadPath;
        StreamReader reader;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel PanelAction;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.Button btnDeleteServer;
        private System.Windows.Forms.TreeView tvServerFiles;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Label btnAction;
        private System.Windows.Forms.Label lblLocalFiles;
        private System.Windows.Forms.TreeView tvLocalFiles;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnDeleteLocal;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnRefreshServer;
        private System.Windows.Forms.Button btnDownload;
        private CodeVendor.Controls.Grouper grouperFileExplorer;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// All controls come from InitializeComponent. The server and local trees are filled later,
        /// in frmPMTech_Load.
        /// </summary>
        public frmPMTech()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Renames the third form in Application.OpenForms and hides it. At least three forms must
        /// be open, or the indexer throws.
        /// </summary>
        private void DisposeNotificationfrm()
        {
            Application.OpenForms[2].Name = "NotificationDialog";
            if (Application.OpenForms[2].Name == "NotificationDialog")
            {
                Application.OpenForms[2].Hide();
            }
        }
        /// <summary>
        /// readTechFiles runs before either tree builder because the builders read the TechWSD and
        /// TechLBT arrays it fills. The two branches differ only in which server builder runs, the
        /// PM's transfer tooltip and the transfer caption. Both branches end by disabling the four
        /// file buttons until Enable_Disable_Buttons sees a checked node.
        /// </summary>
        private void frmPMTech_Load(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(this.btnRefreshServer, GlobalStrings.ToolTipTextbtnRefreshServer);
            if (frmLogin._role == GlobalStrings.textPM)
            {
                toolTip1.SetToolTip(this.btnTransfer, GlobalStrings.ToolTipTextbtnTransfer);
                readTechFiles(frmLogin._email);
                readFilesForPM(frmLogin._company, frmLogin._email);
                LoadLocalFiles();
                // The leading spaces move each caption clear of the button image, which the
                // designer aligns MiddleLeft, and NewLine splits the caption over two lines.
                btnDeleteServer.Text = "         Delete file(s)" + Environment.NewLine + "          from server";
                btnDeleteLocal.Text = "         Delete file(s)" + Environment.NewLine + "          from local";
                btnUpload.Text = "         Upload LBT" + Environment.NewLine + "          to server";
                btnRefreshServer.Text = "            Refresh" + Environment.NewLine + "            server files";
                btnTransfer.Text = "      File" + Environment.NewLine + "        Transfer";
                btnDownload.Text = "      Download" + Environment.NewLine + "        file(s)";
            }
            else
            {
                readTechFiles(frmLogin._email);
                readFiles(frmLogin._company, frmLogin._email);
                LoadLocalFiles();
                btnDeleteServer.Text = "         Delete file(s)" + Environment.NewLine + "          from server";
                btnDeleteLocal.Text = "         Delete file(s)" + Environment.NewLine + "          from local";
                btnUpload.Text = "         Upload LBT" + Environment.NewLine + "          to server";
                btnRefreshServer.Text = "            Refresh" + Environment.NewLine + "            server files";
                btnTransfer.Text = "      File(s)" + Environment.NewLine + "        Transfer";
                btnDownload.Text = "      Download" + Environment.NewLine + "        file(s)";
            }
            btnDeleteServer.Enabled = false;
            btnDownload.Enabled = false;
            btnDeleteLocal.Enabled = false;
            btnUpload.Enabled = false;
        }
        /// <summary>
        /// Builds the PM view. The request sends the login PM and company taken from frmLogin, not
        /// the parameters, while the parameters name the PM node and the paths. The first reply
        /// line decides the layout: GlobalStrings.textZero gives the flat layout, the error text
        /// shows a message, and anything else is read as a comma-separated technician list with one
        /// node per technician after the PM node. The PM's own files come from the arrays the
        /// caller's readTechFiles left. Afterwards the arrays hold the last technician's lists.
        /// </summary>
        public void readFilesForPM(string Company, string EMAIL)
        {
            tvServerFiles.CheckBoxes = true;
            tvServerFiles.Nodes.Clear();

            // When the IP or the port is null, nothing is requested and the tree stays cleared.
            if (frmLogin._ipaddress != null && frmLogin._port != null)
            {
                string url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//GetUsers_ofPM.aspx";
                WebClient client = new WebClient();

                System.Collections.Specialized.NameValueCollection postData = new System.Collections.Specialized.NameValueCollection()
                {
                    {"pm", frmLogin._email },
                    {  "company", frmLogin._company}
                };

                try
                {
                    string response = Encoding.UTF8.GetString(client.UploadValues(url, postData));
                    // SplitStringByLineFeed drops runs of CR and LF, so only the first reply line
                    // is used.
                    string[] arraystring = SplitStringByLineFeed(response);


                    //====================================No Techs yet of this PM and Comany
                    if (arraystring[0].Contains(GlobalStrings.textZero))
                    {
                        // Flat layout: the PM node and both folders are siblings at the top level.
                        // This is why PMFromDevice and PMFToDevice write to Nodes[1] and Nodes[2]
                        // when noTech is "Yes".
                        noTech = "Yes";
                        tvServerFiles.Nodes.Clear();
                        tvServerFiles.Nodes.Add("PM", EMAIL + "(PM)");
                        tvServerFiles.Nodes.Add(GlobalStrings.Folder_FromDevice);
                        // 99 marks the PM's own folders. Any other value is a technician's
                        // top-level index.
                        PMFromDevice(99, Company, EMAIL);
                        // Add child to file from device
                        tNode = tvServerFiles.Nodes.Add(GlobalStrings.Folder_ToDevice);
                        // Add child to file to device                    
                        PMFToDevice(99, Company, EMAIL);
                        // Add child to file to device
                        tvServerFiles.Visible = true;

                    }
                    else if (arraystring[0].Contains(GlobalStrings.ErrorMSG))
                    {

                        CustomMessageBox.Show(GlobalStrings.ErrorMSG, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    }
                    else
                    {

                        tvServerFiles.Nodes.Add("PM", EMAIL + "(PM)");
                        tvServerFiles.Nodes[0].Nodes.Add(GlobalStrings.Folder_FromDevice);
                        PMFromDevice(99, Company, EMAIL);
                        // Add child to file from device
                        tNode = tvServerFiles.Nodes[0].Nodes.Add(GlobalStrings.Folder_ToDevice);
                        // Add child to file to device                    
                        PMFToDevice(99, Company, EMAIL);
                        // Add child to file to device

                        if (arraystring[0] != string.Empty)
                        {
                            string nodeaddTech = arraystring[0].ToString();
                            // A reply "t1,t2," splits into ["t1","t2",""], so total_ is 2 and the
                            // technicians go to top-level indexes 1 and 2, with the PM at 0. If
                            // the list has no trailing comma, its last name is not added.
                            string[] techNames = nodeaddTech.Split(',');

                            total_ = techNames.Length - 1;
                            for (int i = 0; i < total_; i++)
                            {
                                int index = i + 1;
                                tNode = tvServerFiles.Nodes.Add("TECH", techNames[i] + "(TECH)");

                                // The FromDevice folder is added before the foldernotfound test,
                                // so when the loop stops, that technician still has one folder
                                // node.
                                tNode = tvServerFiles.Nodes[index].Nodes.Add(GlobalStrings.Folder_FromDevice);
                                if (foldernotfound == 1)
                                {
                                    break;
                                }
                                else
                                {
                                    // readTechFiles replaces TechWSD and TechLBT with this
                                    // technician's lists before TechOfPmwsd and TechOfPmlbt copy
                                    // them. The ToDevice folder is added between the two calls
                                    // because TechOfPmlbt writes to Nodes[index].Nodes[1].
                                    frmLogin.clearArray();
                                    readTechFiles(techNames[i].ToString());
                                    TechOfPmwsd(index, techNames[i].ToString());
                                    tNode = tvServerFiles.Nodes[index].Nodes.Add(GlobalStrings.Folder_ToDevice);

                                    TechOfPmlbt(index, techNames[i].ToString());
                                }
                            }
                            tvServerFiles.Visible = true;

                        }
                        else
                        {

                            CustomMessageBox.Show(GlobalStrings.ErrorInvalidPm, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        }
                    }
                    if (noTech != "Yes")
                    {
                        // For indexes 0 through total_, the checkboxes on each person node and its
                        // two folders are removed, leaving checkboxes only on files. With total_
                        // at 2 this covers nodes 0, 1 and 2 and six folder nodes.
                        for (int j = 0; j <= total_; j++)
                        {
                            HideCheckBox(tvServerFiles.Nodes[j]);
                            for (int p = 0; p <= 1; p++)
                            {
                                HideCheckBox(tvServerFiles.Nodes[j].Nodes[p]);
                            }
                        }
                    }
                    // A top-level node whose text matches a Technicians entry plus "(TECH)" is
                    // expanded. Because expandCheckedTech keeps its result in a field, every node
                    // after the first match is expanded too.
                    foreach (TreeNode childNode in tvServerFiles.Nodes)
                    {
                        string techname = childNode.Text;
                        bool checkedTechn = expandCheckedTech(techname);
                        if (checkedTechn == true)
                        {
                            childNode.ExpandAll();
                        }
                    }
                    
                }
                catch (Exception error)
                {
                    string str = error.ToString();
                    if (str.Length > 0)
                    {
                        // The exception text is appended to the daily log by LogForDB4new, and the
                        // user is only told that a log file was written.
                        writtenPath = LogForDB4new(error.ToString());
                        CustomMessageBox.Show(GlobalStrings.DBLogfile, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                        tvServerFiles.Visible = true;
                    }
                    else
                    {

                        CustomMessageBox.Show(GlobalStrings.ErrorInvalidPortNo, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    }

                }
            }
        }
        /// <summary>
        /// Returns the TransTech field, which is set to true when any Technicians entry plus
        /// "(TECH)" equals techname. Nothing clears the field, so after one match every later call
        /// returns true. With an empty Technicians list the field's current value is returned.
        /// </summary>
        public bool expandCheckedTech(string techname)
        {
            for (int i = 0; i <= Technicians.Count - 1; i++)
            {
                string M = Technicians[i].ToString();
                M = M + "(TECH)";
                if (M == techname)
                {
                    TransTech = true;
                }
            }
            return TransTech;
        }
        /// <summary>
        /// Adds the WSD names from TechWSD as nodes keyed "PM" under a FromDevice folder. With
        /// indexval 99 the target is the PM's own folder: Nodes[0].Nodes[0] in the nested layout or
        /// Nodes[1] in the flat one. Any other value targets Nodes[indexval].Nodes[0]. Nothing is
        /// added when HeronGlobal.GlobalVar is 2 or when pmdel or RefreshStatus is 1.
        /// </summary>
        public void PMFromDevice(int indexval, string Company, string EMAIL)
        {
            if (HeronGlobal.GlobalVar != 2 && pmdel != 1 && RefreshStatus != 1)
            {
                WSDCollection.Clear();

                // dir is kept in a field because TechOfPmwsd and TechOfPmlbt later test it for the
                // login address without rebuilding it.
                string install_Path = @"\\" + frmLogin._ipaddress + InstalLoca;
                dir = install_Path + "\\" + Company + "\\" + EMAIL;
                try
                {
                    if (TechWSD.Length > 0)
                    {
                        // The loop is bounded by the length of frmLogin.resultWSD but stops at
                        // TechWSD's last index, so the last entry is never added. With TechWSD
                        // ["a.wsd","b.wsd",""], k=0 and k=1 add both names and k=2 breaks.
                        for (int k = 0; k <= frmLogin.resultWSD.Length - 1; k++)
                        {
                            if (k == TechWSD.Length - 1)
                            {
                                break;
                            }
                            else
                            {
                                string M = TechWSD[k].ToString();
                                // Empty entries and the literal text "null" are skipped.
                                if (M != "null" && M != string.Empty)
                                {
                                    WSDCollection.Add(M);
                                }
                            }
                        }
                    }

                    if (WSDCollection.Count != 0)
                    {
                        // dir ends in EMAIL, so the PM counter is set when EMAIL contains the
                        // login address, as it does when the PM's own folders are loaded.
                        if (dir.Contains(frmLogin._email))
                        {
                            TotFileFromDevice = WSDCollection.Count;
                        }
                        if (WSDCollection.Count > 0)
                        {
                            foreach (string M in WSDCollection)
                            {
                                if (indexval == 99)
                                {
                                    if (M != "null")
                                    {
                                        if (noTech != "Yes")
                                        {
                                            tvServerFiles.Nodes[0].Nodes[0].Nodes.Add("PM", M);
                                        }
                                        else
                                        {
                                            tvServerFiles.Nodes[1].Nodes.Add("PM", M);
                                        }
                                    }
                                }
                                else
                                {
                                    { if (M != "null") tvServerFiles.Nodes[indexval].Nodes[indexval - indexval].Nodes.Add("PM", M); }
                                }
                            }
                        }
                        if (WSDCollection.Count == 0)
                        {
                            tvServerFiles.Nodes.Clear();
                        }
                        // Runs once per top-level node. Each pass expands the node named "PM".
                        // While P indexes into Technicians, every top-level node is also expanded
                        // when EMAIL equals Technicians[P] and collapsed otherwise, so the last
                        // such pass decides the final state.
                        for (int P = 0; P <= tvServerFiles.Nodes.Count - 1; P++)
                        {

                            foreach (TreeNode childNode in tvServerFiles.Nodes)
                            {
                                string techname = childNode.Text;
                                if (childNode.Name == "PM")
                                {
                                    childNode.ExpandAll();
                                }
                                if (P <= Technicians.Count - 1)
                                {
                                    if (EMAIL == Technicians[P].ToString())
                                    {
                                        childNode.ExpandAll();
                                    }
                                    else
                                    {
                                        childNode.Collapse();
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {

                    CustomMessageBox.Show(ex.ToString(), GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
        }
        /// <summary>
        /// Mirrors PMFromDevice for the LBT names in TechLBT, writing under the ToDevice folder.
        /// With indexval 99 the target is Nodes[0].Nodes[1], or Nodes[2] in the flat layout;
        /// otherwise it is Nodes[indexval].Nodes[1]. This side walks all of TechLBT and drops empty
        /// entries by value instead of stopping before the last index.
        /// </summary>
        public void PMFToDevice(int indexval, string Company, string EMAIL)
        {
            if (HeronGlobal.GlobalVar != 2 && pmdel != 1 && RefreshStatus != 1)
            {
                LBTCollection.Clear();
                string install_Path = @"\\" + frmLogin._ipaddress + InstalLoca;
                dir = install_Path + "\\" + Company + "\\" + EMAIL;
                try
                {
                    if (TechLBT.Length > 0)
                    {
                        for (int K = 0; K <= TechLBT.Length - 1; K++)
                        {
                            if (TechLBT[K].ToString() != string.Empty)
                            {
                                string M = TechLBT[K].ToString();
                                if (M != "null")
                                {
                                    LBTCollection.Add(M);
                                }
                            }
                        }
                    }
                    // When TechLBT holds only empty or "null" entries, the folder is left empty
                    // and no expansion pass runs.
                    if (LBTCollection.Count != 0)
                    {
                        if (dir.Contains(frmLogin._email))
                        {
                            TotFileToDevice = LBTCollection.Count;
                        }
                        if (LBTCollection.Count > 0)
                        {
                            foreach (string M in LBTCollection)
                            {
                                if (indexval == 99)
                                {
                                    if (M != "null")
                                    {
                                        if (noTech != "Yes")
                                        {
                                            tvServerFiles.Nodes[0].Nodes[1].Nodes.Add("PM", M);
                                        }
                                        else
                                        {
                                            tvServerFiles.Nodes[2].Nodes.Add("PM", M);
                                        }
                                    }
                                }
                                else
                                {
                                    {
                                        if (M != "null")
                                        {
                                            tvServerFiles.Nodes[indexval].Nodes[1].Nodes.Add("PM", M);
                                        }
                                    }
                                }
                            }
                        }
                        // The same expansion pass as in PMFromDevice. A person node stays open
                        // only while EMAIL matches Technicians at the pass index.
                        for (int P = 0; P <= tvServerFiles.Nodes.Count - 1; P++)
                        {

                            foreach (TreeNode childNode in tvServerFiles.Nodes)
                            {
                                string techname = childNode.Text;
                                if (childNode.Name == "PM")
                                {
                                    childNode.ExpandAll();
                                }
                                if (P <= Technicians.Count - 1)
                                {
                                    if (EMAIL == Technicians[P].ToString())
                                    {
                                        childNode.ExpandAll();
                                    }
                                    else
                                    {
                                        childNode.Collapse();
                                    }
                                }
                            }
                        }

                    }

                }
                catch (Exception ex)
                {

                    CustomMessageBox.Show(ex.ToString(), GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }

            }
        }
        /// <summary>
        /// Posts the user id to FetchTechFiles.aspx. When the first reply line is neither empty nor
        /// an error, it hands that line to ExtractWSDandLBTforTech, which overwrites the static
        /// TechWSD and TechLBT. On an error line or an empty line the arrays keep the previous
        /// user's lists. A failed request or a failed parse is logged and reported.
        /// </summary>
        public void readTechFiles(string email)
        {
            string url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/FetchTechFiles.aspx";
            WebClient client = new WebClient();

            System.Collections.Specialized.NameValueCollection postData =
            new System.Collections.Specialized.NameValueCollection()
            {
                { "userid", email},
            };

            try
            {
                string response = Encoding.UTF8.GetString(client.UploadValues(url, postData));
                string[] arraystring = SplitStringByLineFeed(response);
                if (arraystring[0].Contains(GlobalStrings.ErrorMSG))
                {

                    CustomMessageBox.Show(GlobalStrings.ErrorMSGforDB, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                }
                else if (arraystring[0] != string.Empty)
                {
                    string M = arraystring[0].ToString();
                    ExtractWSDandLBTforTech(M);
                    string[] _resultWSD = M.Split(',');

                }
            }
            catch (Exception error)
            {
                string str = error.ToString();
                if (str.Length > 0)
                {
                    // The log line starts with a fixed network hint, followed by the full
                    // exception text.
                    writtenPath = LogForDB4new("You should be on your network" + error.ToString());
                    CustomMessageBox.Show(GlobalStrings.DBLogfile, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
        }
        /// <summary>
        /// Copies the names in TechWSD that are neither empty nor "null" into WSDforTech and adds
        /// them as nodes keyed "TECH" under FromDevice: under Nodes[indexval].Nodes[0], or
        /// Nodes[0].Nodes[0] for 99. It does not rebuild dir, so the counter test uses whatever the
        /// last PMFromDevice, PMFToDevice or LogForDB4new call left there.
        /// </summary>
        public void TechOfPmwsd(int indexval, string EMAIL)
        {
            WSDforTech.Clear();
            if (TechWSD.Length > 0)
            {
                for (int K = 0; K <= TechWSD.Length - 1; K++)
                {
                    if (TechWSD[K].ToString() != string.Empty)
                    {
                        string M = TechWSD[K].ToString();
                        if (M != "null")
                        {
                            WSDforTech.Add(M);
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
                    foreach (string M in WSDforTech)
                    {
                        if (indexval == 99)
                        {
                            if (M != "null") tvServerFiles.Nodes[0].Nodes[0].Nodes.Add("TECH", M);
                        }
                        else
                        {
                            {
                                if (M != "null") tvServerFiles.Nodes[indexval].Nodes[indexval - indexval].Nodes.Add("TECH", M);
                            }
                        }
                    }
                }
                if (WSDforTech.Count == 0)
                {
                    tvServerFiles.Nodes.Clear();
                }

                // A technician node stays expanded only when the passed address matches
                // Technicians at the pass index. Every other top-level node, the PM's included, is
                // collapsed on those passes.
                for (int P = 0; P <= tvServerFiles.Nodes.Count - 1; P++)
                {

                    foreach (TreeNode childNode in tvServerFiles.Nodes)
                    {
                        string techname = childNode.Text;
                        if (childNode.Name == "PM")
                        {
                            childNode.ExpandAll();
                        }
                        if (P <= Technicians.Count - 1)
                        {
                            if (EMAIL == Technicians[P].ToString())
                            {
                                childNode.ExpandAll();
                            }
                            else
                            {
                                childNode.Collapse();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The LBT counterpart of TechOfPmwsd. It writes to the ToDevice folder at
        /// Nodes[indexval].Nodes[1], so the caller must add that folder first.
        /// </summary>
        public void TechOfPmlbt(int indexval, string EMAIL)
        {
            LBTforTech.Clear();
            if (TechLBT.Length > 0)
            {
                for (int K = 0; K <= TechLBT.Length - 1; K++)
                {
                    if (TechLBT[K].ToString() != string.Empty)
                    {
                        string M = TechLBT[K].ToString();
                        if (M != "null")
                        {
                            LBTforTech.Add(M);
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
                    foreach (string M in LBTforTech)
                    {
                        if (indexval == 99)
                        {
                            if (M != "null") { tvServerFiles.Nodes[0].Nodes[1].Nodes.Add("TECH", M); }
                        }
                        else
                        {
                            {
                                if (M != "null")
                                {
                                    tvServerFiles.Nodes[indexval].Nodes[1].Nodes.Add("TECH", M);
                                }
                            }
                        }
                    }
                }

                for (int P = 0; P <= tvServerFiles.Nodes.Count - 1; P++)
                {

                    foreach (TreeNode childNode in tvServerFiles.Nodes)
                    {
                        string techname = childNode.Text;
                        if (childNode.Name == "PM")
                        {
                            childNode.ExpandAll();
                        }
                        if (P <= Technicians.Count - 1)
                        {
                            if (EMAIL == Technicians[P].ToString())
                            {
                                childNode.ExpandAll();
                            }
                            else
                            {
                                childNode.Collapse();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills tvLocalFiles with every .lbt file below the folder named on the first line of
        /// LBTFilePath.txt, or below the app folder when that line is missing or empty. The app
        /// folder is the parent of the roaming AppData folder plus a fixed subfolder. When nothing
        /// is found, the searched folder path itself is shown as a chain of folder nodes.
        /// </summary>
        public void LoadLocalFiles()
        {
            filesWithPath.Clear();
            tempPathforLBT = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            int finder = tempPathforLBT.LastIndexOf('\\');
            if (finder != -1)
                tempPathforLBT = tempPathforLBT.Substring(0, finder);
            tempPathforLBT += "\\eXportCloud";
            temp_path = tempPathforLBT;
            tempPathforLBT += "\\LBTFilePath.txt";
            // ReadPath returns null when the file is missing or unreadable and for an empty file,
            // and both cases fall to the app-folder branch.
            dir3 = ReadPath(tempPathforLBT);
            if (dir3 != null && dir3 != string.Empty)
            {
                try
                {
                    if (Directory.Exists(dir3))
                    {
                        // When the pattern has a three-letter extension, Directory.GetFiles also
                        // matches longer extensions that begin with .lbt, such as .lbtx. The
                        // search covers all subfolders.
                        string[] filesEntries = Directory.GetFiles(dir3, "*.lbt", System.IO.SearchOption.AllDirectories);

                        if (filesEntries.Length > 0)
                        {

                            for (int S = 0; S <= filesEntries.Length - 1; S++)
                            {
                                filesWithPath.Add(filesEntries[S]);
                            }
                        }

                    }
                    else
                    {
                        CustomMessageBox.Show(GlobalStrings.NoFolderandLbtCurrentPath, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    }

                }

                catch (UnauthorizedAccessException UAEx)
                {
                }
                // This is also reached after an UnauthorizedAccessException from the search. That
                // leaves filesWithPath empty, so the fallback branch runs.
                if (filesWithPath.Count > 0)
                {
                    paths = filesWithPath.ToArray();
                    tvLocalFiles.Nodes.Clear();

                    tvLocalFiles.PathSeparator = @"\";
                    PopulateTreeView(tvLocalFiles, paths, '\\');
                    if (tvLocalFiles.Nodes.Count > 0)
                    {
                        tvLocalFiles.ExpandAll();
                    }
                    tvLocalFiles.Focus();
                }
                else
                {
                    // Fallback: the folder path itself becomes the only entry, shown as one node
                    // per folder.
                    filesWithPath.Add(dir3);
                    paths = filesWithPath.ToArray();
                    tvLocalFiles.Nodes.Clear();

                    tvLocalFiles.PathSeparator = @"\";
                    PopulateTreeView(tvLocalFiles, paths, '\\');
                    if (tvLocalFiles.Nodes.Count > 0)
                    {
                        tvLocalFiles.ExpandAll();
                    }
                    tvLocalFiles.Focus();

                }
            }
            else
            {
                try
                {
                    // The same search and fallback, this time below the app folder, used when no
                    // saved path was read.
                    if (Directory.Exists(temp_path))
                    {
                        string[] filesEntries = Directory.GetFiles(temp_path, "*.lbt", System.IO.SearchOption.AllDirectories);
                        if (filesEntries.Length > 0)
                        {


                            for (int S = 0; S <= filesEntries.Length - 1; S++)
                            {
                                filesWithPath.Add(filesEntries[S]);
                            }
                        }

                    }
                    else
                    {
                        CustomMessageBox.Show(GlobalStrings.NoFolderandLbtCurrentPath, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    }

                }

                catch (UnauthorizedAccessException UAEx)
                {
                }
                if (filesWithPath.Count > 0)
                {
                    paths = filesWithPath.ToArray();
                    tvLocalFiles.Nodes.Clear();

                    tvLocalFiles.PathSeparator = @"\";
                    PopulateTreeView(tvLocalFiles, paths, '\\');
                    if (tvLocalFiles.Nodes.Count > 0)
                    {
                        tvLocalFiles.ExpandAll();
                    }
                    tvLocalFiles.Focus();
                }
                else
                {
                    filesWithPath.Add(temp_path);
                    paths = filesWithPath.ToArray();
                    tvLocalFiles.Nodes.Clear();

                    tvLocalFiles.PathSeparator = @"\";
                    PopulateTreeView(tvLocalFiles, paths, '\\');
                    if (tvLocalFiles.Nodes.Count > 0)
                    {
                        tvLocalFiles.ExpandAll();
                    }
                    tvLocalFiles.Focus();

                }
            }

        }
        /// <summary>
        /// Returns only the first line of the file. On any read error the exception goes to the
        /// console, and the method returns null.
        /// </summary>
        public string ReadPath(string path)
        {
            try
            {
                try
                {
                    using (StreamReader reader = new StreamReader(path))
                    {
                        // ReadLine returns null for an empty file. The value is stored in the line
                        // field as well as returned.
                        line = reader.ReadLine();
                        reader.Close();
                    }

                    ;
                }
                catch (Exception exx)
                {
                    Console.WriteLine("Exception: " + exx.Message);
                    line = null;

                }
            }
            finally
            {
                // Writes a trace line to the console on every call, whether or not the read
                // succeeded.
                Console.WriteLine("Executing finally block.");
            }
            return line;
        }
        /// <summary>
        /// Builds nested nodes from full paths. Each node's Name is the path up to and including
        /// that part with a trailing separator, and its Text is the part alone. For example,
        /// "D:\lbt\a.lbt" gives the names "D:\", "D:\lbt\" and "D:\lbt\a.lbt\" with the texts "D:",
        /// "lbt" and "a.lbt". Existing nodes are found by Name and reused, so paths that share
        /// folders merge. GetPath relies on this naming.
        /// </summary>
        private void PopulateTreeView(TreeView treeView, string[] paths, char pathSeparator)
        {
            try
            {
                // Checkboxes are switched on for tvLocalFiles while nodes go into treeView. Every
                // caller passes tvLocalFiles.
                tvLocalFiles.CheckBoxes = true;
                TreeNode lastNode = null;
                tvLocalFiles.CheckBoxes = true;
                string subPathAgg;
                foreach (string path in paths)
                {
                    subPathAgg = string.Empty;
                    foreach (string subPath in path.Split(pathSeparator))
                    {
                        subPathAgg += subPath + pathSeparator;
                        // Find searches every level by Name. A hit becomes the parent for the next
                        // part instead of a new node being added.
                        TreeNode[] nodes = treeView.Nodes.Find(subPathAgg, true);
                        if (nodes.Length == 0)
                            if (lastNode == null)
                            {
                                lastNode = treeView.Nodes.Add(subPathAgg, subPath);
                                string getname = lastNode.Text;
                                if (getname.Contains(".lbt"))
                                {
                                    // Owner-drawn text lets tvLocalFiles_DrawNode colour .lbt
                                    // names and remove checkboxes from folder nodes.
                                    this.tvLocalFiles.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
                                    this.tvLocalFiles.DrawNode += new DrawTreeNodeEventHandler(this.tvLocalFiles_DrawNode);
                                }
                                else
                                {
                                    this.tvLocalFiles.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
                                    this.tvLocalFiles.DrawNode += new DrawTreeNodeEventHandler(this.tvLocalFiles_DrawNode);
                                }
                            }
                            else
                            {
                                lastNode = lastNode.Nodes.Add(subPathAgg, subPath);
                                string getname = lastNode.Text;
                                if (getname.Contains(".lbt"))
                                {
                                    this.tvLocalFiles.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
                                    this.tvLocalFiles.DrawNode += new DrawTreeNodeEventHandler(this.tvLocalFiles_DrawNode);
                                }
                                else
                                {
                                    this.tvLocalFiles.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
                                    this.tvLocalFiles.DrawNode += new DrawTreeNodeEventHandler(this.tvLocalFiles_DrawNode);
                                }

                            }
                        else
                            lastNode = nodes[0];
                    }
                    // Reset so that the next path starts again from the root collection.
                    lastNode = null;
                }
            }
            catch (Exception error)
            {
                CustomMessageBox.Show(error.ToString(), GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
            }

        }
        /// <summary>
        /// Reads the folder's access rules, including inherited ones, as NTAccount identities and
        /// returns true as soon as a rule's rights share a bit with accessType. retVal starts true
        /// and only the catch sets it to false, so the result is false only when reading the rules
        /// throws, for example for a missing folder.
        /// </summary>
        public static bool CheckFolderPermissions(string directoryPath, FileSystemRights accessType)
        {
            bool retVal = true;
            try
            {
                AuthorizationRuleCollection collection = Directory.GetAccessControl(directoryPath)
                    .GetAccessRules(true, true, typeof(NTAccount));

                foreach (FileSystemAccessRule rule in collection)
                {
                    if ((accessType & rule.FileSystemRights) > 0)
                        return retVal;
                }
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Builds the technician view from TechWSD and TechLBT, which readTechFiles must have
        /// filled. FromDevice sits at Nodes[0] and ToDevice at Nodes[1], each holding plain file
        /// nodes without keys. When both lists are empty the two folders are removed as well,
        /// leaving an empty tree.
        /// </summary>
        public void readFiles(string Company, string EMAIL)
        {
            tvServerFiles.CheckBoxes = true;
            tvServerFiles.Nodes.Clear();
            WSDforTech.Clear();
            LBTforTech.Clear();
            if (tvServerFiles.Nodes.Count != 2)
            {
                tNode = tvServerFiles.Nodes.Add(GlobalStrings.Folder_FromDevice);
                tNode = tvServerFiles.Nodes.Add(GlobalStrings.Folder_ToDevice);
            }

            try
            {
                //Get WSD from DB
                if (TechWSD.Length > 0)
                {
                    for (int j = 0; j <= TechWSD.Length - 1; j++)
                    {
                        if (TechWSD[j].ToString() != string.Empty)
                        {
                            string t = TechWSD[j].ToString();
                            if (t != "null")
                            {
                                WSDforTech.Add(t);
                            }
                        }
                    }
                }
                // Entries are added in array order. Duplicate names in the reply give duplicate
                // nodes.
                if (WSDforTech.Count > 0)
                {
                    foreach (string f in WSDforTech)
                    {
                        tvServerFiles.Nodes[0].Nodes.Add(f);
                    }
                }

                //Get LBT from DB
                if (TechLBT.Length > 0)
                {
                    for (int j = 0; j <= TechLBT.Length - 1; j++)
                    {
                        if (TechLBT[j].ToString() != string.Empty)
                        {
                            string t = TechLBT[j].ToString();
                            if (t != "null")
                            {
                                LBTforTech.Add(t);
                            }
                        }
                    }
                }
                if (WSDforTech.Count == 0 && LBTforTech.Count == 0)
                {
                    tvServerFiles.Nodes.Clear();
                }
                if (LBTforTech.Count > 0)
                {

                    foreach (string f in LBTforTech)
                    {
                        tvServerFiles.Nodes[1].Nodes.Add(f);

                    }
                }

                foreach (TreeNode childNode in tvServerFiles.Nodes)
                {
                    childNode.ExpandAll();
                }
                //Hide the check box for File from Device and To Device
                if (tvServerFiles.Nodes.Count > 0)
                {
                    try
                    {
                        // The folder checkboxes are hidden only when the first root carries a Tag.
                        // Otherwise the folders keep visible checkboxes.
                        if (tvServerFiles.Nodes[0] != null && tvServerFiles.Nodes[1] != null)
                        {
                            if (tvServerFiles.Nodes[0].Tag != null && tvServerFiles.Nodes[0].Tag != null)
                            {
                                HideCheckBox(tvServerFiles.Nodes[0]);
                                HideCheckBox(tvServerFiles.Nodes[1]);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        CustomMessageBox.Show(err.ToString(), GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    }
                }

            }
            catch (Exception er)
            {
                CustomMessageBox.Show(er.ToString(), GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
            }
        }
        /// <summary>
        /// Expects text of the form "WSD:a.wsd,b.wsd,LBT:c.lbt,". Splitting on "WSD:" and cutting
        /// before the first "LBT" gives "a.wsd,b.wsd,", so TechWSD becomes ["a.wsd","b.wsd",""].
        /// Splitting on "LBT:" and taking the part after the first marker gives TechLBT
        /// ["c.lbt",""]. A reply that lacks either marker has no element 1, and the resulting
        /// IndexOutOfRangeException is caught by readTechFiles. A WSD part containing no "LBT" at
        /// all yields [""].
        /// </summary>
        public void ExtractWSDandLBTforTech(string colonString)
        {
            //Get Wsd
            TechWSD = colonString.Split(SeparatorWSD, StringSplitOptions.None);
            string dtn = Before(TechWSD[1].ToString(), "LBT");
            TechWSD = dtn.Split(commaSeparator, StringSplitOptions.None);

            //Get Lbt
            TechLBT = colonString.Split(SeparatorLBT, StringSplitOptions.None);
            string dtn1 = TechLBT[1].ToString();
            TechLBT = dtn1.Split(commaSeparator, StringSplitOptions.None);
        }
        /// <summary>
        /// For example, Before("x,LBT:y", "LBT") returns "x,". When a does not occur, the result is
        /// empty, not the whole value.
        /// </summary>
        public string Before(string value, string a)
        {
            // Get substring before first occurrence of specified character.
            int posA = value.IndexOf(a);
            if (posA == -1)
            {
                return "";
            }
            return value.Substring(0, posA);
        }
        /// <summary>
        /// Splits on any run of CR and LF characters, so "a\r\n\r\nb" gives ["a","b"]. A reply
        /// ending in a line break leaves a final empty element, and an empty reply gives [""], so
        /// element 0 always exists.
        /// </summary>
        private string[] SplitStringByLineFeed(string inpString)
        {
            //break the response string first on line feed.
            string[] arraystring = Regex.Split(inpString, "[\r\n]+");
            return arraystring;
        }
        /// <summary>
        /// Appends one line to a dd-MM-yyyy.txt file in a DatabaseLog folder on the first drive
        /// DriveInfo.GetDrives lists, creating the folders as needed, and then breaks out of the
        /// loop. The returned path starts with a space and has a doubled separator, because dir2
        /// already ends in one. It also overwrites the dir field, which TechOfPmwsd and TechOfPmlbt
        /// read later.
        /// </summary>
        public string LogForDB4new(string error)
        {
            DriveInfo[] dr = DriveInfo.GetDrives();
            foreach (DriveInfo r in dr)
            {
                drivename = r.Name;
                time = DateTime.Now.ToString("dd-MM-yyyy");
                string dateTime = DateTime.Now.ToString();
                dir = drivename + @"eXportCloud";
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                dir2 = dir + @"\DatabaseLog\";
                if (!Directory.Exists(dir2))
                {
                    Directory.CreateDirectory(dir2);
                }
                using (StreamWriter log = File.AppendText(dir2 + @"\" + time + ".txt"))
                {
                    log.WriteLine("There is an exception  " + error + "  " + dateTime);
                }
                break;
            }
            return (" " + dir2 + @"\" + time + ".txt");
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Both counters are reset so that fileDeleteTech's refresh test counts only this
            // batch. The PM path recomputes PMselectedfileDel itself.
            selectedfileDel = 0;
            deletecnt = 0;
            if (tvServerFiles.Nodes.Count > 0)
            {
                if (frmLogin._role != GlobalStrings.textPM)
                {
                    Selected_filesFromServerforTech();
                }
                else
                {
                    Selected_filesFromServerforPM();
                }
            }
        }
        /// <summary>
        /// Collects the checked file names from both folders of the technician layout, sets
        /// selectedfileDel to their count and, after a Yes, sends one delete per name. The
        /// confirmation appears even when nothing is checked. With No, nothing is sent.
        /// </summary>
        public void Selected_filesFromServerforTech()
        {
            tvServerFiles.Nodes[0].Checked = true;
            _folder = tvServerFiles.Nodes[0].Text;
            CheckedNodes.Clear();

            //get checkednodes from FromDevice
            foreach (TreeNode node in tvServerFiles.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    CheckedNodes.Add(node.Text);
                }
            }
            //get checkednodes from ToDevice
            foreach (TreeNode node in tvServerFiles.Nodes[1].Nodes)
            {
                if (node.Checked)
                {
                    CheckedNodes.Add(node.Text);
                }
            }
            selectedfileDel = CheckedNodes.Count;
            if (CustomMessageBox.Show(string.Format("{0}", GlobalStrings.DeleteConfirmServer), GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Warning) == DialogResult.Yes)
            {
                for (int a = 0; a <= CheckedNodes.Count - 1; a++)
                {
                    fileDeleteTech(CheckedNodes[a], frmLogin._email, frmLogin._company);
                }
            }
        }
        /// <summary>
        /// Collects checked files only under the node named "PM", plus the two flat folders when
        /// noTech is "Yes". Technician files are not gathered here. Each name is deleted under the
        /// login PM's address and company.
        /// </summary>
        public void Selected_filesFromServerforPM()
        {
            PMCheckedNodes.Clear();
            foreach (TreeNode childNode in tvServerFiles.Nodes)
            {
                string techname = childNode.Text;
                if (childNode.Name == "PM")
                {
                    foreach (TreeNode node in childNode.Nodes)
                    {
                        foreach (TreeNode files in node.Nodes)
                        {
                            if (files.Checked)
                            {
                                PMCheckedNodes.Add(files.Text);
                            }
                        }
                    }
                }
            }

            if (noTech == "Yes")
            {
                for (int n = 1; n <= 2; n++)
                {
                    foreach (TreeNode files in tvServerFiles.Nodes[n].Nodes)
                    {
                        if (files.Checked)
                        {
                            PMCheckedNodes.Add(files.Text);
                        }
                    }
                }
            }

            PMselectedfileDel = PMCheckedNodes.Count;
            if (CustomMessageBox.Show(string.Format("{0}", GlobalStrings.DeleteConfirmServer), GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Warning) == DialogResult.Yes)
            {
                for (int a = 0; a <= PMCheckedNodes.Count - 1; a++)
                {
                    fileDeleteTech(PMCheckedNodes[a], frmLogin._email, frmLogin._company);
                }
            }
        }
        /// <summary>
        /// Posts userid, fileName and Company to DeleteFiles.aspx and counts a reply whose first
        /// line is exactly "True". The tree is rebuilt once the count reaches the batch size. For
        /// example, with three files selected and one failure, deletecnt stops at 2 and no rebuild
        /// happens. Files are identified by name only, under the userid passed in.
        /// </summary>
        public bool fileDeleteTech(string filename, string userid, string _company)
        {
            string url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/DeleteFiles.aspx";
            WebClient client = new WebClient();

            System.Collections.Specialized.NameValueCollection postData =
            new System.Collections.Specialized.NameValueCollection()
            {
                {"userid", userid },
                { "fileName", filename},
                {  "Company", _company}
            };

            try
            {
                string response = Encoding.UTF8.GetString(client.UploadValues(url, postData));
                string[] arraystring = SplitStringByLineFeed(response);
                if (arraystring[0].Contains(GlobalStrings.ErrorMSG))
                {

                    CustomMessageBox.Show(GlobalStrings.ErrorMSGforDB, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                }
                else if (arraystring[0] != string.Empty)
                {
                    string t = arraystring[0].ToString();
                    if (t == "True")
                    {
                        deletecnt++;
                        // The technician path sets selectedfileDel and the PM path sets
                        // PMselectedfileDel. Each rebuild fires when deletecnt equals its count,
                        // which happens after the last successful delete of the batch.
                        if (selectedfileDel == deletecnt)
                        {
                            frmLogin.clearArray();
                            readTechFiles(frmLogin._email);
                            readFiles(frmLogin._company, frmLogin._email);
                        }
                        if (PMselectedfileDel == deletecnt)
                        {
                            frmLogin.clearArray();
                            readTechFiles(frmLogin._email);
                            readFilesForPM(frmLogin._company, frmLogin._email);
                        }
                    }
                }


            }
            catch (Exception error)
            {
                string str = error.ToString();
                if (str.Length > 0)
                {
                    writtenPath = LogForDB4new("You should be in your network" + error.ToString());
                    CustomMessageBox.Show(GlobalStrings.DBLogfile, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
                else
                {

                    CustomMessageBox.Show(GlobalStrings.ErrorInvalidPortNo, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }

            }
            return isDeleted;
        }
        /// <summary>
        /// Clears a node's state image, which is where a tree view with CheckBoxes draws the
        /// checkbox. It sends TVM_SETITEM with only the state fields marked valid and the state set
        /// to 0. The node must belong to a TreeView whose handle exists.
        /// </summary>
        public static void HideCheckBox(TreeNode node)
        {
            TVITEM tvItem = new TVITEM();
            tvItem.hItem = node.Handle;
            tvItem.mask = TVIF_STATE;
            tvItem.stateMask = TVIS_STATEIMAGEMASK;
            tvItem.state = 0;
            SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref tvItem);
        }

        /// <summary>
        /// Any expansion sets the shared frmLogin.firstload flag to 1, which switches
        /// tvLocalFiles_DrawNode from black to grey text for .lbt nodes.
        /// </summary>
        private void tvLocalFiles_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            frmLogin.firstload = 1;
            int intNodes = e.Node.Nodes.Count;

        }
        /// <summary>
        /// For .lbt nodes the text is drawn by hand at the node's bounds, black while
        /// frmLogin.firstload is 0 and grey otherwise, with no background or selection highlight.
        /// Every other node has its checkbox removed on each paint and is then drawn by the system.
        /// </summary>
        private void tvLocalFiles_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            string t = e.Node.Text;
            if (t.Contains(".lbt"))
            {
                if (frmLogin.firstload == 0)
                {
                    e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.Black, e.Node.Bounds.X, e.Node.Bounds.Y);

                }
                else
                {
                    e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.Gray, e.Node.Bounds.X, e.Node.Bounds.Y);

                }
            }
            else
            {
                HideCheckBox(e.Node);
                e.DrawDefault = true;

            }
        }
        /// <summary>
        /// Turns each checked local node into a path with GetPath and uploads each path. It then
        /// rebuilds the server tree for the current role and reports success only when copiedcnt
        /// equals the number of paths. Every checked node, folder or file, yields a path.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            LBTPath.Clear();
            copiedcnt = 0;
            checked_nodes = CheckedLBTNodes(tvLocalFiles);
            if (checked_nodes.Count > 0)
            {
                for (int i = 0; i <= checked_nodes.Count - 1; i++)
                {
                    GetPath(checked_nodes[i]);
                }
                if (LBTPath.Count > 0)
                {
                    for (int k = 0; k <= LBTPath.Count - 1; k++)
                    {
                        fileUpload(LBTPath[k], frmLogin._email, frmLogin._company);
                    }

                }

                if (frmLogin._role != GlobalStrings.textPM)
                {
                    readTechFiles(frmLogin._email);
                    readFiles(frmLogin._company, frmLogin._email);
                    if (copiedcnt == LBTPath.Count)
                        CustomMessageBox.Show(GlobalStrings.FileUpload, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    else
                        CustomMessageBox.Show(GlobalStrings.ErrorMSG, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
                else
                {
                    readTechFiles(frmLogin._email);
                    readFilesForPM(frmLogin._company, frmLogin._email);
                    if (copiedcnt == LBTPath.Count)
                        CustomMessageBox.Show(GlobalStrings.FileUpload, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    else
                        CustomMessageBox.Show(GlobalStrings.ErrorMSG, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                }
            }
            else
            {
                CustomMessageBox.Show(GlobalStrings.NofileCheckedforUploading, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);

            }
        }
        /// <summary>
        /// Recovers the full path from the Name that PopulateTreeView set. Name "D:\lbt\a.lbt\" is
        /// formatted as "D:\lbt\a.lbt\//", and cutting the last three characters leaves
        /// "D:\lbt\a.lbt" in LBTPath. The loop returns on its first pass, so only the node's own
        /// Name is used.
        /// </summary>
        private void GetPath(TreeNode node)
        {
            string path = "";

            TreeNode addNode = node;

            while (addNode != null)
            {

                path = string.Format("{0}//{1}", addNode.Name, path);
                int i = path.LastIndexOf("/");
                path = path.Substring(0, path.Length - 3);     // instead just 2
                LBTPath.Add(path);
                return;
            }
        }
        /// <summary>
        /// Uploads one file as the raw body of a POST to Upload_ToDevice.ashx, naming the owner and
        /// the file in the query as myfile=userid:company:name. The whole file is read into memory
        /// first, and the request waits at most 15000 ms. Any exception is shown to the user, and
        /// the file is not counted.
        /// </summary>
        public void fileUpload(string fileName, string userid, string _company)
        {
            if (frmLogin._ipaddress != string.Empty && frmLogin._port != string.Empty)
            {
                string HttpUrl = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//Upload_ToDevice.ashx";
                // Splitting at the last backslash turns "D:\lbt\a.lbt" into the name "a.lbt" and
                // the folder "D:\lbt", which are joined again to open the file.
                int i = fileName.LastIndexOf('\\');
                string FilName = fileName.Substring(i + 1);
                string path = fileName.Substring(0, fileName.LastIndexOf('\\'));
                string reply = "";
                int ibytecount = 0;
                //Get the reply
                ASCIIEncoding encoding = new ASCIIEncoding();
                HttpUrl = HttpUrl + "?myfile=" + userid + ":" + _company + ":" + FilName;
                try
                {
                    //Open the stream and read it back.
                    FileStream fileStream = new FileStream(path + "\\" + FilName, FileMode.Open);
                    BinaryReader binaryReader =
                    new BinaryReader(fileStream);
                    byte[] bytes = binaryReader.ReadBytes((int)fileStream.Length);
                    ibytecount = bytes.Length;
                    binaryReader.Close();
                    fileStream.Close();
                    //
                    // Create a request using a URL that can receive a post. 
                    WebRequest request = WebRequest.Create(HttpUrl);
                    // Set the Method property of the request to POST.
                    request.Method = "POST";
                    // Time in milliseconds waiting for response
                    request.Timeout = 15000;

                    // Set content length
                    request.ContentLength = bytes.Length;

                    // Get the request stream.
                    Stream requestStream = request.GetRequestStream();

                    // Write the data to the request stream.
                    BinaryWriter writer = new BinaryWriter(requestStream);
                    writer.Write(bytes);
                    writer.Close();

                    // Close the Stream object.
                    requestStream.Close();

                    // Get the response.
                    WebResponse response = request.GetResponse();
                    // The reply is read with Encoding.Default and compared after trimming.
                    reply = new StreamReader(response.GetResponseStream(), Encoding.Default).ReadToEnd();
                    // Clean up the streams.
                    response.Close();
                    // An upload counts only when the reply is the byte count as decimal text, for
                    // example "2048" for a 2048-byte file.
                    if (ibytecount.ToString() == reply.Trim())
                    {
                        copiedcnt++;
                    }

                }
                catch (Exception error)
                {
                    CustomMessageBox.Show(error.ToString(), GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                }
            }
            else
            {
                CustomMessageBox.Show(GlobalStrings.IPandPort, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);

            }
        }
        /// <summary>
        /// Always searches tvLocalFiles, whatever tree is passed. Checked nodes come back
        /// depth-first, with parents before their children.
        /// </summary>
        private List<TreeNode> CheckedLBTNodes(TreeView trv)
        {
            List<TreeNode> checked_nodess = new List<TreeNode>();
            FindCheckedNodes(checked_nodess, tvLocalFiles.Nodes);
            return checked_nodess;
        }
        /// <summary>
        /// Visits every level, so a checked node inside an unchecked folder is still found.
        /// </summary>
        private void FindCheckedNodes(List<TreeNode> checked_nodes, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked) checked_nodes.Add(node);
                FindCheckedNodes(checked_nodes, node.Nodes);
            }
        }

        /// <summary>
        /// Uses CharSet.Auto, which binds the wide SendMessage on Unicode Windows, matching the
        /// wide TVM_SETITEM code in TVM_SETITEM.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);
        /// <summary>
        /// Sequential layout that mirrors the Win32 TVITEM fields in order. HideCheckBox fills only
        /// mask, hItem, state and stateMask.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
        struct TVITEM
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

        /// <summary>
        /// Enables server delete and download whenever any node in tvServerFiles is checked. For a
        /// PM, the delete tooltip is set only when the checked files all sit under the PM node and
        /// none under a technician.
        /// </summary>
        private void tvServerFiles_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int file_Count_selected = GetCheckedNodesCount(tvServerFiles.Nodes);

            Enable_Disable_Buttons("ServerFiles", GetCheckedNodesCount(tvServerFiles.Nodes));
            if (e.Node.Checked)
            {
                if (frmLogin._role == GlobalStrings.textPM)
                {
                    filesSelectedFromPM();
                    filesSelectedFromTech();
                    if (_PMCheckedNodes.Count > 0 && TECHCheckedNodes.Count == 0)
                    {
                        toolTip1.SetToolTip(this.btnDeleteServer, GlobalStrings.ToolTipTextbtnDelete);
                    }
                }
                else
                {
                    toolTip1.SetToolTip(this.btnDeleteServer, GlobalStrings.ToolTipTextbtnDelete);
                    toolTip1.SetToolTip(this.btnRefreshServer, GlobalStrings.ToolTipTextbtnRefreshServer);
                }


            }
        }
        /// <summary>
        /// Gathers the checked file names two levels below the node named "PM". In the flat layout
        /// the files sit one level lower relative to the top nodes, so none are found there.
        /// </summary>
        public void filesSelectedFromPM()
        {
            _PMCheckedNodes.Clear();
            foreach (TreeNode childNode in tvServerFiles.Nodes)
            {
                string techname = childNode.Text;
                if (childNode.Name == "PM")
                {
                    foreach (TreeNode node in childNode.Nodes)
                    {
                        foreach (TreeNode files in node.Nodes)
                        {
                            if (files.Checked)
                            {
                                _PMCheckedNodes.Add(files.Text);
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Gathers the checked file names two levels below each node named "TECH".
        /// </summary>
        public void filesSelectedFromTech()
        {
            TECHCheckedNodes.Clear();
            foreach (TreeNode childNode in tvServerFiles.Nodes)
            {
                string techname = childNode.Text;
                if (childNode.Name == "TECH")
                {
                    foreach (TreeNode node in childNode.Nodes)
                    {
                        foreach (TreeNode files in node.Nodes)
                        {
                            if (files.Checked)
                            {
                                TECHCheckedNodes.Add(files.Text);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Counts checks across the whole local tree to enable or disable local delete and upload,
        /// and updates the tooltips for whichever state the clicked node has.
        /// </summary>
        private void tvLocalFiles_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int file_Count_selected = GetCheckedNodesCount(tvLocalFiles.Nodes);
            Enable_Disable_Buttons("LocalFiles", file_Count_selected);
            if (e.Node.Checked)
            {
                toolTip1.SetToolTip(this.btnDeleteLocal, GlobalStrings.ToolTipTextbtnDeleteLocal);
                toolTip1.SetToolTip(this.btnUpload, GlobalStrings.ToolTipTextbtnUpload);
            }
            else
            {
                toolTip1.SetToolTip(this.btnRefreshServer, GlobalStrings.ToolTipTextbtnRefreshServer);
                if (frmLogin._role == GlobalStrings.textPM)
                {
                    toolTip1.SetToolTip(this.btnTransfer, GlobalStrings.ToolTipTextbtnTransfer);
                }
            }
        }

        /// <summary>
        /// Deletes the paths of all checked local nodes after one confirmation. The tree is
        /// reloaded whether or not the user agreed, which also clears all checks.
        /// </summary>
        private void btnDeleteLocal_Click(object sender, EventArgs e)
        {
            LBTPath.Clear();
            checked_nodes = CheckedLBTNodes(tvLocalFiles);
            if (checked_nodes.Count > 0)
            {
                for (int i = 0; i <= checked_nodes.Count - 1; i++)
                {
                    GetPath(checked_nodes[i]);
                }
                if (LBTPath.Count > 0)
                {
                    if (CustomMessageBox.Show(string.Format("{0}", GlobalStrings.DeleteConfirmLocally), GlobalStrings.MessageBox_Confirmation, CustomMessageBox.CustomButtons.YesNo, CustomMessageBox.CustomIcon.Warning) == DialogResult.Yes)
                    {
                        for (int k = 0; k <= LBTPath.Count - 1; k++)
                        {
                            file_Delete_Local(LBTPath[k]);
                        }
                    }
                }
                LoadLocalFiles();
            }
            else
            {
                CustomMessageBox.Show(GlobalStrings.NofileCheckedforUploading, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);

            }

        }
        /// <summary>
        /// Deletes the file if it exists. A folder path or a missing file returns false. An empty
        /// path returns whatever the previous call left in isDeletedLocal.
        /// </summary>
        public bool file_Delete_Local(string localPath)
        {
            if (localPath != string.Empty)
            {
                strPath = localPath;
                if (File.Exists(strPath))
                {
                    File.Delete(strPath);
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
        /// Waits eight seconds on the worker thread, then sends one Enter keystroke to whichever
        /// window has focus at that moment.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(8000);
            SendKeys.SendWait(@"{Enter}");

        }

        /// <summary>
        /// readTechFiles has to run before the rebuild, because both builders read the arrays it
        /// refills.
        /// </summary>
        private void bthRefreshServer_Click(object sender, EventArgs e)
        {
            if (frmLogin._role != GlobalStrings.textPM)
            {
                readTechFiles(frmLogin._email);
                readFiles(frmLogin._company, frmLogin._email);
            }
            else
            {
                readTechFiles(frmLogin._email);
                readFilesForPM(frmLogin._company, frmLogin._email);
            }
        }

        /// <summary>
        /// ShowDialog blocks this form until the transfer dialog closes. The same dialog instance
        /// is reused on every click.
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            if (ft.Visible == true)
            {
                ft.Close();
            }
            else
            {
                ft.ShowDialog();
            }
        }

        /// <summary>
        /// A user close is cancelled and the form is only hidden, so the same instance and its
        /// trees survive. Form.Close called from code also reports UserClosing, so buttonClose
        /// hides the form too. Other close reasons close the form.
        /// </summary>
        private void frmPMTech_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }



        /// <summary>
        /// With an empty server tree nothing happens. Otherwise the role picks the layout to read.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (tvServerFiles.Nodes.Count > 0)
            {
                if (frmLogin._role != GlobalStrings.textPM)
                {
                    Selected_filesTechToDownload();
                }
                else
                {
                    Selected_filesToDownloadforPM();
                }
            }
        }
        /// <summary>
        /// Collects the checked names from both folders of the technician layout and downloads each
        /// one under the login address. Success is reported only when DownloadedCnt still equals
        /// the number of names after downloadFiles has decremented it for each failure. For
        /// example, with three names and one failure, the count is 2 and no message appears.
        /// </summary>
        public void Selected_filesTechToDownload()
        {
            CheckedNodesTechDld.Clear();
            //get checkednodes from FromDevice
            foreach (TreeNode node in tvServerFiles.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    CheckedNodesTechDld.Add(node.Text);
                }
            }
            //get checkednodes from ToDevice
            foreach (TreeNode node in tvServerFiles.Nodes[1].Nodes)
            {
                if (node.Checked)
                {
                    CheckedNodesTechDld.Add(node.Text);
                }
            }

 

            if (CheckedNodesTechDld.Count > 0)
            {
                DownloadedCnt = 0;
                for (int k = 0; k <= CheckedNodesTechDld.Count - 1; k++)
                {
                    downloadFiles(CheckedNodesTechDld[k], frmLogin._email, frmLogin._company);
                    DownloadedCnt++;
                }
                if (DownloadedCnt == CheckedNodesTechDld.Count)
                {
                    CustomMessageBox.Show(GlobalStrings.FileDownload, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    DownloadedCnt = 0;
                }

            }
            else
            {
                CustomMessageBox.Show(GlobalStrings.MsgDownload, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
            }
        }
        /// <summary>
        /// Nested layout: every top-level node's two folders are scanned, and each checked file is
        /// stored as "file,owner" so that the owner's own server folder is used for the download.
        /// </summary>
        public void Selected_filesToDownloadforPM()
        {

            CheckedNodesToUpload.Clear();
            totcntToDld = tvServerFiles.Nodes.Count;
            if (noTech != "Yes")
            {
                for (int i = 0; i <= totcntToDld - 1; i++)
                {
                    for (int j = 0; j <= 1; j++)
                    {
                        foreach (TreeNode node in tvServerFiles.Nodes[i].Nodes[j].Nodes)
                        {
                            if (node.Checked)
                            {
                                // The owner is the node text with its suffix removed, for example
                                // "t1(TECH)" becomes "t1".
                                string str = tvServerFiles.Nodes[i].Text;
                                if (tvServerFiles.Nodes[i].Name == "TECH")
                                {
                                    str = str.Substring(0, str.LastIndexOf("(TECH)"));
                                }
                                if (tvServerFiles.Nodes[i].Name == "PM")
                                {
                                    str = str.Substring(0, str.LastIndexOf("(PM)"));
                                }
                                CheckedNodesToUpload.Add(node.Text + "," + str);
                            }
                        }
                    }
                }

                if (CheckedNodesToUpload.Count > 0)
                {
                    DownloadedCnt = 0;
                    for (int k = 0; k <= CheckedNodesToUpload.Count - 1; k++)
                    {
                        string me = CheckedNodesToUpload[k].ToString();
                        // The split assumes the file name contains no comma. Otherwise item[1]
                        // would hold part of the name instead of the owner.
                        string[] item = me.Split(',');
                        downloadFiles(item[0], item[1], frmLogin._company);
                        DownloadedCnt++;
                    }
                    if (DownloadedCnt == CheckedNodesToUpload.Count)
                    {
                        CustomMessageBox.Show(GlobalStrings.FileDownload, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                        DownloadedCnt = 0;
                    }

                }
                else
                {
                    CustomMessageBox.Show(GlobalStrings.MsgDownload, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
            else
            {
                // In the flat layout Nodes[1] and Nodes[2], the FromDevice and ToDevice folders,
                // are scanned, and files are fetched under the PM's own address.
                for (int n = 1; n <= 2; n++)
                foreach (TreeNode node in tvServerFiles.Nodes[n].Nodes)
                {
                    if (node.Checked == true)
                    {
                        CheckedNodesToUpload.Add(node.Text);
                    }
                   
                }
               
                if (CheckedNodesToUpload.Count > 0)
                {
                    DownloadedCnt = 0;
                    for (int k = 0; k <= CheckedNodesToUpload.Count - 1; k++)
                    {
                        string item = CheckedNodesToUpload[k].ToString();
                        downloadFiles(item, frmLogin._email, frmLogin._company);
                        DownloadedCnt++;
                    }
                    if (DownloadedCnt == CheckedNodesToUpload.Count)
                    {
                        CustomMessageBox.Show(GlobalStrings.FileDownload, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                        DownloadedCnt = 0;
                    }
                }
                else
                {
                    CustomMessageBox.Show(GlobalStrings.MsgDownload, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
        }
        /// <summary>
        /// Downloads one file into a DownloadedFiles subfolder of the folder named in
        /// LBTFilePath.txt, creating the app folder and the subfolder when they are missing. The
        /// server path is built from the company, the owner's address and the file name.
        /// </summary>
        public void downloadFiles(string fileName, string userid, string _company)
        {
            if (frmLogin._ipaddress != string.Empty && frmLogin._port != string.Empty && fileName != string.Empty)
            {
                string temp_pathforLBT = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                int find = temp_pathforLBT.LastIndexOf('\\');
                if (find != -1)
                    temp_pathforLBT = temp_pathforLBT.Substring(0, find);
                if (!Directory.Exists(Path.Combine(temp_pathforLBT, "eXportCloud")))
                {
                    Directory.CreateDirectory(Path.Combine(temp_pathforLBT, "eXportCloud"));
                }
                string path_dir = temp_pathforLBT + "\\eXportCloud";
                _dir = path_dir;
                if (!Directory.Exists(_dir))
                {
                    Directory.CreateDirectory(_dir);
                }

                _dir = _dir + "\\LBTFilePath.txt";
                downloadPath = ReadPath(_dir);

                ASCIIEncoding encoding = new ASCIIEncoding();
                // When ReadPath yields null or empty, nothing is downloaded, the user is told
                // and the file is not counted as downloaded.
                if (!string.IsNullOrEmpty(downloadPath))
                {
                    if (!Directory.Exists(Path.Combine(downloadPath, "DownloadedFiles")))
                    {
                        Directory.CreateDirectory(Path.Combine(downloadPath, "DownloadedFiles"));
                    }
                    _dir = downloadPath + "\\DownloadedFiles";
                    try
                    {
                        // Adding exactly one trailing separator, the one GetFullPath gives, makes
                        // the prefix test below compare whole folder names. Without it, a resolved
                        // path such as "...\DownloadedFiles2\x" would still start with
                        // "...\DownloadedFiles".
                        string downloadFolder = Path.GetFullPath(_dir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        // Combine followed by GetFullPath resolves ".." parts, and a rooted
                        // fileName replaces the folder entirely. For example, "..\x.lbt" resolves
                        // beside DownloadedFiles, fails the prefix test, and the method returns
                        // with no message and DownloadedCnt unchanged.
                        _dir = Path.GetFullPath(Path.Combine(downloadFolder, fileName));
                        if (!_dir.StartsWith(downloadFolder, StringComparison.OrdinalIgnoreCase))
                        {
                            return;
                        }
                        ipfound = frmLogin._ipaddress;

                        // Any name containing ".wsd" is fetched from FromDevice, and every other
                        // name from ToDevice. For example, "a.wsd" gives
                        // ".../AppData//company//user//FromDevice//a.wsd".
                        if (fileName.Contains(".wsd"))
                        {
                            url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//AppData//" + _company + "//" + userid + "//FromDevice//" + fileName;
                        }
                        else
                        {
                            url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//AppData//" + _company + "//" + userid + "//ToDevice//" + fileName;
                        }
                        // An existing file with the same name in DownloadedFiles is replaced.
                        DownloadData(url, _dir);     
                    }
                    catch (Exception error)
                    {
                        // Undoes the caller's increment so that a failed download keeps the batch
                        // total short and suppresses the success message.
                        DownloadedCnt--;
                        CustomMessageBox.Show(error.ToString(), GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    }
                }
                else
                {
                    DownloadedCnt--;
                    CustomMessageBox.Show(GlobalStrings.MsgBox_FolderNotFound, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }

            }
            else
            {
                CustomMessageBox.Show(GlobalStrings.IPandPort, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
            }
        }
        /// <summary>
        /// The static client is replaced on each call, and the whole file is held in memory as both
        /// a byte array and a MemoryStream. Errors propagate to downloadFiles, whose catch reports
        /// them.
        /// </summary>
        public static void DownloadData(string strFileUrlToDownload, string localPath)
        {
            client = new WebClient();
            byte[] bytes = client.DownloadData(new Uri(strFileUrlToDownload));
            // Creating the file once the data has arrived truncates any earlier copy to zero bytes.
            // SaveMemoryStream opens it with File.OpenWrite, which does not truncate,
            // so without this step a shorter download would keep the old file's
            // trailing bytes.
            System.IO.File.Create(localPath).Dispose();
            // WriteTo in SaveMemoryStream copies the whole buffer regardless of Position, so the
            // stream does not need to be rewound after Write.
            MemoryStream ms = new MemoryStream();
            ms.SetLength(bytes.Length);
            ms.Write(bytes, 0, (int)ms.Length);
            ms.Flush();
            SaveMemoryStream(ms, localPath);
        }
        /// <summary>
        /// Writes every byte held by ms to FileName and closes the file.
        /// </summary>
        public static void SaveMemoryStream(MemoryStream ms, string FileName)
        {
            // File.OpenWrite keeps existing bytes past the written length, so DownloadData
            // empties the file beforehand.
            FileStream outStream = System.IO.File.OpenWrite(FileName);
            ms.WriteTo(outStream);
            outStream.Flush();
            outStream.Close();
        }
        /// <summary>
        /// Shared by all instances. Only DownloadData assigns or uses it.
        /// </summary>
        static WebClient client = null;

        /// <summary>
        /// Goes through FormClosing, which hides the form instead of closing it.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();

        }
        /// <summary>
        /// Counts checked nodes at every depth. For example, a root with two checked children, one
        /// of which has a checked child of its own, gives 3. Each checked node's Name is also
        /// written to the console.
        /// </summary>
        public int GetCheckedNodesCount(TreeNodeCollection nodes)
        {
            int count = 0;

            // Iterate through all top level nodes in the current level.
            for (int i = 0; i < nodes.Count; i++)
            {
                //Get a typed reference to the current node.
                TreeNode currentNode = nodes[i];

                // Check if the node is checked and if it is, increment the count
                if (currentNode.Checked)
                {
                    count++;
                    Console.WriteLine("======== " + currentNode.Name.ToString());
                }

                // Check children of the current node.
                if (currentNode.Nodes.Count > 0)
                {
                    count += GetCheckedNodesCount(currentNode.Nodes);
                }
            }

            // Return the count.
            return count;
        }
        /// <summary>
        /// Any count above zero enables both buttons on the chosen side, and zero disables them. A
        /// selection string other than "ServerFiles" or "LocalFiles" changes nothing.
        /// </summary>
        private void Enable_Disable_Buttons(string fileSelection, int fileCount)
        {
            bool isEnable;
            if (fileCount > 0)
            { isEnable = true; }
            else { isEnable = false; }

            if (frmLogin._role == GlobalStrings.textPM)
            {
            }
            if (fileSelection == "ServerFiles")
            {
                btnDeleteServer.Enabled = isEnable;
                btnDownload.Enabled = isEnable;
            }
            else if (fileSelection == "LocalFiles")
            {
                btnDeleteLocal.Enabled = isEnable;
                btnUpload.Enabled = isEnable;
            }
        }
        /// <summary>
        /// Disposes the designer container, which owns toolTip1, then the form's own resources.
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
        /// Lays out a borderless window whose Fuchsia background is made transparent, with the
        /// server tree on the left, the action buttons in the middle and the local tree on the
        /// right. The button captions set here are replaced in frmPMTech_Load, and the event wiring
        /// here connects every handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPMTech));
            this.PanelAction = new System.Windows.Forms.Panel();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnRefreshServer = new System.Windows.Forms.Button();
            this.btnDeleteLocal = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.btnDeleteServer = new System.Windows.Forms.Button();
            this.tvServerFiles = new System.Windows.Forms.TreeView();
            this.lblServer = new System.Windows.Forms.Label();
            this.btnAction = new System.Windows.Forms.Label();
            this.lblLocalFiles = new System.Windows.Forms.Label();
            this.tvLocalFiles = new System.Windows.Forms.TreeView();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grouperFileExplorer = new CodeVendor.Controls.Grouper();
            this.buttonClose = new System.Windows.Forms.Button();
            this.PanelAction.SuspendLayout();
            this.grouperFileExplorer.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelAction
            // 
            this.PanelAction.BackColor = System.Drawing.SystemColors.Window;
            this.PanelAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelAction.Controls.Add(this.btnDownload);
            this.PanelAction.Controls.Add(this.btnRefreshServer);
            this.PanelAction.Controls.Add(this.btnDeleteLocal);
            this.PanelAction.Controls.Add(this.panel1);
            this.PanelAction.Controls.Add(this.btnUpload);
            this.PanelAction.Controls.Add(this.btnTransfer);
            this.PanelAction.Controls.Add(this.btnDeleteServer);
            this.PanelAction.Location = new System.Drawing.Point(368, 53);
            this.PanelAction.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PanelAction.Name = "PanelAction";
            this.PanelAction.Size = new System.Drawing.Size(161, 590);
            this.PanelAction.TabIndex = 1;
            // 
            // btnDownload
            // 
            this.btnDownload.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnDownload.Image = global::eXport.Properties.Resources.download_files_from_server;
            this.btnDownload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDownload.Location = new System.Drawing.Point(9, 288);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(141, 42);
            this.btnDownload.TabIndex = 3;
            this.btnDownload.Text = "Dlownload";
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnRefreshServer
            // 
            this.btnRefreshServer.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnRefreshServer.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshServer.Image")));
            this.btnRefreshServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshServer.Location = new System.Drawing.Point(9, 340);
            this.btnRefreshServer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefreshServer.Name = "btnRefreshServer";
            this.btnRefreshServer.Size = new System.Drawing.Size(141, 42);
            this.btnRefreshServer.TabIndex = 4;
            this.btnRefreshServer.Text = "Refresh";
            this.btnRefreshServer.UseVisualStyleBackColor = false;
            this.btnRefreshServer.Click += new System.EventHandler(this.bthRefreshServer_Click);
            // 
            // btnDeleteLocal
            // 
            this.btnDeleteLocal.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnDeleteLocal.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteLocal.Image")));
            this.btnDeleteLocal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteLocal.Location = new System.Drawing.Point(8, 183);
            this.btnDeleteLocal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDeleteLocal.Name = "btnDeleteLocal";
            this.btnDeleteLocal.Size = new System.Drawing.Size(141, 42);
            this.btnDeleteLocal.TabIndex = 1;
            this.btnDeleteLocal.Text = "Delete Local Files";
            this.btnDeleteLocal.UseVisualStyleBackColor = false;
            this.btnDeleteLocal.Click += new System.EventHandler(this.btnDeleteLocal_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(164, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(559, 564);
            this.panel1.TabIndex = 3;
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnUpload.Image")));
            this.btnUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpload.Location = new System.Drawing.Point(8, 236);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(141, 42);
            this.btnUpload.TabIndex = 2;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnTransfer
            // 
            this.btnTransfer.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnTransfer.Image = ((System.Drawing.Image)(resources.GetObject("btnTransfer.Image")));
            this.btnTransfer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTransfer.Location = new System.Drawing.Point(8, 391);
            this.btnTransfer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(141, 42);
            this.btnTransfer.TabIndex = 5;
            this.btnTransfer.Text = "Transfer";
            this.btnTransfer.UseVisualStyleBackColor = false;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // btnDeleteServer
            // 
            this.btnDeleteServer.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnDeleteServer.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteServer.Image")));
            this.btnDeleteServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteServer.Location = new System.Drawing.Point(8, 132);
            this.btnDeleteServer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDeleteServer.Name = "btnDeleteServer";
            this.btnDeleteServer.Size = new System.Drawing.Size(141, 42);
            this.btnDeleteServer.TabIndex = 0;
            this.btnDeleteServer.Text = "Delete Server Files";
            this.btnDeleteServer.UseVisualStyleBackColor = false;
            this.btnDeleteServer.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tvServerFiles
            // 
            this.tvServerFiles.Location = new System.Drawing.Point(10, 53);
            this.tvServerFiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tvServerFiles.Name = "tvServerFiles";
            this.tvServerFiles.Size = new System.Drawing.Size(349, 590);
            this.tvServerFiles.TabIndex = 0;
            this.tvServerFiles.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvServerFiles_NodeMouseClick);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblServer.Location = new System.Drawing.Point(143, 30);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(83, 20);
            this.lblServer.TabIndex = 4;
            this.lblServer.Text = "Server Files";
            // 
            // btnAction
            // 
            this.btnAction.AutoSize = true;
            this.btnAction.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnAction.Location = new System.Drawing.Point(422, 30);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(52, 20);
            this.btnAction.TabIndex = 5;
            this.btnAction.Text = "Action";
            // 
            // lblLocalFiles
            // 
            this.lblLocalFiles.AutoSize = true;
            this.lblLocalFiles.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblLocalFiles.Location = new System.Drawing.Point(688, 30);
            this.lblLocalFiles.Name = "lblLocalFiles";
            this.lblLocalFiles.Size = new System.Drawing.Size(104, 20);
            this.lblLocalFiles.TabIndex = 6;
            this.lblLocalFiles.Text = "Local LBT Files";
            // 
            // tvLocalFiles
            // 
            this.tvLocalFiles.Location = new System.Drawing.Point(538, 54);
            this.tvLocalFiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tvLocalFiles.Name = "tvLocalFiles";
            this.tvLocalFiles.Size = new System.Drawing.Size(405, 590);
            this.tvLocalFiles.TabIndex = 2;
            this.tvLocalFiles.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tvLocalFiles_DrawNode);
            this.tvLocalFiles.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvLocalFiles_BeforeExpand);
            this.tvLocalFiles.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvLocalFiles_NodeMouseClick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // grouperFileExplorer
            // 
            this.grouperFileExplorer.AllowDrop = true;
            this.grouperFileExplorer.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperFileExplorer.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperFileExplorer.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperFileExplorer.BorderColor = System.Drawing.Color.Black;
            this.grouperFileExplorer.BorderThickness = 1F;
            this.grouperFileExplorer.Controls.Add(this.buttonClose);
            this.grouperFileExplorer.Controls.Add(this.tvLocalFiles);
            this.grouperFileExplorer.Controls.Add(this.tvServerFiles);
            this.grouperFileExplorer.Controls.Add(this.lblLocalFiles);
            this.grouperFileExplorer.Controls.Add(this.PanelAction);
            this.grouperFileExplorer.Controls.Add(this.btnAction);
            this.grouperFileExplorer.Controls.Add(this.lblServer);
            this.grouperFileExplorer.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperFileExplorer.GroupImage = null;
            this.grouperFileExplorer.GroupTitle = "File Explorer";
            this.grouperFileExplorer.Location = new System.Drawing.Point(1, 0);
            this.grouperFileExplorer.Margin = new System.Windows.Forms.Padding(4);
            this.grouperFileExplorer.Name = "grouperFileExplorer";
            this.grouperFileExplorer.Padding = new System.Windows.Forms.Padding(27, 25, 27, 25);
            this.grouperFileExplorer.PaintGroupBox = false;
            this.grouperFileExplorer.RoundCorners = 10;
            this.grouperFileExplorer.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperFileExplorer.ShadowControl = false;
            this.grouperFileExplorer.ShadowThickness = 3;
            this.grouperFileExplorer.Size = new System.Drawing.Size(954, 689);
            this.grouperFileExplorer.TabIndex = 6;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(805, 652);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(119, 28);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // frmPMTech
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(957, 690);
            this.ControlBox = false;
            this.Controls.Add(this.grouperFileExplorer);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmPMTech";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.frmPMTech_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPMTech_FormClosing);
            this.PanelAction.ResumeLayout(false);
            this.grouperFileExplorer.ResumeLayout(false);
            this.grouperFileExplorer.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
