namespace Beldavia.RCM.Properties
{
    using System.Resources;

    /// <summary>
    /// The texts of the scheduled evaluation form, kept in Resources.resx beside this file and
    /// embedded as Beldavia.RCM.Properties.Resources.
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
                    resourceMan = new ResourceManager("Beldavia.RCM.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string MESSAGE_INFORMATION { get { return ResourceManager.GetString("MESSAGE_INFORMATION"); } }
        internal static string REQUIRED_FIELDS { get { return ResourceManager.GetString("REQUIRED_FIELDS"); } }
    }
}
