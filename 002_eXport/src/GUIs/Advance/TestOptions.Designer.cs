namespace eXport.GUIs.Advance
{
    partial class TestOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.groupBoxReporting = new System.Windows.Forms.GroupBox();
            this.checkBoxMarginalPassFail = new System.Windows.Forms.CheckBox();
            this.groupBoxDebug = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableHiddenFeatures = new System.Windows.Forms.CheckBox();
            this.groupBoxReporting.SuspendLayout();
            this.groupBoxDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxReporting
            // 
            this.groupBoxReporting.Controls.Add(this.checkBoxMarginalPassFail);
            this.groupBoxReporting.Location = new System.Drawing.Point(12, 12);
            this.groupBoxReporting.Name = "groupBoxReporting";
            this.groupBoxReporting.Size = new System.Drawing.Size(193, 137);
            this.groupBoxReporting.TabIndex = 0;
            this.groupBoxReporting.TabStop = false;
            this.groupBoxReporting.Text = "Reporting";
            // 
            // checkBoxMarginalPassFail
            // 
            this.checkBoxMarginalPassFail.AutoSize = true;
            this.checkBoxMarginalPassFail.Location = new System.Drawing.Point(6, 19);
            this.checkBoxMarginalPassFail.Name = "checkBoxMarginalPassFail";
            this.checkBoxMarginalPassFail.Size = new System.Drawing.Size(111, 17);
            this.checkBoxMarginalPassFail.TabIndex = 0;
            this.checkBoxMarginalPassFail.Text = "Marginal Pass Fail";
            this.checkBoxMarginalPassFail.UseVisualStyleBackColor = true;
            this.checkBoxMarginalPassFail.CheckedChanged += new System.EventHandler(this.checkBoxMarginalPassFail_CheckedChanged);
            // 
            // groupBoxDebug
            // 
            this.groupBoxDebug.Controls.Add(this.checkBoxEnableHiddenFeatures);
            this.groupBoxDebug.Location = new System.Drawing.Point(211, 12);
            this.groupBoxDebug.Name = "groupBoxDebug";
            this.groupBoxDebug.Size = new System.Drawing.Size(212, 137);
            this.groupBoxDebug.TabIndex = 1;
            this.groupBoxDebug.TabStop = false;
            this.groupBoxDebug.Text = "Debug";
            // 
            // checkBoxEnableHiddenFeatures
            // 
            this.checkBoxEnableHiddenFeatures.AutoSize = true;
            this.checkBoxEnableHiddenFeatures.Location = new System.Drawing.Point(6, 19);
            this.checkBoxEnableHiddenFeatures.Name = "checkBoxEnableHiddenFeatures";
            this.checkBoxEnableHiddenFeatures.Size = new System.Drawing.Size(140, 17);
            this.checkBoxEnableHiddenFeatures.TabIndex = 0;
            this.checkBoxEnableHiddenFeatures.Text = "Enable Hidden Features";
            this.checkBoxEnableHiddenFeatures.UseVisualStyleBackColor = true;
            this.checkBoxEnableHiddenFeatures.CheckedChanged += new System.EventHandler(this.checkBoxEnableHiddenFeatures_CheckedChanged);
            // 
            // TestOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ClientSize = new System.Drawing.Size(794, 576);
            this.Controls.Add(this.groupBoxDebug);
            this.Controls.Add(this.groupBoxReporting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TestOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advance Test Options";
            this.groupBoxReporting.ResumeLayout(false);
            this.groupBoxReporting.PerformLayout();
            this.groupBoxDebug.ResumeLayout(false);
            this.groupBoxDebug.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxReporting;
        private System.Windows.Forms.CheckBox checkBoxMarginalPassFail;
        private System.Windows.Forms.GroupBox groupBoxDebug;
        private System.Windows.Forms.CheckBox checkBoxEnableHiddenFeatures;
    }
}
