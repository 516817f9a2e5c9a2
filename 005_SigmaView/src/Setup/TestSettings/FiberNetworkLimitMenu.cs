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
            AddStateButton(LanguageKey.ETHERNET, UIStates.FxRestoreEthernetScreen);
            AddStateButton(LanguageKey.FIBRE_CHANNEL, UIStates.FxRestoreChannelScreen);
            AddStateButton(LanguageKey.VALUE_CUSTOM_LIMIT, UIStates.FxRestoreCustomLimitScreen);
        }
    }
}
