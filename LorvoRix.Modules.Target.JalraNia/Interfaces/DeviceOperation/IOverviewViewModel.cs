using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceOperation
{
    /// <summary>
    /// The JalraNia overview view model, the data context of its view.
    /// </summary>
    public interface IOverviewViewModel : IViewModel
    {
    }
}
