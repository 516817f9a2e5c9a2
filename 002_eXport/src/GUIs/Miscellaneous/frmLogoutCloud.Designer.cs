namespace eXport.GUIs.Miscellaneous
{
    partial class frmLogoutCloud
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkBxSavePw;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtIp;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.TextBox txtPW;
        private System.Windows.Forms.Label lblPW;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblUserID;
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

        #region Windows Form Designer generated code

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
            this.chkBxSavePw.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkBxSavePw.Location = new System.Drawing.Point(76, 204);
            this.chkBxSavePw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkBxSavePw.Name = "chkBxSavePw";
            this.chkBxSavePw.Size = new System.Drawing.Size(127, 24);
            this.chkBxSavePw.TabIndex = 10;
            this.chkBxSavePw.Text = "Save Password";
            this.chkBxSavePw.UseVisualStyleBackColor = true;
            // 
            // txtPort
            // 
            this.txtPort.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPort.Location = new System.Drawing.Point(176, 84);
            this.txtPort.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtPort.MaxLength = 4;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(308, 27);
            this.txtPort.TabIndex = 2;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPort.Location = new System.Drawing.Point(72, 87);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(35, 20);
            this.lblPort.TabIndex = 8;
            this.lblPort.Text = "Port";
            // 
            // txtIp
            // 
            this.txtIp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtIp.Location = new System.Drawing.Point(176, 52);
            this.txtIp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtIp.MaxLength = 15;
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new System.Drawing.Size(308, 27);
            this.txtIp.TabIndex = 1;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIP.Location = new System.Drawing.Point(72, 55);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(21, 20);
            this.lblIP.TabIndex = 6;
            this.lblIP.Text = "IP";
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnClear.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnClear.Location = new System.Drawing.Point(381, 198);
            this.btnClear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(84, 36);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "Close";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnSubmit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnSubmit.Location = new System.Drawing.Point(251, 198);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(84, 36);
            this.btnSubmit.TabIndex = 5;
            this.btnSubmit.Text = "Log Out";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // txtPW
            // 
            this.txtPW.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPW.Location = new System.Drawing.Point(176, 148);
            this.txtPW.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtPW.MaxLength = 8;
            this.txtPW.Name = "txtPW";
            this.txtPW.PasswordChar = '*';
            this.txtPW.Size = new System.Drawing.Size(308, 27);
            this.txtPW.TabIndex = 4;
            // 
            // lblPW
            // 
            this.lblPW.AutoSize = true;
            this.lblPW.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPW.Location = new System.Drawing.Point(72, 151);
            this.lblPW.Name = "lblPW";
            this.lblPW.Size = new System.Drawing.Size(70, 20);
            this.lblPW.TabIndex = 2;
            this.lblPW.Text = "Password";
            // 
            // txtUserID
            // 
            this.txtUserID.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtUserID.Location = new System.Drawing.Point(176, 116);
            this.txtUserID.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(308, 27);
            this.txtUserID.TabIndex = 3;
            // 
            // lblUserID
            // 
            this.lblUserID.AutoSize = true;
            this.lblUserID.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblUserID.Location = new System.Drawing.Point(72, 119);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(65, 20);
            this.lblUserID.TabIndex = 0;
            this.lblUserID.Text = "Email ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(194, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "Logout from eXport Cloud";
            this.label1.Visible = false;
            // 
            // grouperLogin
            // 
            this.grouperLogin.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperLogin.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperLogin.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperLogin.BorderColor = System.Drawing.Color.Black;
            this.grouperLogin.BorderThickness = 1.0F;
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
            this.grouperLogin.GroupTitle = "Logout from eXport Cloud";
            this.grouperLogin.Location = new System.Drawing.Point(0, 0);
            this.grouperLogin.Margin = new System.Windows.Forms.Padding(4);
            this.grouperLogin.Name = "grouperLogin";
            this.grouperLogin.Padding = new System.Windows.Forms.Padding(27, 25, 27, 25);
            this.grouperLogin.PaintGroupBox = false;
            this.grouperLogin.RoundCorners = 10;
            this.grouperLogin.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperLogin.ShadowControl = false;
            this.grouperLogin.ShadowThickness = 3;
            this.grouperLogin.Size = new System.Drawing.Size(588, 265);
            this.grouperLogin.TabIndex = 11;
            // 
            // frmLogoutCloud
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(588, 265);
            this.Controls.Add(this.grouperLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogoutCloud";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmLogoutCloud";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.frmLogoutCloud_Load);
            this.grouperLogin.ResumeLayout(false);
            this.grouperLogin.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
