/*
 * Handles a barrier's accept, and its close through ICloseHandler.
 */
namespace Monetization.ResultHandlers
{
    public interface IBarrierHandler : ICloseHandler
    {
        void HandleAccept();
    }
}
