using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra MPU input setup view.
    /// </summary>
    public interface IMpuInputViewModel : IViewModel
    {
    }
}
