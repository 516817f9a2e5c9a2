namespace Sigma.View.Autotest
{
    /// <summary>
    /// The resistance tables AutotestResDCRU shows.
    /// </summary>
    public enum ResistanceMenuType
    {
        LoopResistance,
        DCRU_InPair,
        DCRU_P2P,
    }
}
