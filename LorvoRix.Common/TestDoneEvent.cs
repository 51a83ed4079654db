using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.TestEngine;

namespace LorvoRix.Common
{
    /// <summary>
    /// A test procedure has finished.
    /// </summary>
    public class TestDoneEvent : CompositePresentationEvent<TestResult>
    {
    }
}
