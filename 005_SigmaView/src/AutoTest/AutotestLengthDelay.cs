/*
 * Builds the Length and Delay table for a copper result. For each pair it gets a propagation delay
 * from the pair's length and the result's NVP through the copper tools. Skew is that delay minus
 * the smallest delay among pairs with a positive length. A pair without a positive length prints
 * as an open row, and every other row shows pass or fail against the length limit. The NVP and the
 * limit close the table.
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
    /// Length and Delay screen: each pair's length, its propagation delay at the result's NVP and
    /// its delay skew, against the length limit.
    /// </summary>
    public class AutotestLengthDelay : ResultScreen
    {
        public AutotestLengthDelay()
            : base(LanguageKey.LENGTH_AND_DELAY)
        {
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            CuTestResultFullManaged cu = r.cuTestResultFullManaged;
            if (cu == null) { return string.Empty; }
            float[] l_delay = new float[cu.pairLengthMeters.Length];
            float l_minDelay = float.MaxValue;
            for (int p = 0; p < l_delay.Length; p++)
            {
                // With an NVP of zero or below, the delay is left at 0 instead of being computed.
                l_delay[p] = cu.nvp > 0 ? mAbstractActionController.ModelMediatorFacade.CopperToolsOps.DelayNs(cu.pairLengthMeters[p], cu.nvp) : 0f;
                // Only pairs with a positive length set the minimum, so an open pair's 0 delay
                // cannot pull the skew down. For example, delays of 50, 52 and 55 ns give skews of
                // 0, 2 and 5 ns.
                if (cu.pairLengthMeters[p] > 0) { l_minDelay = Math.Min(l_minDelay, l_delay[p]); }
            }
            StringBuilder l_text = new StringBuilder(string.Format("{0,-4} {1,8} {2,8} {3,5}\n", GetString(LanguageKey.PAIR), GetString(LanguageKey.LENGTH), GetString(LanguageKey.DELAY), GetString(LanguageKey.SKEW)));
            for (int p = 0; p < l_delay.Length; p++)
            {
                if (cu.pairLengthMeters[p] <= 0)
                {
                    l_text.AppendFormat("{0,-4} {1,8}\n", PAIR_NAMES[p], GetString(LanguageKey.OPEN));
                    continue;
                }
                // Delay and skew print with no decimals. The row passes when the length is at or
                // under the limit.
                l_text.AppendFormat(CultureInfo.InvariantCulture, "{0,-4} {1,8} {2,5:0} ns {3,2:0} ns {4}\n", PAIR_NAMES[p], FormatLength(cu.pairLengthMeters[p]), l_delay[p], l_delay[p] - l_minDelay,
                    PassFail(cu.pairLengthMeters[p] <= cu.lengthLimitMeters));
            }
            // The NVP is held as a fraction, so multiplying by 100 prints a percentage: 0.69 shows
            // as 69.0 %.
            l_text.Append(GetString(LanguageKey.NVP) + ": " + (cu.nvp * 100f).ToString("0.0", CultureInfo.InvariantCulture) + " %\n" + GetString(LanguageKey.LIMIT) + ": " + FormatLength(cu.lengthLimitMeters));
            return l_text.ToString();
        }
    }
}
