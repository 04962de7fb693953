using System;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Integration.CMMS.DataCollection
{
	/// <summary>
	/// The extraction window of one CMMS interface, shown in that interface's tab of the scheduler
	/// form: start and end date and whether the interface is enabled. Also loads the CMMS systems and
	/// the interfaces of one system that the form lists.
	/// </summary>
	public class Parameters : UserControl
	{
		private readonly DateTimePicker _start = new DateTimePicker();
		private readonly DateTimePicker _end = new DateTimePicker();
		private readonly CheckBox _enabled = new CheckBox();

		public Parameters()
		{
			_start.Name = "_start";
			_end.Name = "_end";
			_enabled.Name = "_enabled";
			_enabled.Text = "Enabled";
			AddRow("Start date:", _start, 12);
			AddRow("End date:", _end, 42);
			_enabled.SetBounds(110, 70, 200, 24);
			Controls.Add(_enabled);
		}

		private void AddRow(string caption, DateTimePicker picker, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(10, top + 2, 100, 20);
			picker.Format = DateTimePickerFormat.Custom;
			picker.CustomFormat = "yyyy-MM-dd HH:mm";
			picker.SetBounds(110, top, 180, 20);
			Controls.Add(label);
			Controls.Add(picker);
		}

		public string InterfaceID { get; set; }

		public DateTime StartDate
		{
			get { return _start.Value; }
			set { _start.Value = value; }
		}

		public DateTime EndDate
		{
			get { return _end.Value; }
			set { _end.Value = value; }
		}

		public bool IsEnabled
		{
			get { return _enabled.Checked; }
			set { _enabled.Checked = value; }
		}

		/// <summary>A new window with the control's current values.</summary>
		public ScheduleDates ScheduleDate
		{
			get { return new ScheduleDates { ID = InterfaceID, StartDate = StartDate, EndDate = EndDate, IsEnabled = IsEnabled }; }
		}

		/// <summary>Every CMMS system (MI_CMMSSYST), by name.</summary>
		public static EntityCollection LoadCMMSSystem(ApplicationUser user)
		{
			Command command = new Command(user);
			command.CommandText = "SELECT [MI_CMMSSYST].[MI_CMMSSYST_NAME_C] FROM [MI_CMMSSYST] ORDER BY [MI_CMMSSYST].[MI_CMMSSYST_NAME_C]";
			return command.Execute(RowsetMode.ReadOnly).GetEntities()[0];
		}

		/// <summary>The interfaces (MI_CMMSINTF) of the CMMS system with this record ID.</summary>
		public static EntityCollection LoadRelatedInterfaces(ApplicationUser user, string systemId)
		{
			EntityCollection interfaces = new EntityCollection();
			foreach (Entity system in Entity.ExistingEntity(user, systemId))
			{
				if (system.Family.ID != "MI_CMMSSYST") continue;
				foreach (CMMSInterface cmmsInterface in EntityWrapper.WrapEntity<CMMSSystem>(system).CMMSInterfaces)
					interfaces.Add(cmmsInterface.Entity);
			}
			return interfaces;
		}
	}
}
