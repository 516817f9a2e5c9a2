using Resco.UIElements.Controls;

namespace Sigma.View.Common
{
    partial class HeaderStatusBar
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiLabelDateTime = new Resco.UIElements.UILabel();
            this.uiImageBattery = new Resco.UIElements.UIImage();
            this.uiImageLoading = new Resco.UIElements.UIImage();
            this.uiLabelBatteryPercentage = new Resco.UIElements.UILabel();
            this.uiBtnTalkset = new Resco.UIElements.UIButton();
            this.uiImageBattChargeOnly = new Resco.UIElements.UIImage();
            this.uiImgUsb = new Resco.UIElements.UIImage();
            this.uilblTotalRecordCount = new Resco.UIElements.UILabel();
            this.timerDateTimeUpdate = new System.Windows.Forms.Timer();
            this.uiImageWifi = new Resco.UIElements.UIImage();
            ((Resco.UIElements.Controls.UIElementControl)(this.uiElementPanelControl)).SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.Black;
            this.uiElementPanelControl.Children.Add(this.uiLabelDateTime);
            this.uiElementPanelControl.Children.Add(this.uiImageBattery);
            this.uiElementPanelControl.Children.Add(this.uiImageLoading);
            this.uiElementPanelControl.Children.Add(this.uiLabelBatteryPercentage);
            this.uiElementPanelControl.Children.Add(this.uiBtnTalkset);
            this.uiElementPanelControl.Children.Add(this.uiImageBattChargeOnly);
            this.uiElementPanelControl.Children.Add(this.uiImgUsb);
            this.uiElementPanelControl.Children.Add(this.uilblTotalRecordCount);
            this.uiElementPanelControl.Children.Add(this.uiImageWifi);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 30);
            // 
            // uiLabelDateTime
            // 
            this.uiLabelDateTime.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiLabelDateTime.ForeColor = System.Drawing.Color.White;
            this.uiLabelDateTime.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 2, 6, 0, 0, 65, 17);
            this.uiLabelDateTime.Name = "uiLabelDateTime";
            this.uiLabelDateTime.TabIndex = 1;
            this.uiLabelDateTime.Text = "DateTime";
            // 
            // uiImageBattery
            // 
            this.uiImageBattery.BorderColor = System.Drawing.Color.White;
            this.uiImageBattery.BorderThickness = 1;
            this.uiImageBattery.ImageSizeMode = Resco.UIElements.ImageSizeMode.Center;
            this.uiImageBattery.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiImageBattery.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 224, 0, 0, 0, 48, 30);
            this.uiImageBattery.Name = "uiImageBattery";
            this.uiImageBattery.TabIndex = 2;
            // 
            // uiImageLoading
            // 
            this.uiImageLoading.BorderColor = System.Drawing.Color.White;
            this.uiImageLoading.BorderThickness = 1;
            this.uiImageLoading.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiImageLoading.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 32, 0, 0, 0, 30, 30);
            this.uiImageLoading.Name = "uiImageLoading";
            this.uiImageLoading.TabIndex = 5;
            // 
            // uiLabelBatteryPercentage
            // 
            this.uiLabelBatteryPercentage.AutoSize = false;
            this.uiLabelBatteryPercentage.BorderColor = System.Drawing.Color.White;
            this.uiLabelBatteryPercentage.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.uiLabelBatteryPercentage.ForeColor = System.Drawing.Color.White;
            this.uiLabelBatteryPercentage.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 230, 10, 0, 0, 40, 12);
            this.uiLabelBatteryPercentage.Name = "uiLabelBatteryPercentage";
            this.uiLabelBatteryPercentage.TabIndex = 6;
            this.uiLabelBatteryPercentage.Text = "100%";
            this.uiLabelBatteryPercentage.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiBtnTalkset
            // 
            this.uiBtnTalkset.BackColor = System.Drawing.Color.Transparent;
            this.uiBtnTalkset.BorderColor = System.Drawing.Color.White;
            this.uiBtnTalkset.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 188, 0, 0, 0, 30, 30);
            this.uiBtnTalkset.Name = "uiBtnTalkset";
            this.uiBtnTalkset.TabIndex = 7;
            // 
            // uiImageBattChargeOnly
            // 
            this.uiImageBattChargeOnly.BorderColor = System.Drawing.Color.White;
            this.uiImageBattChargeOnly.BorderThickness = 1;
            this.uiImageBattChargeOnly.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 238, 11, 0, 0, 22, 9);
            this.uiImageBattChargeOnly.Name = "uiImageBattChargeOnly";
            this.uiImageBattChargeOnly.TabIndex = 8;
            // 
            // uiImgUsb
            // 
            this.uiImgUsb.BorderColor = System.Drawing.Color.White;
            this.uiImgUsb.BorderThickness = 1;
            this.uiImgUsb.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiImgUsb.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 149, 0, 0, 0, 30, 30);
            this.uiImgUsb.Name = "uiImgUsb";
            this.uiImgUsb.TabIndex = 5;
            // 
            // uilblTotalRecordCount
            // 
            this.uilblTotalRecordCount.AutoSize = false;
            this.uilblTotalRecordCount.BorderColor = System.Drawing.SystemColors.Info;
            this.uilblTotalRecordCount.BorderThickness = 1;
            this.uilblTotalRecordCount.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 73, 0, 0, 0, 45, 30);
            this.uilblTotalRecordCount.Name = "uilblTotalRecordCount";
            this.uilblTotalRecordCount.TabIndex = 9;
            this.uilblTotalRecordCount.Text = "uiLabel1";
            this.uilblTotalRecordCount.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiImageWifi
            // 
            this.uiImageWifi.BorderColor = System.Drawing.Color.White;
            this.uiImageWifi.BorderThickness = 1;
            this.uiImageWifi.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiImageWifi.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 111, 0, 0, 0, 30, 30);
            this.uiImageWifi.Name = "uiImageWifi";
            this.uiImageWifi.TabIndex = 5;
            // 
            // HeaderStatusBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "HeaderStatusBar";
            this.Size = new System.Drawing.Size(272, 30);
            ((Resco.UIElements.Controls.UIElementControl)(this.uiElementPanelControl)).ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private System.Windows.Forms.Timer timerDateTimeUpdate;
        private Resco.UIElements.UILabel uiLabelDateTime;
        private Resco.UIElements.UIImage uiImageBattery;
        private Resco.UIElements.UIImage uiImageLoading;
        private Resco.UIElements.UILabel uiLabelBatteryPercentage;
        private Resco.UIElements.UIButton uiBtnTalkset;
        private Resco.UIElements.UIImage uiImageBattChargeOnly;
        private Resco.UIElements.UIImage uiImgUsb;
        private Resco.UIElements.UILabel uilblTotalRecordCount;
        private Resco.UIElements.UIImage uiImageWifi;
    }
}
