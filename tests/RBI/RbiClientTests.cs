/*
 * Drives the RBI client's launcher and pages inside framework windows: the start page, the
 * preferences, the system, component and analysis lists, and the component and future analysis
 * forms. Each test builds its own records through the records layer. Most tests tag IDs with six
 * random hex characters so that repeated runs on the shared store do not collide. Most pages are
 * opened through an RcmUi helper, whose answers for message boxes and steps for forms are set
 * before the click that opens them; its Messages hold the texts of the boxes answered. The
 * constructor points the process-wide user at admin before each test, and tests that switch user
 * set admin back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.InstalledModuleManager.Client;
using Beldavia.Core.Preferences;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform;
using Beldavia.RBI.Client;
using Beldavia.Registry.Framework;
using Beldavia.Tests.Integration;
using Beldavia.Tests.RCM;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Asset = Beldavia.RBI.Common.Asset;
using RBIComponent = Beldavia.RBI.Common.RBIComponent;
using Beldavia.Registry.Finder.UI;
using System.Reflection;
using DevExpress.XtraEditors;
using Xunit;

namespace Beldavia.Tests.RBI
{
    /// <summary>
    /// Shares the Records collection with the calculator tests, so the two classes never run at the
    /// same time against the same store.
    /// </summary>
    [Collection("Records")]
    public class RbiClientTests
    {
        private readonly ApplicationUser _user = new ApplicationUser("admin");

        /// <summary>
        /// xUnit runs this before each test, replacing whichever user the previous test left in the
        /// shared context.
        /// </summary>
        public RbiClientTests()
        {
            BeldaviaApplicationContext.Current.User = _user;
        }

        /// <summary>
        /// Takes pairs of field ID and value, so the array needs an even length. The record is
        /// saved before it is returned, giving it a key.
        /// </summary>
        private Entity NewRecord(string family, params string[] fieldsAndValues)
        {
            Entity entity = Entity.NewEntity(_user, MetadataReader.CreateInstance(_user).EntityFamilies.FindItem(family).Key);
            for (int i = 0; i < fieldsAndValues.Length; i += 2) entity.Fields[fieldsAndValues[i]].Value = fieldsAndValues[i + 1];
            entity.Update();
            return entity;
        }

        /// <summary>
        /// The link is made in memory and saved by updating the predecessor.
        /// </summary>
        private void Link(string relationship, Entity predecessor, Entity successor)
        {
            Relationship.NewRelationship(_user, MetadataReader.CreateInstance(_user).RelationshipFamilies.FindItem(relationship).Key, predecessor, successor);
            predecessor.Update();
        }

        /// <summary>Lets a list page's query thread show its rows; returns the row of a list page showing that text in that column.</summary>
        private static int RowOf(Control page, string column, string text)
        {
            // Polls up to 250 times, 20 ms apart (about 5 s), pumping messages, until a grid has
            // columns and the column shows the text. If the text never appears, IndexOf returns
            // -1.
            for (int i = 0; i < 250 && !(RcmUi.All<DataGridView>(page).Any(g => g.Columns.Count > 0) && RcmUi.Column(page, column).Contains(text)); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return RcmUi.Column(page, column).IndexOf(text);
        }

        /// <summary>Types the value of a list's one query parameter and leaves its box (the parameters are then ready).</summary>
        private static void Ask(Control list, string value)
        {
            // The list's parameter container must hold exactly one text box.
            TextBox box = RcmUi.All<TextBox>(RcmUi.Find<Control>(list, "parameterContainer")).Single();
            box.Text = value;
            // OnValidated is protected, so it is invoked by reflection. This stands in for the box
            // losing focus, which has not happened.
            typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>Picks the record of that key in the finder and accepts it.</summary>
        private static void Pick(FinderDialog finder, long key)
        {
            DataGridView found = RcmUi.All<DataGridView>(finder).Single();
            found.ClearSelection();
            // Each row's Tag holds the record key as a long. The previous selection is cleared
            // first so that only this row is picked.
            found.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Tag == key).Selected = true;
            // The accept button is found by the finder's own caption for it.
            RcmUi.All<Button>(finder).Single(b => b.Text == finder.AcceptButtonText).PerformClick();
        }

        private static Asset AssetOf(Entity asset)
        {
            // Reloaded by key in a new session, so components saved by the page are seen.
            // LoadComponents fills Components for the assertions.
            Asset wrapped = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(new EntitySession(asset.ApplicationUser), asset.Key));
            wrapped.LoadComponents();
            return wrapped;
        }

        private static MainFrameworkWindow Open(ChildFrameworkWindow page, string url)
        {
            MainFrameworkWindow window = new MainFrameworkWindow();
            window.Show();
            // DoEvents lets the page finish creating and laying out its controls before any
            // visibility checks.
            window.ActivateNewPage(page, url);
            Application.DoEvents();
            return window;
        }

        [Fact]
        public void RegisteredMenuProviderGivesTheRbiItemUnderGoTo()
        {
            // The type name comes from host settings. Passing true makes GetType throw if the type
            // is missing, and lets CreateInstance use a non-public constructor.
            Type type = Type.GetType(HostSettings.Get("menuprovider.RBI"), true);
            IFrameworkMenuItem item = ((IFrameworkMenuItemProvider)Activator.CreateInstance(type, true)).GetMenus().Single();

            Assert.Equal("beldavia://RBIClient", item.Url);
            Assert.Contains("Go To", item.Categories.Select(category => category.ID));
            Assert.NotNull(item.Icon);
        }

        [Fact]
        public void StartPageShowsTheRestrictedItemsOnlyToRbiGroups()
        {
            // Only analyst is expected to see the four restricted links. Guest sees none of them.
            foreach (string user in new[] { "analyst", "guest" })
            {
                BeldaviaApplicationContext.Current.User = new ApplicationUser(user);
                StartPage page = new StartPage();
                using (Open(page, "beldavia://RBICLIENT"))
                    foreach (string item in new[] { "startItemRBIPDM", "startItemFieldMapping", "startItemStrategyLogicCase", "startItemAdminSettings" })
                        Assert.Equal(user == "analyst", FormDriver<Form>.Find<Control>(page, item).Visible);
            }
            // Puts admin back for the tests that follow.
            BeldaviaApplicationContext.Current.User = new ApplicationUser("admin");
        }

        [Fact]
        public void LeavingThePreferencesWithChangesSavesThemWhenTheUserSaysYes()
        {
            ApplicationUser user = new ApplicationUser("admin");
            BeldaviaApplicationContext.Current.User = user;
            GlobalPreferences page = new GlobalPreferences();
            using (RcmUi ui = new RcmUi())
            {
                ui.Window.ActivateNewPage(page, "beldavia://RBICLIENT?Module=AdminPreferences");
                // Changing the check box leaves unsaved changes. Opening another page then raises
                // the save prompt, which is answered Yes.
                FormDriver<Form>.Find<CheckBox>(page, "riskMitigationCheckBox").Checked = true;
                ui.Answer("Yes");
                ui.Window.ActivateNewPage(new StartPage(), "beldavia://RBICLIENT");

                Assert.Single(ui.Messages);
                // A new preferences object reads the value that was saved.
                Assert.True(new Beldavia.RBI.Common.GlobalPreferences(user).RiskMitigationEnabled);
            }
            // Deletes the saved preferences so that later tests start from their defaults.
            PreferenceCollection stored = new PreferenceManager(user).GetPreferences("MI_RBI_GLOBALPREFERENCES");
            foreach (Preference preference in stored.ToList()) stored.Delete(preference);
            stored.Update();
        }

        [Fact]
        public void LauncherOpensThePageOfEachModule()
        {
            using (RcmUi ui = new RcmUi())
            {
                // The module name is matched regardless of case, since "system" here and "System"
                // elsewhere both open the system list. An unknown module falls back to the start
                // page.
                foreach (KeyValuePair<string, Type> route in new Dictionary<string, Type>
                {
                    { "", typeof(StartPage) }, { "?Module=AdminPreferences", typeof(GlobalPreferences) }, { "?Module=system", typeof(SystemListScreen) },
                    { "?Module=Component", typeof(ComponentListScreen) }, { "?Module=ManageRecommendation", typeof(ComponentListScreen) },
                    { "?Module=Analysis", typeof(AnalysisListScreen) }, { "?Module=Unknown", typeof(StartPage) }
                })
                    Assert.IsType(route.Value, ui.Open(new Launcher(), "beldavia://RBICLIENT" + route.Key));
                // SystemScreen without EntityKeys also falls back to the start page.
                Assert.IsType<StartPage>(ui.Open(new Launcher(), "beldavia://RBICLIENT?Module=SystemScreen"));
            }
        }

        [Fact]
        public void SystemListRefusesToDeleteASystemWithComponentsAndDeletesAnEmptyOne()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            Entity unit = NewRecord("MI Functional Location", "MI_FNCLOC00_FNC_LOC_C", "U-" + tag);
            Entity full = NewRecord("MI_RBiSYS00", "MI_RBI_SYSTEM_RBI_SYS_ID_C", "S1-" + tag);
            Entity empty = NewRecord("MI_RBiSYS00", "MI_RBI_SYSTEM_RBI_SYS_ID_C", "S2-" + tag);
            // Both systems hang from one unit, and only "full" gets a component.
            Link("MIR_HSRBISYS", unit, full);
            Link("MIR_HSRBISYS", unit, empty);
            Link("MIR_HSRBICMP", full, NewRecord("MI_CCRBICOM", "MI_RBICOMPO_COMPO_C", "C-" + tag));

            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = ui.Open(new Launcher(), "beldavia://RBICLIENT?Module=System");
                RcmUi.Select(page, RowOf(page, "RBI System", "S1-" + tag));
                // Yes confirms the deletion and OK closes the refusal, so two messages are kept.
                ui.Answer("Yes").Answer("OK");
                RcmUi.Click(page, "NavBarItemDeleteSystem_LinkClicked");
                Assert.Equal(2, ui.Messages.Count);

                RcmUi.Select(page, RowOf(page, "RBI System", "S2-" + tag));
                // The empty system needs only the confirmation, which brings the total to three
                // messages.
                ui.Answer("Yes");
                RcmUi.Click(page, "NavBarItemDeleteSystem_LinkClicked");
                Assert.Equal(3, ui.Messages.Count);
            }
            // Looking up by ID finds the refused system and no longer finds the deleted one.
            Assert.Single(Entity.ExistingEntity(_user, "S1-" + tag));
            Assert.Empty(Entity.ExistingEntity(_user, "S2-" + tag));
        }

        [Fact]
        public void ComponentListMakesANewComponentOnItsAssetAndCopiesItToAnother()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            Entity pump = NewRecord("MI Equipment", "MI_EQUIP000_EQUIP_ID_C", "P-" + tag);
            Entity drum = NewRecord("MI Equipment", "MI_EQUIP000_EQUIP_ID_C", "D-" + tag);

            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = ui.Open(new Launcher(), "beldavia://RBICLIENT?Module=Component");
                // BeginInvoke posts the Find click, so the finder opens after this step returns,
                // from the message loop. The next step then picks the pump in that finder.
                ui.On<CreateComponentForm>(form => form.BeginInvoke((MethodInvoker)RcmUi.Find<Button>(form, "findButton").PerformClick))
                    .On<FinderDialog>(finder => Pick(finder, pump.Key))
                    .On<CreateComponentForm>(form =>
                    {
                        ListBox families = RcmUi.All<ListBox>(form).Single();
                        // The family is picked by its display text.
                        families.SelectedItem = families.Items.Cast<object>().Single(f => f.ToString() == "RBI Criticality Component");
                        RcmUi.Find<ComboBox>(form, "ComboComponentType").SelectedItem = "Shell";
                        RcmUi.Find<Button>(form, "OKButton").PerformClick();
                    });
                RcmUi.Click(page, "NavBarItemNewComponent_LinkClicked");
                Assert.Equal("Shell", AssetOf(pump).Components.Cast<RBIComponent>().Single().ComponentType);

                // New went on to the component screen (where RBICLIENT is registered): back to the list.
                page = ui.Open(new Launcher(), "beldavia://RBICLIENT?Module=Component");
                // Filters the list to the pump before running the query.
                Ask(page, "P-" + tag);
                RcmUi.Find<Button>(page, "runQueryButton").PerformClick();
                RcmUi.Select(page, RowOf(page, "Asset", "P-" + tag));
                // The template copy asks for its target asset in a finder, where the drum is
                // picked.
                ui.On<FinderDialog>(finder => Pick(finder, drum.Key));
                RcmUi.Click(page, "componentTemplateItem_LinkClicked");
            }
            Assert.Equal("Shell", AssetOf(drum).Components.Cast<RBIComponent>().Single().ComponentType);
        }

        [Fact]
        public void SelectComponentFormHandsBackTheComponentsChosenByAsset()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            NewRecord("MI_CCRBICOM", "MI_RBICOMPO_COMPO_C", "C-" + tag, "MI_RBICOMPO_EQUIP_C", "P-" + tag);

            using (SelectComponentForm form = new SelectComponentForm(_user))
            using (RcmUi ui = new RcmUi())
            {
                // Two steps run on successive idle turns: the first fills the parameter, and the
                // second selects the row and links it.
                ui.On<SelectComponentForm>(f => Ask(f, "P-" + tag)).On<SelectComponentForm>(f =>
                {
                    RcmUi.Select(f, RowOf(f, "Component", "C-" + tag));
                    RcmUi.Find<Button>(f, "linkButton").PerformClick();
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal("C-" + tag, form.SelectedEntities.Single().ID);
            }

            // A saved query that takes no parameters lists its rows at once.
            string query = Path.Combine(HostSettings.DataFolder, "Catalog", "Public", "Beldavia", "Modules", "Risk Based Inspection", "Queries", "Select RBI Components.query");
            string text = File.ReadAllText(query);
            File.WriteAllText(query, text.Replace("(? :s :id=Asset)", "'P-" + tag + "'"));
            try
            {
                using (SelectComponentForm form = new SelectComponentForm(_user))
                using (RcmUi ui = new RcmUi())
                {
                    ui.On<SelectComponentForm>(f =>
                    {
                        RcmUi.Select(f, RowOf(f, "Component", "C-" + tag));
                        RcmUi.Find<Button>(f, "linkButton").PerformClick();
                    });
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.Equal("C-" + tag, form.SelectedEntities.Single().ID);
                }
            }
            finally
            {
                File.WriteAllText(query, text);
            }
        }

        [Fact]
        public void StartPageFinderLinkFindsTheMechanismsAndOpensTheOneChosenInTheRecordManager()
        {
            Entity mechanism = NewRecord("MI_PTDEMECH", "MI_PTDEMECH_DEG_MECH_C", "M-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            // Registered so that the start page's finder link and the chosen record can open their
            // pages.
            UrlLauncherRegistry.Register("Registry/Finder", typeof(FinderLauncher));
            UrlLauncherRegistry.Register("Registry/RecordManager", typeof(Beldavia.Registry.RecordManager.UI.RecordManagerLauncher));
            using (RcmUi ui = new RcmUi())
            {
                LinkLabel link = RcmUi.Find<LinkLabel>(ui.Open(new Launcher(), "beldavia://RBICLIENT"), "startItemRBIPDM");
                // OnLinkClicked is protected, so it is invoked by reflection with the label's
                // first link.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                Application.DoEvents();
                Pick(RcmUi.All<FinderDialog>(ui.Window.CurrentWindow).Single(), mechanism.Key);
                Application.DoEvents();

                Assert.Empty(ui.Navigated);
                // The record manager opened in the same window, with the chosen mechanism's key.
                Assert.Equal("beldavia://Registry/RecordManager?EntityKey=" + mechanism.Key, ui.Window.CurrentUrl);
            }
        }

        [Fact]
        public void ListRowsLinkToTheirScreensAtFirstDisplay()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            Entity unit = NewRecord("MI Functional Location", "MI_FNCLOC00_FNC_LOC_C", "U-" + tag);
            Entity system = NewRecord("MI_RBiSYS00", "MI_RBI_SYSTEM_RBI_SYS_ID_C", "S-" + tag);
            Link("MIR_HSRBISYS", unit, system);
            Entity pump = NewRecord("MI Equipment", "MI_EQUIP000_EQUIP_ID_C", "P-" + tag);
            Entity component = NewRecord("MI_CCRBICOM", "MI_RBICOMPO_COMPO_C", "C-" + tag, "MI_RBICOMPO_EQUIP_C", "P-" + tag);
            Link("MIR_HSRBICMP", pump, component);
            NewRecord("MI_RBIRECOM", "MI_REC_ASSET_ID_CHR", "P-" + tag);
            // Registered so that clicking a row's link opens its target URL in the window.
            UrlLauncherRegistry.Register("RBICLIENT", typeof(Launcher));
            UrlLauncherRegistry.Register("Registry/RecommendationManager", typeof(Beldavia.Registry.RecommendationManager.UI.RecommendationManagerLauncher));

            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = ui.Open(new Launcher(), "beldavia://RBICLIENT?Module=System");
                RcmUi.ClickCell(page, "RBI System", RowOf(page, "RBI System", "S-" + tag));
                Assert.Equal("beldavia://RBICLIENT?Module=SystemScreen&EntityKeys=" + system.Key, ui.Window.CurrentUrl);

                page = ui.Open(new Launcher(), "beldavia://RBICLIENT?Module=Component");
                Ask(page, "P-" + tag);
                RcmUi.Find<Button>(page, "runQueryButton").PerformClick();
                RcmUi.Find<Button>(page, "runQueryButton").PerformClick(); // again before the rows show
                RcmUi.ClickCell(page, "Component", RowOf(page, "Component", "C-" + tag));
                // The component row opens the component screen for that key.
                Assert.Equal("beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + component.Key, ui.Window.CurrentUrl);

                page = ui.Open(new Launcher(), "beldavia://RBICLIENT?Module=ManageRecommendation");
                RcmUi.ClickCell(page, "Asset", RowOf(page, "Asset", "P-" + tag));
                // The recommendation row opens the recommendation manager filtered to the pump.
                // The backslashes belong to the query path.
                Assert.StartsWith("beldavia://Registry/RecommendationManager?QUERY=Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Recommendations by Asset&ASSET_KEYS=" + pump.Key + "&", ui.Window.CurrentUrl);
                Assert.Empty(ui.Navigated);
            }
        }

        [Fact]
        public void ListsLeftBeforeTheirWindowIsMadeEndTheirQueryWorkers()
        {
            // A frame not shown yet gives its pages no handle, so the workers of the System and
            // Analysis lists (queries without parameters) still wait for one when the next page leaves them.
            using (MainFrameworkWindow frame = new MainFrameworkWindow())
            {
                new Launcher().ProcessUrl(frame, "beldavia://RBICLIENT?Module=System");
                new Launcher().ProcessUrl(frame, "beldavia://RBICLIENT?Module=Analysis");
                new Launcher().ProcessUrl(frame, "beldavia://RBICLIENT?Module=Component");
                // The window is only shown after all three pages were processed. DoEvents then
                // lets the left-behind workers run.
                frame.Show();
                Application.DoEvents();
                // The last page processed is the one left showing.
                Assert.IsType<ComponentListScreen>(frame.CurrentWindow);
            }
        }

        [Fact]
        public void APageLeftForAnotherIsDisposedWithItsDatasheet()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            Entity system = NewRecord("MI_RBiSYS00", "MI_RBI_SYSTEM_RBI_SYS_ID_C", "S-" + tag);
            Link("MIR_HSRBISYS", NewRecord("MI Functional Location", "MI_FNCLOC00_FNC_LOC_C", "U-" + tag), system);

            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow unitView = ui.Open(new Launcher(), "beldavia://RBICLIENT?Module=SystemScreen&EntityKeys=" + system.Key);
                Beldavia.Registry.Datasheet.UI.DatasheetControl datasheet = RcmUi.All<Beldavia.Registry.Datasheet.UI.DatasheetControl>(unitView).Single();
                // Opening the start page replaces the system screen in the same window.
                ui.Open(new Launcher(), "beldavia://RBICLIENT");

                Assert.True(unitView.IsDisposed);
                Assert.True(datasheet.IsDisposed);
            }
        }

        [Fact]
        public void FutureAnalysisFormRefusesADateBeforeToday()
        {
            // The driver first enters yesterday and presses OK, which raises a refusal box that it
            // closes and keeps. Then it enters today and presses OK, which is accepted. The result
            // is OK, with exactly one message kept.
            using (WhatIfFutureAnalysisForm form = new WhatIfFutureAnalysisForm(true))
            using (FormDriver<WhatIfFutureAnalysisForm> driver = new FormDriver<WhatIfFutureAnalysisForm>(
                f => { FormDriver<Form>.Find<DateEdit>(f, "dateEdit1").DateTime = DateTime.Today.AddDays(-1); FormDriver<Form>.Find<Button>(f, "btnOK").PerformClick(); },
                f => { FormDriver<Form>.Find<DateEdit>(f, "dateEdit1").DateTime = DateTime.Today; FormDriver<Form>.Find<Button>(f, "btnOK").PerformClick(); }))
            {
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Single(driver.Messages);
            }
        }
    }
}
