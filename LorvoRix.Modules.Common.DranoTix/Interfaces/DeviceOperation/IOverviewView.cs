using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceOperation
{
    /// <summary>
    /// The operation overview page of a DranoTix device.
    /// </summary>
    public interface IOverviewView : IView
    {
    }
}
