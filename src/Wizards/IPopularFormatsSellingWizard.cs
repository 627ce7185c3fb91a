using System;
using Common.Models;

namespace Monetization.Wizards
{
    /// <summary>
    /// Start runs the wizard; Completed reports its end with a purchase form source.
    /// </summary>
    public interface IPopularFormatsSellingWizard
    {
        event Action<PopularFormatsPurchaseFormSource> Completed;
        void Start();
    }
}
