using System;

namespace Monetization.Wizards
{
    /// <summary>
    /// Carries the key exactly as passed, unchecked; it may be empty or null.
    /// </summary>
    public class KeyChangedEventArgs : EventArgs
    {
        public KeyChangedEventArgs(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
