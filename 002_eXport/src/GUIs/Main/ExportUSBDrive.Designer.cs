namespace eXport.GUIs.Main
{
    partial class ExportUSBDrive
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportUSBDrive));
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.listViewUSBDrive = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.labelProcedure = new System.Windows.Forms.Label();
            this.textBoxLabelListFilename = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonExit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonExit.Location = new System.Drawing.Point(207, 353);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(167, 28);
            this.buttonExit.TabIndex = 22;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonExport.Location = new System.Drawing.Point(23, 353);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(167, 28);
            this.buttonExport.TabIndex = 21;
            this.buttonExport.Text = "Import";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // listViewUSBDrive
            // 
            this.listViewUSBDrive.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewUSBDrive.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.listViewUSBDrive.LargeImageList = this.imageList;
            this.listViewUSBDrive.Location = new System.Drawing.Point(23, 76);
            this.listViewUSBDrive.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listViewUSBDrive.Name = "listViewUSBDrive";
            this.listViewUSBDrive.Size = new System.Drawing.Size(349, 237);
            this.listViewUSBDrive.TabIndex = 20;
            this.listViewUSBDrive.UseCompatibleStateImageBehavior = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "usb_stick_icon.png");
            // 
            // labelProcedure
            // 
            this.labelProcedure.Location = new System.Drawing.Point(0, 9);
            this.labelProcedure.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProcedure.Name = "labelProcedure";
            this.labelProcedure.Size = new System.Drawing.Size(392, 65);
            this.labelProcedure.TabIndex = 19;
            this.labelProcedure.Text = "Please choose the desired USB drive you would like \r\nto import. Please choose the desired USB drive you would like ";
            this.labelProcedure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxLabelListFilename
            // 
            this.textBoxLabelListFilename.Location = new System.Drawing.Point(23, 321);
            this.textBoxLabelListFilename.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxLabelListFilename.Name = "textBoxLabelListFilename";
            this.textBoxLabelListFilename.Size = new System.Drawing.Size(349, 22);
            this.textBoxLabelListFilename.TabIndex = 23;
            // 
            // ExportUSBDrive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ClientSize = new System.Drawing.Size(392, 393);
            this.Controls.Add(this.textBoxLabelListFilename);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.listViewUSBDrive);
            this.Controls.Add(this.labelProcedure);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportUSBDrive";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose USB Drive";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.ListView listViewUSBDrive;
        private System.Windows.Forms.Label labelProcedure;
        private System.Windows.Forms.TextBox textBoxLabelListFilename;
        private System.Windows.Forms.ImageList imageList;
    }
}
