using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Inspection Probe screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class ToolsInspectionProbe : PlainScreen, IViewAutoRefreshValueDisplay
    {
        public ToolsInspectionProbe()
            : base("Inspection Probe")
        {
            AddStateButton("Select Mode", UIStates.ToolsInspectionProbeSelectMode);
            AddStateButton("Run", UIStates.ToolsInspectionProbeRun);
        }

        private InspectionProbeStateE mState;

        public void setState(InspectionProbeStateE state)
        {
            mState = state;
            uiLabelTitle.Text = "Inspection Probe " + state;
        }

        public void AutoRefreshDisplay()
        {
        }
    }
}
