/*
 * Shows a borderless, topmost, maximized black splash window with a stretched image chosen by the
 * screen type read from the device configuration file. The bitmap is loaded first, then the
 * controls are built and filled. In developer builds the corner label shows the unit's IP
 * addresses instead of its design text.
 */
using System;
using Resco.UIElements;
using System.Windows.Forms;
using System.Drawing;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Localization;
using Sigma.View.Skins;

namespace Sigma.View.Base
{
    public class SplashScreen : Form
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private Resco.UIElements.UIImage uiImage1;
        private Resco.UIElements.UILabel uiLabelForDeveloperOnly;

        public SplashScreen()
            : base()
        {
            UnitInformation unitInfo = new UnitInformation();
            string[] strDatas = unitInfo.GetStringData("\\ResidentFlash3\\DeviceInfo\\DeviceConfig.dat");
            // The third field of the configuration data is the screen type. Fewer than three
            // fields fails here, and a non-numeric value makes Convert.ToInt16 throw below, so the
            // splash cannot open without a usable file.
            string screenType = strDatas[2];

            string imagePath = null;
            imagePath = AbstractSkinTemplate.Common_WireXpertSplashScreen(Convert.ToInt16(screenType));
            Bitmap sqpBmp = new Bitmap(imagePath);

            
            InitializeComponent();
            // The image is assigned only after InitializeComponent, because uiImage1 does not
            // exist before that call.
            this.uiImage1.Image = sqpBmp;
            
            
            
            
            this.TopMost = true;

            this.WindowState = FormWindowState.Maximized;

            if(!GlobalConstants.BOOL_DEVELOPER_VERSION)
                this.uiLabelForDeveloperOnly.Visible = false;
            else
                this.uiLabelForDeveloperOnly.Text = Sigma.Model.Utilities.NetworkHelper.GetAllIpAddressString();
        }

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
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiImage1 = new Resco.UIElements.UIImage();
            this.uiLabelForDeveloperOnly = new Resco.UIElements.UILabel();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.Black;
            this.uiElementPanelControl.Children.Add(this.uiImage1);
            this.uiElementPanelControl.Children.Add(this.uiLabelForDeveloperOnly);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 480);
            // 
            // uiImage1
            // 
            this.uiImage1.ImageSizeMode = Resco.UIElements.ImageSizeMode.Stretch;
            this.uiImage1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 272, 480);
            this.uiImage1.Name = "uiImage1";
            this.uiImage1.TabIndex = 2;
            // 
            // uiLabelForDeveloperOnly
            // 
            this.uiLabelForDeveloperOnly.AutoSize = false;
            this.uiLabelForDeveloperOnly.ForeColor = System.Drawing.Color.White;
            this.uiLabelForDeveloperOnly.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 5, 406, 0, 0, 134, 67);
            this.uiLabelForDeveloperOnly.Name = "uiLabelForDeveloperOnly";
            this.uiLabelForDeveloperOnly.TabIndex = 3;
            this.uiLabelForDeveloperOnly.Text = "Development  Version\r\nFor Internal Use Only";
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(272, 480);
            this.ControlBox = false;
            this.Controls.Add(this.uiElementPanelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.Text = "SplashScreen";
            this.TopMost = true;
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        #region override
        /// <summary>
        /// Both paint overrides clear to black and skip the base methods, so the form's own surface
        /// is only ever black behind the docked panel.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //to remove flickering when changing the page
            e.Graphics.Clear(Color.Black);            
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            //to remove flickering when changing the page
            e.Graphics.Clear(Color.Black);
        }
        #endregion override
    }
}
