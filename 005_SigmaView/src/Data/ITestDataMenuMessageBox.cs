namespace Sigma.View.Data
{
    /// <summary>
    /// The "please wait" message of the results list.
    /// </summary>
    public interface ITestDataMenuMessageBox
    {
        void ShowAndSetText(string text);
        void Hide();
    }
}
