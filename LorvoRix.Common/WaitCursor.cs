using System;
using System.Windows.Input;

namespace LorvoRix.Common
{
    /// <summary>
    /// Shows the wait cursor over the whole program until it is disposed; the cursor that was set
    /// before comes back then.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor _previousCursor;

        public WaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
