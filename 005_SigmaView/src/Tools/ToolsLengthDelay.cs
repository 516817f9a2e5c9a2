/*
 * Each time the screen is about to be shown, runs a full autotest with the current test settings
 * and formats the copper result into a fixed-width table of each pair's length and delay. The
 * delay for each pair comes from CopperToolsOps, using the NVP carried in the result.
 */
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Length and delay tool: the unit measures the cable in the fixture and shows each pair's
    /// length and its delay at the NVP of the test settings.
    /// </summary>
    public class ToolsLengthDelay : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label uiLabelValues;

        public ToolsLengthDelay()
            : base(LanguageKey.LENGTH_DELAY)
        {
            uiLabelValues = AddLine(string.Empty);
            // A monospace font keeps the padded columns of the table lined up.
            uiLabelValues.Font = new Font(FontFamily.GenericMonospace, 8f);
            uiLabelValues.AutoSize = true;
        }

        public void SetupBeforeShow()
        {
            SigmaTestResult r = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.RunAutotest(mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData(), string.Empty);
            CuTestResultFullManaged cu = r.cuTestResultFullManaged;
            StringBuilder l_text = new StringBuilder(string.Format("{0,-4}{1,10}{2,10}\n", GetString(LanguageKey.PAIR), GetString(LanguageKey.LENGTH), GetString(LanguageKey.DELAY)));
            // With no copper result only the header appears; PAIR_NAMES must have an entry for
            // each length.
            for (int p = 0; cu != null && p < cu.pairLengthMeters.Length; p++)
            {
                float l_delay = mAbstractActionController.ModelMediatorFacade.CopperToolsOps.DelayNs(cu.pairLengthMeters[p], cu.nvp);
                // The delay is rounded to whole nanoseconds, so 48.6 shows as 49 ns.
                l_text.AppendFormat(CultureInfo.InvariantCulture, "{0}  {1,8}  {2,5:0} ns\n", Sigma.View.Autotest.ResultScreen.PAIR_NAMES[p], Sigma.View.Autotest.ResultScreen.FormatLength(cu.pairLengthMeters[p]), l_delay);
            }
            uiLabelValues.Text = l_text.ToString();
        }
    }
}
