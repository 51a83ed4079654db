namespace LorvoRix.Common
{
    /// <summary>
    /// The page chosen in the menu. The menu keeps one radio button per value and indexes them
    /// with (int)ViewState, so the values run from 0 without gaps; the other names are aliases.
    /// </summary>
    public enum ViewState
    {
        Home = 0,
        Tool = 1,
        InfoPoint = 2,
        Setup = 3,
        Operation = 4,
        Persist = 5,

        NOTINUSE = Home,
        Device_SetupState = Setup,
        Operational = Operation,
        Device_OperationState = Operation,
        DeviceOperation = Operation,
    }
}
