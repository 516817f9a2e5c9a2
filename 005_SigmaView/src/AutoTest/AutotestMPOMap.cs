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
    /// MPO Map screen: the far-end fiber each channel arrives at, and the polarity that map is.
    /// </summary>
    public class AutotestMPOMap : ResultScreen
    {
        public AutotestMPOMap()
            : base(LanguageKey.MPO_MAP)
        {
        }

        /// <summary>
        /// Type A runs each channel straight through, type B reverses the row (1 to 12), type C
        /// flips each neighbouring pair (1 to 2); any other map is custom, a dark channel a fault.
        /// </summary>
        public static string Polarity(int[] map)
        {
            bool l_a = true;
            bool l_b = true;
            bool l_c = true;
            for (int c = 0; c < map.Length; c++)
            {
                if (map[c] == 0) { return GetString(LanguageKey.FAULT_NO_LIGHT); }
                l_a &= map[c] == c + 1;
                l_b &= map[c] == map.Length - c;
                l_c &= map[c] == (c % 2 == 0 ? c + 2 : c);
            }
            if (l_a) { return GetString(LanguageKey.TYPE_A); }
            if (l_b) { return GetString(LanguageKey.TYPE_B); }
            return GetString(l_c ? LanguageKey.TYPE_C : LanguageKey.CUSTOM);
        }

        public static string MapLines(int[] map)
        {
            StringBuilder l_text = new StringBuilder(GetString(LanguageKey.POLARITY) + ": " + Polarity(map) + string.Format("\n{0,-11} {1}\n", GetString(LanguageKey.NEAR), GetString(LanguageKey.FAR)));
            for (int c = 0; c < map.Length; c++)
            {
                if (map[c] == 0) { l_text.AppendFormat("{0,3} ---x          {1}\n", c + 1, GetString(LanguageKey.NO_LIGHT)); }
                else { l_text.AppendFormat("{0,3} -------- {1,2}\n", c + 1, map[c]); }
            }
            return l_text.ToString().TrimEnd('\n');
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            FxTestResultFullManaged fx = r.fxTestResultFullManaged;
            if (fx == null || fx.mpoFiberMap == null) { return GetString(LanguageKey.NO_MPO_CHANNELS); }
            return MapLines(fx.mpoFiberMap);
        }
    }
}
