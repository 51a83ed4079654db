using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The BelteTra auto find calibration setup view, registered with the container and placed in its region.
    /// </summary>
    public interface IAutoFindCalView : IView
    {
    }
}
