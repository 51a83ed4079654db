using System;
using System.Collections.Generic;

namespace LorvoRix.Common
{
    /// <summary>
    /// Tells the site navigation which setup and operation views belong to a device or engine
    /// type. Each target module registers one under a name in the container.
    /// </summary>
    public class TargetViewMapper
    {
        public Type Key { get; set; }

        public List<Type> MappedViews { get; set; }
    }
}
