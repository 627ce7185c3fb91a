namespace Common.Features
{
    /// <summary>
    /// Handed in by the caller: a business feature that may or may not apply to this user.
    /// </summary>
    public interface IBusinessFeature
    {
        bool IsApplicable();
    }
}
