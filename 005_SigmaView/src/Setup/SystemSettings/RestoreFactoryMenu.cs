/*
 * A restore-factory-settings screen. The constructor builds the designer layout, applies theme
 * styling and skin images, then wires the Back and Confirm footer buttons. Back returns to the
 * previous UI state through the state machine controller. Confirm shows a Yes/No warning and calls
 * the default factory-settings object with the model mediator facade only when the answer is OK or
 * Yes. ChangeFontAndDisplayText restyles the two labels and reloads their localized text.
 */
using System.ComponentModel;
using System.Drawing;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Controller;
using Sigma.Model;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;
using Sigma.View.Common;
using System.Windows.Forms;
using Sigma.View.Skins;

namespace Sigma.View.Setup.SystemSettings
{
    /// <summary>
    /// Summary description for RestoreFactoryMenu.
    /// </summary>
    public class RestoreFactoryMenu : CommonView, IChangeThemeDynamic
    {
        #region Constructor

        public RestoreFactoryMenu()
        {
            // Must run first, because the theme and event setup below dereference the controls it
            // creates.
            InitializeComponent();

            initControls();
            initThemesLocal();
            initEvents();
        }

        #endregion


        #region Implementation of CommonView
        /// <summary>
        /// Guards the Confirm handler against re-entry: its body runs only when the check call
        /// succeeds, and the lock is released only after the dialog and any restore have returned.
        /// </summary>
        private InterLocker btnPress = new InterLocker();

        public void initThemesLocal()
        {
            ThemeManager.applyUIElementControlTheme(this.uiElementPanelControl);
            ThemeManager.applyUIPanelTheme(this.uiPanelRestoreFactorySettings);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);
            // The middle footer button gets footer styling but no image or click handler. It fills
            // the second of the three footer columns.
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButton2);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonConfirm);           
            ThemeManager.applyUIImageTheme(uiImageWarningIcon);

            //Skin code
            this.uiPanelRestoreFactorySettings.BorderThickness = -1;
            // Images are taken from the skin's image lists at runtime, not from the designer, so
            // they follow the active skin.
            this.uiImageWarningIcon.Image = ThemeManager.GetImageFromNotificationImgList(NotificationImgIDX.Warning);
            this.uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Back);
            this.uiButtonConfirm.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
        }

        public void initControls()
        {
            
        }

        public void initEvents()
        {
            this.uiButtonBack.Click += new UIMouseEventHandler(uiButtonBack_Click);
            this.uiButtonConfirm.Click += new UIMouseEventHandler(uiButtonConfirm_Click);
        }

        private void uiButtonBack_Click(object sender, UIMouseEventArgs e)
        {
            // Navigation is left to the state machine; this view does not close or dispose itself.
            mAbstractActionController.ModelMediatorFacade.StateMachineController.BackPrevUIState();
        }

        private void uiButtonConfirm_Click(object sender, UIMouseEventArgs e)
        {
            if (btnPress.CheckLockAndSetIfFree())
            {
                // The caption is empty and the message is fetched from the controller's language
                // manager. The Stop icon and Yes/No buttons make this the only confirmation before
                // the restore.
                DialogResult OkToRestore = mAbstractActionController.SigmaMessageBox.ShowMessageBox(string.Empty,
                 mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(
                     LanguageKey.RESTORE_FACTORY_SETTINGS_WARNING_MSG), MessageBoxIcon.Stop, MessageBoxButtons.YesNo);

                // Any other answer skips the restore but still falls through to release the lock.
                if (ViewUtilityCrossCut.IsDialogResultOkOrYes(OkToRestore))
                {
                    Factory_RestoreFactorySettings.DefaultFactorySetting.RestoreFactorySettings(mAbstractActionController.ModelMediatorFacade);
                }
                btnPress.ReleaseLock();
            }
        }

        #endregion

        #region Implementation IChangeThemeDynamic

        /// <summary>
        /// Styles are applied before the text is set. The strings come from the manager passed in,
        /// not from the controller's own language manager.
        /// </summary>
        public void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            ThemeManager.applyUILabelHeaderTheme(this.uiLabelRestoreFactoryTitle);
            ThemeManager.applyUILabelRegularTheme(this.uiLabelRestoreWarningRemarks);

            this.uiLabelRestoreFactoryTitle.Text = langMgr.GetString(LanguageKey.RESTORE_FACTORY_SETTINGS);
            this.uiLabelRestoreWarningRemarks.Text = langMgr.GetString(LanguageKey.YOUR_SETUP_WILL_BE_RESTORED_TO_THE_DEFAULT_FACTORY_SETTINGS);
        }
        #endregion

        #region Auto-Generated Codes

        // ReSharper disable RedundantAssignment

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreFactoryMenu));
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiGridPanelButtonFooter = new Resco.UIElements.UIGridPanel();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.uiButton2 = new Resco.UIElements.UIButton();
            this.uiButtonConfirm = new Resco.UIElements.UIButton();
            this.uiPanelRestoreFactorySettings = new Resco.UIElements.UIPanel();
            this.uiLabelRestoreFactoryTitle = new Resco.UIElements.UILabel();
            this.uiLabelRestoreWarningRemarks = new Resco.UIElements.UILabel();
            this.uiImageWarningIcon = new Resco.UIElements.UIImage();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.DimGray;
            this.uiElementPanelControl.Children.Add(this.uiGridPanel);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 450);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.Children.Add(this.uiGridPanelButtonFooter, 0, 1);
            this.uiGridPanel.Children.Add(this.uiPanelRestoreFactorySettings, 0, 0);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 450);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(60D, Resco.UIElements.GridLineValueType.Pixel, true));
            // 
            // uiGridPanelButtonFooter
            // 
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButton2, 1, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonConfirm, 2, 0);
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelButtonFooter.Name = "uiGridPanelButtonFooter";
            this.uiGridPanelButtonFooter.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // uiButtonBack
            // 
            this.uiButtonBack.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonBack.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonBack.IsFocusable = false;
            this.uiButtonBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonBack.Name = "uiButtonBack";
            this.uiButtonBack.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            // 
            // uiButton2
            // 
            this.uiButton2.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButton2.IsFocusable = false;
            this.uiButton2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButton2.TabIndex = 1;
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonConfirm.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonConfirm.IsFocusable = false;
            this.uiButtonConfirm.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonConfirm.TabIndex = 2;
            // 
            // uiPanelRestoreFactorySettings
            // 
            this.uiPanelRestoreFactorySettings.BorderColor = System.Drawing.Color.Silver;
            this.uiPanelRestoreFactorySettings.BorderThickness = 2;
            this.uiPanelRestoreFactorySettings.Children.Add(this.uiLabelRestoreFactoryTitle);
            this.uiPanelRestoreFactorySettings.Children.Add(this.uiLabelRestoreWarningRemarks);
            this.uiPanelRestoreFactorySettings.Children.Add(this.uiImageWarningIcon);
            this.uiPanelRestoreFactorySettings.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiPanelRestoreFactorySettings.Name = "uiPanelRestoreFactorySettings";
            this.uiPanelRestoreFactorySettings.Padding = new Resco.UIElements.Thickness(2);
            this.uiPanelRestoreFactorySettings.RoundedCornerRadius = 10;
            this.uiPanelRestoreFactorySettings.TabIndex = 1;
            // 
            // uiLabelRestoreFactoryTitle
            // 
            this.uiLabelRestoreFactoryTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.uiLabelRestoreFactoryTitle.ForeColor = System.Drawing.Color.Cyan;
            this.uiLabelRestoreFactoryTitle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 9, 0, 0, 222, 20);
            this.uiLabelRestoreFactoryTitle.Name = "uiLabelRestoreFactoryTitle";
            this.uiLabelRestoreFactoryTitle.Text = "Restore Factory Settings";
            // 
            // uiLabelRestoreWarningRemarks
            // 
            this.uiLabelRestoreWarningRemarks.AutoSize = false;
            this.uiLabelRestoreWarningRemarks.ForeColor = System.Drawing.Color.White;
            this.uiLabelRestoreWarningRemarks.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 205, 0, 0, 240, 156);
            this.uiLabelRestoreWarningRemarks.Name = "uiLabelRestoreWarningRemarks";
            this.uiLabelRestoreWarningRemarks.TabIndex = 4;
            this.uiLabelRestoreWarningRemarks.Text = resources.GetString("uiLabelRestoreWarningRemarks.Text");
            // 
            // uiImageWarningIcon
            // 
            this.uiImageWarningIcon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.uiImageWarningIcon.BorderThickness = 1;
            this.uiImageWarningIcon.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 71, 57, 0, 0, 120, 120);
            this.uiImageWarningIcon.Name = "uiImageWarningIcon";
            this.uiImageWarningIcon.TabIndex = 5;
            // 
            // RestoreFactoryMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "RestoreFactoryMenu";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private UIElementPanelControl uiElementPanelControl;

        // ReSharper restore RedundantAssignment

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Two rows: the content panel takes the remaining height by percent, and a 60-pixel footer
        /// row holds three equal-percent button columns.
        /// </summary>
        private UIGridPanel uiGridPanel;
        private UIGridPanel uiGridPanelButtonFooter;
        private UIButton uiButtonBack;
        private UIButton uiButton2;
        private UIButton uiButtonConfirm;
        private UIPanel uiPanelRestoreFactorySettings;
        private UILabel uiLabelRestoreFactoryTitle;
        private UILabel uiLabelRestoreWarningRemarks;
        private UIImage uiImageWarningIcon;





        #endregion
    }
}
