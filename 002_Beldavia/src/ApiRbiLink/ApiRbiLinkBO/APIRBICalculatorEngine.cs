/*
 * Wraps three API RBI operations for interactive callers: calculation, import then data retrieval,
 * and data send then export. Each catches only BeldaviaException, shows it in a message box and
 * returns false; other exception types propagate, and true means the steps finished.
 */
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public class APIRBICalculatorEngine
	{
		/// <summary>
		/// Returns false after showing the error.
		/// </summary>
		public static bool Calculate(Entity analysis)
		{
			try
			{
				APIRBICalculate.Calculate(analysis);
			}
			catch(BeldaviaException ex)
			{
				BeldaviaMsgBox.Show(Resources.Retrieve("LOGON_FAILED", new object[]{analysis.ID}) + ": " + ex.Message, Resources.Retrieve("LOGON_FAILED_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.FirstButton);
				return false;
			}
			return true;
		}

		/// <summary>
		/// analysis is passed by ref through both steps, so Import or GetData may replace the
		/// caller's entity.
		/// </summary>
		public static bool GetData(ref Entity analysis)
		{
			try
			{
				// The Import must be run first
				APIRBIGetData.Import(ref analysis);
				// Then the data can be pulled
				APIRBIGetData.GetData(ref analysis);
			}
			catch(BeldaviaException ex)
			{
				// analysis.ID here is read from the reference as it stands after whichever step
				// threw.
				BeldaviaMsgBox.Show(Resources.Retrieve("IMPORT_FAILED", new object[]{analysis.ID}) + ": " + ex.Message, Resources.Retrieve("IMPORT_FAILED_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.FirstButton);
				return false;
			}
			return true;
		}

		public static bool SendData(Entity analysis)
		{
			try
			{
				APIRBISendData.SendData(analysis);
				// Export runs only if SendData returned without throwing.
				APIRBISendData.Export(analysis);
			}
			catch(BeldaviaException ex)
			{
				BeldaviaMsgBox.Show(ex.Message, Resources.Retrieve("EXPORT_FAILED"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.FirstButton);
				return false;
			}
			return true;
		}
	}
}
