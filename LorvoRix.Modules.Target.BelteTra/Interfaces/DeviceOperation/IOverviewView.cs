using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceOperation
{
    /// <summary>
    /// The BelteTra overview operation view, registered with the container and placed in its region.
    /// </summary>
    public interface IOverviewView : IView
    {
    }
}
