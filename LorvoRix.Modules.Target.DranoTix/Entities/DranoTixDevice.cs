using System;
using System.Runtime.Serialization;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;

namespace LorvoRix.Modules.Target.DranoTix.Entities
{
    /// <summary>
    /// The DranoTix slave device: the same items and channel handling as the stand-alone device,
    /// told apart by type so it gets the slave's pages.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DranoTixDevice))]
    public class DranoTixDevice : DranoTixStandAloneDevice
    {
        public DranoTixDevice(String id, Engine engine)
            : base(id, engine)
        {
        }
    }
}
