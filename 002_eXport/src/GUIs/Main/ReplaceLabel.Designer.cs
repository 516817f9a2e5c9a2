namespace eXport.GUIs.Main
{
    partial class ReplaceLabel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceLabel));
            this.grouperReplace = new CodeVendor.Controls.Grouper();
            this.labelReplace = new System.Windows.Forms.Label();
            this.textBoxReplace = new System.Windows.Forms.TextBox();
            this.labelFind = new System.Windows.Forms.Label();
            this.textBoxFind = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonReplace = new System.Windows.Forms.Button();
            this.grouperReplace.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouperReplace
            // 
            this.grouperReplace.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperReplace.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperReplace.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperReplace.BorderColor = System.Drawing.Color.Black;
            this.grouperReplace.BorderThickness = 1F;
            this.grouperReplace.Controls.Add(this.labelReplace);
            this.grouperReplace.Controls.Add(this.textBoxReplace);
            this.grouperReplace.Controls.Add(this.labelFind);
            this.grouperReplace.Controls.Add(this.textBoxFind);
            this.grouperReplace.Controls.Add(this.buttonCancel);
            this.grouperReplace.Controls.Add(this.buttonReplace);
            this.grouperReplace.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperReplace, "grouperReplace");
            this.grouperReplace.GroupImage = null;
            this.grouperReplace.GroupTitle = "Replacement";
            this.grouperReplace.Name = "grouperReplace";
            this.grouperReplace.PaintGroupBox = false;
            this.grouperReplace.RoundCorners = 10;
            this.grouperReplace.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperReplace.ShadowControl = false;
            this.grouperReplace.ShadowThickness = 3;
            // 
            // labelReplace
            // 
            resources.ApplyResources(this.labelReplace, "labelReplace");
            this.labelReplace.Name = "labelReplace";
            // 
            // textBoxReplace
            // 
            resources.ApplyResources(this.textBoxReplace, "textBoxReplace");
            this.textBoxReplace.Name = "textBoxReplace";
            // 
            // labelFind
            // 
            resources.ApplyResources(this.labelFind, "labelFind");
            this.labelFind.Name = "labelFind";
            // 
            // textBoxFind
            // 
            resources.ApplyResources(this.textBoxFind, "textBoxFind");
            this.textBoxFind.Name = "textBoxFind";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonReplace
            // 
            this.buttonReplace.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.buttonReplace, "buttonReplace");
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.UseVisualStyleBackColor = false;
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // ReplaceLabel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.Controls.Add(this.grouperReplace);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReplaceLabel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.grouperReplace.ResumeLayout(false);
            this.grouperReplace.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CodeVendor.Controls.Grouper grouperReplace;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.Label labelReplace;
        private System.Windows.Forms.TextBox textBoxReplace;
        private System.Windows.Forms.Label labelFind;
        private System.Windows.Forms.TextBox textBoxFind;
    }
}
