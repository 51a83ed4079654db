using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// View model behind the DranoTix device setup configuration page.
    /// </summary>
    public interface IConfigurationViewModel : IViewModel
    {
    }
}
