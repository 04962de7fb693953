// Stand-in for the host platform's look (Beldavia.Common.Controls.UI.BeldaviaStyle): the platform's
// forms and user controls draw the captions of the owner-drawn tab controls they hold (the scheduler
// forms' tabs are owner-drawn and leave the drawing to them).
using System.Drawing;
using System.Windows.Forms;

namespace Beldavia.Common.Controls.UI.BeldaviaStyle
{
	public partial class BeldaviaForm
	{
		protected override void OnControlAdded(ControlEventArgs e)
		{
			TabCaptions.Hook(e.Control);
			base.OnControlAdded(e);
		}
	}

	public partial class BeldaviaUserControl
	{
		protected override void OnControlAdded(ControlEventArgs e)
		{
			TabCaptions.Hook(e.Control);
			base.OnControlAdded(e);
		}
	}

	internal static class TabCaptions
	{
		internal static void Hook(Control control)
		{
			TabControl tabs = control as TabControl;
			if (tabs != null) tabs.DrawItem += Draw;
		}

		private static void Draw(object sender, DrawItemEventArgs e)
		{
			TabControl tabs = (TabControl)sender;
			e.DrawBackground();
			TextRenderer.DrawText(e.Graphics, tabs.TabPages[e.Index].Text, tabs.Font, e.Bounds, Color.Black,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
}
