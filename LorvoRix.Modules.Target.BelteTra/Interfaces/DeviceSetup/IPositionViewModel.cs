using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra position setup view.
    /// </summary>
    public interface IPositionViewModel : IViewModel
    {
    }
}
