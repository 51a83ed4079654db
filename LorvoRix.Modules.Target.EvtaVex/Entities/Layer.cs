namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Bus that the SelectedLayer symbol selects: 0 = CAN, 1 = RS485.
    /// </summary>
    public enum Layer
    {
        CanLayer = 0,
        RS485Layer = 1
    }
}
