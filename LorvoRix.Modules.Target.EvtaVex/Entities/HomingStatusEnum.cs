namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the HomingStatus symbol.
    /// </summary>
    public enum HomingStatusEnum
    {
        Undone = 0,
        Done = 1
    }
}
