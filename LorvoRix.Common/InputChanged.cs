namespace LorvoRix.Common
{
    /// <summary>
    /// Which function was put on (InputChangedEvent) or taken off (InputChangedDisableEvent) which
    /// discrete input.
    /// </summary>
    public class InputChanged
    {
        public InputConfiguration InpConfig { get; set; }

        public InputNumber InputNumber { get; set; }
    }
}
