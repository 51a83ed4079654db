using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Sdm.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the Sdm device operation overview.
    /// </summary>
    public interface IOverviewViewModel : IViewModel
    {
    }
}
