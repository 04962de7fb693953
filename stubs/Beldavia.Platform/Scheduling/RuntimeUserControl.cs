// Stand-in for the host platform's scheduler controls (Beldavia.Core.Scheduling.UI): the log-in a
// work item runs as (user ID, password, data source). The stand-in platform has one data source,
// the records store of the data folder.
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;

namespace Beldavia.Core.Scheduling.UI
{
	/// <summary>A data source a work item can log in to.</summary>
	public partial class Datasource
	{
		public Datasource(string id)
		{
			ID = id;
		}

		public string ID { get; private set; }

		public override string ToString()
		{
			return ID;
		}
	}

	public partial class RuntimeUserControl : BeldaviaUserControl
	{
		private readonly TextBox _userId = new TextBox();
		private readonly TextBox _password = new TextBox();
		private readonly ComboBox _datasource = new ComboBox();

		public RuntimeUserControl()
		{
			Size = new Size(360, 110);
			_userId.Name = "_userId";
			_userId.SetBounds(130, 10, 200, 20);
			_password.Name = "_password";
			_password.UseSystemPasswordChar = true;
			_password.SetBounds(130, 40, 200, 20);
			_datasource.Name = "_datasource";
			_datasource.DropDownStyle = ComboBoxStyle.DropDownList;
			_datasource.Items.Add(new Datasource("BELDAVIA"));
			_datasource.SelectedIndex = 0;
			_datasource.SetBounds(130, 70, 200, 20);
			Controls.Add(Caption("User ID:", 12));
			Controls.Add(_userId);
			Controls.Add(Caption("Password:", 42));
			Controls.Add(_password);
			Controls.Add(Caption("Data source:", 72));
			Controls.Add(_datasource);
		}

		private static Label Caption(string text, int top)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(10, top, 120, 20);
			return label;
		}

		public string UserID
		{
			get { return _userId.Text; }
			set { _userId.Text = value; }
		}

		public string Password
		{
			get { return _password.Text; }
		}

		public Datasource Datasource
		{
			get { return _datasource.SelectedItem as Datasource; }
		}

		/// <summary>True when the user ID, the password and the data source are all given.</summary>
		public bool AreEnteredParametersValid()
		{
			return UserID.Trim().Length > 0 && Password.Length > 0 && Datasource != null;
		}
	}
}
