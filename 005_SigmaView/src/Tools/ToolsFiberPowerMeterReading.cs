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
    /// Power Meter Reading screen: the power meter screen with the
    /// loss against the reference held (the power the reference cords passed from the far end,
    /// per wavelength).
    /// </summary>
    public class ToolsFiberPowerMeterReading : ToolsFiberPowerMeter
    {
        public ToolsFiberPowerMeterReading()
            : base(LanguageKey.POWER_METER_READING)
        {
        }

        protected override string FormatReading(int index, float dbm)
        {
            string l_power = base.FormatReading(index, dbm);
            SigmaTestResult l_r = mAbstractActionController.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
            CalibrationDataManaged l_cal = (l_r != null && l_r.fxTestResultFullManaged != null) ? l_r.fxTestResultFullManaged.fiber_test_result_configuration.caliData : null;
            int l_reference = l_cal == null ? 0 : (index == 0 ? l_cal.dbm_Wavelength1_RemoteToLocal : index == 1 ? l_cal.dbm_Wavelength2_RemoteToLocal : 0);
            if (l_reference == 0) { return l_power + ", " + GetString(LanguageKey.NO_REFERENCE); }
            return l_power + ", " + string.Format(GetString(LanguageKey.LOSS_N_DB), l_reference / 100f - dbm);
        }
    }
}
