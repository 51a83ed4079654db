namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the StartSource symbol as the operation view names them: 1 = external start by the digital input.
    /// </summary>
    public enum StartSources
    {
        ExternalUsingD2 = StartType.StartByDigital
    }
}
