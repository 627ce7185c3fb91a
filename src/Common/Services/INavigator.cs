namespace Common.Services
{
    /// <summary>
    /// Handed in by the caller: shows and closes the view of a view model.
    /// </summary>
    public interface INavigator
    {
        void Show(object viewModel);
        void Close(object viewModel);
    }
}
