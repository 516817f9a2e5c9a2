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
    /// Network Limits screen: buttons to the Ethernet, Fibre Channel and custom network limit
    /// lists.
    /// </summary>
    public class FiberNetworkLimitMenu : PlainScreen
    {
        public FiberNetworkLimitMenu()
            : base(LanguageKey.NETWORK_LIMITS)
        {
            AddStateButton("Ethernet", UIStates.FxRestoreEthernetScreen);
            AddStateButton("Fibre Channel", UIStates.FxRestoreChannelScreen);
            AddStateButton("Custom Limit", UIStates.FxRestoreCustomLimitScreen);
        }
    }
}
