/*
 * Runs ApiRbiLink end to end against the RBI calculator server that the CalculatorServer fixture
 * starts. Each test reads or creates MI_ARANAL00 analysis records, calls E2GClient,
 * APIRBICalculatorEngine or ApiRbiBL directly or runs an ApiRbi URL through a framework window,
 * and then checks the stored records and the message boxes. The constructor is the shared setup:
 * it makes sure there is a current user, saves the client preferences with the right password and
 * imports SHELL and BOOT only when they are absent. The helpers build on one another: Find queries
 * a component's analyses, Analysis loads one of those rows as an entity, Related follows one
 * relationship to a family, and Launch opens a record manager page before running an action.
 * Several tests add analyses that stay in the shared store, so counts are taken before an action
 * and compared after it rather than checked as fixed numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beldavia.ApiRbiLink.ApiRbiLinkBO;
using Beldavia.ApiRbiLink.ApiRbiLinkUI;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Explorer.UI;
using Beldavia.Registry.Framework;
using Beldavia.Registry.RecordManager.UI;
using Beldavia.Tests.Calculator;
using Beldavia.Tests.Integration;
using Xunit;

namespace Beldavia.Tests.ApiRbiLink
{
	/// <summary>
	/// ApiRbiLink's jobs against the RBI calculator stand-in, whose store starts with the components
	/// SHELL and BOOT of Beldavia Refining / North Plant / Crude Unit / V-101. E2GClient keeps one
	/// proxy per process, so every test that calls the calculator is in this class, on one server.
	/// </summary>
	[Collection("Records")]
	public class ApiRbiLinkTests : IClassFixture<CalculatorServer>
	{
		private const string Config = "E2G Client Config";
		private readonly CalculatorServer _server;

		public ApiRbiLinkTests(CalculatorServer server)
		{
			_server = server;
			// Records and preferences are read and written as the current application user, so
			// admin is set only when nothing has set a user yet; later checks of the export stamp
			// expect this name.
			if (BeldaviaApplicationContext.Current.User == null)
				BeldaviaApplicationContext.Current.User = new ApplicationUser("admin");
			// Saved on every construction, so each test starts from the correct password whatever
			// a previous test saved.
			Configure("rbi");
			// The store is shared by the Records collection, so the import runs only while no
			// SHELL analysis exists; a second import would fail with the already-exists message.
			if (Find("SHELL").Rows.Count == 0)
				Import("SHELL", "BOOT");
		}

		private static ApplicationUser User { get { return BeldaviaApplicationContext.Current.User; } }

		/// <summary>The seven preferences, as ClientConfigDialog saves them.</summary>
		private void Configure(string password)
		{
			PreferenceUtility preferences = new PreferenceUtility(User);
			// Name and value pairs read two at a time by the loop: i = 0 saves "E2G Client Config
			// Preference User" as rbi, and i = 2 saves the Password entry with the argument; only
			// the service URL comes from the fixture.
			string[] values = { "User", "rbi", "Password", password, "Host", "calc", "Port", "1", "Service Interface", "svc", "User Manager", "um", "Service URL", _server.Url };
			for (int i = 0; i < values.Length; i += 2)
				preferences.SavePreference(Config, Config + " Preference " + values[i], values[i + 1]);
		}

		/// <summary>ImportNewList with the components of V-101, as ImportNewSelection hands them over; it imports them when activated. Returns its log.</summary>
		private static string Import(params string[] components)
		{
			// Disposing the list at the end of the block closes its window after the log has been
			// read.
			using (ImportNewList list = new ImportNewList())
			{
				foreach (string component in components)
					list.ImportList.Add(new ArrayList { "Beldavia Refining", "North Plant", "Crude Unit", "V-101", component });
				list.Show();
				// What the window manager does when the window comes up (Xvfb has none): the form is activated.
				typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
				// The list writes its progress and failures to this box, and callers search it for
				// messages such as the already-exists failure.
				return list.textBox1.Text;
			}
		}

		private static Rowset Find(string component)
		{
			// The (? :s) marker is the string parameter bound below; the query returns one row per
			// analysis of the component, so its row count is the component's number of analyses.
			Command command = new Command(User) { CommandText = "SELECT [MI_ARANAL00].[MI_CRITANAL_COMP_C] FROM [MI_ARANAL00] WHERE [MI_ARANAL00].[MI_CRITANAL_COMP_C] = (? :s)" };
			command.Parameters.Add(new CommandParameter(DataType.String, component));
			return command.Execute();
		}

		/// <summary>The component's first analysis (the imported one), or its last.</summary>
		private static Entity Analysis(string component, bool last = false)
		{
			Rowset found = Find(component);
			// Column 0 holds the record key; with last set and three analyses, the index is 3 - 1
			// = 2, and the tests treat that newest row as the copy just made.
			return Entity.ExistingEntity(User, found.GetDataRecord(last ? found.Rows.Count - 1 : 0, 0).Key);
		}

		/// <summary>
		/// Runs the ApiRbi URL of the action on the record manager page of the key, as the page's links do;
		/// answers the message boxes with the button named (or closes them) and returns their texts.
		/// </summary>
		private static List<string> Launch(string action, long key, string answer = null)
		{
			List<string> messages = new List<string>();
			// On each idle pass of the message loop, any open message box is recorded and answered
			// with the named button, or closed when answer is null, so a modal box cannot block
			// the action.
			EventHandler idle = delegate { FormDriver.AnswerBox(messages, answer); };
			MainFrameworkWindow window = new MainFrameworkWindow();
			window.Show();
			Application.Idle += idle;
			try
			{
				// The record manager page is opened first, so the ApiRbi action runs with a
				// current page, as it does from the page's links.
				new RecordManagerLauncher().ProcessUrl(window, "beldavia://Registry/RecordManager?EntityKey=" + key);
				new Launcher().ProcessUrl(window, "beldavia://ApiRbi?Action=" + action + "&EntityKeys=" + key);
			}
			finally
			{
				// Removed in finally, so a failing action does not leave the handler answering
				// boxes during later tests.
				Application.Idle -= idle;
				window.Close();
			}
			return messages;
		}

		/// <summary>The successor of the family through the relationship.</summary>
		private static Entity Related(Entity entity, string relationship, string family)
		{
			entity.LoadAllRelationships();
			// The first successor of the family is returned; with none the result is null, so an
			// outer call in a chain like Related(Related(...)) fails on that null.
			foreach (Relationship link in entity.Relationships.Find(RelationshipProperty.Family, relationship))
				if (link.Successor.Family.ID == family) return link.Successor;
			return null;
		}

		[Fact]
		public void LogonReportsAWrongPasswordAndLogsOnWithTheRightOne()
		{
			ApplicationUser user = new ApplicationUser("admin");
			Configure("wrong");
			Exception refused = Assert.ThrowsAny<Exception>(() => E2GClient.Logon(user));
			Assert.Equal("Unable to log on to the RBI calculator service.", refused.Message);

			Configure("rbi");
			// E2GClient keeps one proxy per process, so it is rebuilt here with the correct
			// credentials and server settings before the second logon.
			E2GClient.ResetWebService(user, "rbi", "rbi", "calc", "1", "svc", "um");
			Assert.True(E2GClient.Logon(user));
			Assert.True(E2GClient.WebService(user).getClientStatus(user.SessionID));
		}

		[Fact]
		public void ImportCreatesTheComponentItsAnalysisAndTheLinkAndImportsTheirData()
		{
			Entity analysis = Analysis("SHELL");
			Assert.Equal("Drum shell", analysis.Fields["MI_CRITANAL_COMP_DESC_C"].Value);
			// Compared to four decimal places because the damage factor is a floating-point result
			// from the calculator.
			Assert.Equal(27.9709, (double)analysis.Fields["MI_CRITANAL_TOT_DF_N"].Value, 4);
			analysis.LoadAllRelationships();
			Entity component = analysis.PredecessorRelationships.Find(RelationshipProperty.Family, "MIR_HSARCRAN")[0].Predecessor;
			Assert.Equal("MI_ARBISHC0", component.Family.ID);
			Assert.Equal(2000.0, component.Fields["MI_RBICOMPO_DIAME_INNER_N"].Value);
			Assert.Equal(2, analysis.SuccessorRelationships.Find(RelationshipProperty.Family, "MIR_HSINSHST").Count);
			Entity supplement = Related(Related(analysis, "MIR_HSARBIDME", "MI_ARTHIN00"), "MIR_HSSUPEVA", "MI_AR_T_SPL");
			Assert.Equal(true, supplement.Fields["MI_AR_T_SPL_BM_H2S_H2_CR_FLG_L"].Value);

			// Counting before and after shows that the failed second import added no analysis.
			int analyses = Find("SHELL").Rows.Count;
			Assert.Contains("Failed: The component already exists as record SHELL.", Import("SHELL"));
			Assert.Equal(analyses, Find("SHELL").Rows.Count);
		}

		[Fact]
		public void SendAnalyzeReceiveBringsTheComputedRiskBackIntoTheRecords()
		{
			Entity analysis = Analysis("BOOT");
			Entity cracking = Related(analysis, "MIR_HSARBIDME", "MI_ARCRACKI");
			Assert.Equal("Caustic Cracking", cracking.ID);
			// One highly effective inspection is set on the cracking evaluation, so the computed
			// factor differs from the imported one.
			cracking.Fields["MI_RBDEMEEV_NO_HIGH_EFF_INS_N"].Value = 1.0;
			cracking.Update();

			// The steps must run in this order: send the records, let the calculator compute, then
			// read the results back into the analysis.
			Assert.True(APIRBICalculatorEngine.SendData(analysis));
			Assert.True(APIRBICalculatorEngine.Calculate(analysis));
			Assert.True(APIRBICalculatorEngine.GetData(ref analysis));

			// Medium susceptibility: DF 500, divided by 1 + the effective inspections.
			analysis = Analysis("BOOT");
			Assert.Equal(250.0, analysis.Fields["MI_CRITANAL_TOT_DF_N"].Value);
			Assert.Equal(250.0, Entity.ExistingEntity(User, cracking.Key).Fields["MI_RBDEMEEV_DF_N"].Value);
			Assert.Equal("admin", analysis.Fields["MI_ARANAL00_UID_EXPOR_CHR"].Value);

			// A calculation that the calculator refuses (no equipment named) fails, with its message shown once.
			analysis.Fields["MI_ARANAL00_EQUIP_C"].Value = "";
			// The driver collects the boxes shown while it is alive, so Single proves that the
			// refusal was shown exactly once.
			using (FormDriver<Form> boxes = new FormDriver<Form>())
			{
				Assert.False(APIRBICalculatorEngine.Calculate(analysis));
				Assert.Contains("Equipment", boxes.Messages.Single());
			}
		}

		[Fact]
		public void GenerateRecommendationsFillsOneRecommendationPerPlannedDamageClass()
		{
			Entity analysis = Analysis("SHELL");
			Entity plan = Related(analysis, "MIR_HSINSPLN", "MI_API_PLAN");
			Assert.Equal("B", plan.Fields["MI_API_PLAN_DMG_TYPE_1_INSPE_C"].Value);

			// The plan's first damage class has category B, and a single recommendation for
			// thinning is expected from it.
			ApiRbiBL.GenerateRecommendations(plan, analysis);

			plan.LoadAllRelationships();
			RelationshipCollection recommendations = plan.Relationships.Find(RelationshipProperty.Family, "MI Has Recommendations");
			Assert.Equal(1, recommendations.Count);
			// Loaded again by key, so the fields read are the stored values.
			Entity recommendation = Entity.ExistingEntity(User, recommendations[0].Successor.Key);
			Assert.Equal("Thinning Damage", recommendation.Fields["MI_APIRECOM_DAMAG_TYPE_C"].Value);
			Assert.Equal(2.0, recommendation.Fields["MI_APIRECOM_NUM_INS_REC_N"].Value);
			Assert.Equal("3B", recommendation.Fields["MI_APIRECOM_RISK_MAT_W_INS_C"].Value);
		}

		[Fact]
		public void InspectionHistoryTableDataIsReadOneRecordPerCall()
		{
			Entity analysis = Analysis("SHELL");
			// Each call returns the next inspection history row and sets MoreInspHistories; this
			// analysis has two rows, so the flag is true after the first call and false after the
			// second.
			Hashtable first = E2GClient.GetInspectionHistory(analysis);
			Assert.True(E2GClient.MoreInspHistories);
			Hashtable second = E2GClient.GetInspectionHistory(analysis);
			Assert.False(E2GClient.MoreInspHistories);
			Assert.Equal("2014-03-10", first["Insp_Date"]);
			Assert.Equal("C", first["THIN_Ins_Cat"]);
			Assert.Equal("2020-05-20", second["Insp_Date"]);
			Assert.Equal("23.9", second["THIN_Measured_Thickness"]);
		}

		[Fact]
		public void AFieldsPickListOnTheAnalysisDatasheetIsTheCalculatorsReferenceList()
		{
			Entity analysis = Analysis("SHELL");
			using (Form form = new Form())
			{
				DatasheetControl datasheet = new DatasheetControl { Dock = DockStyle.Fill };
				form.Controls.Add(datasheet);
				form.Show();
				datasheet.Initialize(analysis);
				// OpenList returns the drop-down entries for the field; here they come from the
				// calculator server, 36 of them starting with COLBTM.
				List<string> list = CalculatorTests.OpenList(datasheet, "MI_CRITANAL_COMP_TP_C");

				Assert.Equal(36, list.Count);
				Assert.Equal("COLBTM", list[0]);
			}
		}

		[Fact]
		public void RepliesKeepOnlyCalculatorFieldsAndFaultsAreReportedByTheirMarker()
		{
			Entity analysis = Analysis("SHELL");
			// Tab-separated name and value pairs are saved straight to the server with one extra
			// field, to show that GetComponent keeps only calculator fields.
			E2GClient.WebService(User).saveComponent("Corporation\tBeldavia Refining\tPlant\tNorth Plant\tUnit\tCrude Unit\tEquipment\tV-101\tComponent\tSHELL\tNot_A_Calculator_Field\tx", User.SessionID);
			Hashtable component = E2GClient.GetComponent(analysis);
			Assert.Equal("DRUM", component["Component_Type"]);
			Assert.False(component.ContainsKey("Not_A_Calculator_Field"));

			// With an empty equipment name the server reports a fault, which is raised as a
			// BeldaviaException naming the missing field.
			BeldaviaException missing = Assert.Throws<BeldaviaException>(() => E2GClient.GetComponentList("Beldavia Refining", "North Plant", "Crude Unit", "", User));
			Assert.Equal("Required fields are missing: Equipment", missing.Message);
		}

		[Fact]
		public void CreateNewFromCopiesTheAnalysisAndItsRecordsUnderTheSameComponent()
		{
			Entity analysis = Analysis("SHELL");
			Launch("CreateNewFrom", analysis.Key);

			Entity copy = Analysis("SHELL", true);
			Assert.NotEqual(analysis.Key, copy.Key);
			Assert.Equal(analysis.Fields["MI_CRITANAL_TOT_DF_N"].Value, copy.Fields["MI_CRITANAL_TOT_DF_N"].Value);
			// The copy carries no import user, because it was made by copying and not by
			// importing.
			Assert.Equal(DBNull.Value, copy.Fields["MI_ARANAL00_UID_IMPOR_CHR"].Value);
			copy.LoadAllRelationships();
			Assert.Equal("SHELL", copy.PredecessorRelationships.Find(RelationshipProperty.Family, "MIR_HSARCRAN")[0].Predecessor.ID);
			Assert.Equal(2, copy.SuccessorRelationships.Find(RelationshipProperty.Family, "MIR_HSINSHST").Count);
			Entity thinning = Related(copy, "MIR_HSARBIDME", "MI_ARTHIN00");
			// Different keys show the mechanism evaluation was copied as a new record and not
			// linked to the original.
			Assert.NotEqual(Related(analysis, "MIR_HSARBIDME", "MI_ARTHIN00").Key, thinning.Key);
			Assert.NotNull(Related(thinning, "MIR_HSSUPEVA", "MI_AR_T_SPL"));
		}

		[Fact]
		public void AComponentKeyActsOnTheComponentsDrivingRiskAnalysis()
		{
			Entity analysis = Analysis("BOOT");
			// The BOOT analysis is marked as its component's driving risk, so the component key
			// below resolves to it.
			analysis.Fields["MI_CRITANAL_EQ_DRIVE_RISK_F"].Value = true;
			analysis.Update();
			analysis.LoadAllRelationships();
			Entity component = analysis.PredecessorRelationships.Find(RelationshipProperty.Family, "MIR_HSARCRAN")[0].Predecessor;
			int analyses = Find("BOOT").Rows.Count;

			// Run with the component's key, the action shows no box and adds one analysis.
			Assert.Empty(Launch("CreateNewFrom", component.Key));

			Assert.Equal(analyses + 1, Find("BOOT").Rows.Count);
		}

		[Fact]
		public void DeleteAsksAndDeletesTheAnalysis()
		{
			Launch("CreateNewFrom", Analysis("BOOT").Key);
			Entity copy = Analysis("BOOT", true);

			List<string> messages = Launch("Delete", copy.Key, "Yes");

			// Exactly one confirmation box appears and is answered Yes; afterwards the key no
			// longer loads.
			Assert.StartsWith("Are you sure you want to delete the analysis", Assert.Single(messages));
			Assert.Throws<BeldaviaException>(() => Entity.ExistingEntity(User, copy.Key));
		}

		[Fact]
		public void AnActionRunsFromItsAssociatedPageOnTheAnalysisPage()
		{
			// Registers the ApiRbi scheme, so the URL behind the page's link reaches the Launcher.
			UrlLauncherRegistry.Register("ApiRbi", typeof(Launcher));
			Entity analysis = Analysis("SHELL");
			int analyses = Find("SHELL").Rows.Count;
			List<string> messages = new List<string>();
			EventHandler idle = delegate { FormDriver.AnswerBox(messages, null); };
			MainFrameworkWindow window = new MainFrameworkWindow();
			// Navigation errors are rethrown, so a failing link fails the test instead of being
			// handled by the window.
			window.NavigationFailed += delegate (object sender, System.Threading.ThreadExceptionEventArgs e) { throw e.Exception; };
			window.Show();
			Application.Idle += idle;
			try
			{
				new RecordManagerLauncher().ProcessUrl(window, "beldavia://Registry/RecordManager?EntityKey=" + analysis.Key);
				Func<Control, IEnumerable<Control>> all = null;
				// A recursive walk that yields each control followed by all of its descendants,
				// used to find the link and the explorer tree anywhere in the window.
				all = parent => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(all(c)));
				LinkLabel link = all(window).OfType<LinkLabel>().Single(l => l.Text == "Create New From");
				// OnLinkClicked is called by reflection with the link's first Link, as a mouse
				// click would raise it.
				typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

				// The copy is made and the page's explorer now shows it.
				Assert.Equal(analyses + 1, Find("SHELL").Rows.Count);
				TreeView tree = all(((RecordManagerForm)window.CurrentWindow).ExplorerControl).OfType<TreeView>().Single();
				// The explorer's first node is the new copy, which is the last analysis of SHELL.
				Assert.Equal(Analysis("SHELL", true).Key, ((EntityNode)tree.Nodes[0]).Entity.Key);
				Assert.Empty(messages);
			}
			finally
			{
				Application.Idle -= idle;
				window.Close();
			}
		}

		[Fact]
		public void SendingIsRefusedOnACompletedAnalysis()
		{
			Launch("CreateNewFrom", Analysis("BOOT").Key);
			Entity copy = Analysis("BOOT", true);
			// A copy is marked completed, so the imported BOOT analysis that other tests use stays
			// unchanged.
			copy.Fields["MI_CRITANAL_EQ_RSK_COMPLETED_F"].Value = true;
			copy.Update();

			List<string> messages = Launch("SendAnalyzeReceive", copy.Key);

			Assert.Equal("This action is not allowed because the risk calculation of the analysis is completed.", Assert.Single(messages));
			// The export user is still empty, which shows that nothing was sent.
			Assert.Equal(DBNull.Value, Entity.ExistingEntity(User, copy.Key).Fields["MI_ARANAL00_UID_EXPOR_CHR"].Value);
		}
	}
}
