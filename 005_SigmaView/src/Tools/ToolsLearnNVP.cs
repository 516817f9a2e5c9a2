/*
 * Learns a cable's NVP in two steps. Measure sends a TDR command to the unit, and the delay that
 * comes back through UpdateTdrDelay is stored in mDelayNs; Set NVP is enabled only when that delay
 * is positive. Set NVP combines the delay with the typed length through CopperToolsOps, rounds the
 * result, writes it into the copper test settings in memory and on file, and shows the new value.
 * Each new delay clears the last NVP shown.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DalrovoPcKit;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Base;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Learn NVP screen: the unit's TDR times the
    /// cable; from the cable's known length follows its NVP, which becomes the NVP setting.
    /// </summary>
    public class ToolsLearnNVP : PlainScreen, IViewLearnNvp
    {
        private Label mLabelDelay;
        private TextBox mTextBoxLength;
        private Button mButtonMeasure;
        private Button mButtonLearn;
        private Label mLabelNvp;
        /// <summary>
        /// The last TDR delay in nanoseconds. Zero or less means none has been measured, which is
        /// also its value while the constructor runs.
        /// </summary>
        private float mDelayNs;

        public ToolsLearnNVP()
            : base(LanguageKey.LEARN_NVP)
        {
            mLabelDelay = AddLine(string.Empty);
            showDelay();
            mTextBoxLength = AddTextBox(LanguageKey.KNOWN_CABLE_LENGTH, KeyboardMode.Numeric);
            mButtonMeasure = AddButton(LanguageKey.MEASURE);
            mButtonMeasure.Click += new System.EventHandler(this.mButtonMeasure_Click);
            mButtonLearn = AddButton(LanguageKey.SET_NVP);
            // Stays disabled until a positive delay has arrived.
            mButtonLearn.Enabled = false;
            mButtonLearn.Click += new System.EventHandler(this.mButtonLearn_Click);
            mLabelNvp = AddLine("");
        }

        public void UpdateTdrDelay(float delayNs)
        {
            mDelayNs = delayNs;
            showDelay();
            mLabelNvp.Text = "";
            mButtonLearn.Enabled = delayNs > 0;
        }

        /// <summary>
        /// The delay measured, or that none is, in the unit's language.
        /// </summary>
        private void showDelay()
        {
            // For example, 12.34 shows as 12.3 ns; zero or less shows the not-measured text.
            mLabelDelay.Text = GetString(LanguageKey.DELAY) + ": " + (mDelayNs > 0 ? string.Format("{0:0.0} ns", mDelayNs) : GetString(LanguageKey.NOT_MEASURED));
        }

        public override void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            base.ChangeFontAndDisplayText(langMgr);
            // The delay line is composed here rather than taken from one language key, so it is
            // rebuilt in the new language.
            showDelay();
        }

        private void mButtonMeasure_Click(object sender, EventArgs e)
        {
            // Only sends the command; nothing on screen changes until UpdateTdrDelay is called.
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.CmdSender.SendDalrovoCommand(DalrovoCommandsUtilities.PSIB_CMD_MEASURE_PERFORM_TDR, (byte)0, (byte)0, 0);
        }

        /// <summary>
        /// NVP = length / (delay x speed of light); a length that is not a positive number is
        /// refused.
        /// </summary>
        private void mButtonLearn_Click(object sender, EventArgs e)
        {
            double l_length;
            // A comma becomes a point before parsing with the invariant culture, so 12,5 and 12.5
            // both read as 12.5. The delay is checked again even though the button is enabled only
            // for a positive one.
            if (!double.TryParse(mTextBoxLength.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out l_length) || l_length <= 0 || mDelayNs <= 0)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.ENTER_CABLE_LENGTH));
                return;
            }
            double l_nvp = mAbstractActionController.ModelMediatorFacade.CopperToolsOps.NvpFromDelay(l_length, mDelayNs);
            ConsolidatedSettings l_settings = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            // Rounded to three decimals, so 0.6873 becomes 0.687, which the label then shows
            // multiplied by 100 as 68.7.
            l_settings.TestSettingsCu.Nvp = Math.Round(l_nvp, 3);
            mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(l_settings);
            mLabelNvp.Text = string.Format(GetString(LanguageKey.NVP_SET_TO), l_settings.TestSettingsCu.Nvp * 100);
        }
    }
}
