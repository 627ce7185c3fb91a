using System;

namespace Common.Tools.HashCalculators
{
    public interface IHashCalculator
    {
        /// <summary>
        /// The hash is returned as a Guid.
        /// </summary>
        Guid GetHash();
    }
}
