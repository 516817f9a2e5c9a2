namespace Sigma.View.Base
{
    /// <summary>
    /// The locator chart as its screen drives it: cleared, given its numeric X axis, loaded.
    /// </summary>
    public interface ILocatorGraphUtility
    {
        void ClearGraph();
        void ClearAndLoadNumericXAxisArgumentToGraph();
        void LoadGraph(GraphInfo g);
    }
}
