/*
 * Builds and drives a two-tab system settings screen. The constructor lays out the controls,
 * applies theme images and removes items that do not apply to a non-local unit, then wires the
 * event handlers. SetupBeforeShow fills labels and switch states from the fetched
 * SystemSettingsData under a lock, and ProcessBeforeHide writes the length unit and plot direction
 * back only on a local unit. Picking an option row or changing tabs is turned into a UIStates
 * value that is passed to the state machine controller. ChangeFontAndDisplayText re-themes the
 * view and reloads its texts, touching only the items that initThemesLocal left in place.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Controls.OutlookControls;
using Sigma.Controller;
using Sigma.Model;
using Sigma.Model.Data;
using Interface = Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.Model.Mediator;
using Sigma.Model.Utilities;
using Sigma.View.Common;
using Sigma.View.Base;
using Sigma.View.Skins;

namespace Sigma.View.Setup.SystemSettings
{
    public partial class SystemSettingMenu :CommonView, Interface.IViewCommonSetupBeforeShow,Interface.IViewCommonProcessBeforeHide, Interface.IViewAutoRefreshValueDisplay, Interface.IChangeThemeDynamic
    {
        /// <summary>
        /// Serializes the body of SetupBeforeShow. It is reached both directly and through
        /// AutoRefreshDisplay, so two fills of the same controls never interleave.
        /// </summary>
        private Object lockobj = new Object();

        public SystemSettingMenu():base()
        {
            // Controls must exist before initThemesLocal sets their images or removes items.
            // Events are wired last, so the setup work does not raise the handlers.
            InitializeComponent();
            initThemesLocal();
            initEvents();
        }

        /// <summary>
        /// Applies theme colours and switch images, then trims the option lists to the unit type.
        /// Items removed here are also disposed, so later code must not touch them unless it checks
        /// the same condition first.
        /// </summary>
        public void initThemesLocal()
        {
            ThemeManager.applyUIElementControlTheme(uiElementPanelControl);           
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButton1);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButton2);

            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);
            ThemeManager.applyOptionBasePageTheme(this.optionBasePageBattery);

            this.uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Back);
            
            // Each switch maps its checked state to one image and its unchecked state to another.
            // These pairs (Feet/Meter, DownPlot/UpPlot, DeviceLocal/DeviceRemote) match the
            // checked meanings used by mMetricUnit, mPlotDirection and uiDeviceType below.
            this.uiSwitchLengthUnit.CheckedBoxImage = (Bitmap)ThemeManager.GetImageFromSwitchImgList(SwitchImgIDX.Feet);
            this.uiSwitchLengthUnit.UncheckedBoxImage = (Bitmap)ThemeManager.GetImageFromSwitchImgList(SwitchImgIDX.Meter);

            this.uiSwitchButtonPlotDir.CheckedBoxImage = (Bitmap)ThemeManager.GetImageFromSwitchImgList(SwitchImgIDX.DownPlot);
            this.uiSwitchButtonPlotDir.UncheckedBoxImage = (Bitmap)ThemeManager.GetImageFromSwitchImgList(SwitchImgIDX.UpPlot);
            
            this.uiSwitchButtonDeviceType.CheckedBoxImage = (Bitmap)ThemeManager.GetImageFromSwitchImgList(SwitchImgIDX.DeviceLocal);
            this.uiSwitchButtonDeviceType.UncheckedBoxImage = (Bitmap)ThemeManager.GetImageFromSwitchImgList(SwitchImgIDX.DeviceRemote);

            bool isLocal = mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal();

            UnitInfoOnBootUp unitTypeOnBootUp = mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp;
            // A non-local unit loses the Date & Time and Storage rows. ChangeFontAndDisplayText
            // skips both when IsLocal() is false, so the disposed objects are not re-themed.
            if (!isLocal)
            {
                this.optionSectionClockLanguages.Items.Remove(this.optionBasePageDateTime);
                this.optionBasePageDateTime.Dispose();

                this.optionSectionOthers.Items.Remove(this.optionBasePageStorage);
                this.optionBasePageStorage.Dispose();
            }         

            // The plot-direction row is dropped when the boot-up type is either remote variant, or
            // when the unit is not local. Its switch is hidden rather than removed from the tab
            // page.
            if (unitTypeOnBootUp == UnitInfoOnBootUp.ThirdPartyRemote || unitTypeOnBootUp == UnitInfoOnBootUp.SigmaRemote || !isLocal)
            {               
                this.optionSectionDeviceSettings.Items.Remove(this.optionLabelPlotDirection);               
                this.optionLabelPlotDirection.Dispose();           
                this.uiSwitchButtonPlotDir.Visible = false;
                // Moves the device-type switch into the freed slot so it lines up with the row
                // that moved up. In the designer layout that is y 72 instead of 111, which is one
                // 40-pixel row minus spacing, with x staying at 190.
                this.uiSwitchButtonDeviceType.Location = this.uiSwitchButtonPlotDir.Location;
            }
        }

        #region RescoGeneratedInitArea

        /// <summary>
        /// Subscribes every handler once. It is called only from the constructor, so each event has
        /// a single subscription.
        /// </summary>
        public void initEvents()
        {
            this.uiButtonBack.Click += new UIMouseEventHandler(this.uiButtonBack_Click);
            this.uiOptionViewSystemSetting1.SelectionChanged += new EventHandler(this.uiOptionViewSystemSetting1_SelectionChanged);
            this.uiOptionViewSystemSetting2.SelectionChanged += new EventHandler(this.uiOptionViewSystemSetting2_SelectionChanged);
            this.uiTabPanelSystemSetting.SelectedIndexChanged += new EventHandler(this.uiTabPanelSystemSetting_SelectedIndexChanged);
            this.uiSwitchLengthUnit.MouseUp += new UIMouseEventHandler(this.uiSwitchLengthUnit_MouseUp);
            this.uiSwitchButtonPlotDir.MouseUp += new UIMouseEventHandler(this.uiSwitchButtonPlotDir_MouseUp);
            this.uiSwitchButtonDeviceType.MouseUp += new UIMouseEventHandler(this.uiSwitchButtonDeviceType_MouseUp);
        }
        #endregion

        private void deleteSettingsFile()
        {
            FileHelper.DeleteUnconditional("\\ResidentFlash2\\Sigma\\testSettingCu.bin");
            FileHelper.DeleteUnconditional("\\ResidentFlash2\\Sigma\\sysSettingGlobal.bin");
        }

        /// <summary>
        /// Each switch's MouseUp returns focus to the first option view through setDefaultFocus.
        /// The toggle itself comes from the switch, not from this handler.
        /// </summary>
        private void uiSwitchButtonPlotDir_MouseUp(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            setDefaultFocus();
        }

        private void setDefaultFocus()
        {
            uiOptionViewSystemSetting1.Focus();
        }

        private void uiSwitchLengthUnit_MouseUp(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            setDefaultFocus();
        }

        private void uiSwitchButtonDeviceType_MouseUp(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            setDefaultFocus();
        }

        /// <summary>
        /// Records the visible tab on the state machine. Index 0 gives SystemSetting1, and any
        /// other index, including a later third tab, gives SystemSetting2.
        /// </summary>
        private void uiTabPanelSystemSetting_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(uiTabPanelSystemSetting.SelectedIndex ==0)
            {
                mIStateMachineController.UpdateCurrentLevel(UIStates.SystemSetting1);
            }
            else 
            {
                mIStateMachineController.UpdateCurrentLevel(UIStates.SystemSetting2);
            }
        }

        /// <summary>
        /// Exposes the length-unit switch as a LengthUnit. Checked means ENG and unchecked means
        /// SI, so setting SI clears the switch and reading it back returns SI.
        /// </summary>
        private LengthUnit mMetricUnit
        {
            set
            {
                this.uiSwitchLengthUnit.Checked  = (value == LengthUnit.ENG);
            }
            get
            {
                if (this.uiSwitchLengthUnit.Checked)
                {
                    return LengthUnit.ENG;
                }
                else
                {
                    return LengthUnit.SI;
                }
            }

        }

        /// <summary>
        /// Checked means LocalDevice. SetupBeforeShow sets this from IsLocal() and
        /// ProcessBeforeHide never reads it, so it only shows the unit type.
        /// </summary>
        private SYNELOR_DeviceType uiDeviceType
        {
            set
            {
                this.uiSwitchButtonDeviceType.Checked = (value == SYNELOR_DeviceType.LocalDevice);
            }
            get
            {
                if (this.uiSwitchButtonDeviceType.Checked)
                {
                    return SYNELOR_DeviceType.LocalDevice;
                }
                else
                {
                    return SYNELOR_DeviceType.RemoteDevice;
                }
            }
        }

        /// <summary>
        /// Checked means Down and unchecked means Up. For example, setting PlotDirection.Up stores
        /// false, and reading false returns Up again.
        /// </summary>
        private PlotDirection mPlotDirection
        {
            set
            {
                this.uiSwitchButtonPlotDir.Checked = (PlotDirection.Up == value)? false : true;
            }
            get
            {
                return this.uiSwitchButtonPlotDir.Checked? PlotDirection.Down: PlotDirection.Up;
            }
        }

        /// <summary>
        /// Back navigation is left to the state machine. Settings are saved separately through
        /// ProcessBeforeHide, not by this handler.
        /// </summary>
        private void uiButtonBack_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            mIStateMachineController.BackPrevUIState();
        }

        /// <summary>
        /// Maps the selected row of the first tab to a target state. Both timing rows open the same
        /// TimingSettingView. The label-only rows (length unit, plot direction, device type) leave
        /// the state Unknown, and for them the helper is called with false instead of changing
        /// state.
        /// </summary>
        private void uiOptionViewSystemSetting1_SelectionChanged(object sender, System.EventArgs e)
        {
            OptionLabel optionLabel = uiOptionViewSystemSetting1.SelectedItem;
            UIStates currentState = UIStates.Unknown;
            if (optionLabel != null)
            {
                if (optionLabel.Equals(optionBasePageSleepInterval) || optionLabel.Equals(optionBasePageAutoPowerOff))
                {
                    currentState = UIStates.TimingSettingView;
                }
                else if (optionLabel.Equals(optionBasePageAudio))
                {
                    currentState = UIStates.Sound;
                }

                // The helper call comes before SetCurrentState, so the option view is updated
                // before the state change.
                if (currentState != UIStates.Unknown)
                {
                    ViewUtility.UiOptionViewBehaviorAfterItemSelected(true, uiOptionViewSystemSetting1);
                    mIStateMachineController.SetCurrentState(currentState);
                }
                else
                {
                    ViewUtility.UiOptionViewBehaviorAfterItemSelected(false, uiOptionViewSystemSetting1);
                }
            }
        }

        /// <summary>
        /// Maps the selected row of the second tab to a target state. Touch screen calibration is
        /// handled here instead of by navigation: it asks a Yes/No question and, on Yes, starts
        /// calibration through the device facade. The state stays Unknown, so no state change
        /// follows.
        /// </summary>
        private void uiOptionViewSystemSetting2_SelectionChanged(object sender, System.EventArgs e)
        {
            OptionLabel optionLabel = uiOptionViewSystemSetting2.SelectedItem;
            UIStates currentState = UIStates.Unknown;
            if (optionLabel != null)
            {
                // On a non-local unit the Date & Time and Storage items were removed from the
                // list. Their branches are therefore reachable only on a local unit.
                if (optionLabel.Equals(optionBasePageDateTime))
                {
                    currentState = UIStates.Clock;
                }
                else if (optionLabel.Equals(optionBasePageDeviceInfo))
                {
                    currentState = UIStates.DeviceInfo;
                }
                else if (optionLabel.Equals(optionBasePageRestoreFactorySettings))
                {
                    currentState = UIStates.FactorySetting;
                }
                else if (optionLabel.Equals(optionBasePageTouchScreenCalibration))
                {
                    DialogResult dr = mAbstractActionController.SigmaMessageBox.ShowMessageBox(String.Empty,mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.miscMsgDoAsk5CalibrateTouch),MessageBoxIcon.None,MessageBoxButtons.YesNo);

                    if (ViewUtilityCrossCut.IsDialogResultOkOrYes(dr))
                    {
                        mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TouchScreenCalibration();
                    }                   
                }
                else if (optionLabel.Equals(optionBasePageStorage))
                {
                    currentState = UIStates.Storage;
                }
                else if (optionLabel.Equals(optionBasePageLanguages))
                {
                    currentState = UIStates.Languages;
                }
                else if (optionLabel.Equals(optionBasePageBattery))
                {
                    currentState = UIStates.Battery;
                }

                if (currentState != UIStates.Unknown)
                {
                    ViewUtility.UiOptionViewBehaviorAfterItemSelected(true, uiOptionViewSystemSetting2);
                    mIStateMachineController.SetCurrentState(currentState);
                }
            }            
        }

        /// <summary>
        /// Lets callers choose which tab is shown. Index 0 is Settings 1 and index 1 is Settings 2.
        /// </summary>
        public void SetTabSelectedIndex(int idx)
        {
            uiTabPanelSystemSetting.SelectedIndex = idx;
        }

        /// <summary>
        /// Refreshes every displayed value from freshly fetched settings, and is safe to run
        /// repeatedly. Only controls whose values are read elsewhere are set here; section and item
        /// texts are set in ChangeFontAndDisplayText.
        /// </summary>
        public void SetupBeforeShow()
        {
            
              lock (lockobj)
               {
                SystemSettingsData settingData = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();

                int sleepInterval = settingData.SleepInterval;
                int powerOffInterval = settingData.AutoPowerOffInterval;

                string strInterval = null;
                string strPowerOffInterval = null;
                String minString = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString
                               (LanguageKey.miscUnitMinutes);

                // Intervals are shown as plain integers, so 10 becomes "10". The sentinel
                // comparisons use the constants from SystemSettingsOps.
                strInterval = (sleepInterval == SystemSettingsOps.NEVER_SLEEP) ? minString : String.Format("{0:d}", sleepInterval);
                strPowerOffInterval = (powerOffInterval == SystemSettingsOps.NEVER_POWER_OFF) ? minString : String.Format("{0:d}", powerOffInterval);
                this.optionBasePageAutoPowerOff.Label = strPowerOffInterval;
                this.optionBasePageSleepInterval.Label = strInterval;

                // Turns the stored language id into display text for the Languages row, for
                // example replacing the designer default "English".
                String currentLanguage = LanguageDictionary.GetCurrentStringLanguageFromLanguageIdEnum(settingData.currentLanguage);
                this.optionBasePageLanguages.Label = currentLanguage;

                bool isLocal = mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal();

                this.mMetricUnit = settingData.LengthMetricUnit;
                // The device-type switch follows the live unit check, not a stored setting.
                this.uiDeviceType =  (isLocal)? SYNELOR_DeviceType.LocalDevice: SYNELOR_DeviceType.RemoteDevice;

                // On a remote unit the length-unit row is disabled and AutoCheck is turned off on
                // its switch. The switch still shows the fetched unit.
                if (!isLocal)
                {
                    this.optionLabelLengthUnit.Enabled = false;
                    uiSwitchLengthUnit.AutoCheck = false;
                }           

                // The plot-direction switch is filled only on a local unit. This matches
                // ProcessBeforeHide, which saves it only on a local unit.
                if (isLocal) //No display of plot direction for remote sigma or other remote devices
                {                   
                    this.mPlotDirection = settingData.plotDirection;
                }    
               }
        }

        /// <summary>
        /// Saves only on a local unit. It fetches the current data and overwrites just the length
        /// unit and plot direction, so every other field keeps its stored value. The data is
        /// written to memory and file first and then pushed to the remote side, so the push follows
        /// the saved state.
        /// </summary>
        public void ProcessBeforeHide()
        {
            if (mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal())
            {
               SystemSettingsData settingData = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();
               settingData.LengthMetricUnit = this.mMetricUnit;   
               settingData.plotDirection = this.mPlotDirection;                
               mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(settingData);
               mAbstractActionController.ModelMediatorFacade.PushMessageController.PushSettingsToRemote();
            }
        }

        /// <summary>
        /// Passes SetupBeforeShow as a delegate, along with this view, to ViewUtility, which
        /// decides whether to run it. Any refresh still goes through the lock.
        /// </summary>
        public void AutoRefreshDisplay()
        {
            ViewUtility.AutoRefreshDisplayIfVisible(SetupBeforeShow,this);           
        }

        /// <summary>
        /// Reapplies theme styling and reloads every caption from langMgr. The overload that takes
        /// 32 is used for some longer captions. Captions for the plot-direction, date/time and
        /// storage items are set only when IsLocal() is true, matching the removals in
        /// initThemesLocal.
        /// </summary>
        public void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            bool isLocal = mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal();

            ThemeManager.applyUITabPanelTheme(this.uiTabPanelSystemSetting);
            ThemeManager.applyUITabPageTheme(this.uiTabPageSystemSetting1);
            ThemeManager.applyUITabPageTheme(this.uiTabPageSystemSetting2);

            ThemeManager.applyUIOptionViewTheme(this.uiOptionViewSystemSetting1);
            ThemeManager.applyUIOptionViewTheme(this.uiOptionViewSystemSetting2);

            ThemeManager.applyOptionBasePageTheme(this.optionBasePageAudio);
            ThemeManager.applyOptionBasePageTheme(this.optionBasePageAutoPowerOff);
            ThemeManager.applyOptionBasePageTheme(this.optionBasePageSleepInterval);
            
            this.optionSectionDeviceSettings.Text = langMgr.GetString(LanguageKey.headerSectionDeviceSettings);
            this.optionLabelLengthUnit.Text = langMgr.GetString(LanguageKey.deviceLengthUnit);
         
            this.optionSectionTimingSettings.Text = langMgr.GetString(LanguageKey.headerSectionTimingSettings, 32);
            this.optionBasePageSleepInterval.Text = langMgr.GetString(LanguageKey.deviceSleepInterval, 32);
            this.optionBasePageAutoPowerOff.Text = langMgr.GetString(LanguageKey.deviceAutoPowerOff);

            this.optionSectionSound.Text = langMgr.GetString(LanguageKey.headerSound);
           

            this.optionBasePageAudio.Text = langMgr.GetString(LanguageKey.deviceAudio);

            if (isLocal)
            {
                this.optionLabelPlotDirection.Text = langMgr.GetString(LanguageKey.devicePlotDir);
            }
            this.optionSectionClockLanguages.Text = langMgr.GetString(LanguageKey.headerClockLanguage);
            ThemeManager.applyOptionBasePageTheme(this.optionBasePageLanguages);
            this.optionBasePageLanguages.Text = langMgr.GetString(LanguageKey.device1stLanguage);
            
            ThemeManager.applyOptionBasePageTheme(this.optionBasePageRestoreFactorySettings);
            this.optionBasePageRestoreFactorySettings.Text = langMgr.GetString(LanguageKey.miscRestoreFactorySetting, 32);

            this.optionSectionOthers.Text = langMgr.GetString(LanguageKey.headerOther);

            this.optionBasePageRestoreFactorySettings.Text = langMgr.GetString(LanguageKey.miscRestoreFactorySetting, 32);
            ThemeManager.applyOptionBasePageTheme(this.optionBasePageTouchScreenCalibration);
            this.optionBasePageTouchScreenCalibration.Text = langMgr.GetString(LanguageKey.miscCalibrateTouch, 32);

            ThemeManager.applyOptionBasePageTheme(this.optionBasePageBattery);
            this.optionBasePageBattery.Text = langMgr.GetString(LanguageKey.miscBatteryLevel);

            ThemeManager.applyOptionBasePageTheme(this.optionBasePageDeviceInfo);
            this.optionBasePageDeviceInfo.Text = langMgr.GetString(LanguageKey.miscDeviceInfo);

            if(isLocal)
            {
                ThemeManager.applyOptionBasePageTheme(this.optionBasePageDateTime);
                this.optionBasePageDateTime.Text = langMgr.GetString(LanguageKey.deviceClock);

                ThemeManager.applyOptionBasePageTheme(this.optionBasePageStorage);
                this.optionBasePageStorage.Text = langMgr.GetString(LanguageKey.miscStorage);
            }

            this.uiTabPageSystemSetting1.Text = langMgr.GetString(LanguageKey.headerSystemSetting1);
            this.uiTabPageSystemSetting2.Text = langMgr.GetString(LanguageKey.headerSystemSetting2);
            this.optionLabelDeviceType.Text = langMgr.GetString(LanguageKey.deviceTypeLabel);
        }
    }
}
