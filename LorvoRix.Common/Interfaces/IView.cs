namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// A view placed into a region; its view model is its data context.
    /// </summary>
    public interface IView
    {
        IViewModel ViewModel { get; set; }
    }
}
