// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// The views (or active views) of a region, telling listeners of each change.
    /// </summary>
    public class ViewsCollection : IViewsCollection
    {
        private readonly List<object> items = new List<object>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        internal bool Contains(object value)
        {
            return items.Contains(value);
        }

        public IEnumerator<object> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void Add(object item)
        {
            items.Add(item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, items.Count - 1));
        }

        internal void Remove(object item)
        {
            int index = items.IndexOf(item);
            if (index < 0)
            {
                return;
            }
            items.RemoveAt(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
