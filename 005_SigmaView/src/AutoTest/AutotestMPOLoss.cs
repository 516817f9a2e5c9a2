/*
 * Builds the MPO Loss table. For each wavelength it writes a heading with that wavelength's limit,
 * then a row per channel with loss, margin (limit minus loss) and pass or fail. ChannelLoss is
 * also used by the MPO Test Type screen, so a NaN loss reads as No light on both screens.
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
    /// MPO Loss screen: each channel's loss and margin per wavelength, against the limit.
    /// </summary>
    public class AutotestMPOLoss : ResultScreen
    {
        public AutotestMPOLoss()
            : base(LanguageKey.MPO_LOSS)
        {
        }

        /// <summary>
        /// A channel's loss, or No light where none arrives.
        /// </summary>
        public static string ChannelLoss(float lossDb)
        {
            // NaN marks a channel at which no light arrived.
            return float.IsNaN(lossDb) ? GetString(LanguageKey.NO_LIGHT) : FormatValue(lossDb);
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            FxTestResultFullManaged fx = r.fxTestResultFullManaged;
            if (fx == null || fx.mpoChannelLossDb == null) { return GetString(LanguageKey.NO_MPO_CHANNELS); }
            StringBuilder l_text = new StringBuilder();
            for (int w = 0; w < fx.mpoChannelLossDb.Length; w++)
            {
                // The localized heading uses argument 0 (wavelength) and 1 (limit), and arguments
                // 2 to 4 are the column headings. wavelengthNm and lossLimitDb are read with the
                // same index w as mpoChannelLossDb.
                l_text.AppendFormat(CultureInfo.InvariantCulture, GetString(LanguageKey.NM_LIMIT_DB) + "\n{2,-3} {3,8} {4,6}\n", fx.wavelengthNm[w], FormatValue(fx.lossLimitDb[w]), GetString(LanguageKey.CH), GetString(LanguageKey.LOSS), GetString(LanguageKey.MARGIN));
                for (int c = 0; c < fx.mpoChannelLossDb[w].Length; c++)
                {
                    float l_loss = fx.mpoChannelLossDb[w][c];
                    // With a limit of 1.50 dB, a loss of 0.75 gives a margin of 0.75 and a pass. A
                    // loss of 1.80 gives -0.30 and a fail.
                    float l_margin = fx.lossLimitDb[w] - l_loss;
                    // For a NaN loss the margin column is left blank. The margin is then NaN, and
                    // NaN >= 0 is false, so the row shows fail.
                    l_text.AppendFormat("{0,-3} {1,8} {2,6} {3}\n", c + 1, ChannelLoss(l_loss), float.IsNaN(l_loss) ? string.Empty : FormatValue(l_margin), PassFail(l_margin >= 0));
                }
            }
            // Dropping the final newline keeps the label from ending in a blank line.
            return l_text.ToString().TrimEnd('\n');
        }
    }
}
