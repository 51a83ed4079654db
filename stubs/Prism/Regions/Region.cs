// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// A region in which any number of views can be active at once.
    /// </summary>
    public class Region : IRegion
    {
        private readonly ViewsCollection views = new ViewsCollection();
        private readonly ViewsCollection activeViews = new ViewsCollection();
        private readonly Dictionary<object, string> viewNames = new Dictionary<object, string>();

        public string Name { get; set; }

        public IViewsCollection Views
        {
            get { return views; }
        }

        public IViewsCollection ActiveViews
        {
            get { return activeViews; }
        }

        public object Context { get; set; }

        public IRegionManager RegionManager { get; set; }

        public void Add(object view)
        {
            Add(view, null);
        }

        public void Add(object view, string viewName)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (viewName != null)
            {
                viewNames[view] = viewName;
            }
            views.Add(view);
        }

        public virtual void Activate(object view)
        {
            CheckContains(view);
            if (!activeViews.Contains(view))
            {
                activeViews.Add(view);
            }
        }

        public virtual void Deactivate(object view)
        {
            CheckContains(view);
            activeViews.Remove(view);
        }

        public object GetView(string viewName)
        {
            return viewNames.Where(pair => pair.Value == viewName).Select(pair => pair.Key).FirstOrDefault();
        }

        /// <summary>
        /// Activates the view added under the Uri's name, or else whose type has that name, and that
        /// agrees to be the target (INavigationAware on the view or on its DataContext). The active
        /// views are told they are left, the target that it is shown.
        /// </summary>
        public void RequestNavigate(Uri source)
        {
            string target = source.OriginalString;
            NavigationContext navigationContext = new NavigationContext(source);
            object view = views.Where(v => GetViewName(v) == target || v.GetType().Name == target)
                .FirstOrDefault(v => NavigationAwareOf(v).All(n => n.IsNavigationTarget(navigationContext)));
            if (view == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Region {0} holds no view {1} to navigate to.", Name, target));
            }
            foreach (object activeView in activeViews.ToList())
            {
                foreach (INavigationAware navigationAware in NavigationAwareOf(activeView))
                {
                    navigationAware.OnNavigatedFrom(navigationContext);
                }
            }
            Activate(view);
            foreach (INavigationAware navigationAware in NavigationAwareOf(view))
            {
                navigationAware.OnNavigatedTo(navigationContext);
            }
        }

        private string GetViewName(object view)
        {
            string viewName;
            return viewNames.TryGetValue(view, out viewName) ? viewName : null;
        }

        /// <summary>
        /// The view itself and its DataContext (read by name, so plain objects need no WPF), where
        /// they are INavigationAware.
        /// </summary>
        private static IEnumerable<INavigationAware> NavigationAwareOf(object view)
        {
            List<INavigationAware> result = new List<INavigationAware>();
            if (view is INavigationAware)
            {
                result.Add((INavigationAware)view);
            }
            System.Reflection.PropertyInfo dataContextProperty = view.GetType().GetProperty("DataContext");
            object dataContext = dataContextProperty == null ? null : dataContextProperty.GetValue(view, null);
            if (dataContext is INavigationAware && dataContext != view)
            {
                result.Add((INavigationAware)dataContext);
            }
            return result;
        }

        private void CheckContains(object view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (!views.Contains(view))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "The view is not in region {0}.", Name), "view");
            }
        }
    }
}
