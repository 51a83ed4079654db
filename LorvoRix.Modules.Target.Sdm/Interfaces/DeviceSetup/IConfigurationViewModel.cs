using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Sdm.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the Sdm device setup view.
    /// </summary>
    public interface IConfigurationViewModel : IViewModel
    {
    }
}
