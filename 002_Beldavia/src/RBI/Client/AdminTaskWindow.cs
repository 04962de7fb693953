/*
 * Builds an administration task panel on top of the module's TaskWindow. It adds a DevExpress nav
 * bar with two groups: an admin tasks group holding a Save item, and a common operations group
 * holding Send to and Help items. The bar is styled in code and localized from this class's
 * resource file. The three linked items are exposed through read-only properties so other code can
 * attach handlers to them. Four analysis items are registered with the control but linked into no
 * group.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using DevExpress.XtraNavBar;

namespace Beldavia.RBI.Client
{
    public class AdminTaskWindow : TaskWindow
    {
        /// <summary>
        /// Owns the image list used for the nav bar's small icons, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NavBarControl navBarControl;
        private NavBarGroup commonOperationsGroup;
        private NavBarItem newAnalysisItem;
        private NavBarItem calculateAnalysisItem;
        private NavBarItem openAnalysisItem;
        private NavBarItem deleteAnalysisItem;
        private NavBarItem sendToItem;
        private NavBarItem helpItem;
        private ImageList imageList1;
        private NavBarGroup grpAdminTasks;
        private NavBarItem SaveItem;

        /// <summary>
        /// The base constructor runs first, so the inherited panels and label already exist when
        /// InitializeComponent applies resources to them.
        /// </summary>
        public AdminTaskWindow()
        {
            //
            // Required for Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Gets the Send to NavBar Item for the class
        /// </summary>
        public NavBarItem SendToItem
        {
            get
            {
                return sendToItem;
            }
        }

        /// <summary>
        /// Gets the Help NavBar Item for the class
        /// </summary>
        public NavBarItem HelpItem
        {
            get
            {
                return helpItem;
            }
        }

        /// <summary>
        /// Gets the Save NavBar Item for the class
        /// </summary>
        public NavBarItem SavePrefItem
        {
            get
            {
                return SaveItem;
            }
        }

        /// <summary>
        /// Dispose method is called by the .NET Framework. You should not call
        /// it yourself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes all the components
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminTaskWindow));
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.commonOperationsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.sendToItem = new DevExpress.XtraNavBar.NavBarItem();
            this.helpItem = new DevExpress.XtraNavBar.NavBarItem();
            this.grpAdminTasks = new DevExpress.XtraNavBar.NavBarGroup();
            this.SaveItem = new DevExpress.XtraNavBar.NavBarItem();
            this.newAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.openAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.calculateAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.deleteAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            this.SuspendLayout();
            // 
            // bufferPanel
            // 
            resources.ApplyResources(this.bufferPanel, "bufferPanel");
            // 
            // ModuleNameLabel
            // 
            resources.ApplyResources(this.ModuleNameLabel, "ModuleNameLabel");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            // 
            // panel_RightSeparator
            // 
            resources.ApplyResources(this.panel_RightSeparator, "panel_RightSeparator");
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.commonOperationsGroup;
            this.navBarControl.Appearance.Background.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.Background.ForeColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.Background.Options.UseBackColor = true;
            this.navBarControl.Appearance.Background.Options.UseForeColor = true;
            this.navBarControl.Appearance.Button.BackColor = System.Drawing.Color.White;
            this.navBarControl.Appearance.Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.navBarControl.Appearance.Button.ForeColor = System.Drawing.Color.Black;
            this.navBarControl.Appearance.Button.Options.UseBackColor = true;
            this.navBarControl.Appearance.Button.Options.UseFont = true;
            this.navBarControl.Appearance.Button.Options.UseForeColor = true;
            this.navBarControl.Appearance.GroupBackground.BackColor = System.Drawing.Color.White;
            this.navBarControl.Appearance.GroupBackground.Options.UseBackColor = true;
            this.navBarControl.Appearance.GroupHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(181)))), ((int)(((byte)(142)))));
            this.navBarControl.Appearance.GroupHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.navBarControl.Appearance.GroupHeader.ForeColor = System.Drawing.Color.Black;
            this.navBarControl.Appearance.GroupHeader.Options.UseBackColor = true;
            this.navBarControl.Appearance.GroupHeader.Options.UseFont = true;
            this.navBarControl.Appearance.GroupHeader.Options.UseForeColor = true;
            this.navBarControl.Appearance.Item.ForeColor = System.Drawing.Color.Black;
            this.navBarControl.Appearance.Item.Options.UseForeColor = true;
            this.navBarControl.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.ContentButtonHint = null;
            resources.ApplyResources(this.navBarControl, "navBarControl");
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.grpAdminTasks,
            this.commonOperationsGroup});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.newAnalysisItem,
            this.openAnalysisItem,
            this.calculateAnalysisItem,
            this.deleteAnalysisItem,
            this.sendToItem,
            this.helpItem,
            this.SaveItem});
            this.navBarControl.LookAndFeel.SkinName = "Beldavia";
            this.navBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 140;
            this.navBarControl.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollButtons;
            this.navBarControl.SmallImages = this.imageList1;
            this.navBarControl.StoreDefaultPaintStyleName = true;
            // 
            // commonOperationsGroup
            // 
            resources.ApplyResources(this.commonOperationsGroup, "commonOperationsGroup");
            this.commonOperationsGroup.Expanded = true;
            this.commonOperationsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.commonOperationsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.sendToItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.helpItem)});
            this.commonOperationsGroup.Name = "commonOperationsGroup";
            // 
            // sendToItem
            // 
            resources.ApplyResources(this.sendToItem, "sendToItem");
            this.sendToItem.Name = "sendToItem";
            // 
            // helpItem
            // 
            resources.ApplyResources(this.helpItem, "helpItem");
            this.helpItem.Name = "helpItem";
            // 
            // grpAdminTasks
            // 
            resources.ApplyResources(this.grpAdminTasks, "grpAdminTasks");
            this.grpAdminTasks.Expanded = true;
            this.grpAdminTasks.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.SaveItem)});
            this.grpAdminTasks.Name = "grpAdminTasks";
            // 
            // SaveItem
            // 
            resources.ApplyResources(this.SaveItem, "SaveItem");
            this.SaveItem.Name = "SaveItem";
            // 
            // newAnalysisItem
            // 
            resources.ApplyResources(this.newAnalysisItem, "newAnalysisItem");
            this.newAnalysisItem.Name = "newAnalysisItem";
            // 
            // openAnalysisItem
            // 
            resources.ApplyResources(this.openAnalysisItem, "openAnalysisItem");
            this.openAnalysisItem.Name = "openAnalysisItem";
            // 
            // calculateAnalysisItem
            // 
            resources.ApplyResources(this.calculateAnalysisItem, "calculateAnalysisItem");
            this.calculateAnalysisItem.Name = "calculateAnalysisItem";
            this.calculateAnalysisItem.Visible = false;
            // 
            // deleteAnalysisItem
            // 
            resources.ApplyResources(this.deleteAnalysisItem, "deleteAnalysisItem");
            this.deleteAnalysisItem.Name = "deleteAnalysisItem";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "New");
            this.imageList1.Images.SetKeyName(1, "Find");
            this.imageList1.Images.SetKeyName(2, "Delete");
            this.imageList1.Images.SetKeyName(3, "SendTo");
            this.imageList1.Images.SetKeyName(4, "Help");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "save.png");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navBarControl);
            this.Name = "AdminTaskWindow";
            this.OverrideBeldaviaStyle = true;
            this.Controls.SetChildIndex(this.panel_RightSeparator, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ModuleNameLabel, 0);
            this.Controls.SetChildIndex(this.bufferPanel, 0);
            this.Controls.SetChildIndex(this.navBarControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
