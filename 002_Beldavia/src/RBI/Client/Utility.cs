using System;
using System.Data;
using Beldavia.Core.Security;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.SystemCodes;
using Beldavia.Core.SystemCodes.DataClasses;
using Beldavia.Registry.Finder;
using Beldavia.RBI.Common;
using Beldavia.Core.Metadata;
using Beldavia.RBI.Client.Properties;
using Beldavia.Registry.Framework;
using Beldavia.Core.IO.File;
using System.Windows.Forms;
using Beldavia.Core.SystemConfiguration;
using System.Collections.Generic;
using Beldavia.Core.Grid.GridPreferences.DataClasses;

namespace Beldavia.RBI.Client
{
	/// <summary>
	/// This class contains all the utilities and reusable variables that are used on this RBI Client.
	/// </summary>
	internal class Utility
	{
		#region Constants

		/// <summary>
		/// Family and relationship IDs used in record lookups. These are identifiers and must match
		/// the metadata exactly; they are not display text.
		/// </summary>
		public const string RBISYSTEM_FAM_ID                        = "MI_RBiSYS00";
		public const string ANALYSIS_FAM_ID                         = "MI_MRBIANAL";
		public const string CONSE_EVAL_FAM_ID                       = "MI_CRCOEVAL";
		public const string POT_DEG_MECH_FAM_ID                     = "MI_PTDEMECH";
        /// <summary>
        /// DM_FAMILY_ID and RBI_DEG_MECH_FAM_ID hold the same family ID, so changing one without
        /// the other makes two lookups disagree.
        /// </summary>
        public const string DM_FAMILY_ID                            = "MI_RBDEMECH";
		public const string RBI_DEG_MECH_EVAL_FAM_ID				= "MI_RBDEMEEV";		
		public const string RBI_DEG_MECH_FAM_ID                     = "MI_RBDEMECH";
		public const string HAS_POT_DEG_MECH_REL_FAM_ID             = "MIR_HSPODEME";
		public const string HAS_RBICOMPONENTS_REL_FAMILY_ID         = "MIR_HSRBICMP";
		public const string HAS_RBISYSTEMS_REL_FAMILY_ID			= "MIR_HSRBISYS";
		public const string HAS_RBI_RECOMMENDATIONS_REL_FAM_ID		= "MI Has Recommendations";
		public const string HAS_RBI_ANALYSIS_REL_FAM_ID				= "MIR_RBICRAN";
		public const string MI_RECOMMENDATION_FAMILY_ID				= "MI_RBIRECOM";
		public const string MI_HAS_CONSEQEVAL						= "MIR_HSCONEVA";
		public const string MI_HAS_DEGMECHEVAL						= "MIR_HSRBIDME";
		public const string IS_BASED_ON_RBI_DEGMECH					= "MIR_IRBIDMC";
		public const string IMPLEMENTSSTRATEGY						= "MIR_IMPLSTR";

        /// <summary>
        /// State IDs in the approval workflow, compared as exact strings.
        /// </summary>
        public const string MI_SUBMITFORAPPROVAL                    = "MI_SUBMITFORAPPROVAL";
        public const string MI_PENDINGAPPROVAL                      = "MI_PENDINGAPPROVAL";
        public const string MI_UNDERDEVELOPMENT                     = "MI_UNDERDEVELOPMENT";
        public const string MI_APPROVED                             = "MI_APPROVED";
        /// <summary>
        /// The what-if state has a reserved ID, distinct from the normal workflow states.
        /// </summary>
        public const string MI_WHATIF = "MI_RESERVED_WHATIF";
        public const string MI_CREATED = "MI_CREATED";
        public const string MI_ACCEPTED = "MI_ACCEPTED";
        public const string MI_IMPLEMENTED = "MI_IMPLEMENTED";

        public const string MI_IMPLEMENTED_CAPTION = "Implemented";
        public const string MI_APPROVED_CAPTION = "Approved";

		/// <summary>
		/// Specifies the field name of the ID field.
		/// </summary>
		public const string MI_CRITANAL_TURNAROUND_ID_C = "MI_CRITANAL_TURNAROUND_ID_C";

		/// <summary>
		/// Specifies the field name of Turn Around Date field.
		/// </summary>
		public const string MI_CRITANAL_TURN_AROUN_DATE_D = "MI_CRITANAL_TURN_AROUN_DATE_D";

    	/// <summary>
		/// Indicator label that informs of unknown state of required data
		/// </summary>
    	public const string IndicatorCaptionUnknown="None";
		
		/// <summary>
		/// Indicator label that informs of Created Analysis record
		/// </summary>
		public const string IndicatorCaptionAnalysisCreated = "Analysis Created";
		
		/// <summary>
		/// Indicator label that informs of Completed Analysis
		/// </summary>
        public const string IndicatorCaptionAnalysisCompleted = "Analysis Completed";
		
		/// <summary>
		/// Indicator label that informs if the Strategy Status is set to Draft
		/// </summary>
		public const string IndicatorCaptionStrategyDraft = "Strategy Draft";

        /// <summary>
        /// Indicator label that informs if the Strategy Status is set to Active
        /// </summary>
        public const string IndicatorCaptionStrategyActive = "Strategy Active";

        /// <summary>
        /// Indicator label that informs if the Strategy Status is set to Modified
        /// </summary>
        public const string IndicatorCaptionStrategyModified = "Strategy Modified";

		/// <summary>
		/// Indicator label that informs if the Strategy Status is set to Pending Review
		/// </summary>
		public const string IndicatorCaptionStrategyPendingReview = "Strategy Pending Review";
		
		/// <summary>
		/// Indicator label that informs if the Strategy Status is set to Implemented
		/// </summary>
		public const string IndicatorCaptionPackageImplemented = "Strategy Implemented";

		/// <summary>
		/// Specifies Proposed state for Recommendation Records
		/// </summary>
		public const string MI_PROPOSED = "MI_CREATED";
        /// <summary>
        /// Specifies Risk Assessment family
        /// </summary>
        public const string RISK_ASSESSMENT_FAMILY_ID = "MI_RISKASSE";
        /// <summary>
        /// Specifies Relationship between Risk Assessment and Deg Mech Rec record
        /// </summary>
        public const string HAS_UNMITIGATED_RISK = "MIR_HSUNMTR";
        /// <summary>
        /// Specifies Relation between Deg Mech Rec and Risk Assessment record
        /// </summary>
        public const string IS_MITIGATED = "MIR_ISMITIG";

       
        /// <summary>
        /// Specifies Dictionary Entry for Degradation Mechanism
        /// </summary>
        public const string MI_DEGR_MECH_DEG_MECH_C = "MI_DEGR_MECH_DEG_MECH_C";
        /// <summary>
        /// Specifies Dictionary Entry for Degradation Mechanism description
        /// </summary>
        public const string MI_DEGR_MECH_DEG_MECH_DES_C = "MI_DEGR_MECH_DEG_MECH_DES_C";
        /// <summary>
        /// Specifies Dictionary Entry for Unmitigated Risk Rank
        /// </summary>
        public const string MI_DEGRMECH_UNMIT_RISK_RANK_N = "MI_DEGRMECH_UNMIT_RISK_RANK_N";
        /// <summary>
        /// Specifies Dictionary Entry for Unmitigated Financial Risk Rank
        /// </summary>
        public const string MI_DEGRMECH_UNMT_FIN_RSK_RNK_N = "MI_DEGRMECH_UNMT_FIN_RSK_RNK_N";
        /// <summary>
        /// Specifies Dictionary Entry for Unmitigated Driving Risk Rank
        /// </summary>
        public const string MI_DEGRMECH_UNMT_DRV_RSK_RNK_N = "MI_DEGRMECH_UNMT_DRV_RSK_RNK_N";
        /// <summary>
        /// Specifies Dictionary Entry for Unmitigated Risk Category
        /// </summary>
        public const string MI_DEGRMECH_UNMIT_DRIV_RISK_CATG_C = "MI_DEGRMECH_UNMIT_DRIV_RISK_CATG_C";
        /// <summary>
        /// Specifies Dictionary Entry for Unmitigated Risk
        /// </summary>
        public const string MI_DEGRMECH_UNMIT_RISK_N = "MI_DEGRMECH_UNMIT_RISK_N";
        /// <summary>
        /// Specifies Dictionary Entry for Unmitigated Financial Risk
        /// </summary>
        public const string MI_DEGRMECH_UNMIT_FIN_RISK_N = "MI_DEGRMECH_UNMIT_FIN_RISK_N";
        /// <summary>
        /// Specifies  Dictionary Entry for Mitigated Financial Risk
        /// </summary>
        public const string MI_DEGRMECH_MITIG_FINAN_RISK_N = "MI_DEGRMECH_MITIG_FINAN_RISK_N";
        /// <summary>
        /// Specifies Dictionary Entry for Degradation Mechanism Risk
        /// </summary>
        public const string MI_DEGR_MECH_RSK_DEG_MECH_N = "MI_DEGR_MECH_RSK_DEG_MECH_N";
        /// <summary>
        /// Specifies Dictionary Entry for Potential Degradation Mech Id
        /// </summary>
        public const string MI_PTDEMECH_DEG_MECH_ID_C = "MI_PTDEMECH_DEG_MECH_ID_C";
        /// <summary>
        /// Specifies Dictionary Entry for Potential Degradation Mech Description
        /// </summary>
        public const string MI_PTDEMECH_DEG_MECH_DESC_C = "MI_PTDEMECH_DEG_MECH_DESC_C";
        /// <summary>
        /// Specifies Dictionary Entry for Damage Mechanism
        /// </summary>
        public const string MI_RBDEMEEV_DAM_MECH_C = "MI_RBDEMEEV_DAM_MECH_C";
        /// <summary>
        /// Specifies Dictionary Entry for Degradation Mechanism Description
        /// </summary>
        public const string MI_RBDEMEEV_DEG_MEC_DESC_C = "MI_RBDEMEEV_DEG_MEC_DESC_C";
        /// <summary>
        /// Specifies Dictionary Entry for Likelihood Category
        /// </summary>
        public const string MI_RBDEMEEV_LIKE_CAT_C = "MI_RBDEMEEV_LIKE_CAT_C";
        /// <summary>
        /// Consequence evaluation field IDs.
        /// </summary>
        public const string MI_RCONEVAL_EVAL_ID_C = "MI_RCONEVAL_EVAL_ID_C";
        /// <summary>
        /// Specifies Dictionary Entrt for Consequence Category
        /// </summary>
        public const string MI_RCONEVAL_CONS_CAT_C = "MI_RCONEVAL_CONS_CAT_C";
        /// <summary>
        /// Specifies Dictionary Entry for Consequence of Failure
        /// </summary>
        public const string MI_RCONEVAL_COF_N = "MI_RCONEVAL_COF_N";
        /// <summary>
        /// Specifies Dictionary Entry for Risk category
        /// </summary>
        public const string MI_CRITANAL_RSK_CAT_C = "MI_CRITANAL_RSK_CAT_C";
        /// <summary>
        /// Specifies Dictionary Entry for Inspection Priority Unmitigated
        /// </summary>
        public const string MI_CRITANAL_INSPE_PRIOR_UP_N = "MI_CRITANAL_INSPE_PRIOR_UP_N";
        /// <summary>
        /// Specifies Dictionary Entry for Unmitigated Probability of Failure
        /// </summary>
        public const string MI_CRITANAL_PROB_OF_FAIL_UP_C = "MI_CRITANAL_PROB_OF_FAIL_UP_C";
        /// <summary>
        /// Specifies Dictionary Entry for Unmitigated Consequence Category
        /// </summary>
        public const string MI_CRITANAL_CONSE_CATEG_UP_C = "MI_CRITANAL_CONSE_CATEG_UP_C";
        /// <summary>
        /// Specifies Dictionary Entry for Analysis ID
        /// </summary>
        public const string MI_AN_ANALY_ID_CHR = "MI_AN_ANALY_ID_CHR";
        /// <summary>
        /// Data group field ID.
        /// </summary>
        public const string MI_DATA_GRP = "MI_DATA_GRP";
        /// <summary>
        /// Specifies Dictionary Entry for UDC Parent Query.
        /// </summary>
        public const string MI_DATA_MAPQUERY = "MI_MPPG_QRY";
        /// <summary>
        /// Specifies Dictionary Entry for UDC Child Property.
        /// </summary>
        public const string MI_DATA_MAPCOLUMN = "MI_CLMND_PR";

        /// <summary>
        /// Specifies Dictionary Entry for Special Logics Family
        /// </summary>
        public const string SLC_FAM_ID = "MI_STRLOGCS";

        /// <summary>
        /// System code table whose codes are component types. Each code's reference codes list the
        /// damage mechanisms that apply to that type.
        /// </summary>
        public const string PDM_FILTER = "MI_PDM_FILTER";

        /// <summary>
        /// Field on the potential damage mechanism family that the generated search conditions
        /// filter on.
        /// </summary>
        public const string MI_PTDEMECH_DEG_MECH_C = "MI_PTDEMECH_DEG_MECH_C";

        /// <summary>
        /// Token that marks valid potential damage mechanism entries in the filter.
        /// </summary>
        public const string PDM_FILTER_VALID_TOKEN = "_Valid_PDMS";

        /// <summary>
        /// Operator caption. AddSearchConditions also passes the upper-case form as the operator.
        /// </summary>
        public const string CONTAINS = "contains";

        /// <summary>
        /// Search value used when every applicable mechanism is already assigned, so the condition
        /// is still built but has a value to match.
        /// </summary>
        public const string NONE = "NONE";

        /// <summary>
        /// State ID field.
        /// </summary>
        public const string MI_SM_STATE_ID_C = "MI_SM_STATE_ID_C";

        /// <summary>
        /// Specifies Filename of help file Path.
        /// </summary>
        public const string HELP_PATH = "ClientMaster.chm";

        /// <summary>
        /// Specifies filename of RBI Help file.
        /// </summary>
        public const string HELP_RBIURL = "RBI.chm";

        /// <summary>
        /// Specifies file name of RBI Help file with Overview topic path.
        /// </summary>
        public const string HELP_RBI_OVERVIEW = "RBI.chm::/Overview_of_Risk_Based_Inspection.htm";

        /// <summary>
        /// Specifies file name of RBI Help file with Start Page topic path.
        /// </summary>
        public const string HELP_RBI_STARTPAGE = "RBI.chm::/Aspects_of_the_RBI_Start_Page.htm";

        /// <summary>
        /// Specifies file name of RBI Help file with System List Page topic path.
        /// </summary>
        public const string HELP_RBI_SYSTEMLIST = "RBI.chm::/Aspects_of_the_RBI_System_List_Page.htm";

        /// <summary>
        /// Specifies file name of RBI Help file with Component List Page topic path.
        /// </summary>
        public const string HELP_RBI_COMPLIST = "RBI.chm::/Aspects_of_the_RBI_Component_List_Page.htm";

        /// <summary>
        /// Specifies file name of RBI Help file with Unit View Page topic path.
        /// </summary>
        public const string HELP_RBI_UNITVIEW = "RBI.chm::/Aspects_of_the_RBI_Unit_View_-__Functional_Location_Record_ID__Page.htm";

        /// <summary>
        /// Specifies file name of RBI Help file with Component View Page topic path.
        /// </summary>
        public const string HELP_RBI_ASSETVIEW = "RBI.chm::/Aspects_of_the_RBI_Asset_View_-__Asset_Record_ID__Page.htm";

        /// <summary>
        /// Specifies file name of RBI Help file with Manage Recommendations Page topic path.
        /// </summary>
        public const string HELP_MANAGE_RECOMM = "RBI.chm::/Viewing_RBI_Recommendation_Records_for_Multiple_Assets.htm";

        /// <summary>
        /// Specifies file name of RBI Help file with Task Page topic path.
        /// </summary>
        public const string HELP_ADMIN_TASKS = " /RBI.chm::/Aspects_of_the_Administrative_Tasks_Page.htm";
        
        /// <summary>
        /// Specifies file name of RBI Help file with Wizard Page topic path.
        /// </summary>
        public const string WIZARD_HELP = "RBI.chm::/Creating_RBI_Recommendations_Manually.htm";
        
        /// <summary>
        /// Specifies the RBI global preference category.
        /// </summary>
        public const string MI_RBI_GLOBALPREFERENCES_CATEGORY = "MI_RBI_GLOBALPREFERENCES";

        /// <summary>
        /// Specifies the RBI global preference key - Risk Assessment Enabled.
        /// </summary>
        public const string RiskAssessmentEnabled = "Risk Assessment Enabled";

        /// <summary>
        /// Specifies the RBI global preference key - Risk Mitigation Enabled.
        /// </summary>
        public const string RiskMitigationEnabled = "Risk Mitigation Enabled";

        /// <summary>
        /// Specifies the RBI global preference key - Override Calculated Unmitigated Risk Enabled.
        /// </summary>
        public const string OverrideCalculatedUnmitigatedRisk = "Override Calculated Unmitigated Risk Enabled";

        /// <summary>
        /// Specifies the RBI global preference key - ASM integration Enabled.
        /// </summary>
        public const string RBIASMIntegrationEnabled = "RBI ASM Integration Enabled";

        /// <summary>
        /// Specifies Activeproposed State
        /// </summary>
        public const string ACTIVE = "Active";

        /// <summary>
        /// Specifies the state value when the strategy is modified.
        /// </summary>
        public const string MODIFIED = "Modified";

        /// <summary>
        /// Specifies view mode (ACTIVE or CMPARISION state).
        /// </summary>
        public const string ViewMode = "ViewMode";

        /// <summary>
        /// Specifies proposed/active state view mode
        /// </summary>
        public const string ActiveMode = "ACTIVE";

        /// <summary>
        /// Specifies how the grids has to be expanded by default - this is stored in user preferences.
        /// </summary>
        public const string ExpandMode = "ExpandMode";

        /// <summary>
        /// Specifies the value for how the grids has to be expanded by default - this is stored in user preferences.
        /// </summary>
        public const string ExpandModeValue = "True";

        /// <summary>
        /// "True" value of Preferences
        /// </summary>
        public const string PREF_TRUE="True";
        /// <summary>
        /// "False" value of Preferences
        /// </summary>
        public const string PREF_FALSE="False";
        
        #endregion

        /// <summary>
        /// Creates search conditions for the potential damage mechanisms that apply to the component type but are not yet assigned to the component.
        /// </summary>
        /// <param name="component">The Component for which the search conditions are built</param>
        /// <returns>The search conditions, or null when no filter applies to the component type</returns>
        public static SearchCondition[] AddSearchConditions(RBIComponent component)
        {
            // Both readers act with the current user's rights, so the results depend on what that
            // user can see.
            SystemCodeReader systemCodeReader = SystemCodeReader.CreateInstance(BeldaviaApplicationContext.Current.User);
            MetadataReader metadataReader = MetadataReader.CreateInstance(BeldaviaApplicationContext.Current.User);
            // Case-insensitive lookup of the filter table by its ID.
            Beldavia.Core.SystemCodes.SystemCodeTable codeTable = systemCodeReader.Tables.Find(SystemCodeTableProperty.ID_C, PDM_FILTER, true)[0];
            if (codeTable == null || codeTable.Codes == null)
            {
                return null;
            }
            // Holds at most one value, the matched code; only the first match counts.
            string[] codeValues = new string[1];
            bool codeFound = false;
            SystemCode matchCode = null;
            if (codeTable.Codes != null)
            {
                for (int i = 0; i < codeTable.Codes.Count; i++)
                {
                    // The component type is compared case-insensitively against each code value.
                    // For example, "piping" matches a code "PIPING".
                    if (component.ComponentType.ToString().ToUpperInvariant() == codeTable.Codes[i].Value.ToUpperInvariant())
                    {
                        codeValues[0] = codeTable.Codes[i].Value;
                        matchCode = codeTable.Codes[i];
                        codeFound = true;
                        break;
                    }
                }
            }

            // If the component type has no entry in the filter table, no filter applies and the
            // caller gets null.
            if (!codeFound)
            {
                return null;
            }
            // The reference codes of the matched type are the damage mechanisms that apply to it.
            // None means there is nothing to search for.
            Beldavia.Core.SystemCodes.ReferencedSystemCodeCollection refCodes = matchCode.GetReferenceCodes();
            if (refCodes == null || refCodes.Count == 0)
            {
                return null;
            }
            // refKeys keeps the order of the reference codes, and index i of the result lines up
            // with refKeys[i].
            string[] refKeys = new string[refCodes.Count];
            for (int i = 0; i < refCodes.Count; i++)
            {
                refKeys[i] = refCodes[i].Value;
            }
            
            // Resolves the potential damage mechanism family and its mechanism field. Every
            // condition below is built against this family and field.
            Beldavia.Core.Metadata.EntityFamily PF0 = (Beldavia.Core.Metadata.EntityFamily)metadataReader.EntityFamilies.FindItem(POT_DEG_MECH_FAM_ID);
            Beldavia.Core.Metadata.MetadataField metaField = null;
            foreach (Beldavia.Core.Metadata.MetadataField meField in PF0.Fields)
            {
                if (meField.ID == MI_PTDEMECH_DEG_MECH_C)
                {
                    metaField = meField;
                    break;
                }
            }
            // One slot per applicable mechanism. Slots for mechanisms the component already has
            // stay null, so callers must skip null entries. For example, with keys A, B and C
            // where B is assigned, the result is [A, null, C].
            SearchCondition[] searchConditions = new SearchCondition[refKeys.Length];

            // Mechanisms are loaded before comparing, so the check sees the component's current
            // assignments.
            component.LoadPotentialDegradationMechanisms();
            bool flagForNoneConditionDisplay = false;
            for (int i = 0; i < refKeys.Length; i++)
            {
                bool dmFound = false;
                for (int j = 0; j < component.PotentialDegradationMechanisms.Count; j++)
                {
                    // Exact, case-sensitive match against the reference code value, unlike the
                    // component type match above.
                    if (component.PotentialDegradationMechanisms[j].DegradationMechanism == refKeys[i])
                    {
                        dmFound = true;
                        break;
                    }
                }
                if (!dmFound)
                {
                    // Contains, case-insensitive match on the mechanism field. The operator is
                    // upper case and the caption is lower case.
                    searchConditions[i] = new SearchCondition(PF0, metaField, CONTAINS.ToUpperInvariant(), false, false);
                    searchConditions[i].ConditionCaption = CONTAINS;
                    searchConditions[i].MatchCase = false;
                    searchConditions[i].Value = refKeys[i];
                    // Records that at least one condition was built.
                    flagForNoneConditionDisplay = true;
                }
            }

            // When every applicable mechanism is already assigned, slot 0 gets a "NONE" condition
            // so that the search returns no new mechanisms. Otherwise the array would be all
            // nulls.
            if (!flagForNoneConditionDisplay)
            {
                searchConditions[0] = new SearchCondition(PF0, metaField, CONTAINS.ToUpperInvariant(), false, false);
                searchConditions[0].ConditionCaption = CONTAINS;
                searchConditions[0].MatchCase = false;
                searchConditions[0].Value = NONE;
            }
            return searchConditions;
        }

        /// <summary>
        /// Create DataTable based on the fields of Metadata and set the value for the Column Name,Caption
        /// </summary>
        /// <param name="familyId">FamilyId for which the properties are taken from Metadata</param>
        /// <param name="user">Application User to create MetadataReader</param>
        /// <returns>Created DataTable</returns>
        public static DataTable CreateColumns(string familyId, ApplicationUser user)
        {
            // Builds an empty table with one column per metadata field of the family, in metadata
            // order. Column names are field IDs and captions are the field captions.
            MetadataReader metadataReader = MetadataReader.CreateInstance(user); 
            DataTable newTable = new DataTable();
            // Only the field layout is read; no rows are loaded.
            Beldavia.Core.Metadata.MetadataFieldCollection fields = metadataReader.EntityFamilies.FindItem(familyId).Fields;
            for (int i = 0; i < fields.Count; i++)
            {
                DataColumn colType = new DataColumn(fields[i].ID);
                colType.Caption = fields[i].Caption;
                newTable.Columns.Add(colType);
            }
            
            // Extra key column added after the field columns, so field columns come first when
            // read by index.
            newTable.Columns.Add("ENTY_KEY");
            return newTable;
        }

        /// <summary>
        /// This method downloads the help file if it doesn't exist locally.
        /// "Help.ShowHelp" is called to display the help file in specified topic.
        /// </summary>
        /// <param name="parent">Instance of System.Windows.Forms.Control specifying the Parent component.</param>
        /// <param name="navigator">Instance of System.Windows.Forms.HelpNavigator specifying how the help file is navigated.</param>
        /// <param name="topic">Instance of System.String specifying the required topic.</param>
        public static void ShowHelp(Control parent, HelpNavigator navigator, string topic)
        {
            // This is a bare file name, so it resolves against the process's current working
            // directory.
            string filePath = HELP_PATH;
            if (!System.IO.File.Exists(filePath))
            {
                // The help file is fetched by file name only when it is absent locally. An
                // existing file is never refreshed.
                BeldaviaApplicationContext.Current.DownloadFile(System.IO.Path.GetFileName(filePath));
            }
            // Opens the master help file. The topic string can point into another help file, as
            // the HELP_RBI_* constants do.
            Help.ShowHelp(parent, filePath, navigator, topic);
        }

        /// <summary>
        /// This method shows the given topic of the help file using the provided Parent control.
        /// </summary>
        /// <param name="parent">Instance of System.Windows.Forms.Control specifying the Parent component.</param>
        /// <param name="topic">Instance of System.String specifying the required topic.</param>
        public static void HelpCommonTasks(Control parent, string topic)
        {
            // Always navigates by topic; other navigation modes go through ShowHelp.
            ShowHelp(parent, HelpNavigator.Topic, topic);
        }

    }
}
