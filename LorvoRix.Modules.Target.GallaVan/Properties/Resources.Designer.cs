namespace LorvoRix.Modules.Target.GallaVan.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the strings of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("LorvoRix.Modules.Target.GallaVan.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Title of the status bar message for an unexpected error while polling an operation view.
        /// </summary>
        internal static string SDM_OP_ERROR
        {
            get { return ResourceManager.GetString("SDM_OP_ERROR", resourceCulture); }
        }
    }
}
