namespace eXport.GUIs.Main
{
    partial class ExportOption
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grouperExport = new CodeVendor.Controls.Grouper();
            this.checkBoxIndividualDetailPDF = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.radioButtonPrintAll = new System.Windows.Forms.RadioButton();
            this.radioButtonPrintSelected = new System.Windows.Forms.RadioButton();
            this.grouperExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouperExport
            // 
            this.grouperExport.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperExport.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperExport.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperExport.BorderColor = System.Drawing.Color.Black;
            this.grouperExport.BorderThickness = 1F;
            this.grouperExport.Controls.Add(this.checkBoxIndividualDetailPDF);
            this.grouperExport.Controls.Add(this.buttonCancel);
            this.grouperExport.Controls.Add(this.buttonOK);
            this.grouperExport.Controls.Add(this.radioButtonPrintAll);
            this.grouperExport.Controls.Add(this.radioButtonPrintSelected);
            this.grouperExport.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouperExport.GroupImage = null;
            this.grouperExport.GroupTitle = "Export";
            this.grouperExport.Location = new System.Drawing.Point(0, 0);
            this.grouperExport.Name = "grouperExport";
            this.grouperExport.Padding = new System.Windows.Forms.Padding(20);
            this.grouperExport.PaintGroupBox = false;
            this.grouperExport.RoundCorners = 10;
            this.grouperExport.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperExport.ShadowControl = false;
            this.grouperExport.ShadowThickness = 3;
            this.grouperExport.Size = new System.Drawing.Size(339, 168);
            this.grouperExport.TabIndex = 0;
            // 
            // checkBoxIndividualDetailPDF
            // 
            this.checkBoxIndividualDetailPDF.AutoSize = true;
            this.checkBoxIndividualDetailPDF.Location = new System.Drawing.Point(23, 110);
            this.checkBoxIndividualDetailPDF.Name = "checkBoxIndividualDetailPDF";
            this.checkBoxIndividualDetailPDF.Size = new System.Drawing.Size(196, 17);
            this.checkBoxIndividualDetailPDF.TabIndex = 22;
            this.checkBoxIndividualDetailPDF.Text = "Save each record as individual PDF";
            this.checkBoxIndividualDetailPDF.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(191, 133);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(125, 23);
            this.buttonCancel.TabIndex = 21;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(23, 133);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(125, 23);
            this.buttonOK.TabIndex = 20;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // radioButtonPrintAll
            // 
            this.radioButtonPrintAll.AutoSize = true;
            this.radioButtonPrintAll.Location = new System.Drawing.Point(23, 72);
            this.radioButtonPrintAll.Name = "radioButtonPrintAll";
            this.radioButtonPrintAll.Size = new System.Drawing.Size(75, 17);
            this.radioButtonPrintAll.TabIndex = 1;
            this.radioButtonPrintAll.Text = "All result(s)";
            this.radioButtonPrintAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonPrintSelected
            // 
            this.radioButtonPrintSelected.AutoSize = true;
            this.radioButtonPrintSelected.Checked = true;
            this.radioButtonPrintSelected.Location = new System.Drawing.Point(23, 35);
            this.radioButtonPrintSelected.Name = "radioButtonPrintSelected";
            this.radioButtonPrintSelected.Size = new System.Drawing.Size(128, 17);
            this.radioButtonPrintSelected.TabIndex = 0;
            this.radioButtonPrintSelected.TabStop = true;
            this.radioButtonPrintSelected.Text = "Only selected result(s)";
            this.radioButtonPrintSelected.UseVisualStyleBackColor = true;
            // 
            // ExportOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(339, 168);
            this.Controls.Add(this.grouperExport);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ExportOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PrintOption";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.grouperExport.ResumeLayout(false);
            this.grouperExport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CodeVendor.Controls.Grouper grouperExport;
        private System.Windows.Forms.RadioButton radioButtonPrintSelected;
        private System.Windows.Forms.RadioButton radioButtonPrintAll;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxIndividualDetailPDF;
    }
}
