// Stand-in for the host platform's scheduler (Beldavia.Core.Scheduling): when a scheduled work item
// runs. A schedule starts at a point in time and, when recurrent, repeats at a fixed interval.
using System;

namespace Beldavia.Core.Scheduling
{
	[Serializable]
	public partial class Schedule
	{
		public Schedule(DateTime start, TimeSpan interval)
		{
			Start = start;
			Interval = interval;
		}

		public DateTime Start { get; private set; }

		/// <summary>The time between two runs; zero for a schedule that runs once.</summary>
		public TimeSpan Interval { get; private set; }

		public bool Recurrant
		{
			get { return Interval > TimeSpan.Zero; }
		}

		/// <summary>The first run after the given time; DateTime.MaxValue when a schedule that runs once has run.</summary>
		public DateTime ComputeNextExecution(DateTime after)
		{
			if (Start > after) return Start;
			if (!Recurrant) return DateTime.MaxValue;
			return Start.AddTicks(((after - Start).Ticks / Interval.Ticks + 1) * Interval.Ticks);
		}
	}
}
