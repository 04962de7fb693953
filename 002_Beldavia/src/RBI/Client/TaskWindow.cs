/*
 * Supplies the module's base task window by extending the framework TaskWindow with a nav bar that
 * holds one hidden, empty group. It localizes the inherited panels and module label from this
 * class's resources. The constructor builds the components first and only then reads the module
 * label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Beldavia.Registry.Framework;
using DevExpress.XtraNavBar;

namespace Beldavia.RBI.Client
{
    /// <summary>
    /// General TaskWindow implementation.
    /// </summary>
    public class TaskWindow : global::Beldavia.Registry.Framework.TaskWindow
    {
        /// <summary>
        /// English module name that the constructor compares with the label text.
        /// </summary>
        private const string MODULENAME_RBI_EN = "Risk Based Inspection";
        #region Component Designer Managed Code

        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        /// <summary>
        /// Stays null unless assigned, which Dispose checks before releasing it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Blank task window.
        /// </summary>
        public TaskWindow()
        {
            // Must run before the label is read so its text reflects the applied resources.
            InitializeComponent();

            //Get the name of the module that appears in the upper left
            string sModuleName = this.ModuleNameLabel.Text;

            if (!sModuleName.Equals(MODULENAME_RBI_EN))
            {
                this.ModuleNameLabel.Text = sModuleName;
            }
        }
        /// <summary>
        /// Dispose method is called by the .NET Framework. You should not call
        /// it yourself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskWindow));
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // bufferPanel
            // 
            resources.ApplyResources(this.bufferPanel, "bufferPanel");
            // 
            // ModuleNameLabel
            // 
            this.ModuleNameLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ModuleNameLabel, "ModuleNameLabel");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel1, "panel1");
            // 
            // panel_RightSeparator
            // 
            resources.ApplyResources(this.panel_RightSeparator, "panel_RightSeparator");
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = null;
            this.navBarControl1.ContentButtonHint = null;
            resources.ApplyResources(this.navBarControl1, "navBarControl1");
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1});
            this.navBarControl1.LookAndFeel.SkinName = "Beldavia";
            this.navBarControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.navBarControl1.Name = "navBarControl1";
            // 
            // navBarGroup1
            // 
            resources.ApplyResources(this.navBarGroup1, "navBarGroup1");
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.Name = "navBarGroup1";
            this.navBarGroup1.Visible = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.navBarControl1);
            this.Name = "TaskWindow";
            this.OverrideBeldaviaStyle = false;
            this.Controls.SetChildIndex(this.panel_RightSeparator, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ModuleNameLabel, 0);
            this.Controls.SetChildIndex(this.bufferPanel, 0);
            this.Controls.SetChildIndex(this.navBarControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
