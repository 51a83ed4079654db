using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.ChangeComparer.Interfaces
{
    /// <summary>
    /// This adds nothing to IView. The separate type identifies the change view.
    /// </summary>
    public interface IChangeView : IView
    {
    }
}
