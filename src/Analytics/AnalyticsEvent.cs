using System.Linq;

namespace Analytics
{
    /// <summary>
    /// What the caller's analytics sends: the category is the event's namespace (its last part),
    /// the action its class name less "Event", and the label the constructor arguments in their
    /// order, joined by "|". A split-test group goes as its name.
    /// </summary>
    public abstract class AnalyticsEvent
    {
        protected AnalyticsEvent(params object[] labelParts)
        {
            var type = GetType();
            Category = type.Namespace.Split('.').Last();
            Action = type.Name.EndsWith("Event") ? type.Name.Substring(0, type.Name.Length - "Event".Length) : type.Name;
            Label = string.Join("|", labelParts);
        }

        public string Category { get; }
        public string Action { get; }
        public string Label { get; }

        public override string ToString()
        {
            return Category + "/" + Action + "/" + Label;
        }
    }
}
