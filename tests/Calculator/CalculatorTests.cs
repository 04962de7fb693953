/*
 * Drives the criticality calculator end to end through its URL launcher, its datasheet and its
 * dialogs, against the shared records store. Most tests first call NewEvent, which saves a
 * criticality component and has the launcher's CreateNewRBIEvent turn it into an event. They then
 * run one action URL or datasheet step and read the stored records back through Reload or
 * Analyses. Message boxes that open during a run are answered from an Application.Idle handler
 * while the launcher's call is still on the stack, and their texts are returned for assertions.
 * The constructor must run first: it sets the process-wide user and registers the record manager
 * launcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beldavia.Common.CustomForms.Calculator;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Framework;
using Beldavia.Registry.RecordManager.UI;
using Beldavia.Tests.Integration;
using Xunit;

namespace Beldavia.Tests.Calculator
{
	/// <summary>
	/// The calculator's launcher jobs and its datasheet, on events made from criticality components
	/// by the launcher's CreateNewRBIEvent (the catalog's new-from queries of MI_CCRBICOM).
	/// </summary>
	[Collection("Records")]
	public class CalculatorTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this runs before every test. A user
		/// already set by another test class is kept, and admin is only set when none exists.
		/// </summary>
		public CalculatorTests()
		{
			if (BeldaviaApplicationContext.Current.User == null)
				BeldaviaApplicationContext.Current.User = new ApplicationUser("admin");
			// Without this mapping, OpenParEvntsInRcrMngr would have no page to open for
			// Registry/RecordManager URLs, and the test that expects a RecordManagerForm would
			// fail.
			UrlLauncherRegistry.Register("Registry/RecordManager", typeof(RecordManagerLauncher));
		}

		/// <summary>
		/// Reads the shared context on each use, so it follows a user that another test class swaps
		/// in.
		/// </summary>
		private static ApplicationUser User { get { return BeldaviaApplicationContext.Current.User; } }

		/// <summary>
		/// Runs the calculator URL in a main window, pressing the button named in the message boxes
		/// that open (else closing them); returns their texts. The window stays open while check runs.
		/// </summary>
		private static List<string> Launch(string query, string answer = null, Action<MainFrameworkWindow> check = null)
		{
			// Filled by the idle handler, in the order the boxes open.
			List<string> messages = new List<string>();
			// Application.Idle also fires while a modal box runs its own message loop. The box is
			// therefore answered inside the launcher's call. A null answer closes the box rather
			// than pressing a button.
			EventHandler idle = delegate { FormDriver.AnswerBox(messages, answer); };
			MainFrameworkWindow window = new MainFrameworkWindow();
			window.Show();
			Application.Idle += idle;
			try
			{
				// ProcessUrl returns only after its dialogs close. The check then sees the page
				// the action left in the window.
				new Launcher().ProcessUrl(window, "beldavia://CriticalityCalculator?" + query);
				if (check != null) check(window);
			}
			finally
			{
				// Application.Idle is a static event. Unhooking in finally keeps a failed test
				// from answering boxes in later tests.
				Application.Idle -= idle;
				window.Close();
			}
			return messages;
		}

		/// <summary>
		/// A vessel shell of SA-516 70 at 750 F holding 5000 lb (flammable C), 0.5 in thick, in service
		/// from 2000 at 20 mpy, made into an event with the analysis ID; rated as of 2020 the wall lost
		/// is 0.4 of 0.5 in (probability 2). Without a fluid the rating needs an input it lacks.
		/// </summary>
		private static Entity NewEvent(string analysisId, string fluid = "Flammable")
		{
			// The source is a new record of the criticality component family, found by family ID.
			Entity source = Entity.NewEntity(User, MetadataReader.CreateInstance(User).EntityFamilies.FindItem("MI_CCRBICOM").Key);
			// Each pair is a field ID followed by its value, which is why the loop below steps by
			// 2. The analysis ID also becomes the component ID. An empty fluid is the case the
			// batch test expects to be refused.
			string[] values = { "MI_RBICOMPO_COMPO_C", analysisId, "MI_RBICOMPO_EQUIP_C", "V-101", "MI_RBICOMPO_OPERA_TEMPE_N", "750",
				"MI_RBICOMPO_COMP_STRT_DATE_DT", "2000-01-01", "MI_RBICOMPO_PROCE_FLUID_C", fluid, "MI_RBICOMPO_INVEN_N", "5000",
				"MI_RBICOMPO_BM_SPEC_C", "SA-516", "MI_RBICOMPO_BM_GRADE_C", "70", "MI_RBICOMPO_EXP_INT_CORR_RT_N", "20", "MI_RBICOMPO_NOMIN_THICK_N", "0.5" };
			for (int i = 0; i < values.Length; i += 2)
				source.Fields[values[i]].Value = values[i + 1];
			// Saved first so that it has a key the URL can carry.
			source.Update();

			// The action links the new event as a successor of the source. Any message texts are
			// discarded here.
			Launch("Action=CreateNewRBIEvent&EntityKeys=" + source.Key);
			source.LoadSuccessorRelationships();
			// Index 0 is the only successor, because each call starts from a freshly made source.
			// The event is reloaded by key to work on a full record.
			Entity analysis = Entity.ExistingEntity(User, source.SuccessorRelationships[0].Successor.Key);
			analysis.Fields["MI_AN_ANALY_ID_CHR"].Value = analysisId;
			// This date fixes the rated age at 20 years, and the summary's wall loss and
			// probability follow from it. Changing it changes the rating the tests assert.
			analysis.Fields["MI_CRITANAL_EQ_RSK_COMP_DATE_D"].Value = new DateTime(2020, 1, 1);
			analysis.Update();
			return analysis;
		}

		private static Entity Reload(Entity entity)
		{
			return Entity.ExistingEntity(User, entity.Key);
		}

		/// <summary>The analyses of an analysis ID with their event type and sub-ID, by key.</summary>
		private static List<string> Analyses(string analysisId)
		{
			// The (? :s) marker takes the string parameter added below. Ordering by key returns
			// rows in creation order: the parent first, then W/001 and W/002.
			Command command = new Command(User) { CommandText = "SELECT [MI_MRBIANAL].[MI_CRITANAL_ANAL_TYPE_C], [MI_MRBIANAL].[MI_CRITANAL_SUB_ID_C] FROM [MI_MRBIANAL] WHERE [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] = (? :s) ORDER BY [MI_MRBIANAL].ENTY_KEY" };
			command.Parameters.Add(new CommandParameter(Beldavia.Core.Internals.DataType.String, analysisId));
			Rowset rows = command.Execute();
			// Type and sub-ID are joined with "/". A parent with neither gives "/".
			return Enumerable.Range(0, rows.Rows.Count).Select(i => rows.Rows[i][0] + "/" + rows.Rows[i][1]).ToList();
		}

		/// <summary>
		/// Walks the tree depth first, yielding each parent before its children, so controls nested
		/// at any depth can be found with LINQ.
		/// </summary>
		private static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandchild in All(child)) yield return grandchild;
			}
		}

		[Fact]
		public void WithoutAnActionTheStartPageOpens()
		{
			// An empty query carries no Action, and the launcher falls back to its start page.
			Launch("", check: window => Assert.IsType<StartPage>(window.CurrentWindow));
		}

		[Fact]
		public void ANewEventIsFilledByTheCatalogQueriesOfItsSourceLinkedAndOpened()
		{
			Entity analysis = NewEvent("CALC-NEW");

			// The equipment ID, inventory and corrosion rate are copied from the source's fields
			// by the catalog queries. The state starts at MI_CREATED.
			Assert.Equal("V-101", analysis.Fields["MI_CRITANAL_EQ_ID_C"].Value);
			Assert.Equal(5000.0, analysis.Fields["MI_CRITANAL_SYS_INVENTRY_N"].Value);
			Assert.Equal(20.0, analysis.Fields["MI_CRITANAL_INT_SEL_COR_RATE_N"].Value);
			Assert.Equal("MI_CREATED", analysis.Fields["MI_SM_STATE_ID_C"].Value);
			Launch("Action=OpenParEvntsInRcrMngr&EntityKeys=" + analysis.Key, check: window =>
			{
				Assert.IsType<RecordManagerForm>(window.CurrentWindow);
				// The trailing "&" keeps the key from matching as a prefix of a longer key in the
				// URL.
				Assert.Contains("EntityKey=" + analysis.Key + "&", window.CurrentUrl);
			});
		}

		[Fact]
		public void ASilentCalculationRatesTheEventFromItsInputs()
		{
			Entity analysis = NewEvent("CALC-SILENT");

			// SuppressUI runs without the prompt or the progress form, so no answer is needed.
			Launch("Action=CalculateCriticalityRating&Options=SuppressUI&EntityKeys=" + analysis.Key);

			// Flammable C and probability 2 give MEDIUM HIGH, inspection priority 8; the stress is the
			// table's between 700 and 800 F; no openings or pipe give the toxic volume its default.
			analysis = Reload(analysis);
			Assert.Equal("MEDIUM HIGH", analysis.Fields["MI_CRITANAL_CRIT_RATING_C"].Value);
			Assert.Equal(8.0, analysis.Fields["MI_CRITANAL_INT_INS_PRIO_RNK_C"].Value);
			Assert.Equal(15050.0, (double)analysis.Fields["MI_CRITANAL_MTL_ALLOW_STRESS_N"].Value, 6);
			Assert.Equal(40000.0, analysis.Fields["MI_CRITANAL_SYS_INVENTRY_N"].Value);

			// A tank bottom's toxic volume: the floor's area (inside diameter 24 in) times the structural
			// minimum thickness (1), weighed by the fluid's density (50).
			string[] tank = { "MI_CRITANAL_EQ_TYPE_C", "Tank Bottom", "MI_CRITANAL_EQ_INSIDE_DIAM_N", "24", "MI_CRITANAL_EQ_STRCT_MIN_TCK_N", "1", "MI_CRITANAL_FLD_DENSITY_N", "50" };
			for (int i = 0; i < tank.Length; i += 2)
				analysis.Fields[tank[i]].Value = tank[i + 1];
			// Saved before rerunning, because the launcher reads the event from the store by its
			// key.
			analysis.Update();
			Launch("Action=CalculateCriticalityRating&Options=SuppressUI&EntityKeys=" + analysis.Key);
			Assert.Equal(Math.PI * 50, (double)Reload(analysis).Fields["MI_CRITANAL_SYS_INVENTRY_N"].Value, 6);
		}

		[Fact]
		public void TheProgressFormRatesEachEventAndReportsAMissingRequiredInput()
		{
			Entity rated = NewEvent("CALC-BATCH");
			Entity lacking = NewEvent("CALC-BATCH-NOFLUID", "");
			// Stays null until the report form has created its list view.
			ListView results = null;

			// "OK" answers the count confirmation. The check runs while the window is still open.
			List<string> messages = Launch("Action=CalculateCriticalityRating&EntityKeys=" + rated.Key + "&EntityKeys=" + lacking.Key, "OK", delegate
			{
				// Pumps the message loop for up to 20 s and finds the report's list again on each
				// pass, until the list holds a row for each of the two events. If time runs out,
				// the assertions below fail.
				for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end && (results == null || results.Items.Count < 2); Application.DoEvents())
					results = Application.OpenForms.OfType<ResultReportForm>().SelectMany(f => f.Controls.OfType<ListView>()).FirstOrDefault();
				// ToList copies the forms first, because closing a form removes it from
				// Application.OpenForms during the enumeration.
				foreach (Form form in Application.OpenForms.OfType<ResultReportForm>().Cast<Form>().Concat(Application.OpenForms.OfType<ProgressForm>()).ToList())
					form.Close();
			});

			Assert.Equal("2 records will be calculated. Do you want to continue?", messages.Single());
			// Sub-item 1 holds the rating and sub-item 2 holds the status. For a refused event,
			// sub-item 1 carries the error text instead.
			Assert.Equal(new[] { "MEDIUM HIGH", "Success" }, new[] { results.Items[0].SubItems[1].Text, results.Items[0].SubItems[2].Text });
			Assert.Equal("The input FluidType is required for the criticality calculation.", results.Items[1].SubItems[1].Text);
			// The refused event is left unrated, with DBNull in its stored field.
			Assert.Equal(DBNull.Value, Reload(lacking).Fields["MI_CRITANAL_CRIT_RATING_C"].Value);
		}

		[Fact]
		public void WhatIfsAreNumberedChildrenOfTheParentEvent()
		{
			Entity parent = NewEvent("CALC-WHATIF");

			Launch("Action=CreateWhatIF&EntityKeys=" + parent.Key);
			// Each run adds the next number, so two runs give W/001 and W/002.
			Launch("Action=CreateWhatIF&EntityKeys=" + parent.Key);

			Assert.Equal(new[] { "/", "W/001", "W/002" }, Analyses("CALC-WHATIF"));
			parent.LoadSuccessorRelationships();
			// Both what-ifs hang from the parent by MIR_CHLDRBI.
			Assert.Equal(2, parent.SuccessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_CHLDRBI", true).Count);
		}

		[Fact]
		public void AFutureProjectionTakesTheDateAndInspectionsAskedFor()
		{
			Entity parent = NewEvent("CALC-FUTURE");

			// The driver fills the projection form on an idle turn while the launcher waits on it,
			// and accepts the form. Disposing the driver unhooks its idle handler once Launch
			// returns.
			using (new FormDriver<FutureProjectionArgForm>(form =>
			{
				All(form).OfType<DateTimePicker>().Single().Value = new DateTime(2030, 6, 1);
				All(form).OfType<NumericUpDown>().First().Value = 2;
				((Button)form.AcceptButton).PerformClick();
			}))
				Launch("Action=CreateFutureProjections&EntityKeys=" + parent.Key);

			Assert.Equal(new[] { "/", "F/001" }, Analyses("CALC-FUTURE"));
			Entity future = Reload(parent);
			future.LoadSuccessorRelationships();
			future = future.SuccessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_CHLDRBI", true)[0].Successor;
			// Only the date part is compared.
			Assert.Equal(new DateTime(2030, 6, 1), ((DateTime)future.Fields["MI_CRITANAL_ANAL_EFF_DATE_D"].Value).Date);
			Assert.Equal(2.0, future.Fields["MI_CRITANAL_INT_NO_INT_INSP_N"].Value);
		}

		[Fact]
		public void OnlyAWhatIfUpdatesItsParent()
		{
			Entity parent = NewEvent("CALC-UPDATE");
			Launch("Action=CreateWhatIF&EntityKeys=" + parent.Key);
			parent.LoadSuccessorRelationships();
			Entity whatIf = parent.SuccessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_CHLDRBI", true)[0].Successor;
			whatIf.Fields["MI_CRITANAL_INT_SEL_COR_RATE_N"].Value = 5.0;
			whatIf.Update();

			// Updating from the what-if copies its corrosion rate of 5 into the parent.
			Launch("Action=UpdateAnalysis&EntityKeys=" + whatIf.Key);

			parent = Reload(parent);
			Assert.Equal(5.0, parent.Fields["MI_CRITANAL_INT_SEL_COR_RATE_N"].Value);
			// The parent's type stays empty, so it remains a plain event rather than becoming a
			// what-if.
			Assert.Equal(DBNull.Value, parent.Fields["MI_CRITANAL_ANAL_TYPE_C"].Value);
			// Run on the parent itself, the action refuses and raises exactly one message box.
			Assert.Equal("Only a What-If analysis can update its parent event.", Launch("Action=UpdateAnalysis&EntityKeys=" + parent.Key).Single());
		}

		[Fact]
		public void TheDatasheetCalculatesAndShowsTheRatingInTheMatrix()
		{
			Entity analysis = NewEvent("CALC-SHEET");
			// The calculator datasheet is looked up by name in the rendering info of the event's
			// family.
			Datasheet sheet = new RenderingInfoReader(User, analysis.Family).Datasheets["MI Criticality Calculator"];
			using (Form form = new Form())
			{
				DatasheetControl datasheet = new DatasheetControl { Dock = DockStyle.Fill };
				form.Controls.Add(datasheet);
				// Shown before Initialize so the datasheet's controls are created inside a live
				// form.
				form.Show();
				datasheet.Initialize(sheet, analysis);
				CalculatorForm calculator = All(datasheet).OfType<CalculatorForm>().Single();

				All(calculator).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripItem>()).Single(i => i.Text == "Calculate").PerformClick();

				// Reads the same instance that was handed to Initialize, without reloading. The
				// calculation writes onto that object before any save.
				Assert.Equal("MEDIUM HIGH", analysis.Fields["MI_CRITANAL_CRIT_RATING_C"].Value);
				CriticalityMatrix matrix = All(calculator).OfType<CriticalityMatrix>().Single();
				Assert.Equal(new object[] { ConsequenceCategory.C, ProbabilityCategory.Two }, new object[] { matrix.Consequence, matrix.Probability });

				// The rating label's menu turns the matrix popup off and on again (a kept preference).
				MenuItem display = All(calculator).OfType<Label>().First(l => l.ContextMenu != null).ContextMenu.MenuItems[0];
				display.PerformClick();
				Assert.False(CalculatorForm._willDisplayMatrix);
				display.PerformClick();
				MatrixForm popup = Application.OpenForms.OfType<MatrixForm>().Single();
				Assert.Equal(ConsequenceCategory.C, All(popup).OfType<CriticalityMatrix>().Single().Consequence);
				popup.Close();
			}
		}

		[Fact]
		public void CheckingTheConfigurationWarnsOfMissingQueriesAndColumns()
		{
			List<string> warnings = null;
			// Names the datasheet whose configuration is checked.
			NameValueCollection parameters = new NameValueCollection { { "DatasheetID", "MI Criticality Calculator Data" } };
			Family family = MetadataReader.CreateInstance(User).EntityFamilies.FindItem("MI_MRBIANAL");

			bool accepted;
			using (new FormDriver<ConfigurationConfirmationForm>(form =>
			{
				warnings = All(form).OfType<ListBox>().Single().Items.Cast<string>().ToList();
				((Button)form.AcceptButton).PerformClick();
			}))
				accepted = new CalculatorForm().Validate(parameters, User, family, null);

			Assert.True(accepted);
			// The seed has no environmental query, and its basic query leaves out the last column (turnaround ID).
			Assert.Contains("The Environmental Probability query of the family MI_CCRBICOM cannot be found.", warnings);
			Assert.Contains("The query Basic does not have enough columns for the family MI_CCRBICOM.", warnings);
		}

		/// <summary>
		/// Shows the event through the calculator's datasheet on its data tab while the step runs, answering the
		/// message boxes that open with the button of the caption answer holds then; returns their texts.
		/// </summary>
		private static List<string> OnSheet(Entity analysis, Action<DatasheetControl> step, Func<string> answer = null)
		{
			List<string> messages = new List<string>();
			// The answer is read each time a box opens, so a step can change it between two boxes.
			EventHandler idle = delegate { FormDriver.AnswerBox(messages, answer == null ? null : answer()); };
			using (Form form = new Form { Width = 1000, Height = 800 })
			{
				DatasheetControl datasheet = new DatasheetControl { Dock = DockStyle.Fill };
				form.Controls.Add(datasheet);
				form.Show();
				datasheet.Initialize(new RenderingInfoReader(User, analysis.Family).Datasheets["MI Criticality Calculator"], analysis);
				All(datasheet).OfType<TabControl>().Single().SelectedIndex = 1;
				Application.Idle += idle;
				// The step runs while the form is open. Disposal follows once the step returns or
				// throws.
				try { step(datasheet); }
				finally { Application.Idle -= idle; }
			}
			return messages;
		}

		private static FieldControl Field(Control datasheet, string id)
		{
			// Last takes the deepest match in walk order when a field ID is found more than once.
			return All(datasheet).OfType<FieldControl>().Last(f => f.FieldID == id);
		}

		/// <summary>Clicks the field's drop-down arrow as the user does, sees the list open and returns its choices.</summary>
		internal static List<string> OpenList(Control datasheet, string id)
		{
			ComboBox list = All(Field(datasheet, id)).OfType<ComboBox>().Single();
			// The point is packed with y in the high word and x in the low word. For a 21 px high
			// and 120 px wide box, that gives y = 10 and x = 116, near the right edge where the
			// arrow is.
			Message click = Message.Create(list.Handle, 0x201, (IntPtr)1, (IntPtr)((list.Height / 2 << 16) | (list.Width - 4)));
			// WndProc is protected, so it is invoked by reflection. The combo box then handles the
			// message as a real click.
			typeof(ComboBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { click });
			Assert.True(list.DroppedDown);
			// Closed again so the open list does not swallow input in later steps.
			list.DroppedDown = false;
			// The cast requires every item to be a string.
			return list.Items.Cast<string>().ToList();
		}

		private static void Choose(Control datasheet, string id, string value)
		{
			All(Field(datasheet, id)).OfType<ComboBox>().Single().SelectedItem = value;
		}

		private static bool Enabled(Control datasheet, string id)
		{
			// The editor is taken to be the field's one non-label child. Single throws if there
			// are more.
			return Field(datasheet, id).Controls.OfType<Control>().Single(c => !(c is Label)).Enabled;
		}

		[Fact]
		public void ARepresentativeFluidChosenFromItsListSetsItsAttributes()
		{
			Entity analysis = NewEvent("CALC-FLUID");

			OnSheet(analysis, sheet =>
			{
				Assert.Contains("H2S", OpenList(sheet, "MI_CRITANAL_FLD_REP_TYPE_C"));
				Choose(sheet, "MI_CRITANAL_FLD_REP_TYPE_C", "H2S");
			});

			// Choosing H2S fills the fluid type, the final state and the molecular weight.
			Assert.Equal("Toxic", analysis.Fields["MI_CRITANAL_FLD_TYPE_C"].Value);
			Assert.Equal("GAS", analysis.Fields["MI_CRITANAL_FINAL_STATE_C"].Value);
			Assert.Equal(34.0, analysis.Fields["MI_CRITANAL_FLD_MOL_WT_N"].Value);
		}

		[Fact]
		public void TheMaterialGradeListOffersTheGradesOfTheMaterialAndTheGradeChosenSetsTheStress()
		{
			Entity analysis = NewEvent("CALC-GRADE");
			// These are set in memory only. The datasheet works on this same instance.
			analysis.Fields["MI_CRITANAL_CONST_CODE_C"].Value = "ASME Pressure Vessels";
			analysis.Fields["MI_MRBIANAL_STRESS_TABLE_C"].Value = "ASME Pressure Vessels";

			List<string> grades = null;
			List<string> messages = OnSheet(analysis, sheet =>
			{
				grades = OpenList(sheet, "MI_CRITANAL_MTL_GRADE_C");
				Choose(sheet, "MI_CRITANAL_MTL_GRADE_C", "60");
			});

			// SA-516 60 at 750 F: halfway between 15500 (700 F) and 10300 (800 F).
			Assert.Equal(new[] { "60", "70" }, grades);
			// Choosing a listed grade raises no message box.
			Assert.Empty(messages);
			// (15500 + 10300) / 2 = 12900.
			Assert.Equal(12900.0, (double)analysis.Fields["MI_CRITANAL_MTL_ALLOW_STRESS_N"].Value, 6);
		}

		[Fact]
		public void TheFieldsOfAnotherEquipmentTypesSectionAreDisabled()
		{
			Entity analysis = NewEvent("CALC-TYPE");

			OnSheet(analysis, sheet =>
			{
				Assert.True(Enabled(sheet, "MI_CRITANAL_SYS_INVENTRY_N"));
				Assert.False(Enabled(sheet, "MI_CRITANAL_TK_FILL_HGT_N"));

				// The choice is taken from the opened list, so it must be one the list actually
				// offers.
				Choose(sheet, "MI_CRITANAL_EQ_TYPE_C", OpenList(sheet, "MI_CRITANAL_EQ_TYPE_C").Single(t => t == "Tank Bottom"));

				// Once the type is Tank Bottom, the inventory, toxic share and last product fields
				// are disabled, and tank fill height is enabled.
				Assert.False(Enabled(sheet, "MI_CRITANAL_SYS_INVENTRY_N"));
				Assert.False(Enabled(sheet, "MI_CRITANAL_FLD_PCT_TOX_N"));
				Assert.False(Enabled(sheet, "MI_CRITANAL_TB_LST_PROD_VAL_N"));
				Assert.True(Enabled(sheet, "MI_CRITANAL_TK_FILL_HGT_N"));
			});
		}

		[Fact]
		public void ASecondEventMadeTheDrivingRiskClearsTheFirstOnceConfirmed()
		{
			Entity first = NewEvent("CALC-DRIVE");
			// The first event is marked and saved directly, without the datasheet's prompt.
			first.Fields["MI_CRITANAL_EQ_DRIVE_RISK_F"].Value = true;
			first.Update();
			first.LoadPredecessorRelationships();
			// Index 0 is the component the first event was made from.
			Entity source = first.PredecessorRelationships[0].Predecessor;
			Launch("Action=CreateNewRBIEvent&EntityKeys=" + source.Key);
			source.LoadSuccessorRelationships();
			// The new event is the source's successor whose key differs from the first.
			Entity second = Entity.ExistingEntity(User, source.SuccessorRelationships.Cast<Relationship>().Single(r => r.Successor.Key != first.Key).Successor.Key);

			// Read through the closure by OnSheet each time a box opens.
			string answer = "Cancel";
			List<string> messages = OnSheet(second, sheet =>
			{
				CheckBox drivingRisk = All(Field(sheet, "MI_CRITANAL_EQ_DRIVE_RISK_F")).OfType<CheckBox>().Single();
				drivingRisk.Checked = true;
				// Answered with Cancel, the prompt leaves the box unchecked.
				Assert.False(drivingRisk.Checked);
				answer = "OK";
				drivingRisk.Checked = true;
				// Saving raises the warning that another event already drives the risk. Answered
				// with OK, the flag moves from the first event to the second.
				sheet.OnSaveClicked();
			}, () => answer);

			Assert.Equal(new[] { "This event will be marked as the driving risk. Do you want to continue?",
				"This event will be marked as the driving risk. Do you want to continue?",
				"The analysis " + first.ID + " is already the driving risk of this equipment. Do you want to continue?" }, messages);
			Assert.Equal(false, Reload(first).Fields["MI_CRITANAL_EQ_DRIVE_RISK_F"].Value);
			Assert.Equal(true, Reload(second).Fields["MI_CRITANAL_EQ_DRIVE_RISK_F"].Value);
		}

		[Fact]
		public void AnEventWithAWhatIfIsNotDeleted()
		{
			Entity parent = NewEvent("CALC-DELETE");
			Launch("Action=CreateWhatIF&EntityKeys=" + parent.Key);

			// The deletion is confirmed with Yes, and then it is refused.
			List<string> messages = OnSheet(parent, sheet => All(sheet).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripItem>()).Single(i => i.Text == "Delete").PerformClick(), () => "Yes");

			Assert.Equal(new[] { "Delete " + parent.Caption + "?", "The record has children and cannot be deleted." }, messages);
			// Both the parent and its what-if remain.
			Assert.Equal(new[] { "/", "W/001" }, Analyses("CALC-DELETE"));
		}
	}
}
