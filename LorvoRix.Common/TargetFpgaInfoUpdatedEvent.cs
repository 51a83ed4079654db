using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The FPGA information of the target was read.
    /// </summary>
    public class TargetFpgaInfoUpdatedEvent : CompositePresentationEvent<string>
    {
    }
}
