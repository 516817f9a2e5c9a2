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
    /// Custom Copper Connector screen (the custom cable screen's, see CustomCopperCableUi): the name of a new custom copper connector, typed in and saved to
    /// the custom connectors list, from which it is picked.
    /// </summary>
    public class CustomCopperConnectorUi : CustomCopperCableUi
    {
        public CustomCopperConnectorUi()
            : base(LanguageKey.CUSTOM_CONNECTOR, LanguageKey.CONNECTOR_NAME, new CustomConnectorListHandler(), LanguageKey.TYPE_NEW_CONNECTOR_NAME)
        {
        }
    }
}
