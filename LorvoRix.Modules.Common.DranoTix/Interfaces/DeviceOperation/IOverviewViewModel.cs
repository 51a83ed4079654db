using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceOperation
{
    /// <summary>
    /// View model behind the DranoTix operation overview page.
    /// </summary>
    public interface IOverviewViewModel : IViewModel
    {
    }
}
