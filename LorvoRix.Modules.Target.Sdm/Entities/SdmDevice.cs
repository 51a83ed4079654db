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
        /// Saves the calibration on the unit by writing its save command, as GallaVan saves its
        /// SD-G1 card (the same controller). Exceptions of the write reach the caller.
        /// </summary>
        public override void Persist(ICommunicationChannel channel)
        {
            channel.Write("SaveCalDataCommand", "3");
        }
    }
}
