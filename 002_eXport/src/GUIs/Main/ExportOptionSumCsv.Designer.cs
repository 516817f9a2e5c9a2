namespace eXport.GUIs.Main
{
    partial class ExportOptionSumCsv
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
            this.grouperExport = new CodeVendor.Controls.Grouper();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonPrintSelected = new System.Windows.Forms.RadioButton();
            this.radioButtonPrintFiberAll = new System.Windows.Forms.RadioButton();
            this.radioButtonPrintAll = new System.Windows.Forms.RadioButton();
            this.radioButtonPrintMPOLPAll = new System.Windows.Forms.RadioButton();
            this.radioButtonPrintMPOAll = new System.Windows.Forms.RadioButton();
            this.radioButtonPrintCopperAll = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.grouperExport.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouperExport
            // 
            this.grouperExport.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperExport.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperExport.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            this.grouperExport.BorderColor = System.Drawing.Color.Black;
            this.grouperExport.BorderThickness = 1F;
            this.grouperExport.Controls.Add(this.groupBox1);
            this.grouperExport.Controls.Add(this.buttonCancel);
            this.grouperExport.Controls.Add(this.buttonOK);
            this.grouperExport.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouperExport.GroupImage = null;
            this.grouperExport.GroupTitle = "Export";
            this.grouperExport.Location = new System.Drawing.Point(0, 0);
            this.grouperExport.Margin = new System.Windows.Forms.Padding(4);
            this.grouperExport.Name = "grouperExport";
            this.grouperExport.Padding = new System.Windows.Forms.Padding(27, 25, 27, 25);
            this.grouperExport.PaintGroupBox = false;
            this.grouperExport.RoundCorners = 10;
            this.grouperExport.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperExport.ShadowControl = false;
            this.grouperExport.ShadowThickness = 3;
            this.grouperExport.Size = new System.Drawing.Size(452, 299);
            this.grouperExport.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonPrintSelected);
            this.groupBox1.Controls.Add(this.radioButtonPrintFiberAll);
            this.groupBox1.Controls.Add(this.radioButtonPrintAll);
            this.groupBox1.Controls.Add(this.radioButtonPrintMPOLPAll);
            this.groupBox1.Controls.Add(this.radioButtonPrintMPOAll);
            this.groupBox1.Controls.Add(this.radioButtonPrintCopperAll);
            this.groupBox1.Location = new System.Drawing.Point(17, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(405, 205);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Please select the option below";
            // 
            // radioButtonPrintSelected
            // 
            this.radioButtonPrintSelected.AutoSize = true;
            this.radioButtonPrintSelected.Checked = true;
            this.radioButtonPrintSelected.Location = new System.Drawing.Point(39, 30);
            this.radioButtonPrintSelected.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPrintSelected.Name = "radioButtonPrintSelected";
            this.radioButtonPrintSelected.Size = new System.Drawing.Size(171, 21);
            this.radioButtonPrintSelected.TabIndex = 0;
            this.radioButtonPrintSelected.TabStop = true;
            this.radioButtonPrintSelected.Text = "Only selected result(s)";
            this.radioButtonPrintSelected.UseVisualStyleBackColor = true;
            // 
            // radioButtonPrintFiberAll
            // 
            this.radioButtonPrintFiberAll.AutoSize = true;
            this.radioButtonPrintFiberAll.Location = new System.Drawing.Point(39, 117);
            this.radioButtonPrintFiberAll.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPrintFiberAll.Name = "radioButtonPrintFiberAll";
            this.radioButtonPrintFiberAll.Size = new System.Drawing.Size(136, 21);
            this.radioButtonPrintFiberAll.TabIndex = 1;
            this.radioButtonPrintFiberAll.Text = "All Fiber result(s)";
            this.radioButtonPrintFiberAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonPrintAll
            // 
            this.radioButtonPrintAll.AutoSize = true;
            this.radioButtonPrintAll.Location = new System.Drawing.Point(39, 59);
            this.radioButtonPrintAll.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPrintAll.Name = "radioButtonPrintAll";
            this.radioButtonPrintAll.Size = new System.Drawing.Size(100, 21);
            this.radioButtonPrintAll.TabIndex = 24;
            this.radioButtonPrintAll.Text = "All result(s)";
            this.radioButtonPrintAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonPrintMPOLPAll
            // 
            this.radioButtonPrintMPOLPAll.AutoSize = true;
            this.radioButtonPrintMPOLPAll.Location = new System.Drawing.Point(39, 175);
            this.radioButtonPrintMPOLPAll.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPrintMPOLPAll.Name = "radioButtonPrintMPOLPAll";
            this.radioButtonPrintMPOLPAll.Size = new System.Drawing.Size(152, 21);
            this.radioButtonPrintMPOLPAll.TabIndex = 1;
            this.radioButtonPrintMPOLPAll.Text = "All MPOLP result(s)";
            this.radioButtonPrintMPOLPAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonPrintMPOAll
            // 
            this.radioButtonPrintMPOAll.AutoSize = true;
            this.radioButtonPrintMPOAll.Location = new System.Drawing.Point(39, 146);
            this.radioButtonPrintMPOAll.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPrintMPOAll.Name = "radioButtonPrintMPOAll";
            this.radioButtonPrintMPOAll.Size = new System.Drawing.Size(135, 21);
            this.radioButtonPrintMPOAll.TabIndex = 23;
            this.radioButtonPrintMPOAll.Text = "All MPO result(s)";
            this.radioButtonPrintMPOAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonPrintCopperAll
            // 
            this.radioButtonPrintCopperAll.AutoSize = true;
            this.radioButtonPrintCopperAll.Location = new System.Drawing.Point(39, 88);
            this.radioButtonPrintCopperAll.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPrintCopperAll.Name = "radioButtonPrintCopperAll";
            this.radioButtonPrintCopperAll.Size = new System.Drawing.Size(150, 21);
            this.radioButtonPrintCopperAll.TabIndex = 23;
            this.radioButtonPrintCopperAll.Text = "All Copper result(s)";
            this.radioButtonPrintCopperAll.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(243, 256);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(167, 28);
            this.buttonCancel.TabIndex = 21;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(30, 256);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(167, 28);
            this.buttonOK.TabIndex = 20;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ExportOptionSumCsv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(452, 299);
            this.Controls.Add(this.grouperExport);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ExportOptionSumCsv";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PrintOption";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.grouperExport.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private CodeVendor.Controls.Grouper grouperExport;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonPrintSelected;
        private System.Windows.Forms.RadioButton radioButtonPrintFiberAll;
        private System.Windows.Forms.RadioButton radioButtonPrintAll;
        private System.Windows.Forms.RadioButton radioButtonPrintMPOLPAll;
        private System.Windows.Forms.RadioButton radioButtonPrintMPOAll;
        private System.Windows.Forms.RadioButton radioButtonPrintCopperAll;
        private System.Windows.Forms.Button buttonCancel;
    }
}
