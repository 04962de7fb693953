/*
 * Handles framework URL commands by reading the ACTION parameter, compared in upper case so the
 * match ignores case. "IMPORTNEW" opens the import selection dialog and "LOGON" opens the client
 * configuration dialog. Any other action does nothing.
 */
using System;

using Beldavia.Registry.Framework;
using Beldavia.ApiRbiLink.ApiRbiLinkUI;


namespace Beldavia.ApiRbiLink.ApiRbiLinkUI
{
    ///<summary>
    /// ApiRbiUILauncher
    /// class to handle the URL commands from the System Admin Menu options.
    ///</summary>
    public class ApiRbiUILauncher : IBeldaviaUrlLaunchable
    {


        #region Constructors

        public ApiRbiUILauncher()
        {
        }

        #endregion


        #region IBeldaviaUrlLaunchable Members
        public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            // parse the url
            Common.Protocol.BeldaviaUri mu = new Beldavia.Common.Protocol.BeldaviaUri(url);

            // look for the ACTION parameter
            if (mu.Parameters["ACTION"].ToUpperInvariant() == "IMPORTNEW")
            {
                var dialog = new ImportNewSelection();

                // The import dialog is only shown when its IsOK flag is already true after
                // construction.
                if (dialog.IsOK)
                {
                    dialog.ShowDialog();
                                
                }
            }
            else if (mu.Parameters["ACTION"].ToUpperInvariant() == "LOGON")
            {
                var dialog = new ClientConfigDialog();
                dialog.ShowDialog();
            }

        }
        #endregion
    }
}
