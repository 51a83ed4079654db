namespace LorvoRix.Modules.Target.BelteTra
{
    /// <summary>
    /// Values of the AnalogOutput symbol: what the analog output shows.
    /// </summary>
    public enum AnalogOutputTypes
    {
        OFF = 0,
        Act_Pos = 1,
        Pos_Set_Point = 2,
        Act_Speed = 3
    }
}
