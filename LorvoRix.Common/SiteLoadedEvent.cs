using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// A site was loaded from file.
    /// </summary>
    public class SiteLoadedEvent : CompositePresentationEvent<Site>
    {
    }
}
