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
        Close,
        // Name the EvtaVex callers use for Ok.
        OK = Ok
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
        None,
        // Names the callers use for OK and OKCancel.
        Ok = OK,
        OkCancel = OKCancel,
        // Names the EvtaVex callers use: the same buttons in another order, and OK acting as Retry.
        NoYesCancel = YesNoCancel,
        RetryCancel = OKCancel
    }
    public enum WPFMessageBoxImage
    {
        Information,
        Question,
        Error,
        OK,
        Alert,
        Default,
        // Name the callers use for Alert.
        Warning = Alert,
        Exclamation = Alert,
        // Shown while a download runs; it has no image of its own.
        Hourglass
    }
}
