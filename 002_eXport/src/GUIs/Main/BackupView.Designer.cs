namespace eXport.GUIs.Main
{
    partial class BackupView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupView));
            this.labelProcedure = new System.Windows.Forms.Label();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonImportAll = new System.Windows.Forms.Button();
            this.buttonImportSelected = new System.Windows.Forms.Button();
            this.listViewSite = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // labelProcedure
            // 
            this.labelProcedure.AutoSize = true;
            this.labelProcedure.Location = new System.Drawing.Point(12, 9);
            this.labelProcedure.Name = "labelProcedure";
            this.labelProcedure.Size = new System.Drawing.Size(255, 26);
            this.labelProcedure.TabIndex = 2;
            this.labelProcedure.Text = "Please mark the desired backup(s) you would like to \r\nimport to your current project.";
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonExit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonExit.Location = new System.Drawing.Point(108, 280);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 21;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonImportAll
            // 
            this.buttonImportAll.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonImportAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonImportAll.Location = new System.Drawing.Point(153, 251);
            this.buttonImportAll.Name = "buttonImportAll";
            this.buttonImportAll.Size = new System.Drawing.Size(125, 23);
            this.buttonImportAll.TabIndex = 20;
            this.buttonImportAll.Text = "Import All";
            this.buttonImportAll.UseVisualStyleBackColor = false;
            this.buttonImportAll.Click += new System.EventHandler(this.buttonImportAll_Click);
            // 
            // buttonImportSelected
            // 
            this.buttonImportSelected.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonImportSelected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonImportSelected.Location = new System.Drawing.Point(15, 251);
            this.buttonImportSelected.Name = "buttonImportSelected";
            this.buttonImportSelected.Size = new System.Drawing.Size(125, 23);
            this.buttonImportSelected.TabIndex = 19;
            this.buttonImportSelected.Text = "Import Selected";
            this.buttonImportSelected.UseVisualStyleBackColor = false;
            this.buttonImportSelected.Click += new System.EventHandler(this.buttonImportSelected_Click);
            // 
            // listViewSite
            // 
            this.listViewSite.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewSite.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.listViewSite.CheckBoxes = true;
            this.listViewSite.LargeImageList = this.imageList;
            this.listViewSite.Location = new System.Drawing.Point(15, 38);
            this.listViewSite.Name = "listViewSite";
            this.listViewSite.Size = new System.Drawing.Size(263, 207);
            this.listViewSite.TabIndex = 18;
            this.listViewSite.UseCompatibleStateImageBehavior = false;
            this.listViewSite.View = System.Windows.Forms.View.List;
            this.listViewSite.Click += new System.EventHandler(this.listViewSite_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "backup.png");
            // 
            // BackupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ClientSize = new System.Drawing.Size(294, 312);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonImportAll);
            this.Controls.Add(this.buttonImportSelected);
            this.Controls.Add(this.listViewSite);
            this.Controls.Add(this.labelProcedure);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BackupView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BackupView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelProcedure;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonImportAll;
        private System.Windows.Forms.Button buttonImportSelected;
        private System.Windows.Forms.ListView listViewSite;
        private System.Windows.Forms.ImageList imageList;
    }
}
