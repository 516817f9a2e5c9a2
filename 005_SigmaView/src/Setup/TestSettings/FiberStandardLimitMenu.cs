using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Setup.TestSettings
{
    /// <summary>
    /// Standard Limits screen: buttons to the fiber limits and fiber standard limits lists.
    /// </summary>
    public class FiberStandardLimitMenu : PlainScreen
    {
        public FiberStandardLimitMenu()
            : base(LanguageKey.STANDARD_LIMITS)
        {
            AddStateButton(LanguageKey.FIBER_LIMITS, UIStates.RestoreFxLimitsScreen);
            AddStateButton(LanguageKey.FIBER_STANDARD_LIMITS, UIStates.RestoreFxStandardLimitsScreen);
        }
    }
}
