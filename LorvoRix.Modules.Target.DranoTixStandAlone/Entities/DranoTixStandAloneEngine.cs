/*
 * Defines the stand-alone engine entity, a data-contract subclass of Engine that adds no members
 * and differs from its base only in its type.
 */
using System.Runtime.Serialization;

using LorvoRix.Common.Entities;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Entities
{
    #region Entities
    //----------------------------------------------
    [DataContract]
    [KnownType(typeof(DranoTixStandAloneEngine))]
    public class DranoTixStandAloneEngine : Engine
    {
        public DranoTixStandAloneEngine()
        {
        }
    } // DranoTixStandAloneEngine ENDS
    #endregion Entities
}
