namespace eXport.GUIs.Miscellaneous
{
    partial class frmLbtName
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
            this.btnOk = new System.Windows.Forms.Button();
            this.lblLBTName = new System.Windows.Forms.Label();
            this.txtLBTName = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(193, 95);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 45);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblLBTName
            // 
            this.lblLBTName.AutoSize = true;
            this.lblLBTName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblLBTName.Location = new System.Drawing.Point(34, 44);
            this.lblLBTName.Name = "lblLBTName";
            this.lblLBTName.Size = new System.Drawing.Size(82, 15);
            this.lblLBTName.TabIndex = 5;
            this.lblLBTName.Text = "LBT File Name";
            // 
            // txtLBTName
            // 
            this.txtLBTName.Location = new System.Drawing.Point(193, 40);
            this.txtLBTName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtLBTName.MaxLength = 40;
            this.txtLBTName.Name = "txtLBTName";
            this.txtLBTName.Size = new System.Drawing.Size(251, 23);
            this.txtLBTName.TabIndex = 1;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(326, 95);
            this.btnClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(100, 45);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 15);
            this.label1.TabIndex = 6;
            this.label1.Text = "label1";
            // 
            // frmLbtName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 174);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtLBTName);
            this.Controls.Add(this.lblLBTName);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLbtName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LBT Name";
            this.Load += new System.EventHandler(this.frmLbtName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblLBTName;
        private System.Windows.Forms.TextBox txtLBTName;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label1;
    }
}
