using System;

namespace Beldavia.Integration.CMMS.DataCollection
{
	/// <summary>
	/// The extraction window of one CMMS interface, kept inside a <c>CMMSSchedule</c>.
	/// </summary>
	[Serializable]
	public class ScheduleDates
	{
		public string ID { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public bool IsEnabled { get; set; }

		/// <summary>
		/// A window is valid when it does not start after it ends.
		/// </summary>
		public bool IsValid
		{
			get { return StartDate <= EndDate; }
		}
	}
}
