using Monetization.Model;

namespace Monetization.Services.ReactivateKey
{
    public interface IReactivateKeyApi
    {
        /// <summary>
        /// The machine guid is passed as a string.
        /// </summary>
        ReactivateResponse ReactivateKeyForMachine(string key, string guid);
    }
}
