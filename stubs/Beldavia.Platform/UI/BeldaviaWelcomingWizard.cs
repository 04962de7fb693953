// Stand-in for the host platform's wizard dialog (Beldavia.Common.Controls.UI.BeldaviaWelcomingWizard):
// a form holding a wizard whose first page welcomes the user (title, description, a "next" hint and
// a box to skip the welcome). Finish calls OnFinishButtonClick; Cancel closes the dialog.
using System;
using System.Windows.Forms;
using ActiproSoftware.Wizard;
using Beldavia.Common.Controls.UI.BeldaviaStyle;

namespace Beldavia.Common.Controls.UI
{
    public partial class BeldaviaWelcomingWizard : BeldaviaForm
    {
        protected ActiproSoftware.Wizard.Wizard Wizard;
        protected WizardPage welcomePage;
        protected Label welcomeTitleLabel;
        protected Label welcomeDescriptionLabel;
        protected Label welcomeNextLabel;
        protected CheckBox dontShowWelcomeCheckBox;

        public BeldaviaWelcomingWizard()
        {
            Size = new System.Drawing.Size(520, 400);
            StartPosition = FormStartPosition.CenterParent;
            welcomeTitleLabel = new Label { Dock = DockStyle.Top, Height = 32, Font = new System.Drawing.Font(Font.FontFamily, 12F, System.Drawing.FontStyle.Bold) };
            welcomeDescriptionLabel = new Label { Dock = DockStyle.Fill };
            welcomeNextLabel = new Label { Dock = DockStyle.Bottom, Height = 24, Text = "To continue, click Next." };
            dontShowWelcomeCheckBox = new CheckBox { Dock = DockStyle.Bottom, Height = 24, Text = "Do not show this welcome page again" };
            welcomePage = new WizardPage();
            welcomePage.Controls.Add(welcomeDescriptionLabel);
            welcomePage.Controls.Add(welcomeNextLabel);
            welcomePage.Controls.Add(dontShowWelcomeCheckBox);
            welcomePage.Controls.Add(welcomeTitleLabel);
            Wizard = new ActiproSoftware.Wizard.Wizard();
            Wizard.Pages.Add(welcomePage);
            Wizard.FinishButtonClick += delegate { OnFinishButtonClick(EventArgs.Empty); };
            Wizard.CancelButtonClick += delegate { DialogResult = DialogResult.Cancel; Close(); };
            Controls.Add(Wizard);
        }

        /// <summary>The text in the dialog's title bar.</summary>
        public string TitleBarText { get { return Text; } set { Text = value; } }

        /// <summary>Finish: the dialog closes with OK.</summary>
        protected virtual void OnFinishButtonClick(EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
