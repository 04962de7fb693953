/*
 * Builds a start-page task pane: a navigation bar with analysis, template and common task groups,
 * each created hidden until the host calls one of the setup methods. Clicks on the explorer,
 * delete, print, send-to and help items are passed to the host through public events. The new and
 * analysis-list items navigate directly, using the analysis type fixed at construction. Template
 * clicks call into the owning form, cast to LoadTemplateForm. The host calls one setup method,
 * then switches items on or off through the matching Enabled property or through EnableTasks and
 * DisableTasks.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraNavBar;
using Beldavia.Registry.Framework;
using Beldavia.RCM.Client;

namespace Beldavia.RCM.UI
{
    public class StartPageTasks : TaskWindow
    {
        #region Events
        /// <summary>
        /// Each event is raised only when a subscriber exists, and the handler gets the click's
        /// link arguments unchanged.
        /// </summary>
        public event NavBarLinkEventHandler OnOpenAnalysisClicked;
        public event NavBarLinkEventHandler OnDeleteAnalysisClicked;
        public event NavBarLinkEventHandler OnPrintClicked;
        public event NavBarLinkEventHandler OnSendToClicked;
        public event NavBarLinkEventHandler OnHelpClicked;

        public delegate void ModeChangedEventHandler(object sender, ModeChangedEventArgs args);
        #endregion
        #region Attributes

        /// <summary>
        /// The template handlers cast this to LoadTemplateForm, so a page of any other type makes
        /// those clicks throw InvalidCastException.
        /// </summary>
        private System.Windows.Forms.Form _page = null;
        /// <summary>
        /// Fixed at construction; its name, RCM or FMEA, is put into the navigation links.
        /// </summary>
        private Client.AnalysisType _type;

        private NavBarControl navBarControl;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListImages;
        private NavBarItem navBarItemExplorer;
        private NavBarGroup navBarGroupCommonTasks;
        private NavBarItem navBarItemHelp;
        private NavBarGroup navBarGroupTemplates;
        internal NavBarItem navBarItemTemplate;
        private NavBarItem navBarItemNew;
        private NavBarItem navBarItemSendTo;
        private NavBarItem navBarItemPrint;
        private NavBarItem navBarItemDelete;
        internal NavBarItem navBarItemDeleteTemplate;
        internal NavBarItem navBarItemEditTemplate;
        private NavBarGroup navBarGroupAnalysisTasks;
        private NavBarItem navBarItemAnalysisList;

        #endregion
        #region constructor
        public StartPageTasks(System.Windows.Forms.Form page, Client.AnalysisType type)
        {
            InitializeComponent();
            _page = page;
            _type = type;
            // In either arm the label ends up showing the resource string, because the first
            // branch assigns the same text it compared against; any other type leaves the designer
            // text in place.
            if (type == Client.AnalysisType.RCM)
            {
                if (Properties.Resources.MODULENAME_RCM.Equals("Reliability Centered Maintenance"))
                {
                    ModuleNameLabel.Text = "Reliability Centered Maintenance";
                }
                else
                {
                    ModuleNameLabel.Text = Properties.Resources.MODULENAME_RCM;
                }
            }
            else if (type == Client.AnalysisType.FMEA)
            {
                if (Properties.Resources.MODULENAME_FMEA.Equals("Failure Modes and Effects Analysis"))
                {
                    ModuleNameLabel.Text = "Failure Modes and Effects Analysis";
                }
                else
                {
                    ModuleNameLabel.Text = Properties.Resources.MODULENAME_FMEA;
                }
            }
        }
        #endregion
        #region Properties
        public Client.AnalysisType AnalysisType
        {
            get { return _type; }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// If _page is null, this click does nothing.
        /// </summary>
        private void navBarItemTemplate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (_page != null) ((LoadTemplateForm)_page).LoadTemplate();
        }
        private void navBarItemDelete_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (OnDeleteAnalysisClicked != null)
            {
                OnDeleteAnalysisClicked(sender, e);
            }
        }
        private void navBarItemHelp_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (OnHelpClicked != null)
            {
                OnHelpClicked(sender, e);
            }
        }
        private void navBarItemEditTemplate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            ((LoadTemplateForm)_page).EditTemplate();
        }
        private void navBarItemDeleteTemplate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            ((LoadTemplateForm)_page).DeleteTemplate();
        }
        private void navBarItemNew_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // For AnalysisType.FMEA, ToString() yields "FMEA", which fills the first placeholder
            // of the LINK_CREATE format to build the navigation target.
            BeldaviaApplicationContext.Current.Navigate(string.Format(Properties.Resources.LINK_CREATE, _type.ToString()));
        }
        private void navBarItemExplorer_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (OnOpenAnalysisClicked != null)
            {
                OnOpenAnalysisClicked(sender, e);
            }
        }
        private void navBarItemPrint_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (OnPrintClicked != null)
            {
                OnPrintClicked(sender, e);
            }
        }
        private void navBarItemSendTo_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (OnSendToClicked != null)
            {
                // Subscribers receive the navigation bar control as sender, not the clicked item.
                OnSendToClicked(navBarControl, e);
            }
        }
        private void navBarItemAnalysisList_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Uses the same formatting as the new-analysis link, but with the LINK_FIND resource.
            BeldaviaApplicationContext.Current.Navigate(string.Format(Properties.Resources.LINK_FIND, this._type.ToString()));
        }
        #endregion
        #region Initialization
        /// <summary>
        /// Only turns items on, so nothing already shown is hidden; unlike MRUTasksSetup, it leaves
        /// the analysis-list item as it was.
        /// </summary>
        public void AnalysisListTasksSetup()
        {
            navBarGroupAnalysisTasks.Visible = true;
            navBarGroupCommonTasks.Visible = true;
            navBarItemNew.Visible = true;
            navBarItemExplorer.Visible = true;
            navBarItemDelete.Visible = true;
            navBarItemPrint.Visible = true;
            navBarItemSendTo.Visible = true;
            navBarItemHelp.Visible = true;
        }
        /// <summary>
        /// Write-only; it toggles just the explorer, delete and print items, so new, send-to and
        /// help stay clickable.
        /// </summary>
        public bool AnalysisListTasksEnabled
        {
            set
            {
                navBarItemExplorer.Enabled = value;
                navBarItemDelete.Enabled = value;
                navBarItemPrint.Enabled = value;
            }
        }
        /// <summary>
        /// Same as AnalysisListTasksSetup, plus the analysis-list item.
        /// </summary>
        public void MRUTasksSetup()
        {
            navBarGroupAnalysisTasks.Visible = true;
            navBarGroupCommonTasks.Visible = true;
            navBarItemNew.Visible = true;
            navBarItemExplorer.Visible = true;
            navBarItemDelete.Visible = true;
            navBarItemAnalysisList.Visible = true;
            navBarItemPrint.Visible = true;
            navBarItemSendTo.Visible = true;
            navBarItemHelp.Visible = true;
        }
        /// <summary>
        /// Affects the same three items as AnalysisListTasksEnabled.
        /// </summary>
        public bool MRUTasksEnabled
        {
            set
            {
                navBarItemExplorer.Enabled = value;
                navBarItemDelete.Enabled = value;
                navBarItemPrint.Enabled = value;
            }
        }
        /// <summary>
        /// The only setup that hides a group: the analysis group is turned off while the template
        /// group is shown.
        /// </summary>
        public void TemplateTasksSetup()
        {
            navBarGroupAnalysisTasks.Visible = false;
            navBarGroupTemplates.Visible = true;
            navBarGroupCommonTasks.Visible = true;
            navBarItemNew.Visible = true;
            navBarItemAnalysisList.Visible = true;
            navBarItemTemplate.Visible = true;
            navBarItemEditTemplate.Visible = true;
            navBarItemDeleteTemplate.Visible = true;
            navBarItemSendTo.Visible = true;
            navBarItemHelp.Visible = true;
        }
        /// <summary>
        /// The template items are created disabled, so they stay unusable until this is set to true
        /// or EnableTasks runs.
        /// </summary>
        public bool TemplateTasksEnabled
        {
            set
            {
                navBarItemTemplate.Enabled = value;
                navBarItemEditTemplate.Enabled = value;
                navBarItemDeleteTemplate.Enabled = value;
            }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket the change so the bar redraws once, and the two calls
        /// must stay paired.
        /// </summary>
        public void UpdateTasks(bool openVisible)
        {
            this.navBarControl.BeginUpdate();
            navBarItemExplorer.Visible = openVisible;
            this.navBarControl.EndUpdate();
        }

        /// <summary>
        /// Enables explorer, delete and the three template items in one batched update; print is
        /// left as it is.
        /// </summary>
        public void EnableTasks()
        {
            this.navBarControl.BeginUpdate();
            navBarItemExplorer.Enabled = true;
            navBarItemDelete.Enabled = true;
            navBarItemDeleteTemplate.Enabled = true;
            navBarItemEditTemplate.Enabled = true;
            navBarItemTemplate.Enabled = true;
            this.navBarControl.EndUpdate();
        }

        /// <summary>
        /// Mirror of EnableTasks over the same five items.
        /// </summary>
        public void DisableTasks()
        {
            this.navBarControl.BeginUpdate();
            navBarItemExplorer.Enabled = false;
            navBarItemDelete.Enabled = false;
            navBarItemDeleteTemplate.Enabled = false;
            navBarItemEditTemplate.Enabled = false;
            navBarItemTemplate.Enabled = false;
            this.navBarControl.EndUpdate();
        }
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, which owns the image list, before the base control
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every group and item starts hidden, and the three template items also start disabled, so
        /// nothing shows until a setup method runs. Text and layout come from the class resources.
        /// Each SetChildIndex(..., 0) pushes the controls moved before it back, so the final order
        /// from index 0 is navBarControl, bufferPanel, ModuleNameLabel, panel1,
        /// panel_RightSeparator.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartPageTasks));
            this.navBarControl = new NavBarControl();
            this.navBarGroupAnalysisTasks = new NavBarGroup();
            this.navBarItemNew = new NavBarItem();
            this.navBarItemExplorer = new NavBarItem();
            this.navBarItemDelete = new NavBarItem();
            this.navBarItemAnalysisList = new NavBarItem();
            this.navBarGroupTemplates = new NavBarGroup();
            this.navBarItemTemplate = new NavBarItem();
            this.navBarItemEditTemplate = new NavBarItem();
            this.navBarItemDeleteTemplate = new NavBarItem();
            this.navBarGroupCommonTasks = new NavBarGroup();
            this.navBarItemPrint = new NavBarItem();
            this.navBarItemSendTo = new NavBarItem();
            this.navBarItemHelp = new NavBarItem();
            this.imageListImages = new System.Windows.Forms.ImageList(this.components);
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
            this.navBarControl.ActiveGroup = null;
            this.navBarControl.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.ContentButtonHint = null;
            resources.ApplyResources(this.navBarControl, "navBarControl");
            this.navBarControl.Groups.AddRange(new NavBarGroup[] {
                this.navBarGroupAnalysisTasks,
                this.navBarGroupTemplates,
                this.navBarGroupCommonTasks});
            this.navBarControl.Items.AddRange(new NavBarItem[] {
                this.navBarItemExplorer,
                this.navBarItemHelp,
                this.navBarItemTemplate,
                this.navBarItemNew,
                this.navBarItemSendTo,
                this.navBarItemPrint,
                this.navBarItemDelete,
                this.navBarItemDeleteTemplate,
                this.navBarItemEditTemplate,
                this.navBarItemAnalysisList});
            this.navBarControl.LookAndFeel.SkinName = "Beldavia";
            this.navBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 160;
            this.navBarControl.SmallImages = this.imageListImages;
            this.navBarControl.StoreDefaultPaintStyleName = true;
            // 
            // navBarGroupAnalysisTasks
            // 
            resources.ApplyResources(this.navBarGroupAnalysisTasks, "navBarGroupAnalysisTasks");
            this.navBarGroupAnalysisTasks.Expanded = true;
            this.navBarGroupAnalysisTasks.GroupStyle = NavBarGroupStyle.LargeIconsText;
            this.navBarGroupAnalysisTasks.ItemLinks.AddRange(new NavBarItemLink[] {
                new NavBarItemLink(this.navBarItemNew),
                new NavBarItemLink(this.navBarItemExplorer),
                new NavBarItemLink(this.navBarItemDelete),
                new NavBarItemLink(this.navBarItemAnalysisList)});
            this.navBarGroupAnalysisTasks.Name = "navBarGroupAnalysisTasks";
            this.navBarGroupAnalysisTasks.Visible = false;
            // 
            // navBarItemNew
            // 
            this.navBarItemNew.CanDrag = false;
            resources.ApplyResources(this.navBarItemNew, "navBarItemNew");
            this.navBarItemNew.Name = "navBarItemNew";
            this.navBarItemNew.Visible = false;
            this.navBarItemNew.LinkClicked += new NavBarLinkEventHandler(this.navBarItemNew_LinkClicked);
            // 
            // navBarItemExplorer
            // 
            this.navBarItemExplorer.CanDrag = false;
            resources.ApplyResources(this.navBarItemExplorer, "navBarItemExplorer");
            this.navBarItemExplorer.Name = "navBarItemExplorer";
            this.navBarItemExplorer.Visible = false;
            this.navBarItemExplorer.LinkClicked += new NavBarLinkEventHandler(this.navBarItemExplorer_LinkClicked);
            // 
            // navBarItemDelete
            // 
            this.navBarItemDelete.CanDrag = false;
            resources.ApplyResources(this.navBarItemDelete, "navBarItemDelete");
            this.navBarItemDelete.Name = "navBarItemDelete";
            this.navBarItemDelete.Visible = false;
            this.navBarItemDelete.LinkClicked += new NavBarLinkEventHandler(this.navBarItemDelete_LinkClicked);
            // 
            // navBarItemAnalysisList
            // 
            resources.ApplyResources(this.navBarItemAnalysisList, "navBarItemAnalysisList");
            this.navBarItemAnalysisList.Name = "navBarItemAnalysisList";
            this.navBarItemAnalysisList.Visible = false;
            this.navBarItemAnalysisList.LinkClicked += new NavBarLinkEventHandler(this.navBarItemAnalysisList_LinkClicked);
            // 
            // navBarGroupTemplates
            // 
            resources.ApplyResources(this.navBarGroupTemplates, "navBarGroupTemplates");
            this.navBarGroupTemplates.Expanded = true;
            this.navBarGroupTemplates.GroupStyle = NavBarGroupStyle.LargeIconsText;
            this.navBarGroupTemplates.ItemLinks.AddRange(new NavBarItemLink[] {
                new NavBarItemLink(this.navBarItemTemplate),
                new NavBarItemLink(this.navBarItemEditTemplate),
                new NavBarItemLink(this.navBarItemDeleteTemplate)});
            this.navBarGroupTemplates.Name = "navBarGroupTemplates";
            this.navBarGroupTemplates.Visible = false;
            // 
            // navBarItemTemplate
            // 
            this.navBarItemTemplate.CanDrag = false;
            resources.ApplyResources(this.navBarItemTemplate, "navBarItemTemplate");
            this.navBarItemTemplate.Enabled = false;
            this.navBarItemTemplate.Name = "navBarItemTemplate";
            this.navBarItemTemplate.Visible = false;
            this.navBarItemTemplate.LinkClicked += new NavBarLinkEventHandler(this.navBarItemTemplate_LinkClicked);
            // 
            // navBarItemEditTemplate
            // 
            this.navBarItemEditTemplate.CanDrag = false;
            resources.ApplyResources(this.navBarItemEditTemplate, "navBarItemEditTemplate");
            this.navBarItemEditTemplate.Enabled = false;
            this.navBarItemEditTemplate.Name = "navBarItemEditTemplate";
            this.navBarItemEditTemplate.Visible = false;
            this.navBarItemEditTemplate.LinkClicked += new NavBarLinkEventHandler(this.navBarItemEditTemplate_LinkClicked);
            // 
            // navBarItemDeleteTemplate
            // 
            this.navBarItemDeleteTemplate.CanDrag = false;
            resources.ApplyResources(this.navBarItemDeleteTemplate, "navBarItemDeleteTemplate");
            this.navBarItemDeleteTemplate.Enabled = false;
            this.navBarItemDeleteTemplate.Name = "navBarItemDeleteTemplate";
            this.navBarItemDeleteTemplate.Visible = false;
            this.navBarItemDeleteTemplate.LinkClicked += new NavBarLinkEventHandler(this.navBarItemDeleteTemplate_LinkClicked);
            // 
            // navBarGroupCommonTasks
            // 
            resources.ApplyResources(this.navBarGroupCommonTasks, "navBarGroupCommonTasks");
            this.navBarGroupCommonTasks.Expanded = true;
            this.navBarGroupCommonTasks.GroupStyle = NavBarGroupStyle.LargeIconsText;
            this.navBarGroupCommonTasks.ItemLinks.AddRange(new NavBarItemLink[] {
                new NavBarItemLink(this.navBarItemPrint),
                new NavBarItemLink(this.navBarItemSendTo),
                new NavBarItemLink(this.navBarItemHelp)});
            this.navBarGroupCommonTasks.Name = "navBarGroupCommonTasks";
            this.navBarGroupCommonTasks.Visible = false;
            // 
            // navBarItemPrint
            // 
            this.navBarItemPrint.CanDrag = false;
            resources.ApplyResources(this.navBarItemPrint, "navBarItemPrint");
            this.navBarItemPrint.Name = "navBarItemPrint";
            this.navBarItemPrint.Visible = false;
            this.navBarItemPrint.LinkClicked += new NavBarLinkEventHandler(this.navBarItemPrint_LinkClicked);
            // 
            // navBarItemSendTo
            // 
            this.navBarItemSendTo.CanDrag = false;
            resources.ApplyResources(this.navBarItemSendTo, "navBarItemSendTo");
            this.navBarItemSendTo.Name = "navBarItemSendTo";
            this.navBarItemSendTo.Visible = false;
            this.navBarItemSendTo.LinkClicked += new NavBarLinkEventHandler(this.navBarItemSendTo_LinkClicked);
            // 
            // navBarItemHelp
            // 
            this.navBarItemHelp.CanDrag = false;
            resources.ApplyResources(this.navBarItemHelp, "navBarItemHelp");
            this.navBarItemHelp.Name = "navBarItemHelp";
            this.navBarItemHelp.Visible = false;
            this.navBarItemHelp.LinkClicked += new NavBarLinkEventHandler(this.navBarItemHelp_LinkClicked);
            // 
            // imageListImages
            // 
            this.imageListImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListImages.ImageStream")));
            this.imageListImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListImages.Images.SetKeyName(0, "");
            this.imageListImages.Images.SetKeyName(1, "");
            this.imageListImages.Images.SetKeyName(2, "");
            this.imageListImages.Images.SetKeyName(3, "");
            this.imageListImages.Images.SetKeyName(4, "");
            this.imageListImages.Images.SetKeyName(5, "");
            this.imageListImages.Images.SetKeyName(6, "");
            this.imageListImages.Images.SetKeyName(7, "");
            this.imageListImages.Images.SetKeyName(8, "");
            this.imageListImages.Images.SetKeyName(9, "");
            this.imageListImages.Images.SetKeyName(10, "");
            this.imageListImages.Images.SetKeyName(11, "");
            this.imageListImages.Images.SetKeyName(12, "");
            this.imageListImages.Images.SetKeyName(13, "");
            this.imageListImages.Images.SetKeyName(14, "");
            // 
            // StartPageTasks
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.navBarControl);
            this.Name = "StartPageTasks";
            this.OverrideBeldaviaStyle = false;
            this.Controls.SetChildIndex(this.panel_RightSeparator, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ModuleNameLabel, 0);
            this.Controls.SetChildIndex(this.bufferPanel, 0);
            this.Controls.SetChildIndex(this.navBarControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
