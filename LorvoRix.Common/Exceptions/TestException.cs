using System;

namespace LorvoRix.Common.Exceptions
{
    /// <summary>
    /// A test procedure could not be prepared or run.
    /// </summary>
    public class TestException : Exception
    {
        public TestException(string message)
            : base(message)
        {
        }
    }
}
