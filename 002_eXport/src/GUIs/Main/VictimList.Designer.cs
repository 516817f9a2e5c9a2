namespace eXport.GUIs.Main
{
    partial class VictimList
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
            System.Windows.Forms.DataGridViewCellStyle rowHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.grouperVictimList = new CodeVendor.Controls.Grouper();
            this.dataGridViewVictimList = new System.Windows.Forms.DataGridView();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonExportUSB = new System.Windows.Forms.Button();
            this.labelVictimListProcedure = new System.Windows.Forms.Label();
            this.grouperVictimList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVictimList)).BeginInit();
            this.SuspendLayout();
            // 
            // grouperVictimList
            // 
            this.grouperVictimList.AllowDrop = true;
            this.grouperVictimList.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperVictimList.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperVictimList.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperVictimList.BorderColor = System.Drawing.Color.Black;
            this.grouperVictimList.BorderThickness = 1F;
            this.grouperVictimList.Controls.Add(this.dataGridViewVictimList);
            this.grouperVictimList.Controls.Add(this.buttonCancel);
            this.grouperVictimList.Controls.Add(this.buttonExportUSB);
            this.grouperVictimList.Controls.Add(this.labelVictimListProcedure);
            this.grouperVictimList.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperVictimList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouperVictimList.GroupImage = null;
            this.grouperVictimList.GroupTitle = "Victim List";
            this.grouperVictimList.Location = new System.Drawing.Point(0, 0);
            this.grouperVictimList.Name = "grouperVictimList";
            this.grouperVictimList.Padding = new System.Windows.Forms.Padding(20);
            this.grouperVictimList.PaintGroupBox = false;
            this.grouperVictimList.RoundCorners = 10;
            this.grouperVictimList.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperVictimList.ShadowControl = false;
            this.grouperVictimList.ShadowThickness = 3;
            this.grouperVictimList.Size = new System.Drawing.Size(457, 527);
            this.grouperVictimList.TabIndex = 3;
            // 
            // dataGridViewVictimList
            // 
            this.dataGridViewVictimList.AllowUserToAddRows = false;
            this.dataGridViewVictimList.AllowUserToDeleteRows = false;
            this.dataGridViewVictimList.AllowUserToResizeRows = false;
            this.dataGridViewVictimList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewVictimList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridViewVictimList.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewVictimList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewVictimList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVictimList.Location = new System.Drawing.Point(26, 56);
            this.dataGridViewVictimList.Name = "dataGridViewVictimList";
            this.dataGridViewVictimList.ReadOnly = true;
            rowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewVictimList.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.dataGridViewVictimList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewVictimList.Size = new System.Drawing.Size(408, 419);
            this.dataGridViewVictimList.TabIndex = 8;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(306, 481);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(128, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonExportUSB
            // 
            this.buttonExportUSB.Location = new System.Drawing.Point(172, 481);
            this.buttonExportUSB.Name = "buttonExportUSB";
            this.buttonExportUSB.Size = new System.Drawing.Size(128, 23);
            this.buttonExportUSB.TabIndex = 6;
            this.buttonExportUSB.Text = "Export to USB";
            this.buttonExportUSB.UseVisualStyleBackColor = true;
            this.buttonExportUSB.Click += new System.EventHandler(this.buttonExportUSB_Click);
            // 
            // labelVictimListProcedure
            // 
            this.labelVictimListProcedure.AutoSize = true;
            this.labelVictimListProcedure.Location = new System.Drawing.Point(23, 40);
            this.labelVictimListProcedure.Name = "labelVictimListProcedure";
            this.labelVictimListProcedure.Size = new System.Drawing.Size(232, 13);
            this.labelVictimListProcedure.TabIndex = 0;
            this.labelVictimListProcedure.Text = "List of potential victim cable has been identified:";
            // 
            // VictimList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(457, 527);
            this.ControlBox = false;
            this.Controls.Add(this.grouperVictimList);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "VictimList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Victim List";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.grouperVictimList.ResumeLayout(false);
            this.grouperVictimList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVictimList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private CodeVendor.Controls.Grouper grouperVictimList;
        private System.Windows.Forms.Button buttonExportUSB;
        private System.Windows.Forms.Label labelVictimListProcedure;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DataGridView dataGridViewVictimList;
    }
}
