/*
 * Gives the inspection probe screen two buttons, each of which moves the state machine to its own
 * UI state: one to the probe's profile settings and one to its tip settings.
 */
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
    /// Inspection Probe screen: buttons to the probe's profile and tip settings.
    /// </summary>
    public class InspectionProbeTestSettings : PlainScreen
    {
        public InspectionProbeTestSettings()
            : base(LanguageKey.INSPECTION_PROBE_TITLE)
        {
            AddStateButton(LanguageKey.PROFILE, UIStates.InspectionProbeProfileSettings);
            AddStateButton(LanguageKey.TIP, UIStates.InspectionProbeTipSettings);
        }
    }
}
