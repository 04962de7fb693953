/*
 * Drives the RCM assistant list pages, the approver page and an edit link through the RcmUi
 * harness against stored records. Each test seeds records with NewAnalysis, NewRecord or NewTask,
 * then opens a page from a launcher and a URL. Handlers for the dialogs that the next click will
 * show are queued with On, and answers for message boxes with Answer, always before the click that
 * raises them, so they are waiting when the form appears. Results are read from the page's grid
 * columns, or from reloaded records once the RcmUi is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.Client;
using Beldavia.RCM.Controls;
using Beldavia.RCM.UI.Approver;
using Beldavia.RCM.UI.Assistant;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Finder.UI;
using Beldavia.Registry.Framework;
using Beldavia.Registry.RecordManager.UI;
using Beldavia.StrategyManager.UI;
using Xunit;

namespace Beldavia.Tests.RCM
{
    /// <summary>The team and equipment lists (beldavia://RCM/List) and the approver on analyses made here.</summary>
    [Collection("Records")]
    public class RcmAssistantTests
    {
        private readonly ApplicationUser _user = new ApplicationUser("admin");

        /// <summary>
        /// xUnit makes a new instance for each test, so each test sets the application-wide user
        /// before it runs, and code that reads BeldaviaApplicationContext.Current sees the admin
        /// user.
        /// </summary>
        public RcmAssistantTests()
        {
            BeldaviaApplicationContext.Current.User = _user;
        }

        private AnalysisBase NewAnalysis(AnalysisType type)
        {
            // Any type other than RCM builds an FMEA analysis.
            AnalysisBase analysis = type == AnalysisType.RCM ? (AnalysisBase)RCMAnalysis.CreateNew(_user) : FMEAAnalysis.CreateNew(_user);
            analysis.Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value = type.ToString();
            // An FMEA analysis also gets one equipment described as Compressor, created with 0 as
            // its key argument; other tests use it as the copy source and as the edit target.
            if (type == AnalysisType.FMEA) Equipment.CreateNew(analysis, 0).Entity.Fields["MI_RCMEQPMT_DESC_C"].Value = "Compressor";
            analysis.Save();
            return analysis;
        }

        private Entity NewRecord(string family, params string[] values)
        {
            Entity entity = Entity.NewEntity(_user, MetadataReader.CreateInstance(_user).EntityFamilies.FindItem(family).Key);
            // Values are read as field-name and value pairs, so an odd count leaves the last name
            // without a value, and values[i + 1] then throws IndexOutOfRangeException.
            for (int i = 0; i < values.Length; i += 2) entity.Fields[values[i]].Value = values[i + 1];
            entity.Update();
            return entity;
        }

        private static void Ok(Form form)
        {
            // First throws if the form holds no button with the caption OK.
            RcmUi.All<Button>(form).First(b => b.Text == "OK").PerformClick();
        }

        /// <summary>Types the text into the box of the field with that caption (OK keeps what the box in focus shows).</summary>
        private static void Type(Form dialog, string caption, string text)
        {
            FieldControl control = RcmUi.All<FieldControl>(dialog).Single(f => f.DesignerLabel == caption);
            RcmUi.All<TextBox>(control).Single().Text = text;
            // Validate takes the typed text into the field even when this box is not the one in
            // focus when OK is clicked.
            control.Validate();
        }

        /// <summary>Picks the record of that key in the finder and accepts it.</summary>
        private static void Pick(FinderDialog finder, long key)
        {
            DataGridView found = RcmUi.All<DataGridView>(finder).Single();
            // Clearing first leaves the row with the key as the only selection; the cast assumes
            // each row's Tag holds a boxed long.
            found.ClearSelection();
            found.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Tag == key).Selected = true;
            // The accept button is found by the finder's own AcceptButtonText.
            RcmUi.All<Button>(finder).Single(b => b.Text == finder.AcceptButtonText).PerformClick();
        }

        private static string ListUrl(AnalysisBase analysis, string list)
        {
            return "beldavia://RCM/List?Analysis=" + analysis.Entity.Key + "&ListType=" + list;
        }

        [Fact]
        public void TeamListMakesANewMemberAddsAnExistingOneAndRemovesOne()
        {
            AnalysisBase analysis = NewAnalysis(AnalysisType.RCM);
            // An existing human resource record for the finder to pick.
            Entity existing = NewRecord("MI Human Resource", "MI_HR_LAST_NAME_CHR", "Lindqvist", "MI_HR_FIRST_NAME_CHR", "Erik");
            using (RcmUi ui = new RcmUi())
            {
                // The returned child window is what the column reads and handler clicks below act
                // on.
                ChildFrameworkWindow page = ui.Open(new AssistantLauncher(), ListUrl(analysis, "Team"));
                // Only Last Name is typed before OK, and that is enough for the new member to
                // appear in the list.
                ui.On<DatasheetDialog>(dialog => { Type(dialog, "Last Name", "Okafor"); Ok(dialog); });
                RcmUi.Click(page, "_taskWindow_OnNewTeamMemberClicked");
                // The finder handler picks the existing record by key, so the second click adds a
                // record rather than making one.
                ui.On<FinderDialog>(finder => Pick(finder, existing.Key));
                RcmUi.Click(page, "_taskWindow_OnAddExistingTeamMemberClicked");
                // The names are sorted before comparing, so grid row order is not relied on.
                Assert.Equal(new[] { "Lindqvist", "Okafor" }, RcmUi.Column(page, "Last Name").OrderBy(n => n));

                // Select takes a row index, found from the member's position in the Last Name
                // column.
                RcmUi.Select(page, RcmUi.Column(page, "Last Name").IndexOf("Okafor"));
                // Yes is queued as the answer to the message box shown on removal.
                ui.Answer("Yes");
                RcmUi.Click(page, "_taskWindow_OnRemoveTeamMemberClicked");

                Assert.Equal(new[] { "Lindqvist" }, RcmUi.Column(page, "Last Name"));
            }
        }

        [Fact]
        public void EquipmentListMakesAndCopiesEquipmentLinksItsAssetAndSetsUpItsEvaluation()
        {
            AnalysisBase analysis = NewAnalysis(AnalysisType.RCM);
            // The Compressor equipment of a separate FMEA analysis is the copy source, so after
            // the copy the list shows Compressor beside the new Feed pump.
            Equipment elsewhere = NewAnalysis(AnalysisType.FMEA).Equipment[0];
            Entity asset = NewRecord("MI Equipment", "MI_EQUIP000_EQUIP_ID_C", "P-300");
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = ui.Open(new AssistantLauncher(), ListUrl(analysis, "Equipment"));
                // The description is set on the datasheet's record directly rather than typed into
                // its box.
                ui.On<DatasheetDialog>(dialog => { dialog.DataRecord.Fields["MI_RCMEQPMT_DESC_C"].Value = "Feed pump"; Ok(dialog); });
                RcmUi.Click(page, "_taskWindow_OnNewEquipmentClicked");
                ui.On<FinderDialog>(finder => Pick(finder, elsewhere.Entity.Key));
                RcmUi.Click(page, "_taskWindow_OnCopyExistingEquipmentClicked");
                Assert.Equal(new[] { "Compressor", "Feed pump" }, RcmUi.Column(page, "Description").OrderBy(d => d));

                RcmUi.Select(page, RcmUi.Column(page, "Description").IndexOf("Feed pump"));
                ui.On<FinderDialog>(finder => Pick(finder, asset.Key));
                RcmUi.Click(page, "_taskWindow_OnLinkExistingClicked");
                // The row index is looked up again after linking rather than reused.
                RcmUi.Select(page, RcmUi.Column(page, "Description").IndexOf("Feed pump"));
                // The EvaluationSetupForm appears in two handlers queued in order, one before and
                // one after the DateSetupForm handler; the first ticks checkBoxDate through
                // BeginInvoke, so the tick runs from the form's message loop once the form is
                // showing, and the last handler clicks OK.
                ui.On<EvaluationSetupForm>(form => form.BeginInvoke((Action)(() => RcmUi.Find<CheckBox>(form, "checkBoxDate").Checked = true)))
                    .On<DateSetupForm>(date =>
                    {
                        // Date, interval, units and notify address are set through the date form's
                        // properties, but only the date flag, next date and units are checked
                        // after the reload.
                        date.EvaluationDate = new DateTime(2030, 1, 1);
                        date.EvaluationInterval = 3;
                        date.EvaluationUnits = "Months";
                        date.Notify = "rel@plant.example";
                        Ok(date);
                    })
                    .On<EvaluationSetupForm>(Ok);
                RcmUi.Click(page, "_taskWindow_OnEvaluationClicked");
            }

            // The equipment is found by reloading the analysis after the RcmUi is disposed and
            // matching its description; Equals on the object value compares the stored string.
            Equipment made = AnalysisBase.LoadExisting(_user, analysis.Entity.Key).Equipment.Cast<Equipment>()
                .Single(e => Equals(e.Entity.Fields["MI_RCMEQPMT_DESC_C"].Value, "Feed pump"));
            Assert.Equal("P-300", made.PhysicalAsset.ID);
            Assert.Equal(true, made.Entity.Fields["MI_RCMEQPMT_DATE_EVAL_F"].Value);
            Assert.Equal(new DateTime(2030, 1, 1), made.Entity.Fields["MI_RCMEQPMT_NEXT_REEV_DATE_D"].Value);
            Assert.Equal("Months", made.Entity.Fields["MI_RCMEQPMT_REEV_TIME_UNITS_C"].Value);
        }

        /// <summary>With the risk matrix in use (the analysis has a failure effect), linking an asset gives the analysis the asset's site.</summary>
        [Fact]
        public void LinkingAnAssetWithASiteGivesTheAnalysisItsSite()
        {
            AnalysisBase analysis = NewAnalysis(AnalysisType.RCM);
            // A function, functional failure, mode and effect give the analysis the failure effect
            // named in the summary.
            FailureEffect.CreateNew(FailureMode.CreateNew(FunctionalFailure.CreateNew(Function.CreateNew((RCMAnalysis)analysis))));
            Equipment.CreateNew(analysis, 0).Entity.Fields["MI_RCMEQPMT_DESC_C"].Value = "Feed pump";
            analysis.Save();
            // A random six-character suffix keeps the site name distinct from one run to the next.
            Entity site = NewRecord("MI_SITEREF", "MI_SITEREF_NAME_C", "Site " + Guid.NewGuid().ToString("N").Substring(0, 6));
            Entity asset = NewRecord("MI Equipment", "MI_EQUIP000_EQUIP_ID_C", "P-400");
            // The asset is related to the site through MIR_HSSTREF before it is linked on the
            // page.
            Relationship.NewRelationship(_user, MetadataReader.CreateInstance(_user).RelationshipFamilies.FindItem("MIR_HSSTREF").Key, asset, site).Update();
            // An error dialog raised while linking records its message and closes itself, so a
            // null here afterwards means no error dialog appeared.
            string error = null;
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = ui.Open(new AssistantLauncher(), ListUrl(analysis, "Equipment"));
                // Row 0 is the one equipment row, Feed pump, since an RCM analysis from
                // NewAnalysis has no equipment of its own.
                RcmUi.Select(page, 0);
                ui.On<FinderDialog>(finder => Pick(finder, asset.Key))
                    .On<Beldavia.Common.Exception.UI.ErrorDialog>(dialog => { error = dialog.Exception.Message; dialog.Close(); });
                RcmUi.Click(page, "_taskWindow_OnLinkExistingClicked");
            }

            Assert.Null(error);
            // The site key stored on the reloaded analysis must equal the site record's key.
            Assert.Equal(site.Key, Convert.ToInt64(AnalysisBase.LoadExisting(_user, analysis.Entity.Key).Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value));
        }

        [Fact]
        public void AnEquipmentListOfAnFmeaAnalysisIsRefused()
        {
            AnalysisBase analysis = NewAnalysis(AnalysisType.FMEA);
            using (RcmUi ui = new RcmUi())
            {
                // OK is queued before opening because the refusal shows a message box; Open then
                // returns null and the message text is kept in Messages.
                ui.Answer("OK");
                Assert.Null(ui.Open(new AssistantLauncher(), ListUrl(analysis, "Equipment")));
                Assert.Equal("Invalid URL", ui.Messages.Single());
            }
        }

        [Fact]
        public void AnEditLinkOpensTheEquipmentDatasheetAndSavesIt()
        {
            Equipment equipment = NewAnalysis(AnalysisType.FMEA).Equipment[0];
            using (RcmUi ui = new RcmUi())
            {
                ui.On<DatasheetDialog>(dialog => { dialog.DataRecord.Fields["MI_RCMEQPMT_TYPE_C"].Value = "Screw"; Ok(dialog); });
                // The edit URL carries only the equipment key; opening it shows the datasheet,
                // whose queued handler sets the type and clicks OK, and the read after the block
                // shows the change was stored.
                ui.Open(new AssistantLauncher(), "beldavia://RCM/List?Action=Edit&EntityKey=" + equipment.Entity.Key);
            }
            Assert.Equal("Screw", Entity.ExistingEntity(_user, equipment.Entity.Key).Fields["MI_RCMEQPMT_TYPE_C"].Value);
        }

        /// <summary>A task of the analysis (linked through MI Has Tasks, as Send Tasks links the tasks it makes).</summary>
        private Entity NewTask(AnalysisBase analysis, string id)
        {
            // Callers build the id from the analysis ID, so task IDs differ between analyses.
            Entity task = NewRecord("MI RCM Task", "MI_TASK_ID", id, "MI_TASK_DESC_TX", "Inspect seal monthly");
            long hasTasks = MetadataReader.CreateInstance(_user).RelationshipFamilies.FindItem("MI Has Tasks").Key;
            Relationship.NewRelationship(_user, hasTasks, Entity.ExistingEntity(_user, analysis.Entity.Key), task).Update();
            return task;
        }

        [Fact]
        public void ApproverListsTheAnalysesWithTasks()
        {
            // Only the analysis with a task is expected in the approver list.
            AnalysisBase withTask = NewAnalysis(AnalysisType.RCM), without = NewAnalysis(AnalysisType.RCM);
            NewTask(withTask, "T-" + withTask.ID);
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = ui.Open(new ApproverLauncher(), "beldavia://RCM/Approver?Type=RCM");
                Assert.Contains(withTask.ID, RcmUi.Column(page, "Analysis ID"));
                Assert.DoesNotContain(without.ID, RcmUi.Column(page, "Analysis ID"));
            }
        }

        [Fact]
        public void ApproverManagesAndSendsTheTasksOfTheFocusedAnalysis()
        {
            AnalysisBase first = NewAnalysis(AnalysisType.RCM), second = NewAnalysis(AnalysisType.RCM);
            // The second analysis is set Active and saved again before its task is added.
            second.Entity.Fields["MI_AN_ANALY_STATE_CHR"].Value = "Active";
            second.Save();
            NewTask(first, "T-" + first.ID);
            Entity task = NewTask(second, "T-" + second.ID);
            // The proposed-tasks launcher is registered so that Manage Tasks can open its URL.
            UrlLauncherRegistry.Register("StrategyManager/ProposedTasks", typeof(ProposedTasksLauncher));
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = ui.Open(new ApproverLauncher(), "beldavia://RCM/Approver?Type=RCM");
                // The second analysis is selected, so both tasks below act on it and not on the
                // first.
                RcmUi.Select(page, RcmUi.Column(page, "Analysis ID").IndexOf(second.ID));
                // Yes is queued for the message box Send Tasks shows.
                ui.Answer("Yes");
                ui.Task("Send Tasks");
                ui.Task("Manage Tasks");
                // The URL that Manage Tasks leaves in the window carries the focused analysis key
                // as p0.
                Assert.Contains("&p0=" + second.Entity.Key + "&", ui.Window.CurrentUrl);
            }
            // Send Tasks wrote mapping text naming the task key on the selected analysis, while
            // the first analysis's mapping field is still DBNull.
            Assert.Contains("key=\"" + task.Key + "\"", (string)Entity.ExistingEntity(_user, second.Entity.Key).Fields["MI_RCMANALY_ACTIO_MAPPI_T"].Value);
            Assert.Equal(DBNull.Value, Entity.ExistingEntity(_user, first.Entity.Key).Fields["MI_RCMANALY_ACTIO_MAPPI_T"].Value);
        }

        [Fact]
        public void ApproverLinkListsTheProposedTasksOfItsAnalysisEachOpeningItsRecord()
        {
            AnalysisBase first = NewAnalysis(AnalysisType.RCM), second = NewAnalysis(AnalysisType.RCM);
            NewTask(first, "T-" + first.ID);
            Entity one = NewTask(second, "T1-" + second.ID), two = NewTask(second, "T2-" + second.ID);
            UrlLauncherRegistry.Register("StrategyManager/ProposedTasks", typeof(ProposedTasksLauncher));
            // Both launchers are registered so that the analysis link and the task link can each
            // open their page.
            UrlLauncherRegistry.Register("Registry/RecordManager", typeof(RecordManagerLauncher));
            using (RcmUi ui = new RcmUi())
            {
                ChildFrameworkWindow page = ui.Open(new ApproverLauncher(), "beldavia://RCM/Approver?Type=RCM");
                // Clicking the analysis ID cell makes the proposed-tasks list the window's
                // CurrentWindow, which is read next.
                RcmUi.ClickCell(page, "Analysis ID", RcmUi.Column(page, "Analysis ID").IndexOf(second.ID));
                List<string> tasks = RcmUi.Column(ui.Window.CurrentWindow, "Task ID");
                // Only the second analysis's two tasks appear, sorted for the comparison; the
                // first analysis's task is left out.
                Assert.Equal(new[] { one.ID, two.ID }, tasks.OrderBy(id => id));
                RcmUi.ClickCell(ui.Window.CurrentWindow, "Task ID", tasks.IndexOf(two.ID));
                // Clicking a task ID opens the record manager with that task as its root entity.
                Assert.Equal(two.Key, ((RecordManagerForm)ui.Window.CurrentWindow).ExplorerControl.FindRootEntity().Key);
            }
        }
    }
}
