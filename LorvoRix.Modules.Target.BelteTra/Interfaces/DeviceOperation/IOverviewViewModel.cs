using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the BelteTra overview operation view.
    /// </summary>
    public interface IOverviewViewModel : IViewModel
    {
    }
}
