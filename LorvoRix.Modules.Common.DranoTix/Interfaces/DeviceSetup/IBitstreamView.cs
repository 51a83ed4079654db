using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// The bitstream (spark pulse pattern) page of a DranoTix device.
    /// </summary>
    public interface IBitstreamView : IView
    {
    }
}
