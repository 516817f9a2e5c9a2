namespace eXport.GUIs.Main
{
    partial class ImportUSBDrive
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportUSBDrive));
            this.labelProcedure = new System.Windows.Forms.Label();
            this.listViewUSBDrive = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProcedure
            // 
            this.labelProcedure.Location = new System.Drawing.Point(-1, 11);
            this.labelProcedure.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProcedure.Name = "labelProcedure";
            this.labelProcedure.Size = new System.Drawing.Size(394, 60);
            this.labelProcedure.TabIndex = 2;
            this.labelProcedure.Text = "Please choose the desired USB drive you would like \r\nto import.";
            this.labelProcedure.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // listViewUSBDrive
            // 
            this.listViewUSBDrive.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewUSBDrive.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.listViewUSBDrive.LargeImageList = this.imageList;
            this.listViewUSBDrive.Location = new System.Drawing.Point(20, 75);
            this.listViewUSBDrive.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listViewUSBDrive.Name = "listViewUSBDrive";
            this.listViewUSBDrive.Size = new System.Drawing.Size(349, 254);
            this.listViewUSBDrive.TabIndex = 3;
            this.listViewUSBDrive.UseCompatibleStateImageBehavior = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "usb_stick_icon.png");
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonExit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonExit.Location = new System.Drawing.Point(204, 352);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(167, 28);
            this.buttonExit.TabIndex = 18;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonImport.Location = new System.Drawing.Point(20, 352);
            this.buttonImport.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(167, 28);
            this.buttonImport.TabIndex = 17;
            this.buttonImport.Text = "Import";
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // ImportUSBDrive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ClientSize = new System.Drawing.Size(392, 389);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.listViewUSBDrive);
            this.Controls.Add(this.labelProcedure);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportUSBDrive";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose USB Drive";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Collections.Generic.List<string> file_paths = new System.Collections.Generic.List<string>();


        private System.Windows.Forms.Label labelProcedure;
        private System.Windows.Forms.ListView listViewUSBDrive;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.ImageList imageList;
    }
}
