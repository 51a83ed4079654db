using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceOperation
{
    /// <summary>
    /// The JalraNia overview view, registered with the container and placed in its region.
    /// </summary>
    public interface IOverviewView : IView
    {
    }
}
