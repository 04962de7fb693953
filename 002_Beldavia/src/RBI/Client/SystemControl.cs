/*
 * User control wrapping one datasheet control with every toolbar item visible and enabled; owners
 * reach and configure that datasheet through SystemDSControl.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Beldavia.Core.DataManager;
using Beldavia.Core.ConfigurationManager;
using Beldavia.Core.Util;
using DevExpress.XtraLayout;

using Beldavia.Registry.Framework;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.ResultGrid;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Security;
using Beldavia.Common.SiteMap.UI;

using Beldavia.Registry.BusinessEntityGrid;
using Beldavia.Common.Licensing;
using Beldavia.Common.Shell;

namespace Beldavia.RBI.Client
{
    public class SystemControl : BeldaviaUserControl
    {
        private System.ComponentModel.IContainer components;
        private DatasheetControl datasheetControl1;
        private LayoutControl layoutControl1;
        private Panel panel1;
        private LayoutControlGroup layoutControlGroup1;
        
        public SystemControl()
        {
            this.InitializeComponent();
            // Set after InitializeComponent so they override any toolbar settings applied from
            // resources.
            datasheetControl1.VisibleToolbarItems = DatasheetToolbarItems.All;
            datasheetControl1.EnabledToolbarItems = DatasheetToolbarItems.All;
        }

        /// <summary>
        /// Returns the same instance on every call, so settings made by the caller persist on the
        /// hosted control.
        /// </summary>
        public DatasheetControl SystemDSControl
        {
            get { return this.datasheetControl1; }
        }

        #region /Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is created in InitializeComponent, so explicit disposal releases whatever
            // it holds.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The two SetChildIndex calls leave datasheetControl1 at index 0 and panel1 at index 1.
        /// WinForms lays out docked controls from the highest index down, so the datasheet is
        /// placed after the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemControl));
            this.datasheetControl1 = new Beldavia.Registry.Datasheet.UI.DatasheetControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // datasheetControl1
            // 
            resources.ApplyResources(this.datasheetControl1, "datasheetControl1");
            this.datasheetControl1.DatasheetGridOptions.AutoWidth = true;
            this.datasheetControl1.EnableDatasheet = true;
            this.datasheetControl1.Name = "datasheetControl1";
            this.datasheetControl1.OverrideBeldaviaStyle = false;
            this.datasheetControl1.StateManagementControlsVisible = true;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(180, 120);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // SystemControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.datasheetControl1);
            this.Controls.Add(this.panel1);
            this.Name = "SystemControl";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.datasheetControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
