namespace LorvoRix.Common.TestEngine
{
    /// <summary>
    /// Kind of a test procedure: one of the target's own procedures, or one the user puts together
    /// step by step (UserTest is the same kind under the name the view model uses).
    /// </summary>
    public enum TestType
    {
        Predefined = 0,
        UserDefined = 1,
        UserTest = UserDefined,
    }
}
