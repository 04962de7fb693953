namespace Beldavia.RBI.Client
{
    partial class CreateRecommendationWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
          if (disposing && (components != null))
          {
            components.Dispose();
          }
          base.Dispose(disposing);

        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateRecommendationWizard));
          this.wizardDegMechPage1 = new ActiproSoftware.Wizard.WizardPage();
          this.panel1 = new System.Windows.Forms.Panel();
          this.label1 = new System.Windows.Forms.Label();
          this.DegMechCombo = new Beldavia.Common.Controls.UI.BeldaviaTypeAheadCombo();
          this.wizardDSPage2 = new ActiproSoftware.Wizard.WizardPage();
          this.panel2 = new System.Windows.Forms.Panel();
          this.welcomePage.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.Wizard)).BeginInit();
          this.wizardDegMechPage1.SuspendLayout();
          this.panel1.SuspendLayout();
          this.wizardDSPage2.SuspendLayout();
          this.SuspendLayout();
          // 
          // welcomePage
          // 
          resources.ApplyResources(this.welcomePage, "welcomePage");
          // 
          // welcomeTitleLabel
          // 
          resources.ApplyResources(this.welcomeTitleLabel, "welcomeTitleLabel");
          // 
          // welcomeDescriptionLabel
          // 
          resources.ApplyResources(this.welcomeDescriptionLabel, "welcomeDescriptionLabel");
          // 
          // welcomeNextLabel
          // 
          resources.ApplyResources(this.welcomeNextLabel, "welcomeNextLabel");
          // 
          // dontShowWelcomeCheckBox
          // 
          resources.ApplyResources(this.dontShowWelcomeCheckBox, "dontShowWelcomeCheckBox");
          // 
          // Wizard
          // 
          resources.ApplyResources(this.Wizard, "Wizard");
          this.Wizard.Pages.AddRange(new ActiproSoftware.Wizard.WizardPage[] {
            this.wizardDegMechPage1,
            this.wizardDSPage2});
          this.Wizard.HelpButtonClick += new System.EventHandler(this.Wizard_HelpButtonClick);
          this.Wizard.SelectionChanged += new System.EventHandler(this.Wizard_SelectionChanged);
          this.Wizard.FinishButtonClick += new System.EventHandler(this.Wizard_FinishButtonClick);
          this.Wizard.SelectionChanging += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.Wizard_SelectionChanging);
          // 
          // wizardDegMechPage1
          // 
          resources.ApplyResources(this.wizardDegMechPage1, "wizardDegMechPage1");
          this.wizardDegMechPage1.Controls.Add(this.panel1);
          this.wizardDegMechPage1.Name = "wizardDegMechPage1";
          this.wizardDegMechPage1.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.False;
          // 
          // panel1
          // 
          this.panel1.Controls.Add(this.label1);
          this.panel1.Controls.Add(this.DegMechCombo);
          resources.ApplyResources(this.panel1, "panel1");
          this.panel1.Name = "panel1";
          // 
          // label1
          // 
          resources.ApplyResources(this.label1, "label1");
          this.label1.Name = "label1";
          // 
          // DegMechCombo
          // 
          this.DegMechCombo.BackColor = System.Drawing.Color.White;
          this.DegMechCombo.ForeColor = System.Drawing.Color.Black;
          this.DegMechCombo.FormattingEnabled = true;
          resources.ApplyResources(this.DegMechCombo, "DegMechCombo");
          this.DegMechCombo.Name = "DegMechCombo";
          this.DegMechCombo.ProcessEnterKey = true;
          this.DegMechCombo.SelectedIndexChanged += new System.EventHandler(this.DegMechCombo_SelectedIndexChanged);
          // 
          // wizardDSPage2
          // 
          resources.ApplyResources(this.wizardDSPage2, "wizardDSPage2");
          this.wizardDSPage2.Controls.Add(this.panel2);
          this.wizardDSPage2.Name = "wizardDSPage2";
          this.wizardDSPage2.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.False;
          // 
          // panel2
          // 
          resources.ApplyResources(this.panel2, "panel2");
          this.panel2.Name = "panel2";
          // 
          // CreateRecommendationWizard
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.MinimizeBox = false;
          this.Name = "CreateRecommendationWizard";
          this.ShowIcon = false;
          this.welcomePage.ResumeLayout(false);
          this.welcomePage.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.Wizard)).EndInit();
          this.wizardDegMechPage1.ResumeLayout(false);
          this.panel1.ResumeLayout(false);
          this.panel1.PerformLayout();
          this.wizardDSPage2.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        #endregion

        private ActiproSoftware.Wizard.WizardPage wizardDSPage2;
        private System.Windows.Forms.Panel panel2;
        private ActiproSoftware.Wizard.WizardPage wizardDegMechPage1;
        private System.Windows.Forms.Panel panel1;
        private Beldavia.Common.Controls.UI.BeldaviaTypeAheadCombo DegMechCombo;
        private System.Windows.Forms.Label label1;
    }
}
