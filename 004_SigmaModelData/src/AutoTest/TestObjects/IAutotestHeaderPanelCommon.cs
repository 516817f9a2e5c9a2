namespace SigmaModel.AutoTest.TestObjects
{
    /// <summary>
    /// The header of the autotest result screens: the cable label and the limit tested against.
    /// </summary>
    public interface IAutotestHeaderPanelCommon
    {
        void SetCurrentLabelText(string label);
        void SetLimitLabel(string limitLabel);
    }
}
