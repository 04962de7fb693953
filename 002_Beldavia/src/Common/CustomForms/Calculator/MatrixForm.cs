/*
 * Borderless popup form hosting a CriticalityMatrix, which shows a consequence and probability
 * category set through SetRating. A context menu on the matrix lets the user change opacity or
 * turn the matrix display off. Both choices are saved as user preferences through CalculatorForm,
 * and turning the display off also clears the static CalculatorForm._willDisplayMatrix flag. The
 * form hides when the mouse leaves the matrix, except while its context menu is in use, which
 * _contextMenuPopup tracks across the menu and mouse events.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;

using Beldavia.Common.Controls.UI.BeldaviaStyle;

namespace Beldavia.Common.CustomForms.Calculator
{
	public class MatrixForm : System.Windows.Forms.Form
	{


		/// <summary>
		/// Rating text treated the same as an empty value, giving NotSpecified.
		/// </summary>
		private const string NOT_APPLICABLE = "N/A";

		internal CriticalityMatrix criticalityMatrix1;
		private System.Windows.Forms.ContextMenu cntMnuMatrix;
		private System.Windows.Forms.MenuItem mnuDisplayMatrix;
		private System.Windows.Forms.MenuItem mnuChangeOpacity;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// True from the moment the context menu opens until a menu action finishes or the mouse
		/// moves over the matrix again; while it is true, MouseLeave does not hide the form.
		/// </summary>
		private bool _contextMenuPopup;
		private ApplicationUser _user;

		public MatrixForm(ApplicationUser user)
		{
			InitializeComponent();
			_user = user;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatrixForm));
			this.criticalityMatrix1 = new Beldavia.Common.CustomForms.Calculator.CriticalityMatrix();
			this.cntMnuMatrix = new System.Windows.Forms.ContextMenu();
			this.mnuChangeOpacity = new System.Windows.Forms.MenuItem();
			this.mnuDisplayMatrix = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// criticalityMatrix1
			// 
			this.criticalityMatrix1.Consequence = Beldavia.Common.CustomForms.Calculator.ConsequenceCategory.NotSpecified;
			this.criticalityMatrix1.ContextMenu = this.cntMnuMatrix;
			resources.ApplyResources(this.criticalityMatrix1, "criticalityMatrix1");
			this.criticalityMatrix1.Name = "criticalityMatrix1";
			this.criticalityMatrix1.Probability = Beldavia.Common.CustomForms.Calculator.ProbabilityCategory.NotSpecified;
			this.criticalityMatrix1.MouseLeave += new System.EventHandler(this.criticalityMatrix1_MouseLeave);
			this.criticalityMatrix1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.criticalityMatrix1_MouseMove);
			// 
			// cntMnuMatrix
			// 
			this.cntMnuMatrix.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.mnuChangeOpacity,
																						 this.mnuDisplayMatrix});
			this.cntMnuMatrix.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// mnuChangeOpacity
			// 
			this.mnuChangeOpacity.DefaultItem = true;
			this.mnuChangeOpacity.Index = 0;
			resources.ApplyResources(this.mnuChangeOpacity, "mnuChangeOpacity");
			this.mnuChangeOpacity.Click += new System.EventHandler(this.mnuChangeOpacity_Click);
			// 
			// mnuDisplayMatrix
			// 
			this.mnuDisplayMatrix.Checked = true;
			this.mnuDisplayMatrix.Index = 1;
			resources.ApplyResources(this.mnuDisplayMatrix, "mnuDisplayMatrix");
			this.mnuDisplayMatrix.Click += new System.EventHandler(this.mnuDisplayMatrix_Click);
			// 
			// MatrixForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(212)), ((System.Byte)(215)));
			this.Controls.Add(this.criticalityMatrix1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MatrixForm";
			this.ResumeLayout(false);

		}
		#endregion

		private void criticalityMatrix1_MouseLeave(object sender, EventArgs e)
		{
			//hide the form only if the context menu is not being popup
			//when user mouse leaves this form as he selects a menu item
			if (!_contextMenuPopup)
				this.Hide();

		}

		/// <summary>
		/// Each argument is handled on its own: null, empty or "N/A" gives NotSpecified. Otherwise
		/// the text must name a category (case ignored) or be a number, and anything else throws an
		/// ApplicationException naming the bad value. If prob is invalid, Consequence has already
		/// been changed.
		/// </summary>
		public static void SetRating(string conseq, string prob, CriticalityMatrix matrix)
		{
			if ((conseq == null) || (conseq == "") || (conseq.Length == 0) || (conseq.Equals(NOT_APPLICABLE)))
			{
				matrix.Consequence = ConsequenceCategory.NotSpecified;
			}
			else
			{
				try
				{
					matrix.Consequence = (ConsequenceCategory)Enum.Parse(typeof(ConsequenceCategory), conseq, true);
				}
				catch
				{
					throw new ApplicationException(Strings.Retrieve(Resources.InvalidConsequence, conseq));
				}
			}

			if ((prob == null) || (prob == "") || (prob.Length == 0) || (prob.Equals(NOT_APPLICABLE)))
			{
				matrix.Probability = ProbabilityCategory.NotSpecified;
			}
			else
			{
				try
				{
					matrix.Probability = (ProbabilityCategory)Enum.Parse(typeof(ProbabilityCategory), prob, true);
				}
				catch
				{
					throw new ApplicationException(Strings.Retrieve(Resources.InvalidProbability, prob));
				}
			}
		}

		private void mnuChangeOpacity_Click(object sender, System.EventArgs e)
		{
			// The cursor position is saved here and restored after the modal dialog closes.
			Point pos = System.Windows.Forms.Cursor.Position;//--popup the form at current mouse pos

			SetOpacityForm frm = new SetOpacityForm();

			//shows model dialog
			frm.ShowDialog(this);

			// Stores the form's Opacity as it stands once the dialog has closed.
			CalculatorForm.SavePreference(_user, "Opacity", this.Opacity);

			//update the variable to hide the form when user leaves the forms
			_contextMenuPopup = false;

			System.Windows.Forms.Cursor.Position = pos;
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			_contextMenuPopup = true;
			// Syncs the check mark with the shared flag, which the Display Matrix item may have
			// cleared earlier.
			mnuDisplayMatrix.Checked = CalculatorForm._willDisplayMatrix;
		}

		/// <summary>
		/// Turning the matrix off works only one way here: the preference is saved as false, the
		/// shared flag is cleared and the form is hidden.
		/// </summary>
		private void mnuDisplayMatrix_Click(object sender, System.EventArgs e)
		{
			CalculatorForm.SavePreference(_user, CalculatorForm.DISPLAY_MATRIX, false);
			_contextMenuPopup = false;
			CalculatorForm._willDisplayMatrix = false;
			this.Hide();
		}



		private void criticalityMatrix1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_contextMenuPopup = false;
		}
	}
}
