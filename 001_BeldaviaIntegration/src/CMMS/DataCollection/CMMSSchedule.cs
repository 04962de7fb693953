/*
 * Serializable holder for an ID and an array of ScheduleDates, which starts empty.
 */
using System;

namespace Beldavia.Integration.CMMS.DataCollection
{
	[Serializable]
	public class CMMSSchedule
	{
		private ScheduleDates[] schedules;
		public string ID { get; set; }
		public ScheduleDates[] Schedules
		{
			get { return schedules; }
			set { schedules = value; }
		}

		public CMMSSchedule()
		{
			this.Schedules = new ScheduleDates[0];
		}

		/// <summary>
		/// Linear search on ScheduleDates.ID that returns the first match, or null when nothing
		/// matches.
		/// </summary>
		public ScheduleDates this[string id]
		{
			get
			{
				for (int i = 0; i < Schedules.Length; i++)
				{
					if (id == Schedules[i].ID)
						return Schedules[i];
				}
				return null;
			}
		}
	}
}
