namespace eXport.GUIs.Miscellaneous
{
    /// <summary>
    /// State shared by the cloud views: 2 once the label list generator has sent a file to the
    /// cloud, so that the server tree is read again; 0 otherwise.
    /// </summary>
    public static class HeronGlobal
    {
        public static int GlobalVar = 0;
    }
}
