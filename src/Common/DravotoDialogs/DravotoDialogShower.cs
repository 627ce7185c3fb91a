using System.Windows.Forms;

namespace Common.DravotoDialogs
{
    /// <summary>
    /// Shows a message box with the icon that matches the outcome, and returns when it is closed.
    /// </summary>
    public class DravotoDialogShower : IDravotoDialogShower
    {
        public void Show(string title, string text, DravotoDialogIcon icon)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK,
                icon == DravotoDialogIcon.Success ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }
    }
}
