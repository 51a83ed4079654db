using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The user logged in at a new level or logged out.
    /// </summary>
    public class AuthorizationChangedEvent : CompositePresentationEvent<AuthorizationLevel>
    {
    }
}
