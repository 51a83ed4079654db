// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// What a navigation request asked for.
    /// </summary>
    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }
}
