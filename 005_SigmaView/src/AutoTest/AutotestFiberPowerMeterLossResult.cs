/*
 * Builds the value table of the Power Meter Loss result screen from the held fiber result.
 * ResultScreen.SetupBeforeShow calls ShowResult only with a non-null result. ShowResult writes a
 * header row, then one row per reading from AutotestFiberLossResult.Readings. For each row it
 * looks up the reference through ReferenceDbm and derives the received power from it.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Power Meter Loss screen: per direction and wavelength, the reference power set before the
    /// test, the power the meter received through the cable and the loss between them.
    /// </summary>
    public class AutotestFiberPowerMeterLossResult : ResultScreen
    {
        public AutotestFiberPowerMeterLossResult()
            : base(LanguageKey.POWER_METER_LOSS)
        {
        }

        /// <summary>
        /// The reference of a wavelength (first or second) and direction, in dBm.
        /// </summary>
        private static float ReferenceDbm(CalibrationDataManaged cal, bool secondWavelength, bool remoteToLocal)
        {
            int l_centiDbm;
            if (secondWavelength) { l_centiDbm = remoteToLocal ? cal.dbm_Wavelength2_RemoteToLocal : cal.dbm_Wavelength2_LocalToRemote; }
            else { l_centiDbm = remoteToLocal ? cal.dbm_Wavelength1_RemoteToLocal : cal.dbm_Wavelength1_LocalToRemote; }
            // The calibration stores references in hundredths of a dBm, so -1234 becomes -12.34
            // dBm.
            return l_centiDbm / 100f;
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            FxTestResultFullManaged fx = r.fxTestResultFullManaged;
            // A result without fiber data leaves the table empty.
            if (fx == null) { return string.Empty; }
            CalibrationDataManaged l_cal = fx.fiber_test_result_configuration.caliData;
            StringBuilder l_text = new StringBuilder(string.Format("{0,-3} {1,4} {2,6} {3,7} {4} (dB)\n", GetString(LanguageKey.DIR), "nm", GetString(LanguageKey.REF), GetString(LanguageKey.POWER), GetString(LanguageKey.LOSS)));
            foreach (FiberLossReadingManaged l_r in AutotestFiberLossResult.Readings(fx))
            {
                // A reading uses the second wavelength's reference only when its wavelength
                // matches the second entry. With a single wavelength, every row uses the first
                // wavelength's reference.
                float l_ref = ReferenceDbm(l_cal, fx.wavelengthNm.Length > 1 && l_r.wavelengthNm == fx.wavelengthNm[1], l_r.remoteToLocal);
                // Received power is the reference less the loss, so a -5.00 dBm reference with
                // 3.20 dB loss shows -8.20. FormatValue shows NaN or infinite values as Open.
                l_text.AppendFormat(CultureInfo.InvariantCulture, "{0,-3} {1,4} {2,6} {3,7} {4,6}\n", AutotestFiberLossResult.Direction(l_r.remoteToLocal), l_r.wavelengthNm,
                    FormatValue(l_ref), FormatValue(l_ref - l_r.lossDb), FormatValue(l_r.lossDb));
            }
            l_text.Append(GetString(LanguageKey.POWERS_IN_DBM));
            return l_text.ToString();
        }
    }
}
