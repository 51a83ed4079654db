using System.Resources;

namespace LorvoRix.Common.Resources.LanguageStrings
{
    /// <summary>
    /// The program's texts, looked up by name in SDM_Resources.resx for the current UI culture.
    /// </summary>
    public class SDM_Resources
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("LorvoRix.Common.Resources.LanguageStrings.SDM_Resources", typeof(SDM_Resources).Assembly);

        public static string Op_TstM_SelectAllInj
        {
            get { return resourceManager.GetString("Op_TstM_SelectAllInj"); }
        }

        public static string Setup_EngConf_FuncMode_AEC
        {
            get { return resourceManager.GetString("Setup_EngConf_FuncMode_AEC"); }
        }

        public static string Setup_EngConf_FuncMode_Droop
        {
            get { return resourceManager.GetString("Setup_EngConf_FuncMode_Droop"); }
        }

        public static string Setup_EngConf_FuncMode_Dual
        {
            get { return resourceManager.GetString("Setup_EngConf_FuncMode_Dual"); }
        }

        public static string Setup_EngConf_FuncMode_Norm
        {
            get { return resourceManager.GetString("Setup_EngConf_FuncMode_Norm"); }
        }

        public static string Setup_FirPatt_NoOfCylFilter_ShowAll
        {
            get { return resourceManager.GetString("Setup_FirPatt_NoOfCylFilter_ShowAll"); }
        }
    }
}
