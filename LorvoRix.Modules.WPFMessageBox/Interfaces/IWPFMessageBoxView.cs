using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.WPFMessageBox.Interfaces
{
    /// <summary>
    /// The message box window.
    /// </summary>
    public interface IWPFMessageBoxView : IView
    {
    }
}
