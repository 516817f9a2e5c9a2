namespace Sigma.Model.Rules
{
    /// <summary>
    /// Which copper result details the result screens offer, set from the result's data after it
    /// is measured or loaded.
    /// </summary>
    public class RulesCopperShowDetailsonGuiData
    {
        public bool ShowWiremap = true;
        public bool ShowLength;
        public bool ShowResistance;
        public bool ShowCharts;
    }
}
