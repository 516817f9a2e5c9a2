/*
 * Lists a fiber result's loss readings as a fixed-width table with margin and pass/fail, then adds
 * the fiber length and, when set, the cable name and refractive index. Readings is static. When
 * the result carries no readings, it rebuilds them from the per-wavelength arrays.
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
    /// Loss Result screen: each fiber's loss, limit and margin per direction and wavelength, the
    /// fiber's length and the cable it was measured as.
    /// </summary>
    public class AutotestFiberLossResult : ResultScreen
    {
        public AutotestFiberLossResult()
            : base(LanguageKey.LOSS_RESULT)
        {
        }

        /// <summary>
        /// The readings of a fiber result; a result saved without them (or an MPO result) gives
        /// its loss per wavelength as fiber 1, local to remote.
        /// </summary>
        public static FiberLossReadingManaged[] Readings(FxTestResultFullManaged fx)
        {
            if (fx.lossReadings != null) { return fx.lossReadings; }
            // One reading is built per lossDb entry, with wavelengthNm and lossLimitDb read at the
            // same index, so they need at least as many entries. remoteToLocal is left false, so
            // these readings show as L>R.
            FiberLossReadingManaged[] l_readings = new FiberLossReadingManaged[fx.lossDb.Length];
            for (int i = 0; i < l_readings.Length; i++)
            {
                l_readings[i] = new FiberLossReadingManaged();
                l_readings[i].fiber = 1;
                l_readings[i].wavelengthNm = fx.wavelengthNm[i];
                l_readings[i].lossDb = fx.lossDb[i];
                l_readings[i].limitDb = fx.lossLimitDb[i];
            }
            return l_readings;
        }

        public static string Direction(bool remoteToLocal)
        {
            return remoteToLocal ? "R>L" : "L>R";
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            FxTestResultFullManaged fx = r.fxTestResultFullManaged;
            if (fx == null) { return string.Empty; }
            StringBuilder l_text = new StringBuilder(string.Format("{0,-5} {1,-3} {2,4} {3,6} {4,5} {5,6}\n", GetString(LanguageKey.FIBER), GetString(LanguageKey.DIR), "nm", GetString(LanguageKey.LOSS), GetString(LanguageKey.LIMIT), GetString(LanguageKey.MARGIN)));
            foreach (FiberLossReadingManaged l_r in Readings(fx))
            {
                // Margin is limit minus loss: limit 2.0 and loss 1.5 give 0.5. A zero margin
                // passes, and any loss above the limit fails.
                float l_margin = l_r.limitDb - l_r.lossDb;
                // The pass/fail text is a seventh column after the six headed ones.
                l_text.AppendFormat(CultureInfo.InvariantCulture, "{0,-5} {1,-3} {2,4} {3,6} {4,5} {5,6} {6}\n", l_r.fiber, Direction(l_r.remoteToLocal), l_r.wavelengthNm,
                    FormatValue(l_r.lossDb), FormatValue(l_r.limitDb), FormatValue(l_margin), PassFail(l_margin >= 0));
            }
            // Length comes from the result summary, not from the readings.
            l_text.Append(GetString(LanguageKey.LENGTH) + ": " + FormatLength(fx.fiber_test_result_summary.FiberLengthInFloat));
            FiberCableDbData l_cable = fx.fiber_test_result_configuration.fiberCable;
            if (l_cable != null)
            {
                // The refractive index is shown with four decimals and an invariant decimal point.
                l_text.AppendFormat(CultureInfo.InvariantCulture, "\n{0}: {1} (n {2:0.0000})", GetString(LanguageKey.CABLE), l_cable.Name, l_cable.RefractiveIndex);
            }
            return l_text.ToString();
        }
    }
}
