using System;
using System.ComponentModel;
using System.Windows.Forms;

using Beldavia.Registry.Datasheet.UI;

namespace Beldavia.RCM.UI.RCMManager
{
	/// <summary>
	/// Summary description for RCMManagerDatasheetControl.
	/// </summary>
	public class RCMManagerDatasheetControl : DatasheetControl
	{

		//Events: Event handler for the button clicks
		public event EventHandler OnDeleteButtonClicked;
		public event EventHandler OnNewButtonClick;
		public event EventHandler OnSaveButtonClicked;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RCMManagerDatasheetControl()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
		}

		/// <summary>
		/// The parameterless overrides route to the event by default, so a plain click never
		/// reaches the base datasheet behaviour unless callBase is true.
		/// </summary>
		public override void OnDeleteClicked()
		{
			this.OnDeleteClicked(false);
		}
		
		/// <summary>
		/// With callBase true only the base action runs and no event is raised; with false only
		/// subscribers are notified, and nothing happens when none are attached.
		/// </summary>
		public void OnDeleteClicked(bool callBase)
		{
			if (callBase)
			{
				base.OnDeleteClicked();
				
				return;
			}

			if (this.OnDeleteButtonClicked != null)
			{
				this.OnDeleteButtonClicked(this, EventArgs.Empty);
			}
		}

		public override void OnNewClicked()
		{
			this.OnNewClicked(false);
		}

		/// <param name="callBase"></param>
		public override void OnNewClicked(bool callBase)
		{
			if (callBase)
			{
				base.OnNewClicked();
				
				return;
			}

			if (this.OnNewButtonClick != null)
			{
				this.OnNewButtonClick(this, EventArgs.Empty);
			}
		}

		public override void OnSaveClicked()
		{
			this.OnSaveClicked(false);
		}

		/// <param name="callBase"></param>
		public void OnSaveClicked(bool callBase)
		{
			if (callBase)
			{
				base.OnSaveClicked();
				
				return;
			}

			if (this.OnSaveButtonClicked != null)
			{
				this.OnSaveButtonClicked(this, EventArgs.Empty);
			}
		}

		public void RefreshDatasheet()
		{
			this.DisplayDatasheet();
		}

		/// <summary>
		/// Left empty so the base class stores no selection when this control is used.
		/// </summary>
		protected override void SaveCurrentDatasheetSelection()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "RCMManagerDatasheetControl";
		}
		#endregion

	}
}
