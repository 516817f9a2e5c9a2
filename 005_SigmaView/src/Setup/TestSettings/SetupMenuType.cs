namespace Sigma.View.Setup.TestSettings
{
    /// <summary>
    /// The lists TestSetupMenuTypeA shows; PreloadDataTables only reads the tables ahead.
    /// </summary>
    public enum SetupMenuType
    {
        Limit,
        Cable,
        Connector,
        Fiber_Cable,
        MPO_Cable,
        MPO_Connector,
        PreloadDataTables,
    }
}
