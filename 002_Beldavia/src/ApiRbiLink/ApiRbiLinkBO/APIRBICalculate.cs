using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;


namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public class APIRBICalculate : APIRBIAction
	{
		/// <summary>
		/// Every failure propagates to the caller; APIRBICalculatorEngine.Calculate shows a
		/// BeldaviaException to the user and returns false.
		/// </summary>
		public static void Calculate(Entity analysis) 
		{
			try
			{
				E2GClient.CalculateComponent(analysis);
			}
			catch(BeldaviaException)
			{
				throw;
			}
		}
	}
}
