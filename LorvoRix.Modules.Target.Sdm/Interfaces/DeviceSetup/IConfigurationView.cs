using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Sdm.Interfaces.DeviceSetup
{
    /// <summary>
    /// The Sdm device setup view, registered with the container and placed in its region.
    /// </summary>
    public interface IConfigurationView : IView
    {
    }
}
