// Stand-in for the host platform's scheduler controls (Beldavia.Core.Scheduling.UI): the schedule
// of a work item, entered as its next run and how often it repeats, with its last run shown.
using System;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;

namespace Beldavia.Core.Scheduling.UI
{
	public partial class SchedulingControl : BeldaviaUserControl
	{
		private static readonly string[] Units = { "Minutes", "Hours", "Days", "Weeks" };
		private static readonly TimeSpan[] UnitSpans = { TimeSpan.FromMinutes(1), TimeSpan.FromHours(1), TimeSpan.FromDays(1), TimeSpan.FromDays(7) };

		private readonly DateTimePicker _next = new DateTimePicker();
		private readonly NumericUpDown _every = new NumericUpDown();
		private readonly ComboBox _unit = new ComboBox();
		private readonly Label _last = new Label();
		private DateTime _lastExecution;

		public SchedulingControl()
		{
			Size = new Size(360, 120);
			_next.Name = "_next";
			_next.Format = DateTimePickerFormat.Custom;
			_next.CustomFormat = "yyyy-MM-dd HH:mm";
			_next.SetBounds(130, 10, 200, 20);
			_every.Name = "_every";
			_every.Maximum = 999;
			_every.SetBounds(130, 40, 60, 20);
			_unit.Name = "_unit";
			_unit.DropDownStyle = ComboBoxStyle.DropDownList;
			_unit.Items.AddRange(Units);
			_unit.SelectedIndex = 2;
			_unit.SetBounds(200, 40, 130, 20);
			_last.SetBounds(130, 72, 200, 20);
			Controls.Add(Caption("Next run:", 12));
			Controls.Add(_next);
			Controls.Add(Caption("Repeat every (0 = once):", 42));
			Controls.Add(_every);
			Controls.Add(_unit);
			Controls.Add(Caption("Last run:", 72));
			Controls.Add(_last);
			LastExecution = DateTime.MinValue;
		}

		private static Label Caption(string text, int top)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(10, top, 120, 28);
			return label;
		}

		/// <summary>The schedule entered: from the next run on, every so often (once when the count is 0).</summary>
		public Schedule Schedule
		{
			get { return new Schedule(_next.Value, TimeSpan.FromTicks(UnitSpans[_unit.SelectedIndex].Ticks * long.Parse(_every.Text))); }
			set
			{
				if (value == null) return;
				NextExecution = value.Start;
				int unit = UnitSpans.Length - 1;
				while (unit > 0 && value.Interval.Ticks % UnitSpans[unit].Ticks != 0) unit--;
				_unit.SelectedIndex = unit;
				_every.Value = Math.Min(_every.Maximum, value.Interval.Ticks / UnitSpans[unit].Ticks);
			}
		}

		public DateTime NextExecution
		{
			get { return _next.Value; }
			set { _next.Value = value < _next.MinDate || value > _next.MaxDate ? DateTime.Now : value; }
		}

		public DateTime LastExecution
		{
			get { return _lastExecution; }
			set
			{
				_lastExecution = value;
				_last.Text = value <= new DateTime(1753, 1, 1) ? "never" : value.ToString("yyyy-MM-dd HH:mm");
			}
		}
	}
}
