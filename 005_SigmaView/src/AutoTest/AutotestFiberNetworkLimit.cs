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
    /// Network Limit screen: the held fiber result against its network limit.
    /// </summary>
    public class AutotestFiberNetworkLimit : ResultScreen
    {
        public AutotestFiberNetworkLimit()
            : base(LanguageKey.NETWORK_LIMIT)
        {
            Sigma.View.AutoTest.AutoTestResultSections.AttachNetworkLimitRow(this, uiPanelBody, mAbstractActionController, ThemeManager);
        }
    }
}
