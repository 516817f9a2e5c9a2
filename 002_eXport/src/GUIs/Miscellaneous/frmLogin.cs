/*
 * Collects a server IP, port, e-mail and password, posts the e-mail and password as form fields to
 * the server's Authentication.aspx over HTTP, and parses the reply into static fields that stay
 * set after the form is hidden. On load, the IP, port and e-mail last used are read back from
 * CloudAccess.txt, which sits in an eXportCloud folder one level above the roaming
 * application-data folder, along with an encrypted password when one was saved. A successful login
 * rewrites that file. The reply's first line is split by commas into user fields, and its WSD: and
 * LBT: segments are split into two static arrays. Failures are appended to a dated log file on the
 * first drive that DriveInfo.GetDrives reports.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using eXport.Localization;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Diagnostics;

namespace eXport.GUIs.Miscellaneous
{
    // ----------------------------------------------------------------------------------
    /// <summary>
    /// This form allows the user to enter the IP address and port number of the server 
    /// as well as the e-mail address and the password of the user.
    /// The entered information is validated and sent to the server. 
    /// If the server 
    /// - returns an error, this error message is displayed to the user or
    /// - sends back a user information, the user is logged in or
    /// - does not send anything back, a error message is displayed to the user. 
    /// 
    /// </summary>
    public class frmLogin : Form
    {
        /// <summary>
        /// Initializes a new instance of the frmLogin class.
        /// </summary>
        public frmLogin()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Filled from the server reply in btnSubmit_Click at comma positions 0 to 4. They are
        /// static, so every instance shares them and they keep their values after this form is
        /// hidden or closed.
        /// </summary>
        public static string _company, _email, _username, _role, _Lname;
        /// <summary>
        /// Becomes 1 once Log In passes the empty-field check. It returns to 0 when the request
        /// throws, or when Close is pressed while it is 1.
        /// </summary>
        public static int connect;
        public static bool re;
        public static string _ipaddress, _port;
        string writtenPath;
        /// <summary>
        /// Holds the password exactly as typed and sent, not the encrypted form.
        /// </summary>
        public static string pw;
        public static int firstload;
        string EncryptedStr, DecryptedStr;
        /// <summary>
        /// Set by CheckFileExist: it first holds the parent of the roaming data folder and ends as
        /// the full path of CloudAccess.txt, which frmLogin_Load then reads.
        /// </summary>
        public static string tempPathforCheckFile;
        string cloudpath;
        string tempPathforLogin;
        /// <summary>
        /// Replaced by ExtractWSDandLBT on each successful login, holding the comma-separated items
        /// after the LBT: marker.
        /// </summary>
        public static string[] resultLBT;
        public static string[] resultWSD;
        /// <summary>
        /// String.Split with string separators takes an array, so each marker is wrapped in a
        /// one-element array.
        /// </summary>
        string[] SeparatorWSD = { "WSD:" };
        string[] SeparatorLBT = { "LBT:" }; char[] commaSeparator = new char[] { ',' };
        public static string val;
        string dir;
        string dir2;
        string time;
        string drivename;
        /// <summary>
        /// Set to 0 when Log In is pressed and to 1 when Close is pressed while connect is 1.
        /// </summary>
        public static int closeVAL;
        public static int pmstatus;
        public static int reloginstatus;
        /// <summary>
        /// ReadIP and ReadPath return these fields. If a read fails, they keep the value from the
        /// previous call, which is null on the first call.
        /// </summary>
        string line4IP, line;
        /// <summary>
        /// Event handler of the submit button
        /// 1. Validates entered user information
        /// 2. If Information is complete then sends credentials to the server
        /// 3. Checks server returned information for error
        /// 4. If no error then gets User information (i.e. First name, Last name etc)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Builds a list of the empty fields, prefixing each one after the first with a comma
            // and a line break. For example, a blank IP and Password give " IP,\n Password".
            string emptytxt = string.Empty;
            if (txtIp.Text.Trim().Length == 0)
                emptytxt = " IP";
            if (txtPort.Text.Trim().Length == 0)
                emptytxt = emptytxt.Length > 0 ? emptytxt + ",\n Port" : " Port";
            if (txtUserID.Text.Trim().Length == 0)
                emptytxt = emptytxt.Length > 0 ? emptytxt + ",\n Email ID" : " Email ID";
            if (txtPW.Text.Trim().Length == 0)
                emptytxt = emptytxt.Length > 0 ? emptytxt + ",\n Password" : " Password";

            // Returns before any network traffic when at least one field is blank, or contains
            // only spaces.
            if (emptytxt != string.Empty)
            {
                CustomMessageBox.Show(GlobalStrings.EmptyText + " \n" + emptytxt, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                return;
            }

            connect = 1;

            txtUserID.Enabled = true;
            txtPW.Enabled = true;
            lblUserID.Enabled = true;
            lblPW.Enabled = true;
            txtUserID.Focus();

            if (connect == 1)
                closeVAL = 0;
            if (txtUserID.Text != string.Empty && txtPW.Text != string.Empty)
            {
                _port = txtPort.Text;
                string userID = txtUserID.Text;
                pw = txtPW.Text;
                _ipaddress = txtIp.Text;
                string uri = "http://" + txtIp.Text + ":" + txtPort.Text + "/Authentication.aspx";
                WebClient client = new WebClient();
                // UploadValues sends these as a form-urlencoded POST body and returns the raw
                // response bytes.
                System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
                values["userid"] = userID;
                values["pw"] = pw;
                try
                {
                    // The reply is decoded as UTF-8 and split on runs of CR/LF; only the first
                    // line is inspected after this.
                    string response = System.Text.Encoding.UTF8.GetString(client.UploadValues(uri, values));
                    string[] strArr = SplitStringByLineFeed(response);

                    // Error markers are found by substring. The folder marker is tested first
                    // inside so it gets its own message, and every other error line shows
                    // ErrorMSGforDB.
                    if (strArr[0].Contains(GlobalStrings.ErrorMSG) || strArr[0].Contains(GlobalStrings.NoFolderFounAtServer))
                    {
                        if (strArr[0].Contains(GlobalStrings.NoFolderFounAtServer))
                        {
                            CustomMessageBox.Show(GlobalStrings.NoFolderFounAtServer, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        }
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.ErrorMSGforDB, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        }
                    }
                    else if (strArr[0] != string.Empty)
                    {
                        string res = strArr[0].ToString();
                        // Must run on the unsplit line. It throws IndexOutOfRangeException if WSD:
                        // or LBT: is missing, and that lands in the catch below.
                        ExtractWSDandLBT(res);
                        // Only indexes 0 to 4 are read. The WSD and LBT items add further comma
                        // pieces that are ignored here. Fewer than five pieces throw, leaving
                        // earlier values in the static fields.
                        string[] splitResult = res.Split(',');

                        _company = splitResult[0].ToString();
                        _email = splitResult[1].ToString();
                        _role = splitResult[2].ToString();
                        _username = splitResult[3].ToString();
                        _Lname = splitResult[4].ToString();

                        // Hides the form for the three roles CheckRole knows. Any other role
                        // leaves the form visible after a successful reply.
                        CheckRole(_role);
                        // Writes four comma fields with the encrypted password when the box is
                        // ticked, else three. frmLogin_Load tells them apart by field count, so
                        // the format relies on no value containing a comma.
                        if (chkBxSavePw.Checked)
                        {
                            EncryptedStr = EncryptString(txtPW.Text);
                            CreateLoginDetails(txtIp.Text + "," + txtPort.Text + "," + txtUserID.Text + "," + EncryptedStr);
                        }
                        else
                        {
                            CreateLoginDetails(txtIp.Text + "," + txtPort.Text + "," + txtUserID.Text);
                        }
                    }
                    else
                    {
                        CustomMessageBox.Show(GlobalStrings.textAuthFailed, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    // Web, parsing and indexing errors all end here. The exception text is logged,
                    // the button text is reset to the connect caption, and connect is set back to
                    // 0.
                    string t = ex.ToString();
                    if (t.Length > 0)
                    {
                        // The log file path is stored in writtenPath. The message box shows only
                        // the DBLogfile text.
                        writtenPath = LogForDB4new("You should be in your network" + ex.ToString());
                        txtUserID.Focus();
                        btnSubmit.Text = GlobalStrings.textConnect;
                        connect = 0;
                        CustomMessageBox.Show(GlobalStrings.DBLogfile, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    }
                    else
                    {
                        txtUserID.Focus();
                        CustomMessageBox.Show(GlobalStrings.ErrorInvalidPortNo, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                        btnSubmit.Text = string.Empty;
                        btnSubmit.Text = GlobalStrings.textConnect;
                        connect = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Encrypts the text in string
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        /// 
        public string EncryptString(string inputString)
        {
            // Encrypts the UTF-8 bytes with DES using a key taken from the UTF-8 bytes of the
            // fixed passphrase and the fixed 8-byte IV, then returns Base64. DecryptString uses
            // the same key and IV, so both must change together or saved passwords stop
            // decrypting.
            MemoryStream ms = null;
            try
            {
                byte[] pass = new byte[0];
                byte[] IV_24 = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
                string Passphrase = "CHANGEME"; // set Passphrase as string

                pass = System.Text.Encoding.UTF8.GetBytes(Passphrase);
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(inputString);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                ////encrytion value is in memory
                ms = new MemoryStream();
                // DES accepts the key only if the passphrase yields exactly 8 bytes; otherwise
                // CreateEncryptor throws and the catch only writes the message to the console.
                ICryptoTransform desdencrypt = des.CreateEncryptor(pass, IV_24);
                CryptoStream cryptostreamEncr = new CryptoStream(ms, desdencrypt, CryptoStreamMode.Write);
                cryptostreamEncr.Write(toEncryptArray, 0, toEncryptArray.Length);
                // Writes the padded final block; without it the last partial block would be
                // missing from ms.
                cryptostreamEncr.FlushFinalBlock();
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
            // Reads ms after the try block, so the bytes it returns are whatever the crypto stream
            // wrote into it.
            return Convert.ToBase64String(ms.ToArray());
        }
        /// <summary>
        /// Decrypts the text in string
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public string DecryptString(string inputString)
        {
            // Reverses EncryptString: Base64 decode, then DES decrypt with the same key and IV,
            // then UTF-8 decode.
            MemoryStream ms = null;
            try
            {
                byte[] pass = new byte[0];
                byte[] IV_24 = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

                string Passphrase = "CHANGEME"; // set Passphrase as string

                pass = System.Text.Encoding.UTF8.GetBytes(Passphrase);
                byte[] toDecryptArray = new byte[inputString.Length];
                toDecryptArray = Convert.FromBase64String(inputString);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                //Decrytion value is in memory
                ms = new MemoryStream();
                ICryptoTransform desDecr = des.CreateDecryptor(pass, IV_24);
                CryptoStream cryptostreamDecr = new CryptoStream(ms, desDecr, CryptoStreamMode.Write);
                cryptostreamDecr.Write(toDecryptArray, 0, toDecryptArray.Length);
                cryptostreamDecr.FlushFinalBlock();
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }

            UTF8Encoding ecnodingtoString = new UTF8Encoding();
            // Null ms yields an empty string. If decryption fails after ms exists, whatever bytes
            // were already written are decoded.
            return ms == null ? string.Empty : ecnodingtoString.GetString(ms.ToArray());
        }

        public bool CheckFileExist()
        {
            tempPathforCheckFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            int index = tempPathforCheckFile.LastIndexOf('\\');
            if (index != -1)
            {
                tempPathforCheckFile = tempPathforCheckFile.Substring(0, index);
            }
            if (!Directory.Exists(Path.Combine(tempPathforCheckFile, "eXportCloud")))
            {
                Directory.CreateDirectory(Path.Combine(tempPathforCheckFile, "eXportCloud"));
            }
            cloudpath = tempPathforCheckFile + "\\eXportCloud";
            if (!Directory.Exists(cloudpath))
            {
                Directory.CreateDirectory(cloudpath);
            }
            // Leaves the static field holding the file path, which frmLogin_Load passes to
            // ReadPath.
            tempPathforCheckFile = cloudpath + "\\CloudAccess.txt";

            if (System.IO.File.Exists(tempPathforCheckFile))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Derives the same eXportCloud folder as CheckFileExist, then overwrites CloudAccess.txt
        /// with the single line given. Write errors are only traced, so the login still proceeds.
        /// </summary>
        public void CreateLoginDetails(string Message)
        {
            tempPathforLogin = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            int index = tempPathforLogin.LastIndexOf('\\');
            if (index != -1)
            {
                tempPathforLogin = tempPathforLogin.Substring(0, index);
            }
            if (!Directory.Exists(Path.Combine(tempPathforLogin, "eXportCloud")))
            {
                Directory.CreateDirectory(Path.Combine(tempPathforLogin, "eXportCloud"));
            }
            string checkfoldercreation = tempPathforLogin + "\\eXportCloud";
            if (!Directory.Exists(checkfoldercreation))
            {
                Directory.CreateDirectory(checkfoldercreation);
            }
            tempPathforLogin = checkfoldercreation + "\\CloudAccess.txt";

            try
            {
                using (TextWriter tw = new StreamWriter(tempPathforLogin, false)) //(path, true) for append 
                {
                    tw.WriteLine(Message);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }
        /// <summary>
        /// Example: for "C,E,Admin,U,L,WSD:1,2,LBT:3,4", the text after WSD: up to LBT is "1,2,",
        /// giving resultWSD {"1","2",""}. The text after LBT: is "3,4", giving resultLBT {"3","4"}.
        /// </summary>
        public void ExtractWSDandLBT(string colonString)
        {
            resultWSD = colonString.Split(SeparatorWSD, StringSplitOptions.None);
            // Index 1 is the text after the first WSD: marker; Before then cuts it at the first
            // LBT.
            string value = Before(resultWSD[1].ToString(), "LBT");
            resultWSD = value.Split(commaSeparator, StringSplitOptions.None);
            resultLBT = colonString.Split(SeparatorLBT, StringSplitOptions.None);
            string val = resultLBT[1].ToString();
            resultLBT = val.Split(commaSeparator, StringSplitOptions.None);
        }
        /// <summary>
        /// Blanks each element but keeps both arrays and their lengths, and does nothing unless
        /// both arrays are set.
        /// </summary>
        public static void clearArray()
        {
            if (resultWSD != null && resultLBT != null)
            {
                int aLENGTH = resultWSD.Length;

                for (int allEle = 0; allEle < aLENGTH; allEle++)
                {
                    resultWSD[allEle] = string.Empty;
                }
                int aLENGTH1 = resultLBT.Length;
                for (int allEle1 = 0; allEle1 < aLENGTH1; allEle1++)
                {
                    resultLBT[allEle1] = string.Empty;
                }
            }
        }
        /// <summary>
        /// Returns the text before the first occurrence of a, using the culture-sensitive
        /// String.IndexOf(string); e.g. Before("1,2,LBT:3", "LBT") gives "1,2,".
        /// </summary>
        public  string Before(string value, string a)
        {
            // Get index of argument.
            int posA = value.IndexOf(a);
            // If the argument was not found, return the empty string.
            if (posA == -1)
            {
                return "";
            }

            // Return the substring up to the argument.
            return value.Substring(0, posA);
        }
        /// <summary>
        /// The loop breaks after its first pass, so only the first drive from GetDrives is used. It
        /// appends to eXportCloud\DatabaseLog\dd-MM-yyyy.txt, giving one file per day.
        /// </summary>
        public string LogForDB4new(string error)
        {
            //Errorlog file 
            // read the drives
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo d in drives)
            {
                drivename = d.Name;
                time = DateTime.Now.ToString("dd-MM-yyyy");
                string error1 = DateTime.Now.ToString();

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
                using (var sw = File.AppendText(dir2 + "\\" + time + ".txt"))
                {
                    sw.WriteLine("There is an exception  " + error + "  " + error1);
                }
                break;
            }
            // The returned path begins with a space. Because dir2 already ends in a backslash, the
            // path contains two backslashes before the file name.
            return " " + dir2 + "\\" + time + ".txt";
        }
        /// <summary>
        /// Validates entered IP address
        /// </summary>
        /// <param name="ipaddress"></param>
        /// <returns></returns>
        public bool ipValidation(string ipaddress)
        {
            string pattern = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9‌​]{2}|2[0-4][0-9]|25[0-5])$";
            Regex ip = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match ipMatch = ip.Match(ipaddress);

            if (!ipMatch.Success)
            {
                return false;
            }
            return true;
        }

        private string[] SplitStringByLineFeed(string inpString)
        {
            // Runs of CR and LF split as one, so blank lines collapse. A trailing line break
            // yields a trailing empty element.
            string[] replaceStrng = Regex.Split(inpString, @"[\r\n]+");
            return replaceStrng;
        }

        /// <summary>
        /// Clears Ip, Port, User ID and Password
        /// </summary>
        public void clearCtrl()
        {
            // Empties all four boxes and puts focus back on the IP box.
            txtIp.Text = string.Empty;
            txtPort.Text = string.Empty;
            txtUserID.Text = string.Empty;
            txtPW.Text = string.Empty;
            txtIp.Focus();
        }
        /// <summary>
        /// Only hides the form when it is visible and the role is one of the three listed literals.
        /// Any other value does nothing.
        /// </summary>
        public void CheckRole(string val)
        {

            switch (val)
            {
                case "Technician":
                    if (this.Visible == true)
                        this.Hide();
                    break;
                case "Admin":
                    if (this.Visible == true)
                        this.Hide();
                    break;
                case "Project Manager":
                    if (this.Visible == true)
                        this.Hide();
                    break;
            }

        }
        /// <summary>
        /// Same pattern as LogForDB4new, but it writes under a Heron folder and prefixes each entry
        /// with ErrorInConnectingServer.
        /// </summary>
        public string LogForDB(string error)
        {
            //Errorlog file 
            // read the drives
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo d in drives)
            {
                drivename = d.Name;
                time = DateTime.Now.ToString("dd-MM-yyyy");
                string error1 = DateTime.Now.ToString();

                dir = drivename + @"Heron";
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                dir2 = dir + @"\DatabaseLog\";
                if (!Directory.Exists(dir2))
                {
                    Directory.CreateDirectory(dir2);
                }
                using (StreamWriter sw = File.AppendText(dir2 + @"\" + time + ".txt"))
                {
                    sw.WriteLine(GlobalStrings.ErrorInConnectingServer + "  " + error + "  " + error1);
                }
                break;
            }
            return " " + dir2 + @"\" + time + ".txt";
        }
        /// <summary>
        /// Clears Information. Closes Login form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // After a login attempt, Close also sets closeVAL and reloginstatus to 1 before
            // closing. Otherwise the form just closes.
            if (connect == 1)
            {
                connect = 0;
                closeVAL = 1;
                reloginstatus = 1;
                this.Close();
            }
            else
                this.Close();

            // Runs after Close returns. It compares against GlobalStrings.textPM rather than the
            // literal that CheckRole uses.
            if (_role == GlobalStrings.textPM)
                pmstatus = 1;
        }
        /// <summary>
        /// Checks is a given server IP address is reachable
        /// </summary>
        /// <param name="_HostURI">IP Address</param>
        /// <param name="_TimeOut">Timeout in milliseconds</param>
        /// <returns></returns>
        public bool PingServer(string _HostURI, int _TimeOut)
        {
            // Success is decided by comparing the PingReply status name as text with
            // GlobalStrings.textSuccess. Any other status, or an exception, is logged to ServerLog
            // and shown with the log path.
            try
            {
                Ping ping = new Ping();
                PingReply pingReply = ping.Send(_HostURI, _TimeOut);
                string chkstatus = pingReply.Status.ToString();
                if (chkstatus == GlobalStrings.textSuccess)
                {
                    return true;
                }
                else
                {
                    writtenPath = LogForServer(null);
                    CustomMessageBox.Show(GlobalStrings.ErrorInConnection, GlobalStrings.ErrorCheckLog + " " + writtenPath, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                writtenPath = LogForServer(ex.ToString());
                CustomMessageBox.Show(GlobalStrings.ErrorInConnection, GlobalStrings.ErrorCheckLog + " " + writtenPath, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Uses the first drive that has a Heron folder and returns the first line of its
        /// IPAddress.txt, or null when that file is empty.
        /// </summary>
        public string ReadIP()
        {
            DriveInfo[] drivearray = DriveInfo.GetDrives();
            foreach (DriveInfo d in drivearray)
            {
                drivename = d.Name;
                dir = drivename + @"Heron";
                if (Directory.Exists(dir))
                {
                    dir = drivename + @"Heron\IPAddress.txt";
                    break;
                }
            }
            using (StreamReader objReader = new StreamReader(dir))
            {
                while ((line4IP = objReader.ReadLine()) != null)
                {

                    string writtenPath = line4IP;
                    return writtenPath;
                }
            }
            return line4IP;

        }
        /// <summary>
        /// Same pattern as LogForDB, but it writes under eXportCloud\ServerLog. PingServer passes
        /// null when the ping fails without an exception, so the entry then has an empty error
        /// part.
        /// </summary>
        public string LogForServer(string error)
        {
            //Errorlog file 
            // read the drives
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo d in drives)
            {
                drivename = d.Name;
                time = DateTime.Now.ToString("dd-MM-yyyy");
                string error1 = DateTime.Now.ToString();

                dir = drivename + @"eXportCloud";
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                dir2 = dir + @"\ServerLog\";
                if (!Directory.Exists(dir2))
                {
                    Directory.CreateDirectory(dir2);
                }
                using (StreamWriter sw = File.AppendText(dir2 + @"\" + time + ".txt"))
                {
                    sw.WriteLine(GlobalStrings.ErrorInConnectingServer + "  " + error + " " + error1);
                }
                break;
            }
            return " " + dir2 + @"\" + time + ".txt";
        }
        /// <summary>
        /// Prefills from CloudAccess.txt when it exists. Four or more comma fields mean a saved
        /// password, which is decrypted and the box ticked. Otherwise fields 0 to 2 fill the boxes
        /// and the password stays blank.
        /// </summary>
        private void frmLogin_Load(object sender, EventArgs e)
        {
            bool checkfile = CheckFileExist();
            if (checkfile == true)
            {
                string readtxtfile = ReadPath(tempPathforCheckFile);
                txtIp.Text = string.Empty;
                txtPort.Text = string.Empty;
                txtUserID.Text = string.Empty;
                txtPW.Text = string.Empty;
                string[] rtn = readtxtfile.Split(',');
                if (rtn.Length > 3)
                {
                    txtIp.Text = rtn[0];
                    txtPort.Text = rtn[1];
                    txtUserID.Text = rtn[2];
                    DecryptedStr = DecryptString(rtn[3]);
                    txtPW.Text = DecryptedStr;
                    chkBxSavePw.Checked = true;
                }
                else
                {
                    txtIp.Text = rtn[0];
                    txtPort.Text = rtn[1];
                    txtUserID.Text = rtn[2];
                    txtPW.Text = string.Empty;
                    chkBxSavePw.Checked = false;
                }
            }
            txtUserID.Enabled = true;
            txtPW.Enabled = true;
            txtIp.Enabled = true;
            txtPort.Enabled = true;
            lblPW.Enabled = true;
            lblUserID.Enabled = true;
            txtUserID.Focus();
        }

        /// <summary>
        /// Reads only the first line of the file. On failure it writes to the console and returns
        /// the line field's earlier value.
        /// </summary>
        public string ReadPath(string path)
        {
            try
            {
                // Open the text file using a stream reader.
                using (StreamReader sr = new StreamReader(path))
                {
                    // Read the first line of the stream.
                    line = sr.ReadLine();
                    sr.Close();
                }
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

        private void txtIp_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets digits and control keys such as Backspace through and drops every other typed
            // character. Together with the designer's MaxLength of 4, typed ports are limited to
            // four digits.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        #region Windows Forms Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.TextBox txtPW;
        private System.Windows.Forms.Label lblPW;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtIp;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.CheckBox chkBxSavePw;
        private System.Windows.Forms.Label label1;
        private CodeVendor.Controls.Grouper grouperLogin;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkBxSavePw = new System.Windows.Forms.CheckBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtIp = new System.Windows.Forms.TextBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.txtPW = new System.Windows.Forms.TextBox();
            this.lblPW = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblUserID = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grouperLogin = new CodeVendor.Controls.Grouper();
            this.grouperLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkBxSavePw
            // 
            this.chkBxSavePw.AutoSize = true;
            this.chkBxSavePw.BackColor = System.Drawing.Color.Transparent;
            this.chkBxSavePw.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkBxSavePw.Location = new System.Drawing.Point(56, 171);
            this.chkBxSavePw.Margin = new System.Windows.Forms.Padding(2);
            this.chkBxSavePw.Name = "chkBxSavePw";
            this.chkBxSavePw.Size = new System.Drawing.Size(103, 19);
            this.chkBxSavePw.TabIndex = 10;
            this.chkBxSavePw.Text = "Save Password";
            this.chkBxSavePw.UseVisualStyleBackColor = false;
            // 
            // txtPort
            // 
            this.txtPort.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPort.Location = new System.Drawing.Point(145, 73);
            this.txtPort.Margin = new System.Windows.Forms.Padding(2);
            this.txtPort.MaxLength = 4;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(232, 23);
            this.txtPort.TabIndex = 2;
            this.txtPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_KeyPress);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            this.lblPort.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPort.Location = new System.Drawing.Point(53, 76);
            this.lblPort.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 15);
            this.lblPort.TabIndex = 8;
            this.lblPort.Text = "Port";
            // 
            // txtIp
            // 
            this.txtIp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtIp.Location = new System.Drawing.Point(145, 47);
            this.txtIp.Margin = new System.Windows.Forms.Padding(2);
            this.txtIp.MaxLength = 50;
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new System.Drawing.Size(232, 23);
            this.txtIp.TabIndex = 1;
            this.txtIp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIp_KeyPress);
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.BackColor = System.Drawing.Color.Transparent;
            this.lblIP.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIP.Location = new System.Drawing.Point(53, 50);
            this.lblIP.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(17, 15);
            this.lblIP.TabIndex = 6;
            this.lblIP.Text = "IP";
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnClear.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnClear.Location = new System.Drawing.Point(286, 166);
            this.btnClear.Margin = new System.Windows.Forms.Padding(2);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(63, 29);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "Close";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnSubmit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnSubmit.Location = new System.Drawing.Point(201, 166);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(2);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(63, 29);
            this.btnSubmit.TabIndex = 5;
            this.btnSubmit.Text = "Log In";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // txtPW
            // 
            this.txtPW.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPW.Location = new System.Drawing.Point(145, 125);
            this.txtPW.Margin = new System.Windows.Forms.Padding(2);
            this.txtPW.MaxLength = 8;
            this.txtPW.Name = "txtPW";
            this.txtPW.PasswordChar = '*';
            this.txtPW.Size = new System.Drawing.Size(232, 23);
            this.txtPW.TabIndex = 4;
            // 
            // lblPW
            // 
            this.lblPW.AutoSize = true;
            this.lblPW.BackColor = System.Drawing.Color.Transparent;
            this.lblPW.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPW.Location = new System.Drawing.Point(53, 128);
            this.lblPW.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPW.Name = "lblPW";
            this.lblPW.Size = new System.Drawing.Size(57, 15);
            this.lblPW.TabIndex = 2;
            this.lblPW.Text = "Password";
            // 
            // txtUserID
            // 
            this.txtUserID.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtUserID.Location = new System.Drawing.Point(145, 99);
            this.txtUserID.Margin = new System.Windows.Forms.Padding(2);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(232, 23);
            this.txtUserID.TabIndex = 3;
            // 
            // lblUserID
            // 
            this.lblUserID.AutoSize = true;
            this.lblUserID.BackColor = System.Drawing.Color.Transparent;
            this.lblUserID.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblUserID.Location = new System.Drawing.Point(53, 102);
            this.lblUserID.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(50, 15);
            this.lblUserID.TabIndex = 0;
            this.lblUserID.Text = "Email ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(158, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Login to eXport Cloud";
            this.label1.Visible = false;
            // 
            // grouperLogin
            // 
            this.grouperLogin.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperLogin.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperLogin.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperLogin.BorderColor = System.Drawing.Color.Black;
            this.grouperLogin.BorderThickness = 1F;
            this.grouperLogin.Controls.Add(this.btnClear);
            this.grouperLogin.Controls.Add(this.chkBxSavePw);
            this.grouperLogin.Controls.Add(this.btnSubmit);
            this.grouperLogin.Controls.Add(this.label1);
            this.grouperLogin.Controls.Add(this.txtPort);
            this.grouperLogin.Controls.Add(this.lblIP);
            this.grouperLogin.Controls.Add(this.txtPW);
            this.grouperLogin.Controls.Add(this.lblPort);
            this.grouperLogin.Controls.Add(this.lblPW);
            this.grouperLogin.Controls.Add(this.txtIp);
            this.grouperLogin.Controls.Add(this.txtUserID);
            this.grouperLogin.Controls.Add(this.lblUserID);
            this.grouperLogin.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouperLogin.GroupImage = null;
            this.grouperLogin.GroupTitle = "Login to eXport Cloud";
            this.grouperLogin.Location = new System.Drawing.Point(0, 0);
            this.grouperLogin.Name = "grouperLogin";
            this.grouperLogin.Padding = new System.Windows.Forms.Padding(20);
            this.grouperLogin.PaintGroupBox = false;
            this.grouperLogin.RoundCorners = 10;
            this.grouperLogin.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperLogin.ShadowControl = false;
            this.grouperLogin.ShadowThickness = 3;
            this.grouperLogin.Size = new System.Drawing.Size(441, 225);
            this.grouperLogin.TabIndex = 10;
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(441, 225);
            this.Controls.Add(this.grouperLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.grouperLogin.ResumeLayout(false);
            this.grouperLogin.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
