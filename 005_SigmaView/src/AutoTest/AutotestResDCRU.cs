/*
 * Shows one of three resistance tables for a copper result, chosen by the type that resettab
 * stores. The loop resistance table gives each pair with pass or fail and ends with the limit. The
 * in-pair unbalance table gives a value per pair, and the pair-to-pair table gives a value per
 * pair combination. ShowResult reads the stored type when the screen is filled, so resettab must
 * run before the screen is shown to get the matching table. Until then the type is LoopResistance,
 * the enum's zero value.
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
    /// Resistance screen: loop resistance per pair, or the resistance unbalance (DCRU) in each
    /// pair or between pairs, as the type it is given.
    /// </summary>
    public class AutotestResDCRU : ResultScreen
    {
        /// <summary>
        /// Written only by resettab and read by ShowResult.
        /// </summary>
        private ResistanceMenuType mType;

        public AutotestResDCRU()
            : base(LanguageKey.RESISTANCE)
        {
        }

        /// <summary>
        /// Shows the resistance table the given type names.
        /// </summary>
        public void resettab(ResistanceMenuType type)
        {
            mType = type;
            // Any value other than the two unbalance types falls to the loop resistance case, both
            // here and in ShowResult, so the title and the table stay in step.
            switch (type)
            {
                case ResistanceMenuType.DCRU_InPair:
                    SetText(uiLabelTitle, LanguageKey.DCRU_IN_PAIR);
                    break;
                case ResistanceMenuType.DCRU_P2P:
                    SetText(uiLabelTitle, LanguageKey.DCRU_PAIR_TO_PAIR);
                    break;
                default:
                    SetText(uiLabelTitle, LanguageKey.LOOP_RESISTANCE);
                    break;
            }
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            CuTestResultFullManaged cu = r.cuTestResultFullManaged;
            if (cu == null) { return string.Empty; }
            StringBuilder l_text = new StringBuilder();
            switch (mType)
            {
                case ResistanceMenuType.DCRU_InPair:
                    // Results saved without the unbalance readings have none to show.
                    if (cu.dcruInPairOhm == null) { return GetString(LanguageKey.NO_UNBALANCE_READINGS); }
                    l_text.AppendFormat("{0,-6} {1} (Ohm)\n", GetString(LanguageKey.PAIR), GetString(LanguageKey.UNBALANCE));
                    // FormatValue prints an infinite or NaN value as Open.
                    for (int p = 0; p < cu.dcruInPairOhm.Length; p++) { l_text.AppendFormat("{0,-6} {1,8}\n", PAIR_NAMES[p], FormatValue(cu.dcruInPairOhm[p])); }
                    break;
                case ResistanceMenuType.DCRU_P2P:
                    if (cu.dcruPairToPairOhm == null) { return GetString(LanguageKey.NO_UNBALANCE_READINGS); }
                    l_text.AppendFormat("{0,-6} {1} (Ohm)\n", GetString(LanguageKey.PAIRS), GetString(LanguageKey.UNBALANCE));
                    // Each value takes its name by position from PAIR_COMBINATION_NAMES: index 0
                    // is 12-36 and index 5 is 45-78.
                    for (int k = 0; k < cu.dcruPairToPairOhm.Length; k++) { l_text.AppendFormat("{0,-6} {1,8}\n", PAIR_COMBINATION_NAMES[k], FormatValue(cu.dcruPairToPairOhm[k])); }
                    break;
                default:
                    l_text.AppendFormat("{0,-6} {1} (Ohm)\n", GetString(LanguageKey.PAIR), GetString(LanguageKey.LOOP));
                    for (int p = 0; p < cu.loopResistanceOhm.Length; p++)
                    {
                        // A pair passes when its loop resistance is at or under the limit. An
                        // infinite or NaN reading compares false, so it fails and prints as Open.
                        l_text.AppendFormat("{0,-6} {1,8}  {2}\n", PAIR_NAMES[p], FormatValue(cu.loopResistanceOhm[p]), PassFail(cu.loopResistanceOhm[p] <= cu.loopResistanceLimitOhm));
                    }
                    l_text.Append(GetString(LanguageKey.LIMIT) + ": " + FormatValue(cu.loopResistanceLimitOhm) + " Ohm");
                    break;
            }
            // Removes the trailing newline that the unbalance tables leave after their last row.
            return l_text.ToString().TrimEnd('\n');
        }
    }
}
