using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra discrete IO setup view.
    /// </summary>
    public interface IDiscreteIOViewModel : IViewModel
    {
    }
}
