using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;


namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public class APIRBICalculate : APIRBIAction
	{
		/// <summary>
		/// Only BeldaviaException is caught and shown to the user. Other exceptions propagate to
		/// the caller.
		/// </summary>
		public static void Calculate(Entity analysis) 
		{
			try
			{
				E2GClient.CalculateComponent(analysis);
			}
			catch(BeldaviaException ex)
			{
				BeldaviaMsgBox.Show(Resources.Retrieve("LOGON_FAILED", new object[]{analysis.ID}) + ": " + ex.Message, Resources.Retrieve("LOGON_FAILED_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.FirstButton);
			}
		}
	}
}
