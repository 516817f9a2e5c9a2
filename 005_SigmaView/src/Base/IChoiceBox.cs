namespace Sigma.View.Base
{
    /// <summary>
    /// A list to choose one item from: the items shown, and the index chosen (-1 for none).
    /// </summary>
    public interface IChoiceBox
    {
        void SetItems(string[] items);
        int GetIndex();
    }
}
