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
    /// Autotest screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class AutotestMenu : PlainScreen, IViewCommonProcessBeforeHideTouchLensInput
    {
        public AutotestMenu()
            : base("Autotest")
        {
            if (IsUnit(UnitInfoOnBootUp.CopperBootUp))
            {
                AddStateButton("Status", UIStates.AutoTestStatus);
                AddStateButton("Wiremap", UIStates.WirMapDetailsMenu);
                AddStateButton("Length and Delay", UIStates.AutoTestLenAndNvpMenu);
                if (IsLocal())
                {
                    AddStateButton("Charts", UIStates.AutoTestCharts);
                    AddStateButton("Chart Options", UIStates.FilterMenu);
                    AddStateButton("Resistance", UIStates.AutoTestResMenu);
                    AddStateButton("Locator", UIStates.LocatorTone);
                }
            }
            else
            {
                // The fiber reference screen opens from Tools > Set Reference, once measured.
                if (!IsUnit(UnitInfoOnBootUp.FiberBootup)) { AddStateButton("MPO Test Type", UIStates.AutoTestMpoFiberTestType); }
                if (IsUnit(UnitInfoOnBootUp.FiberBootup) || IsLocal()) { AddStateButton("Loss Result", UIStates.AutoTestFiberPassFail); }
                if (IsLocal())
                {
                    AddStateButton("Power Meter Loss", UIStates.AutoTestFiberPowerMeterLossResult);
                    AddStateButton("Network Limit", UIStates.AutoTestFiberNetworkLimit);
                    AddStateButton("MPO Loss", UIStates.AutoTestMpoLossType);
                    AddStateButton("MPO Map", UIStates.AutoTestMpoMap);
                }
            }
        }

        public void ProcessBeforeHideTouchLenInput()
        {
        }
    }
}
