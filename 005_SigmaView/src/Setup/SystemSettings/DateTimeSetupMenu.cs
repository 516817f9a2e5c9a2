/*
 * Shows the unit's local time in a picker laid out in the system settings' date format. On Set it
 * writes the picked value back as the local time, refreshes the top bar clock if there is one, and
 * returns to the previous screen. The format and value are read again on each SetupBeforeShow, so
 * a format change in the settings shows on the next visit.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Setup.SystemSettings
{
    /// <summary>
    /// Date and Time screen: the unit's clock is
    /// shown in the date format of the system settings and set with Set; the status bar's clock
    /// follows.
    /// </summary>
    public class DateTimeSetupMenu : PlainScreen, IViewCommonSetupBeforeShow
    {
        private DateTimePicker uiDateTimePicker;
        private Button uiButtonSet;

        public DateTimeSetupMenu()
            : base(LanguageKey.DATE_AND_TIME)
        {
            uiDateTimePicker = new DateTimePicker();
            uiDateTimePicker.Size = new System.Drawing.Size(250, 30);
            // Format must be Custom for the CustomFormat set in SetupBeforeShow to take effect;
            // ShowUpDown replaces the drop-down calendar with spin arrows.
            uiDateTimePicker.Format = DateTimePickerFormat.Custom;
            uiDateTimePicker.ShowUpDown = true;
            uiPanelBody.Controls.Add(uiDateTimePicker);
            uiButtonSet = AddButton(LanguageKey.SET);
            uiButtonSet.Click += new System.EventHandler(this.uiButtonSet_Click);
        }

        public void SetupBeforeShow()
        {
            SystemSettingsData l_data = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            uiDateTimePicker.CustomFormat = mAbstractActionController.ModelMediatorFacade.SigmaDateTime.GetDateTimeStringFormat(l_data.DateTimeFormat, false);
            uiDateTimePicker.Value = mAbstractActionController.ModelMediatorFacade.SigmaDateTime.GetLocalTime();
        }

        private void uiButtonSet_Click(object sender, EventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.SigmaDateTime.SetLocalTime(uiDateTimePicker.Value);
            IViewTopBar l_topbar = mAbstractActionController.StrategyChanger.TopBarView;
            // The top bar may not exist. When it does, its clock is refreshed here so that it
            // reflects the new time.
            if (l_topbar != null) { l_topbar.RefreshDateTime(); }
            mIStateMachineController.BackPrevUIState();
        }
    }
}
