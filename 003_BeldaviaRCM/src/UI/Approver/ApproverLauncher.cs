/*
 * Opens an approval page from a launch URL. ProcessUrl parses the URL and accepts it only when it
 * has no Analysis parameter, then maps its Type parameter through getAnalysisType and activates a
 * new ApprovalForm page for that type. Any failure is caught and shown in an error dialog owned by
 * the application's active framework window, including the rejection of a URL that has an Analysis
 * parameter.
 */
using System;
using System.Windows.Forms;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.Protocol;
using Beldavia.Core.Internals;
using Beldavia.RCM.Client;
using Beldavia.Registry.Framework;
using Beldavia.RCM.UI.Properties;
using Resources = Beldavia.RCM.UI.Properties.Resources;

namespace Beldavia.RCM.UI.Approver
{
	public class ApproverLauncher : IBeldaviaUrlLaunchable
	{
        private const string ERROR_INVALID_URL = "ERROR_INVALID_URL";

		public ApproverLauncher()
		{
		}

		#region IBeldaviaUrlLaunchable

		void IBeldaviaUrlLaunchable.ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
		{
			try
			{
				var uri = new BeldaviaUri(url);

				if (uri.Parameters["Analysis"] == null)
				{
					var type = this.getAnalysisType(uri.Parameters["Type"]);

					frameworkWindow.ActivateNewPage(new ApprovalForm(type), url);
				}
				else
				{
					throw new BeldaviaException(String.Format(Resources.ERROR_INVALID_URL, url));
				}
			}
			catch (Exception exception)
			{
				var dialog = new ErrorDialog { Exception = exception };
				dialog.ShowDialog(BeldaviaApplicationContext.Current.ActiveFrameworkWindow);
			}
		}

		#endregion

		#region Private Methods

        /// <summary>
        /// The comparison ignores case because the parameter is upper-cased before it is checked
        /// against the enum names, so "fmea" gives FMEA; null and unknown values such as "xyz" fall
        /// back to RCM.
        /// </summary>
        private AnalysisType getAnalysisType(string param)
        {
            var analysisType = AnalysisType.RCM;
            if (param == null)
            {
                analysisType = AnalysisType.RCM;
            }
            else if (param.ToUpperInvariant() == AnalysisType.RCM.ToString())
            {
                analysisType = AnalysisType.RCM;
            }
            else if (param.ToUpperInvariant() == AnalysisType.FMEA.ToString())
            {
                analysisType = AnalysisType.FMEA;
            }

            return analysisType;
        }

		#endregion
	}
}
