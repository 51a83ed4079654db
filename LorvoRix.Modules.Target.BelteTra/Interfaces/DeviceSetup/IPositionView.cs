using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The BelteTra position setup view, registered with the container and placed in its region.
    /// </summary>
    public interface IPositionView : IView
    {
    }
}
