namespace Common.Models
{
    /// <summary>
    /// The format whose use opened the popular-formats selling wizard.
    /// </summary>
    public enum PopularFormatsPurchaseFormSource
    {
        Avi,
        Mkv,
        Mov,
        Flv,
        Wmv,
    }
}
