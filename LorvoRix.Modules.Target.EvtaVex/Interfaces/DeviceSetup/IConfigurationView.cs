using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceSetup
{
    /// <summary>
    /// The EvtaVex device setup view, registered with the container and placed in its region.
    /// </summary>
    public interface IConfigurationView : IView
    {
    }
}
