using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra dynamics setup view.
    /// </summary>
    public interface IDynamicsViewModel : IViewModel
    {
    }
}
