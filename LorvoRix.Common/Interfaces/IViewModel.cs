namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// Marks the view models that the views hold.
    /// </summary>
    public interface IViewModel
    {
    }
}
