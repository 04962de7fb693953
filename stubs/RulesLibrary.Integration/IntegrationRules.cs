// Stand-in for the Rules Library's SAP interface rules that SAP runs through the integration rule
// runner: each rule takes its parameters as one string and answers with one string.
using System;
using Beldavia.Integration.SAP;

namespace Library.Client.SAPInterfaces
{
	public class IntegrationRules : IntegrationBase
	{
		/// <summary>
		/// Sums up a work order's operations given as "activity=hours" pairs separated by ';',
		/// e.g. "0010=2;0020=3.5" gives "2 operations, 5.5 hours, for admin".
		/// </summary>
		public string SummarizeOperations(string parameters)
		{
			int count = 0;
			decimal hours = 0;
			foreach (string pair in parameters.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split('=');
				if (parts.Length != 2) throw new FormatException("Not an activity=hours pair: " + pair);
				hours += decimal.Parse(parts[1].Trim(), System.Globalization.CultureInfo.InvariantCulture);
				count++;
			}
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} operations, {1} hours, for {2}", count, hours, CurrentUser.UserID);
		}
	}
}
