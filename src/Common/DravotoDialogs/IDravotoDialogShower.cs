/*
 * Titled text with an outcome icon; DravotoDialogShower shows it as a message box.
 */
namespace Common.DravotoDialogs
{
    public interface IDravotoDialogShower
    {
        void Show(string title, string text, DravotoDialogIcon icon);
    }
}
