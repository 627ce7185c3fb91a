using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels
{
    /// <summary>
    /// Key entry. Typing reports the key; accept and reactivate act only as the last validation
    /// result allows, and get a free key only when the factory offers it.
    /// </summary>
    public class EnterKeyViewModel
    {
        private readonly IEnterKeyResultHandler _enterKeyResultHandler;
        private readonly IKeyValidationTextProvider _keyValidationTextProvider;
        private string _key;

        public EnterKeyViewModel(IEnterKeyResultHandler enterKeyResultHandler, IKeyValidationTextProvider keyValidationTextProvider, bool canGetFreeKey)
        {
            _enterKeyResultHandler = enterKeyResultHandler;
            _keyValidationTextProvider = keyValidationTextProvider;
            CanGetFreeKey = canGetFreeKey;
        }

        /// <summary>
        /// The handler hears every assignment, including a repeat of the same key or null.
        /// </summary>
        public string Key
        {
            get { return _key; }
            set
            {
                _key = value;
                _enterKeyResultHandler.HandleKeyChanged(value);
            }
        }

        public bool IsEnabled { get; set; } = true;
        public KeyValidationResult ValidationResult { get; private set; }
        public string ValidationText { get; private set; }
        /// <summary>
        /// Before any result is applied both are false, so Accept and Reactivate do nothing.
        /// </summary>
        public bool CanAccept => ValidationResult != null && ValidationResult.IsValid;
        public bool CanReactivate => ValidationResult != null && ValidationResult.CanReactivate;
        public bool CanGetFreeKey { get; }

        /// <summary>
        /// The result and its text are set together, so the shown text always matches CanAccept and
        /// CanReactivate.
        /// </summary>
        public void ApplyKeyValidationResult(KeyValidationResult keyValidationResult)
        {
            ValidationResult = keyValidationResult;
            ValidationText = _keyValidationTextProvider.GetKeyValidationText(keyValidationResult);
        }

        public void Accept()
        {
            if (CanAccept)
            {
                _enterKeyResultHandler.HandleEnteredKeyAccept(Key);
            }
        }

        public void Reactivate()
        {
            if (CanReactivate)
            {
                _enterKeyResultHandler.HandleReactivateKeyLink(Key);
            }
        }

        /// <summary>
        /// CanGetFreeKey is fixed at construction; when it is false this link does nothing.
        /// </summary>
        public void GetFreeKey()
        {
            if (CanGetFreeKey)
            {
                _enterKeyResultHandler.HandleGetFreeKeyLink(Key);
            }
        }

        /// <summary>
        /// Unlike accept, reactivate and free key, getting a key and closing are always passed on.
        /// </summary>
        public void GetKey()
        {
            _enterKeyResultHandler.HandleGetKeyLink();
        }

        public void Close()
        {
            _enterKeyResultHandler.HandleClose();
        }
    }
}
