/*
 * Builds the MPO Test Type table from a fiber result. A header gives the channel count and the
 * polarity that AutotestMPOMap.Polarity reads from the fiber map, followed by one loss column per
 * wavelength. Each channel then gets a row with its far-end fiber and its loss at every
 * wavelength, formatted through AutotestMPOLoss.ChannelLoss. The loss limit ends the table.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// MPO Test Type screen: the MPO test the result is (channels, polarity, wavelengths) with
    /// each channel's far-end fiber and loss per wavelength.
    /// </summary>
    public class AutotestMPO : ResultScreen
    {
        public AutotestMPO()
            : base(LanguageKey.MPO_TEST_TYPE)
        {
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            FxTestResultFullManaged fx = r.fxTestResultFullManaged;
            if (fx == null || fx.mpoFiberMap == null) { return GetString(LanguageKey.NO_MPO_CHANNELS); }
            StringBuilder l_text = new StringBuilder();
            // The localized format consumes arguments 0 and 1 (fiber count and polarity).
            // Arguments 2 and 3 fill the column headings that follow it.
            l_text.AppendFormat(GetString(LanguageKey.MPO_FIBERS_POLARITY) + "\n{2,-3} {3,3}", fx.mpoFiberMap.Length, AutotestMPOMap.Polarity(fx.mpoFiberMap), GetString(LanguageKey.CH), GetString(LanguageKey.FAR));
            foreach (int l_nm in fx.wavelengthNm) { l_text.AppendFormat("{0,9}", l_nm + " nm"); }
            l_text.Append("\n");
            for (int c = 0; c < fx.mpoFiberMap.Length; c++)
            {
                // A far fiber of 0 means no light arrived, and it prints as a dash.
                l_text.AppendFormat("{0,-3} {1,3}", c + 1, fx.mpoFiberMap[c] == 0 ? "-" : fx.mpoFiberMap[c].ToString(CultureInfo.InvariantCulture));
                // mpoChannelLossDb holds one array per wavelength, indexed by channel, so each row
                // reads index c from every wavelength's array.
                foreach (float[] l_loss in fx.mpoChannelLossDb) { l_text.AppendFormat("{0,9}", AutotestMPOLoss.ChannelLoss(l_loss[c])); }
                l_text.Append("\n");
            }
            // Only the first wavelength's limit is shown. With no limits at all, 0 is shown.
            l_text.AppendFormat(GetString(LanguageKey.LOSS_IN_DB_LIMIT), FormatValue(fx.lossLimitDb.Length > 0 ? fx.lossLimitDb[0] : 0f));
            return l_text.ToString();
        }
    }
}
