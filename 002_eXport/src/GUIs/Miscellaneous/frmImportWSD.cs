/*
 * Lists a user's .wsd files held on the server in a checkbox grid and downloads the checked ones
 * into an eXportCloud folder beside the user's roaming AppData folder. On load the role picks the
 * path: ordinary users go through BindHeronGV and callforWSD, while a PM goes through
 * BindHeronGVforPM, which gathers the PM's own files plus each listed tech's files and looks up
 * tech names row by row. Server replies are plain text, cut into lines and parsed on the WSD:/LBT:
 * markers, commas and hyphen or '|||' separators into parallel lists that feed a DataTable bound
 * to the grid. The import button starts one asynchronous WebClient download per checked row,
 * ProgressChanged drives the status strip, and Completed counts finished downloads and closes the
 * form once every started download has ended. Most state sits in instance fields and a few statics
 * shared by these handlers, so importing relies on load having filled the grid first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Data;
using System.Collections.Specialized;
using eXport.Localization;
using eXport.Properties;

namespace eXport.GUIs.Miscellaneous

{
    public partial class frmImportWSD : Form
    {
        /// <summary>
        /// Number of tech emails visited in callforWSD_pm: one less than the comma-split count, so
        /// a trailing element is never queried.
        /// </summary>
        private static int total_ = 0;
        /// <summary>
        /// Set to 1 as soon as any checked row is processed in btnForImport_Click; the no-selection
        /// message and the status-strip cancel handler both read it.
        /// </summary>
        public static int CheckedWSD = 0;
        /// <summary>
        /// Scratch arrays reused for every parsed entry; index 0 is overwritten with the rebuilt
        /// file name, 1 holds the size, 2 the date and, for PM entries, 3 and up the owner email.
        /// </summary>
        String[] result, result_pm;
        String hypenwsd;
        NotificationDialog status_msg_box = new NotificationDialog();
        String _wsdname;
        /// <summary>
        /// Backing table for the grid; its columns are added by whichever Bind method runs, in the
        /// order name, size, date, first name, last name, user name.
        /// </summary>
        DataTable tbl = new DataTable();
        String writtenPath_pm = string.Empty;
        String writtenPath = string.Empty;
        /// <summary>
        /// Comma-split lists cut from the last server reply by ExtractWSDandLBT; resultWSD is what
        /// BindHeronGV turns into rows.
        /// </summary>
        public static string[] resultLBT, resultWSD;
        /// <summary>
        /// WSDCollection, WSDSize and WSDDte are parallel: each parsed entry adds one item to all
        /// three, so index i in each describes the same file.
        /// </summary>
        List<string> WSDCollection = new List<string>();
        List<string> WSDSize = new List<string>();
        List<string> WSDDte = new List<string>();
        /// <summary>
        /// PM counterparts of resultLBT and resultWSD, refilled from every reply parsed by
        /// ExtractWSDandLBT_pm.
        /// </summary>
        public static string[] resultLBT_pm, resultWSD_pm;
        char[] hyphenSeparator = new char[] { '-' };
        List<string> WSDCollection_pm = new List<string>();
        List<string> WSDSize_pm = new List<string>();
        List<string> WSDDte_pm = new List<string>();
        /// <summary>
        /// Owner email of each PM row, kept at the same index as WSDCollection_pm; an empty string
        /// is added when the entry has no email so the indexes stay aligned.
        /// </summary>
        List<string> WSDDte_pmTech_email = new List<string>();
        char[] hyphenSeparator_pm = new char[] { '-' };
        /// <summary>
        /// Split markers passed to string.Split, which cuts at every occurrence of the whole text
        /// "WSD:" or "LBT:".
        /// </summary>
        String[] SeparatorWSD = new[] { "WSD:" };
        String[] SeparatorLBT = new[] { "LBT:" };
        String dir, dir2, time;
        String drivename;
        char[] commaSeparator = new char[] { ',' };
        String[] SeparatorWSD_pm = new[] { "WSD:" };
        String[] SeparatorLBT_pm = new[] { "LBT:" };
        char[] commaSeparator_pm = new char[] { ',' };
        /// <summary>
        /// Owner email of each checked row, stored at that row's grid index during a PM import;
        /// grown to the row count when a row index reaches the current length.
        /// </summary>
        public static String[] TechpmEmails = new string[100];
        /// <summary>
        /// First and last name of the tech last looked up, filled by extractName as a comma-split
        /// array; BindHeronGVforPM reads indexes 0 and 1.
        /// </summary>
        public static String[] TEChFirstLastName = null;
        char[] commaSeparator_Name = new char[] { ',' };
        /// <summary>
        /// Every non-empty file entry from all PM and tech replies, appended across calls of
        /// ExtractWSDandLBT_pm.
        /// </summary>
        List<string> WSD_pm_Tech = new List<string>();
        /// <summary>
        /// Downloads started in this form; Completed closes the form when total_DownloadComplete
        /// reaches this number.
        /// </summary>
        int total_SelFileCount = 0;
        int total_DownloadComplete = 0;
        /// <summary>
        /// Set to 1 once a checked PM row belongs to someone other than the logged-in user;
        /// downloadFiles then rebuilds the local path.
        /// </summary>
        private static int techAvailable = 0;
        /// <summary>
        /// sameFile and diffFile count PM downloads that were renamed or kept their name; fileExist
        /// flags a name clash found in FilesAva for the current row.
        /// </summary>
        private static int sameFile = 0, diffFile = 0, fileExist = 0;
        String wsdname, userid, newwsdname;
        /// <summary>
        /// Search patterns handed to DirectoryInfo.GetFiles to find the .wsd and .old files removed
        /// before an import.
        /// </summary>
        String tempPath; String _dirforDel, FileType_devwsd = "*.wsd";
        String FileType_delold = "*.old";
        /// <summary>
        /// Local eXportCloud folder, set by btnForImport_Click and scanned by DownloadData to
        /// refresh FilesAva.
        /// </summary>
        static String drivenamewsd;
        String _dir;
        string strPath;
        List<string> Downloadwsd = new List<string>();
        /// <summary>
        /// Holds the most recently created downloader; every active downloader is also kept in
        /// clients so cancel can reach all of them.
        /// </summary>
        private static System.Net.WebClient client = null;
        private List<System.Net.WebClient> clients = new List<System.Net.WebClient>();
        /// <summary>
        /// Set to 1 by either cancel button and back to 0 when an import starts.
        /// </summary>
        public static int cancelDownload = 0;
        string url;
        String ipfound = frmLogin._ipaddress;
        StreamReader reader;
        /// <summary>
        /// Local path of the most recently started download, deleted by the status-strip cancel
        /// when no downloader remains.
        /// </summary>
        string InteruptedPath;
        /// <summary>
        /// Shared stopwatch for the transfer-rate label; started by each download and reset by each
        /// completion.
        /// </summary>
        Stopwatch sw = new Stopwatch();
        CloudMsgBox cloudobj = new CloudMsgBox();
        /// <summary>
        /// Snapshot of the .wsd files in the local folder, taken right after each download starts;
        /// null until the first download of this form.
        /// </summary>
        FileInfo[] FilesAva;
        Stream s;

        /// <summary>
        /// Only builds the controls; the grid is filled later by the Load handler.
        /// </summary>
        public frmImportWSD()
        {
            InitializeComponent();
        }

        #region HeronGV data binding

        /// <summary>
        /// Fills the grid for an ordinary user from the reply of callforWSD, which must run first
        /// because it sets resultWSD.
        /// </summary>
        public void BindHeronGV()
        {
            //set the properties for the Data GridView
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridView1.RowHeadersVisible = false;//Hides Row Numbering on Left Hand side

            // Fetches and parses the user's file list into resultWSD; on failure resultWSD stays
            // as it was and the block below may be skipped.
            callforWSD(); ;
            if (resultWSD != null && resultWSD.Length > 0)
            {
                // The unbound checkbox column is added before the DataSource is set, so it lands
                // at grid index 0 and the six table columns follow at 1 to 6.
                DataGridViewCheckBoxColumn cbColumn = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(cbColumn);
                cbColumn.HeaderText = GlobalStrings.TextSelectFile;
                cbColumn.Name = GlobalStrings.Textchk;
                //Create a DataTable column
                tbl.Columns.Add(GlobalStrings.TextFileName, typeof(String));
                tbl.Columns.Add(GlobalStrings.TextFileSize);
                tbl.Columns.Add(GlobalStrings.Text_Dte);
                tbl.Columns.Add(GlobalStrings.Text_Fname);
                tbl.Columns.Add(GlobalStrings.Text_Lname);
                tbl.Columns.Add(GlobalStrings.Text_UserName);
                if (resultWSD.Length > 0)
                {
                    // Each entry looks like name.wsd-size-date or name.wsd|||size|||date; empty
                    // pieces left by the comma split are skipped.
                    for (int i = 0; i <= resultWSD.Length - 1; i++)
                    {
                        if (resultWSD[i].ToString() != String.Empty)
                        {

                            // Trace for "Plan.wsd-12KB-Mon": the name becomes "Plan.wsd", the
                            // remainder after the first ".wsd" (case-insensitive) is "-12KB-Mon",
                            // and splitting on '-' gives "", "12KB", "Mon".
                            String myname = resultWSD[i].ToString();
                            int mylength_wsd = myname.ToLower().IndexOf(".wsd");
                            if (mylength_wsd != -1)
                            {
                                hypenwsd = myname.Substring(0, mylength_wsd);

                            }
                            hypenwsd += ".wsd";
                            String checkwsd = ".wsd";
                            // The remainder begins just after the first ".wsd", so the leading
                            // separator yields an empty element 0, which the rebuilt name then
                            // replaces.
                            String remainder = myname.Substring(myname.ToLower().IndexOf(checkwsd) + checkwsd.Length);
                            if (remainder.Contains("|||"))
                            {
                                result = remainder.Split(new string[] { "|||" }, StringSplitOptions.None);
                            }
                            else
                            {
                                result = remainder.Split(hyphenSeparator, StringSplitOptions.None);
                            }
                            // Element 0 is replaced with the name so all three lists stay in step;
                            // entries need at least three pieces or index 2 throws.
                            result[0] = hypenwsd;
                            WSDCollection.Add(result[0]);
                            WSDSize.Add(result[1]);
                            WSDDte.Add(result[2]);
                        }
                    }
                }

                // Ordinary users only see their own files, so the owner columns of every row take
                // the logged-in user's details.
                for (int i = 0; i <= WSDCollection.Count - 1; i++)
                {
                    DataRow tbl_Row = tbl.NewRow();
                    tbl_Row[GlobalStrings.TextFileName] = WSDCollection[i];
                    tbl_Row[GlobalStrings.TextFileSize] = WSDSize[i];
                    tbl_Row[GlobalStrings.Text_Dte] = WSDDte[i];
                    tbl_Row[GlobalStrings.Text_Fname] = frmLogin._username;
                    tbl_Row[GlobalStrings.Text_Lname] = frmLogin._Lname;
                    tbl_Row[GlobalStrings.Text_UserName] = frmLogin._email;
                    tbl.Rows.Add(tbl_Row);
                }

                //Add DataTable to DataGridView
                dataGridView1.DataSource = tbl;
                dataGridView1.ClearSelection();

                // Grid index 1 is the file name column because the checkbox column occupies index
                // 0.
                dataGridView1.Columns[1].Width = 150;
                dataGridView1.Columns[2].Width = 80;
                dataGridView1.Columns[3].Width = 150;
                dataGridView1.Columns[4].Width = 100;
                dataGridView1.Columns[5].Width = 100;
                dataGridView1.Columns[6].Width = 100;
                dataGridView1.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                //Header Alignment
                dataGridView1.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Show();

            }
            // Marks the date, name and user columns editable; the checkbox column stays editable
            // as added, and only edits to it are read during import.
            if (WSDCollection.Count != 0)
            {
                dataGridView1.Columns[2].ReadOnly = false;
                dataGridView1.Columns[3].ReadOnly = false;
                dataGridView1.Columns[4].ReadOnly = false;
                dataGridView1.Columns[5].ReadOnly = false;
                dataGridView1.Columns[6].ReadOnly = false;
            }
            // Stops continuous auto-sizing and sizes the columns once to their current contents,
            // which overrides the fixed widths set above.
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dataGridView1.Refresh();
        }

        #endregion
        /// <summary>
        /// Styles the import button, then fills the grid by role; a PM gets their own and their
        /// techs' files, anyone else only their own.
        /// </summary>
        private void frmImportWSD_Load(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Visible = false;
            toolStripStatusLabel2.Visible = false;
            btnForImport.TabStop = false;
            btnForImport.FlatStyle = FlatStyle.Standard;
            btnForImport.FlatAppearance.BorderSize = 0;
            btnForImport.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);

            if (frmLogin._role == GlobalStrings.textPM)
            {

                BindHeronGVforPM();
            }
            else
            {
                BindHeronGV();
            }            
            // With no files found by either path the form closes and the user is told there is
            // nothing to import.
            if (WSDCollection_pm.Count == 0 && WSDCollection.Count == 0)
            {
                Close();
                CustomMessageBox.Show(
                 GlobalStrings.TextNOwsd,
                 GlobalStrings.MessageBox_Information,
          CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
            }
        }
        #region PM
        //For PM ONLY
        #region HeronGVforPM

        public void BindHeronGVforPM()
        {
            // Clear removes rows but keeps any columns already defined.
            tbl.Clear();
            //set the properties for the Data GridView
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridView1.RowHeadersVisible = false;//Hides Row Numbering on Left Hand side

            // Must run first: it fills WSD_pm_Tech with the PM's own entries and those of each
            // tech.
            callforWSD_pm();
            if (WSD_pm_Tech.Count > 0)
            {
                DataGridViewCheckBoxColumn cbColumn = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(cbColumn);
                cbColumn.HeaderText = GlobalStrings.TextSelectFile;
                cbColumn.Name = GlobalStrings.Textchk;
                //Create a DataTable column
                tbl.Columns.Add(GlobalStrings.TextFileName, typeof(String));
                tbl.Columns.Add(GlobalStrings.TextFileSize);
                tbl.Columns.Add(GlobalStrings.Text_Dte);
                tbl.Columns.Add(GlobalStrings.Text_Fname);
                tbl.Columns.Add(GlobalStrings.Text_Lname);
                tbl.Columns.Add(GlobalStrings.Text_UserName);
                if (WSD_pm_Tech.Count > 0)
                {
                    for (int i = 0; i <= WSD_pm_Tech.Count - 1; i++)
                    {
                        if (WSD_pm_Tech[i].ToString() != String.Empty)
                        {

                            // Same parsing as BindHeronGV, but PM entries carry the owner email
                            // after the date, e.g. "Plan.wsd-12KB-Mon-a-b" splits to "", "12KB",
                            // "Mon", "a", "b".
                            String myname = WSD_pm_Tech[i].ToString();
                            int mylength_wsd = myname.ToLower().IndexOf(".wsd");
                            if (mylength_wsd != -1)
                            {
                                _wsdname = myname.Substring(0, mylength_wsd);

                            }
                            _wsdname += ".wsd";
                            String checkwsd = ".wsd";
                            String remainder = myname.Substring(myname.ToLower().IndexOf(checkwsd) + checkwsd.Length);
                            if (remainder.Contains("|||"))
                            {
                                result_pm = remainder.Split(new string[] { "|||" }, StringSplitOptions.None);
                            }
                            else
                            {
                                result_pm = remainder.Split(hyphenSeparator_pm, StringSplitOptions.None);
                            }
                            result_pm[0] = _wsdname;
                            WSDCollection_pm.Add(result_pm[0]);
                            WSDSize_pm.Add(result_pm[1]);
                            WSDDte_pm.Add(result_pm[2]);
                            // Entries with fewer than four pieces make index 3 throw here; with
                            // '|||' the email is taken whole from index 3.
                            if (result_pm[3].ToString() != string.Empty)
                            {
                                if (remainder.Contains("|||"))
                                {
                                    WSDDte_pmTech_email.Add(result_pm[3]);
                                }
                                else
                                {
                                    // With '-' as separator an email containing a hyphen is cut in
                                    // two; indexes 3 and 4 are rejoined, so "a", "b" becomes
                                    // "a-b", while pieces beyond index 4 are dropped.
                                    if (result_pm.Length > 4)
                                    {
                                        if (result_pm[4].ToString() != string.Empty)
                                        {
                                            WSDDte_pmTech_email.Add(result_pm[3] + "-" + result_pm[4]);
                                        }
                                        else
                                        {
                                            WSDDte_pmTech_email.Add(result_pm[3]);
                                        }

                                    }
                                    else
                                    {
                                        WSDDte_pmTech_email.Add(result_pm[3]);
                                    }
                                }

                            }
                            else
                            {
                                WSDDte_pmTech_email.Add(String.Empty);
                            }

                        }
                    }
                }

                for (int i = 0; i <= WSDCollection_pm.Count - 1; i++)
                {
                    DataRow tbl_Row = tbl.NewRow();
                    tbl_Row[GlobalStrings.TextFileName] = WSDCollection_pm[i];
                    tbl_Row[GlobalStrings.TextFileSize] = WSDSize_pm[i];
                    tbl_Row[GlobalStrings.Text_Dte] = WSDDte_pm[i];

                    // Rows owned by the logged-in PM use the login names; others need a server
                    // lookup per row.
                    if (WSDDte_pmTech_email[i] == frmLogin._email)
                    {
                        tbl_Row[GlobalStrings.Text_Fname] = frmLogin._username;
                        tbl_Row[GlobalStrings.Text_Lname] = frmLogin._Lname;
                        tbl_Row[GlobalStrings.Text_UserName] = WSDDte_pmTech_email[i];
                    }
                    else
                    {
                        // Reset first so a failed lookup leaves blank names instead of the
                        // previous tech's.
                        TEChFirstLastName = null;
                        FetchFirstNameLname(WSDDte_pmTech_email[i]);
                        tbl_Row[GlobalStrings.Text_Fname] = TEChFirstLastName != null ? TEChFirstLastName[0] : String.Empty;
                        tbl_Row[GlobalStrings.Text_Lname] = TEChFirstLastName != null ? TEChFirstLastName[1] : String.Empty;
                        tbl_Row[GlobalStrings.Text_UserName] = WSDDte_pmTech_email[i];
                    }

                    tbl.Rows.Add(tbl_Row);
                }

                //Add DataTable to DataGridView
                dataGridView1.DataSource = tbl;
                dataGridView1.ClearSelection();

                dataGridView1.Columns[1].Width = 150;
                dataGridView1.Columns[2].Width = 80;
                dataGridView1.Columns[3].Width = 150;
                dataGridView1.Columns[4].Width = 100;
                dataGridView1.Columns[5].Width = 100;
                dataGridView1.Columns[6].Width = 100;
                dataGridView1.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                //Header Alignment
                dataGridView1.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Show();

            }
            // Same editable columns as in BindHeronGV, grid indexes 2 to 6.
            if (WSDCollection_pm.Count != 0)
            {
                dataGridView1.Columns[2].ReadOnly = false;
                dataGridView1.Columns[3].ReadOnly = false;
                dataGridView1.Columns[4].ReadOnly = false;
                dataGridView1.Columns[5].ReadOnly = false;
                dataGridView1.Columns[6].ReadOnly = false;
            }

            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dataGridView1.Refresh();
        }

        
        #endregion
        #region FetchFirstNameLname
        /// <summary>
        /// Posts the email with a fixed password value to the server's name page and, on a
        /// non-error first line, stores the comma-split names through extractName.
        /// </summary>
        public void FetchFirstNameLname(string email)
        {
            String url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/FetchTechName.aspx";
            string userid = email, pw = "Empty";
            WebClient client1 = new WebClient();
            NameValueCollection parameters1 = new NameValueCollection();
            parameters1["userid"] = userid;
            parameters1["pw"] = pw;

            try
            {
                // UploadValues sends the pairs as a form POST and blocks until the reply arrives;
                // only the first line of the reply is used.
                String name = Encoding.UTF8.GetString(client1.UploadValues(url, parameters1));
                string[] array = SplitStringByLineFeed(name);
                if (array[0].Contains(GlobalStrings.ErrorMSG))
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorMSGforDB,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
                else if (array[0] != String.Empty)
                {
                    String tag1 = array[0].ToString();
                    extractName(tag1);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.textAuthFailed,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // The exception text is never empty, so the logging branch is the one taken; the
                // log path is kept in writtenPath_pm.
                String test1 = ex.ToString();
                if (test1.Length > 0)
                {
                    writtenPath_pm = LogForDB4new("You should be in your network" + ex.ToString());
                    CustomMessageBox.Show(GlobalStrings.DBLogfile,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorInvalidPortNo,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }

            }
        }
        #endregion

        #region callforWSD_pm
        /// <summary>
        /// Gathers files for a PM: first the PM's own list, then the comma-separated tech emails
        /// returned for the PM's name and company, fetching each tech's list in turn.
        /// </summary>
        public void callforWSD_pm()
        {

            onlyPmwsd();
            String url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//GetUsers_ofPM.aspx";
            string pm = frmLogin._username, company = frmLogin._company;
            WebClient client1 = new WebClient();
            NameValueCollection parameters1 = new NameValueCollection();
            parameters1["pm"] = pm;
            parameters1["company"] = company;

            try
            {
                String tag1 = Encoding.UTF8.GetString(client1.UploadValues(url, parameters1));
                string[] array = SplitStringByLineFeed(tag1);
                // A first line containing GlobalStrings.textZero or an empty first line means no
                // techs, and nothing more is fetched.
                if (!(array[0].Contains(GlobalStrings.textZero)) && (array[0] != String.Empty))
                {
                    String number = array[0].ToString();
                    string[] list = number.Split(',');
                    if (list.Length > 0)
                    {
                        // For "a,b," the split gives three items and total_ is 2, so only "a" and
                        // "b" are fetched; for "a,b" only "a" would be.
                        total_ = (list.Length - 1);
                        for (int i = 0; i <= total_ - 1; i++)
                        {
                            onlyPmTechwsd(list[i]);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                String test = ex.ToString();
                if (test.Length > 0)
                {
                    writtenPath = LogForDB4new(ex.ToString());
                    CustomMessageBox.Show(GlobalStrings.DBLogfile,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorInvalidPortNo,
                                        GlobalStrings.MessageBox_Information,
                                 CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
        }
        #endregion

        #region onlyPmwsd

        /// <summary>
        /// Fetches the logged-in PM's own list with the login credentials and appends its entries
        /// through ExtractWSDandLBT_pm.
        /// </summary>
        public void onlyPmwsd()
        {

            String url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/FetchWSDforPMTech.aspx";
            
            string userid = frmLogin._email, pw = frmLogin.pw;
            WebClient client1 = new WebClient();
            NameValueCollection parameters1 = new NameValueCollection();
            parameters1["userid"] = userid;
            parameters1["pw"] = pw;

            try
            {
                String tag1 = Encoding.UTF8.GetString(client1.UploadValues(url, parameters1));
                string[] array = SplitStringByLineFeed(tag1);
                if (array[0].Contains(GlobalStrings.ErrorMSG))
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorMSGforDB,
                                        GlobalStrings.MessageBox_Error,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
                else if (array[0] != String.Empty)
                {
                    String tag = array[0].ToString();
                    ExtractWSDandLBT_pm(tag);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.textAuthFailed,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
            catch (Exception ex)
            {
                String test = ex.ToString();
                if (test.Length > 0)
                {
                    writtenPath_pm = LogForDB4new("You should be in your network" + ex.ToString());
                    CustomMessageBox.Show(GlobalStrings.DBLogfile,
                                        GlobalStrings.MessageBox_Error,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorInvalidPortNo,
                                        GlobalStrings.MessageBox_Error,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }

            }

        }

        #endregion

        #region onlyPmTechwsd

        /// <summary>
        /// Same request as onlyPmwsd but for a tech's email and a fixed password value; results are
        /// appended to the same shared list.
        /// </summary>
        public void onlyPmTechwsd(string email)
        {

            String url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/FetchWSDforPMTech.aspx";
            string userid = email, pw = "Empty";
            WebClient client1 = new WebClient();
            NameValueCollection parameters1 = new NameValueCollection();
            parameters1["userid"] = userid;
            parameters1["pw"] = pw;

            try
            {
                String tag1 = Encoding.UTF8.GetString(client1.UploadValues(url, parameters1));
                string[] array = SplitStringByLineFeed(tag1);
                if (array[0].Contains(GlobalStrings.ErrorMSG))
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorMSGforDB,
                                        GlobalStrings.MessageBox_Error,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
                else if (array[0] != String.Empty)
                {
                    String tag = array[0].ToString();
                    ExtractWSDandLBT_pm(tag);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.textAuthFailed,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
            }
            catch (Exception ex)
            {
                String test = ex.ToString();
                if (test.Length > 0)
                {
                    writtenPath_pm = LogForDB4new("You should be in your network" + ex.ToString());
                    CustomMessageBox.Show(GlobalStrings.DBLogfile,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorInvalidPortNo,
                                        GlobalStrings.MessageBox_Error,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }

            }

        }

        #endregion

        #endregion

        #region callforWSD

        /// <summary>
        /// Fetches the logged-in user's list with the login credentials; a non-error, non-empty
        /// first line is handed to ExtractWSDandLBT.
        /// </summary>
        public void callforWSD()
        {
            String url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/FetchWSD.aspx";

            string userid = frmLogin._email, pw = frmLogin.pw;
            WebClient client1 = new WebClient();
            NameValueCollection parameters1 = new NameValueCollection();
            parameters1["userid"] = userid;
            parameters1["pw"] = pw;

            try
            {
                String name = Encoding.UTF8.GetString(client1.UploadValues(url, parameters1));
                string[] array = SplitStringByLineFeed(name);
                if (array[0].Contains(GlobalStrings.ErrorMSG))
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorMSGforDB,
                                        GlobalStrings.MessageBox_Error,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
                else if (array[0] != String.Empty)
                {
                    String tag = array[0].ToString();
                    ExtractWSDandLBT(tag);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.textAuthFailed,
                                        GlobalStrings.MessageBox_Error,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
            catch (Exception ex)
            {
                String test = ex.ToString();
                if (test.Length > 0)
                {
                    writtenPath = LogForDB4new("You should be in your network" + ex.ToString());
                    CustomMessageBox.Show(GlobalStrings.DBLogfile,
                                        GlobalStrings.MessageBox_Information,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                }
                else
                {
                    CustomMessageBox.Show(
                                        GlobalStrings.ErrorInvalidPortNo,
                                        GlobalStrings.MessageBox_Error,
                                  CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }

            }

        }
        #endregion

        #region SplitStringByLineFeed method
        /// <summary>
        /// Cuts on any run of CR and LF characters, so "a\r\n\r\nb" gives "a" and "b"; an input
        /// without line breaks comes back as one element.
        /// </summary>
        private string[] SplitStringByLineFeed(string inpString)
        {
            string[] result = Regex.Split(inpString, "[\r\n]+");
            return result;
        }
        #endregion
        #region LogForDB4new
        /// <summary>
        /// Appends the error with a timestamp to a daily text file and returns that file's path
        /// with a leading space.
        /// </summary>
        public string LogForDB4new(string error)
        {
            var drives = DriveInfo.GetDrives();
            // Only the first drive returned is used: the loop body runs once and then breaks.
            foreach (var drive in drives)
            {
                drivename = drive.Name;
                // The day-month-year stamp names the file, so every error on one day goes to the
                // same log.
                time = DateTime.Now.ToString("dd-MM-yyyy");
                var n = DateTime.Now;
                string dt = n.ToString();
                dir = drivename + "eXportCloud";
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                dir2 = dir + "\\DatabaseLog\\";
                if (!Directory.Exists(dir2))
                {
                    Directory.CreateDirectory(dir2);
                }
                // AppendText creates the file if missing and adds to it otherwise; the using block
                // flushes and closes it each call.
                using (StreamWriter sw = File.AppendText(dir2 + "\\" + time + ".txt"))
                {
                    sw.WriteLine("There is an exception  " + error + "  " + dt);
                }
                break;
            }
            return (" " + dir2 + "\\" + time + ".txt");
        }
        #endregion
        #region wsdlbtparsing
        /// <summary>
        /// For "WSD:a,b,LBT:c,d", splitting on "WSD:" gives "" and "a,b,LBT:c,d"; the text before
        /// "LBT" is "a,b,", so resultWSD becomes "a", "b", "".
        /// </summary>
        public void ExtractWSDandLBT(string colonString)
        {
            resultWSD = colonString.Split(SeparatorWSD, StringSplitOptions.None);
            // A reply without "WSD:" has no element 1, and the exception reaches the caller's
            // catch, which logs it; a missing "LBT" leaves a single empty entry.
            string before = Before(resultWSD[1].ToString(), "LBT");
            resultWSD = before.Split(commaSeparator, StringSplitOptions.None);

            // Splitting the same text on "LBT:" gives "WSD:a,b," and "c,d", so resultLBT becomes
            // "c", "d".
            resultLBT = colonString.Split(SeparatorLBT, StringSplitOptions.None);
            String lbt = resultLBT[1].ToString();
            resultLBT = lbt.Split(commaSeparator, StringSplitOptions.None);
        }

        /// <summary>
        /// PM version of the parser: same splits, but non-empty file entries are also appended to
        /// WSD_pm_Tech so several replies add up.
        /// </summary>
        public void ExtractWSDandLBT_pm(string colonString)
        {
            resultWSD_pm = colonString.Split(SeparatorWSD_pm, StringSplitOptions.None);
            string before = Before_pm(resultWSD_pm[1].ToString(), "LBT");
            resultWSD_pm = before.Split(commaSeparator_pm, StringSplitOptions.None);

            resultLBT_pm = colonString.Split(SeparatorLBT_pm, StringSplitOptions.None);
            String lbt = resultLBT_pm[1].ToString();
            resultLBT_pm = lbt.Split(commaSeparator_pm, StringSplitOptions.None);
            for (int i = 0; i <= resultWSD_pm.Length - 1; i++)
            {
                if (resultWSD_pm[i] != String.Empty)
                {
                    WSD_pm_Tech.Add(resultWSD_pm[i]);
                }
            }
        }

        /// <summary>
        /// Expects "First,Last" and stores both parts; a reply without a comma gives one element,
        /// and reading index 1 then throws.
        /// </summary>
        public void extractName(string strname)
        {
            TEChFirstLastName = strname.Split(commaSeparator_Name, StringSplitOptions.None);
        }

        /// <summary>
        /// Blanks every element in place, keeping the array lengths, and only when both arrays
        /// exist.
        /// </summary>
        public static void clearArray()
        {
            if ((resultWSD != null) && (resultLBT != null))
            {
                int length = resultWSD.Length;
                int length1 = resultLBT.Length;
                for (int i = 0; i < length; i++)
                {
                    resultWSD[i] = string.Empty;
                }
                for (int i1 = 0; i1 < length1; i1++)
                {
                    resultLBT[i1] = String.Empty;
                }
            }
        }


        /// <summary>
        /// Returns the text before the first occurrence of a, or "" when it is absent;
        /// Before_pm("a,b,LBT:c", "LBT") returns "a,b,".
        /// </summary>
        public string Before_pm(string value, string a)
        {
            int posA = value.IndexOf(a);
            if (posA == -1)
            {
                return "";
            }
            return value.Substring(0, posA);
        }

        /// <summary>
        /// Identical to Before_pm; used by the non-PM parser.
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

        #endregion

        /// <summary>
        /// Clears old downloads from the local folder, then starts one asynchronous download per
        /// checked row; the form closes from Completed once all have ended.
        /// </summary>
        private void btnForImport_Click(object sender, EventArgs e)
        {
            cancelDownload = 0;
            // The roaming AppData path is cut at its last backslash, so a path ending in
            // "\\AppData\\Roaming" becomes the "\\AppData" folder that holds eXportCloud.
            tempPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            int n = tempPath.LastIndexOf('\\');
            if (n != -1)
            {
                tempPath = tempPath.Substring(0, n);
            }
            drivenamewsd = tempPath + "\\eXportCloud";
            _dirforDel = drivenamewsd;

            #region Double Down flashingfix

            // Running pending finalizers first releases any file handles still held by undisposed
            // objects, so the deletes below are less likely to hit locked files.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            DirectoryInfo di = new DirectoryInfo(_dirforDel);

            // Every .wsd file is removed before new downloads, so FilesAva only ever lists files
            // from this import.
            FileInfo[] Files = di.GetFiles(FileType_devwsd);
            if (Files.Length > 0)
            {

                for (int i = 0; i <= Files.Length - 1; i++)
                {

                    File.Delete(_dirforDel + "\\" + Files[i].Name);

                }
            }

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            FileInfo[] Files1 = di.GetFiles(FileType_delold);
            if (Files1.Length > 0)
            {

                for (int i = 0; i <= Files1.Length - 1; i++)
                {

                    File.Delete(_dirforDel + "\\" + Files1[i].Name);

                }
            }
            #endregion

            // Convert.ToBoolean turns an unset checkbox cell, whose value is null, into false.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                bool chk = Convert.ToBoolean(dataGridView1.Rows[i].Cells[GlobalStrings.Textchk].Value);
                if (chk)
                {
                    wsdname = dataGridView1.Rows[i].Cells[GlobalStrings.TextFileName].Value.ToString();
                    Downloadwsd.Add(wsdname);
                }
            }

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                bool chk = Convert.ToBoolean(dataGridView1.Rows[i].Cells[GlobalStrings.Textchk].Value);
                if (chk)
                {
                    
                    status_msg_box.updateMessage(this.Text, GlobalStrings.AppStatus_Importing_Msg);
                    if (!status_msg_box.Visible)
                        status_msg_box.Show(this);
                    CheckedWSD = 1;
                    wsdname = dataGridView1.Rows[i].Cells[GlobalStrings.TextFileName].Value.ToString();
                    // Ordinary users download from their own folder on the server; PM rows
                    // download from the folder of the email shown in the row.
                    if(frmLogin._role != GlobalStrings.textPM)
                    {
                        total_SelFileCount++;
                        downloadFiles(wsdname, frmLogin._email, frmLogin._company);
                    }
                    else
                    {
                        userid = dataGridView1.Rows[i].Cells[GlobalStrings.Text_UserName].Value.ToString();
                        if (i >= TechpmEmails.Length)
                        {
                            Array.Resize(ref TechpmEmails, dataGridView1.Rows.Count);
                        }
                        TechpmEmails[i] = userid;
                        if (userid != frmLogin._email)
                        {
                            techAvailable = 1;
                        }

                        // FilesAva is null until the first download of this form, so the first
                        // checked PM row cannot clash with an earlier one.
                        if (FilesAva == null)
                        {
                            total_SelFileCount++;
                            downloadFiles(wsdname, userid, frmLogin._company);
                        }

                        else
                        {
                            // DownloadData creates each local file before FilesAva is taken, so a
                            // later row with the same name finds it here; at FilesAva index 2,
                            // "Plan.wsd" becomes "Plan 2.wsd".
                            for (int j = 0; j <= FilesAva.Length - 1; j++)
                            {
                                if (FilesAva[j].Name == wsdname)
                                {
                                    wsdname = FilesAva[j].Name;
                                    fileExist = 1;

                                    // Only the text before the first dot is kept, so "a.b.wsd" is
                                    // renamed from "a".
                                    string[] coll = wsdname.Split('.');
                                    string colvar = coll[0] + " " + j.ToString();
                                    newwsdname = colvar + ".wsd";
                                }
                            }
                            if (fileExist == 1)
                            {
                                total_SelFileCount++;
                                // Passes the new name for the local file; downloadFiles still
                                // requests the original server name, which wsdname keeps.
                                downloadFiles(newwsdname, userid, frmLogin._company);
                                fileExist = 0;
                                sameFile++;
                            }
                            else
                            {
                                total_SelFileCount++;
                                wsdname = dataGridView1.Rows[i].Cells[GlobalStrings.TextFileName].Value.ToString();
                                downloadFiles(wsdname, userid, frmLogin._company);
                                diffFile++;
                            }
                        }
                        
                    }
                    
                    
                }
            }
            // CheckedWSD is only set when a row was checked, so reaching here with it unset means
            // nothing was selected.
            if (CheckedWSD != 1)
            {
                CustomMessageBox.Show(
                                        GlobalStrings.TextSelectFile,
                                        GlobalStrings.MessageBox_Information,
                                      CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
            }

        }
        /// <summary>
        /// Builds the local path from fileName but the server address from wsdname, so a renamed
        /// local copy still downloads the original server file.
        /// </summary>
        public void downloadFiles(String fileName, String userid, String _company)
        {
            if ((frmLogin._ipaddress != String.Empty) && (frmLogin._port != String.Empty) && (fileName != String.Empty))
            {
                // Same parent-of-roaming-AppData folder as in btnForImport_Click.
                String temprFilePath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                int n = temprFilePath.LastIndexOf('\\');
                if (n != -1)
                {
                    temprFilePath = temprFilePath.Substring(0, n);
                }
                if (!Directory.Exists(System.IO.Path.Combine(temprFilePath, "eXportCloud")))
                {
                    Directory.CreateDirectory(System.IO.Path.Combine(temprFilePath, "eXportCloud"));
                }
                string drivename1 = temprFilePath + "\\eXportCloud";
                _dir = drivename1;
                if (!Directory.Exists(_dir))
                {
                    Directory.CreateDirectory(_dir);
                }
                // The local target combines the folder with the name passed in, which may be the
                // renamed name from a PM clash.
                _dir = _dir + "\\" + fileName;

                #region download from server
                try
                {
                    ipfound = frmLogin._ipaddress;

                    if(techAvailable == 1)
                    {
                        _dir = drivename1;
                        _dir = _dir + "\\" + fileName;
                    }

                    // Restores the server-side name after the local path is fixed; for non-renamed
                    // rows the two are already equal.
                    if(fileName != wsdname)
                    {
                        fileName = wsdname;
                    }
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                    // Rejects names that resolve outside the eXportCloud folder, such as one
                    // holding "..\\"; the exception is caught below and shown.
                    if (!IsInsideFolder(_dir, drivename1))
                    {
                        throw new ArgumentException("Invalid file name.", "fileName");
                    }
                    // Creates or empties the local file now, so it is listed in the FilesAva
                    // snapshot taken once the download starts.
                    File.Create(_dir).Dispose();
                    // The address follows the server folder layout of company, owner email and the
                    // device folder, ending in the server-side file name.
                    url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//AppData//" + _company + "//" + userid + "//FromDevice//" + fileName;

                    DownloadData(url, _dir);

                }
                catch (Exception ex1)
                {
                    MessageBox.Show(ex1.Message);
                }
                #endregion
            }
            else
            {
                CustomMessageBox.Show(
                                        GlobalStrings.IPandPort,
                                        GlobalStrings.MessageBox_Information,
                                      CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
            }
        }

        /// <summary>
        /// Compares full paths case-insensitively; the trailing separator keeps a sibling such as
        /// "eXportCloudOld" from matching "eXportCloud".
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        #region DownloadData from http
        /// <summary>
        /// Starts one asynchronous download into localPath and returns at once; the completion and
        /// progress events do the rest.
        /// </summary>
        public void DownloadData(string strFileUrlToDownload, string localPath)
        {
            InteruptedPath = localPath;
            client = new System.Net.WebClient();
            // Each downloader is kept in clients so the status-strip cancel can stop every active
            // one; Completed removes and disposes it.
            clients.Add(client);
            client.DownloadFileCompleted +=
                new System.ComponentModel.AsyncCompletedEventHandler(Completed);
            client.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(ProgressChanged);

            // Adds the scheme when missing; the local path is also passed as user state so
            // Completed can delete a failed file.
            Uri url_2 = strFileUrlToDownload.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? new Uri(strFileUrlToDownload) : new Uri("http://" + strFileUrlToDownload);
            // Start does nothing while the stopwatch already runs, so with several downloads the
            // rate is timed from the first start until a completion resets it.
            sw.Start();
            client.DownloadFileAsync(url_2, localPath, localPath);
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            DirectoryInfo di = new DirectoryInfo(drivenamewsd);
            // Refreshes the snapshot used by btnForImport_Click to spot duplicate names on later
            // rows.
            FilesAva = di.GetFiles(FileType_devwsd);
        }
        #endregion

        #region Save datastream to file
        /// <summary>
        /// Writes the whole memory stream to the file from its start, then flushes and closes it.
        /// </summary>
        public static void SaveMemoryStream(MemoryStream ms, string FileName)
        {
            FileStream outStream = File.OpenWrite(FileName);
            ms.WriteTo(outStream);
            outStream.Flush();
            outStream.Close();
        }
        #endregion

        #region Progress Changed
        /// <summary>
        /// Runs for each progress report of any active download, so with several downloads the
        /// labels show whichever reported last.
        /// </summary>
        private void ProgressChanged(Object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                toolStripStatusLabel1.Visible = true;
                toolStripStatusLabel2.Visible = true;
                // Rate in KB per second: 2,097,152 bytes after 4 seconds gives 2048 KB / 4 =
                // "512.00 kb/s".
                toolStripStatusLabel1.Text = string.Format("{0} kb/s", (e.BytesReceived / 1024d / sw.Elapsed.TotalSeconds).ToString("0.00"));

                // The switch has only a default branch, so every percentage takes the same path.
                switch (e.ProgressPercentage.ToString())
                {
                    default:
                        toolStripProgressBar1.Value = e.ProgressPercentage;
                        // The percentage text is replaced right away by the size text, e.g.
                        // 5,242,880 of 10,485,760 bytes shows "5.00 MB's / 10.00 MB's".
                        toolStripStatusLabel2.Text = e.ProgressPercentage.ToString() + "%";
                        toolStripStatusLabel2.Text = string.Format("{0} MB's / {1} MB's",
                        (e.BytesReceived / 1024d / 1024d).ToString("0.00"),
                        (e.TotalBytesToReceive / 1024d / 1024d).ToString("0.00"));
                        break;
                }
            }
            catch (Exception)
            { }
        }
        #endregion

        #region When download is successfull onCompleted method is fires
        /// <summary>
        /// Runs once per download, whether it succeeded, failed or was cancelled, and counts every
        /// one of them toward closing the form.
        /// </summary>
        private void Completed(Object sender, AsyncCompletedEventArgs e)
        {
            System.Net.WebClient done = sender as System.Net.WebClient;
            if (done != null)
            {
                clients.Remove(done);
                done.Dispose();
            }
            // A failed or cancelled download leaves a partial or empty file, removed through the
            // path passed as user state.
            if (e.Error != null || e.Cancelled)
            {
                string failedPath = e.UserState as string;
                if (failedPath != null && File.Exists(failedPath))
                {
                    File.Delete(failedPath);
                }
                // Only real errors are shown; a cancellation ends quietly.
                if (e.Error != null && !e.Cancelled)
                {
                    MessageBox.Show(e.Error.Message);
                }
            }
            total_DownloadComplete++;
            // Reset stops the shared stopwatch and zeroes it, so the next download restarts the
            // rate timing.
            sw.Reset();
            // Once every started download has ended the form closes; failures count, so the form
            // still closes when some fail.
            if (total_SelFileCount == total_DownloadComplete)
            {
                Close();
            }
        }
        #endregion

        #region Save Cancel
        /// <summary>
        /// Cancels every active download; each cancelled one still reaches Completed, which deletes
        /// its file and counts it.
        /// </summary>
        private void toolStripSplitButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            if (CheckedWSD != 0)
            {

                // Iterates a copy because Completed removes downloaders from the same list.
                foreach (System.Net.WebClient c in clients.ToArray())
                {
                    c.CancelAsync();
                }
                cancelDownload = 1;
                // With no downloader left there is no completion event to clean up, so the last
                // target file is deleted here.
                if (clients.Count == 0 && File.Exists(InteruptedPath))
                {
                    File.Delete(InteruptedPath);
                }
            }
        }
        #endregion

        #region buttonCancel

        /// <summary>
        /// Flags cancellation and closes the form; active downloaders in clients are not cancelled
        /// by this handler.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            cancelDownload = 1;
            Close();

        }
        #endregion

    }
}
