using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalrovoPcKit;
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
    /// Power Meter screen: while it shows, the
    /// unit's power meter is on and each reading it sends is shown, per wavelength (or per channel
    /// on an MPO probe).
    /// </summary>
    public class ToolsFiberPowerMeter : PlainScreen, IViewPowerMeter, IViewCommonSetupBeforeShow, IViewCommonProcessBeforeHide
    {
        private readonly List<Label> mLabelReadings = new List<Label>();

        public ToolsFiberPowerMeter()
            : this(LanguageKey.POWER_METER_TITLE)
        {
        }

        protected ToolsFiberPowerMeter(LanguageKey title)
            : base(title)
        {
        }

        /// <summary>
        /// The controller sends this screen the readings while it shows; the first is taken at once.
        /// </summary>
        public void SetupBeforeShow()
        {
            mAbstractActionController.StrategyChanger.ChangeViewPowerMeter(this);
            mAbstractActionController.ModelMediatorFacade.PowerMeterOps.SetPowerMeter(true);
            mAbstractActionController.ViewOps.SetViewPowerMeterReading();
        }

        public void ProcessBeforeHide()
        {
            mAbstractActionController.ModelMediatorFacade.PowerMeterOps.SetPowerMeter(false);
        }

        public void UpdatePowerMeter(PowerMeterReading reading)
        {
            bool l_perChannel = reading.Dbm.Length != reading.WavelengthNm.Length;
            for (int i = 0; i < reading.Dbm.Length; i++)
            {
                if (i == mLabelReadings.Count) { mLabelReadings.Add(AddLine("")); }
                string l_name = l_perChannel ? string.Format(GetString(LanguageKey.CHANNEL_N), i + 1) : reading.WavelengthNm[i] + " nm";
                mLabelReadings[i].Text = l_name + ": " + FormatReading(i, reading.Dbm[i]);
            }
        }

        /// <summary>
        /// The power received, in dBm.
        /// </summary>
        protected virtual string FormatReading(int index, float dbm)
        {
            return string.Format("{0:0.00} dBm", dbm);
        }
    }
}
