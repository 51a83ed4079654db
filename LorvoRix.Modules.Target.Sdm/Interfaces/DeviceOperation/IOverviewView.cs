using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Sdm.Interfaces.DeviceOperation
{
    /// <summary>
    /// The Sdm device operation overview, registered with the container and placed in its region.
    /// </summary>
    public interface IOverviewView : IView
    {
    }
}
