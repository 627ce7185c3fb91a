namespace SplitTesting
{
    /// <summary>
    /// A group of a split test, known by its name. None stands for no test at all.
    /// </summary>
    public class SplitTestGroup
    {
        public static readonly SplitTestGroup None = new SplitTestGroup("None");

        protected SplitTestGroup(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
