using System;

namespace Monetization.ViewModels
{
    /// <summary>
    /// A notice that stands before the offer: the user accepts it or closes it.
    /// </summary>
    public interface IBarrierViewModel
    {
        event Action AcceptPressed;
        event Action ClosePressed;

        void Accept();
        void Close();
    }
}
