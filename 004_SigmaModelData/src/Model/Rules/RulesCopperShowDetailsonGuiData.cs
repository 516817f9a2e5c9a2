using System.Collections.Generic;

namespace Sigma.Model.Rules
{
    /// <summary>
    /// Which copper result details the result screens show, set from the result's data after it is
    /// measured or loaded.
    /// </summary>
    public class RulesCopperShowDetailsonGuiData
    {
        public bool ShowWiremap = true;
        public bool ShowLength = true;
        public bool ShowResistance;
        public bool ShowCharts;
        public List<string> ShownParameters = new List<string>();
    }
}
