// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionCollection : IEnumerable<IRegion>
    {
        /// <summary>
        /// The region of that name; throws KeyNotFoundException if there is none.
        /// </summary>
        IRegion this[string regionName] { get; }

        void Add(IRegion region);
    }
}
