using System;
using Common.DravotoDialogs;
using Common.Services;
using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Services
{
    /// <summary>
    /// Shows the views of one pack sale through the caller's navigator and dialog shower.
    /// </summary>
    public class PackSaleUiService : IPackSaleUiService, IPackSaleUiServiceSpy
    {
        private readonly PackViewModelsFactory _packViewModelsFactory;
        private readonly INavigator _navigator;
        private readonly INotifyDialogShower _notifyDialogShower;
        private IOfferResultHandler _offerResultHandler;

        public PackSaleUiService(PackViewModelsFactory packViewModelsFactory, INavigator navigator, INotifyDialogShower notifyDialogShower)
        {
            _packViewModelsFactory = packViewModelsFactory;
            _navigator = navigator;
            _notifyDialogShower = notifyDialogShower;
        }

        public OfferViewModel OfferViewModel { get; private set; }
        public EnterKeyViewModel EnterKeyViewModel { get; private set; }

        /// <summary>
        /// Call this first. ShowOffer, ExecuteInDisabledKeyEnterContext, ApplyKeyValidationResult
        /// and ShowSuccessDialog use the handler and view models set here and fail without them.
        /// </summary>
        public void InitializeViewModels(IOfferResultHandler offerResultHandler, IEnterKeyResultHandler enterKeyResultHandler)
        {
            _offerResultHandler = offerResultHandler;
            OfferViewModel = _packViewModelsFactory.CreateOfferViewModel(offerResultHandler);
            EnterKeyViewModel = _packViewModelsFactory.CreateEnterKeyViewModel(enterKeyResultHandler);
        }

        public void ShowBarrier(IBarrierViewModel barrierViewModel, IBarrierHandler barrierHandler)
        {
            // Subscribed before the view is shown, so an early press reaches the handler. Each
            // call adds the handlers again.
            barrierViewModel.AcceptPressed += barrierHandler.HandleAccept;
            barrierViewModel.ClosePressed += barrierHandler.HandleClose;
            _navigator.Show(barrierViewModel);
        }

        public void CloseBarrier(IBarrierViewModel barrierViewModel)
        {
            _navigator.Close(barrierViewModel);
        }

        public void ShowOffer()
        {
            _navigator.Show(OfferViewModel);
            // Comes after Show. If Show throws, the shown hook never runs.
            _offerResultHandler.HandleShown();
        }

        public void ShowEnterKey()
        {
            _navigator.Show(EnterKeyViewModel);
        }

        public void CloseEnterKey()
        {
            _navigator.Close(EnterKeyViewModel);
        }

        public void ExecuteInDisabledKeyEnterContext(Action action)
        {
            // Key entry stays disabled while the action runs. The finally block re-enables it even
            // when the action throws, so the view is never left locked.
            EnterKeyViewModel.IsEnabled = false;
            try
            {
                action();
            }
            finally
            {
                EnterKeyViewModel.IsEnabled = true;
            }
        }

        public void ApplyKeyValidationResult(KeyValidationResult keyValidationResult)
        {
            EnterKeyViewModel.ApplyKeyValidationResult(keyValidationResult);
        }

        /// <summary>
        /// Returns once the user has closed the dialog, after ending the flow.
        /// </summary>
        public void ShowSuccessDialog()
        {
            // The success text comes from the same validation text provider that the key entry
            // uses.
            _notifyDialogShower.Show(_packViewModelsFactory.KeyValidationTextProvider.SuccessDialogText);
            // The flow is ended only after the dialog call returns.
            _offerResultHandler.HandleClose();
        }
    }
}
