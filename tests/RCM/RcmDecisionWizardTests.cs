using System;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.Client;
using Beldavia.RCM.UI;
using Xunit;

namespace Beldavia.Tests.RCM
{
    /// <summary>The decision logic wizard walks the seeded decision tree and writes its five fields to the failure effect.</summary>
    [Collection("Records")]
    public class RcmDecisionWizardTests
    {
        private readonly ApplicationUser _user = new ApplicationUser("admin");

        /// <summary>The wizard as the user has it with "don't show the welcome" ticked.</summary>
        private class Wizard : RCMDecisionWizard
        {
            public Wizard() { dontShowWelcomeCheckBox.Checked = true; }
        }

        private Entity NewEffect()
        {
            RCMAnalysis analysis = RCMAnalysis.CreateNew(_user);
            analysis.Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value = "RCM";
            FailureEffect effect = FailureEffect.CreateNew(FailureMode.CreateNew(FunctionalFailure.CreateNew(Function.CreateNew(analysis))));
            analysis.Save();
            return effect.Entity;
        }

        /// <summary>The visible button with this name or text.</summary>
        private static Button Find(Control root, string nameOrText)
        {
            foreach (Control control in root.Controls)
            {
                if (control is Button && control.Visible && (control.Name == nameOrText || control.Text == nameOrText)) return (Button)control;
                Button inside = Find(control, nameOrText);
                if (inside != null) return inside;
            }
            return null;
        }

        private Entity Walk(params string[] buttons)
        {
            Entity effect = NewEffect();
            using (Wizard wizard = new Wizard())
            {
                wizard.CurrentEntity = effect;
                wizard.Show();
                foreach (string button in buttons) Find(wizard, button).PerformClick();
            }
            return Entity.ExistingEntity(_user, effect.Key);
        }

        [Fact]
        public void WizardWritesTheWalkedPathToTheFailureEffect()
        {
            Entity effect = Walk("noButton", "yesButton", "Finish");

            Assert.Equal("YES", effect.Fields["MI_RCMFEFFT_HIDDE_TX"].Value);
            Assert.Equal("Response 0 NO\n\nResponse 1 YES\n\n", effect.Fields["MI_RCMFEFFT_LOGIC_TX"].Value);
            Assert.Equal("Response 15", effect.Fields["MI_RCMFEFFT_PROPO_TASK_TX"].Value);
            Assert.Equal("Consequence 1" + Environment.NewLine + "Description of consequence 1.", effect.Fields["MI_RCMFEFFT_CONSI_TX"].Value);
        }

        [Fact]
        public void BackUndoesTheLastAnswerAndYesAtTheRootIsNotHidden()
        {
            Entity effect = Walk("noButton", "< Back", "yesButton", "Finish");

            Assert.Equal("NO", effect.Fields["MI_RCMFEFFT_HIDDE_TX"].Value);
            Assert.Equal("Response 0 YES\n\n", effect.Fields["MI_RCMFEFFT_LOGIC_TX"].Value);
            Assert.Equal("Response 14", effect.Fields["MI_RCMFEFFT_PROPO_TASK_TX"].Value);
        }
    }
}
