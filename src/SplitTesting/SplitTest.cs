namespace SplitTesting
{
    /// <summary>
    /// Every split test has the groups Disabled and Enabled, reached as X.Groups.
    /// </summary>
    public abstract class SplitTest
    {
        public class Groups : SplitTestGroup
        {
            public static readonly Groups Disabled = new Groups("Disabled");
            public static readonly Groups Enabled = new Groups("Enabled");

            private Groups(string name) : base(name)
            {
            }
        }
    }
}
