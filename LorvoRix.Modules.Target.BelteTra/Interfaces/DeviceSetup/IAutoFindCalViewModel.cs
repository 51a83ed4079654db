using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra auto find calibration setup view.
    /// </summary>
    public interface IAutoFindCalViewModel : IViewModel
    {
    }
}
