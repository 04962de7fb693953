/*
 * Opens RCM module pages from URLs. ProcessUrl parses the URL, upper-cases its resource identifier
 * and opens the matching page in the framework window, passing the analysis type that
 * getAnalysisType derives from the Type parameter. An unknown identifier, like any other exception
 * raised here, ends up in an error dialog instead of propagating.
 */
using System;

using Beldavia.Common.Exception.UI;
using Beldavia.Core.Internals;
using Beldavia.Registry.Framework;
using Beldavia.Common.Protocol;

using Beldavia.RCM.UI.Properties;

namespace Beldavia.RCM.UI
{
    public class RCMLauncher : IBeldaviaUrlLaunchable
    {
        #region IBeldaviaURLLauncher Members

        void IBeldaviaUrlLaunchable.ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            try
            {
                BeldaviaUri beldaviaUri = new BeldaviaUri(url);
                // Upper-casing makes the match case-insensitive, so "rcm/find" selects the
                // RCM/FIND case.
                string sResourceId = beldaviaUri.ResourceIdentifier.ToUpperInvariant();

                switch (sResourceId)
                {
                    case "RCM/LIST":
                        // The list entry opens no page here; it hands off to application-wide
                        // navigation instead.
                        BeldaviaApplicationContext.Current.Navigate("beldavia://RCM/List");
                        break;
                    case "RCM/RECENT":
                        frameworkWindow.ActivateNewPage(new MruPage(this.getAnalysisType(beldaviaUri.Parameters["Type"])), url);
                        break;
                    case "RCM/FIND":
                        frameworkWindow.ActivateNewPage(new EnterpriseFinder(this.getAnalysisType(beldaviaUri.Parameters["Type"])), url);
                        break;
                    case "RCM/REPORT":
                        frameworkWindow.ActivateNewPage(new ReportPage(this.getAnalysisType(beldaviaUri.Parameters["Type"])), url);
                        break;
                    case "RCM/ADMIN":
                        frameworkWindow.ActivateNewPage(new AdminPage(this.getAnalysisType(beldaviaUri.Parameters["Type"])), url);
                        break;
                    case "RCM":
                        frameworkWindow.ActivateNewPage(new StartPage(this.getAnalysisType(beldaviaUri.Parameters["Type"])), url);
                        break;
                    case "RCM/TEMPLATES":
                        frameworkWindow.ActivateNewPage(new LoadTemplateForm(this.getAnalysisType(beldaviaUri.Parameters["Type"])), url);
                        break;
                    default:
                        // The URL is formatted into the resource message, and the exception is
                        // caught just below.
                        string m = Resources.ERROR_INVALID_URL;
                        throw new BeldaviaException(string.Format(m, url));
                }
            }
            catch (Exception e)
            {
                // Errors are shown, not rethrown, so the caller of ProcessUrl never sees the
                // exception; the dialog is owned by the active framework window.
                ErrorDialog dlg = new ErrorDialog();
                dlg.Exception = e;
                dlg.ShowDialog(BeldaviaApplicationContext.Current.ActiveFrameworkWindow);
            }
        }

        #endregion


        #region helper methods
        /// <summary>
        /// Maps the Type parameter case-insensitively by upper-casing it and comparing it with the
        /// enum names; for example "fmea" becomes "FMEA" and selects FMEA. Null or any unrecognised
        /// value gives RCM.
        /// </summary>
        private Beldavia.RCM.Client.AnalysisType getAnalysisType(string param)
        {
            // Default to RCM analysis if no param specified.
            Beldavia.RCM.Client.AnalysisType type = Beldavia.RCM.Client.AnalysisType.RCM;
            if(param == null)
            {
                type = Beldavia.RCM.Client.AnalysisType.RCM;
            }
            else if(param.ToUpperInvariant() == Beldavia.RCM.Client.AnalysisType.RCM.ToString())
            {
                type = Beldavia.RCM.Client.AnalysisType.RCM;
            }
            else if(param.ToUpperInvariant() == Beldavia.RCM.Client.AnalysisType.FMEA.ToString())
            {
                type = Beldavia.RCM.Client.AnalysisType.FMEA;
            }
            return type;
        }

        #endregion
}
}
