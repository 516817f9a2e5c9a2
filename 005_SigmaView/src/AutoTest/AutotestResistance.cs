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
            AddStateButton("Loop Resistance", UIStates.AutoTestLoopResMenu);
            AddStateButton("DCRU In Pair", UIStates.AutoTestDCRU_InPairMenu);
            AddStateButton("DCRU Pair to Pair", UIStates.AutoTestDCRU_P2PMenu);
        }
    }
}
