namespace LorvoRix.Common
{
    /// <summary>
    /// Access level of the logged-in user. The levels are ordered: a symbol can be written when
    /// its AuthorizationLevelRequired is not above the user's level.
    /// </summary>
    public enum AuthorizationLevel
    {
        None = 0,
        // The plain user: the login that needs no password, below the customer.
        User = 1,
        Customer = 2,
        Service = 3,
        Expert = 4,

        // Levels that no login hands out; the parts only test for them.
        Debug = 5,
        Tooling = 6,
    }
}
