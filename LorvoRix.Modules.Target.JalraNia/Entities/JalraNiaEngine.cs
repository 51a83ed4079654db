/*
 * Adds a data-contract engine type with no members of its own, which only runs the base Engine
 * constructor.
 */
using LorvoRix.Common.Entities;
using LorvoRix.Common;
using System.Runtime.Serialization;

namespace LorvoRix.Modules.Target.JalraNia.Entities
{
    [KnownType(typeof(JalraNiaEngine))]
    [DataContract]
    public class JalraNiaEngine : Engine
    {
        public JalraNiaEngine() : base() { }
    }
}
