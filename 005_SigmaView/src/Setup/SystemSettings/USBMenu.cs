/*
 * Shows the USB setup menu: rows for firmware, export, import and licensing, plus a footer whose
 * only wired button goes back. Before each showing, SetupBeforeShow reads what the USB storage
 * holds and enables or disables rows to match, guarded by an interlock. Selecting a row either
 * runs the firmware upgrade dialogs directly or switches the state machine to the matching import
 * or export state. ChangeFontAndDisplayText replaces the designer's English texts with localized
 * ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Resco.UIElements;
using Resco.UIElements.Controls;

using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;

using Sigma.View.Base;
using Sigma.View.Common;

using Sigma.Controller;
using Sigma.View.Skins;

using System.Data;

namespace Sigma.View.Setup.SystemSettings
{
    public class USBMenu : CommonView, IViewCommonSetupBeforeShow, IChangeThemeDynamic
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private Resco.UIElements.UIGridPanel uiGridPanel;
        private Resco.UIElements.UIGridPanel uiGridPanelButtonFooter;
        private Resco.UIElements.UIButton uiButtonBack;
        private Resco.UIElements.UIButton uiButton2;
        private Resco.UIElements.UIButton uiButton3;
        private Resco.UIElements.UIPanel uiPanelUSB;
        private Resco.UIElements.UIOptionView uiOptionViewUSB;
        private Resco.UIElements.OptionSection optionSectionFirmware;
        private Resco.UIElements.OptionBasePage optionBasePageUpgradeFirmware;
        private Resco.UIElements.OptionSection optionSectionExport;
        private Resco.UIElements.OptionBasePage optionBasePageTestResults;
        private Resco.UIElements.OptionSection optionSectionImport;
        private Resco.UIElements.OptionBasePage optionBasePageCustomLimit;
        private Resco.UIElements.OptionBasePage optionBasePageLabelList;
        private Resco.UIElements.OptionSection optionSectionLicensing;
        private Resco.UIElements.OptionBasePage optionBasePageLicensing;

        // to disable multiclick causing dialog to be rendered even after exiting
        private InterLocker minterlockUsbInProgress = new InterLocker();

        public USBMenu()
        {
            // InitializeComponent must run first, since theming and event wiring both use the
            // controls it creates.
            InitializeComponent();

            this.initThemesLocal();
            this.initEvents();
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
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiGridPanelButtonFooter = new Resco.UIElements.UIGridPanel();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.uiButton2 = new Resco.UIElements.UIButton();
            this.uiButton3 = new Resco.UIElements.UIButton();
            this.uiPanelUSB = new Resco.UIElements.UIPanel();
            this.uiOptionViewUSB = new Resco.UIElements.UIOptionView();
            this.optionSectionFirmware = new Resco.UIElements.OptionSection();
            this.optionBasePageUpgradeFirmware = new Resco.UIElements.OptionBasePage();
            this.optionSectionExport = new Resco.UIElements.OptionSection();
            this.optionBasePageTestResults = new Resco.UIElements.OptionBasePage();
            this.optionSectionImport = new Resco.UIElements.OptionSection();
            this.optionSectionLicensing = new Resco.UIElements.OptionSection();
            this.optionBasePageCustomLimit = new Resco.UIElements.OptionBasePage();
            this.optionBasePageLabelList = new Resco.UIElements.OptionBasePage();
            this.optionBasePageLicensing = new Resco.UIElements.OptionBasePage();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.Silver;
            this.uiElementPanelControl.Children.Add(this.uiGridPanel);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 450);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.Children.Add(this.uiGridPanelButtonFooter, 0, 1);
            this.uiGridPanel.Children.Add(this.uiPanelUSB, 0, 0);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 450);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(60, Resco.UIElements.GridLineValueType.Absolute, true));
            // 
            // uiGridPanelButtonFooter
            // 
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButton2, 1, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButton3, 2, 0);
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelButtonFooter.Name = "uiGridPanelButtonFooter";
            this.uiGridPanelButtonFooter.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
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
            this.uiButton2.IsFocusable = false;
            this.uiButton2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButton2.TabIndex = 1;
            // 
            // uiButton3
            // 
            this.uiButton3.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButton3.IsFocusable = false;
            this.uiButton3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButton3.Name = "uiButton3";
            this.uiButton3.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButton3.TabIndex = 2;
            // 
            // uiPanelUSB
            // 
            this.uiPanelUSB.BorderColor = System.Drawing.Color.Silver;
            this.uiPanelUSB.BorderThickness = 2;
            this.uiPanelUSB.Children.Add(this.uiOptionViewUSB);
            this.uiPanelUSB.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiPanelUSB.Name = "uiPanelUSB";
            this.uiPanelUSB.Padding = new Resco.UIElements.Thickness(2);
            this.uiPanelUSB.RoundedCornerRadius = 10;
            this.uiPanelUSB.TabIndex = 1;
            // 
            // uiOptionViewUSB
            // 
            this.uiOptionViewUSB.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular);
            this.uiOptionViewUSB.HeaderFont = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.uiOptionViewUSB.HeaderForeColor = System.Drawing.Color.Cyan;
            this.uiOptionViewUSB.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 264, 382);
            this.uiOptionViewUSB.Name = "uiOptionViewUSB";
            this.uiOptionViewUSB.PageAnimationDelay = 0;
            this.uiOptionViewUSB.RowHeight = 40;
            this.uiOptionViewUSB.Sections.Add(this.optionSectionFirmware);
            this.uiOptionViewUSB.Sections.Add(this.optionSectionExport);
            this.uiOptionViewUSB.Sections.Add(this.optionSectionImport);
            this.uiOptionViewUSB.Sections.Add(this.optionSectionLicensing);
            // 
            // optionSectionFirmware
            // 
            this.optionSectionFirmware.Items.Add(this.optionBasePageUpgradeFirmware);
            this.optionSectionFirmware.Name = "optionSectionFirmware";
            this.optionSectionFirmware.Text = "Firmware";
            // 
            // optionBasePageUpgradeFirmware
            // 
            this.optionBasePageUpgradeFirmware.Label = "7.0";
            this.optionBasePageUpgradeFirmware.Name = "optionBasePageUpgradeFirmware";
            this.optionBasePageUpgradeFirmware.OptionLabelType = Resco.UIElements.OptionLabelType.Label;
            this.optionBasePageUpgradeFirmware.Text = "Upgrade Firmware";
            // 
            // optionSectionExport
            // 
            this.optionSectionExport.Items.Add(this.optionBasePageTestResults);
            this.optionSectionExport.Name = "optionSectionExport";
            this.optionSectionExport.Text = "Export";
            // 
            // optionBasePageTestResults
            // 
            this.optionBasePageTestResults.Name = "optionBasePageTestResults";
            this.optionBasePageTestResults.OptionLabelType = Resco.UIElements.OptionLabelType.Label;
            this.optionBasePageTestResults.Text = "Test Results";
            // 
            // optionSectionImport
            // 
            this.optionSectionImport.Items.Add(this.optionBasePageCustomLimit);
            this.optionSectionImport.Items.Add(this.optionBasePageLabelList);
            this.optionSectionImport.Name = "optionSectionImport";
            this.optionSectionImport.Text = "Import";
            // 
            // optionBasePageCustomLimit
            // 
            this.optionBasePageCustomLimit.Name = "optionBasePageCustomLimit";
            this.optionBasePageCustomLimit.Text = "Custom Limit";
            // 
            // optionBasePageLabelList
            // 
            this.optionBasePageLabelList.Name = "optionBasePageLabelList";
            this.optionBasePageLabelList.Text = "Label List";
            // 
            // optionSectionLicensing
            // 
            this.optionSectionLicensing.Items.Add(this.optionBasePageLicensing);
            this.optionSectionLicensing.Name = "optionSectionLicensing";
            this.optionSectionLicensing.Text = "Licensing";
            // 
            // optionBasePageLicensing
            // 
            this.optionBasePageLicensing.Name = "optionBasePageLicensing";
            this.optionBasePageLicensing.Text = "Activate License(s)";
            // 
            // USBMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "USBMenu";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        public void initThemesLocal()
        {
            ThemeManager.applyUIElementControlTheme(uiElementPanelControl);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButton2);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButton3);            
            ThemeManager.applyUIPanelTheme(uiPanelUSB);
            // Only the back button gets an image; uiButton2 and uiButton3 are themed but get no
            // image and no handler.
            uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Back);
        }

        public void initEvents()
        {
            this.uiButtonBack.Click += new Resco.UIElements.UIMouseEventHandler(uiButtonBack_Click);            
            
            this.uiOptionViewUSB.SelectionChanged += new System.EventHandler(uiOptionViewUSB_SelectionChanged);
        }

        private void uiOptionViewUSB_SelectionChanged(object sender, EventArgs e)
        {
            // A null selection, such as the one left by the reset at the end of this handler,
            // needs no action.
            OptionLabel selectionOpt = uiOptionViewUSB.SelectedItem;
            if (selectionOpt != null)
            {
                // UI_SPECIAL_INIT marks "no target". The checks run one after another and a row
                // matches at most one of them, so at most one target is set.
                UIStates uiStatesTarget = UIStates.UI_SPECIAL_INIT;
                if (selectionOpt.Equals(optionBasePageLabelList))
                {
                    uiStatesTarget = UIStates.UI_IMPORT_TEST_LABEL_FROM_USB;
                }
                if (selectionOpt.Equals(optionBasePageCustomLimit))
                {
                    uiStatesTarget = UIStates.UI_IMPORT_TEST_LIMIT_FROM_USB;
                }
                if (selectionOpt.Equals(optionBasePageTestResults))
                {
                    uiStatesTarget = UIStates.UI_EXPORT_TEST_RESULT_TO_USB;
                }
                // The firmware row acts directly instead of through a state change, and only while
                // no licensing operation is marked as processing. If one is, the row falls through
                // with no target and is just deselected. The return skips the selection reset
                // below.
                if (selectionOpt.Equals(optionBasePageUpgradeFirmware) && !mAbstractActionController.ModelMediatorFacade.LicensingOps.Isprocessing)
                {
                    UpgradeFirmware();
                    return;
                }
                
                if (selectionOpt.Equals(optionBasePageLicensing))
                {
                    uiStatesTarget = UIStates.UI_IMPORT_LICENSING_FROM_USB;
                }

                // For example, choosing Label List sets UI_IMPORT_TEST_LABEL_FROM_USB, applies the
                // after-selection behavior to the option view, then switches state; a row with no
                // target changes nothing.
                if (uiStatesTarget != UIStates.UI_SPECIAL_INIT)
                {
                    ViewUtility.UiOptionViewBehaviorAfterItemSelected(true, uiOptionViewUSB);
                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(uiStatesTarget);
                }
                // Clearing the selection means the next tap on any row, the same one included, is
                // a change from null.
                uiOptionViewUSB.SelectedItem = null;
            }
        }

        /// <summary>
        /// Upgrades the firmware from the USB stick as the firmware row does: a newer one after a
        /// question, an older or the same one refused with a message.
        /// </summary>
        public static void UpgradeFirmware()
        {
            // Isprocessing stays set for the whole dialog flow, which also blocks the firmware row
            // in the selection handler while it runs. It is cleared at the end for every flag
            // value.
            mAbstractActionController.ModelMediatorFacade.LicensingOps.Isprocessing = true;
            // The flag decides the branch: 1 asks a yes/no question and upgrades only on yes or
            // OK. 0 and 2 each show a single OK message with a different text, and any other value
            // shows nothing.
            int nver = mAbstractActionController.ModelMediatorFacade.LicensingOps.Getdowngradecheckflag();
            if (nver == 1)
            {
                DialogResult dr = mAbstractActionController.SigmaMessageBox.ShowMessageBox(String.Empty, mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.FIRMWARE_UPGRADE_DOWNGRADE_OPERATION_PERFORM), MessageBoxIcon.Question, MessageBoxButtons.YesNo);
                if (ViewUtilityCrossCut.IsDialogResultOkOrYes(dr))
                {
                    // The modal message is up before StartUpgrade is called.
                    mAbstractActionController.SigmaMessageBox.ShowModalMode(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.CONFIRM_TO_UPGRADE));
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.StartUpgrade();
                }
            }
            else if (nver == 0)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.FIRMWARE_UPGRADE_ARE_YOU_SURE_DOWNGRADE));
            }
            else if (nver == 2)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.REINSTALL_FIRMWARE));
            }

            mAbstractActionController.ModelMediatorFacade.LicensingOps.Isprocessing = false;
        }

        void uiButtonBack_Click(object sender, UIMouseEventArgs e)
        {
            // Returns to whatever UI state preceded this one, not to a fixed screen.
            mAbstractActionController.ModelMediatorFacade.StateMachineController.BackPrevUIState();
        }

        public void ChangeFontAndDisplayText(Sigma.Model.Localization.ABaseLanguageManager langMgr)
        {
            // The option view theme is applied before the texts are set. The texts overwrite the
            // designer strings; for example, the Test Results row takes the EXPORT_PASS text.
            ThemeManager.applyUIOptionViewTheme(uiOptionViewUSB);

            this.optionSectionFirmware.Text = langMgr.GetString(LanguageKey.FIRMWARE);
            this.optionBasePageUpgradeFirmware.Text = langMgr.GetString(LanguageKey.UPGRADE_FIRMWARE);
            this.optionSectionExport.Text = langMgr.GetString(LanguageKey.EXPORT);
            this.optionBasePageTestResults.Text = langMgr.GetString(LanguageKey.EXPORT_PASS);
            this.optionSectionImport.Text = langMgr.GetString(LanguageKey.IMPORT);
            this.optionBasePageCustomLimit.Text = langMgr.GetString(LanguageKey.IMPORT_CUSTOM_LIMIT);
            this.optionBasePageLabelList.Text = langMgr.GetString(LanguageKey.TEST_LABEL);

            this.optionSectionLicensing.Text = langMgr.GetString(LanguageKey.LICENSING);
            this.optionBasePageLicensing.Text = langMgr.GetString(LanguageKey.LICENSING_ACTIVATE_LICENSE);
        }

        private void prepareUsbUiView()
        {
            // The storage info and the local flag are read on the calling thread. The delegate
            // only applies them to the controls through ViewMethodAutoInvokeIfNeeded.
            UsbStorageDataInfo usbStorage = mAbstractActionController.ModelMediatorFacade.UsbStorage.GetUsbDataStorageInfo(true);

            bool isLocal = mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal();

            DelegateVoidReturnVoidParam delegateUiThreadPrintOnScreen = () =>
            {
                // With a firmware file, the row shows the trimmed version and is enabled. Without
                // one, it shows "None" and is disabled, replacing the "7.0" design label.
                if (usbStorage.firmwarefileFound)
                {
                    optionBasePageUpgradeFirmware.Label = usbStorage.VersionTrimmedString;                    
                    optionBasePageUpgradeFirmware.Enabled = true;
                }
                else
                {
                    optionBasePageUpgradeFirmware.Label = "None";
                    optionBasePageUpgradeFirmware.Enabled = false;
                }
                optionBasePageLicensing.Enabled = usbStorage.LicenseFilesFound; 
                // In local mode, the label-list and custom-limit rows follow whether matching
                // files were found, and Test Results keeps its current enabled state. Otherwise
                // all three rows are disabled regardless of the USB contents.
                if (isLocal)
                {
                    optionBasePageLabelList.Enabled = usbStorage.lbtFilesFound;
                    optionBasePageCustomLimit.Enabled = usbStorage.customLimitsFilesFound;
                }
                else
                {
                    optionBasePageTestResults.Enabled = false;
                    optionBasePageLabelList.Enabled = false;
                    optionBasePageCustomLimit.Enabled = false;
                }
                if (mAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsEvtara())
                {
                    // When IsEvtara holds, the licensing row and section are removed and disposed.
                    // The item count check limits this to the first showing, because the row is
                    // gone afterwards.
                    if (this.optionSectionLicensing.Items.Count != 0)
                    {
                        this.optionSectionLicensing.Items.Remove(this.optionBasePageLicensing);
                        this.optionBasePageLicensing.Dispose();
                        this.optionSectionLicensing.Text = "";
                        this.optionSectionLicensing.Dispose();
                    }

                }
                return;
            };
            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, delegateUiThreadPrintOnScreen);

        }

        #region IViewCommonSetupBeforeShow Members

        public void SetupBeforeShow()
        {
            // to disable multiclick causing dialog to be rendered even after exiting
            if (minterlockUsbInProgress.CheckLockAndSetIfFree())
            {                
                
                // A call that finds the lock taken skips the refresh entirely instead of waiting.
                // The lock is held only while prepareUsbUiView runs.
                prepareUsbUiView();
                minterlockUsbInProgress.ReleaseLock();
            }
           
        }


        #endregion
    }
}
