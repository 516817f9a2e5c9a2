namespace Sigma.View.Base
{
    partial class WXMessageBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.uiElementPanelControlWXMessageBox = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiLabelTitle = new Resco.UIElements.UILabel();
            this.uiPanelContent = new Resco.UIElements.UIPanel();
            this.uiImageIcon = new Resco.UIElements.UIImage();
            this.uiLabelDescription = new Resco.UIElements.UILabel();
            this.uiBtnLeft = new Resco.UIElements.UIButton();
            this.uibtnRight = new Resco.UIElements.UIButton();
            this.uibtnMiddle = new Resco.UIElements.UIButton();
            this.uiElementPanelControlWXMessageBox.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControlWXMessageBox
            // 
            this.uiElementPanelControlWXMessageBox.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.uiElementPanelControlWXMessageBox.BackColor = System.Drawing.Color.Gray;
            this.uiElementPanelControlWXMessageBox.Children.Add(this.uiLabelTitle);
            this.uiElementPanelControlWXMessageBox.Children.Add(this.uiPanelContent);
            this.uiElementPanelControlWXMessageBox.Children.Add(this.uiBtnLeft);
            this.uiElementPanelControlWXMessageBox.Children.Add(this.uibtnRight);
            this.uiElementPanelControlWXMessageBox.Children.Add(this.uibtnMiddle);
            this.uiElementPanelControlWXMessageBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControlWXMessageBox.Name = "uiElementPanelControlWXMessageBox";
            this.uiElementPanelControlWXMessageBox.Size = new System.Drawing.Size(270, 225);
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = false;
            this.uiLabelTitle.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelTitle.BorderThickness = 1;
            this.uiLabelTitle.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.uiLabelTitle.ForeColor = System.Drawing.Color.Cyan;
            this.uiLabelTitle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, -1, 0, 0, 190, 272, 35);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.TabIndex = 1;
            this.uiLabelTitle.Text = "Title";
            this.uiLabelTitle.TextAlignment = Resco.Drawing.Alignment.TopRight;
            this.uiLabelTitle.Visible = false;
            // 
            // uiPanelContent
            // 
            this.uiPanelContent.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.uiPanelContent.Children.Add(this.uiImageIcon);
            this.uiPanelContent.Children.Add(this.uiLabelDescription);
            this.uiPanelContent.EnableScroll = false;
            this.uiPanelContent.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 35, 0, 61, 271, 129);
            this.uiPanelContent.Name = "uiPanelContent";
            this.uiPanelContent.TabIndex = 1;
            // 
            // uiImageIcon
            // 
            this.uiImageIcon.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 10, 10, 0, 0, 30, 30);
            this.uiImageIcon.Name = "uiImageIcon";
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.AutoEllipsis = true;
            this.uiLabelDescription.AutoSize = false;
            this.uiLabelDescription.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
            this.uiLabelDescription.ForeColor = System.Drawing.Color.White;
            this.uiLabelDescription.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 10, 0, 11, 249, 108);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.TabIndex = 1;
            this.uiLabelDescription.Text = "uiLabel1";
            // 
            // uiBtnLeft
            // 
            this.uiBtnLeft.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 1, 164, 0, 0, 91, 61);
            this.uiBtnLeft.Name = "uiBtnLeft";
            this.uiBtnLeft.TabIndex = 2;
            // 
            // uibtnRight
            // 
            this.uibtnRight.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 179, 164, 0, 0, 91, 61);
            this.uibtnRight.Name = "uibtnRight";
            this.uibtnRight.TabIndex = 3;
            // 
            // uibtnMiddle
            // 
            this.uibtnMiddle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 91, 164, 0, 0, 91, 61);
            this.uibtnMiddle.Name = "uibtnMiddle";
            this.uibtnMiddle.TabIndex = 4;
            // 
            // WXMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(270, 225);
            this.ControlBox = false;
            this.Controls.Add(this.uiElementPanelControlWXMessageBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(0, 150);
            this.Name = "WXMessageBox";
            this.Text = "WXMessageBox";
            this.uiElementPanelControlWXMessageBox.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControlWXMessageBox;
        private Resco.UIElements.UILabel uiLabelTitle;
        private Resco.UIElements.UIPanel uiPanelContent;
        private Resco.UIElements.UIImage uiImageIcon;
        private Resco.UIElements.UILabel uiLabelDescription;
        private Resco.UIElements.UIButton uiBtnLeft;
        private Resco.UIElements.UIButton uibtnRight;
        private Resco.UIElements.UIButton uibtnMiddle;
    }
}
