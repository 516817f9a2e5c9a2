/*
 * Edits the NVP in the copper test settings. SetupBeforeShow shows the stored value at two
 * decimals. Save accepts a value from NVP_MIN to NVP_MAX, rounds it to two decimals, stores it to
 * memory and file, and returns to the previous screen. An out-of-range or unreadable value shows a
 * message and keeps the screen open.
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
    /// NVP screen: the NVP of the copper test
    /// settings (the cable's speed as a part of the speed of light, from which the unit gives
    /// lengths), typed in and saved.
    /// </summary>
    public class NVPMenu : PlainScreen, IViewCommonSetupBeforeShow
    {
        /// <summary>
        /// Both bounds are inclusive when checked on save.
        /// </summary>
        public const double NVP_MIN = 0.5;
        public const double NVP_MAX = 0.99;

        private TextBox uiTextBoxNvp;
        private Button uiButtonSave;

        public NVPMenu()
            : base(LanguageKey.NVP)
        {
            uiTextBoxNvp = AddTextBox(LanguageKey.NVP_RANGE, KeyboardMode.Numeric);
            uiButtonSave = AddButton(LanguageKey.SAVE);
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        public void SetupBeforeShow()
        {
            uiTextBoxNvp.Text = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsCu.Nvp.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            double nvp;
            // For example, "0.69" passes, while "0.45" and "1" are out of range and "0,69" does
            // not parse in the invariant culture.
            if (!double.TryParse(uiTextBoxNvp.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out nvp) || nvp < NVP_MIN || nvp > NVP_MAX)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.TYPE_NVP));
                return;
            }
            ConsolidatedSettings s = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            // Rounded to the two decimals the screen displays; for example, 0.6789 is stored as
            // 0.68.
            s.TestSettingsCu.Nvp = Math.Round(nvp, 2);
            mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(s);
            mIStateMachineController.BackPrevUIState();
        }
    }
}
