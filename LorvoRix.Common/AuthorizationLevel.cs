namespace LorvoRix.Common
{
    /// <summary>
    /// Access level of the logged-in user. The levels are ordered: a symbol can be written when
    /// its AuthorizationLevelRequired is not above the user's level. The parts name the same
    /// levels in their own words, so those names stand here as aliases of the levels.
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

        Basic = User,

        Disabled = None,
        Logout = None,
        NoAuthorization = None,
        unautorized = None,

        Guest = Customer,
        CustomerAuthorization = Customer,
        ConfiguirationAccess = Customer,
        UserCanEdit = Customer,
        CustomerService = Customer,
        Production = Customer,
        Level_1 = Customer,

        ServiceAuthorization = Service,
        ServiceAccess = Service,
        UserCanEditAndForce = Service,
        HardwareAccess = Service,
        FieldService = Service,
        TechnicalSupport = Service,

        Administrator = Expert,
        Admin = Expert,
        AdminiastrativeAccess = Expert,
        ExpertAuthorization = Expert,
        ExpertUser = Expert,
        UserCanDownload = Expert,
        Level_3 = Expert,
    }
}
