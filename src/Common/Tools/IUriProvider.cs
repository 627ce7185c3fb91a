using System;

namespace Common.Tools
{
    public interface IUriProvider
    {
        /// <summary>
        /// Called on each link build, so the address may differ between links.
        /// </summary>
        Uri GetUri();
    }
}
