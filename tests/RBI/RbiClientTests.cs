using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.InstalledModuleManager.Client;
using Beldavia.Core.Preferences;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform;
using Beldavia.RBI.Client;
using Beldavia.Registry.Framework;
using Beldavia.Tests.Integration;
using DevExpress.XtraEditors;
using Xunit;

namespace Beldavia.Tests.RBI
{
    [Collection("Records")]
    public class RbiClientTests
    {
        /// <summary>Answers the message boxes shown meanwhile with the given buttons in turn (closes any further ones) and keeps their texts.</summary>
        private sealed class MessageBoxAnswers : IDisposable
        {
            private readonly Queue<string> _answers;

            public MessageBoxAnswers(params string[] answers)
            {
                _answers = new Queue<string>(answers);
                Application.Idle += OnIdle;
            }

            public List<string> Texts { get; } = new List<string>();

            private void OnIdle(object sender, EventArgs e)
            {
                BeldaviaMsgBox box = Application.OpenForms.OfType<BeldaviaMsgBox>().FirstOrDefault();
                if (box == null) return;
                Texts.Add(box.Controls.OfType<Label>().Single().Text);
                Button button = box.Controls.OfType<FlowLayoutPanel>().SelectMany(row => row.Controls.OfType<Button>())
                    .FirstOrDefault(b => _answers.Count > 0 && b.Text == _answers.Peek());
                if (button == null) { box.Close(); return; }
                _answers.Dequeue();
                button.PerformClick();
            }

            public void Dispose() { Application.Idle -= OnIdle; }
        }

        private static MainFrameworkWindow Open(ChildFrameworkWindow page, string url)
        {
            MainFrameworkWindow window = new MainFrameworkWindow();
            window.Show();
            window.ActivateNewPage(page, url);
            Application.DoEvents();
            return window;
        }

        [Fact]
        public void RegisteredMenuProviderGivesTheRbiItemUnderGoTo()
        {
            Type type = Type.GetType(HostSettings.Get("menuprovider.RBI"), true);
            IFrameworkMenuItem item = ((IFrameworkMenuItemProvider)Activator.CreateInstance(type, true)).GetMenus().Single();

            Assert.Equal("beldavia://RBIClient", item.Url);
            Assert.Contains("Go To", item.Categories.Select(category => category.ID));
            Assert.NotNull(item.Icon);
        }

        [Fact]
        public void StartPageShowsTheRestrictedItemsOnlyToRbiGroups()
        {
            foreach (string user in new[] { "analyst", "guest" })
            {
                BeldaviaApplicationContext.Current.User = new ApplicationUser(user);
                StartPage page = new StartPage();
                using (Open(page, "beldavia://RBICLIENT"))
                    foreach (string item in new[] { "startItemRBIPDM", "startItemFieldMapping", "startItemStrategyLogicCase", "startItemAdminSettings" })
                        Assert.Equal(user == "analyst", FormDriver<Form>.Find<Control>(page, item).Visible);
            }
            BeldaviaApplicationContext.Current.User = new ApplicationUser("admin");
        }

        [Fact]
        public void LeavingThePreferencesWithChangesSavesThemWhenTheUserSaysYes()
        {
            ApplicationUser user = new ApplicationUser("admin");
            BeldaviaApplicationContext.Current.User = user;
            GlobalPreferences page = new GlobalPreferences();
            using (MainFrameworkWindow window = Open(page, "beldavia://RBICLIENT?Module=AdminPreferences"))
            using (MessageBoxAnswers answers = new MessageBoxAnswers("Yes"))
            {
                FormDriver<Form>.Find<CheckBox>(page, "riskMitigationCheckBox").Checked = true;
                window.ActivateNewPage(new StartPage(), "beldavia://RBICLIENT");

                Assert.Single(answers.Texts);
                Assert.True(new Beldavia.RBI.Common.GlobalPreferences(user).RiskMitigationEnabled);
            }
            PreferenceCollection stored = new PreferenceManager(user).GetPreferences("MI_RBI_GLOBALPREFERENCES");
            foreach (Preference preference in stored.ToList()) stored.Delete(preference);
            stored.Update();
        }

        [Fact]
        public void FutureAnalysisFormRefusesADateBeforeToday()
        {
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
