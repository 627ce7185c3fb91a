namespace Monetization.Packs
{
    /// <summary>
    /// Handed in by the caller: the pack that a valid key unlocks.
    /// </summary>
    public interface IPack
    {
        void Activate(string key);
    }
}
