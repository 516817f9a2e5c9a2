/*
 * Displays a waiting screen: a marquee progress bar between pictures of the local and remote
 * devices. The action controller calls SetupBeforeShow before showing it, which starts the marquee
 * and, for a single-ended test on a unit that booted as ZanOnly, hides the remote picture.
 * ProcessViewAfterHide stops the marquee and makes the remote picture visible again, so each show
 * starts from the same state.
 */
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;
using Sigma.View.Skins;
using System.Windows.Forms;

namespace Sigma.View.Common
{
    public class ProgressUi : CommonView, IViewCommonSetupBeforeShow, IViewCommonProcessViewAfterHide
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private Resco.UIElements.UIProgressBar uiProgressBarLoading;
        private Resco.UIElements.UIImage uiImageDeviceLeft;
        private Resco.UIElements.UIImage uiImageDeviceRight;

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
            this.uiProgressBarLoading = new Resco.UIElements.UIProgressBar();
            this.uiImageDeviceLeft = new Resco.UIElements.UIImage();
            this.uiImageDeviceRight = new Resco.UIElements.UIImage();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.Silver;
            this.uiElementPanelControl.Children.Add(this.uiImageDeviceLeft);
            this.uiElementPanelControl.Children.Add(this.uiImageDeviceRight);
            this.uiElementPanelControl.Children.Add(this.uiProgressBarLoading);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 450);
            // 
            // uiProgressBarLoading
            // 
            this.uiProgressBarLoading.BarStyle = Resco.UIElements.ProgressBarBarStyle.Marquee;
            this.uiProgressBarLoading.BorderThickness = -1;
            this.uiProgressBarLoading.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 47, 166, 0, 0, 178, 9);
            this.uiProgressBarLoading.MarqueeAnimationSpeed = 1200;
            this.uiProgressBarLoading.MarqueeBlockCount = 50;
            this.uiProgressBarLoading.MarqueeStyle = Resco.UIElements.ProgressBarMarqueeStyle.Blocks;
            this.uiProgressBarLoading.MarqueeWidth = 50;
            this.uiProgressBarLoading.Name = "uiProgressBarLoading";
            this.uiProgressBarLoading.TextFormat = "";
            this.uiProgressBarLoading.Value = 50;
            // 
            // uiImageDeviceLeft
            // 
            this.uiImageDeviceLeft.BorderColor = System.Drawing.Color.DimGray;
            this.uiImageDeviceLeft.BorderThickness = 1;
            this.uiImageDeviceLeft.ImageSizeMode = Resco.UIElements.ImageSizeMode.Normal;
            this.uiImageDeviceLeft.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiImageDeviceLeft.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 22, 161, 0, 0, 36, 90);
            this.uiImageDeviceLeft.Name = "uiImageDeviceLeft";
            // 
            // uiImageDeviceRight
            // 
            this.uiImageDeviceRight.BorderColor = System.Drawing.Color.DimGray;
            this.uiImageDeviceRight.BorderThickness = 1;
            this.uiImageDeviceRight.ImageSizeMode = Resco.UIElements.ImageSizeMode.Normal;
            this.uiImageDeviceRight.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiImageDeviceRight.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 213, 161, 0, 0, 36, 90);
            this.uiImageDeviceRight.Name = "uiImageDeviceRight";
            // 
            // ProgressUi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "ProgressUi";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Theming runs after InitializeComponent because it targets the controls created there.
        /// </summary>
        public ProgressUi()
        {
            InitializeComponent();
            initThemesLocal();
        }

        public void initThemesLocal()
        {
            ThemeManager.applyUIElementControlTheme(this.uiElementPanelControl);
            ThemeManager.applyUIImageTheme(this.uiImageDeviceLeft);
            ThemeManager.applyUIImageTheme(this.uiImageDeviceRight);
            this.uiImageDeviceLeft.Image = ThemeManager.GetImageFromAutotestImgList(AutotestImgIDX.Autotest_Device_Local);
            this.uiImageDeviceRight.Image = ThemeManager.GetImageFromAutotestImgList(AutotestImgIDX.Autotest_Device_Remote);
        }

        #region IViewCommonSetupBeforeShow
        /// <summary>
        /// This method is called from the action controller to setup the view before showing it
        /// </summary>
        public void SetupBeforeShow()
        {
            // The fill color and bar style are set again on every show, before the marquee starts.
            uiProgressBarLoading.ProgressFill.BackColor = System.Drawing.Color.LightBlue;
            uiProgressBarLoading.BarStyle = Resco.UIElements.ProgressBarBarStyle.Marquee;
            uiProgressBarLoading.StartMarquee();

            ConsolidatedSettings mts =
             CommonView.mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();

            // The remote picture is hidden only when both conditions hold. Otherwise its
            // visibility stays as it was, which is visible after construction or after
            // ProcessViewAfterHide.
            if (mts.TestSettingsCu.SingleEndedTestEnabled)  
            {
                if (CommonView.mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.ZanOnly)
                {
                    this.uiImageDeviceRight.Visible = false;
                }   
            }
        }
        #endregion


        #region IViewCommonProcessViewAfterHide
        /// <summary>
        /// This method is called from the action controller to process after the view has been hide
        /// </summary>
        public void ProcessViewAfterHide()
        {
            // Undoes SetupBeforeShow: clears the background gradient, greys the bar, stops the
            // marquee and restores the remote picture hidden for single-ended ZanOnly runs.
            uiProgressBarLoading.ProgressBackground.Gradient.Reset();
            uiProgressBarLoading.BackColor = System.Drawing.Color.Gray;  
            uiProgressBarLoading.StopMarquee(); 
            this.uiImageDeviceRight.Visible = true;
        }

        #endregion
    }
}
