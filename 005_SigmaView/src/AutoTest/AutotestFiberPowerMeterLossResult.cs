using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Power Meter Loss screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class AutotestFiberPowerMeterLossResult : ResultScreen
    {
        public AutotestFiberPowerMeterLossResult()
            : base("Power Meter Loss")
        {
        }
    }
}
