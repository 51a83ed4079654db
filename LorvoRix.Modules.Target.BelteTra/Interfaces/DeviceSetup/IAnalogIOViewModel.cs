using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra analog IO setup view.
    /// </summary>
    public interface IAnalogIOViewModel : IViewModel
    {
    }
}
