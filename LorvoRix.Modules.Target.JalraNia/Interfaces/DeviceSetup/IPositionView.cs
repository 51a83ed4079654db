using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup
{
    /// <summary>
    /// The JalraNia position setup view, registered with the container and placed in its region.
    /// </summary>
    public interface IPositionView : IView
    {
    }
}
