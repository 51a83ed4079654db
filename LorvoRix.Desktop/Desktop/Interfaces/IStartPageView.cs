using LorvoRix.Common.Interfaces;

namespace LorvoRix.Desktop.Interfaces
{
    /// <summary>
    /// This adds nothing to IView. The separate type identifies the start page view.
    /// </summary>
    public interface IStartPageView : IView
    {
    }
}
