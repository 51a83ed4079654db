using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup
{
    /// <summary>
    /// The JalraNia position setup view model, the data context of its view.
    /// </summary>
    public interface IPositionViewModel : IViewModel
    {
    }
}
