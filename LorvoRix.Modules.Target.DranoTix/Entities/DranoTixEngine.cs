using System.Runtime.Serialization;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;

namespace LorvoRix.Modules.Target.DranoTix.Entities
{
    /// <summary>
    /// The engine of a DranoTix slave site.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DranoTixEngine))]
    public class DranoTixEngine : DranoTixStandAloneEngine
    {
    }
}
