using System;

namespace Common.Tools
{
    /// <summary>
    /// Handed in by the caller: runs an action on the caller's UI thread.
    /// </summary>
    public interface IExecutor
    {
        void Execute(Action action);
    }
}
