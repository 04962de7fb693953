/*
 * Drives the RCM Manager through a real framework window, clicking task-pane links as the user
 * would and then reloading analyses from storage to check what was saved. Open passes an explorer
 * link to the launcher and returns the window's current form, keeping any error, thrown or raised
 * through NavigationFailed, in _failure. Task lets the pane lay out again, finds the one link with
 * the given text, requires it to be enabled and raises its click through the protected
 * OnLinkClicked. Select expands the tree to a node and confirms it is selected, since cut, paste,
 * delete and template tasks act on the selection. Modal dialogs are answered by FormDriver or by
 * an Application.Idle handler.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Preferences;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.Client;
using Beldavia.RCM.UI.Controls;
using Beldavia.RCM.UI.RCMManager;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Framework;
using Beldavia.Tests.Integration;
using Xunit;

namespace Beldavia.Tests.RCM
{
    /// <summary>The RCM Manager (beldavia://RCM/Explorer) worked through its task pane, as the user does.</summary>
    [Collection("Records")]
    public class RcmManagerTests : IDisposable
    {
        private readonly ApplicationUser _user = new ApplicationUser("admin");
        /// <summary>
        /// One window per test instance, shown in the constructor and closed in Dispose.
        /// </summary>
        private readonly MainFrameworkWindow _window = new MainFrameworkWindow();
        /// <summary>
        /// Only ever overwritten, never cleared, so a successful Open leaves an earlier failure in
        /// place.
        /// </summary>
        private Exception _failure;

        public RcmManagerTests()
        {
            BeldaviaApplicationContext.Current.User = _user;
            // Failures reported by event rather than thrown are kept here too.
            _window.NavigationFailed += (sender, e) => _failure = e.Exception;
            _window.Show();
        }

        public void Dispose()
        {
            _window.Close();
        }

        /// <summary>Opens the link through its launcher (as the host does for a registered one); a refusal is kept in _failure.</summary>
        private RCMManagerForm Open(string query)
        {
            try { new RCMManagerLauncher().ProcessUrl(_window, "beldavia://RCM/Explorer?" + query); }
            catch (Exception ex) { _failure = ex; }
            // The cast yields null when no form is current, as after a refused mode.
            return (RCMManagerForm)_window.CurrentWindow;
        }

        /// <summary>Clicks the task pane's link with this text (it must be enabled) once the pane has been laid out again.</summary>
        private void Task(string text)
        {
            // Lets pending layout run so link enabled states reflect the last action.
            Application.DoEvents();
            // Single throws unless exactly one link carries this text.
            LinkLabel link = Links(_window).Single(l => l.Text == text);
            Assert.True(link.Enabled, text);
            // OnLinkClicked is protected, so reflection raises the click as a real one would,
            // using the link's first link area.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>
        /// Enumerates LinkLabels lazily in pre-order, each parent before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<LinkLabel> Links(Control root)
        {
            foreach (Control control in root.Controls)
            {
                if (control is LinkLabel) yield return (LinkLabel)control;
                foreach (LinkLabel inside in Links(control)) yield return inside;
            }
        }

        private static void Select(RCMManagerForm form, AnalysisNode node)
        {
            form.ExplorerControl.ExpandTree(null, node.Entity.Key, false);
            // Confirms ExpandTree really selected the node; otherwise the following task would act
            // on some other node.
            Assert.Equal(node.Entity.Key, form.ExplorerControl.SelectedEntity().Key);
        }

        /// <summary>A saved RCM analysis with two functions, the first with a functional failure and its failure mode.</summary>
        private RCMAnalysis NewAnalysis(out FunctionalFailure first, out FunctionalFailure second, out FailureMode mode)
        {
            // Two functions; only the first gets a failure mode, named "Seal worn", so that name
            // identifies it after a move or copy.
            RCMAnalysis analysis = RCMAnalysis.CreateNew(_user);
            analysis.Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value = "RCM";
            first = FunctionalFailure.CreateNew(Function.CreateNew(analysis));
            second = FunctionalFailure.CreateNew(Function.CreateNew(analysis));
            mode = FailureMode.CreateNew(first);
            mode.Entity.Fields["MI_RCMFMODE_NAME_C"].Value = "Seal worn";
            analysis.Save();
            return analysis;
        }

        [Fact]
        public void LauncherRefusesTwoAnalysesAndAnUnknownModeAndTakesTheTypeInAnyCase()
        {
            // Two EntityKey values are refused with a BeldaviaException; an unknown mode's message
            // names "Mode" and no form opens; the type is matched in any case, so "fmea" gives an
            // FMEAAnalysis.
            Open("Mode=Load&EntityKey=1&EntityKey=2");
            Assert.IsType<BeldaviaException>(_failure);
            Assert.Equal("Only one analysis can be loaded into the RCM Manager at a time.", _failure.Message);

            Open("Mode=Browse");
            Assert.Contains("Mode", _failure.Message);
            Assert.Null(_window.CurrentWindow);

            Assert.IsType<FMEAAnalysis>(Open("Mode=Create&Type=fmea").Analysis);
        }

        [Fact]
        public void NewAnalysisIsFilledSavedAndReloadedAndKeptInTheRecentList()
        {
            // Each New adds a child under the selected node and selects it, as the fields set on
            // SelectedEntity show: function, then functional failure, then failure mode.
            RCMManagerForm form = Open("Mode=Create&Type=RCM");
            Task("Save");
            Task("New");
            form.ExplorerControl.SelectedEntity().Fields["MI_RCMFUNCN_NAME_C"].Value = "Pump water";
            Task("Save");
            Task("New");
            Task("New");
            form.ExplorerControl.SelectedEntity().Fields["MI_RCMFMODE_NAME_C"].Value = "Bearing seized";
            Task("Save");
            long key = form.Analysis.Entity.Key;

            RCMAnalysis reloaded = (RCMAnalysis)Open("Mode=Load&EntityKey=" + key).Analysis;

            Assert.Equal("Pump water", reloaded.Functions[0].Description);
            Assert.Equal("Bearing seized", reloaded.Functions[0].FunctionalFailures[0].FailureModes[0].Description);
            // The recent list is stored as a string preference; the first key dequeued is the
            // analysis just reloaded.
            Preference recent = new PreferenceManager(_user).GetPreferences("RCM_PREFERENCES")["RCM_PREFERENCES", "RCM_RCM_MRU"];
            Assert.Equal(key, new RcmMru((string)recent.Value).Deque());
        }

        [Fact]
        public void CutFailureModeIsPastedUnderAnotherFunctionalFailure()
        {
            FunctionalFailure first, second;
            FailureMode mode;
            RCMAnalysis analysis = NewAnalysis(out first, out second, out mode);
            RCMManagerForm form = Open("Mode=Load&EntityKey=" + analysis.Entity.Key);

            // Cut on the mode, then Paste on the second functional failure, moves it; the stored
            // reload shows the first one emptied.
            Select(form, mode);
            Task("Cut");
            Select(form, second);
            Task("Paste");

            RCMAnalysis reloaded = (RCMAnalysis)AnalysisBase.LoadExisting(_user, analysis.Entity.Key);
            Assert.Equal(0, reloaded.Functions[0].FunctionalFailures[0].FailureModes.Count);
            Assert.Equal("Seal worn", reloaded.Functions[1].FunctionalFailures[0].FailureModes[0].Description);
        }

        /// <summary>Delete asks first: No, the default answer, keeps the failure mode, and Yes deletes it.</summary>
        [Fact]
        public void DeleteTakesTheFailureModeOnlyWhenAnsweredYes()
        {
            FunctionalFailure first, second;
            FailureMode mode;
            RCMAnalysis analysis = NewAnalysis(out first, out second, out mode);
            RCMManagerForm form = Open("Mode=Load&EntityKey=" + analysis.Entity.Key);

            // Two rounds on the same mode: No keeps it (count 1), Yes deletes it (count 0). The
            // Idle handler answers the confirmation box while it waits, and is removed in finally
            // so it cannot answer a later box.
            foreach (string answer in new[] { "No", "Yes" })
            {
                Select(form, mode);
                EventHandler answerBox = delegate { FormDriver.AnswerBox(new System.Collections.Generic.List<string>(), answer); };
                Application.Idle += answerBox;
                try { Task("Delete"); }
                finally { Application.Idle -= answerBox; }

                Assert.Equal(answer == "No" ? 1 : 0, ((RCMAnalysis)AnalysisBase.LoadExisting(_user, analysis.Entity.Key)).Functions[0].FunctionalFailures[0].FailureModes.Count);
            }
        }

        [Fact]
        public void BranchSavedAsTemplateLoadsUnderAnotherFunction()
        {
            FunctionalFailure first, second;
            FailureMode mode;
            RCMAnalysis analysis = NewAnalysis(out first, out second, out mode);
            RCMManagerForm form = Open("Mode=Load&EntityKey=" + analysis.Entity.Key);

            Select(form, first);
            // The datasheet dialog raised by Save as Template is accepted with OK.
            using (new FormDriver<DatasheetDialog>(d => Button(d, "OK").PerformClick()))
                Task("Save as Template");
            // The second function in memory; after reload it is found again by its key.
            Function function = analysis.Functions[1];
            Select(form, function);
            // Answers the template selection form by running the query and then OK.
            using (new FormDriver<TemplateSelectionForm>(f => Button(f, "Run Query").PerformClick(), f => Button(f, "OK").PerformClick()))
                Task("Load Template");

            Function target = ((RCMAnalysis)AnalysisBase.LoadExisting(_user, analysis.Entity.Key)).Functions.Find(function.Entity.Key);
            // The loaded failure is the one other than the second's own, which this function
            // already holds.
            FunctionalFailure loaded = target.FunctionalFailures.Single(f => f.Entity.Key != second.Entity.Key);
            Assert.EndsWith("(From Template)", loaded.Description);
            Assert.Equal("Seal worn", loaded.FailureModes[0].Description);
        }

        [Fact]
        public void LoadTemplateTakesAListedTemplateWithOkAtOnce()
        {
            FunctionalFailure first, second;
            FailureMode mode;
            RCMAnalysis analysis = NewAnalysis(out first, out second, out mode);
            // A template saved directly from the first functional failure, so it is listed before
            // any query is run.
            new RCMTemplate(new EntitySession(_user), first, AnalysisType.RCM).Save();
            RCMManagerForm form = Open("Mode=Load&EntityKey=" + analysis.Entity.Key);

            Select(form, analysis.Functions[1]);
            bool okEnabled = false;
            // Records whether OK is enabled before any query; Cancel is clicked otherwise so the
            // modal form always closes.
            using (new FormDriver<TemplateSelectionForm>(f => { okEnabled = Button(f, "OK").Enabled; Button(f, okEnabled ? "OK" : "Cancel").PerformClick(); }))
                Task("Load Template");

            Assert.True(okEnabled);
            // The original functional failure plus the one loaded from the template.
            Assert.Equal(2, ((RCMAnalysis)AnalysisBase.LoadExisting(_user, analysis.Entity.Key)).Functions[1].FunctionalFailures.Count);
        }

        [Fact]
        public void AnalysisTemplateOpensAsANewCopy()
        {
            FunctionalFailure first, second;
            FailureMode mode;
            RCMAnalysis analysis = NewAnalysis(out first, out second, out mode);
            RCMTemplate template = new RCMTemplate(new EntitySession(_user), analysis, AnalysisType.RCM);
            template.Save();

            // A TemplateKey alone, with no Mode, opens a new copy.
            RCMAnalysis copy = (RCMAnalysis)Open("TemplateKey=" + template.Entity.Key).Analysis;

            Assert.NotEqual(analysis.Entity.Key, copy.Entity.Key);
            Assert.NotEqual(analysis.ID, copy.ID);
            Assert.Equal("Seal worn", copy.Functions[0].FunctionalFailures[0].FailureModes[0].Description);
        }

        [Fact]
        public void FmeaTasksOfferPasteOfAFailureModeUnderEquipmentOnly()
        {
            // UpdatePaste takes the target family first and the copied family second.
            using (RCMManagerTasks tasks = new RCMManagerTasks { Type = AnalysisType.FMEA })
            {
                tasks.UpdatePaste("MI_RCMEQPMT", "MI_RCMFMODE");
                Assert.True(Links(tasks).Single(l => l.Text == "Paste").Enabled);
                tasks.UpdatePaste("MI_RCMANALY", "MI_RCMFMODE");
                Assert.False(Links(tasks).Single(l => l.Text == "Paste").Enabled);
            }
        }

        /// <summary>
        /// Checks this level's visible buttons before descending, returning the first match found.
        /// </summary>
        private static Button Button(Control root, string text)
        {
            return root.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text && b.Visible)
                ?? root.Controls.Cast<Control>().Select(c => Button(c, text)).FirstOrDefault(b => b != null);
        }
    }
}
