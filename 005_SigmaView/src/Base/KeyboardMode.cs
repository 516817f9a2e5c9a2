namespace Sigma.View.Base
{
    /// <summary>
    /// Kinds of text entry; each picks the keyboard that types it.
    /// </summary>
    public enum KeyboardMode
    {
        Full,
        Numeric,
        Password,
        Configuration,
    }

    /// <summary>
    /// What the user typed and whether it was accepted with OK.
    /// </summary>
    public class KeyboardInputOutputData
    {
        public bool IsDataAccepted;
        public string DataString = string.Empty;

        public string DataStringTrimmed { get { return DataString.Trim(); } }
    }
}
