/*
 * Lists the most recently used analyses of one analysis type (RCM or FMEA) in a result grid, with
 * a task pane for open, delete, print, send-to and help. The constructor wires the task pane, grid
 * and help events before and after InitializeComponent. On Load, site map links are added, the
 * user's MRU preference is read into a key array, and PopulateGrid queries those keys with
 * localized captions and an Explorer hyperlink column. The grid's query events turn the task
 * pane's MRU tasks on only when rows are selected, and a failed or empty query swaps the grid for
 * a link to the selection page.
 */
using System;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.SendTo;
using Beldavia.RCM.Client;
using Beldavia.RCM.Controls;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Grids.Common;
using Beldavia.Registry.ResultGrid;
using Beldavia.RCM.UI.Properties;
using Resources = Beldavia.RCM.UI.Properties.Resources;
using Beldavia.Core.DataManager;
using Beldavia.Core.Preferences;
using DevExpress.XtraNavBar;
using System.Collections.Generic;

namespace Beldavia.RCM.UI
{
	/// <summary>
	/// Most Recently Used List
	/// </summary>
	public class MruPage : ChildFrameworkWindow
	{
		#region Constants
		/// <summary>
		/// Preference group name, passed both to GetPreferences and as the first key of the
		/// collection indexer in RetrieveRecentList.
		/// </summary>
		private const string RCM_PREFERENCES = "RCM_PREFERENCES";
		/// <summary>
		/// Preference name format; the analysis type text fills {0}, so type RCM reads
		/// "RCM_RCM_MRU".
		/// </summary>
		private const string RCM_MRU = "{0}_RCM_MRU";
        
		/// <summary>
		/// Size of the key array RetrieveRecentList returns; it writes dequeued keys into it by
		/// index.
		/// </summary>
		private const int RCM_MRU_LENGTH = 4;
        /// <summary>
        /// Pixel offsets of the no-links label: below the header's bottom edge and from the left
        /// edge.
        /// </summary>
        private const int RCM_Y_OFFSET = 16;
        private const int RCM_X_OFFSET = 16;
        /// <summary>
        /// These four strings are the column aliases in the PopulateGrid SELECT and also the keys
        /// of _localizedCaptions, so a caption is only replaced while alias and key match exactly.
        /// </summary>
        private const string ID_COLUMN_CAPTION = "ID";
        private const string DESCR_COLUMN_CAPTION = "DESCR_COLUMN_CAPTION";
        private const string LAST_UPDT_ON_COLUMN_CAPTION = "LAST_UPDT_ON_COLUMN_CAPTION";
        private const string LAST_UPDT_BY_COLUMN_CAPTION = "LAST_UPDT_BY_COLUMN_CAPTION";

		#endregion

		#region Members

        private System.ComponentModel.Container components = null;
        private BeldaviaFormHeader beldaviaFormHeader1;
        private SiteMap siteMap1;
        private ResultGridControl resultGridControl;
        /// <summary>
        /// Created in the constructor and handed to the base class through GetTaskWindow.
        /// </summary>
        private StartPageTasks _taskWindow;
        private LinkLabel[] linkLabelMru = new LinkLabel[RCM_MRU_LENGTH];
        private AnalysisType _type;
        /// <summary>
        /// Null until PopulateGrid fills it; while null, resultGridControl_GridCaptionLocalizing
        /// leaves every caption unchanged.
        /// </summary>
        private Dictionary<String, String> _localizedCaptions;

		#endregion

		#region Constructors

        public MruPage( AnalysisType type )
		{
            // The task pane is built and its events hooked before InitializeComponent; MRU tasks
            // start disabled and are enabled only by QueryFinished or QueryStopped when the grid
            // has selected rows.
            _taskWindow = new StartPageTasks( this, type );
            _taskWindow.MRUTasksSetup();
            _taskWindow.MRUTasksEnabled = false;
            _taskWindow.OnOpenAnalysisClicked += new NavBarLinkEventHandler( _taskWindow_OnOpenAnalysisClicked );
            _taskWindow.OnDeleteAnalysisClicked += new NavBarLinkEventHandler( _taskWindow_OnDeleteAnalysisClicked );
            _taskWindow.OnPrintClicked += new NavBarLinkEventHandler( _taskWindow_OnPrintClicked );
            _taskWindow.OnSendToClicked += new NavBarLinkEventHandler( _taskWindow_OnSendToClicked );
            _taskWindow.OnHelpClicked += new NavBarLinkEventHandler( _taskWindow_OnHelpClicked );

            InitializeComponent();

            // The title and helper text loaded by InitializeComponent are format strings, so this
            // must run after it; {0} becomes the analysis type name.
            this.Text = String.Format( this.Text, type.ToString() );
            beldaviaFormHeader1.HelperText = String.Format ( beldaviaFormHeader1.HelperText, type.ToString() );

            resultGridControl.NoRecordsReturned += new EventHandler( NoRecordsReturned );
            resultGridControl.QueryStarted += new EventHandler(QueryStarted);
            resultGridControl.QueryFinished += new EventHandler(QueryFinished);
            resultGridControl.QueryStopped += new EventHandler(QueryStopped);
            resultGridControl.QueryError += new QueryErrorEventHandler(resultGridControl_QueryError);
            resultGridControl.AllowMultiSelect = false;

            // One handler serves both the form and the task pane, so help requested in either
            // shows the same type-specific topic.
            HelpEventHandler help = new HelpEventHandler( MruPage_HelpRequested );
            this.HelpRequested += help;
            _taskWindow.HelpRequested += help;

            _type = type;
        }

        #endregion

        #region Methods

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) {
                components.Dispose(  );
            }
            base.Dispose( disposing );
        }

        #region Gross-Looking Winforms Code

        private void InitializeComponent(  )
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MruPage));
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.siteMap1 = new Beldavia.RCM.Controls.SiteMap();
            this.resultGridControl = new Beldavia.Registry.ResultGrid.ResultGridControl();
            this.SuspendLayout();
            // 
            // beldaviaFormHeader1
            // 
            this.beldaviaFormHeader1.AccessibleDescription = resources.GetString("beldaviaFormHeader1.AccessibleDescription");
            this.beldaviaFormHeader1.AccessibleName = resources.GetString("beldaviaFormHeader1.AccessibleName");
            this.beldaviaFormHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("beldaviaFormHeader1.Anchor")));
            this.beldaviaFormHeader1.AutoScroll = ((bool)(resources.GetObject("beldaviaFormHeader1.AutoScroll")));
            this.beldaviaFormHeader1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.AutoScrollMargin")));
            this.beldaviaFormHeader1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.AutoScrollMinSize")));
            this.beldaviaFormHeader1.BackColor = ((System.Drawing.Color)(resources.GetObject("beldaviaFormHeader1.BackColor")));
            this.beldaviaFormHeader1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("beldaviaFormHeader1.BackgroundImage")));
            this.beldaviaFormHeader1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("beldaviaFormHeader1.Dock")));
            this.beldaviaFormHeader1.Enabled = ((bool)(resources.GetObject("beldaviaFormHeader1.Enabled")));
            this.beldaviaFormHeader1.Font = ((System.Drawing.Font)(resources.GetObject("beldaviaFormHeader1.Font")));
            this.beldaviaFormHeader1.HeaderText = resources.GetString("beldaviaFormHeader1.HeaderText");
            this.beldaviaFormHeader1.HelperText = resources.GetString("beldaviaFormHeader1.HelperText");
            this.beldaviaFormHeader1.HideIcon = ((bool)(resources.GetObject("beldaviaFormHeader1.HideIcon")));
            this.beldaviaFormHeader1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("beldaviaFormHeader1.ImeMode")));
            this.beldaviaFormHeader1.Location = ((System.Drawing.Point)(resources.GetObject("beldaviaFormHeader1.Location")));
            this.beldaviaFormHeader1.ModuleIconToUse = ((Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader.ModuleIcon)(resources.GetObject("beldaviaFormHeader1.ModuleIconToUse")));
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("beldaviaFormHeader1.RightToLeft")));
            this.beldaviaFormHeader1.Size = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.Size")));
            this.beldaviaFormHeader1.TabIndex = ((int)(resources.GetObject("beldaviaFormHeader1.TabIndex")));
            this.beldaviaFormHeader1.Visible = ((bool)(resources.GetObject("beldaviaFormHeader1.Visible")));
            // 
            // siteMap1
            // 
            this.siteMap1.AccessibleDescription = resources.GetString("siteMap1.AccessibleDescription");
            this.siteMap1.AccessibleName = resources.GetString("siteMap1.AccessibleName");
            this.siteMap1.ActiveLinkColor = System.Drawing.Color.Blue;
            this.siteMap1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("siteMap1.Anchor")));
            this.siteMap1.AutoSize = ((bool)(resources.GetObject("siteMap1.AutoSize")));
            this.siteMap1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("siteMap1.Dock")));
            this.siteMap1.Enabled = ((bool)(resources.GetObject("siteMap1.Enabled")));
            this.siteMap1.Font = ((System.Drawing.Font)(resources.GetObject("siteMap1.Font")));
            this.siteMap1.Image = ((System.Drawing.Image)(resources.GetObject("siteMap1.Image")));
            this.siteMap1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("siteMap1.ImageAlign")));
            this.siteMap1.ImageIndex = ((int)(resources.GetObject("siteMap1.ImageIndex")));
            this.siteMap1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("siteMap1.ImeMode")));
            this.siteMap1.Label = resources.GetString("siteMap1.Label");
            this.siteMap1.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("siteMap1.LinkArea")));
            this.siteMap1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.siteMap1.LinkColor = System.Drawing.Color.Blue;
            this.siteMap1.Location = ((System.Drawing.Point)(resources.GetObject("siteMap1.Location")));
            this.siteMap1.Name = "siteMap1";
            this.siteMap1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("siteMap1.RightToLeft")));
            this.siteMap1.Size = ((System.Drawing.Size)(resources.GetObject("siteMap1.Size")));
            this.siteMap1.TabIndex = ((int)(resources.GetObject("siteMap1.TabIndex")));
            this.siteMap1.Text = resources.GetString("siteMap1.Text");
            this.siteMap1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("siteMap1.TextAlign")));
            this.siteMap1.Visible = ((bool)(resources.GetObject("siteMap1.Visible")));
            this.siteMap1.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // resultGridControl
            // 
            this.resultGridControl.AccessibleDescription = resources.GetString("resultGridControl.AccessibleDescription");
            this.resultGridControl.AccessibleName = resources.GetString("resultGridControl.AccessibleName");
            this.resultGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resultGridControl.Anchor")));
            this.resultGridControl.AutoScroll = ((bool)(resources.GetObject("resultGridControl.AutoScroll")));
            this.resultGridControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("resultGridControl.AutoScrollMargin")));
            this.resultGridControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("resultGridControl.AutoScrollMinSize")));
            this.resultGridControl.BackColor = ((System.Drawing.Color)(resources.GetObject("resultGridControl.BackColor")));
            this.resultGridControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resultGridControl.BackgroundImage")));
            this.resultGridControl.CommandText = "";
            this.resultGridControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resultGridControl.Dock")));
            this.resultGridControl.Enabled = ((bool)(resources.GetObject("resultGridControl.Enabled")));
            this.resultGridControl.Font = ((System.Drawing.Font)(resources.GetObject("resultGridControl.Font")));
            this.resultGridControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resultGridControl.ImeMode")));
            this.resultGridControl.Location = ((System.Drawing.Point)(resources.GetObject("resultGridControl.Location")));
            this.resultGridControl.Name = "resultGridControl";
            this.resultGridControl.OverrideBeldaviaStyle = false;
            this.resultGridControl.PageSize = 1000;
            this.resultGridControl.PrintFooter = "";
            this.resultGridControl.PrintHeader = "";
            this.resultGridControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resultGridControl.RightToLeft")));
            this.resultGridControl.RowsetMode = Beldavia.Core.DataManager.RowsetMode.KeysOnly;
            this.resultGridControl.Size = ((System.Drawing.Size)(resources.GetObject("resultGridControl.Size")));
            this.resultGridControl.TabIndex = ((int)(resources.GetObject("resultGridControl.TabIndex")));
            this.resultGridControl.Url = null;
            this.resultGridControl.Visible = ((bool)(resources.GetObject("resultGridControl.Visible")));
            this.resultGridControl.GridCaptionLocalizing += new Beldavia.Registry.ResultGrid.ResultGridControl.GridCaptionLocalizingEventHandler(this.resultGridControl_GridCaptionLocalizing);
            // 
            // MruPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaStyles.BeldaviaFormHeaderBorderColor;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.resultGridControl);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Controls.Add(this.siteMap1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "MruPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.MruLoad);
            this.ResumeLayout(false);

        }
        #endregion Gross-Looking Winforms Code

        /// <summary>
        /// Runs for each grid caption; when the source text is one of the aliases registered in
        /// PopulateGrid, it substitutes the resource text and marks the event handled, otherwise
        /// the grid keeps its own caption.
        /// </summary>
        private void resultGridControl_GridCaptionLocalizing(object sender, ResultGridControl.GridCaptionLocalizingEventArgs e)
        {
            string sourceString = e.SourceString;

            if (this._localizedCaptions != null && this._localizedCaptions.ContainsKey( sourceString ))
            {
                e.LocalizedString = this._localizedCaptions[sourceString];
                e.Handled = true;
            }
        }

        protected override TaskWindow GetTaskWindow()
        {
            return _taskWindow;
        }

		/// <summary>
		/// Returns true for the two help items so the caller treats them as handled, false for
		/// everything else; for a type other than RCM or FMEA, online help shows nothing but still
		/// returns true.
		/// </summary>
		protected override bool MenuItemClicked( FrameworkMenuItems clickedItem )
		{
			switch( clickedItem )
			{
				case FrameworkMenuItems.Help_Online_Help :
                    if( AnalysisType.RCM == _type )
                        this.ShowHelp( HelpNavigator.Topic, Resources.FRAMEWORK_HELP_RCM );
                    else if ( AnalysisType.FMEA == _type )
                        this.ShowHelp( HelpNavigator.Topic, Resources.FRAMEWORK_HELP_FMEA );
                    return true;
                case FrameworkMenuItems.Help_Contents :
                    this.ShowHelp( HelpNavigator.Index );
                    return true;
			}

			return false;
		}

        /// <summary>
        /// If the user has no stored MRU links, then
        /// instead of displaying the result grid, display a 
        /// prompt that suggests they open the Selection page.
        /// </summary>
        protected void InitializeNoLinksMessage()
        {
            // Shown in place of the grid; called by RetrieveRecentList when no key could be read
            // and by NoRecordsReturned.
            resultGridControl.Visible = false;

            LinkLabel lnk = linkLabelMru[0];
            lnk = new LinkLabel();
            lnk.AutoSize = true;
            lnk.LinkBehavior = LinkBehavior.HoverUnderline;
            // Example: with a header bottom of 60 the label sits at (16, 76).
            lnk.Location = new System.Drawing.Point( RCM_X_OFFSET, beldaviaFormHeader1.Bottom + RCM_Y_OFFSET );
            lnk.Text = Resources.NO_MRU;
            string link = 
                    string.Format( Resources.SITEMAP_DRCM_LINK, _taskWindow.AnalysisType.ToString()); 

            // The whole label text is one link whose LinkData is the selection page URL for this
            // analysis type, read back by lnk_LinkClicked.
            lnk.Links.Add(0, lnk.Text.Length, link);
            lnk.LinkClicked += new LinkLabelLinkClickedEventHandler( lnk_LinkClicked );

            this.Controls.Add( lnk );
        }

        /// <summary>
        /// The user has clicked on a link.
        /// </summary>
        private void lnk_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // LinkData is the string URL stored by InitializeNoLinksMessage.
            BeldaviaApplicationContext.Current.Navigate( (string) e.Link.LinkData );  
        }

        /// <summary>
        /// Get the the preference that stores the most recently used analyses.
        /// </summary>
        /// <returns>
        /// the array of analysis keys.
        /// </returns>
        protected long[] RetrieveRecentList()
        {
            // Fixed length; slots not filled from the preference keep the value 0.
            long[] rcmMruList = new long[RCM_MRU_LENGTH];

            // Initialize the preference manager
            PreferenceManager pm = new PreferenceManager( BeldaviaApplicationContext.Current.User );
            PreferenceCollection pc = null;

            bool success = false;
            try
            {
                // A missing preference group, a bad value or a parse failure lands in the catch
                // below and leaves success false.
                pc = pm.GetPreferences( RCM_PREFERENCES );
                Preference mruPreference = pc[RCM_PREFERENCES,
                    string.Format( RCM_MRU, _taskWindow.AnalysisType.ToString() )];

                if ( mruPreference != null )
                {
                    // RcmMru parses the stored text; entries are dequeued in order into positions
                    // 0, 1, 2 and so on of the array.
                    RcmMru rcmMruCollection = new RcmMru( mruPreference.Value.ToString() );
                    int i = 0;
                    while( rcmMruCollection.Count > 0 )
                    {
                        rcmMruList[i] = Int64.Parse( rcmMruCollection.Deque().ToString() );
                        ++i;
                        // Becomes true once at least one key has been parsed.
                        success = true;
                    }
                }
            }
            catch ( System.Exception )
            {
                // Ignoring exceptions.  No analyses have been stored
                // in the preferences yet.
            }
            finally
            {
                // The finally block runs on both the normal and the exception path, so the
                // no-links message appears whenever no key was read; the array is still returned.
                if( !success )
                {
                    InitializeNoLinksMessage();
                }
            }
            return rcmMruList;
        }

        /// <summary>
        /// Query the database to get the analyses for the sub-set of keys that was passed
        /// into this method.
        /// </summary>
        protected void PopulateGrid( long[] keys )
        {
            // Cleared first so captions are not replaced while the new query and its dictionary
            // are being built.
            _localizedCaptions = null;

            // Selects Key, FamilyKey, ID, description, last update date and last updater, joining
            // the users table on the last-updater key and keeping only rows whose type matches the
            // task pane's analysis type.
            string commandText =
                "SELECT a.ENTY_KEY AS \"Key\", c.FMLY_KEY AS \"FamilyKey\", a.ENTY_ID AS \"ID\", a.[MI_AN_SHORT_DESCR_CHR] AS \"DESCR_COLUMN_CAPTION\", a.LAST_UPDT_DT AS \"LAST_UPDT_ON_COLUMN_CAPTION\", b.SEUS_ID AS \"LAST_UPDT_BY_COLUMN_CAPTION\" " +
                    "FROM [MI_RCMANALY] a, MI_SEC_USERS b, MI_FAMILIES c " +
                    "WHERE (c.FMLY_ID = 'MI_RCMANALY') " +
                        "and (a.[MI_AN_ANALY_TYPE_CHR] = '" + _taskWindow.AnalysisType.ToString() + "') " +
                        "AND (a.LAST_UPBY_SEUS_KEY = b.ENTY_KEY) " +
                        "AND (";

			// Example: keys {5, 9} append "a.ENTY_KEY = 5 OR a.ENTY_KEY = 9" inside the
			// parentheses opened above.
			for( int i = 0; i < keys.Length; i++ )
			{
                if ( i > 0 )
                    commandText += " OR ";
                
                commandText += String.Format( "a.ENTY_KEY = {0}", keys[i] );
			}

            // Newest updated analyses first.
            commandText += ") ORDER BY a.LAST_UPDT_DT DESC";

            // Maps each SQL alias to its resource caption for
            // resultGridControl_GridCaptionLocalizing.
            this._localizedCaptions = new Dictionary<string,string>();
            this._localizedCaptions[ID_COLUMN_CAPTION] = Resources.ID_COLUMN_CAPTION;
            this._localizedCaptions[DESCR_COLUMN_CAPTION] = Resources.DESCR_COLUMN_CAPTION;
            this._localizedCaptions[LAST_UPDT_ON_COLUMN_CAPTION] = Resources.LAST_UPDT_ON_COLUMN_CAPTION;
            this._localizedCaptions[LAST_UPDT_BY_COLUMN_CAPTION] = Resources.LAST_UPDT_BY_COLUMN_CAPTION;

            // Hyperlink columns are assigned before OpenCommand so they are in place when the grid
            // builds its columns.
            BuildHyperlinkColumns();

            resultGridControl.ColumnIndicies = new int[] { -2, -1, 0, 1, 2, 3 }; //Have to tell the buid of the grid what columns we want in the columnIndicies
			resultGridControl.OpenCommand( commandText );
		}

        private void MruLoad( object sender, EventArgs e )
        {
            MouseCursor mCursor = new MouseCursor( Cursors.WaitCursor );

            // Set up the site map links
            siteMap1.AddLink(_taskWindow.AnalysisType.ToString(), String.Format(Resources.SITEMAP_DRCM_LINK, _taskWindow.AnalysisType.ToString()));
            siteMap1.AddLink(Resources.SITEMAP_MRU, String.Format(Resources.LINK_RECENT, (_taskWindow.AnalysisType.ToString())));
            // The grid's user is set before RetrieveRecentList and PopulateGrid trigger a query.
            resultGridControl.User = BeldaviaApplicationContext.Current.User;
            long[] rcmMru = RetrieveRecentList();

			if( rcmMru.GetLength( 0 ) > 0 ) {
                PopulateGrid( rcmMru );
            }
        }

        /// <summary>
        /// Creates the hyperlink column that opens the explorer for each analysis.
        /// </summary>
         private void BuildHyperlinkColumns()
         {
             try
             {
                 // Create hyperlink columns, each of which contains its own links.
                 RcmHyperlinkColumn[] hyperlinkColumn1 = new RcmHyperlinkColumn[1];

                 for (int column = 0; column < 1; column++)
                 {
                     hyperlinkColumn1[column] = new RcmHyperlinkColumn();
                     hyperlinkColumn1[column].ColumnIndex = 2;

                     // Create links for each of the hyperlink columns.

                     RcmHyperlink[] links1 = new RcmHyperlink[1];
                     links1[0] = new RcmHyperlink();
                     links1[0].Caption = Resources.ITEM_CAPTION_EXPLORER;
                     links1[0].Url = @"beldavia://RCM/Explorer?EntityKey={0}&FamilyKey={1}";

                     if (column == 0)
                         hyperlinkColumn1[column].Links = links1;
                 }

                 resultGridControl.Hyperlinks = hyperlinkColumn1;
             }
             catch (System.Exception ex)
             {
                 throw ex;
             }
        }

        /// <summary>
        /// Opens the explorer associated with the selected analysis.
        /// </summary>
        public void OpenAnalysisExplorer()
        {
            // Items 0 and 1 of the first selected row are Key and FamilyKey by the SELECT order. A
            // selected row is required; the task calling this is enabled only when the grid
            // reports selected rows.
            string analysisKey = resultGridControl.GetSelectedRows().Rows[0].ItemArray.GetValue(0).ToString();
            string familyKey = resultGridControl.GetSelectedRows().Rows[0].ItemArray.GetValue(1).ToString();
            BeldaviaApplicationContext.Current.Navigate( @"beldavia://RCM/Explorer?EntityKey=" + analysisKey + "&FamilyKey=" + familyKey );
        }

        private void NoRecordsReturned( object sender, EventArgs e )
        {
            // An empty result disables the row tasks and shows the link to the selection page
            // instead of the grid.
            _taskWindow.MRUTasksEnabled = false;
            InitializeNoLinksMessage();
        }

        private void QueryStarted( object sender, EventArgs e  )
        {
            // Row tasks stay off while a query runs; QueryFinished or QueryStopped decides
            // afterwards.
            _taskWindow.MRUTasksEnabled = false;
        }

        private void QueryFinished( object sender, EventArgs e )
        {
            // Tasks are enabled only when the selection exists and holds at least one row.
            if( resultGridControl.GetSelectedRows() == null ) {
                _taskWindow.MRUTasksEnabled = false;
                return;
            }
            _taskWindow.MRUTasksEnabled = resultGridControl.GetSelectedRows().Rows.Count > 0;
        }

        private void QueryStopped( object sender, EventArgs e )
        {
            // A stopped query uses the same rule as a finished one, so rows already loaded can
            // still be acted on.
            if( resultGridControl.GetSelectedRows() == null ) {
                _taskWindow.MRUTasksEnabled = false;
                return;
            }
            _taskWindow.MRUTasksEnabled = resultGridControl.GetSelectedRows().Rows.Count > 0;
        }

        private void MruPage_HelpRequested( object sender, HelpEventArgs e )
        {
            ShowContextHelp();
            // Marking the event handled keeps it from being processed further.
            e.Handled = true;
        }

        private void ShowContextHelp(  ) 
        {
            // Types other than RCM and FMEA get no help topic.
            if( AnalysisType.RCM == _type )
                ShowHelp( HelpNavigator.Topic, Resources.MRUPAGE_HELP_TOPIC );
            else if ( AnalysisType.FMEA == _type )
                ShowHelp( HelpNavigator.Topic, Resources.MRUPAGE_HELP_TOPIC_FMEA ); 
        }

        private void ShowHelp( HelpNavigator type )
        {
            // Default topic used by Help_Contents.
            ShowHelp( type, "RCM.chm::/welcome_to_metrics_manager_online_help.htm" );
        }

        private void ShowHelp( HelpNavigator type, string topic )
        {
            string helpFilePath = Resources.HELP_PATH;

            // The help file is fetched through the application context when it is not present
            // locally, before Help.ShowHelp opens it.
            if ( !System.IO.File.Exists( helpFilePath ) )
            {
                BeldaviaApplicationContext.Current.DownloadFile( helpFilePath );
            }

            Help.ShowHelp( this, 
                helpFilePath, 
                type, 
                topic );
        }

        private void resultGridControl_QueryError(object sender, System.Exception ex)
        {
            // After the error dialog closes, the page is put into the same state as an empty
            // result.
            ErrorDialog ed = new ErrorDialog();
            ed.Exception = ex;
            ed.ShowDialog();
            NoRecordsReturned( null, new EventArgs() );
        }

        private void _taskWindow_OnOpenAnalysisClicked( object sender, NavBarLinkEventArgs e )
        {
            this.OpenAnalysisExplorer();
        }

        private void _taskWindow_OnDeleteAnalysisClicked( object sender, NavBarLinkEventArgs e )
        {
            // Deletion proceeds only on OK; the dialog width comes from the MSG_BOX_WIDTH resource
            // cast to int.
            if ( BeldaviaMsgBoxButton.OK == BeldaviaMsgBox.Show(
                        Resources.ENTERPRISE_DELETE_CONFIRMATION,
                        Resources.ENTERPRISE_DELETE_CONFIRMATION_HEADER,
                        BeldaviaMsgBoxButtons.Ok_Cancel,
                        BeldaviaMsgBoxIcon.Question,
                        (int)Resources.ResourceManager.GetObject( "MSG_BOX_WIDTH" ),
                        BeldaviaMsgBoxButton.OK ) )
            {
                // Column 0 of the first selected row is the analysis Key.
                long analysisKey = Convert.ToInt64( this.resultGridControl.GetSelectedRows().Rows[0][0] );

                AnalysisBase analysis = AnalysisBase.LoadExisting(
                    BeldaviaApplicationContext.Current.User,
                    analysisKey );

                analysis.Delete();

                // After the delete, the grid is cleared and the list is rebuilt from the stored
                // MRU preference and queried again.
                this.resultGridControl.ClearResults();
                long[] rcmMru = this.RetrieveRecentList();

                if ( rcmMru.GetLength( 0 ) > 0 )
                {
                    this.PopulateGrid( rcmMru );
                }

                // This switches off the analysis-list tasks, a separate property from the
                // MRUTasksEnabled flag used by the query handlers.
                this._taskWindow.AnalysisListTasksEnabled = false;
            }
        }

        private void _taskWindow_OnPrintClicked( object sender, NavBarLinkEventArgs e )
        {
            this.resultGridControl.Print();
        }

        private void _taskWindow_OnSendToClicked( object sender, NavBarLinkEventArgs e )
        {
            // The menu opens at the mouse's height in nav bar coordinates, 10 px in from the nav
            // bar's right edge.
            System.Drawing.Point position = MousePosition;
            position = ( (NavBarControl)sender ).PointToClient( position );
            position.X = ( (NavBarControl)sender ).Width - 10;

            this.SendTo( (NavBarControl)sender, position );
        }

        private void SendTo( NavBarControl tasks, System.Drawing.Point pos )
		{
			// Passes the recent-list link for this type and a title made of the analysis type name
			// followed by the recent-list text.
			SendToManager.ShowMenu( tasks, pos, BeldaviaApplicationContext.Current.User,
                                    String.Format( Resources.LINK_RECENT, ( _type.ToString() ) ),
                                    this._taskWindow.AnalysisType.ToString() + " " + Resources.RECENT_LIST );
		}

        private void _taskWindow_OnHelpClicked( object sender, NavBarLinkEventArgs e )
        {
            this.ShowContextHelp();
        }

		#endregion
    }
}
