namespace LorvoRix.Common
{
    /// <summary>
    /// Pages the status bar jumps to. The status bar names the shortcut it publishes, the menu
    /// the page it opens and the InfoPoint view the tab it selects: the names of one shortcut
    /// stand for the same value.
    /// </summary>
    public enum PageShortcut
    {
        TOOL_PAGE,
        INFO_PAGE,
        SETUP_PAGE,
        Online = TOOL_PAGE,
        ViewLog = INFO_PAGE,
        ShortcutToLogBook = INFO_PAGE,
        FaultCode = SETUP_PAGE,
        ShortcutToFaultCodes = SETUP_PAGE
    }
}
