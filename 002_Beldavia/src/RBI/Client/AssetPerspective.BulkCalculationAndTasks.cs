using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using Beldavia.Common.DeveloperPortal.Queries;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.SendTo;
using Beldavia.Core.AlertManager;
using Beldavia.Core.Common;
using Beldavia.Core.DataManager;
using Beldavia.Core.Export;
using Beldavia.Core.Search;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.Client.Properties;
using Beldavia.RBI.Client.RecommendationManager;
using Beldavia.RBI.Common;
using Beldavia.Registry.Framework;
using DevExpress.XtraTreeList;
using System.Linq;
using Beldavia.Core.Metadata;
using _Query = Beldavia.Core.Search.Query;
using DevExpress.Utils.Drawing;

namespace Beldavia.RBI.Client
{
	public partial class AssetPerspective : ChildFrameworkWindow
	{
		/// <summary>
		/// Calculates every qualifying analysis of every component of every asset in _assets and
		/// writes a per-component report to _resultForm. A top-level analysis qualifies when its
		/// MI_SM_STATE_ID_C field is MI_CREATED. A child analysis qualifies when its EventType is
		/// "F" and its state is MI_CREATED, or when its EventType is "W" in any state. Both passes
		/// apply these same tests, so the count from the first pass matches the increments made in
		/// the second.
		/// </summary>
		private void CalculateAllAnalyses()
		{
			_resultForm.LblCurrentCalculation.Text = Resources.CALCULATION_STARTED;
			_resultForm.PBarCalculate.Minimum = 0;
			int totalCalculation = 0;
			bool failedCalculation = false;
			// failedCalculation actually receives CalculateAnalysis's success flag, which is true
			// on success, so angleAll turns false as soon as any calculation succeeds and stays
			// true only when nothing ran or every calculation threw.
			bool angleAll = true;

			//1. First get the count of analyses to be calculated.
			foreach (Asset asset in this._assets)
			{
				//get the component for the asset
				for (int indexComponent = 0; indexComponent < asset.Components.Count; indexComponent++)
				{
					//get the analyses of the component
					for (int corrosionAnalysisIndex = 0; corrosionAnalysisIndex < asset.Components[indexComponent].Analyses.Count; corrosionAnalysisIndex++)
					{
						// Counting pass only: nothing is calculated here, the same state and event
						// tests are just tallied.
						if (asset.Components[indexComponent].Analyses[corrosionAnalysisIndex].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED")
						{
							totalCalculation++;
						}
						//get the child analyses
						for (int childAnalysisIndex = 0; childAnalysisIndex < asset.Components[indexComponent].Analyses[corrosionAnalysisIndex].Analyses.Count; childAnalysisIndex++)
						{
							var childAnalysis = asset.Components[indexComponent].Analyses[corrosionAnalysisIndex].Analyses[childAnalysisIndex];
							if ((childAnalysis.EventType == "F" &&
									childAnalysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED") ||
								 childAnalysis.EventType == "W")
							{
								totalCalculation++;
							}
						}
					}
				}
			}
			// Example: one component with two MI_CREATED analyses, one of which has a "W" child,
			// gives Maximum 3, and the second pass adds 1 to Value three times.
			_resultForm.PBarCalculate.Maximum = totalCalculation;
			for (int assetIndex = 0; assetIndex < _assets.Count; assetIndex++)//1st iteration
			{
				Asset asset = _assets[assetIndex];
				for (int indexComponent = 0; indexComponent < asset.Components.Count; indexComponent++)//2nd iteration
				{
					bool atleastOneAnalysisCalculated = false;

					//Add Separators between components
					if (indexComponent != 0 || assetIndex != 0)
					{
						AppendResult("==================================");
						AppendResult(Environment.NewLine);
					}

					AppendResult(Resources.EQUIPMENT + " " + asset.Entity.ID);
					AppendResult(Environment.NewLine);
					//Add Component ID to Results Window

					AppendResult(Resources.COMPONENT + " " + asset.Components[indexComponent].Entity.ID);
					AppendResult(Environment.NewLine);

					//Add Separator between analysis
					AppendResult("-------------------------------");
					AppendResult(Environment.NewLine);

					// Child analyses are examined even when their parent is not MI_CREATED, so a
					// parent in another state can still have its "W" or qualifying "F" children
					// calculated.
					for (int corrosionAnalysisIndex = 0; corrosionAnalysisIndex < asset.Components[indexComponent].Analyses.Count; corrosionAnalysisIndex++)//3rd iteration
					{
						if (asset.Components[indexComponent].Analyses[corrosionAnalysisIndex].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED")
						{
							// The status label names the analysis and its component, both trimmed,
							// before the calculation starts.
							_resultForm.LblCurrentCalculation.Text = string.Format(Resources.CURRENT_CALCULATION, asset.Components[indexComponent].Analyses[corrosionAnalysisIndex].Entity.ID.Trim(), asset.Components[indexComponent].Entity.ID.Trim());
							// Add Analysis Record ID to The Results Window
							AppendResult(Resources.ANALYSIS + " " + asset.Components[indexComponent].Analyses[corrosionAnalysisIndex].Entity.ID);

							AppendResult(Environment.NewLine);
							// CalculateAnalysis overwrites failedCalculation on every call, so the
							// test below sees only this analysis's outcome.
							AppendResult(CalculateAnalysis(asset.Components[indexComponent].Analyses[corrosionAnalysisIndex], ref failedCalculation));
							if (failedCalculation)
							{
								angleAll = false;
							}

							_resultForm.PBarCalculate.Value += 1;
							AppendResult(Environment.NewLine);
							// Marks the component as having produced output, which suppresses the
							// NO_ANALYSIS_CALCULATED line after the loop.
							atleastOneAnalysisCalculated = true;
						}
						for (int childAnalysisIndex = 0; childAnalysisIndex < asset.Components[indexComponent].Analyses[corrosionAnalysisIndex].Analyses.Count; childAnalysisIndex++)//4th iteration
						{
							var childAnalysis = asset.Components[indexComponent].Analyses[corrosionAnalysisIndex].Analyses[childAnalysisIndex];

							if (childAnalysis != null)
							{
								// && binds tighter than ||, so this reads (F and MI_CREATED) or W,
								// matching the counting pass.
								if (childAnalysis.EventType == "F" && childAnalysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED" || childAnalysis.EventType == "W")
								{
									_resultForm.LblCurrentCalculation.Text = string.Format(Resources.CURRENT_CALCULATION, childAnalysis.Entity.ID.Trim(), asset.Components[indexComponent].Entity.ID.Trim());
									// Add Analysis Record ID to The Results Window
									AppendResult(Resources.CHILD_ANALYSIS + " " + childAnalysis.Entity.ID);
									AppendResult(Environment.NewLine);
									AppendResult(CalculateAnalysis(childAnalysis, ref failedCalculation));
									if (failedCalculation)
									{
										angleAll = false;
									}

									_resultForm.PBarCalculate.Value += 1;
									AppendResult(Environment.NewLine);
									atleastOneAnalysisCalculated = true;

								}
							}
						}
					}
					// A component with no analyses at all reports NO_ANALYSIS_FOUND with its ID;
					// one that has analyses but none passing the tests reports
					// NO_ANALYSIS_CALCULATED.
					if (asset.Components[indexComponent].Analyses.Count == 0)
					{
						AppendResult(string.Format(Resources.NO_ANALYSIS_FOUND, asset.Components[indexComponent].Entity.ID.Trim()));
						AppendResult(Environment.NewLine);
					}
					else if (!atleastOneAnalysisCalculated)
					{
						AppendResult(Resources.NO_ANALYSIS_CALCULATED);
						AppendResult(Environment.NewLine);
					}
				}
			}


			// Trace: three analyses where one succeeds and two throw leave angleAll false, so the
			// label reads CALCULATION_COMPLETED; if all three throw, or there were none, angleAll
			// stays true and it reads CALCULATION_FAILED.
			if (!angleAll)
			{
				_resultForm.LblCurrentCalculation.Text = Resources.CALCULATION_COMPLETED;
			}
			else
			{
				_resultForm.LblCurrentCalculation.Text = Resources.CALCULATION_FAILED;
			}

			// The Cancel button is enabled once every analysis has been processed.
			_resultForm.BtnCancel.Enabled = true;

			// RefreshUI is marshalled onto this window's own thread with Invoke, which waits for
			// it to finish before this method returns.
			Invoke(new MethodInvoker(() =>
			{
				RefreshUI();
			}));
		}

		/// <summary>
		/// Adds the text to the result form's results box on the form's own thread: the calculation
		/// runs on a worker thread, and a text box changed from there fails to paint (Mono's red X).
		/// </summary>
		private void AppendResult(string text)
		{
			// Invoke blocks until the append has run, so report lines land in the text box in the
			// order they were produced.
			_resultForm.Invoke(new MethodInvoker(() => { _resultForm.TextBoxCalculationResults.Text += text; }));
		}

		/// <summary>
		/// Runs analysis.Calculate(false) and turns its outcome into a line of report text. Any
		/// exception is caught, so one failing analysis does not stop the bulk run: calcSuccess is
		/// set false and the result is CALCULATION_FAILED, a colon and the exception message. On
		/// success calcSuccess is set true and CALCULATION_SUCCESSFUL is returned. The ref flag is
		/// written on every call, so callers see only the latest result.
		/// </summary>
		private string CalculateAnalysis(Analysis analysis, ref bool calcSuccess)
		{
			bool success = true;
			string errorMessage = string.Empty;

			try
			{
				analysis.Calculate(false);
			}
			catch (Exception ex)
			{
				success = false;
				errorMessage = ex.Message;
			}

			if (success)
			{
				calcSuccess = true;
				return Resources.CALCULATION_SUCCESSFUL;
			}
			else
			{
				calcSuccess = false;
				return Resources.CALCULATION_FAILED + ":" + errorMessage;
			}
		}

		/// <summary>
		/// Opens the system screen for systems tied to the focused tree node. For a component,
		/// analysis or child analysis it climbs to the component node and follows that component's
		/// MIR_HSRBICMP predecessor relationships; for an asset it does the same for each of the
		/// asset's components. A system's key is collected only when the system has at least one
		/// MIR_HSRBISYS predecessor, and if no key is collected an information box is shown instead
		/// of navigating.
		/// </summary>
		private void UnitViewItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			TreeListNode unitViewNode = null;

			//If a component or analysis is selected, get the component node
			if (assetViewTree.FocusedNode.Level != 0)
			{
				if (assetViewTree.FocusedNode.Level == 1)
				{
					unitViewNode = assetViewTree.FocusedNode;
				}
				else if (assetViewTree.FocusedNode.Level == 2) // Go one level up if analysis is selected
				{
					unitViewNode = assetViewTree.FocusedNode.ParentNode;
				}
				else if (assetViewTree.FocusedNode.Level == 3) // Go two levels up if child analysis is selected
				{
					unitViewNode = assetViewTree.FocusedNode.ParentNode.ParentNode;
				}

				// At a level deeper than 3 no node is chosen and the click does nothing.
				if (unitViewNode != null)
				{
					RelationshipCollection component2SystemRelationship = null;
					string systemToBeOpened = string.Empty;

					((RBIComponent)unitViewNode.Tag).Entity.LoadPredecessorRelationships(true);

					// Relationships are loaded first; Find then keeps only those with relationship
					// ID MIR_HSRBICMP.
					component2SystemRelationship = ((RBIComponent)unitViewNode.Tag).Entity.PredecessorRelationships.Find(RelationshipProperty.RELATIONSHIP_ID, "MIR_HSRBICMP");

					// A relationship is used when its successor has this component's family, its
					// predecessor is not the asset held by the parent node, and the predecessor's
					// family is MI_RBiSYS00.
					foreach (Relationship component2System in component2SystemRelationship)
					{
						//Check if System<-HSRBICMP-Component and is not Unit
						if (component2System.Successor.Family.ID == ((RBIComponent)unitViewNode.Tag).Entity.Family.ID &&
							 component2System.Predecessor.ID != ((Asset)unitViewNode.ParentNode.Tag).Entity.ID && component2System.Predecessor.Family.ID == "MI_RBiSYS00")
						{
							Entity system;

							system = component2System.Predecessor;
							RelationshipCollection system2SubSystemsAndParent = null;
							system.LoadPredecessorRelationships(true);
							system2SubSystemsAndParent = system.PredecessorRelationships.Find(RelationshipProperty.RELATIONSHIP_ID, "MIR_HSRBISYS");

							if (system2SubSystemsAndParent.Count > 0)
							{
								if (!systemToBeOpened.Contains(Convert.ToString(system.Key)))
								{
									// A comma is written only between keys, so no trailing comma
									// needs trimming here.
									systemToBeOpened += systemToBeOpened.Length == 0 ? "" : ",";
									systemToBeOpened += Convert.ToString(system.Key);
								}
							}

							// The loop stops at the first matching system whether or not it had
							// MIR_HSRBISYS predecessors, so this branch opens at most one system
							// key.
							break;
						}
					}

					if (!string.IsNullOrEmpty(systemToBeOpened))
					{
						//Open System with System Entity Keys
						BeldaviaApplicationContext.Current.Navigate("beldavia://RBICLIENT" +
							 "?Module=SystemScreen&EntityKeys=" + systemToBeOpened);
					}
					else
					{
						//Show Message No Unit/SubSystem found for the selected Component
						BeldaviaMsgBox.Show(Resources.ERR_OPEN_UNITVIEW, Resources.MISSING_HEADER, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
					}
				}
			}
			else //Asset (Unit) selected
			{
				RelationshipCollection component2unitRelationship = null;
				string systemToBeOpened = string.Empty;

				// Each component contributes the first MI_RBiSYS00 predecessor it finds; here the
				// only test is the predecessor's family.
				foreach (RBIComponent component in ((Asset)assetViewTree.FocusedNode.Tag).Components)
				{
					component.Entity.LoadPredecessorRelationships(true);

					component2unitRelationship = component.Entity.PredecessorRelationships.Find(RelationshipProperty.RELATIONSHIP_ID,
						 "MIR_HSRBICMP");

					foreach (Relationship component2System in component2unitRelationship)
					{
						if (component2System.Predecessor.Family.ID == "MI_RBiSYS00")
						{
							//Check if system has any subsystem
							Entity system;

							system = component2System.Predecessor;
							RelationshipCollection system2SubSystemsAndParent;
							system.LoadPredecessorRelationships(true);
							system2SubSystemsAndParent = system.PredecessorRelationships.Find(RelationshipProperty.RELATIONSHIP_ID, "MIR_HSRBISYS");

							if (system2SubSystemsAndParent.Count > 0)
							{
								// Each new key is appended with a trailing comma, and the Contains
								// test stops a system shared by two components from being added
								// twice.
								if (!systemToBeOpened.Contains(Convert.ToString(system.Key)))
								{
									systemToBeOpened += Convert.ToString(system.Key);
									systemToBeOpened += ",";
								}
							}
							break;
						}
					}
				}

				// The trailing comma is cut before navigating: keys 101 and 205 build "101,205,"
				// and become "101,205".
				if (!string.IsNullOrEmpty(systemToBeOpened))
				{
					//Open System with System entity keys
					systemToBeOpened = systemToBeOpened.Substring(0, systemToBeOpened.Length - 1);
					BeldaviaApplicationContext.Current.Navigate("beldavia://RBICLIENT" + "?Module=SystemScreen&EntityKeys=" + systemToBeOpened);
				}
				else
				{
					//Show Message No Unit/SubSystem found for the selected Component
					BeldaviaMsgBox.Show(Resources.ERR_OPEN_UNITVIEW, Resources.MISSING_HEADER, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
				}
			}

		}

		/// <summary>
		/// Prints whatever systemControl1.SystemDSControl currently shows.
		/// </summary>
		private void PrintItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			//Call Print on the Visual RBI Recommendations Screen
			this.systemControl1.SystemDSControl.Print();
		}

		/// <summary>
		/// Shows the send-to menu with a ComponentScreen link listing every component of every
		/// loaded asset, plus the current view mode.
		/// </summary>
		private void NavBarItemSendTo_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			// The mouse position is turned into _taskWindow client coordinates and X is pinned 10
			// pixels inside its right edge, so the menu opens at the clicked height near that
			// edge.
			Point itemPoint = Control.MousePosition;
			itemPoint = _taskWindow.PointToClient(itemPoint);
			itemPoint.X = _taskWindow.Width - 10;

			string entityKeys = string.Empty;

			for (int selectedRow = 0; selectedRow < _assets.Count; selectedRow++)
			{
				Asset asset = _assets[selectedRow];
				for (int indexComponent = 0; indexComponent < asset.Components.Count; indexComponent++)
				{
					// Keys are comma-separated with no leading comma; two assets with two and one
					// components give three keys.
					entityKeys += entityKeys.Length == 0 ? "" : ",";
					entityKeys += _assets[selectedRow].Components[indexComponent].Entity.Key.ToString();
				}
			}

			string additionalInfo = Resources.VIEW_MODE;
			string viewMode = string.Empty;

			// _displayAllAnalyses picks both the readable suffix for the title and the ViewMode
			// value, All or Active, in the URI.
			if (_displayAllAnalyses)
			{
				additionalInfo += Resources.ALL_ANALYSES;
				viewMode = "All";
			}
			else
			{
				additionalInfo += Resources.ACTIVE_ANALYSIS;
				viewMode = "Active";
			}

			// The title passed along is the page title and the view-mode text joined by a comma.
			SendToManager.ShowMenu(_taskWindow.Parent, itemPoint, BeldaviaApplicationContext.Current.User,
				 "beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + entityKeys + "&ViewMode=" + viewMode, _pageTitle + "," + additionalInfo);
		}

		/// <summary>
		/// Creates a what-if analysis under the focused analysis node and rebuilds that node's
		/// children. The focused node's Tag is cast to Analysis without a check, so an analysis
		/// node must be focused.
		/// </summary>
		private void NavBarItemCreateWhatIf_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor previousCursor = Cursor.Current;

			if (this.systemControl1.SystemDSControl != null)
			{
				// Unsaved datasheet changes are settled first: after Save or Undo the handler goes
				// on only while the record's state is still MI_CREATED, and Cancel leaves without
				// opening the dialog.
				if (systemControl1.SystemDSControl.DataRecord.IsDirty)
				{
					Entity entity = systemControl1.SystemDSControl.DataRecord as Entity;
					BeldaviaMsgBoxButton saveORUndoOrCancel = BeldaviaMsgBox.Show(this, Resources.ANALYSIS_NOT_SAVED, Resources.NOT_SAVED_HEADER, BeldaviaMsgBoxButtons.Save | BeldaviaMsgBoxButtons.Undo | BeldaviaMsgBoxButtons.Cancel,
						 BeldaviaMsgBoxIcon.Information);
					switch (saveORUndoOrCancel)
					{
						case BeldaviaMsgBoxButton.Save:
							Cursor.Current = Cursors.WaitCursor;
							SystemDSControl_OnSaveButtonClicked(null, null);
							if (entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() != "MI_CREATED")
							{
								return;
							}
							break;
						case BeldaviaMsgBoxButton.Undo:
							Cursor.Current = Cursors.WaitCursor;
							entity.Undo();
							MenuOperations_ItemClicked(null, null);
							Cursor.Current = previousCursor;
							if (entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() != "MI_CREATED")
							{
								return;
							}
							break;
						case BeldaviaMsgBoxButton.Cancel:
							return;
					}
				}
			}

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// BeginUpdate stops the tree repainting while nodes are cleared and re-added; the
				// finally block always pairs it with EndUpdate and restores the cursor.
				assetViewTree.BeginUpdate();

				// The false argument is what separates this dialog from the one the future-risk
				// handler builds with true.
				WhatIfFutureAnalysisForm whatIfDialog = new WhatIfFutureAnalysisForm(false);

				MetadataReader metadataReader;
				MetadataFieldCollection metadataFieldCollection;
				MetadataField metadataField, metadataField2;

				metadataReader = MetadataReader.CreateInstance(_user);
				// Label captions come from the metadata of the focused analysis's family; a field
				// that family lacks leaves the label's own text.
				metadataFieldCollection = metadataReader.EntityFamilies.FindItem(((Analysis)assetViewTree.FocusedNode.Tag).Entity.Family.ID).Fields;

				metadataField = metadataFieldCollection.FindItem("MI_CRITANAL_TURNAROUND_ID_C");
				metadataField2 = metadataFieldCollection.FindItem("MI_CRITANAL_TURN_AROUN_DATE_D");

				if (metadataField != null)
				{
					whatIfDialog.labelTA.Text = metadataField.Caption + ":";
				}

				if (metadataField2 != null)
				{
					whatIfDialog.FutureDateLabel.Text = metadataField2.Caption + ":";
				}

				if (whatIfDialog.ShowDialog() == DialogResult.OK)
				{
					Cursor.Current = Cursors.WaitCursor;
					Analysis retAnalysis = null;

					((Analysis)assetViewTree.FocusedNode.Tag).CreateWhatIf(whatIfDialog.textBoxTA.Text);
					((Analysis)assetViewTree.FocusedNode.Tag).LoadChildAnalyses();

					//Clear the nodes and load again

					assetViewTree.FocusedNode.Nodes.Clear();
					// Children are rebuilt from the freshly loaded Analyses list, so the new
					// what-if appears together with the existing children in list order.
					for (int anIndex = 0; anIndex < ((Analysis)assetViewTree.FocusedNode.Tag).Analyses.Count; anIndex++)
					{
						TreeListNode childNode = assetViewTree.AppendNode(new object[] { ((Analysis)assetViewTree.FocusedNode.Tag).Analyses[anIndex].Entity.ID }, assetViewTree.FocusedNode.Id, 0, 0, 0);
						childNode.Tag = ((Analysis)assetViewTree.FocusedNode.Tag).Analyses[anIndex];
						retAnalysis = ((Analysis)assetViewTree.FocusedNode.Tag).Analyses[anIndex];
						// EventType is compared upper-cased, so "w" and "W" both get state image 6
						// and "f" or "F" image 5; any other type keeps the default.
						if (retAnalysis != null && retAnalysis.EventType.ToUpperInvariant() == "W")
						{
							childNode.StateImageIndex = 6;
						}
						else if (retAnalysis != null && retAnalysis.EventType.ToUpperInvariant() == "F")
						{
							childNode.StateImageIndex = 5;
						}

						assetViewTree.FocusedNode.Expanded = true;
					}

					// Nav bar tasks are re-evaluated because the focused node's children have
					// changed.
					EnableDisableNavBarTasks();
				}
			}
			finally
			{
				assetViewTree.EndUpdate();
				Cursor.Current = previousCursor;
			}
		}

		private void NavBarItemHelp_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			// Opens the help topic for this asset view page from the RBI.chm help file.
			Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_Asset_View_-__Asset_Record_ID__Page.htm");
		}

		/// <summary>
		/// Follows the what-if handler step for step, but the dialog is built with true, titled
		/// CREATE_FUTURE_RISK, and the chosen date goes to CreateFutureRisk along with the
		/// turnaround text.
		/// </summary>
		private void NavBarItemCreateFutureRisk_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor previousCursor = Cursor.Current;

			if (this.systemControl1.SystemDSControl != null)
			{
				if (systemControl1.SystemDSControl.DataRecord.IsDirty)
				{
					Entity entity = systemControl1.SystemDSControl.DataRecord as Entity;
					BeldaviaMsgBoxButton saveORUndoOrCancel = BeldaviaMsgBox.Show(this, Resources.ANALYSIS_NOT_SAVED, Resources.NOT_SAVED_HEADER, BeldaviaMsgBoxButtons.Save | BeldaviaMsgBoxButtons.Undo | BeldaviaMsgBoxButtons.Cancel,
					   BeldaviaMsgBoxIcon.Information);
					switch (saveORUndoOrCancel)
					{
						case BeldaviaMsgBoxButton.Save:
							Cursor.Current = Cursors.WaitCursor;
							SystemDSControl_OnSaveButtonClicked(null, null);
							if (entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() != "MI_CREATED")
							{
								return;
							}
							break;
						case BeldaviaMsgBoxButton.Undo:
							Cursor.Current = Cursors.WaitCursor;
							entity.Undo();
							MenuOperations_ItemClicked(null, null);
							Cursor.Current = previousCursor;
							if (entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() != "MI_CREATED")
							{
								return;
							}
							break;
						case BeldaviaMsgBoxButton.Cancel:
							return;
					}

				}
			}

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				assetViewTree.BeginUpdate();

				WhatIfFutureAnalysisForm whatIfDialog = new WhatIfFutureAnalysisForm(true);

				MetadataReader metadataReader;
				MetadataFieldCollection metadataFieldCollection;
				MetadataField metadataField, metadataField2;


				metadataReader = MetadataReader.CreateInstance(_user);
				metadataFieldCollection = metadataReader.EntityFamilies.FindItem(((Analysis)assetViewTree.FocusedNode.Tag).Entity.Family.ID).Fields;

				metadataField = metadataFieldCollection.FindItem("MI_CRITANAL_TURNAROUND_ID_C");
				metadataField2 = metadataFieldCollection.FindItem("MI_CRITANAL_TURN_AROUN_DATE_D");

				if (metadataField != null)
				{
					whatIfDialog.labelTA.Text = metadataField.Caption + ":";
				}

				if (metadataField2 != null)
				{
					whatIfDialog.FutureDateLabel.Text = metadataField2.Caption + ":";
				}
				whatIfDialog.Text = Resources.CREATE_FUTURE_RISK;
				// The date picker starts at the current local time; the user can change it before
				// confirming.
				whatIfDialog.dateEdit1.DateTime = DateTime.Now;

				if (whatIfDialog.ShowDialog() == DialogResult.OK)
				{
					Cursor.Current = Cursors.WaitCursor;
					Analysis retAnalysis = null;

					((Analysis)assetViewTree.FocusedNode.Tag).CreateFutureRisk(whatIfDialog.textBoxTA.Text, whatIfDialog.dateEdit1.DateTime);
					((Analysis)assetViewTree.FocusedNode.Tag).LoadChildAnalyses();

					//Clear the nodes and load again
					assetViewTree.FocusedNode.Nodes.Clear();
					// Children are rebuilt just as after a what-if: W gets image 6, F image 5.
					for (int anIndex = 0; anIndex < ((Analysis)assetViewTree.FocusedNode.Tag).Analyses.Count; anIndex++)
					{
						TreeListNode childNode = assetViewTree.AppendNode(new object[] { ((Analysis)assetViewTree.FocusedNode.Tag).Analyses[anIndex].Entity.ID }, assetViewTree.FocusedNode.Id, 0, 0, 0);
						childNode.Tag = ((Analysis)assetViewTree.FocusedNode.Tag).Analyses[anIndex];
						retAnalysis = ((Analysis)assetViewTree.FocusedNode.Tag).Analyses[anIndex];
						if (retAnalysis != null && retAnalysis.EventType.ToUpperInvariant() == "W")
						{
							childNode.StateImageIndex = 6;
						}
						else if (retAnalysis != null && retAnalysis.EventType.ToUpperInvariant() == "F")
						{
							childNode.StateImageIndex = 5;
						}

						assetViewTree.FocusedNode.Expanded = true;
					}
				}
			}
			finally
			{
				assetViewTree.EndUpdate();
				Cursor.Current = previousCursor;
			}
		}

		/// <summary>
		/// Opens the recommendation manager on the recommendations-by-asset query for the asset
		/// that owns the focused node, with the task and linking menus enabled.
		/// </summary>
		private void NavBarItemReviewRecommendations_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Asset assetForRecommendationManager;

			string entityKeys = string.Empty;
			string viewMode = string.Empty;

			if (this._displayAllAnalyses)
			{
				viewMode = "All";
			}
			else
			{
				viewMode = "Active";
			}

			for (int selectedRow = 0; selectedRow < _assets.Count; selectedRow++)
			{
				Asset asset = _assets[selectedRow];

				for (int selectedComponent = 0; selectedComponent < asset.Components.Count; selectedComponent++)
				{
					entityKeys += (entityKeys.Length == 0 ? "" : ",") + _assets[selectedRow].Components[selectedComponent].Entity.Key.ToString();
				}
			}

			string resultUri = "beldavia://RBICLIENT" + "?Module=ComponentScreen@EntityKeys=" + entityKeys + "@ViewMode=" + viewMode;

			//When Selected tree node level is zero we show all recommendations	of the whole unit and not for just a particular Unit,Component or analysis.
			if (assetViewTree.FocusedNode.Level == 1)
			{
				// Level 1 is a component, so its parent holds the Asset; each deeper level climbs
				// one more parent to reach the level-0 node.
				assetForRecommendationManager = (Asset)assetViewTree.FocusedNode.ParentNode.Tag;
			}
			else if (assetViewTree.FocusedNode.Level == 0)
			{
				assetForRecommendationManager = (Asset)assetViewTree.FocusedNode.Tag;
			}
			else if (assetViewTree.FocusedNode.Level == 2)
			{
				assetForRecommendationManager = (Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag;
			}
			else
			{
				//Level would be 3
				assetForRecommendationManager = (Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.ParentNode.Tag;
			}

			// ASSET_KEYS gets the asset's entity key, ASSET_ID its ID, and HEADER_TITLE that ID
			// placed into RECOMMENDATION_MANAGER_HEADER_TITLE; Family_IDs and Module_Name are
			// passed as MI_RBIRECOM and RBI.
			string navigateUriString = string.Format("beldavia://Registry/RecommendationManager?QUERY=Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Recommendations by Asset" + "&ASSET_KEYS={0}&ASSET_ID={1}&HEADER_TITLE={2}&LAYOUT=RBI&SHOW_TASK_ENABLED=true&SHOW_LINKING_MENU=true&Family_IDs=MI_RBIRECOM&Module_Name=RBI", assetForRecommendationManager.Entity.Key, assetForRecommendationManager.Entity.ID, string.Format(Resources.RECOMMENDATION_MANAGER_HEADER_TITLE, assetForRecommendationManager.Entity.ID), resultUri, Resources.RBI_LINKTEXT);

			BeldaviaApplicationContext.Current.Navigate(navigateUriString);
		}

		/// <summary>
		/// Opens the same recommendations-by-asset query for the focused node's owning asset, found
		/// by climbing parents as in the review handler, but with the linking menu off and
		/// SHOW_PREPLANNING set to true.
		/// </summary>
		private void PrePlanRecommendationsItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Asset assetForRecommendationManager;

			if (assetViewTree.FocusedNode.Level == 1)
			{
				assetForRecommendationManager = (Asset)assetViewTree.FocusedNode.ParentNode.Tag;
			}
			else if (assetViewTree.FocusedNode.Level == 0)
			{
				assetForRecommendationManager = (Asset)assetViewTree.FocusedNode.Tag;
			}
			else if (assetViewTree.FocusedNode.Level == 2)
			{
				assetForRecommendationManager = (Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag;
			}
			else
			{
				//Level would be 3
				assetForRecommendationManager = (Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.ParentNode.Tag;
			}

			// Navigate to Recomendation manager in the preplanning view
			string navigateUriString = string.Format("beldavia://Registry/RecommendationManager?QUERY=Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Recommendations by Asset&ASSET_KEYS={0}&ASSET_ID={1}&HEADER_TITLE={2}&LAYOUT=RBI&SHOW_TASK_ENABLED=true&SHOW_LINKING_MENU=false&SHOW_PREPLANNING=true", assetForRecommendationManager.Entity.Key, assetForRecommendationManager.Entity.ID, string.Format(Resources.RECOMMENDATION_MANAGER_HEADER_TITLE, assetForRecommendationManager.Entity.ID));

			BeldaviaApplicationContext.Current.Navigate(navigateUriString);
		}
	}
}
