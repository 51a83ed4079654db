namespace LorvoRix.Common
{
    /// <summary>
    /// Access level of the logged-in user. The levels are ordered: a symbol can be written when
    /// its AuthorizationLevelRequired is not above the user's level. The parts name the same
    /// levels in their own words, so those names stand here as aliases of the four levels.
    /// </summary>
    public enum AuthorizationLevel
    {
        None = 0,
        Customer = 1,
        Service = 2,
        Expert = 3,

        // Levels that no login hands out; the parts only test for them.
        Debug = 4,
        Basic = 5,
        User = 6,
        Tooling = 7,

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
