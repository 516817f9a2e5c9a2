/*
 * Borderless dialog that reads an NVP value from the user. Keystrokes are filtered to digits,
 * control keys and a single dot. OK accepts only values from 10 to 100 inclusive, stores the value
 * in the static NewNVP and closes with DialogResult.OK. The Load handler replaces the designer's
 * fixed English texts with localized strings.
 */
using System;
using System.Windows.Forms;

namespace eXport.GUIs.Main
{
    using System.Data.SqlServerCe;
    using System.Data.Common;
    using global::eXport.Properties;
    using System.Drawing;
    using global::eXport.Structure;
    using global::eXport.APIs.DatabaseModule;
    using global::eXport.GUIs;
    using global::eXport.APIs;

    public class RecertificationNVP : Form
    {
        private System.ComponentModel.IContainer components = null;
        private decimal i;
        /// <summary>
        /// Static, so it is shared by all instances and keeps the last accepted value until the
        /// next successful OK.
        /// </summary>
        public static float NewNVP;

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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtNVP = new System.Windows.Forms.TextBox();
            this.grouperExportNVP = new CodeVendor.Controls.Grouper();
            this.lblNVPValue = new System.Windows.Forms.Label();
            this.grouperExportNVP.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnOK.Location = new System.Drawing.Point(175, 119);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(167, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnCancel.Location = new System.Drawing.Point(372, 119);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(167, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtNVP
            // 
            this.txtNVP.Location = new System.Drawing.Point(175, 55);
            this.txtNVP.Margin = new System.Windows.Forms.Padding(4);
            this.txtNVP.Name = "txtNVP";
            this.txtNVP.Size = new System.Drawing.Size(363, 22);
            this.txtNVP.TabIndex = 4;
            this.txtNVP.TextChanged += new System.EventHandler(this.txtNVP_TextChanged);
            this.txtNVP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNVP_KeyPress);
            // 
            // grouperExportNVP
            // 
            this.grouperExportNVP.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperExportNVP.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperExportNVP.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperExportNVP.BorderColor = System.Drawing.Color.Black;
            this.grouperExportNVP.BorderThickness = 1F;
            this.grouperExportNVP.Controls.Add(this.lblNVPValue);
            this.grouperExportNVP.Controls.Add(this.txtNVP);
            this.grouperExportNVP.Controls.Add(this.btnCancel);
            this.grouperExportNVP.Controls.Add(this.btnOK);
            this.grouperExportNVP.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperExportNVP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouperExportNVP.GroupImage = null;
            this.grouperExportNVP.GroupTitle = "Recertification NVP";
            this.grouperExportNVP.Location = new System.Drawing.Point(0, 0);
            this.grouperExportNVP.Margin = new System.Windows.Forms.Padding(4);
            this.grouperExportNVP.Name = "grouperExportNVP";
            this.grouperExportNVP.Padding = new System.Windows.Forms.Padding(27, 25, 27, 25);
            this.grouperExportNVP.PaintGroupBox = false;
            this.grouperExportNVP.RoundCorners = 10;
            this.grouperExportNVP.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperExportNVP.ShadowControl = false;
            this.grouperExportNVP.ShadowThickness = 3;
            this.grouperExportNVP.Size = new System.Drawing.Size(569, 229);
            this.grouperExportNVP.TabIndex = 6;
            // 
            // lblNVPValue
            // 
            this.lblNVPValue.AutoSize = true;
            this.lblNVPValue.Location = new System.Drawing.Point(31, 59);
            this.lblNVPValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNVPValue.Name = "lblNVPValue";
            this.lblNVPValue.Size = new System.Drawing.Size(118, 17);
            this.lblNVPValue.TabIndex = 5;
            this.lblNVPValue.Text = "Enter  NVP Value";
            // 
            // RecertificationNVP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(569, 229);
            this.Controls.Add(this.grouperExportNVP);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "RecertificationNVP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.RecertificationNVP_Load);
            this.grouperExportNVP.ResumeLayout(false);
            this.grouperExportNVP.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion



        #region Window Controls

        private Button btnOK;

        private Button btnCancel;

        private TextBox txtNVP;

        private CodeVendor.Controls.Grouper grouperExportNVP;
        private Label lblNVPValue;

        #endregion

        #region Constructor
        public RecertificationNVP()
        {
            InitializeComponent();

        }

        #endregion

        /// <summary>
        /// The filter runs only when the box already holds non-blank text.
        /// </summary>
        private void txtNVP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtNVP.Text.Trim().Length > 0 && txtNVP.Text!="")
            {
                // Control keys such as Backspace still pass, so editing keeps working.
                if ((!Char.IsControl(e.KeyChar)) && (!Char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }

                // A second dot is refused once the text already contains one.
                if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
                {
                    e.Handled = true;
                }
            }
        }

        private void txtNVP_TextChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Closing a modal form without setting DialogResult makes ShowDialog return Cancel, and
        /// NewNVP keeps its earlier value.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// For example, "75.5" parses and lies in range, so it is stored. "150" or "9" shows the
        /// NVP message, and the form stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if(txtNVP.Text.Trim().Length > 0 && txtNVP.Text!="")
            {
                if (decimal.TryParse(txtNVP.Text, out i))
                {
                    i = decimal.Parse(txtNVP.Text);
                    if (i >= 10 && i <= 100)
                    {
                        // The text is parsed again as a double and narrowed to float; with "75.5"
                        // NewNVP becomes 75.5.
                        RecertificationNVP.NewNVP = (float)double.Parse(txtNVP.Text);


                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }

                    else
                    {
                        
                        CustomMessageBox.Show(global::eXport.Localization.GlobalStrings.NVPMessage, global::eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);

                    }
                   
                }
                
            }
            else
            {
                CustomMessageBox.Show(global::eXport.Localization.GlobalStrings.NVPMessage, global::eXport.Localization.GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);


            }
        }

        private void RecertificationNVP_Load(object sender, EventArgs e)
        {
            // The title becomes the localized ReCertify text followed by " NVP".
            grouperExportNVP.GroupTitle = global::eXport.Localization.GlobalStrings.ReCertify + " NVP";
            lblNVPValue.Text= global::eXport.Localization.GlobalStrings.lblNVPVAlue;
            btnOK.Text = global::eXport.Localization.GlobalStrings.Button_OK;
            btnCancel.Text = global::eXport.Localization.GlobalStrings.Button_Cancel;
            
        }

       
    }
}
