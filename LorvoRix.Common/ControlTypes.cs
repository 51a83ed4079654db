namespace LorvoRix.Common
{
    /// <summary>
    /// Control type chosen in the device setup: speed control or analog position control. The
    /// other names are the words the views use for the same two types.
    /// </summary>
    public enum ControlTypes
    {
        Speed = 0,
        AnalogPositionControl = 1,

        BelteTra = Speed,
        RemotePositioner = Speed,
        InternalTarget = Speed,

        AnalogInputPositionController = AnalogPositionControl,
        AnalogPositioner = AnalogPositionControl,
        AnalogPosition = AnalogPositionControl,
    }
}
