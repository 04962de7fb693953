using System.Resources;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    /// <summary>
    /// Represents a class that facilitates retrieving strings from embedded resources using a ResourceManager.
    /// </summary>
    public class Resources
    {

        /// <summary>
        /// Holds a reference to the ResourceManager used to retrieve strings for this class.
        /// </summary>
        private static ResourceManager _resMgr;

        /// <summary>
        /// Gets a reference to the ResourceManager used to retrieve strings for this class.
        /// </summary>
        private static ResourceManager ResMgr
        {
            get
            {
                if (_resMgr == null)
                {
                    lock (typeof(Resources))
                    {
                        if (_resMgr == null)
                        {
                            _resMgr =
                                new ResourceManager("Beldavia.RBI.APIRBI.ApiRbiBO.Resources", typeof(Resources).Assembly);
                        }
                    }
                }
                return _resMgr;
            }
        }

        /// <summary>
        /// Retrieve the string from the embedded resources of this class corresponding to the specified resource string.
        /// </summary>
        /// <param name="resource">The resource string that uniquely identifies a string within the 
        /// embedded resources of this class.</param>
        /// <returns>The message that corresponds to the specified string.</returns>
        /// <exception cref="System.Resources.MissingManifestResourceException">
        /// There is no message with the provided resource string in the resource manager
        /// </exception>
        public static string Retrieve(string resource)
        {
            return ResMgr.GetString(resource);
        }


        /// <summary>
        /// Retrieve the string from the embedded resources of this class corresponding to the specified resource string.
        /// </summary>
        /// <param name="resource">The resource string that uniquely identifies a string within the 
        /// embedded resources of this class.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        /// <returns>The message that corresponds to the specified string.</returns>
        /// <exception cref="System.Resources.MissingManifestResourceException">
        /// There is no message with the provided resource string in the resource manager
        /// </exception>
        public static string Retrieve(string resource, params object[] args)
        {
            return string.Format(Retrieve(resource),args);
        }

    }
}
