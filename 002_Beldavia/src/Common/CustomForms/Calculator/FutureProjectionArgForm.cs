/*
 * Lays out a fixed dialog as a two-column table of caption and input rows, with an OK/Cancel strip
 * in a final row spanning both columns. The inputs are internal fields, so code in the same
 * assembly can read their values once the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// Asks for a future projection's date and the number of internal, external and environmental
	/// inspections to add; the turnaround ID is asked only when showUDM is set. The caller reads
	/// the controls after OK.
	/// </summary>
	public class FutureProjectionArgForm : Form
	{
		internal DateTimePicker dateTimePicker1 = new DateTimePicker();
		internal NumericUpDown numIntInsp = new NumericUpDown();
		internal NumericUpDown numExtInsp = new NumericUpDown();
		internal NumericUpDown numEnvirInsp = new NumericUpDown();
		/// <summary>
		/// The turnaround box always exists but is placed on the form only when showUDM is true;
		/// otherwise the user has no way to fill it.
		/// </summary>
		internal TextBox txtturnaroundID = new TextBox();

		public FutureProjectionArgForm(bool showUDM)
		{
			Text = "Future Projection";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;

			// AutoSize on the table and GrowAndShrink on the form let the dialog fit the rows
			// added, so no fixed size is set.
			TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoSize = true };
			AddRow(table, "Projection date:", dateTimePicker1);
			AddRow(table, "Internal inspections to add:", numIntInsp);
			AddRow(table, "External inspections to add:", numExtInsp);
			AddRow(table, "Environmental inspections to add:", numEnvirInsp);
			if (showUDM)
			{
				AddRow(table, "Turnaround ID:", txtturnaroundID);
			}

			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			// AddRow increments RowCount after each row, so it already names the next free row.
			// Four input rows put the buttons in row 4, and five rows (with the turnaround) put
			// them in row 5.
			table.Controls.Add(buttons, 0, table.RowCount);
			table.SetColumnSpan(buttons, 2);

			AcceptButton = ok;
			CancelButton = cancel;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(table);
		}

		private static void AddRow(TableLayoutPanel table, string caption, Control control)
		{
			// Every input is set to 160 pixels wide so the second column lines up.
			control.Width = 160;
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
			table.Controls.Add(control, 1, table.RowCount);
			// Incrementing after adding keeps RowCount equal to the next free row index, which the
			// next AddRow and the button row rely on.
			table.RowCount++;
		}
	}
}
