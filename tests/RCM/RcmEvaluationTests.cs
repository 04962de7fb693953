/*
 * Runs the scheduled RCM evaluation tasks against a freshly built analysis and checks their effect
 * on stored records and on the mail outbox. NewAnalysis saves an analysis due by date since
 * yesterday, equipment evaluated by failure count, and a recommendation due by date. It then
 * writes two work-history orders for the equipment's asset, each with one failure detail. One test
 * configures RCMEvaluation through its login form and executes it, one runs
 * RecommendationEvaluation on a single recommendation chosen by ContextKey, and the last shows
 * what is skipped when the analysis is already evaluated and the count only equals its threshold.
 * Mails are matched to records by ID in the outbox folder's files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Email;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.Client;
using Beldavia.RCM.Evaluation;
using Beldavia.Registry.Framework;
using Beldavia.Tests.Integration;
using Xunit;

namespace Beldavia.Tests.RCM
{
    /// <summary>The scheduled evaluations on an RCM analysis made here, with its equipment and recommendation due.</summary>
    [Collection("Records")]
    public class RcmEvaluationTests
    {
        private readonly ApplicationUser _user = new ApplicationUser("admin");

        public RcmEvaluationTests()
        {
            // xUnit builds a new instance for each test, so setting the user here makes every test
            // run as this user.
            BeldaviaApplicationContext.Current.User = _user;
        }

        /// <summary>
        /// Takes name/value pairs: even positions hold field names and the next item holds the
        /// value; an odd count throws IndexOutOfRangeException on the last name.
        /// </summary>
        private static void Set(Entity entity, params object[] values)
        {
            for (int i = 0; i < values.Length; i += 2) entity.Fields[(string)values[i]].Value = values[i + 1];
        }

        /// <summary>An RCM analysis due by date, its equipment evaluated by failure count (two failures, threshold 1), and a recommendation due by date.</summary>
        private RCMAnalysis NewAnalysis(out Equipment equipment, out RCMRecommendation recommendation)
        {
            // A GUID makes the asset ID unique, so work history left by other runs in the shared
            // store cannot add to this equipment's failure count.
            string asset = "P-" + Guid.NewGuid().ToString("N");
            RCMAnalysis analysis = RCMAnalysis.CreateNew(_user);
            // A re-evaluation date of yesterday makes the analysis due; the interval of 2 Months
            // is what the first test expects to be added to today.
            Set(analysis.Entity, "MI_AN_ANALY_TYPE_CHR", "RCM", "MI_RCMANALY_DATE_EVAL_F", true, "MI_RCMANALY_ANALY_REEV_D", DateTime.Today.AddDays(-1),
                "MI_RCMANALY_REEV_TIME_INTER_N", 2, "MI_RCMANALY_REEV_TIME_UNITS_C", "Months", "MI_RCMANALY_EVAL_NOTIF_ADDR_C", "rel@plant.example");
            equipment = Equipment.CreateNew(analysis, 0);
            // Threshold 1 against the two failures written below means the count exceeds it; the
            // last test raises it to 2.
            Set(equipment.Entity, "MI_RCMEQPMT_EVENT_EVAL_F", true, "MI_RCMEQPMT_EQUIP_ID_C", asset, "MI_RCMEQPMT_FAIL_EVAL_START_D", new DateTime(2024, 1, 1),
                "MI_RCMEQPMT_EVAL_FAIL_COUNT_F", true, "MI_RCMEQPMT_FAIL_COUNT_THRES_N", 1, "MI_RCMEQPMT_EVAL_NOTIF_ADDR_C", "rel@plant.example");
            FailureMode mode = FailureMode.CreateNew(FunctionalFailure.CreateNew(Function.CreateNew(analysis)));
            recommendation = RCMRecommendation.CreateNew(FailureEffect.CreateNew(mode));
            // The 2-week interval is what the second test expects to be added to this stored date.
            Set(recommendation.Entity, "MI_REC_TYPE_CHR", "RCM", "MI_RECRCM_DATE_EVAL_L", true, "MI_RECRCM_NEXT_REEV_DT_D", new DateTime(2024, 5, 10),
                "MI_RECRCM_REEV_TIME_INTER_N", 2, "MI_RECRCM_REEV_TIME_UNITS_C", "Weeks", "MI_RECRCM_EVAL_NOTIF_ADDR_C", "rel@plant.example");
            // The analysis tree is saved before the work history, which is a set of separate
            // entities, each saved by its own Update.
            analysis.Save();
            EntitySession session = new EntitySession(_user);
            // Family keys are looked up by family name through the metadata reader.
            long family = Beldavia.Core.Metadata.MetadataReader.CreateInstance(_user).EntityFamilies.FindItem("MI Work History").Key;
            long detail = Beldavia.Core.Metadata.MetadataReader.CreateInstance(_user).EntityFamilies.FindItem("MI Work History Detail").Key;
            // Two orders for the same asset, dated after the equipment's evaluation start, each
            // tied to its failure record by the shared order number.
            foreach (string order in new[] { "WO-" + Guid.NewGuid().ToString("N"), "WO-" + Guid.NewGuid().ToString("N") })
            {
                Entity history = Entity.NewEntity(session, family);
                Set(history, "MI_EVWKHST_ORDER_NUMBE_C", order, "MI_EVWKHST_ASSET_ID_C", asset, "MI_EVWKHST_LAST_UPDT_D", new DateTime(2024, 3, 1), "MI_EVWKHST_ORDER_COST_N", 500);
                history.Update();
                Entity failure = Entity.NewEntity(session, detail);
                Set(failure, "MI_WKHSTDTL_ORDER_NUMBE_C", order, "MI_WKHSTDTL_FAILU_CODE_C", "Seal leak");
                failure.Update();
            }
            return analysis;
        }

        /// <summary>The mails sent on the record with this ID.</summary>
        private static string[] Mails(string id)
        {
            // A mail matches when its text has the ID between a closing bold tag and a line break;
            // a missing outbox folder gives an empty array rather than an exception.
            return Directory.Exists(EmailMessage.OutboxFolder)
                ? Directory.GetFiles(EmailMessage.OutboxFolder).Select(File.ReadAllText).Where(m => m.Contains("</B> " + id + "<BR>")).ToArray() : new string[0];
        }

        [Fact]
        public void RcmEvaluationMovesTheAnalysisOnFlagsTheRecommendationAndMailsEachWithItsExplorerLink()
        {
            Equipment equipment;
            RCMRecommendation recommendation;
            RCMAnalysis analysis = NewAnalysis(out equipment, out recommendation);
            RCMEvaluation task = new RCMEvaluation();
            // FormDriver answers the schedule form by filling the login fields and accepting, so
            // ConfigureNew can return true without a user.
            using (new FormDriver<ScheduleEvaluationForm>(form =>
            {
                FormDriver<Form>.Find<TextBox>(form, "_userId").Text = "admin";
                FormDriver<Form>.Find<TextBox>(form, "_password").Text = "admin";
                form.AcceptButton.PerformClick();
            }))
            {
                Core.Scheduling.Schedule schedule;
                DateTime next;
                Assert.True(task.ConfigureNew(null, out schedule, out next));
            }

            task.Execute();
            Entity reloaded = Entity.ExistingEntity(_user, analysis.Entity.Key);
            // Today plus the 2-month interval, not the old due date plus it; the last
            // re-evaluation date is stamped today.
            Assert.Equal(DateTime.Today.AddMonths(2), reloaded.Fields["MI_RCMANALY_ANALY_REEV_D"].Value);
            Assert.Equal(DateTime.Today, ((DateTime)reloaded.Fields["MI_RCMANALY_LAST_REEV_DATE_D"].Value).Date);
            Assert.Equal("Evaluate", Entity.ExistingEntity(_user, recommendation.Entity.Key).Fields["MI_RECRCM_STATE_C"].Value);
            // The same explorer link, keyed on the analysis, is expected in all three mails,
            // including those for the equipment and the recommendation.
            string link = "beldavia://RCM/EXPLORER?EntityKey=" + analysis.Entity.Key + "&FamilyKey=";
            // Assert.Single requires exactly one mail per record ID.
            Assert.Contains(link, Assert.Single(Mails(analysis.ID)));
            Assert.Contains(link, Assert.Single(Mails(equipment.ID)));
            Assert.Contains(link, Assert.Single(Mails(recommendation.ID)));
        }

        [Fact]
        public void RecommendationEvaluationMovesTheNextDateOnFromTheOldOne()
        {
            Equipment equipment;
            RCMRecommendation recommendation;
            NewAnalysis(out equipment, out recommendation);
            // ContextKey picks the single recommendation to evaluate.
            RecommendationEvaluation task = new RecommendationEvaluation { ContextKey = recommendation.Entity.Key };

            task.Execute();

            Entity reloaded = Entity.ExistingEntity(_user, recommendation.Entity.Key);
            // Fourteen days after the stored next date, not after today.
            Assert.Equal(new DateTime(2024, 5, 24), reloaded.Fields["MI_RECRCM_NEXT_REEV_DT_D"].Value);
            Assert.Equal("Evaluate", reloaded.Fields["MI_RECRCM_STATE_C"].Value);
            Assert.Single(Mails(recommendation.ID));
        }

        [Fact]
        public void AnAnalysisAlreadyEvaluatedSinceItsNextDateIsNotDueAndACountAtTheThresholdDoesNotFlag()
        {
            Equipment equipment;
            RCMRecommendation recommendation;
            RCMAnalysis analysis = NewAnalysis(out equipment, out recommendation);
            // Last evaluated today, after yesterday's due date, so the analysis is not due and its
            // date stays put.
            Set(analysis.Entity, "MI_RCMANALY_LAST_REEV_DATE_D", DateTime.Today);
            // With exactly two failures, a threshold of 2 is met but not exceeded, and no
            // equipment mail is sent.
            Set(equipment.Entity, "MI_RCMEQPMT_FAIL_COUNT_THRES_N", 2);
            analysis.Save();

            // Executed without ConfigureNew, as in the recommendation test.
            new RCMEvaluation().Execute();

            Assert.Equal(DateTime.Today.AddDays(-1), Entity.ExistingEntity(_user, analysis.Entity.Key).Fields["MI_RCMANALY_ANALY_REEV_D"].Value);
            Assert.Empty(Mails(analysis.ID));
            Assert.Empty(Mails(equipment.ID));
        }
    }
}
