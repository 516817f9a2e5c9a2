namespace Sigma.View.Tools
{
    /// <summary>
    /// What ToolsSetReferencePage shows: the choice of reference, or the copper or fiber page.
    /// </summary>
    public enum SetRefState
    {
        RefSelect,
        Cu,
        Fiber,
    }
}
