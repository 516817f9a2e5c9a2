/*
 * Lets the user pick a sleep interval and an auto power off interval from two list views, and
 * stores both in the system settings. Two lookup tables pair each list row index with a minute
 * value. SetupBeforeShow uses them to select the rows that match the stored minutes. Confirm uses
 * them to turn the selected rows back into minutes, then saves, applies the settings and returns
 * to the previous page. ChangeFontAndDisplayText refills the list texts with localized strings, so
 * its row order must stay in step with the index constants.
 */
namespace Sigma.View.Setup.SystemSettings
{
    using Sigma.Model.Data;
    using Sigma.Model.Interfaces;
    using Sigma.Model.Localization;
    using Sigma.Model.Mediator;
    using Sigma.Model.Utilities;
    using Sigma.View.Common;
    using Sigma.View.Skins;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Resco.UIElements;

    public class TimingSetupMenu : CommonView, IViewCommonSetupBeforeShow, IChangeThemeDynamic
    {
        private IContainer components;
        /// <summary>
        /// Held while Confirm runs, so a second click during that time does not save and navigate
        /// back again.
        /// </summary>
        private InterLocker confirmLock = new InterLocker();

        /// <summary>
        /// Builds the designer layout first, because the later steps theme and wire controls that
        /// InitializeComponent creates.
        /// </summary>
        public TimingSetupMenu()
        {
            InitializeComponent();
            initControls();
            initThemesLocal();
            initEvents();
            initDataSource();
        }

	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && (components != null))
		    {
			    components.Dispose();
		    }
		    base.Dispose(disposing);
	    }

	    #region Designer Code
	    private void InitializeComponent()
	    {
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiGridPanelButtonFooter = new Resco.UIElements.UIGridPanel();
            this.uiButtonConfirm = new Resco.UIElements.UIButton();
            this.uiButton2 = new Resco.UIElements.UIButton();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.uiGridPanelBody = new Resco.UIElements.UIGridPanel();
            this.uiPanelSleepInterval = new Resco.UIElements.UIPanel();
            this.uiLabelSleepIntervalTitle = new Resco.UIElements.UILabel();
            this.uiListViewSleepInterval = new Resco.UIElements.UIListView();
            this.uiScrollBarSleepInterval = new Resco.UIElements.UIScrollBar();
            this.uiPanelAutoPowerOff = new Resco.UIElements.UIPanel();
            this.uiLabelAutoPowerOffTitle = new Resco.UIElements.UILabel();
            this.uiListViewAutoPowerOff = new Resco.UIElements.UIListView();
            this.uiScrollBarAutoPowerOff = new Resco.UIElements.UIScrollBar();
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
            this.uiGridPanel.Children.Add(this.uiGridPanelBody, 0, 0);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 450);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(60D, Resco.UIElements.GridLineValueType.Pixels, true));
            // 
            // uiGridPanelButtonFooter
            // 
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonConfirm, 2, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButton2, 1, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanelButtonFooter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelButtonFooter.Name = "uiGridPanelButtonFooter";
            this.uiGridPanelButtonFooter.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonConfirm.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonConfirm.IsFocusable = false;
            this.uiButtonConfirm.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonConfirm.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.uiButtonConfirm.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButtonConfirm_Click);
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
            // uiGridPanelBody
            // 
            this.uiGridPanelBody.Children.Add(this.uiPanelSleepInterval, 0, 0);
            this.uiGridPanelBody.Children.Add(this.uiPanelAutoPowerOff, 0, 1);
            this.uiGridPanelBody.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanelBody.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiGridPanelBody.Name = "uiGridPanelBody";
            this.uiGridPanelBody.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanelBody.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanelBody.TabIndex = 1;
            // 
            // uiPanelSleepInterval
            // 
            this.uiPanelSleepInterval.BorderColor = System.Drawing.Color.Silver;
            this.uiPanelSleepInterval.BorderThickness = 2;
            this.uiPanelSleepInterval.Children.Add(this.uiLabelSleepIntervalTitle);
            this.uiPanelSleepInterval.Children.Add(this.uiListViewSleepInterval);
            this.uiPanelSleepInterval.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 195);
            this.uiPanelSleepInterval.Name = "uiPanelSleepInterval";
            this.uiPanelSleepInterval.Padding = new Resco.UIElements.Thickness(2);
            this.uiPanelSleepInterval.RoundedCornerRadius = 10;
            // 
            // uiLabelSleepIntervalTitle
            // 
            this.uiLabelSleepIntervalTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.uiLabelSleepIntervalTitle.ForeColor = System.Drawing.Color.Cyan;
            this.uiLabelSleepIntervalTitle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 9, 0, 0, 128, 20);
            this.uiLabelSleepIntervalTitle.Name = "uiLabelSleepIntervalTitle";
            this.uiLabelSleepIntervalTitle.Text = "Sleep Interval";
            // 
            // uiListViewSleepInterval
            // 
            this.uiListViewSleepInterval.BackColor = System.Drawing.Color.Transparent;
            this.uiListViewSleepInterval.BorderColor = System.Drawing.Color.Silver;
            this.uiListViewSleepInterval.CellMinimumSize = new System.Drawing.Size(30, 40);
            this.uiListViewSleepInterval.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiListViewSleepInterval.ForeColor = System.Drawing.Color.White;
            this.uiListViewSleepInterval.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 30, 0, 0, 245, 151);
            this.uiListViewSleepInterval.Name = "uiListViewSleepInterval";
            this.uiListViewSleepInterval.ScrollBarsMode = Resco.UIElements.ScrollBarsMode.AutoVertical;
            this.uiListViewSleepInterval.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.uiListViewSleepInterval.SelectedFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.uiListViewSleepInterval.StringData = new string[] {
        "Never Sleep",
        "10 Minutes",
        "5 Minutes",
        "3 Minutes",
        "1 Minutes"};
            this.uiListViewSleepInterval.TabIndex = 2;
            this.uiListViewSleepInterval.VerticalScrollBarSize = 30;
            this.uiListViewSleepInterval.VerticalScroller = this.uiScrollBarSleepInterval;
            // 
            // uiScrollBarSleepInterval
            // 
            this.uiScrollBarSleepInterval.ArrowButtonsLayout = Resco.UIElements.ScrollBarArrowButtonsLayout.Opposite;
            this.uiScrollBarSleepInterval.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Black, Resco.Drawing.FillDirection.Horizontal);
            this.uiScrollBarSleepInterval.DownButton.Visible = false;
            this.uiScrollBarSleepInterval.LargeChange = 230;
            this.uiScrollBarSleepInterval.MinimalThumbSize = 40;
            this.uiScrollBarSleepInterval.Name = "uiScrollBarSleepInterval";
            this.uiScrollBarSleepInterval.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.uiScrollBarSleepInterval.SmallChange = 230;
            this.uiScrollBarSleepInterval.UpButton.Visible = false;
            // 
            // uiPanelAutoPowerOff
            // 
            this.uiPanelAutoPowerOff.BorderColor = System.Drawing.Color.Silver;
            this.uiPanelAutoPowerOff.BorderThickness = 2;
            this.uiPanelAutoPowerOff.Children.Add(this.uiLabelAutoPowerOffTitle);
            this.uiPanelAutoPowerOff.Children.Add(this.uiListViewAutoPowerOff);
            this.uiPanelAutoPowerOff.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 195);
            this.uiPanelAutoPowerOff.Name = "uiPanelAutoPowerOff";
            this.uiPanelAutoPowerOff.Padding = new Resco.UIElements.Thickness(2);
            this.uiPanelAutoPowerOff.RoundedCornerRadius = 10;
            this.uiPanelAutoPowerOff.TabIndex = 1;
            // 
            // uiLabelAutoPowerOffTitle
            // 
            this.uiLabelAutoPowerOffTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.uiLabelAutoPowerOffTitle.ForeColor = System.Drawing.Color.Cyan;
            this.uiLabelAutoPowerOffTitle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 9, 0, 0, 138, 20);
            this.uiLabelAutoPowerOffTitle.Name = "uiLabelAutoPowerOffTitle";
            this.uiLabelAutoPowerOffTitle.Text = "Auto Power Off";
            // 
            // uiListViewAutoPowerOff
            // 
            this.uiListViewAutoPowerOff.BackColor = System.Drawing.Color.Transparent;
            this.uiListViewAutoPowerOff.BorderColor = System.Drawing.Color.Silver;
            this.uiListViewAutoPowerOff.CellMinimumSize = new System.Drawing.Size(30, 40);
            this.uiListViewAutoPowerOff.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.uiListViewAutoPowerOff.ForeColor = System.Drawing.Color.White;
            this.uiListViewAutoPowerOff.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 30, 0, 0, 247, 150);
            this.uiListViewAutoPowerOff.Name = "uiListViewAutoPowerOff";
            this.uiListViewAutoPowerOff.ScrollBarsMode = Resco.UIElements.ScrollBarsMode.AutoVertical;
            this.uiListViewAutoPowerOff.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.uiListViewAutoPowerOff.SelectedFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.uiListViewAutoPowerOff.StringData = new string[] {
        "Never Power Off",
        "30 Minutes",
        "20 Minutes",
        "10 Minutes",
        "5 Minutes"};
            this.uiListViewAutoPowerOff.TabIndex = 2;
            this.uiListViewAutoPowerOff.VerticalScrollBarSize = 30;
            this.uiListViewAutoPowerOff.VerticalScroller = this.uiScrollBarAutoPowerOff;
            // 
            // uiScrollBarAutoPowerOff
            // 
            this.uiScrollBarAutoPowerOff.ArrowButtonsLayout = Resco.UIElements.ScrollBarArrowButtonsLayout.Opposite;
            this.uiScrollBarAutoPowerOff.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Black, Resco.Drawing.FillDirection.Horizontal);
            this.uiScrollBarAutoPowerOff.DownButton.Visible = false;
            this.uiScrollBarAutoPowerOff.LargeChange = 230;
            this.uiScrollBarAutoPowerOff.MinimalThumbSize = 40;
            this.uiScrollBarAutoPowerOff.Name = "uiScrollBarAutoPowerOff";
            this.uiScrollBarAutoPowerOff.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.uiScrollBarAutoPowerOff.SmallChange = 230;
            this.uiScrollBarAutoPowerOff.UpButton.Visible = false;
            // 
            // TimingSetupMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "TimingSetupMenu";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private UIGridPanel uiGridPanel;
        private UIGridPanel uiGridPanelButtonFooter;
        private UIButton uiButtonConfirm;
        private UIButton uiButton2;
        private UIButton uiButtonBack;
        private UIGridPanel uiGridPanelBody;
        private UIPanel uiPanelSleepInterval;
        private UILabel uiLabelSleepIntervalTitle;
        private UIPanel uiPanelAutoPowerOff;
        private UIListView uiListViewSleepInterval;
        private UILabel uiLabelAutoPowerOffTitle;
        private UIListView uiListViewAutoPowerOff;
        private UIScrollBar uiScrollBarSleepInterval;
        private UIScrollBar uiScrollBarAutoPowerOff;
        #endregion

        #region Initializers
        /// <summary>
        /// Applies theme colors to the panel, the footer buttons, both group panels and both scroll
        /// bars, then sets the footer images. The middle footer button gets a theme but no image.
        /// </summary>
        public void initThemesLocal()
        {
            ThemeManager.applyUIElementControlTheme(this.uiElementPanelControl);

            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonConfirm);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButton2);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);

            ThemeManager.applyUIPanelTheme(this.uiPanelSleepInterval);

            ThemeManager.applyUIPanelTheme(this.uiPanelAutoPowerOff);

            ThemeManager.applyUIScrollBarTheme(this.uiScrollBarSleepInterval);

            ThemeManager.applyUIScrollBarTheme(this.uiScrollBarAutoPowerOff);

            // Initialize Footer Images and Texts
            this.uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Back);
            this.uiButtonConfirm.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
        }

        public void initControls()
        {

        }

        /// <summary>
        /// Only the Back handler is attached here; the Confirm handler is attached in
        /// InitializeComponent.
        /// </summary>
        public void initEvents()
        {
            this.uiButtonBack.Click += new UIMouseEventHandler(this.uiButtonBack_Click);
        }

        public void initDataSource()
        {

        }
        #endregion

        #region Events
        /// <summary>
        /// Returns to the previous page without saving either selection.
        /// </summary>
        private void uiButtonBack_Click(object sender, UIMouseEventArgs e)
        {
            mIStateMachineController.BackPrevUIState(); // Back to previous page
        }

        private void uiButtonConfirm_Click(object sender, UIMouseEventArgs e)
        {
            // When the lock is already held, the click does nothing; otherwise Confirm runs and
            // the lock is released afterwards.
            if (confirmLock.CheckLockAndSetIfFree())
            {
                Confirm();
                confirmLock.ReleaseLock();
            }
        }
        #endregion

        /// <summary>
        /// Pairs a list view row index with the minute value stored in the system settings.
        /// </summary>
        private class SleepAutoPowerIntervalData
        {
            public int index;
            public int interval;

            public SleepAutoPowerIntervalData(int idx, int interv)
            {
                index = idx;
                interval = interv;
            }
        }

        /// <summary>
        /// Row indices of the sleep list, in the same order as its strings in the designer and in
        /// ChangeFontAndDisplayText.
        /// </summary>
        private const int IDX_SLEEP_NEVER_SLEEP = 0;
        private const int IDX_SLEEP_10_MINS = 1;
        private const int IDX_SLEEP_5_MINS = 2;
        private const int IDX_SLEEP_3_MINS = 3;
        private const int IDX_SLEEP_1_MINS = 4;
        /// <summary>
        /// Builds a new table on each call; row 2, for example, maps to 5 minutes.
        /// </summary>
        private List<SleepAutoPowerIntervalData> GetListSleepInterval()
        {
            List<SleepAutoPowerIntervalData> lst = new List<SleepAutoPowerIntervalData>()
            {
                new SleepAutoPowerIntervalData(IDX_SLEEP_NEVER_SLEEP, SystemSettingsOps.NEVER_SLEEP),
                new SleepAutoPowerIntervalData(IDX_SLEEP_10_MINS, 10),
                new SleepAutoPowerIntervalData(IDX_SLEEP_5_MINS, 5),
                new SleepAutoPowerIntervalData(IDX_SLEEP_3_MINS, 3),
                new SleepAutoPowerIntervalData(IDX_SLEEP_1_MINS, 1),
            };
            return lst;
        }

        /// <summary>
        /// Row indices of the auto power off list, in the same order as its displayed strings.
        /// </summary>
        private const int IDX_POWER_NEVER_SLEEP = 0;
        private const int IDX_POWER_30_MINS = 1;
        private const int IDX_POWER_20_MINS = 2;
        private const int IDX_POWER_10_MINS = 3;
        private const int IDX_POWER_5_MINS = 4;
        /// <summary>
        /// Has the same shape as the sleep table but with longer times; row 1 maps to 30 minutes.
        /// </summary>
        private List<SleepAutoPowerIntervalData> GetListAutoPowerOffInterval()
        {
            List<SleepAutoPowerIntervalData> lst = new List<SleepAutoPowerIntervalData>()
            {
                new SleepAutoPowerIntervalData(IDX_POWER_NEVER_SLEEP, SystemSettingsOps.NEVER_POWER_OFF),
                new SleepAutoPowerIntervalData(IDX_POWER_30_MINS, 30),
                new SleepAutoPowerIntervalData(IDX_POWER_20_MINS, 20),
                new SleepAutoPowerIntervalData(IDX_POWER_10_MINS, 10),
                new SleepAutoPowerIntervalData(IDX_POWER_5_MINS, 5),
            };
            return lst;
        }

        /// <summary>
        /// Example: sleep row 3 and power row 1 become 3 and 30 minutes, which are written as bytes
        /// into the settings.
        /// </summary>
        private void Confirm()
        {
            int sleepInterval = this.uiListViewSleepInterval.SelectedIndex;
            int autoPowerOffInterval = this.uiListViewAutoPowerOff.SelectedIndex;

            // Stays 0 when the selected index matches no table entry.
            int sleepIntervalValue = 0;
            int autoPowerOffIntervalValue = 0;

            List<SleepAutoPowerIntervalData> sleepLst = GetListSleepInterval();
            List<SleepAutoPowerIntervalData> autoPowerOffLst = GetListAutoPowerOffInterval();

            // The break stops at the first match; the table indices are distinct, so at most one
            // entry can match.
            foreach (SleepAutoPowerIntervalData data in sleepLst)
            {
                if(data.index == sleepInterval)
                {
                    sleepIntervalValue = data.interval;
                    break;
                }
            }

            foreach (SleepAutoPowerIntervalData data in autoPowerOffLst)
            {
                if (data.index == autoPowerOffInterval)
                {
                    autoPowerOffIntervalValue = data.interval;
                    break;
                }
            }

            {
                // Fetches the current settings, so the fields not set here are pushed back as they
                // were fetched.
                SystemSettingsData dataSystemSettings = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();
                // The byte cast keeps only the low 8 bits; the numeric minute entries all fit.
                dataSystemSettings.AutoPowerOffInterval = (byte)autoPowerOffIntervalValue;
                dataSystemSettings.SleepInterval = (byte)sleepIntervalValue;

                // Save Data
                mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(dataSystemSettings);
                mAbstractActionController.ModelMediatorFacade.SystemSettingsOps.SetSleepAndAutoPowerOff();

                // Back to Previous Page
                mIStateMachineController.BackPrevUIState();
            }
        }

        /// <summary>
        /// Selects, in each list, the row whose table minutes equal the stored value; for example,
        /// a stored sleep value of 5 selects row 2. A stored value that matches no table entry
        /// leaves that list's selection as it was.
        /// </summary>
        public void SetupBeforeShow()
        {
            SystemSettingsData dataSystemSettings = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            int autoPowerOffInterval = dataSystemSettings.AutoPowerOffInterval;
            int sleepInterval = dataSystemSettings.SleepInterval;
            List<SleepAutoPowerIntervalData> sleepLst = GetListSleepInterval();
            List<SleepAutoPowerIntervalData> autoPowerOffLst = GetListAutoPowerOffInterval();

            foreach (SleepAutoPowerIntervalData data in sleepLst)
            {
                if (data.interval == sleepInterval)
                {
                    this.uiListViewSleepInterval.SelectedIndex = data.index;
                    break;
                }
            }

            foreach (SleepAutoPowerIntervalData data in autoPowerOffLst)
            {
                if (data.interval == autoPowerOffInterval)
                {
                    this.uiListViewAutoPowerOff.SelectedIndex = data.index;
                    break;
                }
            }

        }

        /// <summary>
        /// Re-themes the titles and lists and replaces their texts with localized strings; the
        /// minute strings are fetched once and shared between both lists.
        /// </summary>
        public void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            ThemeManager.applyUILabelHeaderTheme(uiLabelSleepIntervalTitle);
            ThemeManager.applyUILabelHeaderTheme(uiLabelAutoPowerOffTitle);

            ThemeManager.applyUIListViewTheme(uiListViewSleepInterval, true);
            ThemeManager.applyUIListViewTheme(uiListViewAutoPowerOff, true);

            this.uiLabelSleepIntervalTitle.Text = langMgr.GetString(LanguageKey.LS_SLEEP_INTERVAL);
            this.uiLabelAutoPowerOffTitle.Text = langMgr.GetString(LanguageKey.LS_AUTO_POWER_OFF);

            string strIn30Minutes = langMgr.GetString(LanguageKey.LS_IN_30_MINUTES);
            string strIn20Minutes = langMgr.GetString(LanguageKey.LS_IN_20_MINUTES);
            string strIn10Minutes = langMgr.GetString(LanguageKey.LS_IN_10_MINUTES);
            string strIn5Minutes = langMgr.GetString(LanguageKey.LS_IN_5_MINUTES);
            string strIn3Minutes = langMgr.GetString(LanguageKey.LS_IN_3_MINUTES);
            string strIn1Minute = langMgr.GetString(LanguageKey.LS_IN_1_MINUTE);

            // Order must match the IDX_SLEEP constants, since Confirm and SetupBeforeShow map by
            // row position.
            this.uiListViewSleepInterval.StringData = new string[] 
            {   langMgr.GetString(LanguageKey.LS_NEVER_SLEEP),
                strIn10Minutes,
                strIn5Minutes,
                strIn3Minutes,
                strIn1Minute,
            };

            // Order must match the IDX_POWER constants; the 10 and 5 minute strings are shared
            // with the sleep list.
            this.uiListViewAutoPowerOff.StringData = new string[]
            {   langMgr.GetString(LanguageKey.LS_NEVER_POWER_OFF),
                strIn30Minutes,
                strIn20Minutes,
                strIn10Minutes,
                strIn5Minutes,
            };
        }


    }
}
