/*
 * Supplies localized message text from the embedded resource set named at the path below. The
 * ResourceManager is created lazily, with a lock, on first access. The static message fields are
 * read by numeric resource name during type initialization, so the first use of any of them
 * creates the manager. DataMapping and Launcher fill these messages with string.Format arguments.
 */
using System.Resources;
using System.Reflection;

namespace Beldavia.RBI.DataMapping
{
	public class UIResource
    {
        private static ResourceManager _resMgr = null;
        private static readonly object _lockInstance = new object();

        #region Accessor

        public static ResourceManager ResMgr
        {
            get
            {
                // The second null check inside the lock keeps two threads from both creating a
                // manager.
                if (_resMgr == null)
                {
                    lock (_lockInstance)
                    {
                        if (_resMgr == null)
                        {
                            string path = "Beldavia.RBI.DataMapping.Manager.UIResource";
                            _resMgr = new ResourceManager(path, typeof(UIResource).Assembly);
                        }
                    }
                }

                return _resMgr;
            }
        }

        #endregion Accessor

        #region Methods

        /// <summary>
        /// Looks up a resource by name through ResourceManager.GetString, which returns null for an
        /// unknown name.
        /// </summary>
        public static string DescriptionOf(string type)
        {
            return ResMgr.GetString(type.ToString());
        }

        #endregion Methods

        #region Constants, enums, and other statics

        public static string NoColumnFieldPairsDefined = ResMgr.GetString("1");
        public static string QueryReturnsMoreThanOneRow = ResMgr.GetString("4");
        public static string DataMappingRelatedEntityNotFound = ResMgr.GetString("5");
        public static readonly string SourceEntityFamilyNotMatch = ResMgr.GetString("6");
        public static readonly string InvalidCreationOption = ResMgr.GetString("7");
        public static readonly string InvalidAction = ResMgr.GetString("8");
        public static readonly string InvalidQuery = ResMgr.GetString("9");
        public static readonly string NoCreationQueryFound = ResMgr.GetString("10");
        public static readonly string AssignmentError = ResMgr.GetString("11");
        public static readonly string ParameterError = ResMgr.GetString("12");
        #endregion Constants, enums, and other statics
    }
}
