/*
 * Builds one of two layouts, chosen once in the constructor by unit kind. A copper unit gets a
 * single toggle button for the single-ended test; any other unit gets connector and splice count
 * boxes with a Save button. Later code tells which layout exists by whether uiButtonSingleEnded is
 * null, so AutoRefreshDisplay, called from SetupBeforeShow and after a toggle, fills only the
 * controls that were created. The toggle saves at once and stays on the screen, while Save checks
 * both counts, stores them to memory and file, and goes back.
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
    /// Test Options screen: on a copper unit the
    /// single-ended test on or off; on a fiber unit the mated connectors and splices of the link,
    /// which the fiber result keeps.
    /// </summary>
    public class TestOptionMenu : PlainScreen, IViewAutoRefreshValueDisplay, IViewCommonSetupBeforeShow
    {
        private Button uiButtonSingleEnded;
        private TextBox uiTextBoxConnectors;
        private TextBox uiTextBoxSplices;
        private Button uiButtonSave;

        public TestOptionMenu()
            : base(LanguageKey.TEST_OPTIONS_TITLE)
        {
            // Only one set of controls is created; the fields of the other set stay null for the
            // life of the screen.
            if (IsUnit(UnitInfoOnBootUp.CopperBootUp))
            {
                uiButtonSingleEnded = AddButton(string.Empty);
                uiButtonSingleEnded.Click += new System.EventHandler(this.uiButtonSingleEnded_Click);
            }
            else
            {
                uiTextBoxConnectors = AddTextBox(LanguageKey.CONNECTORS, KeyboardMode.Numeric);
                uiTextBoxSplices = AddTextBox(LanguageKey.UI_LINKVALUATION_SPLICES_PRESENTATION, KeyboardMode.Numeric);
                uiButtonSave = AddButton(LanguageKey.SAVE);
                uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
            }
        }

        public void SetupBeforeShow()
        {
            AutoRefreshDisplay();
        }

        public void AutoRefreshDisplay()
        {
            ConsolidatedSettings s = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            // A null button means the fiber layout was built, so the two text boxes exist.
            if (uiButtonSingleEnded != null)
            {
                uiButtonSingleEnded.Text = (s.TestSettingsCu.SingleEndedTestEnabled ? ListControlTypeB.ON_MARK : ListControlTypeB.OFF_MARK) + GetString(LanguageKey.SINGLE_ENDED_TEST);
            }
            else
            {
                uiTextBoxConnectors.Text = s.TestSettingsFx.connectors.ToString(CultureInfo.InvariantCulture);
                uiTextBoxSplices.Text = s.TestSettingsFx.splices.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void uiButtonSingleEnded_Click(object sender, EventArgs e)
        {
            ConsolidatedSettings s = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            // Fetches, flips, pushes, then redraws, so the label shows the value that was saved.
            s.TestSettingsCu.SingleEndedTestEnabled = !s.TestSettingsCu.SingleEndedTestEnabled;
            mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(s);
            AutoRefreshDisplay();
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            short connectors, splices;
            // Both counts must parse as a short in the invariant culture and be zero or more. For
            // example, "3" passes, while "-1", "2.5" and "40000" fail; the last exceeds 32767. The
            // || chain stops at the first failure, so splices is parsed only when connectors is
            // valid.
            if (!short.TryParse(uiTextBoxConnectors.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out connectors) || connectors < 0 ||
                !short.TryParse(uiTextBoxSplices.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out splices) || splices < 0)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.TYPE_CONNECTORS_AND_SPLICES));
                return;
            }
            ConsolidatedSettings s = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            s.TestSettingsFx.connectors = connectors;
            s.TestSettingsFx.splices = splices;
            mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(s);
            mIStateMachineController.BackPrevUIState();
        }
    }
}
