/*
 * Builds the Risk Based Inspection start page: a header plus a panel of start items whose shared
 * click handler navigates to each item's LinkData URI. The constructor first decides whether four
 * administrative items are visible for the current user, then calls SetLinkData. SetLinkData
 * relies on GetFamilyKeys to look up metadata family keys by ID and embeds them in Registry Finder
 * URIs, while the remaining items get fixed RBICLIENT URIs. F1 and the framework help menu items
 * open topics in the RBI help file, and menu errors are shown in an error dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI;
using Beldavia.Common.Controls.UI.BeldaviaStyle;

using Beldavia.Common.Resources;
using Beldavia.Core.Security.ApplicationUser; 
using Beldavia.Common.Exception.UI;
using Beldavia.Registry.Framework;

namespace Beldavia.RBI.Client
{
	/// <summary>
	/// Start page of the Risk Based Inspection module
	/// </summary>
	public class StartPage : ChildFrameworkWindow
	{
		private const string STARTPAGE_HELP_TOPIC = "Metrics.chm::/Welcome_to_Metrics_Manager_Online_Help.htm";
		private const string MODULENAME_RBI_EN = "Risk Based Inspection";

		#region Controls

		private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem startItemRBIComp;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem startItemRBISystem;
		private System.Windows.Forms.Panel panel1;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem StartItemRBIRecomm;
		#endregion
		#region Attributes

		private long _pdmFamilyKey;
        private long _dataMappingGroupFamilyKey;
        private long _dataMappingQueryFamilyKey;
        private long _dataMappingColumnFieldFamilyKey;
	    private string _mappingFamilyKeys;
        private long _strategyLogicCaseFamilyKey;
        private Beldavia.Common.Controls.UI.BeldaviaStartItem startItemRBIPDM;
        private Beldavia.Common.Controls.UI.BeldaviaStartItem startItemFieldMapping;
        private Beldavia.Common.Controls.UI.BeldaviaStartItem startItemStrategyLogicCase;
        private Beldavia.Common.Controls.UI.BeldaviaStartItem startItemAdminSettings;
	    #endregion

       
		private System.ComponentModel.IContainer components;
       
		#region Initialization
		public StartPage()
		{

			// This call is required by the Windows Form Designer.
			InitializeComponent();

			String title = beldaviaFormHeader1.HeaderText;
			if (!title.Equals(MODULENAME_RBI_EN))
			{
				beldaviaFormHeader1.HeaderText = title;
			}
            // Stays false unless the super-user branch or a group match sets it; when there is no
            // current user the whole block is skipped and the items keep their designer
            // visibility.
            bool isProperUser = false;
			ApplicationUser user = BeldaviaApplicationContext.Current.User;
			if (user != null)
			{
                // Super users, RBI analysts and RBI administrators see the Field Mapping,
                // PDM, Strategy Logic Case and Admin Settings start items.
                if (!user.IsSuperUser)
                {
                    // A null group list gives zero iterations, so a non-super user without groups
                    // falls through to the hiding block below; the break stops at the first
                    // matching group.
                    for (int i = 0; user != null && user.AssignedUserGroups != null && i < user.AssignedUserGroups.Count; i++)
                    {
                        Group group = user.AssignedUserGroups[i];
                        if (group != null)
                        {
                            // Exact, case-sensitive comparison of the group ID against the two
                            // accepted group names.
                            if(group.ID == "MI RBI Analyst" || group.ID == "MI RBI Administrator")
                            {
                                startItemFieldMapping.Visible = true;
                                startItemRBIPDM.Visible = true;
                                startItemStrategyLogicCase.Visible = true;
                                startItemAdminSettings.Visible = true;
                                isProperUser = true;
                                break;
                            }
                        }
                    }
                }
                else if(user.IsSuperUser)
                {
                    startItemFieldMapping.Visible = true;
                    startItemRBIPDM.Visible = true;
                    startItemStrategyLogicCase.Visible = true;
                    startItemAdminSettings.Visible = true;
                        isProperUser = true;
                }
                // For a non-super user with no matching group, the four items are hidden
                // explicitly, overriding whatever the resources set.
                if (!isProperUser)
                {
                    startItemFieldMapping.Visible = false;
                    startItemRBIPDM.Visible = false;
                    startItemStrategyLogicCase.Visible = false;
                    startItemAdminSettings.Visible = false;
                }
            }
				
			this.HelpRequested += new HelpEventHandler(StartPage_HelpRequested);
            // Must run after InitializeComponent, because it writes into the start item controls
            // created there.
            SetLinkData();

		}

        /// <summary>
        /// This method will assign the PDM family key to the field module start item
        /// so that pressing the start item navigates user to modify mode of the pdm
        /// </summary>
        private void SetLinkData()
        {
	        //Get the Families
            GetFamilyKeys();
           
            //Set PDM family key to field module
            startItemRBIPDM.LinkData = String.Format("beldavia://Registry/Finder?mode=Advance&families={0}", _pdmFamilyKey);

            //Set Mapping Families to data mapping start item
            startItemFieldMapping.LinkData = String.Format("beldavia://Registry/Finder?mode=Advance&families={0}",
                _mappingFamilyKeys);

			 //Set Strategy Logic Case to the start item.
            startItemStrategyLogicCase.LinkData = String.Format("beldavia://Registry/Finder?mode=Advance&families={0}",
                _strategyLogicCaseFamilyKey);

            //Set RBI related links
            startItemRBISystem.LinkData = String.Format("beldavia://RBICLIENT?Module=System");
            // These module links are fixed strings needing no lookup, so they stay usable even
            // when GetFamilyKeys failed.
            startItemRBIComp.LinkData = String.Format("beldavia://RBICLIENT?Module=Component");
            StartItemRBIRecomm.LinkData = String.Format("beldavia://RBICLIENT?Module=ManageRecommendation");
            startItemAdminSettings.LinkData = String.Format("beldavia://RBICLIENT?Module=AdminPreferences");

        }

        /// <summary>
        /// This method fetches the family key for the PDM, Data_Mapping_Group, Data_Mapping_Query,
        /// Data_Mapping_Column_Field and Strategy Logic Case
        /// </summary>
        private void GetFamilyKeys()
        {
            // get the user from the application context
            Beldavia.Core.Security.ApplicationUser.ApplicationUser user = 
                Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User;

            // use the application user to create the metadata reader
            Beldavia.Core.Metadata.MetadataReader metadataReader = null;

            Beldavia.Core.Metadata.Family family = null;
            if (metadataReader == null)
            {
                metadataReader =
                    Beldavia.Core.Metadata.MetadataReader.CreateInstance(user);
            }
            // Each lookup takes the first family returned for its ID; an empty result makes
            // families[0] throw, which lands in the catch below and skips the remaining lookups.
            try
            {
                // use the metadata reader find a particular family
                Beldavia.Core.Metadata.FamilyCollection families = 
                    metadataReader.EntityFamilies.Find(
                    Beldavia.Core.Metadata.FamilyProperty.Id, "MI_PTDEMECH", true);

                //PDM Family
                family = families[0];
                _pdmFamilyKey = family.Key;

                //Data Mapping Group Family
                families = 
                    metadataReader.EntityFamilies.Find(
                    Beldavia.Core.Metadata.FamilyProperty.Id, "MI_DATA_GRP", true);
                family = families[0];
                _dataMappingGroupFamilyKey = family.Key;
                // The mapping link lists three families separated by commas in group, query,
                // column order; for example keys 101, 102 and 103 give "101,102,103".
                _mappingFamilyKeys = _dataMappingGroupFamilyKey.ToString();

                //Data Mapping Query Family
                families =
                    metadataReader.EntityFamilies.Find(
                    Beldavia.Core.Metadata.FamilyProperty.Id, "MI_MPPG_QRY", true);
                family = families[0];
                _dataMappingQueryFamilyKey = family.Key;
                _mappingFamilyKeys += "," + _dataMappingQueryFamilyKey;
                
                //Data Mapping Column Field Family
                families =
                    metadataReader.EntityFamilies.Find(
                    Beldavia.Core.Metadata.FamilyProperty.Id, "MI_CLMND_PR", true);
                family = families[0];
                _dataMappingColumnFieldFamilyKey = family.Key;
                _mappingFamilyKeys += "," + _dataMappingColumnFieldFamilyKey;

                //Strategy Logic Case
                families = 
                    metadataReader.EntityFamilies.Find(
                    Beldavia.Core.Metadata.FamilyProperty.Id, "MI_STRLOGCS", true);
                family = families[0];
                _strategyLogicCaseFamilyKey = family.Key;
            }
            catch
            {
                // Any failure resets only the three values SetLinkData reads, even ones already
                // fetched; for example a failed strategy lookup still zeroes a found PDM key,
                // giving "families=0", and a null mapping list formats as empty, giving
                // "families=". The group, query and column keys keep whatever was read.
                _pdmFamilyKey = 0;
                _mappingFamilyKeys = null ;
                _strategyLogicCaseFamilyKey = 0;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When disposing is true, the call came from Dispose() and managed components are
			// released; on the finalizer path only the base class cleans up.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartPage));
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.startItemRBIComp = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
            this.startItemRBISystem = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.startItemFieldMapping = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
            this.startItemStrategyLogicCase = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
            this.startItemRBIPDM = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
            this.StartItemRBIRecomm = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
            this.startItemAdminSettings = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
            this.beldaviaFormHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader1.TabStop = false;
            resources.ApplyResources(this.startItemRBIComp, "startItemRBIComp");
            this.startItemRBIComp.ForeColor = System.Drawing.Color.Black;
            this.startItemRBIComp.ImageList = null;
            this.startItemRBIComp.LinkData = null;
            this.startItemRBIComp.Name = "startItemRBIComp";
            this.startItemRBIComp.OverrideBeldaviaStyle = false;
            this.startItemRBIComp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startItem_LinkClicked);
            resources.ApplyResources(this.startItemRBISystem, "startItemRBISystem");
            this.startItemRBISystem.ForeColor = System.Drawing.Color.Black;
            this.startItemRBISystem.ImageList = null;
            this.startItemRBISystem.LinkData = null;
            this.startItemRBISystem.Name = "startItemRBISystem";
            this.startItemRBISystem.OverrideBeldaviaStyle = false;
            this.startItemRBISystem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startItem_LinkClicked);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.startItemAdminSettings);
            this.panel1.Controls.Add(this.startItemFieldMapping);
            this.panel1.Controls.Add(this.startItemStrategyLogicCase);
            this.panel1.Controls.Add(this.startItemRBIPDM);
            this.panel1.Controls.Add(this.StartItemRBIRecomm);
            this.panel1.Controls.Add(this.startItemRBIComp);
            this.panel1.Controls.Add(this.startItemRBISystem);
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.startItemFieldMapping, "startItemFieldMapping");
            this.startItemFieldMapping.ForeColor = System.Drawing.Color.Black;
            this.startItemFieldMapping.ImageList = null;
            this.startItemFieldMapping.LinkData = null;
            this.startItemFieldMapping.Name = "startItemFieldMapping";
            this.startItemFieldMapping.OverrideBeldaviaStyle = false;
            this.startItemFieldMapping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startItem_LinkClicked);
            resources.ApplyResources(this.startItemStrategyLogicCase, "startItemStrategyLogicCase");
            this.startItemStrategyLogicCase.ForeColor = System.Drawing.Color.Black;
            this.startItemStrategyLogicCase.ImageList = null;
            this.startItemStrategyLogicCase.LinkData = null;
            this.startItemStrategyLogicCase.Name = "startItemStrategyLogicCase";
            this.startItemStrategyLogicCase.OverrideBeldaviaStyle = false;
            this.startItemStrategyLogicCase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startItem_LinkClicked);
            resources.ApplyResources(this.startItemRBIPDM, "startItemRBIPDM");
            this.startItemRBIPDM.ForeColor = System.Drawing.Color.Black;
            this.startItemRBIPDM.ImageList = null;
            this.startItemRBIPDM.LinkData = null;
            this.startItemRBIPDM.Name = "startItemRBIPDM";
            this.startItemRBIPDM.OverrideBeldaviaStyle = false;
            this.startItemRBIPDM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startItem_LinkClicked);
            resources.ApplyResources(this.StartItemRBIRecomm, "StartItemRBIRecomm");
            this.StartItemRBIRecomm.ForeColor = System.Drawing.Color.Black;
            this.StartItemRBIRecomm.ImageList = null;
            this.StartItemRBIRecomm.LinkData = null;
            this.StartItemRBIRecomm.Name = "StartItemRBIRecomm";
            this.StartItemRBIRecomm.OverrideBeldaviaStyle = false;
            this.StartItemRBIRecomm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startItem_LinkClicked);
            resources.ApplyResources(this.startItemAdminSettings, "startItemAdminSettings");
            this.startItemAdminSettings.ForeColor = System.Drawing.Color.Black;
            this.startItemAdminSettings.ImageList = null;
            this.startItemAdminSettings.LinkData = null;
            this.startItemAdminSettings.Name = "startItemAdminSettings";
            this.startItemAdminSettings.OverrideBeldaviaStyle = false;
            this.startItemAdminSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startItem_LinkClicked);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Name = "StartPage";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Event Handling
		private void startItem_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Every start item is wired to this handler in InitializeComponent, so the navigation
			// target comes entirely from the clicked link's data string set in SetLinkData.
			BeldaviaApplicationContext.Current.Navigate((string)e.Link.LinkData);
		}
		#endregion
		#region Methods
		
		protected override Beldavia.Registry.Framework.TaskWindow GetTaskWindow()
		{
			// Creates a new task window on each call instead of reusing one.
			return new TaskWindow();
		}

		private void StartPage_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
            Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_Start_Page.htm");
			// Marking the event handled stops WinForms from passing the help request on to parent
			// controls.
			hlpevent.Handled = true;
		}

		#endregion

		#region Overrides
		protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
		{
			// Stays false for every menu item other than the two help items, and also when showing
			// help throws before the assignment.
			bool handled = false;

			// Set before the try so the finally block restores the default cursor even when
			// showing help fails.
			Cursor = Cursors.WaitCursor;

			try
			{
				switch (clickedItem)
				{
					case FrameworkMenuItems.OnlineHelp: // On form Help Menu Item - capable page help
						Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Overview_of_Risk_Based_Inspection.htm");
						handled = true;
						break;
					case FrameworkMenuItems.StartPageHelp: // On form Help Menu Item - start page help
						// Opens the same page as the F1 handler but through the help index
						// navigator, while OnlineHelp opens its page as a topic.
						Utility.ShowHelp(this, HelpNavigator.Index, "RBI.chm::/Aspects_of_the_RBI_Start_Page.htm");
						handled = true;
						break;

				}
			}
			catch (System.Exception ex)
			{
				ErrorDialog errorDialog = null;

				// The exception is shown to the user rather than rethrown, so the caller only sees
				// the returned flag.
				errorDialog = new ErrorDialog();
				errorDialog.Exception = ex;
				errorDialog.ShowDialog(this);
			}
			finally
			{
                Cursor = Cursors.Default;
			}

			return handled;
		}
		#endregion
	}
}
