/*
 * Offers three buttons, each switching to the UI state for one resistance table: loop resistance,
 * in-pair unbalance and pair-to-pair unbalance. No result data is read here.
 */
using System;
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
    /// Resistance screen: buttons to the loop resistance, in-pair and pair-to-pair unbalance
    /// tables.
    /// </summary>
    public class AutotestResistance : PlainScreen
    {
        public AutotestResistance()
            : base(LanguageKey.RESISTANCE)
        {
            AddStateButton(LanguageKey.LOOP_RESISTANCE, UIStates.AutoTestLoopResMenu);
            AddStateButton(LanguageKey.DCRU_IN_PAIR, UIStates.AutoTestDCRU_InPairMenu);
            AddStateButton(LanguageKey.DCRU_PAIR_TO_PAIR, UIStates.AutoTestDCRU_P2PMenu);
        }
    }
}
