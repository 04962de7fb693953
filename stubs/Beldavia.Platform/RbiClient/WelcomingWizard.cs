// Stand-in for the host platform's wizard dialog (Beldavia.Common.Controls.UI.BeldaviaWelcomingWizard):
// the preferences that keep the user's "don't show the welcome page again" choice.
using System;
using Beldavia.Core.Preferences;

namespace Beldavia.Common.Controls.UI
{
    public partial class BeldaviaWelcomingWizard
    {
        private const string WelcomeCategory = "Welcoming Wizard";
        private PreferenceManager _preferenceManager;

        /// <summary>
        /// Keeps the welcome choice of this kind of wizard: when it is set and the user ticked the
        /// box, the wizard opens with the box ticked, past its welcome page.
        /// </summary>
        public PreferenceManager PreferenceManager
        {
            get { return _preferenceManager; }
            set
            {
                _preferenceManager = value;
                dontShowWelcomeCheckBox.CheckedChanged -= SaveWelcomeChoice;
                dontShowWelcomeCheckBox.CheckedChanged += SaveWelcomeChoice;
            }
        }

        /// <summary>The welcome page leads on with Next; a kept "don't show" ticks the box before the wizard's own Load sees it.</summary>
        protected override void OnLoad(EventArgs e)
        {
            welcomePage.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.True;
            bool skip = false;
            if (_preferenceManager != null)
            {
                PreferenceCollection stored = _preferenceManager.GetPreferences(WelcomeCategory, GetType().FullName);
                skip = stored.Count > 0 && "True".Equals(stored[0].Value);
                if (skip) dontShowWelcomeCheckBox.Checked = true;
            }
            base.OnLoad(e);
            if (skip && Wizard.SelectedPage == welcomePage && Wizard.Pages.Count > 1)
                Wizard.SelectedPage = Wizard.Pages[1];
        }

        private void SaveWelcomeChoice(object sender, EventArgs e)
        {
            PreferenceCollection stored = _preferenceManager.GetPreferences(WelcomeCategory, GetType().FullName);
            Preference choice = stored.Count > 0 ? stored[0] : null;
            if (choice == null)
            {
                choice = new Preference();
                choice.Category = WelcomeCategory;
                choice.Name = GetType().FullName;
                stored.Insert(choice);
            }
            choice.Value = dontShowWelcomeCheckBox.Checked ? "True" : "False";
            stored.Update();
        }
    }
}
