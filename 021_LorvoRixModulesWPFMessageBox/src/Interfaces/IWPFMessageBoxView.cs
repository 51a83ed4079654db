using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.WPFMessageBox.Enums;

namespace LorvoRix.Modules.WPFMessageBox.Interfaces
{
    /// <summary>
    /// The message box window; Result holds the button that closed it.
    /// </summary>
    public interface IWPFMessageBoxView : IView
    {
        WPFMessageBoxResult Result { get; set; }
    }
}
