using System.Drawing;
using System.Windows.Forms;

using Beldavia.Registry.Framework;

namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// The criticality calculator's start page, shown when its link names no action.
	/// </summary>
	public class StartPage : ChildFrameworkWindow
	{
		public StartPage()
		{
			Label header = new Label { Text = Properties.Resources.MODULENAME_CRITICALITY, Dock = DockStyle.Top, Height = 40 };
			header.Font = new Font(header.Font.FontFamily, 16, FontStyle.Bold);
			Controls.Add(header);
		}
	}
}
