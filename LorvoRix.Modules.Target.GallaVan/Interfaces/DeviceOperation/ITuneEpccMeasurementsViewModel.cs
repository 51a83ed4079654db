using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the GallaVan tune EPCC measurements view.
    /// </summary>
    public interface ITuneEpccMeasurementsViewModel : IViewModel
    {
    }
}
