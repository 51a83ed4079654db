using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// The engine configuration page of a DranoTix device.
    /// </summary>
    public interface IEngineConfigView : IView
    {
    }
}
