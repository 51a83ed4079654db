using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// A site node was selected in the site tree.
    /// </summary>
    public class SiteNodeSelectedEvent : CompositePresentationEvent<Site>
    {
    }
}
