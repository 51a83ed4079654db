/*
 * Marks an Engine subclass for data-contract serialization; it adds no members, and its empty
 * constructor only runs the base constructor.
 */
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Entities
{
    [DataContract]
    [KnownType(typeof(SdmEngine))]
    public class SdmEngine : Engine
    {
        public SdmEngine()
        {

        }
    }
}
