using System;
using Common.Models;

namespace Monetization.ViewModels
{
    /// <summary>
    /// The notice that the format the user chose needs the pack.
    /// </summary>
    public class BlockFormatNotificationViewModel : IBarrierViewModel
    {
        public BlockFormatNotificationViewModel(PopularFormatsPurchaseFormSource purchaseFormSource)
        {
            PurchaseFormSource = purchaseFormSource;
        }

        /// <summary>
        /// Accept and Close only raise these events; with no subscriber attached, pressing either
        /// does nothing.
        /// </summary>
        public event Action AcceptPressed;
        public event Action ClosePressed;

        /// <summary>
        /// Fixed at construction and handed on unchanged.
        /// </summary>
        public PopularFormatsPurchaseFormSource PurchaseFormSource { get; }

        public void Accept()
        {
            AcceptPressed?.Invoke();
        }

        public void Close()
        {
            ClosePressed?.Invoke();
        }
    }
}
