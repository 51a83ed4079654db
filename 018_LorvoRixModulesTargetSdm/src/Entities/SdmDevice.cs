using System.Runtime.Serialization;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Sdm.Entities
{
    /// <summary>
    /// The Sdm unit. Its items list their own symbols, so the channels read and write them through
    /// Item.ReadItem and Item.WriteItem.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SdmDevice))]
    public class SdmDevice : Device
    {
        public SdmDevice(string id, Engine engine)
            : base(id, engine)
        {
        }

        /// <summary>
        /// The Sdm symbol configuration names no command that stores the calibration on the unit,
        /// so there is nothing to write.
        /// </summary>
        public override void Persist(ICommunicationChannel channel)
        {
        }
    }
}
