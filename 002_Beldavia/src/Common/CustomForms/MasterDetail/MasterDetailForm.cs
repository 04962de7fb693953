/*
 * Hosts a DatasheetGrid for the master record above a ListView of that record's successor records.
 * Display, refresh, print and cell validation are forwarded to the grid, and the detail list is
 * rebuilt after each display or refresh. The record given to DisplayRecord is kept, so
 * RefreshRecord relists the successors of that same record.
 */
using System.Windows.Forms;

using Beldavia.Core.DataManager;
using Beldavia.Registry.Datasheet.UI;

namespace Beldavia.Common.CustomForms.MasterDetail
{
	/// <summary>
	/// A datasheet of a master record above the records linked to it as its successors (the
	/// detail). The master is shown through the datasheet's sections in panel1; detailBox lists
	/// the detail records by family and ID; splitter1 lies between them.
	/// </summary>
	public class MasterDetailForm : UserControl, IBeldaviaDatasheetControl
	{
		protected Panel panel1;
		protected Splitter splitter1;
		protected GroupBox detailBox;
		private DatasheetGrid _master;
		private ListView _details;
		private DataRecord _record;

		public MasterDetailForm()
		{
			_master = new DatasheetGrid { Dock = DockStyle.Fill };
			// panel1 starts at 300 pixels high; splitter1, also docked Top, sits just below it and
			// resizes it.
			panel1 = new Panel { Dock = DockStyle.Top, Height = 300 };
			panel1.Controls.Add(_master);
			splitter1 = new Splitter { Dock = DockStyle.Top };
			_details = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			_details.Columns.Add("Family", 200);
			_details.Columns.Add("Record", 300);
			detailBox = new GroupBox { Text = "Details", Dock = DockStyle.Fill };
			detailBox.Controls.Add(_details);
			// The last-added control is docked first, so panel1 lands at the very top, splitter1
			// just below it, and detailBox fills the rest.
			Controls.Add(detailBox);
			Controls.Add(splitter1);
			Controls.Add(panel1);
		}

		public bool DatasheetEnabled
		{
			get { return _master.DatasheetEnabled; }
			set { _master.DatasheetEnabled = value; }
		}

		public string[] FamiliesSupported
		{
			get { return null; }
		}

		public bool CanShowExplorer
		{
			get { return true; }
		}

		public Beldavia.Core.RenderingInfo.Reader.Datasheet RenderingInfoDatasheet
		{
			get { return _master.RenderingInfoDatasheet; }
		}

		public string FormDescription
		{
			get { return null; }
		}

		public void DisplayRecord(DataRecord record, Beldavia.Core.RenderingInfo.Reader.Datasheet sheet)
		{
			_record = record;
			_master.DisplayRecord(record, sheet);
			ListDetails();
		}

		public void RefreshRecord()
		{
			_master.RefreshRecord();
			ListDetails();
		}

		public void Print()
		{
			_master.Print();
		}

		public bool ValidateCurrentCell()
		{
			return _master.ValidateCurrentCell();
		}

		private void ListDetails()
		{
			_details.Items.Clear();
			Entity entity = _record as Entity;
			// A record that is not an Entity, or one not yet saved, leaves the detail list empty
			// because it was cleared above.
			if (entity == null || entity.IsNew)
			{
				return;
			}

			// Relationships are reloaded on every display and refresh, so the list shows the links
			// as they are now stored. Each line shows the successor family's caption and the
			// successor's ID.
			entity.LoadSuccessorRelationships();
			foreach (Relationship link in entity.SuccessorRelationships)
			{
				_details.Items.Add(new ListViewItem(new string[] { link.Successor.Family.Caption, link.Successor.ID }));
			}
		}
	}
}
