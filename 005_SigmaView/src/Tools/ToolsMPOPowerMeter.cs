using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// MPO Power Meter screen: the power meter screen, per channel
    /// of the MPO probe.
    /// </summary>
    public class ToolsMPOPowerMeter : ToolsFiberPowerMeter
    {
        public ToolsMPOPowerMeter()
            : base(LanguageKey.MPO_POWER_METER)
        {
        }
    }
}
