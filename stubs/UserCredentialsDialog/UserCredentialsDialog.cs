// Stand-in for the outside Windows credentials prompt (Security.Windows.Forms.UserCredentialsDialog
// and its Security.Credentials logon constants), which no package registry serves. Written from
// eXport's callers: it asks for user, domain and password to reach a network share and hands them
// to the caller's LogonUser call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Security.Credentials
{
    /// <summary>
    /// Only the one member that callers use is declared here. The value 9 is the Win32
    /// LOGON32_LOGON_NEW_CREDENTIALS constant that LogonUser accepts.
    /// </summary>
    public enum LogonType
    {
        LOGON32_LOGON_NEW_CREDENTIALS = 9
    }

    public enum LogonProvider
    {
        LOGON32_PROVIDER_DEFAULT = 0
    }
}

namespace Security.Windows.Forms
{
    public class UserCredentialsDialog : IDisposable
    {
        private readonly string target;
        private string password = "";

        public UserCredentialsDialog(string target)
        {
            this.target = target;
        }

        public string User { get; set; }

        public string Domain { get; set; }

        public string PasswordToString()
        {
            return password;
        }

        /// <summary>
        /// Asks for "DOMAIN\user" (or "user@domain") and the password for the target.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (Form form = new Form())
            {
                Label labelUser = new Label { Text = "User", Location = new Point(12, 15), AutoSize = true };
                TextBox textUser = new TextBox { Location = new Point(100, 12), Width = 220 };
                Label labelPassword = new Label { Text = "Password", Location = new Point(12, 45), AutoSize = true };
                TextBox textPassword = new TextBox { Location = new Point(100, 42), Width = 220, UseSystemPasswordChar = true };
                Button buttonOK = new Button { Text = "OK", Location = new Point(164, 75), DialogResult = DialogResult.OK };
                Button buttonCancel = new Button { Text = "Cancel", Location = new Point(245, 75), DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { labelUser, textUser, labelPassword, textPassword, buttonOK, buttonCancel });
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;
                form.Text = target;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(335, 110);

                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string name = textUser.Text;
                    int slash = name.IndexOf('\\');
                    int at = name.IndexOf('@');
                    if (slash >= 0)
                    {
                        Domain = name.Substring(0, slash);
                        User = name.Substring(slash + 1);
                    }
                    else if (at >= 0)
                    {
                        User = name.Substring(0, at);
                        Domain = name.Substring(at + 1);
                    }
                    else
                    {
                        User = name;
                        Domain = ".";
                    }
                    password = textPassword.Text;
                }
                return result;
            }
        }

        public void Dispose()
        {
            password = "";
        }
    }
}
