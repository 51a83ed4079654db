using System.Runtime.Serialization;
using LorvoRix.Common.Entities;

namespace LorvoRix.Modules.Target.PelreVan3Plus.Entities
{
    /// <summary>
    /// Engine that holds a PelreVan3Plus device in a site.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PelreVan3PlusEngine))]
    public class PelreVan3PlusEngine : Engine
    {
    }
}
