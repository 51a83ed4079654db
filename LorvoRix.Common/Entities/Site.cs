using System.Runtime.Serialization;

namespace LorvoRix.Common.Entities
{
    /// <summary>
    /// Root of a site tree: site, engines, devices. Saved and loaded as one XML document.
    /// </summary>
    [DataContract]
    public class Site : SiteObject
    {
    }
}
