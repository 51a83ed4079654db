using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// The device setup configuration page of a DranoTix device.
    /// </summary>
    public interface IConfigurationView : IView
    {
    }
}
