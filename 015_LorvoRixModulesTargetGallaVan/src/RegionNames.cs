namespace LorvoRix.Modules.Target.GallaVan
{
    #region Regions
    /// <summary>
    /// This class is empty, so it currently defines no region names.
    /// </summary>
    public class RegionNames
    {
    }
    #endregion
}
