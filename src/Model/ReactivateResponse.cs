namespace Monetization.Model
{
    /// <summary>
    /// The activation server's answer, read from its JSON body.
    /// </summary>
    public class ReactivateResponse
    {
        public bool IsSuccess { get; set; }
        public int DaysBeforeNextActivation { get; set; }
        public string Message { get; set; }
    }
}
