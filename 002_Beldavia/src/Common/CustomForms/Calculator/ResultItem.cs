using System.Collections.Generic;

namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// One line of the calculation report: the analysis (key and ID), the result value or error
	/// message, and the status label.
	/// </summary>
	public class ResultItem
	{
		public ResultItem(long key, string id, string value, string status)
		{
			Key = key;
			ID = id;
			Value = value;
			Status = status;
		}

		public long Key { get; private set; }
		public string ID { get; private set; }
		public string Value { get; private set; }
		public string Status { get; private set; }
	}

	public class ResultItemCollection : List<ResultItem>
	{
	}
}
