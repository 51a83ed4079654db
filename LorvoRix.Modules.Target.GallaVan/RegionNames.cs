namespace LorvoRix.Modules.Target.GallaVan
{
    #region Regions
    /// <summary>
    /// Holds no names of its own: it hands on those of LorvoRix.Common.RegionNames, which the module uses.
    /// </summary>
    public class RegionNames : LorvoRix.Common.RegionNames
    {
    }
    #endregion
}
