namespace Sigma.View.Base
{
    /// <summary>
    /// The locator chart: cleared, given its distance axis, and loaded with a graph.
    /// </summary>
    public interface ILocatorGraphUtility
    {
        void ClearGraph();
        void ClearAndLoadNumericXAxisArgumentToGraph();
        void LoadGraph(GraphInfo g);
    }
}
