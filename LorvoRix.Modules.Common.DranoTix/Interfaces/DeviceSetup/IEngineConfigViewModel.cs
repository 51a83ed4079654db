using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// View model behind the DranoTix engine configuration page.
    /// </summary>
    public interface IEngineConfigViewModel : IViewModel
    {
    }
}
