using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the EvtaVex device operation view.
    /// </summary>
    public interface IOverviewViewModel : IViewModel
    {
    }
}
