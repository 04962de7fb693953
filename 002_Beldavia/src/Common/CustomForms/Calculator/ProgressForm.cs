/*
 * Dialog that runs criticality calculations for a set of entity keys on a background thread,
 * showing progress and a results list. Loading the form sets the status to WaitToStart and presses
 * its single button in code, which switches to Calculating and starts DoCalc. Pressing the button
 * again cancels, and once canceled or completed it closes the form. DoCalc either calculates the
 * given records directly or, in future-projection mode, first creates new child analyses for the
 * parent events and gathers their non-completed children. Control changes from the worker go
 * through UI, and each outcome becomes a ResultItem shown in a shared ResultReportForm.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using Beldavia.Common.Controls.UI.BeldaviaStyle;

using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.Query;
using Beldavia.Core.Security;
using Beldavia.Core.Security.AccessControl;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.IndustrialStandards;

using Beldavia.Registry.Framework;

using Beldavia.CriticalityCalculator.Engine;

namespace Beldavia.Common.CustomForms.Calculator
{
	public class ProgressForm : BeldaviaForm
	{
		/// <summary>
		/// Filled with an entity key and its family key when a result row is clicked.
		/// </summary>
		public const string RECORD_MANAGER_URL = "beldavia://Registry/RecordManager?EntityKey={0}&FamilyKey={1}";

		private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
		private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemLInkEdit;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ApplicationUser _user;
		long[] _entityKeys;
		bool _futureProjection;
		/// <summary>
		/// Settings for new future analyses; when null in future-projection mode, they are
		/// requested from the first eligible parent event.
		/// </summary>
		FutureProjectionArg _arg;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Panel panel1;
		private Beldavia.Common.Controls.UI.BeldaviaButton btn;
		private System.Windows.Forms.Label lblStatus;

		private Thread _calcThread;
		/// <summary>
		/// Sets what the button does and is read by the worker at the start of each loop step, so a
		/// cancel takes effect before the next record.
		/// </summary>
		private CalcStatus _status;

		public ProgressForm(ApplicationUser user, long[] entityKeys) : this ( user, entityKeys, false, null)
		{
		}

		/// <summary>
		/// One report window per progress form; SetDisplay reuses it for the empty list at start
		/// and for the final results.
		/// </summary>
		ResultReportForm frm = new ResultReportForm();

		public ProgressForm(ApplicationUser user, long[] entityKeys, bool futureProjection, FutureProjectionArg arg)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Icon = BeldaviaStyles.BeldaviaWindowIcon;

			_user = user;
			_entityKeys = entityKeys;
			_futureProjection = futureProjection;
			_arg = arg;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
			this.lblStatus = new System.Windows.Forms.Label();
			this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
			this.repositoryItemLInkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btn = new Beldavia.Common.Controls.UI.BeldaviaButton();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLInkEdit)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.Name = "lblStatus";
			// 
			// beldaviaFormHeader1
			// 
			resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
			this.beldaviaFormHeader1.HelperText = "";
			this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
			this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
			this.beldaviaFormHeader1.TabStop = false;
			// 
			// persistentRepository1
			// 
			this.persistentRepository1.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                                                                                                                this.repositoryItemLInkEdit});
			// 
			// repositoryItemLInkEdit
			// 
			resources.ApplyResources(this.repositoryItemLInkEdit, "repositoryItemLInkEdit");
			this.repositoryItemLInkEdit.Name = "repositoryItemLInkEdit";
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.progressBar1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btn
			// 
			this.btn.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btn, "btn");
			this.btn.ForeColor = System.Drawing.Color.Black;
			this.btn.Name = "btn";
			this.btn.Click += new System.EventHandler(this.btn_Click);
			// 
			// ProgressForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(212)), ((System.Byte)(215)));
			this.Controls.Add(this.btn);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.beldaviaFormHeader1);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.Load += new System.EventHandler(this.ProgressForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLInkEdit)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btn_Click(object sender, System.EventArgs e)
		{
			ClickButton();
		}
		/// <summary>
		/// WaitToStart is reached only from the Load handler. Canceling only changes the status;
		/// the worker finishes its current record, then stops and sets the button to Close.
		/// </summary>
		private void ClickButton()
		{
			switch (CalcStatus)
			{
				case CalcStatus.WaitToStart:
					CalcStatus = CalcStatus.Calculating;
					btn.Text = Strings.Retrieve(Resources.Cancel);
					SetDisplay(true, 0, 0, null); 
					StartCalc();
					break; 
				case CalcStatus.Calculating:
					CalcStatus = CalcStatus.Canceled;
					break; 
				case CalcStatus.Canceled:
				case CalcStatus.Completed:
					this.Close();
					break; 
			} 
		}

		private void StartCalc()
		{
			// The worker copies the UI thread's cultures so the strings it retrieves use the same
			// language, and it runs as a background thread so it does not keep the process alive
			// on exit.
			_calcThread = new Thread( new ThreadStart(this.DoCalc) );
			_calcThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			_calcThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			_calcThread.IsBackground = true;
			_calcThread.Name = "DoCalc";
			_calcThread.Start();
		}

		private void DoCalc()
		{
			UI(delegate { this.BringToFront(); lblStatus.Text = Strings.Retrieve(Resources.Status, Strings.Retrieve(Resources.Preparing)); });

			Entity ent = null;
			Entity[] entities = null; 
			ResultItemCollection results = new ResultItemCollection();
			UI(delegate { progressBar1.Minimum = 0; });

			// Future-projection mode builds the list of entities to calculate in two passes before
			// the shared calculation loop below.
			if (_futureProjection)
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				//need to create futures


				//-----1) creating new futures of the evens in first list
				long[] parentEventKeys = CalculatorForm.GetParentEventKeys(_user, _entityKeys) ?? new long[0];

				// A null from GetParentEventKeys is treated as an empty set, so the bar's maximum
				// is 0 and the loop is skipped.
				UI(delegate { progressBar1.Maximum = parentEventKeys.Length; progressBar1.Value = 0; });

				for (int i = 0; i < parentEventKeys.Length; i++)
				{
					if (CalcStatus == CalcStatus.Canceled)
						break;
					
					if (i == 1)
						UI(delegate { lblStatus.Text = Strings.Retrieve(Resources.Status, Strings.Retrieve(Resources.CreatingNewFuture)); });

					try
					{
						ent = Entity.ExistingEntity(_user, parentEventKeys[i]);
					}	
					catch (Exception exp)
					{                        
						results.Add(new ResultItem(parentEventKeys[i], "???", exp.Message, Strings.Retrieve(Resources.FailedLbl)));
						UI(delegate { this.progressBar1.Value += 1; });
						continue;
					}

					// Records whose DEF_CUI_ACTIONS field is true count as completed and are
					// reported as skipped; the cast expects the field to hold a bool.
					if ((bool)ent.Fields.FindItem(CalculatorForm.EnumToFieldID(RBIInputNames.DEF_CUI_ACTIONS)).Value)
					{
						results.Add(new ResultItem(ent.Key, ent.ID, Strings.Retrieve(Resources.CantCalculateCompletedEvents, ent.ID), Strings.Retrieve(Resources.Skipped)));
						UI(delegate { this.progressBar1.Value += 1; });
						continue;
					}

					// The parent is added to the calculation list before its new child analysis is
					// attempted, so it stays listed even if that creation fails.
					list.Add(ent);
					// Projection settings are requested only once, from the first eligible parent,
					// and the same _arg is reused for all later parents.
					if (_arg == null)
						_arg = CalculatorForm.GetFutureProjectionArg(ent);

					// A null here ends the run at once: the status becomes Canceled and the button
					// becomes Close, without SetDisplay being called for the results gathered so
					// far.
					if (_arg == null)
					{
						this.CalcStatus = CalcStatus.Canceled;
						UI(delegate { btn.Text = Strings.Retrieve(Resources.Close); });
						return;
					}

					try
					{
						CalculatorForm.CreateNewChildAnalysis(ent, "F", _arg);
					}
					catch (Exception e)
					{
						results.Add(new ResultItem(ent.Key, ent.ID, e.Message, Strings.Retrieve(Resources.CantCreateNew)));
						UI(delegate { this.progressBar1.Value += 1; });
						continue;
					}

					UI(delegate { this.progressBar1.Value += 1; });
				}


				//-----2)
				// Gather the children events of the events above,
				// skipping the completed ones
				long[] childrenEventKeys = (parentEventKeys.Length == 0 ? null : CalculatorForm.GetAllChildrenEventKeys(_user, parentEventKeys)) ?? new long[0];
				// Children are fetched once for all parent keys, including parents skipped above;
				// completed children are left out without a result row.
				UI(delegate { progressBar1.Maximum = childrenEventKeys.Length; progressBar1.Value = 0; });

				for (int j = 0; j < childrenEventKeys.Length; j++)
				{
					if (CalcStatus == CalcStatus.Canceled)
						break;
					
					if (j == 1)
						UI(delegate { lblStatus.Text = Strings.Retrieve(Resources.Status, Strings.Retrieve(Resources.GatheringChildren)); });

					try
					{
						ent = Entity.ExistingEntity(_user, childrenEventKeys[j]);
					}	
					catch (Exception exp)
					{                        
						results.Add(new ResultItem(childrenEventKeys[j], "???", exp.Message, Strings.Retrieve(Resources.FailedLbl)));
						UI(delegate { progressBar1.Value += 1; });
						continue;
					}

					if ((bool)ent.Fields.FindItem(CalculatorForm.EnumToFieldID(RBIInputNames.DEF_CUI_ACTIONS)).Value)
					{
						UI(delegate { progressBar1.Value += 1; });
						continue;
					}	

					list.Add(ent);

					UI(delegate { progressBar1.Value += 1; });
				}

				entities = (Entity[])list.ToArray(typeof(Entity));

				// With nothing to calculate, the run ends here and the results gathered so far are shown.
				if (entities.Length < 1)
				{
					// A cancel during the gathering passes keeps the Canceled status.
					if (CalcStatus == CalcStatus.Calculating)
						CalcStatus = CalcStatus.Completed;
					UI(delegate { SetDisplay(false, results.Count, results.Count, results); btn.Text = Strings.Retrieve(Resources.Close); });
					return;
				}
			}

			// The loop bound depends on the mode: the gathered entities, or the raw entity keys
			// loaded one by one below.
			UI(delegate { progressBar1.Maximum = _futureProjection ? entities.Length : _entityKeys.Length; progressBar1.Value = 0; });

			//now starting the calculation part

			for (int i = 0; i < (_futureProjection ? entities.Length : _entityKeys.Length); i++)
			{
				//stopping
				if (CalcStatus == CalcStatus.Canceled)
					break;
				
				if (i == 1)
					UI(delegate { lblStatus.Text = Strings.Retrieve(Resources.Status, Strings.Retrieve(Resources.Calculating)); });

				if (_futureProjection)
				{
					ent = (Entity)entities[i];
				}
				else
				{
					try
					{
						// A record that fails to load becomes a failed row with "???" as its ID.
						ent = Entity.ExistingEntity(_user, _entityKeys[i]);
					}	
					catch (Exception exp)
					{                        
						results.Add(new ResultItem(_entityKeys[i], "???", exp.Message, Strings.Retrieve(Resources.FailedLbl)));
						continue;
					}
				}

				ProcessAnEvent(ent, ref results);
				UI(delegate { progressBar1.Value += 1; });
			}

			// Only a run that was not canceled is marked Completed; either way the results and a
			// Close button are shown.
			if (CalcStatus == CalcStatus.Calculating)
			{
				CalcStatus = CalcStatus.Completed;
				UI(delegate { lblStatus.Text = Strings.Retrieve(Resources.Status, Strings.Retrieve(Resources.CalculationCompleted)); });
			}

			UI(delegate { SetDisplay(false, results.Count, results.Count, results); btn.Text = Strings.Retrieve(Resources.Close); });

		}//end of do calc

		/// <summary>
		/// Adds exactly one result row for the entity. It is skipped if completed, or failed if the
		/// calculation or reading the rating throws. Otherwise the row holds the rating text, with
		/// the inspection-data status when the rating is "N/A" and the success status for any other
		/// value.
		/// </summary>
		private static void ProcessAnEvent(Entity ent, ref ResultItemCollection results)
		{
			if ((bool)ent.Fields.FindItem(CalculatorForm.EnumToFieldID(RBIInputNames.DEF_CUI_ACTIONS)).Value)
			{
				results.Add(new ResultItem(ent.Key, ent.ID, Strings.Retrieve(Resources.CantCalculateCompletedEvents, ent.ID), Strings.Retrieve(Resources.Skipped)));
				return;
			}

			try
			{
				//calculate selected events
				CalculatorForm.CalculateAnEvent(ent, true);
				string resultValue = ent.Fields.FindItem(CalculatorForm.EnumToFieldID(RBIOutputNames.CRITICALITY_RATING)).Value.ToString();

				if (resultValue == NA)
				{
					//If the Result Value is "N/A" then no Inspection Date was Found
					results.Add(new ResultItem(ent.Key, ent.ID, resultValue, Strings.Retrieve(Resources.InsDataLbl)));
				}
				else
				{
					results.Add(new ResultItem(ent.Key, ent.ID, resultValue, Strings.Retrieve(Resources.SuccessLbl)));
				}
	  
			} 
			catch (Exception exp)
			{                        
				results.Add(new ResultItem(ent.Key, ent.ID, exp.Message, Strings.Retrieve(Resources.FailedLbl)));
			}
		}

		private const string NA = "N/A";

		/// <summary>
		/// Runs the delegate on the UI thread; Invoke blocks the worker until the delegate
		/// finishes, so progress updates happen in order.
		/// </summary>
		private void UI(MethodInvoker action)
		{
			if (InvokeRequired)
				Invoke(action);
			else
				action();
		}

		private void ProgressForm_Load(object sender, System.EventArgs e)
		{
			// The calculation starts by itself when the form loads.
			CalcStatus = CalcStatus.WaitToStart;
			this.BringToFront();
			ClickButton(); //auto click 
		}

		/// <summary>
		/// Removing the handler and then adding it keeps exactly one subscription across repeated
		/// calls.
		/// </summary>
		private void SetDisplay(bool calculating, int succCount, int failCount, ResultItemCollection results)
		{
			progressBar1.Visible = calculating;

			frm.Datasource = results;
			frm.ItemClicked -= new ResultReportForm.ItemClickedEventHandler(frm_ItemClicked);
			frm.ItemClicked += new ResultReportForm.ItemClickedEventHandler(frm_ItemClicked);
			frm.SecondColumnCaption = string.Format(Strings.Retrieve(Resources.CriticalityRating), string.Empty);
			frm.Show();
		}

		private CalcStatus CalcStatus
		{
			get 
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		/// <summary>
		/// ClickedItemIndex is used as an entity key: it fills the EntityKey slot and is loaded
		/// again to find its family; a value of 0 does nothing.
		/// </summary>
		private void frm_ItemClicked(object sender, ResultReportForm.ItemClickedEventArgs e)
		{
			//Open the Family in Record Manager
			if (e.ClickedItemIndex != 0)
			{
				BeldaviaApplicationContext.Current.Navigate(string.Format(RECORD_MANAGER_URL, e.ClickedItemIndex, GetFamilyKey(_user, e.ClickedItemIndex)));

			}
		}

		/// <summary>
		/// Loads the entity only to read its family key; an exception from loading reaches the
		/// click handler.
		/// </summary>
		private static long GetFamilyKey(ApplicationUser user, long entityKey)
		{
			Entity ent = Entity.ExistingEntity(user, entityKey); 
			return ent.Family.Key; 
		}

		/// <summary>
		/// Closing is refused while the status is Calculating; the user has to press Cancel first.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);

			if (!e.Cancel)
				if (this.CalcStatus == CalcStatus.Calculating)
					e.Cancel = true;
		}

	}
}
