using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceOperation
{
    /// <summary>
    /// The EvtaVex device operation view, registered with the container and placed in its region.
    /// </summary>
    public interface IOverviewView : IView
    {
    }
}
