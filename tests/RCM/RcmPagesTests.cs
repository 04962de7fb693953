/*
 * Drives each page of the RCM launcher through RcmUi, opening links in a real main window and
 * checking the page type, which start items show, grid rows, saved preferences and the links a
 * page navigates to. Analyses and templates are saved into the temporary record store shared by
 * the Records collection, so these tests run one at a time with the other record tests. Modal
 * dialogs are handled by queuing a step with On or Answer before the action that opens them; RcmUi
 * runs that step on an idle turn while the dialog is shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI;
using Beldavia.Common.Exception.UI;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Preferences;
using Beldavia.Core.Preferences.DataClasses;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.Client;
using Beldavia.RCM.UI;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Query;
using Xunit;

namespace Beldavia.Tests.RCM
{
    /// <summary>The pages of the RCM launcher (beldavia://RCM...) on analyses made here through the RCM model.</summary>
    [Collection("Records")]
    public class RcmPagesTests
    {
        private readonly ApplicationUser _user = new ApplicationUser("admin");

        public RcmPagesTests()
        {
            // xUnit builds a new instance for each test, so every test starts as admin even though
            // one test switches the context to another user.
            BeldaviaApplicationContext.Current.User = _user;
        }

        private AnalysisBase NewAnalysis(AnalysisType type, string description)
        {
            // RCM gives an RCMAnalysis and any other type an FMEAAnalysis; the type field is then
            // set from the enum name, which is what the finder of each type filters on.
            AnalysisBase analysis = type == AnalysisType.RCM ? (AnalysisBase)RCMAnalysis.CreateNew(_user) : FMEAAnalysis.CreateNew(_user);
            analysis.Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value = type.ToString();
            analysis.Entity.Fields["MI_AN_SHORT_DESCR_CHR"].Value = description;
            analysis.Save();
            return analysis;
        }

        private void SetPreference(string name, string value)
        {
            PreferenceCollection preferences = new PreferenceManager(_user).GetPreferences("RCM_PREFERENCES");
            // The preference is marked System before the collection is written back with Update.
            preferences.Insert(new Preference("RCM_PREFERENCES", name, value) { Type = PreferenceTypes.System });
            preferences.Update();
        }

        private static ChildFrameworkWindow Open(RcmUi ui, string url)
        {
            // A new launcher handles each link, and the window current after it is processed is
            // returned.
            return ui.Open(new RCMLauncher(), url);
        }

        [Fact]
        public void EachLinkOpensItsPageAndATypeThatIsNeitherGivesRcm()
        {
            using (RcmUi ui = new RcmUi())
            {
                Assert.IsType<MruPage>(Open(ui, "beldavia://RCM/RECENT?Type=FMEA"));
                Assert.IsType<EnterpriseFinder>(Open(ui, "beldavia://RCM/FIND?Type=FMEA"));
                Assert.IsType<ReportPage>(Open(ui, "beldavia://RCM/REPORT?Type=FMEA"));
                Assert.IsType<AdminPage>(Open(ui, "beldavia://RCM/ADMIN?Type=FMEA"));
                Assert.IsType<LoadTemplateForm>(Open(ui, "beldavia://RCM/TEMPLATES?Type=FMEA"));
                // A Type outside RCM and FMEA, here Weibull, falls back to RCM, as the Find item's
                // link shows; the lower-case path still opens the start page.
                ChildFrameworkWindow start = Open(ui, "beldavia://rcm?Type=Weibull");
                Assert.Equal("beldavia://RCM/FIND?Type=RCM", RcmUi.Find<BeldaviaStartItem>(start, "siFind").LinkData);
            }
        }

        [Fact]
        public void StartPageShowsApproveByPreferenceAndAdministrationToAdministratorsOnly()
        {
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow start = Open(ui, "beldavia://RCM?Type=FMEA");
                // As admin, with FMEA_MANAGE_TASKS not set to True, Approve is hidden and
                // Administration is shown.
                Assert.False(RcmUi.Find<BeldaviaStartItem>(start, "siApprove").Visible);
                Assert.True(RcmUi.Find<BeldaviaStartItem>(start, "siAdmin").Visible);

                // The preference and the user are changed before the page is opened again, so the
                // new page is built with both.
                SetPreference("FMEA_MANAGE_TASKS", "True");
                BeldaviaApplicationContext.Current.User = new ApplicationUser("analyst");
                start = Open(ui, "beldavia://RCM?Type=FMEA");
                Assert.True(RcmUi.Find<BeldaviaStartItem>(start, "siApprove").Visible);
                Assert.False(RcmUi.Find<BeldaviaStartItem>(start, "siAdmin").Visible);
            }
        }

        [Fact]
        public void RecentPageListsTheUsersRecentAnalysesAndDeletesOne()
        {
            AnalysisBase pump = NewAnalysis(AnalysisType.RCM, "Feed pump"), cooler = NewAnalysis(AnalysisType.RCM, "Cooler");
            RcmMru mru = new RcmMru();
            mru.Enqueue(pump.Entity.Key);
            mru.Enqueue(cooler.Entity.Key);
            PreferenceCollection preferences = new PreferenceManager(_user).GetPreferences("RCM_PREFERENCES");
            // The encoded MRU is stored under RCM_RCM_MRU, which the recent page for Type=RCM
            // lists from.
            preferences.Insert(new Preference("RCM_PREFERENCES", "RCM_RCM_MRU", mru.Base64Mru()));
            preferences.Update();
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = Open(ui, "beldavia://RCM/RECENT?Type=RCM");
                // IDs are sorted before comparing because the page's row order is not what is
                // checked.
                Assert.Equal(new[] { pump.ID, cooler.ID }, RcmUi.Column(page, "ID").OrderBy(id => id));

                RcmUi.Select(page, RcmUi.Column(page, "ID").IndexOf(pump.ID));
                // The OK answer is queued before the click because the confirmation box is modal
                // and the handler does not return until it closes.
                ui.Answer("OK");
                RcmUi.Click(page, "_taskWindow_OnDeleteAnalysisClicked");

                Assert.Equal(new[] { cooler.ID }, RcmUi.Column(page, "ID"));
                // A deleted analysis can no longer be loaded by its key.
                Assert.Throws<BeldaviaException>(() => Entity.ExistingEntity(_user, pump.Entity.Key));
            }
        }

        [Fact]
        public void FinderRunsTheAnalysisListQueryOfItsTypeAndOpensTheExplorer()
        {
            AnalysisBase compressor = NewAnalysis(AnalysisType.FMEA, "Compressor");
            // An RCM analysis is saved too, so the FMEA finder can be seen to leave it out.
            NewAnalysis(AnalysisType.RCM, "Boiler");
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = Open(ui, "beldavia://RCM/FIND?Type=FMEA");
                int row = RcmUi.Column(page, "Analysis ID").IndexOf(compressor.ID);
                Assert.DoesNotContain("Boiler", RcmUi.Column(page, "Short Description"));

                RcmUi.Select(page, row);
                RcmUi.Click(page, "_taskWindow_OnOpenAnalysisClicked");

                // No launcher is registered, so the explorer link is recorded from the navigation
                // failure; exactly one navigation is expected.
                Assert.Equal("beldavia://RCM/Explorer?EntityKey=" + compressor.Entity.Key + "&FamilyKey=" + compressor.Entity.Family.Key, ui.Navigated.Single());
            }
        }

        [Fact]
        public void ReportPageLinksTheModulesReportsButNotTheTeamSubReport()
        {
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = Open(ui, "beldavia://RCM/REPORT?Type=FMEA");
                // The page's SiteMap is itself a LinkLabel, so it is excluded and exactly one
                // other link must remain, which rules out a link to the team sub-report.
                LinkLabel report = page.Controls.OfType<LinkLabel>().Single(l => !(l is Beldavia.RCM.Controls.SiteMap));
                Assert.Equal("FMEA Analysis Summary", report.Text);
                // The link opens the report viewer on the module's report path.
                Assert.Equal(@"beldavia://Registry/ReportViewer?ReportPath=Public\Beldavia\Modules\FMEA\FMEA Analysis Summary", report.Links[0].LinkData);
            }
        }

        [Fact]
        public void AdministrationSavesTheQueryChosenAndAcceptsTheShippedEvaluationQuery()
        {
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = Open(ui, "beldavia://RCM/ADMIN?Type=FMEA");
                // The step is queued before the button that opens QueryConfigForm modally; it
                // selects the Queries folder and the FMEA Templates query, then accepts.
                ui.On<QueryConfigForm>(form =>
                {
                    TreeView folders = RcmUi.All<TreeView>(form).Single();
                    folders.SelectedNode = Find(folders.Nodes, @"Public\Beldavia\Modules\FMEA\Queries");
                    RcmUi.All<ListView>(form).Single().Items.Cast<ListViewItem>().Single(i => i.Text == "FMEA Templates").Selected = true;
                    form.AcceptButton.PerformClick();
                });
                RcmUi.Click(page, "btnTemplateConfig_Click");
                // This second step waits until the first has run, then answers the message box
                // shown by the evaluation query test.
                ui.Answer("OK");
                RcmUi.Click(page, "buttonTestEvalQuery_Click");

                Assert.Equal(@"Public\Beldavia\Modules\FMEA\Queries\FMEA Templates",
                    new PreferenceManager(_user).GetPreferences("RCM_PREFERENCES")["RCM_PREFERENCES", "FMEA_TEMPLATE_QUERY_PATH"].Value);
                Assert.Equal("The query is valid.", ui.Messages.Single());
            }
        }

        private static TreeNode Find(TreeNodeCollection nodes, string path)
        {
            // Depth-first search: each node's Tag is a catalog Folder, and a node whose Path
            // matches is returned before its children are searched; null when nothing matches.
            return nodes.Cast<TreeNode>().Select(n => ((Beldavia.Core.Catalog.Manager.Folder)n.Tag).Path == path ? n : Find(n.Nodes, path)).FirstOrDefault(n => n != null);
        }

        [Fact]
        public void TemplatePageLoadsATemplateIntoTheExplorerAndDeletesIt()
        {
            RCMAnalysis analysis = (RCMAnalysis)NewAnalysis(AnalysisType.RCM, "Template source");
            // The template is built from the saved analysis in its session and saved so the
            // template page can list it.
            RCMTemplate template = new RCMTemplate(analysis.Entity.Session, analysis, AnalysisType.RCM);
            template.Save();
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = Open(ui, "beldavia://RCM/TEMPLATES?Type=RCM");
                // The page's only text box gets MI_RCMANALY before Run Query fills the grid in
                // which the template's row is looked up.
                RcmUi.All<TextBox>(page).Single().Text = "MI_RCMANALY";
                RcmUi.All<Button>(page).Single(b => b.Text == "Run Query").PerformClick();
                RcmUi.Select(page, RcmUi.Column(page, "Template ID").IndexOf(template.Entity.ID));

                ((LoadTemplateForm)page).LoadTemplate();
                // Yes is queued before DeleteTemplate because the delete asks for confirmation in
                // a modal box.
                ui.Answer("Yes");
                ((LoadTemplateForm)page).DeleteTemplate();

                // Loading navigates to the explorer with the template's key, and the deleted
                // template can no longer be loaded.
                Assert.Equal("beldavia://RCM/Explorer?TemplateKey=" + template.Entity.Key, ui.Navigated.Single());
                Assert.Throws<BeldaviaException>(() => Entity.ExistingEntity(_user, template.Entity.Key));
            }
        }

        [Fact]
        public void AnUnknownLinkShowsTheErrorDialog()
        {
            using (RcmUi ui = new RcmUi())
            {
                string shown = null;
                // The dialog is closed inside the step so that Open can return; its message is
                // kept for the check.
                ui.On<ErrorDialog>(dialog => { shown = dialog.Exception.Message; dialog.Close(); });
                Open(ui, "beldavia://RCM/LATEST?Type=RCM");
                Assert.Contains("beldavia://RCM/LATEST?Type=RCM", shown);
            }
        }
    }
}
