/*
 * Shows a fixed-size dialog where the user edits seven E2G client connection settings, prefilled
 * from the current user's stored preferences. The constructor loads each stored value into both a
 * text box and a matching current… field, so the values present at open time stay apart from later
 * edits. Login writes all seven text boxes back to preferences, resets the E2G web service with
 * six of them and attempts a logon, closing with OK only when logon succeeds. Cancel writes the
 * remembered open-time values back over whatever Login may already have saved. ServiceURL reads
 * the stored preference, not the text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.ApiRbiLink.ApiRbiLinkBO;
using Beldavia.Core.Configuration;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Framework.ExceptionVisualizer.UI;

namespace Beldavia.ApiRbiLink.ApiRbiLinkUI
{
    public class ClientConfigDialog : BeldaviaForm
    {
        private const int NO_OPTIONS_VSIZE = 224;
        private const int OPTIONS_VISIBLE_VSIZE = 552;
        private const string ASSEMBLY_RESOURCE = "Beldavia.ApiRbiLink.ApiRbiLinkBO.Resource";

        /// <summary>
        /// Set to true the first time the form becomes visible.
        /// </summary>
        private bool displayed;
        private BeldaviaFormHeader beldaviaFormHeader1;
        private Label userIDLabel;
        private Label passwordLabel;
        private Label hostLabel;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private MainFrameworkWindow MainFrameworkWindow;
        private TextBox serverHostTextBox;
        private TextBox serverPortTextBox;
        private TextBox serviceIntfTextBox;
        private TextBox userManagerTextBox;
        private TextBox serviceURLtextBox;
        private TextBox userTextBox;
        private TextBox passwordTextBox;
        /// <summary>
        /// Preference store bound to the current application user; every key in this dialog sits
        /// under the same "E2G Client Config" section.
        /// </summary>
        private PreferenceUtility prefUtil;
        private Button loginButton;
        private Button cancelButton;
        /// <summary>
        /// The current… fields hold the values read when the dialog was built and are what
        /// cancelButton_Click restores; they stay empty when the stored value is empty.
        /// </summary>
        private string currentUser;
        private string currentPassword;
        private string currentServerHost;
        private string currentServerPort;
        private string currentServiceIntf;
        private string currentUserManager;
        private string currentServiceURL;
        private System.ComponentModel.Container components;

        public ClientConfigDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Empty defaults mean a setting with no stored value leaves its text box as the
            // designer set it, and Cancel saves an empty string for it.
            currentUser = string.Empty;
            currentPassword = string.Empty;
            currentServerHost = string.Empty;
            currentServerPort = string.Empty;
            currentServiceIntf = string.Empty;
            currentUserManager = string.Empty;
            currentServiceURL = string.Empty;
            MainFrameworkWindow = null;
            // Header and help text come from the shared resource table, not from the form's own
            // resources.
            beldaviaFormHeader1.HeaderText = Resources.Retrieve("LOGIN_HEADER_TEXT");
            beldaviaFormHeader1.HelperText = Resources.Retrieve("LOGIN_HELP_TEXT");
            // Preferences are per user, so two users on one machine see different saved settings.
            prefUtil = new PreferenceUtility (BeldaviaApplicationContext.Current.User);
            // Each setting is read twice: the call with the extra true argument is only tested for
            // an empty result, and the plain call supplies the value; only a non-empty result
            // replaces the default and the text box contents.
            if (prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference User", true).ToString()!= string.Empty)
            {
                currentUser = prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference User").ToString();
                userTextBox.Text = currentUser;
            }
            if (prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Password", true).ToString() != string.Empty)
            {
                currentPassword = prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Password").ToString();
                passwordTextBox.Text = currentPassword;
            }
            if (prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Host", true).ToString() != string.Empty)
            {
                currentServerHost = prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Host").ToString();
                serverHostTextBox.Text = currentServerHost;
            }
            if (prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Port", true).ToString() != string.Empty)
            {
                currentServerPort = prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Port").ToString();
                serverPortTextBox.Text = currentServerPort;
            }
            if (prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Service Interface", true).ToString() != string.Empty)
            {
                currentServiceIntf = prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Service Interface").ToString();
                serviceIntfTextBox.Text = currentServiceIntf;
            }
            if (prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference User Manager", true).ToString() != string.Empty)
            {
                currentUserManager = prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference User Manager").ToString();
                userManagerTextBox.Text = currentUserManager;
            }
            if (prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Service URL", true).ToString() != string.Empty)
            {
                currentServiceURL = prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Service URL").ToString();
                serviceURLtextBox.Text = currentServiceURL;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only on explicit disposal is the designer component container released; the base
            // form then disposes its controls.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientConfigDialog));
            this.userIDLabel = new System.Windows.Forms.Label();
            this.userTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.hostLabel = new System.Windows.Forms.Label();
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.serverHostTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.serverPortTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.serviceIntfTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.userManagerTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.serviceURLtextBox = new System.Windows.Forms.TextBox();
            this.loginButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // userIDLabel
            // 
            this.userIDLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.userIDLabel, "userIDLabel");
            this.userIDLabel.Name = "userIDLabel";
            // 
            // userTextBox
            // 
            this.userTextBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.userTextBox, "userTextBox");
            this.userTextBox.Name = "userTextBox";
            this.userTextBox.TextChanged += new System.EventHandler(this.userID_TextChanged);
            this.userTextBox.Leave += new System.EventHandler(this.userID_LeaveFocus);
            // 
            // passwordLabel
            // 
            this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.Name = "passwordLabel";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Leave += new System.EventHandler(this.password_LeaveFocus);
            // 
            // hostLabel
            // 
            this.hostLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.hostLabel, "hostLabel");
            this.hostLabel.Name = "hostLabel";
            // 
            // beldaviaFormHeader1
            // 
            resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader1.TabStop = false;
            // 
            // serverHostTextBox
            // 
            resources.ApplyResources(this.serverHostTextBox, "serverHostTextBox");
            this.serverHostTextBox.Name = "serverHostTextBox";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // serverPortTextBox
            // 
            resources.ApplyResources(this.serverPortTextBox, "serverPortTextBox");
            this.serverPortTextBox.Name = "serverPortTextBox";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // serviceIntfTextBox
            // 
            resources.ApplyResources(this.serviceIntfTextBox, "serviceIntfTextBox");
            this.serviceIntfTextBox.Name = "serviceIntfTextBox";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // userManagerTextBox
            // 
            resources.ApplyResources(this.userManagerTextBox, "userManagerTextBox");
            this.userManagerTextBox.Name = "userManagerTextBox";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // serviceURLtextBox
            // 
            resources.ApplyResources(this.serviceURLtextBox, "serviceURLtextBox");
            this.serviceURLtextBox.Name = "serviceURLtextBox";
            // 
            // loginButton
            // 
            resources.ApplyResources(this.loginButton, "loginButton");
            this.loginButton.Name = "loginButton";
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            this.loginButton.BackColor = System.Drawing.Color.Transparent;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            // 
            // ClientConfigDialog
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(212)), ((System.Byte)(215)));
            this.AcceptButton = this.loginButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.serviceURLtextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.userManagerTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.serviceIntfTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.serverPortTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.serverHostTextBox);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.userTextBox);
            this.Controls.Add(this.hostLabel);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userIDLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClientConfigDialog";
            this.VisibleChanged += new System.EventHandler(this.loginForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Returns what is stored rather than what is typed, so after Cancel it reports the
        /// restored open-time value and after Login the newly saved one.
        /// </summary>
        public string ServiceURL
        {
            get { return prefUtil.LoadPreference("E2G Client Config", "E2G Client Config Preference Service URL").ToString(); }
        }
        /// <summary>
        /// Login is enabled only while the user ID has text; for example, clearing the box disables
        /// it and typing one character enables it again.
        /// </summary>
        private void userID_TextChanged(object sender, System.EventArgs e)
        {			
            this.loginButton.Enabled = userTextBox.Text.Length > 0;
        }

        private void loginForm_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                if (!displayed)
                {
                    displayed = true;
                }
            }
        }

        /// <summary>
        /// Leaving the user box selects all password text, so typing on arrival replaces the old
        /// password instead of appending to it.
        /// </summary>
        private void userID_LeaveFocus(object sender, System.EventArgs e)
        {
            passwordTextBox.SelectAll();
        }

        /// <summary>
        /// The mirror of userID_LeaveFocus: leaving the password box selects all text in the user
        /// box.
        /// </summary>
        private void password_LeaveFocus(object sender, System.EventArgs e)
        {
            userTextBox.SelectAll();
        }

        private void loginButton_Click(object sender, System.EventArgs e)
        {
            int result;

            try
            {
                // Wait cursor stays on through saving, resetting and logging on; each branch below
                // sets it back to Default before showing any dialog.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Preferences are written before logon, so the entered values persist even when
                // logon fails or throws; only Cancel puts the open-time values back.
                prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference User", userTextBox.Text);
                prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Password", passwordTextBox.Text);
                prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Host", serverHostTextBox.Text);
                prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Port", serverPortTextBox.Text);
                prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Service Interface", serviceIntfTextBox.Text);
                prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference User Manager", userManagerTextBox.Text);
                prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Service URL", serviceURLtextBox.Text);
                
                // The web service is rebuilt from the text boxes as entered; the service URL box
                // is saved above but not passed here.
                E2GClient.ResetWebService(BeldaviaApplicationContext.Current.User, userTextBox.Text, passwordTextBox.Text,
                            serverHostTextBox.Text, serverPortTextBox.Text, serviceIntfTextBox.Text, userManagerTextBox.Text);
                // Logon's boolean decides whether the dialog closes; a false result keeps it open
                // for another attempt.
                if ( E2GClient.Logon(BeldaviaApplicationContext.Current.User) )
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;

                    result = (int)BeldaviaMsgBox.Show(Resources.Retrieve("LOGIN_SUCCESS"), Resources.Retrieve("LOGIN_RESULT_HDR"),
                        BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information, 250, BeldaviaMsgBoxButton.OK);
                    // DialogResult is set to OK before Close so a caller using ShowDialog can tell
                    // a successful logon from a cancel.
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;

                    // On failure only a message is shown; the dialog and the just-saved
                    // preferences remain as they are.
                    result = (int)BeldaviaMsgBox.Show(Resources.Retrieve("LOGIN_FAILURE"), Resources.Retrieve("LOGIN_RESULT_HDR"),
                        BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.OK);
                }
            }
            catch (Exception exc)
            {
                // Any exception from saving, resetting or logon is shown in an ErrorDialog, and
                // the dialog stays open.
                this.Cursor = System.Windows.Forms.Cursors.Default;

                ErrorDialog ed = new ErrorDialog();
                ed.Exception = exc;
                ed.ShowDialog(MainFrameworkWindow);
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Restoring runs before Close, so preferences changed by an earlier failed Login in
            // this same dialog are rolled back as well.
            this.resetUserSettings();
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Writes all seven open-time values back under the same keys the constructor read and
        /// Login wrote.
        /// </summary>
        private void resetUserSettings()
        {
            prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference User", currentUser);
            prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Password", currentPassword);
            prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Host", currentServerHost);
            prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Port", currentServerPort);
            prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Service Interface", currentServiceIntf);
            prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference User Manager", currentUserManager);
            prefUtil.SavePreference("E2G Client Config", "E2G Client Config Preference Service URL", currentServiceURL);
        }
    }
}
