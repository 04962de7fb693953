/*
 * Drives the RCM decision wizard by clicking its buttons by name or text, then reloads the failure
 * effect from storage to check what Finish wrote. Each test builds a fresh saved analysis whose
 * chain of function, functional failure, failure mode and failure effect gives the wizard a
 * target. It then replays a fixed sequence of answers against that effect. The first two tests
 * drive the wizard directly with its welcome page turned off. The third reaches it through the RCM
 * Manager's Decision Logic task, registering each wizard click with ui.On before the task link is
 * clicked. The assertions compare the logic text, hidden flag, decision path, proposed task and
 * consequences fields with the path that was walked.
 */
using System;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.Client;
using Beldavia.RCM.UI;
using Beldavia.RCM.UI.RCMManager;
using Beldavia.Registry.Framework;
using Xunit;

namespace Beldavia.Tests.RCM
{
    /// <summary>The decision logic wizard walks the seeded decision tree and writes its five fields to the failure effect.</summary>
    [Collection("Records")]
    public class RcmDecisionWizardTests
    {
        /// <summary>
        /// Every record in these tests is created and reloaded under this one user.
        /// </summary>
        private readonly ApplicationUser _user = new ApplicationUser("admin");

        /// <summary>The wizard as the user has it with "don't show the welcome" ticked.</summary>
        private class Wizard : RCMDecisionWizard
        {
            /// <summary>
            /// Ticking the box in the constructor makes Show open on the first question rather than
            /// the welcome page, so the sequences passed to Walk begin with an answer; the manager
            /// test uses the plain wizard and begins with "Next &gt;" instead.
            /// </summary>
            public Wizard() { dontShowWelcomeCheckBox.Checked = true; }
        }

        /// <summary>
        /// Only the analysis is saved; the effect's key is read after that save, and the analysis
        /// key is handed back for tests that open the manager on it.
        /// </summary>
        private Entity NewEffect(out long analysisKey)
        {
            RCMAnalysis analysis = RCMAnalysis.CreateNew(_user);
            analysis.Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value = "RCM";
            FailureEffect effect = FailureEffect.CreateNew(FailureMode.CreateNew(FunctionalFailure.CreateNew(Function.CreateNew(analysis))));
            analysis.Save();
            analysisKey = analysis.Entity.Key;
            return effect.Entity;
        }

        /// <summary>The visible button with this name or text.</summary>
        private static Button Find(Control root, string nameOrText)
        {
            // Searches in pre-order, checking each control before descending into it; invisible
            // buttons are skipped so a same-named button on another wizard page is not clicked.
            // With no match it returns null, and the caller's PerformClick then fails the test at
            // that step.
            foreach (Control control in root.Controls)
            {
                if (control is Button && control.Visible && (control.Name == nameOrText || control.Text == nameOrText)) return (Button)control;
                Button inside = Find(control, nameOrText);
                if (inside != null) return inside;
            }
            return null;
        }

        /// <summary>
        /// The buttons are clicked in order, and each must be visible at its step; the effect is
        /// reloaded by key so the assertions read stored values, not the in-memory entity.
        /// </summary>
        private Entity Walk(params string[] buttons)
        {
            long analysis;
            Entity effect = NewEffect(out analysis);
            using (Wizard wizard = new Wizard())
            {
                // Set before Show so the wizard opens on this effect.
                wizard.CurrentEntity = effect;
                wizard.Show();
                foreach (string button in buttons) Find(wizard, button).PerformClick();
            }
            return Entity.ExistingEntity(_user, effect.Key);
        }

        /// <summary>
        /// The root question; the logic text lists each question asked, followed by " YES" or " NO"
        /// and a blank line.
        /// </summary>
        private const string Evident = "Will the loss of function caused by this failure mode become evident to the operating crew on its own under normal circumstances?";

        [Fact]
        public void WizardWritesTheWalkedPathToTheFailureEffect()
        {
            // No at the root marks the effect hidden (the hidden field becomes "YES"); the logic
            // then begins with the on-condition question answered No and ends with the
            // failure-finding question answered Yes.
            Entity effect = Walk("noButton", "noButton", "noButton", "noButton", "yesButton", "Finish");

            Assert.Equal("YES", effect.Fields["MI_RCMFEFFT_HIDDE_TX"].Value);
            string logic = (string)effect.Fields["MI_RCMFEFFT_LOGIC_TX"].Value;
            Assert.StartsWith(Evident + " NO\n\nIs an on-condition task (checking for signs that the failure is on its way) technically feasible, and does it keep the probability of the multiple failure at a tolerable level? NO\n\n", logic);
            Assert.EndsWith("Is a failure-finding task (checking at intervals whether the hidden function still works) technically feasible, and does it keep the probability of the multiple failure at a tolerable level? YES\n\n", logic);
            Assert.Equal("Failure-finding task: check at fixed intervals whether the hidden function still works, and repair it when it is found failed.", effect.Fields["MI_RCMFEFFT_PROPO_TASK_TX"].Value);
            Assert.StartsWith("Hidden failure consequences" + Environment.NewLine + "A hidden failure does no harm by itself", (string)effect.Fields["MI_RCMFEFFT_CONSI_TX"].Value);
        }

        [Fact]
        public void BackUndoesTheLastAnswerAndYesAtTheRootIsNotHidden()
        {
            // Back after the first No drops that answer, so the logic holds exactly three
            // questions, starting with the root answered Yes, and the stored path has four entries
            // for those three answers.
            Entity effect = Walk("noButton", "< Back", "yesButton", "yesButton", "yesButton", "Finish");

            Assert.Equal("NO", effect.Fields["MI_RCMFEFFT_HIDDE_TX"].Value);
            Assert.Equal(Evident + " YES\n\nCould the failure mode cause a loss of function or other damage that might injure or kill someone? YES\n\n"
                + "Is an on-condition task (checking for signs that the failure is on its way) technically feasible, and does it reduce the probability of the failure to a tolerably low level? YES\n\n",
                effect.Fields["MI_RCMFEFFT_LOGIC_TX"].Value);
            Assert.Equal("0, 1, 9, 29", effect.Fields["MI_RCMFEFFT_DECIS_PATH_TX"].Value);
            Assert.StartsWith("On-condition task: check the item for signs of the coming failure", (string)effect.Fields["MI_RCMFEFFT_PROPO_TASK_TX"].Value);
            Assert.StartsWith("Safety consequences" + Environment.NewLine, (string)effect.Fields["MI_RCMFEFFT_CONSI_TX"].Value);
        }

        /// <summary>The RCM Manager's Decision Logic task opens the wizard (welcome page first) on the failure effect selected in its tree.</summary>
        [Fact]
        public void DecisionLogicTaskOfTheManagerWritesTheWalkToTheSelectedFailureEffect()
        {
            // The manager is opened under the application context's user, so it is set first.
            BeldaviaApplicationContext.Current.User = _user;
            long analysis;
            Entity effect = NewEffect(out analysis);
            using (RcmUi ui = new RcmUi())
            {
                // Opening the explorer link with the analysis key loads it; ExpandTree then
                // selects the effect so the Decision Logic task acts on it.
                RCMManagerForm form = (RCMManagerForm)ui.Open(new RCMManagerLauncher(), "beldavia://RCM/Explorer?EntityKey=" + analysis);
                form.ExplorerControl.ExpandTree(null, effect.Key, false);
                // This wizard still shows its welcome page, so "Next >" comes first, followed by
                // six answers and Finish.
                foreach (string button in new[] { "Next >", "yesButton", "noButton", "noButton", "yesButton", "noButton", "yesButton", "Finish" })
                    ui.On<RCMDecisionWizard>(wizard => Find(wizard, button).PerformClick());
                // The wizard opens only when this task handler runs, so the clicks registered
                // above take effect then.
                RcmUi.Click(form, "taskWindow_OnDecisionWizardClicked");
            }

            effect = Entity.ExistingEntity(_user, effect.Key);
            // Only the tail is checked: the operational-consequences question Yes, on-condition
            // No, then scheduled restoration Yes.
            Assert.EndsWith("(output, product quality, customer service or operating costs besides the cost of repair)? YES\n\n"
                + "Is an on-condition task (checking for signs that the failure is on its way) technically feasible, and does it cost less over time than the operational consequences and repair of the failures it prevents? NO\n\n"
                + "Is a scheduled restoration task (reworking the item at a fixed age) technically feasible, and does it cost less over time than the operational consequences and repair of the failures it prevents? YES\n\n",
                (string)effect.Fields["MI_RCMFEFFT_LOGIC_TX"].Value);
            Assert.StartsWith("Scheduled restoration task: rework or overhaul the item", (string)effect.Fields["MI_RCMFEFFT_PROPO_TASK_TX"].Value);
            Assert.StartsWith("Operational consequences" + Environment.NewLine, (string)effect.Fields["MI_RCMFEFFT_CONSI_TX"].Value);
        }
    }
}
