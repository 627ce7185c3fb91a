/*
 * Dialog outcome icon; the shower maps Success to Information, anything else to Error.
 */
namespace Common.DravotoDialogs
{
    public enum DravotoDialogIcon
    {
        Success,
        Error,
    }
}
