namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// Logs the user in at a level and out again.
    /// </summary>
    public interface IAuthentication
    {
        bool Login(string username, string password, AuthorizationLevel level);

        void Logout();

        AuthorizationLevel GetAuthorization();
    }
}
