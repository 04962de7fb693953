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
        /// box, the wizard opens on its second page.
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

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_preferenceManager == null || Wizard.Pages.Count < 2) return;
            PreferenceCollection stored = _preferenceManager.GetPreferences(WelcomeCategory, GetType().FullName);
            if (stored.Count > 0 && "True".Equals(stored[0].Value))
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
