using System;
using System.Windows.Forms;

namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// Sets the opacity of the window that shows it (10 to 100 percent), live as the slider moves.
	/// </summary>
	public class SetOpacityForm : Form
	{
		private TrackBar _trackBar = new TrackBar { Minimum = 10, Maximum = 100, TickFrequency = 10, Dock = DockStyle.Top };

		public SetOpacityForm()
		{
			Text = "Opacity";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(240, 80);

			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			AcceptButton = ok;
			Controls.Add(_trackBar);
			Controls.Add(ok);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_trackBar.Value = (int)Math.Round(Math.Max(_trackBar.Minimum, Math.Min(_trackBar.Maximum, Owner.Opacity * 100)));
			// Subscribed only now: the slider may report a scroll while it is being created.
			_trackBar.Scroll += delegate { Owner.Opacity = _trackBar.Value / 100.0; };
		}
	}
}
