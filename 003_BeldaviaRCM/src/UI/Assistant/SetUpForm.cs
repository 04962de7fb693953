/*
 * Shows the equipment or the team members of one analysis in a result grid, picking the list once
 * from the NodeType passed to the constructor. The constructor sets the title, the header and
 * which task-window groups are visible, and wires the task-window link events to handlers. On
 * Load, the form builds the site-map links, passes the analysis to the task window and calls
 * PopulateGrid, which builds a query and a hyperlink column and opens the grid. The add, edit,
 * remove, link and copy handlers read keys from the selected grid row, change the analysis's
 * Equipment or Team collection, save at once and call RefreshResults to run the query again. The
 * nested hyperlink classes send grid link clicks back to the form's own edit methods.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;


using Beldavia.Common;
using Beldavia.Common.Navigation;
using Beldavia.Common.Protocol;
using Beldavia.Core;
using Beldavia.Core.Internals;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security;
using Beldavia.Registry.Framework;
using Beldavia.RCM.Client;
using Beldavia.RCM.Controls;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.RCM.Client.UI;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.SendTo;
using Beldavia.RCM.UI.Reporting;


namespace Beldavia.RCM.UI.Assistant
{
	/// <summary>
	/// Form that lists the equipment or the team members of an analysis.
	/// </summary>
	public class SetUpForm : ChildFrameworkWindow, IHelpUtility
	{	
		#region SetUpHyperlink class

		/// <summary>
		/// Exposes one grid column of links through the grid's column interface, whose explicit
		/// methods return the three public fields unchanged; PopulateGrid leaves CellCaption null.
		/// </summary>
		public class SetUpHyperlinkColumn : Beldavia.Registry.ResultGrid.IGridHyperlinkColumn
		{
			/// <summary>
			/// PopulateGrid sets this to 7 for equipment and 9 for team, which in each query is the
			/// position of the "Record ID" column.
			/// </summary>
			public int ColumnIndex;
			public string CellCaption;
			/// <summary>
			/// Returned as is by GetHyperlinks; array covariance lets SetUpHyperlink[] pass as
			/// IGridHyperlink[].
			/// </summary>
			public SetUpHyperlink[] Links;


			#region IGridHyperlinkColumn Members

			Beldavia.Registry.ResultGrid.IGridHyperlink[] Registry.ResultGrid.IGridHyperlinkColumn.GetHyperlinks()
			{
				return Links;
			}

			string Registry.ResultGrid.IGridHyperlinkColumn.GetCellCaption()
			{
				return CellCaption;
			}

			int Registry.ResultGrid.IGridHyperlinkColumn.GetColumnIndex()
			{
				return ColumnIndex;
			}

			#endregion
		}

		/// <summary>
		/// One grid link that builds its URL from the selected rows and, when clicked, opens the
		/// matching record's datasheet through the owning form.
		/// </summary>
		public class SetUpHyperlink : Beldavia.Registry.ResultGrid.IGridHyperlink
		{
			public string Caption = string.Empty;
			/// <summary>
			/// Composite format string: placeholder {n} is replaced by the text of column n of the
			/// selected rows in BuildUrl.
			/// </summary>
			public string Url = string.Empty; // includes column references
			/// <summary>
			/// Chooses whether HyperlinkClicked searches the analysis's Equipment or Team
			/// collection.
			/// </summary>
			public Beldavia.RCM.Client.NodeType nodeType = Beldavia.RCM.Client.NodeType.Equipment;
			/// <summary>
			/// Owning form; being nested, this class can reach the form's private _document and
			/// edit methods.
			/// </summary>
			private SetUpForm _form;
			#region IGridHyperlink Members

			public SetUpHyperlink(SetUpForm form)
			{
				_form=form;
			}

			/// <summary>
			/// Returns one string per column; when several rows are given, their values are joined
			/// with commas in row order, e.g. rows whose column 0 holds 10 and 20 give "10,20", and
			/// a null cell in the second row gives "10,". With an empty rows array every entry
			/// stays null.
			/// </summary>
			private string[] GetRowValues(int[] rows, Beldavia.Core.DataManager.Rowset rowSet)
			{
				string[] values = new string[rowSet.Columns.Count];
				
				for (int i=0; i<rows.Length; i++)
				{
					for (int j=0; j<rowSet.Columns.Count; j++)
					{
						if (i == 0)
						{
							// A DBNull cell is not null, so it goes through ToString and yields an
							// empty string.
							values[j] = rowSet.Rows[rows[i]][j] == null ? String.Empty : rowSet.Rows[rows[i]][j].ToString();
						}
						else
						{
							values[j] = rowSet.Rows[rows[i]][j] == null ? values[j] + "," : values[j] + "," + rowSet.Rows[rows[i]][j].ToString();
						}
					}
				}

				return values;
			}

			/// <summary>
			/// Fills Url's placeholders with the joined column values, e.g. team link
			/// "...EntityKey={0}&amp;FamilyKey={1}" with SuccKey 42 and FmlyKey 7 becomes
			/// "...EntityKey=42&amp;FamilyKey=7"; extra values are ignored, but a placeholder past
			/// the column count makes string.Format throw.
			/// </summary>
			string Registry.ResultGrid.IGridHyperlink.BuildUrl(int[] selectedRows, Beldavia.Core.DataManager.Rowset rowSet)
			{
				string[] values = GetRowValues(selectedRows, rowSet);
				return string.Format(this.Url, values);
			}

			string Registry.ResultGrid.IGridHyperlink.GetCaption()
			{
				return this.Caption;
			}

			/// <summary>
			/// Acts only on "RCM/List" URLs, which is what both links built in PopulateGrid
			/// produce; returning true reports the click as handled, and false for any other
			/// resource.
			/// </summary>
			bool Registry.ResultGrid.IGridHyperlink.HyperlinkClicked(string url)
			{
				BeldaviaUri uri = new BeldaviaUri(url);

				if (uri.ResourceIdentifier == "RCM/List")
				{
					// A missing or non-numeric EntityKey parameter makes Convert throw here.
					long entityKey = Convert.ToInt64(uri.Parameters["EntityKey"]);

					if (this.nodeType == Beldavia.RCM.Client.NodeType.Equipment)
					{
						Beldavia.RCM.Client.Equipment  equipment = this._form._document.Equipment.Find(entityKey);
						this._form.EditEquipment(equipment);
						return true;
					}
					else if (this.nodeType == Beldavia.RCM.Client.NodeType.Team)
					{
						Beldavia.RCM.Client.TeamMember member = this._form._document.Team.Find(entityKey);
						this._form.EditTeamMember(member);
						return true;
					}
				}

				return false;
			}

			#endregion

		}

		#endregion

		#region Static Fields

		/// <summary>
		/// Positions in a grid row: column 0 is the listed record's key in both queries; in the
		/// equipment query, columns 1 and 2 are the linked predecessor's key and its family key.
		/// </summary>
		private const int ENTITY_KEY_COLUMN = 0;
		private const int PHYS_EQUIPMENT_KEY_COLUMN = 1;
		private const int PHYS_EQUIPMENT_FAMILY_KEY_COLUMN = 2;

		/// <summary>
		/// Widths passed to BeldaviaMsgBox; the equipment delete confirmation uses the wider one.
		/// </summary>
		private const int MESSAGE_BOX_WIDTH = 250;
		private const int MESSAGE_BOX_WIDTH_EQUIPMENT = 400;
		/// <summary>
		/// Added to the task window's width to place the Send To menu 10 pixels inside its right
		/// edge.
		/// </summary>
		private const int MENU_OFFSET = -10;

		/// <summary>
		/// Datasheet IDs chosen by the analysis class when a new or existing equipment datasheet is
		/// opened.
		/// </summary>
		private const string FMEA_EQUIPMENT_DATASHEET ="MI FMEA Equipment";
		private const string RCM_EQUIPMENT_DATASHEET ="MI RCM Equipment";

		#endregion

		private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
		private Beldavia.RCM.Controls.SiteMap siteMap1;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Created in the constructor for the analysis's user and used to look up entity and
		/// relationship families by ID.
		/// </summary>
		private Beldavia.Core.Metadata.MetadataReader _reader;

		/// <summary>
		/// Fixed at construction; selects the query, the site-map entry, the help topic and the
		/// Send To URL.
		/// </summary>
		private Beldavia.RCM.Client.NodeType _type;

		//ResultGridControl to display the equipment or the team members of the analysis
		private Beldavia.Registry.ResultGrid.ResultGridControl resultGridControl1;

		/// <summary>
		/// The analysis whose Equipment and Team collections the handlers and the hyperlink look
		/// records up in by key.
		/// </summary>
		private Beldavia.RCM.Client.AnalysisBase _document;

		/// <summary>
		/// Side panel returned by GetTaskWindow; its link events drive the handlers, and its
		/// Enabled flags follow the grid selection.
		/// </summary>
		private AssistantTasks _taskWindow;

		#region Panels

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;

		#endregion

		/// <summary>
		/// {0} gets the analysis type name, e.g. "MI RCM Equipment"; only the team link in
		/// PopulateGrid uses it.
		/// </summary>
		private string EQUIPMENT_DATASHEET_ID = "MI {0} Equipment";

		/// <summary>
		/// Passed to the evaluation form and used by the copy handler to remove failure-mode links
		/// on RCM copies.
		/// </summary>
		private Beldavia.RCM.Client.AnalysisType _analyType;

		#region Link
		
		/// <summary>
		/// RCM_LINK takes the analysis type name, EXPLORER_LINK the analysis key and family key,
		/// and the two list URLs the analysis key.
		/// </summary>
		private string RCM_LINK = "beldavia://RCM?Type={0}";		
		private string EXPLORER_LINK = "beldavia://RCM/EXPLORER?EntityKey={0}&FamilyKey={1}";
		private string EQUIPMENT_URL= "beldavia://RCM/List?Analysis={0}&ListType=Equipment";		
		private string TEAM_MEMBERS_URL= "beldavia://RCM/List?Analysis={0}&ListType=Team";

		#endregion Link

		/// <summary>
		/// _document is assigned first because _reader is created from its user; header texts are
		/// set after InitializeComponent because the designer code assigns HeaderText and
		/// HelperText from resources and would overwrite them.
		/// </summary>
		public SetUpForm(Beldavia.RCM.Client.NodeType nodeType, Beldavia.RCM.Client.AnalysisBase analysis, Beldavia.RCM.Client.AnalysisType analysisType)
		{
			
			this._document = analysis;

			// This call is required by the Windows Form Designer.
			InitializeComponent();

			this._reader = MetadataReader.CreateInstance(_document.Entity.ApplicationUser);

			this._analyType = analysisType;
			// Type is set before the switch because the titles and header texts below read it.
			this._taskWindow = new AssistantTasks();
			this._taskWindow.Type = this._analyType;
			
			this._type = nodeType;

			this.HelpRequested += new HelpEventHandler(SetUpForm_HelpRequested);			
			this._taskWindow.HelpRequested += new HelpEventHandler(SetUpForm_HelpRequested);

			// For Team, the Go To Equipment link shows only for RCM analyses, and evaluation stays
			// hidden; any other node type keeps the task window's defaults and the designer title.
			switch (nodeType)
			{
				case NodeType.Equipment:
					this.Text = string.Format(Properties.Resources.SetUpForm_System_Title, 
						this._taskWindow.Type.ToString());
					
					this.beldaviaFormHeader1.HeaderText = Properties.Resources.SETUP_EQUIPMENT_HEADER_TXT;
					this.beldaviaFormHeader1.HelperText = Properties.Resources.SETUP_EQUIPMENT_HELPER_TXT;

					this._taskWindow.EquipmentGroupVisable = true;
					this._taskWindow.GoToTeamVisable=true;
					this._taskWindow.EvaluationVisible = true;
					break;

				case NodeType.Team:
					this.Text = string.Format(Properties.Resources.SetUpForm_Team_Title, 
						this._taskWindow.Type.ToString());
					
					this.beldaviaFormHeader1.HeaderText = Properties.Resources.SETUP_TEAM_HEADER_TXT;
					this.beldaviaFormHeader1.HelperText = string.Format(Properties.Resources.SETUP_TEAM_HELPER_TXT, this._taskWindow.Type.ToString());;

					this._taskWindow.TeamMemberGroupVisable = true;
					this._taskWindow.GoToEquipmentVisable = this._taskWindow.Type == AnalysisType.RCM;
					this._taskWindow.EvaluationVisible = false;
					break;						
				  
				default:
					break;
			}

			this.BackColor = Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaStyles.LightControlColor;
			
			// The handlers are attached once here, for the form's lifetime.
			_taskWindow.OnSendToClicked								+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnSendToClicked);
			_taskWindow.OnHelpClicked								+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.taskWindow_OnHelpClicked);
			_taskWindow.OnAddExistingTeamMemberClicked				+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnAddExistingTeamMemberClicked);
			_taskWindow.OnEditTeamMemberClicked						+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnEditTeamMemberClicked);
			_taskWindow.OnGotoEquipmentClicked						+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnGotoEquipmentClicked);
			_taskWindow.OnNewTeamMemberClicked						+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnNewTeamMemberClicked);
			_taskWindow.OnRemoveTeamMemberClicked					+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnRemoveTeamMemberClicked);
			_taskWindow.OnLinkExistingClicked						+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnLinkExistingClicked);
			_taskWindow.OnViewEquipmentClicked						+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnViewEquipmentClicked);
			_taskWindow.OnCopyExistingEquipmentClicked				+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnCopyExistingEquipmentClicked);
			_taskWindow.OnGoToTeamMembersClicked					+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnGoToTeamMembersClicked);
			_taskWindow.OnNewEquipmentClicked						+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnNewEquipmentClicked);
			_taskWindow.OnRemoveEquipmentClicked					+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnRemoveEquipmentClicked);
			_taskWindow.OnEditEquipmentClicked						+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnEditEquipmentClicked);
			this._taskWindow.OnEvaluationClicked					+= new DevExpress.XtraNavBar.NavBarLinkEventHandler(this._taskWindow_OnEvaluationClicked);

		}

		#region methods

		/// <summary>
		/// Clears and re-runs the grid query; any exception is shown in an ErrorDialog and not
		/// rethrown, so callers continue after a failed reload.
		/// </summary>
		public void RefreshResults()
		{
			try
			{
				this.resultGridControl1.ClearResults();
				
				this.PopulateGrid(this._type);
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		
		/// <summary>
		/// Populates the ResultGridControl according to the provided NodeType.
		/// </summary>
		/// <param name="type">The NodeType used to determine how to populate the grid.</param>
		private void PopulateGrid(NodeType type)
		{
			new MouseCursor(Cursors.WaitCursor);

			string				command			= string.Empty;
			int[]				columnIndexes	= new int[0];
			int					hyperLinkIndex	= 0;
			string				link			= string.Empty;
			SetUpHyperlink[]	links			= null;

			// The equipment query needs the key of relationship family MIR_IRCMEQP for the LEFT
			// JOIN that finds a linked physical asset; the exception thrown when it is missing
			// ends in an ErrorDialog when the call comes from RefreshResults, but propagates out
			// of the Load handler.
			if (type == NodeType.Equipment)
			{
				Family equipmentToAnalysisFamily = _reader.RelationshipFamilies.FindItem("MIR_IRCMEQP");

				if (equipmentToAnalysisFamily == null)
				{
					throw new BeldaviaException(string.Format("Family not found: {0}", 
						"MIR_IRCMEQP"));
				}

				/* The command will return Entity Key, Phys Equip Key, Phys Equip Family Key, and the fields 
				 * from MI_RCMEQPMT that will be displayed in the grid.
				 */
				command = "SELECT equip.ENTY_KEY AS \"EntyKey\", rels_1.PRED_ENTY_KEY AS \"PredKey\", enty_1.FMLY_KEY AS \"FmlyKey\", equip.[MI_RCMEQPMT_ASSET_ID_C] \"Asset ID\", equip.[MI_RCMEQPMT_EQUIP_ID_C] \"Equipment ID\", equip.[MI_RCMEQPMT_TYPE_C] \"Equipment Type\", equip.[MI_RCMEQPMT_FUNC_LOC_DESC_C] \"Functional Location Desc.\", equip.ENTY_ID AS \"Record ID\", equip.[MI_RCMEQPMT_DESC_C] AS \"Description\" FROM [{0}] equip JOIN_PRED [{1}] analy ON {{{2}}}  LEFT JOIN MI_ENTY_RELS rels_1 ON (rels_1.SUCC_ENTY_KEY=equip.ENTY_KEY AND rels_1.FMLY_KEY = {4})  LEFT JOIN MI_ENTITIES enty_1 ON enty_1.ENTY_KEY=rels_1.PRED_ENTY_KEY  WHERE analy.ENTY_KEY  = {3}";
				// "{{{2}}}" becomes "{MIR_HRCMEQP}" because doubled braces survive formatting as
				// single ones; {3} is the analysis key and {4} the relationship family key.
				command = string.Format(command,
					"MI_RCMEQPMT",
					"MI_RCMANALY",
					"MIR_HRCMEQP",
					_document.Entity.Key,
					equipmentToAnalysisFamily.Key); 
				// One entry per select column (nine here, eleven for team); only the last two
				// carry values, 0 and 1, and the rest are -1.
				columnIndexes = new int[] { -1, -1, -1, -1, -1, -1, -1, ENTITY_KEY_COLUMN, PHYS_EQUIPMENT_KEY_COLUMN };
				// Position of "Record ID" in the select list above.
				hyperLinkIndex = 7;
				link = "beldavia://RCM/List?Action=Edit&EntityKey={0}&FamilyKey={1}";
			}
			else if (type == NodeType.Team)
			{
			
				// Four placeholders only; "{{MI Is a User}}" keeps literal braces after
				// formatting, and the LEFT JOIN_SUCC adds the security user ID when one is
				// related.
				command = "SELECT team.ENTY_KEY AS \"SuccKey\", team.FMLY_KEY AS \"FmlyKey\", analy.ENTY_KEY AS \"PredKey\", team.[MI_HR_MID_INIT_CHR] AS \"Middle Initial\", team.[MI_HR_FIRST_NAME_CHR] AS \"First Name\", team.[MI_HR_PHONE1_CHR] AS \"Phone1\", team.[MI_HR_PHONE2_CHR] AS \"Phone2\", team.[MI_HR_EMAIL_TX] AS \"Email Address\", seus.[SEUS_ID] AS \"User ID\", team.ENTY_ID AS \"Record ID\", team.[MI_HR_LAST_NAME_CHR] AS \"Last Name\"  FROM [{0}] team JOIN_PRED [{1}] analy ON {{{2}}}  LEFT JOIN_SUCC [MI Security User] seus on {{MI Is a User}}  WHERE analy.ENTY_KEY = {3}";
				command = string.Format( command,
					"MI Human Resource",
					"MI_RCMANALY",
					"MIR_HRCMTMMEM",
					_document.Entity.Key);
				
				columnIndexes = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, ENTITY_KEY_COLUMN, PHYS_EQUIPMENT_KEY_COLUMN };
				hyperLinkIndex = 9;
				// For an RCM analysis this appends "&DatasheetID=MI RCM Equipment".
				link = "beldavia://RCM/List?Action=Edit&EntityKey={0}&FamilyKey={1}&DatasheetID=" + 
					string.Format(this.EQUIPMENT_DATASHEET_ID, this._taskWindow.Type.ToString() );
                
			}

			// One link in one column; nodeType tells HyperlinkClicked which collection to search.
			links = new SetUpHyperlink[] { new SetUpHyperlink(this) { Caption = Beldavia.RCM.UI.Properties.Resources.SETUP_LINK_CAPTION, nodeType = type, Url = link } };

			SetUpHyperlinkColumn[] columns = new SetUpHyperlinkColumn[] { new SetUpHyperlinkColumn() { ColumnIndex = hyperLinkIndex, Links = links } };

			resultGridControl1.Hyperlinks = columns;
			resultGridControl1.ColumnIndicies = columnIndexes;
			resultGridControl1.OpenCommand(command);

			// All three flags become true when the grid reports a selection and false otherwise;
			// the link and view flags are left to FocusedRowChanged.
			this._taskWindow.EditEnabled = this._taskWindow.RemoveEnabled = this._taskWindow.EvaluationEnabled = ! (resultGridControl1.GetSelectedRows() == null);
		}

		/// <summary>
		/// LinkData must hold a string, or the cast throws.
		/// </summary>
		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			BeldaviaApplicationContext.Current.Navigate((string)e.Link.LinkData);
		}
		#endregion

		#region eventhandlers

		private void SetUpForm_Load(object sender, EventArgs e)
		{
			new MouseCursor(Cursors.WaitCursor);
			resultGridControl1.User = BeldaviaApplicationContext.Current.User;

			siteMap1.AddLink(_analyType.ToString(), string.Format(RCM_LINK, _analyType.ToString()));
			siteMap1.AddLink(Properties.Resources.SITEMAP_EXPLORER_TXT, string.Format(EXPLORER_LINK, _document.Entity.Key, _document.Entity.Family.Key));

			if (this._type == NodeType.Equipment)
			{
				this.siteMap1.AddLink(Properties.Resources.SITEMAP_EQUIPMENT_TXT, string.Format(EQUIPMENT_URL, _document.Entity.Key));
			}
			else
			{
				this.siteMap1.AddLink(Properties.Resources.SITEMAP_TEAM_MEMBERS_TXT, string.Format(TEAM_MEMBERS_URL, _document.Entity.Key));
			}

			
			// The task window receives the analysis before the grid loads; PopulateGrid is called
			// without RefreshResults here, so its exceptions are not caught in this method.
			this._taskWindow.SetAnalysis(this._document);
			PopulateGrid(_type);
		}

		/// <summary>
		/// Hands the framework the task panel built in the constructor.
		/// </summary>
		protected override TaskWindow GetTaskWindow()
		{
			return this._taskWindow;
		}

		/// <summary>
		/// Help opens a topic and HelpContents the index, for RCM or FMEA; both return true even
		/// when the type is neither and no help is shown, while other items return false.
		/// </summary>
		protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
		{
			switch (clickedItem)
			{
				case FrameworkMenuItems.Help:
					if (this._taskWindow.Type == AnalysisType.RCM)
					{
						ShowHelp(HelpNavigator.Topic, Properties.Resources.FRAMEWORK_HELP_RCM);
					}
					else if (this._taskWindow.Type == AnalysisType.FMEA)
					{
						ShowHelp(HelpNavigator.Topic, Properties.Resources.FRAMEWORK_HELP_FMEA);
					}
					return true;

				case FrameworkMenuItems.HelpContents:
					if (this._taskWindow.Type == AnalysisType.RCM)
					{
						ShowHelp(HelpNavigator.Index, Properties.Resources.FRAMEWORK_HELP_RCM);
					}
					else if (this._taskWindow.Type == AnalysisType.FMEA)
					{
						ShowHelp(HelpNavigator.Index, Properties.Resources.FRAMEWORK_HELP_FMEA);
					}
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Shared by F1 on the form and on the task window.
		/// </summary>
		private void SetUpForm_HelpRequested(object sender, HelpEventArgs e)
		{
			this.ShowContextHelp();

			//This prevents the parent form's HelpRequested event from firing
			e.Handled = true;
		}

		private void taskWindow_OnHelpClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			this.ShowContextHelp();
		}

		/// <summary>
		/// Team help depends on RCM or FMEA, equipment help uses one topic for both; for any other
		/// node type an empty topic is passed.
		/// </summary>
		public void ShowContextHelp()
		{
			string helpFileId = string.Empty;

			switch (_type)
			{
				case NodeType.Team:
					if (this._taskWindow.Type == AnalysisType.RCM)
					{
						helpFileId = Properties.Resources.TEAM_SETUP_HELP_TOPIC;
					}
					else if (this._taskWindow.Type == AnalysisType.FMEA)
					{
						helpFileId = Properties.Resources.TEAM_SETUP_HELP_TOPIC_FMEA;
					}
					break;
				case NodeType.Equipment:
					helpFileId = Properties.Resources.EQUIPMENT_SETUP_HELP_TOPIC;
					break;
				default:
					break;
			}

			this.ShowHelp(HelpNavigator.Topic, helpFileId);
		}

		/// <summary>
		/// Downloads the help file first when it is missing locally, then opens it with the given
		/// navigator and topic.
		/// </summary>
		private void ShowHelp(HelpNavigator type, string topic)
		{
			string helpFile = Properties.Resources.HELP_PATH;

			//If the help file doesn't exist, try to download it
			if (!File.Exists(helpFile))
			{				
				BeldaviaApplicationContext.Current.DownloadFile(helpFile);
			}

			Help.ShowHelp(this, helpFile, type, topic);
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetUpForm));
			this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.siteMap1 = new Beldavia.RCM.Controls.SiteMap();
			this.resultGridControl1 = new Beldavia.Registry.ResultGrid.ResultGridControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// beldaviaFormHeader1
			// 
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).AccessibleDescription = resources.GetString("beldaviaFormHeader1.AccessibleDescription");
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).AccessibleName = resources.GetString("beldaviaFormHeader1.AccessibleName");
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("beldaviaFormHeader1.Anchor")));
			((System.Windows.Forms.ScrollableControl)(this.beldaviaFormHeader1)).AutoScroll = ((bool)(resources.GetObject("beldaviaFormHeader1.AutoScroll")));
			((System.Windows.Forms.ScrollableControl)(this.beldaviaFormHeader1)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.AutoScrollMargin")));
			((System.Windows.Forms.ScrollableControl)(this.beldaviaFormHeader1)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.AutoScrollMinSize")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).BackColor = ((System.Drawing.Color)(resources.GetObject("beldaviaFormHeader1.BackColor")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("beldaviaFormHeader1.BackgroundImage")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("beldaviaFormHeader1.Dock")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).Enabled = ((bool)(resources.GetObject("beldaviaFormHeader1.Enabled")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).Font = ((System.Drawing.Font)(resources.GetObject("beldaviaFormHeader1.Font")));
			this.beldaviaFormHeader1.HeaderText = resources.GetString("beldaviaFormHeader1.HeaderText");
			this.beldaviaFormHeader1.HelperText = resources.GetString("beldaviaFormHeader1.HelperText");
			this.beldaviaFormHeader1.HideIcon = ((bool)(resources.GetObject("beldaviaFormHeader1.HideIcon")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("beldaviaFormHeader1.ImeMode")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).Location = ((System.Drawing.Point)(resources.GetObject("beldaviaFormHeader1.Location")));
			this.beldaviaFormHeader1.ModuleIconToUse = ((Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader.ModuleIcon)(resources.GetObject("beldaviaFormHeader1.ModuleIconToUse")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).Name = "beldaviaFormHeader1";
			((Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaUserControl)(this.beldaviaFormHeader1)).OverrideBeldaviaStyle = true;
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("beldaviaFormHeader1.RightToLeft")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).Size = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.Size")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).TabIndex = ((int)(resources.GetObject("beldaviaFormHeader1.TabIndex")));
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).TabStop = false;
			((System.Windows.Forms.Control)(this.beldaviaFormHeader1)).Visible = ((bool)(resources.GetObject("beldaviaFormHeader1.Visible")));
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
			// resultGridControl1
			// 
			((System.Windows.Forms.Control)(this.resultGridControl1)).AccessibleDescription = resources.GetString("resultGridControl1.AccessibleDescription");
			((System.Windows.Forms.Control)(this.resultGridControl1)).AccessibleName = resources.GetString("resultGridControl1.AccessibleName");
			this.resultGridControl1.AllowMultiSelect = false;
			((System.Windows.Forms.Control)(this.resultGridControl1)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resultGridControl1.Anchor")));
			((System.Windows.Forms.ScrollableControl)(this.resultGridControl1)).AutoScroll = ((bool)(resources.GetObject("resultGridControl1.AutoScroll")));
			((System.Windows.Forms.ScrollableControl)(this.resultGridControl1)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("resultGridControl1.AutoScrollMargin")));
			((System.Windows.Forms.ScrollableControl)(this.resultGridControl1)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("resultGridControl1.AutoScrollMinSize")));
			((System.Windows.Forms.Control)(this.resultGridControl1)).BackColor = ((System.Drawing.Color)(resources.GetObject("resultGridControl1.BackColor")));
			((System.Windows.Forms.Control)(this.resultGridControl1)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resultGridControl1.BackgroundImage")));
			this.resultGridControl1.CommandText = "";
			((System.Windows.Forms.Control)(this.resultGridControl1)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resultGridControl1.Dock")));
			((System.Windows.Forms.Control)(this.resultGridControl1)).Enabled = ((bool)(resources.GetObject("resultGridControl1.Enabled")));
			((System.Windows.Forms.Control)(this.resultGridControl1)).Font = ((System.Drawing.Font)(resources.GetObject("resultGridControl1.Font")));
			((System.Windows.Forms.Control)(this.resultGridControl1)).ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)(this.resultGridControl1)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resultGridControl1.ImeMode")));
			((System.Windows.Forms.Control)(this.resultGridControl1)).Location = ((System.Drawing.Point)(resources.GetObject("resultGridControl1.Location")));
			((System.Windows.Forms.Control)(this.resultGridControl1)).Name = "resultGridControl1";
			((Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaUserControl)(this.resultGridControl1)).OverrideBeldaviaStyle = false;
			this.resultGridControl1.PrintFooter = "";
			this.resultGridControl1.PrintHeader = "";
			((System.Windows.Forms.Control)(this.resultGridControl1)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resultGridControl1.RightToLeft")));
			this.resultGridControl1.RowsetMode = Beldavia.Core.DataManager.RowsetMode.OpenForUpdate;
			((System.Windows.Forms.Control)(this.resultGridControl1)).Size = ((System.Drawing.Size)(resources.GetObject("resultGridControl1.Size")));
			((System.Windows.Forms.Control)(this.resultGridControl1)).TabIndex = ((int)(resources.GetObject("resultGridControl1.TabIndex")));
			this.resultGridControl1.Url = null;
			((System.Windows.Forms.Control)(this.resultGridControl1)).Visible = ((bool)(resources.GetObject("resultGridControl1.Visible")));
			this.resultGridControl1.FocusedRowChanged += new Beldavia.Registry.Grids.Common.FocusedRowChangedEventHandler(this.resultGridControl1_FocusedRowChanged);
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.siteMap1);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = resources.GetString("panel2.AccessibleDescription");
			this.panel2.AccessibleName = resources.GetString("panel2.AccessibleName");
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.resultGridControl1);
			this.panel2.Controls.Add(this.beldaviaFormHeader1);
			this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
			this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
			this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
			this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
			this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
			this.panel2.Name = "panel2";
			this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
			this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
			this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
			this.panel2.Text = resources.GetString("panel2.Text");
			this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
			// 
			// SetUpForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SetUpForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.SetUpForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Links the physical asset picked in a finder to the equipment row selected in the grid,
		/// after making the analysis site and the asset's site agree; only the first selected
		/// record is used.
		/// </summary>
		private void _taskWindow_OnLinkExistingClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			
			try
			{
				Beldavia.RCM.Controls.LinkEquipmentFinder linkFinder = new Beldavia.RCM.Controls.LinkEquipmentFinder(this._document.Entity.ApplicationUser);
				linkFinder.Show();

				if (linkFinder.DialogResult == DialogResult.OK && linkFinder.SelectedRecords != null)  
				{
					// If Ok is returned from the finder, the selected asset is linked 
					//to the equipment selected in the Grid.
				
					Beldavia.Core.DataManager.Entity foundEnt = Beldavia.Core.DataManager.Entity.ExistingEntity(this._document.Entity.Session, linkFinder.SelectedRecords[0].EntityKey);
					
					//at first, we need to check if the site was evaluated.
					if (this._document.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value == System.DBNull.Value)
					{
						//search asset's site. We get just one site and skip others
						Beldavia.Core.DataManager.RelationshipCollection assetToSiteRelationships = foundEnt.Relationships.Find(Beldavia.Core.DataManager.RelationshipProperty.FamilyId, "MIR_HSSTREF");
						//if not found, we need to get relationship from session
						if (assetToSiteRelationships.Count == 0 && (!foundEnt.IsNew))
						{
							// Relationships of this family were not in memory, so they are loaded
							// for a stored entity and searched again.
							Beldavia.Core.Metadata.RelationshipFamily rf = (Beldavia.Core.Metadata.RelationshipFamily) _reader.RelationshipFamilies.FindItem("MIR_HSSTREF");
							foundEnt.LoadFamilyRelationships(rf, true);
							assetToSiteRelationships = foundEnt.Relationships.Find(Beldavia.Core.DataManager.RelationshipProperty.FamilyId, "MIR_HSSTREF");
						}
						// An asset with no site leaves the analysis site empty and is still
						// linked, unless the analysis uses a risk matrix.
						if (assetToSiteRelationships.Count > 0)
						{
							// The first site found becomes the analysis site.
							this._document.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value = assetToSiteRelationships[0].Successor.Key;
						}
						else if (_document.UsesRiskMatrix())
						{
							// With a risk matrix an asset without a site stops linking with an
							// error.
							throw new BeldaviaException(string.Format(Beldavia.RCM.UI.Properties.Resources.ERR_ASSET_SITE_NOT_SPECIFIED, foundEnt.ID));
						}
					}
					else
					{
						// A null site skips the containment check and the asset is linked.
						Beldavia.Common.SiteReference.Client.SiteReference site = Beldavia.Common.SiteReference.Client.SiteReference.LoadExisting(
							_document.Entity.Session, System.Convert.ToInt64(this._document.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value));
						if ((site != null) && (! site.SiteContainsAsset(foundEnt)) )
						{
							throw new BeldaviaException(string.Format(Beldavia.RCM.UI.Properties.Resources.ERR_ASSET_SITE_MISMATCH, foundEnt.ID, site.Name));
						}
					}
					// Column 0 of the selected row is the equipment key; with no selection
					// GetSelectedRows returns null, and the resulting exception ends in the
					// ErrorDialog below.
					Beldavia.RCM.Client.Equipment equip = this._document.Equipment.Find(System.Convert.ToInt64(this.resultGridControl1.GetSelectedRows().Rows[0][0]));
					
					equip.PhysicalAsset = foundEnt;
					// Assigning PhysicalAsset alone is not saved; SaveImmediate writes it before
					// the grid reloads.
					equip.SaveImmediate();

					// Sets the same flags FocusedRowChanged gives a row that now has a linked
					// asset.
					this._taskWindow.LinkExistingEnabled = false;
					this._taskWindow.ViewEquipmentEnabled = true;

					this.RefreshResults();
				}
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this); 
			}
		}
		/// <summary>
		/// Keeps the task flags in step with the selection: with a row selected, Link Existing is
		/// on only when column 1 is DBNull or 0, and View Equipment only when it holds a key, e.g.
		/// PredKey 55 enables View and disables Link.
		/// </summary>
		private void resultGridControl1_FocusedRowChanged(object sender, Beldavia.Registry.Grids.Common.FocusedRowEventArgs e)
		{
			try
			{
				if (this.resultGridControl1.GetSelectedRows() != null)
				{
					this._taskWindow.EditEnabled = true;
					this._taskWindow.RemoveEnabled = true;
					this._taskWindow.EvaluationEnabled = true;
      
					DataRow selectedRow = this.resultGridControl1.GetSelectedRows().Rows[0];
					long entityKey = 0;

					if (selectedRow[PHYS_EQUIPMENT_KEY_COLUMN] != DBNull.Value)
					{
						entityKey = Convert.ToInt64(selectedRow[PHYS_EQUIPMENT_KEY_COLUMN]);
					}

					if (entityKey == 0)
					{
						this._taskWindow.LinkExistingEnabled = true;
						this._taskWindow.ViewEquipmentEnabled = false;
					}
					else
					{
						this._taskWindow.LinkExistingEnabled = false;
						this._taskWindow.ViewEquipmentEnabled = true;
					}
				}
				else
				{
					this._taskWindow.EditEnabled = false;
					this._taskWindow.RemoveEnabled = false;
					this._taskWindow.EvaluationEnabled = false;
				}
			}
			catch (Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		/// <summary>
		/// Opens the linked asset in Record Manager; both key columns must be non-null, e.g. key
		/// 55, family 9, RCM gives "...EntityKey=55&amp;FamilyKey=9&amp;DatasheetID=MI RCM
		/// Equipment".
		/// </summary>
		private void _taskWindow_OnViewEquipmentClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				DataRow drSelected = this.resultGridControl1.GetSelectedRows().Rows[0];
				
				if ((drSelected[PHYS_EQUIPMENT_KEY_COLUMN] != DBNull.Value) && (drSelected[PHYS_EQUIPMENT_FAMILY_KEY_COLUMN] != DBNull.Value))
				{
					long entityKey = Convert.ToInt64(drSelected[PHYS_EQUIPMENT_KEY_COLUMN]);
					long familyKey = Convert.ToInt64(drSelected[PHYS_EQUIPMENT_FAMILY_KEY_COLUMN]);

					string url = "beldavia://Registry/RecordManager?EntityKey={0}&FamilyKey={1}&DatasheetID=MI {2} Equipment"; 

					url = string.Format(url, entityKey.ToString(), familyKey.ToString(), this._taskWindow.Type.ToString() );
					BeldaviaApplicationContext.Current.Navigate(url);
				}
				else
				{
					BeldaviaMsgBox.Show(Beldavia.RCM.UI.Properties.Resources.ERR_NO_LINKED_ASSET,
						Beldavia.RCM.UI.Properties.Resources.HEADER_NO_LINKED_ASSET,
						BeldaviaMsgBoxButtons.OK,
						BeldaviaMsgBoxIcon.Question,
						MESSAGE_BOX_WIDTH,
						BeldaviaMsgBoxButton.OK);
				}
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
	
		/// <summary>
		/// The finder is given the analysis key and family, the team-member family key and the
		/// has-team-member relationship key; each selected record becomes a TeamMember saved one by
		/// one, and the grid reloads once after the loop.
		/// </summary>
		private void _taskWindow_OnAddExistingTeamMemberClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				RelationshipFamily hasTeamMemberData = (RelationshipFamily)_reader.RelationshipFamilies.FindItem(Properties.Resources.HAS_TEAMMEMBER_RELATIONSHIP_ID);
				EntityFamily teamMemberData = (EntityFamily)_reader.EntityFamilies.FindItem(Properties.Resources.TEAM_FAMILY_ID);

				Beldavia.RCM.Controls.LinkExistingFinder existingFinder = new LinkExistingFinder(
					_document.Entity.ApplicationUser,
					_document.Entity.Key,
					_document.Entity.Family.Key,
					teamMemberData.Key,
					hasTeamMemberData.Key);
				
				existingFinder.Title = Properties.Resources.TEAM_MEMBER_FINDER_TITLE;
				existingFinder.Show();

				if (existingFinder.DialogResult == DialogResult.OK && existingFinder.SelectedRecords != null)  
				{
					// If Ok is returned from the finder, a team member of the analysis 
					//is created for each selected [MI_HR] record.
					for (int i=0;i<existingFinder.SelectedRecords.Length;i++)
					{
						TeamMember member = TeamMember.CreateNew(_document, existingFinder.SelectedRecords[i].EntityKey);
						// If a save throws partway, members saved earlier stay saved and the
						// reload is skipped.
						member.SaveImmediate();
					}

					this.RefreshResults();
				}
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		/// <summary>
		/// Looks up the selected row's member by its key in column 0 and opens it through
		/// EditTeamMember.
		/// </summary>
		private void _taskWindow_OnEditTeamMemberClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				if (this.resultGridControl1.GetSelectedRows() != null)
				{
					long entityKey = Convert.ToInt64(this.resultGridControl1.GetSelectedRows().Rows[0][ENTITY_KEY_COLUMN]);
					
					TeamMember member = this._document.Team.Find(entityKey);

					this.EditTeamMember(member);
				}
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		
		/// <summary>
		/// Opens the datasheet for the a TeamMember so it can be edited.
		/// </summary>
		/// <param name="member">The TeamMember whose datasheet should be opened.</param>
		private void EditTeamMember(TeamMember member)
		{
			// OK saves and reloads the grid; Cancel undoes the entity's edits; any other result
			// leaves the edits neither saved nor undone.
			DatasheetDialog dialog = new DatasheetDialog();
			dialog.Initialize(member.Entity);
			dialog.Title = Beldavia.RCM.UI.Properties.Resources.EDIT_TEAM_MEMBER_DATASHEET_TITLE;
			dialog.HelperText = Beldavia.RCM.UI.Properties.Resources.EDIT_TEAM_MEMBER_DATASHEET_HELPER_TXT;
			dialog.Size = new Size(800,600);

			DialogResult clickedButton = dialog.ShowDialog();

			if (clickedButton == DialogResult.OK)
			{
				member.SaveImmediate();

				this.RefreshResults();
			}
			else if (clickedButton == DialogResult.Cancel)
			{
				member.Entity.Undo();
			}

		}
		/// <summary>
		/// Builds the same URL as EQUIPMENT_URL by concatenation.
		/// </summary>
		private void _taskWindow_OnGotoEquipmentClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			BeldaviaApplicationContext.Current.Navigate("beldavia://RCM/List?Analysis=" + this._document.Entity.Key + "&ListType=Equipment");
		}
		private void _taskWindow_OnNewTeamMemberClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				// Key 0 creates a fresh record; OK saves it, and every other dialog result deletes
				// it.
				TeamMember member = TeamMember.CreateNew(this._document,0);
				DatasheetDialog dialog = new DatasheetDialog();
				dialog.Initialize( member.Entity);
				dialog.Title = Beldavia.RCM.UI.Properties.Resources.CREATE_TEAM_MEMBER_DATASHEET_TITLE;
				dialog.HelperText = Beldavia.RCM.UI.Properties.Resources.CREATE_TEAM_MEMBER_DATASHEET_HELPER_TXT;
				dialog.Size = new Size(800,600);
				DialogResult clickedButton = dialog.ShowDialog();

				if (clickedButton == DialogResult.OK)
				{
					member.SaveImmediate();	
					this.RefreshResults();
				}
				else
				{
					member.Delete();
				}
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		/// <summary>
		/// Deletes only after a Yes on the confirmation box.
		/// </summary>
		private void _taskWindow_OnRemoveTeamMemberClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				if (this.resultGridControl1.GetSelectedRows() != null)
				{					
					BeldaviaMsgBoxButton msgResult =  BeldaviaMsgBox.Show( Beldavia.RCM.UI.Properties.Resources.TEAM_MEMBER_DELETE_CONFIRMATION_MSG,
						Beldavia.RCM.UI.Properties.Resources.TEAM_MEMBER_DELETE_CONFIRMATION_HDR,
						BeldaviaMsgBoxButtons.YesNo,
						BeldaviaMsgBoxIcon.Warning, 
						MESSAGE_BOX_WIDTH, 
						BeldaviaMsgBoxButton.Yes);

					if (msgResult == BeldaviaMsgBoxButton.Yes)
					{
						long entityKey = Convert.ToInt64(this.resultGridControl1.GetSelectedRows().Rows[0][ENTITY_KEY_COLUMN]);
					
						TeamMember member = this._document.Team.Find(entityKey);

						member.Delete();

						this.RefreshResults();

						// These run after RefreshResults, so they override the flags PopulateGrid
						// set from the reloaded grid.
						this._taskWindow.EditEnabled = false;
						this._taskWindow.RemoveEnabled = false;
					}
				}
			}
			catch (Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		/// <summary>
		/// Shows the Send To menu at the cursor's height and at the task window's right edge minus
		/// MENU_OFFSET; nothing happens when the analysis has no entity.
		/// </summary>
		private void _taskWindow_OnSendToClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			Entity entity = this._document.Entity;
			
			if (entity != null)
			{
				Point pos = Control.MousePosition;
				pos = _taskWindow.PointToClient(pos);
				pos.X = this._taskWindow.Width + MENU_OFFSET;

				ContextMenu cmenu = new ContextMenu();
				cmenu.MenuItems.AddRange(this.GetSendToMenuItems(entity));
				cmenu.Show(this._taskWindow, pos);
			}
		}
		/// <summary>
		/// The menu gets the current list's URL for the analysis key and a caption filled with the
		/// analysis type name and the analysis record ID.
		/// </summary>
		private System.Windows.Forms.MenuItem[] GetSendToMenuItems(Entity rootEnt)
		{
			if (this._type == NodeType.Equipment)
			{
				return SendToManager.CreateMenuItems(rootEnt.ApplicationUser,
					string.Format(EQUIPMENT_URL, rootEnt.Key),
					string.Format(string.Format(Beldavia.RCM.UI.Properties.Resources.EQUIPMENT_SEND_TO, this._taskWindow.Type.ToString(), this._document.Entity.ID)));
			}
			else
			{
				return SendToManager.CreateMenuItems(rootEnt.ApplicationUser,
					string.Format(TEAM_MEMBERS_URL, rootEnt.Key),
					string.Format(string.Format(Beldavia.RCM.UI.Properties.Resources.TEAM_MEMBERS_SEND_TO, this._taskWindow.Type.ToString(), this._document.Entity.ID)));
			}
		}
		/// <summary>
		/// Copies equipment chosen in a finder into this analysis; the final false argument is
		/// passed through to the finder.
		/// </summary>
		private void _taskWindow_OnCopyExistingEquipmentClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				RelationshipFamily analysisHasEquipment = (RelationshipFamily)_reader.RelationshipFamilies.FindItem(Properties.Resources.ANALYSIS_HAS_RCMFMEA_EQUIPMENT);
				EntityFamily analysisData = (EntityFamily)_reader.EntityFamilies.FindItem(Properties.Resources.EQUIPMENT_FAMILY_ID);

				Beldavia.RCM.Controls.LinkExistingFinder existingFinder = new LinkExistingFinder(
					_document.Entity.ApplicationUser,
					_document.Entity.Key,
					_document.Entity.Family.Key,
					analysisData.Key,
					analysisHasEquipment.Key,
					false);
				existingFinder.Title = Properties.Resources.EQUIPMENT_FINDER_TITLE;
				existingFinder.Show();

				if (existingFinder.DialogResult == DialogResult.OK && existingFinder.SelectedRecords != null)  
				{
					// If Ok is returned from the finder, each selected equipment is copied 
					//and the copy is added to the analysis.
					for (int i=0;i<existingFinder.SelectedRecords.Length;i++)
					{
						// The analysis's own in-memory equipment is preferred; otherwise the
						// record is loaded from the session.
						Beldavia.RCM.Client.Equipment foundEquip =
							this._document.Equipment.Find(existingFinder.SelectedRecords[i].EntityKey);

						if (foundEquip == null)
						{
							Entity foundEnt = Entity.ExistingEntity(
								this._document.Entity.Session,
								existingFinder.SelectedRecords[i].EntityKey);
							foundEquip = Beldavia.RCM.Client.Equipment.LoadExisting(foundEnt);
						}

						Beldavia.RCM.Client.Equipment copyEquip = foundEquip.Clone() as Beldavia.RCM.Client.Equipment;
						
						//existing eqpmt should not contain old failure mode
						if (this._analyType == AnalysisType.RCM)
						{
							//no need to remove relationships between eqpmt and risk matrix or risk ranking - we should just delete FMD
							RelationshipCollection coll = copyEquip.Entity.Relationships.Find(RelationshipProperty.FamilyId, "MIR_HRCMFMD");
							foreach (Relationship rel in coll)
							{
								rel.Uncreate();
							}
						}

						// The clone is merged into the analysis before saving, so it is saved as a
						// child of this analysis.
						_document.MergeChild(copyEquip);
						copyEquip.SaveImmediate();
						
					}
					this.RefreshResults();
				}
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this); 
			}
		}
		/// <summary>
		/// Builds the same URL as TEAM_MEMBERS_URL by concatenation.
		/// </summary>
		private void _taskWindow_OnGoToTeamMembersClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			BeldaviaApplicationContext.Current.Navigate("beldavia://RCM/List?Analysis=" + this._document.Entity.Key + "&ListType=Team");
		}
		private void _taskWindow_OnNewEquipmentClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				// Key 0 creates a fresh record; OK saves it, Cancel deletes it, and any other
				// result does neither.
				Beldavia.RCM.Client.Equipment equip = Beldavia.RCM.Client.Equipment.CreateNew(this._document,0);
				DatasheetDialog dialog = new DatasheetDialog();

				Beldavia.Core.Metadata.Family familyData = this._reader.EntityFamilies.FindItem("MI_RCMEQPMT");
				Beldavia.Core.RenderingInfo.Reader.RenderingInfoReader datasheetReader = new RenderingInfoReader(this._document.Entity.ApplicationUser, familyData);
				Beldavia.Core.RenderingInfo.Reader.Datasheet sheetForShow = null;
				// For an analysis that is neither RCM nor FMEA, sheetForShow stays null when
				// passed to Initialize; Find(...)[0] throws when no datasheet has the ID.
				if (this._document is RCMAnalysis)
				{
					sheetForShow = datasheetReader.Datasheets.Find(Beldavia.Core.RenderingInfo.DataClasses.DatasheetProperty.ID, RCM_EQUIPMENT_DATASHEET, true)[0];
				}
				else if (this._document is FMEAAnalysis)
				{
					sheetForShow = datasheetReader.Datasheets.Find(Beldavia.Core.RenderingInfo.DataClasses.DatasheetProperty.ID, FMEA_EQUIPMENT_DATASHEET, true)[0];
				}
				dialog.Initialize(sheetForShow, equip.Entity);
				dialog.Title = Beldavia.RCM.UI.Properties.Resources.CREATE_EQUIPMENT_DATASHEET_TITLE;
				dialog.HelperText = Beldavia.RCM.UI.Properties.Resources.CREATE_EQUIPMENT_DATASHEET_HELPER_TXT;
			    
				DialogResult clickedButton = dialog.ShowDialog();

				if (clickedButton == DialogResult.OK)
				{
					equip.SaveImmediate();
					this.RefreshResults();
                    
				} 
				else if (clickedButton == DialogResult.Cancel)
				{
					equip.Delete();
				}
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		private void _taskWindow_OnRemoveEquipmentClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				if (this.resultGridControl1.GetSelectedRows() != null)
				{
					
					// Uses the wider equipment message box; after Yes the flags are cleared
					// following the reload, as for team members.
					BeldaviaMsgBoxButton msgResult =  BeldaviaMsgBox.Show( Beldavia.RCM.UI.Properties.Resources.EQUIPMENT_DELETE_CONFIRMATION_MSG,
						Beldavia.RCM.UI.Properties.Resources.EQUIPMENT_DELETE_CONFIRMATION_HDR,
						BeldaviaMsgBoxButtons.YesNo,
						BeldaviaMsgBoxIcon.Warning, 
						MESSAGE_BOX_WIDTH_EQUIPMENT, 
						BeldaviaMsgBoxButton.Yes);

					if (msgResult == BeldaviaMsgBoxButton.Yes)
					{						
						long entityKey = Convert.ToInt64(this.resultGridControl1.GetSelectedRows().Rows[0][ENTITY_KEY_COLUMN]);
					
						Beldavia.RCM.Client.Equipment equip = this._document.Equipment.Find(entityKey);

						equip.Delete();

						this.RefreshResults();

						this._taskWindow.EditEnabled = false;
						this._taskWindow.RemoveEnabled = false;
					}
				}
			}
			catch (Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		/// <summary>
		/// Reads the selected row without a null check, so no selection ends in the ErrorDialog; on
		/// OK it writes the evaluation date and event to the equipment record and updates it
		/// without reloading the grid.
		/// </summary>
		private void _taskWindow_OnEvaluationClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				long entityKey = Convert.ToInt64(this.resultGridControl1.GetSelectedRows().Rows[0][ENTITY_KEY_COLUMN]);
				Entity foundEnt = Entity.ExistingEntity(this._document.Entity.ApplicationUser, entityKey);
				
				Beldavia.RCM.Controls.EvaluationSetupForm evalForm = new Beldavia.RCM.Controls.EvaluationSetupForm(foundEnt);
				evalForm.CurrentAnalysisType = this._analyType;
				if (evalForm.ShowDialog() == DialogResult.OK)
				{
					foundEnt.Fields["MI_RCMEQPMT_DATE_EVAL_F"].Value = evalForm.EvaluateDate;
					foundEnt.Fields["MI_RCMEQPMT_EVENT_EVAL_F"].Value = evalForm.EvaluateEvent;
					foundEnt.Update();
				}
			}
			catch (Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}
		/// <summary>
		/// Looks up the selected row's equipment by its key in column 0 and opens it through
		/// EditEquipment.
		/// </summary>
		private void _taskWindow_OnEditEquipmentClicked( object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				if (this.resultGridControl1.GetSelectedRows() != null)
				{
					long entityKey = Convert.ToInt64(this.resultGridControl1.GetSelectedRows().Rows[0][ENTITY_KEY_COLUMN]);
					Beldavia.RCM.Client.Equipment equip = this._document.Equipment.Find(entityKey);
					this.EditEquipment(equip);
				}
			}
			catch(Exception ex)
			{
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// Opens a datasheet for an Equipment.
		/// </summary>
		/// <param name="equipment">The Equipment whose datasheet should be opened.</param>
		private void EditEquipment(Beldavia.RCM.Client.Equipment equipment)
		{
			// Shared with HyperlinkClicked; the FMEA sheet is used for FMEA analyses and the RCM
			// sheet otherwise, read for the application's current user; OK saves and reloads,
			// Cancel undoes edits.
			Beldavia.Core.Metadata.Family familyData = this._reader.EntityFamilies.FindItem("MI_RCMEQPMT");
			Beldavia.Core.RenderingInfo.Reader.RenderingInfoReader datasheetReader = new RenderingInfoReader(BeldaviaApplicationContext.Current.User, familyData);
			Beldavia.Core.RenderingInfo.Reader.Datasheet sheetForShow  = datasheetReader.Datasheets.Find(Beldavia.Core.RenderingInfo.DataClasses.DatasheetProperty.ID, (this._document is FMEAAnalysis) ? FMEA_EQUIPMENT_DATASHEET : RCM_EQUIPMENT_DATASHEET, true)[0];

			DatasheetDialog dialog = new DatasheetDialog();
			dialog.Initialize(sheetForShow ,equipment.Entity );
			dialog.Title = Beldavia.RCM.UI.Properties.Resources.EDIT_EQUIPMENT_DATASHEET_TITLE;
			dialog.HelperText = Beldavia.RCM.UI.Properties.Resources.EDIT_EQUIPMENT_DATASHEET_HELPER_TXT;

			DialogResult clickedButton = dialog.ShowDialog();

			if (clickedButton == DialogResult.OK)
			{
				equipment.SaveImmediate();
				this.RefreshResults();
			}
			else if (clickedButton == DialogResult.Cancel)
			{
				equipment.Entity.Undo();
			}
		}
	}
}
