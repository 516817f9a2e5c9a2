/*
 * Shows the saved cloud connection details as read-only fields and, on Log Out, writes them back
 * to the same file before hiding the form. The details live in one comma-separated line in
 * CloudAccess.txt, under an eXportCloud folder beside the roaming AppData folder. The password is
 * DES-encrypted and Base64-encoded, and it is saved only when Save Password is checked. The two
 * static flags tell code outside the form which button hid it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace eXport.GUIs.Miscellaneous
{
    public partial class frmLogoutCloud : Form
    {

        private string tempPath;
        private string DecryptedStr;
        /// <summary>
        /// Set to 1 by Log Out and to 0 by Close. It is static, so callers read it after the form
        /// is hidden.
        /// </summary>
        public static int logoutval=0;
        private string line;
        /// <summary>
        /// The reverse of logoutval: set to 1 by Close and to 0 by Log Out.
        /// </summary>
        public static int cloudclose = 0;
        private string tempPathforLogin;
        private string EncryptedStr;

        public frmLogoutCloud()
        {
            InitializeComponent();
        }

        private void frmLogoutCloud_Load(object sender, EventArgs e)
        {
            //get file path and read from it
            tempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Cutting at the last backslash moves up one level from the roaming folder. For
            // example, "…\AppData\Roaming" becomes "…\AppData\eXportCloud\CloudAccess.txt".
            // CreateLoginDetails builds the same path, so both must change together.
            int lastIndexOf = tempPath.LastIndexOf('\\');
            if (lastIndexOf != -1)
            {
                tempPath = tempPath.Substring(0, lastIndexOf);
            }
            tempPath = tempPath + "\\eXportCloud";
            tempPath = tempPath + "\\CloudAccess.txt";

            string textinFile = ReadPath(tempPath);

            if (!string.IsNullOrEmpty(textinFile))
            {
                string[] result = textinFile.Split(',');

                // Four or more fields mean an encrypted password was saved as the fourth field.
                // Otherwise only IP, port and user are shown, and that branch still expects at
                // least three fields.
                if (result.Length > 3)
                {                    
                    txtIp.Text = string.Empty;
                    txtPort.Text = string.Empty;
                    txtUserID.Text = string.Empty;
                    txtPW.Text = string.Empty;

                    txtIp.Text = result[0];
                    txtPort.Text = result[1];
                    txtUserID.Text = result[2];
                    DecryptedStr = DecryptString(result[3]);
                    txtPW.Text = DecryptedStr;

                    txtIp.ReadOnly = true;
                    txtPort.ReadOnly = true;
                    txtUserID.ReadOnly = true;
                    txtPW.ReadOnly = true;
                }
                else
                {
                    txtIp.Text = string.Empty;
                    txtPort.Text = string.Empty;
                    txtUserID.Text = string.Empty;
                    txtPW.Text = string.Empty;

                    txtIp.Text = result[0];
                    txtPort.Text = result[1];
                    txtUserID.Text = result[2];                                       

                    txtIp.ReadOnly = true;
                    txtPort.ReadOnly = true;
                    txtUserID.ReadOnly = true;
                    txtPW.ReadOnly = true;
                }


            }

        }
        /// <summary>
        /// Reverses EncryptString. It Base64-decodes the text, then runs DES with the same key
        /// bytes and fixed IV. On any exception it returns whatever bytes were written so far,
        /// usually an empty string.
        /// </summary>
        public string DecryptString(string inputString)
        {
            MemoryStream memoryStream = null;
            try
            {
                byte[] key = { };
                byte[] IV = { 1, 2, 3, 4, 5, 6, 7, 8 };
                string encryptKey = "CHANGEME"; /// Secreate Key
                // The key comes from a fixed string shared with EncryptString, and DES needs
                // exactly 8 key bytes. Changing the key in only one method makes previously saved
                // passwords undecodable.
                key = System.Text.Encoding.UTF8.GetBytes(encryptKey);
                byte[] byteInput = new byte[inputString.Length];
                byteInput = Convert.FromBase64String(inputString);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                memoryStream = new MemoryStream();
                ICryptoTransform icryptoTransform = des.CreateDecryptor(key, IV);
                CryptoStream cryptoStream = new CryptoStream(memoryStream, icryptoTransform, CryptoStreamMode.Write);
                cryptoStream.Write(byteInput, 0, byteInput.Length);
                cryptoStream.FlushFinalBlock();
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
            System.Text.Encoding encoding = System.Text.Encoding.UTF8;
            return memoryStream == null ? string.Empty : encoding.GetString(memoryStream.ToArray());
        }

        /// <summary>
        /// Returns only the first line of the file. If the file cannot be opened, the exception is
        /// only logged and the line field keeps its previous value, which is null on first use.
        /// Load treats that the same as an empty file.
        /// </summary>
        public string ReadPath(string path)
        {
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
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

        private void btnClear_Click(object sender, EventArgs e)
        {
            logoutval = 0;
            cloudclose = 1;
            if (this.Visible)
            {
                this.Hide();
            }
        }
        public void CreateLoginDetails(string Message)
        {

            tempPathforLogin = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            int lastIndexOf = tempPathforLogin.LastIndexOf('\\');
            if (lastIndexOf != -1)
            {
                tempPathforLogin = tempPathforLogin.Substring(0, lastIndexOf);
            }

            string path = tempPathforLogin + "\\eXportCloud";

            tempPathforLogin = path + "\\CloudAccess.txt";

            try
            {
                // Opens the file with append false, so each call replaces the whole file. If the
                // eXportCloud folder does not exist the writer throws, and the error is only
                // traced.
                using (System.IO.TextWriter writer = new StreamWriter(tempPathforLogin, false))
                {
                    writer.WriteLine(Message);
                }

            }
            catch (Exception e)
            {

                Trace.Write(e.ToString());
            }

        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (chkBxSavePw.Checked)
            {
                EncryptedStr = EncryptString(txtPW.Text);
                // The fields are joined with commas and no escaping, so a comma inside any value
                // shifts the fields when Load splits them.
                CreateLoginDetails(txtIp.Text + "," + txtPort.Text + "," + txtUserID.Text + "," + EncryptedStr);
            }
            else
            {
                CreateLoginDetails(txtIp.Text + "," + txtPort.Text + "," + txtUserID.Text);
            }
            // The form is hidden rather than closed, so the static flags stay readable by the
            // caller.
            this.Hide();
            logoutval = 1;
            cloudclose = 0;

        }

        public string EncryptString(string inputString)
        {
            MemoryStream memoryStream = null;
            try
            {
                byte[] key = { };
                byte[] IV = { 1, 2, 3, 4, 5, 6, 7, 8 };
                string encryptKey = "CHANGEME"; /// Secreate Key
                key = System.Text.Encoding.UTF8.GetBytes(encryptKey);
                // The password is encrypted as UTF-8 bytes, and the result is padded to 8-byte DES
                // blocks. For example, an 8-character ASCII password, the text box maximum, gives
                // 8 bytes, which are padded to 16 and then become 24 Base64 characters.
                byte[] byteInput = System.Text.Encoding.UTF8.GetBytes(inputString);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                memoryStream = new MemoryStream();
                ICryptoTransform icryptoTransform = des.CreateEncryptor(key, IV);
                CryptoStream cryptoStream = new CryptoStream(memoryStream, icryptoTransform, CryptoStreamMode.Write);
                cryptoStream.Write(byteInput, 0, byteInput.Length);
                cryptoStream.FlushFinalBlock();
            }
            catch (Exception ex)
            {

                Console.Write(ex.Message);
            }
            return Convert.ToBase64String(memoryStream.ToArray());
        }


    }
}
