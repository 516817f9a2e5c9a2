namespace Sigma.View.Data
{
    /// <summary>
    /// Why TestDataMenuPagination was opened.
    /// </summary>
    public enum TestDataMenuPaginationOperationTypeT
    {
        View,
        AutoTestLbt,
        AutoTestLanguagePack,
        OpenFromDataMenu = View,
        OpenFromExternalScreens = AutoTestLbt,
    }
}
