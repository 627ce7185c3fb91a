using System;
using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Services
{
    public interface IPackSaleUiService
    {
        /// <summary>
        /// Must run before the show, close and key-entry calls, which use the view models it makes.
        /// </summary>
        void InitializeViewModels(IOfferResultHandler offerResultHandler, IEnterKeyResultHandler enterKeyResultHandler);
        void ShowBarrier(IBarrierViewModel barrierViewModel, IBarrierHandler barrierHandler);
        void CloseBarrier(IBarrierViewModel barrierViewModel);
        void ShowOffer();
        void ShowEnterKey();
        void CloseEnterKey();
        void ExecuteInDisabledKeyEnterContext(Action action);
        void ApplyKeyValidationResult(KeyValidationResult keyValidationResult);
        void ShowSuccessDialog();
    }
}
