using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Plotter.Interfaces
{
    /// <summary>
    /// This adds nothing to IView. The separate type identifies the value selection view.
    /// </summary>
    public interface IPlotValuesSelecterView : IView
    {
    }
}
