// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
    }
}
