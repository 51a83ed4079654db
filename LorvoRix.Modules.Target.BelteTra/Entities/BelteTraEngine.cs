/*
 * Serializable engine type for this target that adds no members to the base Engine class.
 */
using System.Runtime.Serialization;
using LorvoRix.Common.Entities;

namespace LorvoRix.Modules.Target.BelteTra.Entities
{
    [KnownType(typeof(BelteTraEngine))]
    [DataContract]
    public class BelteTraEngine : Engine
    {
        public BelteTraEngine()
        {
        }
    }
}
