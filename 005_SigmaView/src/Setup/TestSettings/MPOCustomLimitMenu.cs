/*
 * Edits the maximum loss of the fiber limit in the test settings. SetupBeforeShow fills the box
 * with the stored value at two decimals. Save parses the value; on success it switches the fiber
 * test parameters to Custom, names the limit CUSTOM_LIMIT_NAME, stores the loss, clears the
 * per-kilometre loss, writes the settings to memory and file, and returns to the previous screen.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Base;
using Sigma.View.Common;

namespace Sigma.View.Setup.TestSettings
{
    /// <summary>
    /// MPO Custom Limit screen: the loss budget of a
    /// custom limit, typed in; saved, it is the limit of the next autotest, and the test settings
    /// test against custom parameters.
    /// </summary>
    public class MPOCustomLimitMenu : PlainScreen, IViewCommonSetupBeforeShow
    {
        /// <summary>
        /// The limit name stored on save; TestSetupMenuTypeA marks a limit as in use by comparing
        /// entries with this stored name.
        /// </summary>
        public const string CUSTOM_LIMIT_NAME = "MPO Custom";

        private TextBox uiTextBoxMaxLoss;
        private Button uiButtonSave;

        public MPOCustomLimitMenu()
            : base(LanguageKey.MPO_CUSTOM_LIMIT)
        {
            uiTextBoxMaxLoss = AddTextBox(LanguageKey.MAXIMUM_LOSS_DB, KeyboardMode.Numeric);
            uiButtonSave = AddButton(LanguageKey.SAVE);
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        public void SetupBeforeShow()
        {
            uiTextBoxMaxLoss.Text = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsFx.fiber_limit_data.maxLossDb.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            double maxLoss;
            // Zero, negative and unreadable values are refused. For example, "3.5" passes, while
            // "0" fails the range check and "3,5" fails to parse, because the invariant culture
            // has no comma decimal separator.
            if (!double.TryParse(uiTextBoxMaxLoss.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out maxLoss) || maxLoss <= 0)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.TYPE_MAXIMUM_LOSS));
                return;
            }
            ConsolidatedSettings s = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            s.TestSettingsFx.fiberTestParameters = FiberTestParameters.Custom;
            s.TestSettingsFx.fiber_limit_data.LimitName = CUSTOM_LIMIT_NAME;
            s.TestSettingsFx.fiber_limit_data.maxLossDb = maxLoss;
            // Set to null so that no per-kilometre loss left in the fetched settings stays with
            // the custom limit.
            s.TestSettingsFx.fiber_limit_data.lossPerKmDb = null;
            mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(s);
            mIStateMachineController.BackPrevUIState();
        }
    }
}
