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
            AddStateButton("Fiber Limits", UIStates.RestoreFxLimitsScreen);
            AddStateButton("Fiber Standard Limits", UIStates.RestoreFxStandardLimitsScreen);
        }
    }
}
