/*
 * An empty RegionNames class; the module takes its region names from LorvoRix.Common.RegionNames.
 */
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.DranoTixStandAlone
{
    public class RegionNames
    {
        public RegionNames()
        {
        }
    } // RegionNames ENDS
}
