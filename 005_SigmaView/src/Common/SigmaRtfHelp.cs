/*
 * Shows read-only rich-text help in a borderless, maximized form with a Close button. Callers
 * construct the form and then call LoadRtfFile to fill the text box from a file before showing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.RichTextBox;

namespace Sigma.View.Common
{
    public class SigmaRtfHelp : Form
    {
        private System.ComponentModel.IContainer components;

        public SigmaRtfHelp()
        {
            InitializeComponent();

            btnClose.Focus();
        }

        /// <summary>
        /// Hands the path straight to the rich text box loader, with no check on the path here.
        /// </summary>
        public void LoadRtfFile(string file)
        {
            rTextBox.LoadFile(file);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && (components != null))
		    {
			    components.Dispose();
		    }
		    base.Dispose(disposing);
	    }
	    #region Designer Code
	    private void InitializeComponent()
	    {
            this.rTextBox = new Resco.Controls.RichTextBox.RichTextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rTextBox
            // 
            this.rTextBox.AutoWordSelection = false;
            this.rTextBox.BackColor = System.Drawing.Color.White;
            this.rTextBox.DisableSelection = true;
            this.rTextBox.Location = new System.Drawing.Point(18, 44);
            this.rTextBox.Name = "rTextBox";
            this.rTextBox.ReadOnly = true;
            this.rTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.rTextBox.Size = new System.Drawing.Size(236, 369);
            this.rTextBox.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnClose.Location = new System.Drawing.Point(55, 419);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(163, 49);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Italic);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.label1.Location = new System.Drawing.Point(33, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 31);
            this.label1.Text = "Help Center";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SigmaRtfHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.rTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SigmaRtfHelp";
            this.Text = "SigmaRtfHelp";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        private Resco.Controls.RichTextBox.RichTextBox rTextBox;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
	    #endregion

    }
}
