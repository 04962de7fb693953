namespace Beldavia.RBI.Common.Properties
{
    using System.Resources;

    /// <summary>
    /// The texts of the RBI Common classes, kept in Resources.resx beside this file and embedded as
    /// Beldavia.RBI.Common.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Beldavia.RBI.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string ANALYSIS_CALC_SUCC { get { return ResourceManager.GetString("ANALYSIS_CALC_SUCC"); } }
        internal static string ANALYSIS_ROLLUP_FAILED { get { return ResourceManager.GetString("ANALYSIS_ROLLUP_FAILED"); } }
        internal static string CALCULATING { get { return ResourceManager.GetString("CALCULATING"); } }
        internal static string CALCULATION_FAILED { get { return ResourceManager.GetString("CALCULATION_FAILED"); } }
        /// <summary>{0}: the caption of the component family.</summary>
        internal static string ERR_TOO_MANY_ANALYSES { get { return ResourceManager.GetString("ERR_TOO_MANY_ANALYSES"); } }
        internal static string ROLLUP { get { return ResourceManager.GetString("ROLLUP"); } }
        internal static string ROLLUP_FAILED { get { return ResourceManager.GetString("ROLLUP_FAILED"); } }
        /// <summary>{0}: the ID of the analysis.</summary>
        internal static string ROLLUP_NOT_PERFORMED { get { return ResourceManager.GetString("ROLLUP_NOT_PERFORMED"); } }
        internal static string SUCCESS { get { return ResourceManager.GetString("SUCCESS"); } }
    }
}
