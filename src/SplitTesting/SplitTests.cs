using System;
using System.Collections.Generic;

namespace SplitTesting
{
    /// <summary>
    /// The split tests the user was added to, each with the user's group. A test never added reads
    /// as Disabled.
    /// </summary>
    public static class SplitTests
    {
        private static readonly Dictionary<Type, SplitTest.Groups> AddedTests = new Dictionary<Type, SplitTest.Groups>();

        public static void Add<T>(SplitTest.Groups group) where T : SplitTest
        {
            lock (AddedTests)
            {
                AddedTests[typeof(T)] = group;
            }
        }

        public static bool WasAdded<T>() where T : SplitTest
        {
            lock (AddedTests)
            {
                return AddedTests.ContainsKey(typeof(T));
            }
        }

        public static SplitTest.Groups GetSplitTestGroupFor<T>() where T : SplitTest
        {
            lock (AddedTests)
            {
                SplitTest.Groups group;
                return AddedTests.TryGetValue(typeof(T), out group) ? group : SplitTest.Groups.Disabled;
            }
        }
    }
}
