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
    /// Wiremap screen: the far-end pin each near-end pin is wired to, pin by pin.
    /// </summary>
    public class AutotestWiremap : ResultScreen
    {
        public AutotestWiremap()
            : base(LanguageKey.WIREMAP)
        {
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            return r.cuTestResultFullManaged == null ? string.Empty : WiremapLines(r.cuTestResultFullManaged);
        }

        /// <summary>
        /// One line a pin: the far-end pin it is wired to, or open; whether the map is the one
        /// the test settings expect (straight or crossed over) is the wiremap's pass or fail.
        /// </summary>
        public static string WiremapLines(CuTestResultFullManaged cu)
        {
            StringBuilder l_text = new StringBuilder(string.Format("{0,-11} {1}\n", GetString(LanguageKey.NEAR), GetString(LanguageKey.FAR)));
            for (int i = 0; i < cu.wiremap.Length; i++)
            {
                int l_far = cu.wiremap[i];
                if (l_far == 0)
                {
                    l_text.AppendFormat(CultureInfo.InvariantCulture, "{0,3} ---x          {1}\n", i + 1, GetString(LanguageKey.OPEN));
                }
                else
                {
                    l_text.AppendFormat(CultureInfo.InvariantCulture, "{0,3} -------- {1,2}\n", i + 1, l_far);
                }
            }
            l_text.Append(GetString(LanguageKey.WIREMAP) + ": " + PassFail(cu.wiremapPass));
            return l_text.ToString();
        }
    }
}
