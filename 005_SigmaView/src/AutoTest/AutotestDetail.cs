/*
 * Builds a fixed-width text table of a copper result's tests. It lists the wiremap, the longest
 * pair length and the highest loop resistance against their limits. Only when a frequency sweep
 * was saved does it add the worst reading of insertion loss, NEXT and PSNEXT. Those rows come from
 * the charts screen's SelectPlots and WorstMargin, so both screens agree on the worst point.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.ViewMind;
using Sigma.View.Base;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Autotest Status screen: each test of the copper result with its worst reading and whether
    /// it passed, and the cable and connector it was measured with.
    /// </summary>
    public class AutotestDetail : ResultScreen, IViewCommonProcessBeforeHideTouchLensInput
    {
        public AutotestDetail()
            : base(LanguageKey.AUTOTEST_STATUS)
        {
        }

        /// <summary>
        /// Empty: the screen does nothing before it hides.
        /// </summary>
        public void ProcessBeforeHideTouchLenInput()
        {
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            CuTestResultFullManaged cu = r.cuTestResultFullManaged;
            if (cu == null) { return string.Empty; }
            // Maxima start at 0, so negative values never show, and empty pair arrays report 0 for
            // both.
            float l_length = 0f;
            float l_loop = 0f;
            foreach (float l_l in cu.pairLengthMeters) { l_length = Math.Max(l_length, l_l); }
            foreach (float l_r in cu.loopResistanceOhm) { l_loop = Math.Max(l_loop, l_r); }
            // Every row uses the same {0,-16} {1,-10} widths so the columns line up; the wiremap
            // row has no worst value.
            StringBuilder l_text = new StringBuilder(string.Format("{0,-16} {1,-10} {2}\n", GetString(LanguageKey.TEST), GetString(LanguageKey.WORST), GetString(LanguageKey.RESULT)));
            l_text.AppendFormat("{0,-16} {1,-10} {2}\n", GetString(LanguageKey.WIREMAP), string.Empty, PassFail(cu.wiremapPass));
            l_text.AppendFormat("{0,-16} {1,-10} {2}\n", GetString(LanguageKey.LENGTH), FormatLength(l_length), PassFail(l_length <= cu.lengthLimitMeters));
            l_text.AppendFormat("{0,-16} {1,-10} {2}\n", GetString(LanguageKey.LOOP_RESISTANCE), FormatValue(l_loop), PassFail(l_loop <= cu.loopResistanceLimitOhm));
            if (cu.freqPointsKHz != null)
            {
                foreach (MarginType l_type in new[] { MarginType.InsertionLoss, MarginType.NEXT, MarginType.PSNEXT })
                {
                    float[][] l_plots;
                    float[] l_limit;
                    string[] l_names;
                    AutotestCharting.SelectPlots(cu, l_type, out l_plots, out l_limit, out l_names);
                    int l_curve;
                    int l_point;
                    float l_margin = AutotestCharting.WorstMargin(l_plots, l_limit, l_type, out l_curve, out l_point);
                    // The Worst column shows the reading in dB at the smallest-margin point, not
                    // the margin; a margin of exactly 0 passes.
                    l_text.AppendFormat("{0,-16} {1,-10} {2}\n", AutotestCharting.MarginTypeName(l_type), FormatValue(l_plots[l_curve][l_point]) + " dB", PassFail(l_margin >= 0));
                }
            }
            // Overall is the stored overall result, not derived from the rows above.
            l_text.Append(GetString(LanguageKey.OVERALL) + ": " + ResultText(r.autotestInfoCommonManaged.overallResult));
            l_text.Append("\n" + GetString(LanguageKey.CABLE) + ": " + cu.cableName + "\n" + GetString(LanguageKey.CONNECTOR) + ": " + cu.connectorName);
            return l_text.ToString();
        }
    }
}
