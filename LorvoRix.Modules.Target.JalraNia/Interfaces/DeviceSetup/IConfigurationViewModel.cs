using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup
{
    /// <summary>
    /// The JalraNia configuration setup view model, the data context of its view.
    /// </summary>
    public interface IConfigurationViewModel : IViewModel
    {
    }
}
