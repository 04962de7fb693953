/*
 * Shows ResultItem lines in a three-column details ListView. Each ListViewItem keeps its
 * ResultItem in Tag, so activating a line can pass that item's key back through ItemClicked.
 */
using System;
using System.Windows.Forms;

namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// Lists the results of a calculation run, one line per analysis: its ID, the result (under
	/// SecondColumnCaption) and the status. Double-clicking a line raises ItemClicked with the
	/// analysis key.
	/// </summary>
	public class ResultReportForm : Form
	{
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs e);

		public class ItemClickedEventArgs : EventArgs
		{
			public ItemClickedEventArgs(long clickedItemIndex)
			{
				// The form passes the activated line's ResultItem.Key here, not its position in
				// the list.
				ClickedItemIndex = clickedItemIndex;
			}

			public long ClickedItemIndex { get; private set; }
		}

		public event ItemClickedEventHandler ItemClicked;

		private ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		private ResultItemCollection _datasource;

		public ResultReportForm()
		{
			Text = "Calculation Results";
			Size = new System.Drawing.Size(600, 360);
			_list.Columns.Add("ID", 160);
			_list.Columns.Add("Result", 280);
			_list.Columns.Add("Status", 120);
			// ItemActivate fires on double-click or Enter under the default activation. Nothing is
			// raised when there is no subscriber or no selection, and the first selected item's
			// Tag supplies the key.
			_list.ItemActivate += delegate
			{
				if (ItemClicked != null && _list.SelectedItems.Count > 0)
				{
					ItemClicked(this, new ItemClickedEventArgs(((ResultItem)_list.SelectedItems[0].Tag).Key));
				}
			};
			Controls.Add(_list);
		}

		public ResultItemCollection Datasource
		{
			get { return _datasource; }
			set
			{
				_datasource = value;
				// Each assignment rebuilds the list from scratch, and null just empties it. Later
				// changes to the collection appear only when it is assigned again.
				_list.Items.Clear();
				if (value != null)
				{
					foreach (ResultItem item in value)
					{
						_list.Items.Add(new ListViewItem(new string[] { item.ID, item.Value, item.Status }) { Tag = item });
					}
				}
			}
		}

		public string SecondColumnCaption
		{
			// Only the header of column 1 (Result) can be renamed; the ID and Status captions stay
			// fixed.
			get { return _list.Columns[1].Text; }
			set { _list.Columns[1].Text = value; }
		}
	}
}
