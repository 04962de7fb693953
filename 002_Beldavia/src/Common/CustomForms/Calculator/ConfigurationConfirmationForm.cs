/*
 * Builds a confirmation dialog from a three-element array: two DataTables shown as read-only grids
 * and an ArrayList of warnings shown in a list, each on its own tab. OK and Cancel carry
 * DialogResult values, so either button closes the form when it is shown with ShowDialog.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// Shows a configuration check for confirmation: { field mapping table, query columns table,
	/// warnings }. OK accepts the configuration.
	/// </summary>
	public class ConfigurationConfirmationForm : Form
	{
		public ConfigurationConfirmationForm(object[] data)
		{
			Text = "Confirm Configuration";
			StartPosition = FormStartPosition.CenterParent;
			Size = new System.Drawing.Size(700, 520);

			TabControl tabs = new TabControl { Dock = DockStyle.Fill };
			// data must hold at least three elements: the first two DataTables (or null) and the
			// third an ArrayList. A shorter array or another type throws on these casts.
			AddPage(tabs, "Field Mapping", new DataGridView { DataSource = (DataTable)data[0] });
			AddPage(tabs, "Queries for New", new DataGridView { DataSource = (DataTable)data[1] });
			ListBox warnings = new ListBox();
			foreach (object warning in (ArrayList)data[2])
			{
				warnings.Items.Add(warning);
			}
			// The caption is built after the list is filled, so three warnings give "Warnings
			// (3)".
			AddPage(tabs, "Warnings (" + warnings.Items.Count + ")", warnings);

			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
			// With right-to-left flow the first control added sits at the right edge, so Cancel
			// ends up to the right of OK.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = cancel;
			// WinForms docks the last-added control first, so the Bottom button strip claims its
			// edge and the Fill tabs take what remains.
			Controls.Add(tabs);
			Controls.Add(buttons);
		}

		private static void AddPage(TabControl tabs, string caption, Control content)
		{
			// Only grids get the read-only, no-new-row and auto-size settings; the warnings
			// ListBox just fills its page.
			DataGridView grid = content as DataGridView;
			if (grid != null)
			{
				grid.ReadOnly = true;
				grid.AllowUserToAddRows = false;
				grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			}
			content.Dock = DockStyle.Fill;
			TabPage page = new TabPage(caption);
			page.Controls.Add(content);
			tabs.TabPages.Add(page);
		}
	}
}
