using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra configuration setup view.
    /// </summary>
    public interface IConfigurationViewModel : IViewModel
    {
    }
}
