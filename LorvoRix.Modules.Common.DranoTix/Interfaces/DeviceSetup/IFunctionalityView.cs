using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// The functionality page of a DranoTix device.
    /// </summary>
    public interface IFunctionalityView : IView
    {
    }
}
