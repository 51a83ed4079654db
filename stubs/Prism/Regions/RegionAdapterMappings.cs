// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Which region adapter serves which type of host control.
    /// </summary>
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            mappings.Add(controlType, adapter);
        }

        /// <summary>
        /// The adapter mapped to the control's type or to its nearest base type.
        /// </summary>
        public IRegionAdapter GetMapping(Type controlType)
        {
            for (Type type = controlType; type != null; type = type.BaseType)
            {
                IRegionAdapter adapter;
                if (mappings.TryGetValue(type, out adapter))
                {
                    return adapter;
                }
            }
            throw new KeyNotFoundException(string.Format(CultureInfo.CurrentCulture, "No region adapter is mapped to {0}.", controlType));
        }
    }
}
