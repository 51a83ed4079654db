using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the BelteTra modifiers setup view.
    /// </summary>
    public interface IModifiersViewModel : IViewModel
    {
    }
}
