// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism
{
    /// <summary>
    /// Holds a value that can be set later, such as a view's region context.
    /// </summary>
    public class ObservableObject<T>
    {
        public T Value { get; set; }
    }
}
