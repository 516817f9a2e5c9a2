namespace Sigma.View.Setup.SystemSettings
{
    partial class SystemSettingMenu
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiGridPanelButtonFooter = new Resco.UIElements.UIGridPanel();
            this.uiButton1 = new Resco.UIElements.UIButton();
            this.uiButton2 = new Resco.UIElements.UIButton();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.uiTabPanelSystemSetting = new Resco.UIElements.UITabPanel();
            this.uiTabPageSystemSetting1 = new Resco.UIElements.UITabPage();
            this.uiOptionViewSystemSetting1 = new Resco.UIElements.UIOptionView();
            this.optionSectionDeviceSettings = new Resco.UIElements.OptionSection();
            this.optionLabelLengthUnit = new Resco.UIElements.OptionLabel();
            this.optionLabelPlotDirection = new Resco.UIElements.OptionLabel();
            this.optionLabelDeviceType = new Resco.UIElements.OptionLabel();
            this.optionSectionTimingSettings = new Resco.UIElements.OptionSection();
            this.optionSectionSound = new Resco.UIElements.OptionSection();
            this.uiTabPageSystemSetting2 = new Resco.UIElements.UITabPage();
            this.uiOptionViewSystemSetting2 = new Resco.UIElements.UIOptionView();
            this.optionSectionClockLanguages = new Resco.UIElements.OptionSection();
            this.optionSectionOthers = new Resco.UIElements.OptionSection();
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.optionBasePageSleepInterval = new Resco.UIElements.OptionBasePage();
            this.optionBasePageAutoPowerOff = new Resco.UIElements.OptionBasePage();
            this.optionBasePageAudio = new Resco.UIElements.OptionBasePage();
            this.uiSwitchLengthUnit = new Resco.UIElements.UISwitchButton();
            this.uiSwitchButtonPlotDir = new Resco.UIElements.UISwitchButton();
            this.uiSwitchButtonDeviceType = new Resco.UIElements.UISwitchButton();
            this.optionBasePageDateTime = new Resco.UIElements.OptionBasePage();
            this.optionBasePageLanguages = new Resco.UIElements.OptionBasePage();
            this.optionBasePageStorage = new Resco.UIElements.OptionBasePage();
            this.optionBasePageBattery = new Resco.UIElements.OptionBasePage();
            this.optionBasePageRestoreFactorySettings = new Resco.UIElements.OptionBasePage();
            this.optionBasePageTouchScreenCalibration = new Resco.UIElements.OptionBasePage();
            this.optionBasePageDeviceInfo = new Resco.UIElements.OptionBasePage();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.Children.Add(this.uiGridPanelButtonFooter, 0, 1);
            this.uiGridPanel.Children.Add(this.uiTabPanelSystemSetting, 0, 0);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 450);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(60, Resco.UIElements.GridLineValueType.Pixel, true));
            // 
            // uiGridPanelButtonFooter
            // 
            this.uiGridPanelButtonFooter.Children.Add(this.uiButton1, 2, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButton2, 1, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelButtonFooter.Name = "uiGridPanelButtonFooter";
            this.uiGridPanelButtonFooter.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // uiButton1
            // 
            this.uiButton1.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButton1.IsFocusable = false;
            this.uiButton1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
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
            // uiButtonBack
            // 
            this.uiButtonBack.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonBack.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonBack.IsFocusable = false;
            this.uiButtonBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonBack.Name = "uiButtonBack";
            this.uiButtonBack.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonBack.TabIndex = 2;
            // 
            // uiTabPanelSystemSetting
            // 
            this.uiTabPanelSystemSetting.BackColor = System.Drawing.Color.Transparent;
            this.uiTabPanelSystemSetting.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiTabPanelSystemSetting.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiTabPanelSystemSetting.Name = "uiTabPanelSystemSetting";
            this.uiTabPanelSystemSetting.TabIndex = 1;
            this.uiTabPanelSystemSetting.TabPages.Add(this.uiTabPageSystemSetting1);
            this.uiTabPanelSystemSetting.TabPages.Add(this.uiTabPageSystemSetting2);
            this.uiTabPanelSystemSetting.TabPagesAnimationDuration = 0;
            this.uiTabPanelSystemSetting.TabPagesSize = 40;
            // 
            // uiTabPageSystemSetting1
            // 
            this.uiTabPageSystemSetting1.Children.Add(this.uiOptionViewSystemSetting1);
            this.uiTabPageSystemSetting1.Children.Add(this.uiSwitchLengthUnit);
            this.uiTabPageSystemSetting1.Children.Add(this.uiSwitchButtonPlotDir);
            this.uiTabPageSystemSetting1.Children.Add(this.uiSwitchButtonDeviceType);
            this.uiTabPageSystemSetting1.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiTabPageSystemSetting1.Name = "uiTabPageSystemSetting1";
            this.uiTabPageSystemSetting1.Text = "Settings 1";
            // 
            // uiOptionViewSystemSetting1
            // 
            this.uiOptionViewSystemSetting1.EnableScroll = false;
            this.uiOptionViewSystemSetting1.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiOptionViewSystemSetting1.HeaderFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.uiOptionViewSystemSetting1.HeaderForeColor = System.Drawing.Color.Cyan;
            this.uiOptionViewSystemSetting1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 19, 272, 331);
            this.uiOptionViewSystemSetting1.Name = "uiOptionViewSystemSetting1";
            this.uiOptionViewSystemSetting1.PageAnimationDelay = 0;
            this.uiOptionViewSystemSetting1.RowColor = System.Drawing.Color.Transparent;
            this.uiOptionViewSystemSetting1.RowHeight = 40;
            this.uiOptionViewSystemSetting1.Sections.Add(this.optionSectionDeviceSettings);
            this.uiOptionViewSystemSetting1.Sections.Add(this.optionSectionTimingSettings);
            this.uiOptionViewSystemSetting1.Sections.Add(this.optionSectionSound);
            // 
            // optionSectionDeviceSettings
            // 
            this.optionSectionDeviceSettings.Items.Add(this.optionLabelLengthUnit);
            this.optionSectionDeviceSettings.Items.Add(this.optionLabelPlotDirection);
            this.optionSectionDeviceSettings.Items.Add(this.optionLabelDeviceType);
            this.optionSectionDeviceSettings.Name = "optionSectionDeviceSettings";
            this.optionSectionDeviceSettings.Spacing = 5;
            this.optionSectionDeviceSettings.Text = "Device Settings";
            // 
            // optionLabelLengthUnit
            // 
            this.optionLabelLengthUnit.Name = "optionLabelLengthUnit";
            this.optionLabelLengthUnit.Text = "Length Unit";
            // 
            // optionLabelPlotDirection
            // 
            this.optionLabelPlotDirection.Name = "optionLabelPlotDirection";
            this.optionLabelPlotDirection.Text = "Plot Direction";
            // 
            // optionLabelDeviceType
            // 
            this.optionLabelDeviceType.Name = "optionLabelDeviceType";
            this.optionLabelDeviceType.Text = "Device Type";
            // 
            // optionSectionTimingSettings
            // 
            this.optionSectionTimingSettings.Items.Add(this.optionBasePageSleepInterval);
            this.optionSectionTimingSettings.Items.Add(this.optionBasePageAutoPowerOff);
            this.optionSectionTimingSettings.Name = "optionSectionTimingSettings";
            this.optionSectionTimingSettings.Spacing = 5;
            this.optionSectionTimingSettings.Text = "Timing Settings";
            // 
            // optionSectionSound
            // 
            this.optionSectionSound.Items.Add(this.optionBasePageAudio);
            this.optionSectionSound.Name = "optionSectionSound";
            this.optionSectionSound.Spacing = 5;
            this.optionSectionSound.Text = "Sound Settings";
            // 
            // uiTabPageSystemSetting2
            // 
            this.uiTabPageSystemSetting2.Children.Add(this.uiOptionViewSystemSetting2);
            this.uiTabPageSystemSetting2.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiTabPageSystemSetting2.Name = "uiTabPageSystemSetting2";
            this.uiTabPageSystemSetting2.Text = "Settings 2";
            // 
            // uiOptionViewSystemSetting2
            // 
            this.uiOptionViewSystemSetting2.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiOptionViewSystemSetting2.HeaderFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.uiOptionViewSystemSetting2.HeaderForeColor = System.Drawing.Color.Cyan;
            this.uiOptionViewSystemSetting2.LabelFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiOptionViewSystemSetting2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 350);
            this.uiOptionViewSystemSetting2.Name = "uiOptionViewSystemSetting2";
            this.uiOptionViewSystemSetting2.PageAnimationDelay = 0;
            this.uiOptionViewSystemSetting2.RowColor = System.Drawing.Color.Transparent;
            this.uiOptionViewSystemSetting2.RowHeight = 40;
            this.uiOptionViewSystemSetting2.Sections.Add(this.optionSectionClockLanguages);
            this.uiOptionViewSystemSetting2.Sections.Add(this.optionSectionOthers);
            // 
            // optionSectionClockLanguages
            // 
            this.optionSectionClockLanguages.Items.Add(this.optionBasePageDateTime);
            this.optionSectionClockLanguages.Items.Add(this.optionBasePageLanguages);
            this.optionSectionClockLanguages.Name = "optionSectionClockLanguages";
            this.optionSectionClockLanguages.Spacing = 5;
            this.optionSectionClockLanguages.Text = "Clock & Languages";
            // 
            // optionSectionOthers
            // 
            this.optionSectionOthers.Items.Add(this.optionBasePageStorage);
            this.optionSectionOthers.Items.Add(this.optionBasePageBattery);
            this.optionSectionOthers.Items.Add(this.optionBasePageRestoreFactorySettings);
            this.optionSectionOthers.Items.Add(this.optionBasePageTouchScreenCalibration);
            this.optionSectionOthers.Items.Add(this.optionBasePageDeviceInfo);
            this.optionSectionOthers.Name = "optionSectionOthers";
            this.optionSectionOthers.Spacing = 5;
            this.optionSectionOthers.Text = "Others";
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.DimGray;
            this.uiElementPanelControl.Children.Add(this.uiGridPanel);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 450);
            // 
            // optionBasePageSleepInterval
            // 
            this.optionBasePageSleepInterval.Label = "10 Mins";
            this.optionBasePageSleepInterval.Name = "optionBasePageSleepInterval";
            this.optionBasePageSleepInterval.OptionLabelType = (Resco.UIElements.OptionLabelType)4;
            this.optionBasePageSleepInterval.Text = "Sleep Interval";
            // 
            // optionBasePageAutoPowerOff
            // 
            this.optionBasePageAutoPowerOff.Label = "30 Mins";
            this.optionBasePageAutoPowerOff.Name = "optionBasePageAutoPowerOff";
            this.optionBasePageAutoPowerOff.OptionLabelType = (Resco.UIElements.OptionLabelType)4;
            this.optionBasePageAutoPowerOff.Text = "Auto Power Off";
            // 
            // optionBasePageAudio
            // 
            this.optionBasePageAudio.Name = "optionBasePageAudio";
            this.optionBasePageAudio.Text = "Audio";
            // 
            // uiSwitchLengthUnit
            // 
            this.uiSwitchLengthUnit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 190, 33, 0, 0, 75, 24);
            this.uiSwitchLengthUnit.Name = "uiSwitchLengthUnit";
            this.uiSwitchLengthUnit.TabIndex = 1;
            // 
            // uiSwitchButtonPlotDir
            // 
            this.uiSwitchButtonPlotDir.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 190, 72, 0, 0, 75, 24);
            this.uiSwitchButtonPlotDir.Name = "uiSwitchButtonPlotDir";
            this.uiSwitchButtonPlotDir.TabIndex = 2;
            // 
            // uiSwitchButtonDeviceType
            // 
            this.uiSwitchButtonDeviceType.IsFocusable = false;
            this.uiSwitchButtonDeviceType.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 190, 111, 0, 0, 75, 24);
            this.uiSwitchButtonDeviceType.Name = "uiSwitchButtonDeviceType";
            this.uiSwitchButtonDeviceType.TabIndex = 3;
            // 
            // optionBasePageDateTime
            // 
            this.optionBasePageDateTime.Name = "optionBasePageDateTime";
            this.optionBasePageDateTime.Text = "Date & Time";
            // 
            // optionBasePageLanguages
            // 
            this.optionBasePageLanguages.Label = "English";
            this.optionBasePageLanguages.Name = "optionBasePageLanguages";
            this.optionBasePageLanguages.OptionLabelType = (Resco.UIElements.OptionLabelType)4;
            this.optionBasePageLanguages.Text = "Languages";
            // 
            // optionBasePageStorage
            // 
            this.optionBasePageStorage.Name = "optionBasePageStorage";
            this.optionBasePageStorage.Text = "Storage";
            // 
            // optionBasePageBattery
            // 
            this.optionBasePageBattery.Name = "optionBasePageBattery";
            this.optionBasePageBattery.Text = "Battery";
            // 
            // optionBasePageRestoreFactorySettings
            // 
            this.optionBasePageRestoreFactorySettings.Name = "optionBasePageRestoreFactorySettings";
            this.optionBasePageRestoreFactorySettings.Text = "Restore Factory Settings";
            // 
            // optionBasePageTouchScreenCalibration
            // 
            this.optionBasePageTouchScreenCalibration.Name = "optionBasePageTouchScreenCalibration";
            this.optionBasePageTouchScreenCalibration.Text = "Touch Screen Calibration";
            // 
            // optionBasePageDeviceInfo
            // 
            this.optionBasePageDeviceInfo.Name = "optionBasePageDeviceInfo";
            this.optionBasePageDeviceInfo.Text = "Device Info";
            // 
            // SystemSettingMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "SystemSettingMenu";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.UIElements.UIGridPanel uiGridPanel;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private Resco.UIElements.UIGridPanel uiGridPanelButtonFooter;
        private Resco.UIElements.UIButton uiButton1;
        private Resco.UIElements.UIButton uiButton2;
        private Resco.UIElements.UIButton uiButtonBack;
        private Resco.UIElements.UITabPanel uiTabPanelSystemSetting;
        private Resco.UIElements.UITabPage uiTabPageSystemSetting1;
        private Resco.UIElements.UITabPage uiTabPageSystemSetting2;
        private Resco.UIElements.UIOptionView uiOptionViewSystemSetting1;
        private Resco.UIElements.OptionSection optionSectionDeviceSettings;
        private Resco.UIElements.OptionSection optionSectionTimingSettings;
        private Resco.UIElements.OptionBasePage optionBasePageSleepInterval;
        private Resco.UIElements.OptionBasePage optionBasePageAutoPowerOff;
        private Resco.UIElements.OptionSection optionSectionSound;
        private Resco.UIElements.OptionBasePage optionBasePageAudio;
        private Resco.UIElements.UIOptionView uiOptionViewSystemSetting2;
        private Resco.UIElements.OptionSection optionSectionClockLanguages;
        private Resco.UIElements.OptionBasePage optionBasePageDateTime;
        private Resco.UIElements.OptionBasePage optionBasePageLanguages;
        private Resco.UIElements.OptionSection optionSectionOthers;
        private Resco.UIElements.OptionBasePage optionBasePageStorage;
        private Resco.UIElements.OptionBasePage optionBasePageBattery;
        private Resco.UIElements.OptionBasePage optionBasePageRestoreFactorySettings;
        private Resco.UIElements.OptionBasePage optionBasePageTouchScreenCalibration;
        private Resco.UIElements.OptionBasePage optionBasePageDeviceInfo;
        private Resco.UIElements.OptionLabel optionLabelLengthUnit;
        private Resco.UIElements.UISwitchButton uiSwitchLengthUnit;
        private Resco.UIElements.OptionLabel optionLabelPlotDirection;
        private Resco.UIElements.UISwitchButton uiSwitchButtonPlotDir;
        private Resco.UIElements.OptionLabel optionLabelDeviceType;
        private Resco.UIElements.UISwitchButton uiSwitchButtonDeviceType;
    }
}
