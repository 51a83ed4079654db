using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The BelteTra configuration setup view, registered with the container and placed in its region.
    /// </summary>
    public interface IConfigurationView : IView
    {
    }
}
