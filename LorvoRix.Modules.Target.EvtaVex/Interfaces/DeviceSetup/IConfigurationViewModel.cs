using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the EvtaVex device setup view.
    /// </summary>
    public interface IConfigurationViewModel : IViewModel
    {
    }
}
