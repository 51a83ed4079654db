using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the GallaVan overview view.
    /// </summary>
    public interface IOverviewViewModel : IViewModel
    {
    }
}
