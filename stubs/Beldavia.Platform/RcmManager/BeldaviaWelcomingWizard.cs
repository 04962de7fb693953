// Stand-in for the host platform's welcoming wizard (Beldavia.Common.Controls.UI): with a
// PreferenceManager given, the "don't show the welcome page" choice is kept per user as the
// preference "Welcoming Wizard" / <wizard type>, read when the wizard opens and written when it closes.
using System;
using System.Windows.Forms;
using Beldavia.Core.Preferences;

namespace Beldavia.Common.Controls.UI
{
    public partial class BeldaviaWelcomingWizard
    {
        private const string WelcomeCategory = "Welcoming Wizard";

        public PreferenceManager PreferenceManager { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            if (PreferenceManager != null)
            {
                Preference kept = PreferenceManager.GetPreferences(WelcomeCategory, GetType().FullName)[WelcomeCategory, GetType().FullName];
                if (kept != null) dontShowWelcomeCheckBox.Checked = Convert.ToString(kept.Value) == "Y";
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (PreferenceManager != null)
            {
                PreferenceCollection preferences = PreferenceManager.GetPreferences(WelcomeCategory, GetType().FullName);
                Preference kept = preferences[WelcomeCategory, GetType().FullName];
                if (kept == null) preferences.Insert(kept = new Preference(WelcomeCategory, GetType().FullName, null));
                kept.Value = dontShowWelcomeCheckBox.Checked ? "Y" : "N";
                preferences.Update();
            }
            base.OnFormClosed(e);
        }
    }
}
