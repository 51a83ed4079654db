namespace LorvoRix.Modules.Target.PelreVan3Plus.Entities
{
    using System.Runtime.Serialization;

    using LorvoRix.Common.Entities;
    using LorvoRix.Common.Interfaces;
    using LorvoRix.Modules.Target.PelreVan3Plus.Items;

    /// <summary>
    /// Device entry for the PelreVan3Plus actuator on the MTA SMC serial link: reads its
    /// operating values symbol by symbol.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PelreVan3PlusDevice))]
    public class PelreVan3PlusDevice : Device
    {
        public PelreVan3PlusDevice(string id, Engine engine) :
                base(id, engine)
        {
        }

        public override void Persist(ICommunicationChannel channel)
        {
        }

        public void ReadItem(ICommunicationChannel channel, PelreVan3PlusOperationItem item)
        {
            channel.Read(item.SystemMode);
            channel.Read(item.Warnings);
            channel.Read(item.Errors);
        }

        public void WriteItem(ICommunicationChannel channel, PelreVan3PlusOperationItem item)
        {
        }
    }
}
