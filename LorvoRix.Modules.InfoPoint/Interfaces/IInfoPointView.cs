using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.InfoPoint.Interfaces
{
    /// <summary>
    /// This adds nothing to IView. The separate type identifies the info point view.
    /// </summary>
    public interface IInfoPointView : IView
    {
    }
}
