using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// View model behind the DranoTix functionality page.
    /// </summary>
    public interface IFunctionalityViewModel : IViewModel
    {
    }
}
