using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra control setup view.
    /// </summary>
    public interface IControlViewModel : IViewModel
    {
    }
}
