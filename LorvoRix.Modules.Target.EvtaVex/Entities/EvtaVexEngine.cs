/*
 * Declares an engine type for this target that adds nothing to Engine but carries data-contract
 * attributes for serialization.
 */
using System.Runtime.Serialization;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Items;
using LorvoRix.Modules.Target.EvtaVex.Configuration;

namespace LorvoRix.Modules.Target.EvtaVex.Entities
{

    [DataContract]
    [KnownType(typeof(EvtaVexEngine))]
    public class EvtaVexEngine : Engine
    {
    }
}
