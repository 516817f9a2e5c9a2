using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Setup.SystemSettings
{
    /// <summary>
    /// Device Info screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class DeviceInfoMenu : PlainScreen, IViewAutoRefreshValueDisplay
    {
        public DeviceInfoMenu()
            : base("Device Info")
        {
            // The licence agreement is read again from here (with a way back).
            AddStateButton("End User License Agreement", UIStates.EulaShowAgain);
        }

        public void AutoRefreshDisplay()
        {
        }
    }
}
