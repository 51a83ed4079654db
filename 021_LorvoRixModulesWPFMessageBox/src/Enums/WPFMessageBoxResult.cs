namespace LorvoRix.Modules.WPFMessageBox.Enums
{
    /// <summary>
    /// The value the dialog reports back when it closes; it is set by the button that closed it.
    /// </summary>
    public enum WPFMessageBoxResult
    {
        Yes,
        No,
        Ok,
        Cancel,
        Close
    }
    /// <summary>
    /// Chooses which buttons appear; Progressbar shows a bar and no buttons, and None shows
    /// nothing.
    /// </summary>
    public enum WPFMessageBoxButtons
    {
        YesNo,
        YesNoCancel,
        OKCancel,
        OKClose,
        OK,
        Close,
        Progressbar,
        None
    }
    public enum WPFMessageBoxImage
    {
        Information,
        Question,
        Error,
        OK,
        Alert,
        Default
    }
}
