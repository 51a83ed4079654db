using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra set point setup view.
    /// </summary>
    public interface ISetPointViewModel : IViewModel
    {
    }
}
