using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.WPFMessageBox.Interfaces
{
    /// <summary>
    /// View model behind the message box view.
    /// </summary>
    public interface IWPFMessageBoxViewModel : IViewModel
    {
    }
}
