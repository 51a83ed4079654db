using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra fuel limiting setup view.
    /// </summary>
    public interface IFuelLimitingViewModel : IViewModel
    {
    }
}
