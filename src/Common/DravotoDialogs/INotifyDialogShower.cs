namespace Common.DravotoDialogs
{
    /// <summary>
    /// Handed in by the caller: shows a text and returns when the user has closed it.
    /// </summary>
    public interface INotifyDialogShower
    {
        void Show(string text);
    }
}
