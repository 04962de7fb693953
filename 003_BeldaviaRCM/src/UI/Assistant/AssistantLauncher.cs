/*
 * Opens analysis setup pages and entity edit dialogs from launch URLs. ProcessUrl reads the
 * Analysis, ListType and Action parameters. When Action is "Edit" it shows a modal datasheet
 * dialog for the entity named by EntityKey, then refreshes a SetUpForm if one is active. Otherwise
 * it loads the analysis named by Analysis and opens a SetUpForm whose node type comes from
 * GetNodeType. An Equipment list on an FMEA analysis gets an error message box instead of a page,
 * and every exception is caught and shown in an error dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Protocol;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.RenderingInfo.DataClasses;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.RCM.Client;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Framework;
using Beldavia.RCM.UI.Properties;
using Resources = Beldavia.RCM.UI.Properties.Resources;

namespace Beldavia.RCM.UI.Assistant
{
	public class AssistantLauncher : IBeldaviaUrlLaunchable
	{
        private const string ASSEMBLY_RESOURCE = "Beldavia.RCM.UI.Assistant.Resources";
        private const int MESSAGE_BOX_WIDTH = 450;
        private const string LIST_TYPE = "ListType";
        private const string ANALYSIS_KEY = "Analysis";
        private const string TEAM_FAMILY = "Team";
        private const string EQUIPMENT_FAMILY = "Equipment";
        private const string ACTION_KEY = "Action";
        private const string EDIT_ACTION = "Edit";
        /// <summary>
        /// Static, so one table is shared by all instances, and each new instance replaces it with
        /// an empty one.
        /// </summary>
        private static Hashtable _rcmDocment;

		public AssistantLauncher()
		{
            _rcmDocment = new Hashtable();
		}

		#region IBeldaviaUrlLaunchable

		void IBeldaviaUrlLaunchable.ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
		{
			try
			{
                BeldaviaUri uri = new BeldaviaUri(url);
                string analysisKey = uri.Parameters[ANALYSIS_KEY];
                string _listType = uri.Parameters[LIST_TYPE];
                string _action = uri.Parameters[ACTION_KEY];
                NodeType _nodeType = this.GetNodeType(_listType);
                // A missing Action parameter makes _action null, which matches no case and takes
                // the default branch.
                switch (_action)
                {
                    case EDIT_ACTION:
                        DatasheetDialog datasheetDialog = new DatasheetDialog();
                        // Exact, case-sensitive match on the resource path picks the fixed
                        // equipment datasheet found by its label (first match taken); any other
                        // path initialises the dialog from the record alone.
                        if (uri.ResourceIdentifier == "RCM/List")
                        {
                            MetadataReader metadataReader = MetadataReader.CreateInstance(BeldaviaApplicationContext.Current.User);
                            Family family = metadataReader.EntityFamilies.FindItem("MI_RCMEQPMT");
                            RenderingInfoReader reader = new RenderingInfoReader(BeldaviaApplicationContext.Current.User, family);
                            Datasheet dataSheetDocument = null;
                            dataSheetDocument = reader.Datasheets.Find(DatasheetProperty.Label, "MI RCM Equipment", true)[0];
                            // EntityKey goes through Convert.ToInt64, so a non-numeric value
                            // throws FormatException, which the outer catch shows.
                            datasheetDialog.Initialize(dataSheetDocument, (DataRecord)Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, Convert.ToInt64(uri.Parameters["EntityKey"])));
                        }
                        else
                        {
                            datasheetDialog.Initialize((DataRecord)Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, Convert.ToInt64(uri.Parameters["EntityKey"])));
                        }
                        // Only team member and equipment records get a custom title and helper
                        // text; other families keep what the dialog already has.
                        if (((MetadataCollectionItem)datasheetDialog.DataRecord.Family).ID == "MI Human Resource")
                        {
                            datasheetDialog.Title = Resources.EDIT_TEAM_MEMBER_DATASHEET_TITLE;
                            datasheetDialog.HelperText = Resources.EDIT_TEAM_MEMBER_DATASHEET_HELPER_TXT;
                        }
                        else if (((MetadataCollectionItem)datasheetDialog.DataRecord.Family).ID == "MI_RCMEQPMT")
                        {
                            datasheetDialog.Title = Resources.EDIT_EQUIPMENT_DATASHEET_TITLE;
                            datasheetDialog.HelperText = Resources.EDIT_EQUIPMENT_DATASHEET_HELPER_TXT;
                        }
                        // ShowDialog blocks until the dialog closes, so the refresh below runs
                        // after any edit.
                        datasheetDialog.ShowDialog();
                        if (frameworkWindow.ActiveControl is SetUpForm)
                        {
                            ((SetUpForm)frameworkWindow.ActiveControl).RefreshResults();
                        }
                        break;

                    default:
                        // A missing Analysis parameter becomes key 0 here, because Convert.ToInt64
                        // returns 0 for null.
                        Entity entity = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, Convert.ToInt64(analysisKey));
                        // Enum.Parse is case-sensitive by default, so the stored type must spell
                        // an enum name exactly, e.g. "FMEA"; anything else throws
                        // ArgumentException and ends in the error dialog.
                        AnalysisType analysisType = (AnalysisType)Enum.Parse(typeof(AnalysisType), entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value.ToString());
                        AnalysisBase analysisBase = AnalysisBase.LoadExisting(BeldaviaApplicationContext.Current.User, Convert.ToInt64(analysisKey));
                        // Only the Equipment list is refused, and only for FMEA analyses; Team and
                        // any other list type open the setup page for either analysis type.
                        if (_listType == EQUIPMENT_FAMILY)
                        {
                            if (analysisType == AnalysisType.FMEA)
                            {
                                BeldaviaMsgBox.Show(Resources.INVALID_URL, Resources.INVALID_URL,
                                    BeldaviaMsgBoxButtons.OK,
                                    BeldaviaMsgBoxIcon.Error, MESSAGE_BOX_WIDTH, BeldaviaMsgBoxButton.Left);
                            }
                            else
                            {
                                frameworkWindow.ActivateNewPage(new SetUpForm(_nodeType, analysisBase, analysisType), url);
                            }
                        }
                        else
                        {
                            frameworkWindow.ActivateNewPage(new SetUpForm(_nodeType, analysisBase, analysisType), url);
                        }
                        break;
                }
			}
			catch (Exception exception)
			{
				var dialog = new ErrorDialog { Exception = exception };
				dialog.ShowDialog(BeldaviaApplicationContext.Current.ActiveFrameworkWindow);
			}
        }

        /// <summary>
        /// Maps "Team" to NodeType.Team and every other value to NodeType.Equipment, including
        /// "Equipment", null and unknown text.
        /// </summary>
        private NodeType GetNodeType(string family)
        {
            NodeType _nodeType = NodeType.Equipment; ;
            switch (family)
            {
                case TEAM_FAMILY:
                    _nodeType = NodeType.Team;
                    break;
                case EQUIPMENT_FAMILY:
                    _nodeType = NodeType.Equipment;
                    break;
                default:
                    break;
            }
            return _nodeType;
        }
		#endregion
	}
}
