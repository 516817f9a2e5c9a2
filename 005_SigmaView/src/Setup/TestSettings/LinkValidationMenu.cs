/*
 * Shows one toggle button for the link validation flag kept in the fiber limit data of the test
 * settings. SetupBeforeShow reads the flag and puts the on or off mark before the caption. The
 * click handler flips the flag, saves the settings to memory and file, and calls SetupBeforeShow
 * again so the button shows the new state.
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
using Sigma.View.Common;

namespace Sigma.View.Setup.TestSettings
{
    /// <summary>
    /// Link Validation screen: link validation of
    /// the fiber limit in use, on or off; the fiber result keeps it with its limit.
    /// </summary>
    public class LinkValidationMenu : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Button uiButtonLinkValidation;

        public LinkValidationMenu()
            : base(LanguageKey.LINK_VALIDATION)
        {
            uiButtonLinkValidation = AddButton(string.Empty);
            uiButtonLinkValidation.Click += new System.EventHandler(this.uiButtonLinkValidation_Click);
        }

        public void SetupBeforeShow()
        {
            // Any nonzero stored value counts as on.
            bool on = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsFx.fiber_limit_data.linkValidationActive != 0;
            uiButtonLinkValidation.Text = (on ? ListControlTypeB.ON_MARK : ListControlTypeB.OFF_MARK) + GetString(LanguageKey.LINK_VALIDATION);
        }

        private void uiButtonLinkValidation_Click(object sender, EventArgs e)
        {
            ConsolidatedSettings s = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            FiberLimitData limit = s.TestSettingsFx.fiber_limit_data;
            // Maps 0 to 1 and any nonzero value to 0, so a stored 2 turns the flag off.
            limit.linkValidationActive = limit.linkValidationActive == 0 ? 1 : 0;
            mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(s);
            SetupBeforeShow();
        }
    }
}
