using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra alarm shutdown setup view.
    /// </summary>
    public interface IAlarmShutdownViewModel : IViewModel
    {
    }
}
