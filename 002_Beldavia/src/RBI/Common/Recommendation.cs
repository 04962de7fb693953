/*
 * Wraps one recommendation record in typed properties: each getter reads a named field through a
 * type-specific helper from EntityWrapper, and each setter writes the value straight into
 * Entity.Fields under the same name. RecommendationState turns the stored state ID into a caption
 * by searching the entity's state assignments. Four related-recommendation collections are built
 * lazily, each after loading one relationship family into the entity, and they share one cached
 * MetadataReader that resolves those families by name. GetRBIAnalysis runs a relationship query
 * for the analysis linked to this recommendation and wraps the result.
 */
using Beldavia.Core.Metadata;
using System;
using Beldavia.Core.Metadata.Validation;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.DataManager.PersistenceManager;
using System.Data;

namespace Beldavia.RBI.Common
{
    /// <summary>
    /// Field values live in the wrapped Entity rather than in this class, so two wrappers over the
    /// same Entity object see each other's writes through Fields. The only state held here is the
    /// four collection caches and the reader cache below.
    /// </summary>
    public class Recommendation : EntityWrapper
    {
        #region Private Variables
        /// <summary>
        /// Each of these caches stays null until its property is first read or its Load method is
        /// called. A Load call replaces the cached collection, so calling it again rebuilds the
        /// collection after the relationships change.
        /// </summary>
        private RelatedEntityCollection<Recommendation> _supersededSourceRecommendations;
        private RelatedEntityCollection<Recommendation> _supersededTargets;
        /// <summary>
        /// The superseded and consolidated pairs use two different relationship families. Within
        /// each pair, the source and target collections differ only in the last flag passed to the
        /// RelatedEntityCollection constructor.
        /// </summary>
        private RelatedEntityCollection<Recommendation> _consolidatedSourceRecommendations;
        private RelatedEntityCollection<Recommendation> _consolidatedTargets;

        /// <summary>
        /// Filled on first use by the Reader property and then reused for every later
        /// relationship-family lookup made by this wrapper.
        /// </summary>
        private Beldavia.Core.Metadata.MetadataReader _reader;
        #endregion

        #region Public Members

        #region Metadata

        #region Fields

        /// <summary>
        /// MI_REC_NOTIFY_RP_FLG
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_NOTIFY_RP_FLG")]
        public bool AlertAssigneeWhenDue
        {
            // Boolean and numeric fields use the UseDefault variants of the getters, while string
            // and date fields use the plain getters. Keep that pairing when adding a field of the
            // same type.
            get { return GetBooleanValueUseDefault("MI_REC_NOTIFY_RP_FLG"); }
            // The setter does no conversion or validation and does not save anything. The value is
            // put into the field as given, and persisting it is left to whatever saves the entity.
            set { this.Entity.Fields["MI_REC_NOTIFY_RP_FLG"].Value = value; }
        }

        /// <summary>
        /// MI_REC_ANALY_ID_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_ANALY_ID_CHR")]
        public string AnalysisID
        {
            // The field name is written out three times, in the attribute, the getter and the
            // setter. All three must match, because nothing ties them together.
            get { return GetStringValue("MI_REC_ANALY_ID_CHR"); }
            set { this.Entity.Fields["MI_REC_ANALY_ID_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_ASSET_ID_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_ASSET_ID_CHR")]
        public string AssetID
        {
            get { return GetStringValue("MI_REC_ASSET_ID_CHR"); }
            set { this.Entity.Fields["MI_REC_ASSET_ID_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_ASSIGNEE_KEY_NBR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_ASSIGNEE_KEY_NBR")]
        public double AssignedToKey
        {
            // Keys are exposed as double to match the numeric getter. A caller comparing one with
            // an integer key must convert it, and whole numbers above 2^53 cannot be held exactly
            // as a double.
            get { return GetNumericValueUseDefault("MI_REC_ASSIGNEE_KEY_NBR"); }
            set { this.Entity.Fields["MI_REC_ASSIGNEE_KEY_NBR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_ASSIG_NM_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_ASSIG_NM_CHR")]
        public string AssignedToName
        {
            get { return GetStringValue("MI_REC_ASSIG_NM_CHR"); }
            set { this.Entity.Fields["MI_REC_ASSIG_NM_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_ASSIG_TO_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_ASSIG_TO_CHR")]
        public string AssignedToUserID
        {
            get { return GetStringValue("MI_REC_ASSIG_TO_CHR"); }
            set { this.Entity.Fields["MI_REC_ASSIG_TO_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_ANALY_KEY_NBR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_ANALY_KEY_NBR")]
        public double AssociatedAnalysisKey
        {
            // This numeric analysis key sits beside the AnalysisID string, and nothing in this
            // class keeps the two in step. GetRBIAnalysis finds the analysis through
            // relationships, not through this field.
            get { return GetNumericValueUseDefault("MI_REC_ANALY_KEY_NBR"); }
            set { this.Entity.Fields["MI_REC_ANALY_KEY_NBR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_ORIG_ENTY_KEY_N
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_ORIG_ENTY_KEY_N")]
        public double AssociatedEntityKey
        {
            get { return GetNumericValueUseDefault("MI_REC_ORIG_ENTY_KEY_N"); }
            set { this.Entity.Fields["MI_REC_ORIG_ENTY_KEY_N"].Value = value; }
        }

        /// <summary>
        /// MI_REC_EVNTREF_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_EVNTREF_CHR")]
        public string AssociatedReference
        {
            get { return GetStringValue("MI_REC_EVNTREF_CHR"); }
            set { this.Entity.Fields["MI_REC_EVNTREF_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_AUTH_KEY_NBR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_AUTH_KEY_NBR")]
        public double AuthorKey
        {
            get { return GetNumericValueUseDefault("MI_REC_AUTH_KEY_NBR"); }
            set { this.Entity.Fields["MI_REC_AUTH_KEY_NBR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_AUTHOR_LOCK_F
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_AUTHOR_LOCK_F")]
        public bool AuthorLock
        {
            get { return GetBooleanValueUseDefault("MI_REC_AUTHOR_LOCK_F"); }
            set { this.Entity.Fields["MI_REC_AUTHOR_LOCK_F"].Value = value; }
        }

        /// <summary>
        /// MI_REC_AUTHO_NM_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_AUTHO_NM_CHR")]
        public string AuthorName
        {
            get { return GetStringValue("MI_REC_AUTHO_NM_CHR"); }
            set { this.Entity.Fields["MI_REC_AUTHO_NM_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_AUTHO_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_AUTHO_CHR")]
        public string AuthorUserID
        {
            get { return GetStringValue("MI_REC_AUTHO_CHR"); }
            set { this.Entity.Fields["MI_REC_AUTHO_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_IMPAC_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_IMPAC_CHR")]
        public string BusinessImpact
        {
            get { return GetStringValue("MI_REC_IMPAC_CHR"); }
            set { this.Entity.Fields["MI_REC_IMPAC_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_CATEG_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_CATEG_C")]
        public string Category
        {
            get { return GetStringValue("MI_RBIRECOM_CATEG_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_CATEG_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_COMPL_DATE_DT
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_COMPL_DATE_DT")]
        public DateTime? CompletedDate
        {
            // Date getters return DateTime?, so an unset date comes back as null rather than as a
            // sentinel date. Assigning null through the setter stores null in the field.
            get { return GetDateValue("MI_REC_COMPL_DATE_DT"); }
            set { this.Entity.Fields["MI_REC_COMPL_DATE_DT"].Value = value; }
        }

        /// <summary>
        /// MI_REC_CLOSE_COMME_TX
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_CLOSE_COMME_TX")]
        public string CompletionComments
        {
            get { return GetStringValue("MI_REC_CLOSE_COMME_TX"); }
            set { this.Entity.Fields["MI_REC_CLOSE_COMME_TX"].Value = value; }
        }

        /// <summary>
        /// MI_REC_CREATE_SAP_NOTIF_FLG
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_CREATE_SAP_NOTIF_FLG")]
        public bool CreateSAPNotification
        {
            get { return GetBooleanValueUseDefault("MI_REC_CREATE_SAP_NOTIF_FLG"); }
            set { this.Entity.Fields["MI_REC_CREATE_SAP_NOTIF_FLG"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_CREAT_TASK_F
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_CREAT_TASK_F")]
        public bool CreateTask
        {
            get { return GetBooleanValueUseDefault("MI_RBIRECOM_CREAT_TASK_F"); }
            set { this.Entity.Fields["MI_RBIRECOM_CREAT_TASK_F"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_DAMAG_MECHA_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_DAMAG_MECHA_C")]
        public string DamageMechanism
        {
            get { return GetStringValue("MI_RBIRECOM_DAMAG_MECHA_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_DAMAG_MECHA_C"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_DMG_MC_RSK_W_INS_N
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_DMG_MC_RSK_W_INS_N")]
        public double DamageMechanismRiskWithInspection
        {
            // Both damage-mechanism risk values are numeric, unlike the two risk-matrix values
            // further down, which are strings.
            get { return GetNumericValueUseDefault("MI_RBIRECOM_DMG_MC_RSK_W_INS_N"); }
            set { this.Entity.Fields["MI_RBIRECOM_DMG_MC_RSK_W_INS_N"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_DMG_MC_RSK_WO_IN_N
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_DMG_MC_RSK_WO_IN_N")]
        public double DamageMechanismRiskWithoutInspection
        {
            get { return GetNumericValueUseDefault("MI_RBIRECOM_DMG_MC_RSK_WO_IN_N"); }
            set { this.Entity.Fields["MI_RBIRECOM_DMG_MC_RSK_WO_IN_N"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_DAMAG_TYPE_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_DAMAG_TYPE_C")]
        public string DamageType
        {
            get { return GetStringValue("MI_RBIRECOM_DAMAG_TYPE_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_DAMAG_TYPE_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_DAYS_BEF_DUE_DT_NOT_NBR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_DAYS_BEF_DUE_DT_NOT_NBR")]
        public double DaysBeforeDueDateToBeNotified
        {
            // Stored as a double, so the setter accepts fractional day counts. Nothing here rounds
            // the value or checks its range.
            get { return GetNumericValueUseDefault("MI_REC_DAYS_BEF_DUE_DT_NOT_NBR"); }
            set { this.Entity.Fields["MI_REC_DAYS_BEF_DUE_DT_NOT_NBR"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_DF_SB_FCT_W_INS_N
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_DF_SB_FCT_W_INS_N")]
        public double DFSubFactorWithInspection
        {
            // The with-inspection sub-factor is numeric, while the without-inspection one below is
            // a string. Comparing the pair means parsing the string first: a value of 2.5 here
            // would sit beside the text "2.5" there.
            get { return GetNumericValueUseDefault("MI_RBIRECOM_DF_SB_FCT_W_INS_N"); }
            set { this.Entity.Fields["MI_RBIRECOM_DF_SB_FCT_W_INS_N"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_DF_SB_FCT_WO_INS_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_DF_SB_FCT_WO_INS_C")]
        public string DFSubFactorWithoutInspection
        {
            get { return GetStringValue("MI_RBIRECOM_DF_SB_FCT_WO_INS_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_DF_SB_FCT_WO_INS_C"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_DRIVI_RECOM_F
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_DRIVI_RECOM_F")]
        public bool DrivingRecommendation
        {
            get { return GetBooleanValueUseDefault("MI_RBIRECOM_DRIVI_RECOM_F"); }
            set { this.Entity.Fields["MI_RBIRECOM_DRIVI_RECOM_F"].Value = value; }
        }

        /// <summary>
        /// MI_REC_FINAL_APPRO_ID_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_FINAL_APPRO_ID_C")]
        public string FinalApproverID
        {
            get { return GetStringValue("MI_REC_FINAL_APPRO_ID_C"); }
            set { this.Entity.Fields["MI_REC_FINAL_APPRO_ID_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_FINAL_APPROVER_KEY_N
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_FINAL_APPROVER_KEY_N")]
        public double FinalApproverKey
        {
            get { return GetNumericValueUseDefault("MI_REC_FINAL_APPROVER_KEY_N"); }
            set { this.Entity.Fields["MI_REC_FINAL_APPROVER_KEY_N"].Value = value; }
        }

        /// <summary>
        /// MI_REC_FINAL_APPROVE_NAME_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_FINAL_APPROVE_NAME_C")]
        public string FinalApproverName
        {
            get { return GetStringValue("MI_REC_FINAL_APPROVE_NAME_C"); }
            set { this.Entity.Fields["MI_REC_FINAL_APPROVE_NAME_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_FINAL_STATE_LOCK_F
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_FINAL_STATE_LOCK_F")]
        public bool FinalStateLock
        {
            // AuthorLock and FinalStateLock are plain boolean fields. No setter in this class
            // checks either of them before writing.
            get { return GetBooleanValueUseDefault("MI_REC_FINAL_STATE_LOCK_F"); }
            set { this.Entity.Fields["MI_REC_FINAL_STATE_LOCK_F"].Value = value; }
        }

        /// <summary>
        /// MI_REC_NOTIF_AFTER_DD_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_NOTIF_AFTER_DD_CHR")]
        public string FrequencyOfAlertAfterDueDate
        {
            get { return GetStringValue("MI_REC_NOTIF_AFTER_DD_CHR"); }
            set { this.Entity.Fields["MI_REC_NOTIF_AFTER_DD_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_LOC_ID_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_LOC_ID_CHR")]
        public string FunctionalLocationID
        {
            get { return GetStringValue("MI_REC_LOC_ID_CHR"); }
            set { this.Entity.Fields["MI_REC_LOC_ID_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_GENERATE_MERID_TASK_F
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_GENERATE_MERID_TASK_F")]
        public bool GenerateBeldaviaTask
        {
            get { return GetBooleanValueUseDefault("MI_REC_GENERATE_MERID_TASK_F"); }
            set { this.Entity.Fields["MI_REC_GENERATE_MERID_TASK_F"].Value = value; }
        }

        /// <summary>
        /// MI_REC_WO_INTERFACE_FLAG_F
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_WO_INTERFACE_FLAG_F")]
        public bool GenerateWorkRequest
        {
            get { return GetBooleanValueUseDefault("MI_REC_WO_INTERFACE_FLAG_F"); }
            set { this.Entity.Fields["MI_REC_WO_INTERFACE_FLAG_F"].Value = value; }
        }

        /// <summary>
        /// MI_REC_NOTIF_EMAIL_TEXT_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_NOTIF_EMAIL_TEXT_CHR")]
        public string ImplementationAlertText
        {
            get { return GetStringValue("MI_REC_NOTIF_EMAIL_TEXT_CHR"); }
            set { this.Entity.Fields["MI_REC_NOTIF_EMAIL_TEXT_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_INSPE_D
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_INSPE_D")]
        public DateTime? InspectionDate
        {
            get { return GetDateValue("MI_RBIRECOM_INSPE_D"); }
            set { this.Entity.Fields["MI_RBIRECOM_INSPE_D"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_INTRU_INTRU_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_INTRU_INTRU_C")]
        public string IntrusiveNonIntrusive
        {
            get { return GetStringValue("MI_RBIRECOM_INTRU_INTRU_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_INTRU_INTRU_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_LAST_CHANG_DATE_DT
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_LAST_CHANG_DATE_DT")]
        public DateTime? LastChangeDate
        {
            get { return GetDateValue("MI_REC_LAST_CHANG_DATE_DT"); }
            set { this.Entity.Fields["MI_REC_LAST_CHANG_DATE_DT"].Value = value; }
        }

        /// <summary>
        /// MI_REC_LAST_CHANG_BY_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_LAST_CHANG_BY_CHR")]
        public string LastChangedBy
        {
            get { return GetStringValue("MI_REC_LAST_CHANG_BY_CHR"); }
            set { this.Entity.Fields["MI_REC_LAST_CHANG_BY_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_MANDA_DATE_DT
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_MANDA_DATE_DT")]
        public DateTime? MandatoryDate
        {
            get { return GetDateValue("MI_REC_MANDA_DATE_DT"); }
            set { this.Entity.Fields["MI_REC_MANDA_DATE_DT"].Value = value; }
        }

        /// <summary>
        /// MI_REC_BELDAVIA_TASK_ID_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_BELDAVIA_TASK_ID_C")]
        public string BeldaviaTaskID
        {
            get { return GetStringValue("MI_REC_BELDAVIA_TASK_ID_C"); }
            set { this.Entity.Fields["MI_REC_BELDAVIA_TASK_ID_C"].Value = value; }
        }

        /// <summary>
        /// MI_SM_STATE_ENTERED_D
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_SM_STATE_ENTERED_D")]
        public DateTime? MISMSTATEENTEREDD
        {
            // Setting this date or the state ID below writes only the field. The state manager
            // that RecommendationState searches is not involved.
            get { return GetDateValue("MI_SM_STATE_ENTERED_D"); }
            set { this.Entity.Fields["MI_SM_STATE_ENTERED_D"].Value = value; }
        }

        /// <summary>
        /// MI_SM_STATE_ID_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_SM_STATE_ID_C")]
        public string MISMSTATEIDC
        {
            // Holds the raw state ID. RecommendationState turns it into a caption, so writing a
            // new ID here changes what that property returns on its next read.
            get { return GetStringValue("MI_SM_STATE_ID_C"); }
            set { this.Entity.Fields["MI_SM_STATE_ID_C"].Value = value; }
        }

        /// <summary>
        /// MI_SM_STATE_OWNER_ID_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_SM_STATE_OWNER_ID_C")]
        public string MISMSTATEOWNERIDC
        {
            get { return GetStringValue("MI_SM_STATE_OWNER_ID_C"); }
            set { this.Entity.Fields["MI_SM_STATE_OWNER_ID_C"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_NUM_INS_PER_N
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_NUM_INS_PER_N")]
        public double NumberOfInspectionsPerformed
        {
            // The performed and recommended counts are separate doubles. This class neither
            // compares them nor requires one to stay within the other.
            get { return GetNumericValueUseDefault("MI_RBIRECOM_NUM_INS_PER_N"); }
            set { this.Entity.Fields["MI_RBIRECOM_NUM_INS_PER_N"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_NUM_INS_REC_N
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_NUM_INS_REC_N")]
        public double NumberOfInspectionsRecommended
        {
            get { return GetNumericValueUseDefault("MI_RBIRECOM_NUM_INS_REC_N"); }
            set { this.Entity.Fields["MI_RBIRECOM_NUM_INS_REC_N"].Value = value; }
        }

        /// <summary>
        /// MI_REC_PUB_FLAG_F
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_PUB_FLAG_F")]
        public bool PublishedFlag
        {
            get { return GetBooleanValueUseDefault("MI_REC_PUB_FLAG_F"); }
            set { this.Entity.Fields["MI_REC_PUB_FLAG_F"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_RBI_COMPO_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_RBI_COMPO_C")]
        public string RBIComponent
        {
            get { return GetStringValue("MI_RBIRECOM_RBI_COMPO_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_RBI_COMPO_C"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_RBI_RECOM_METHO_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_RBI_RECOM_METHO_C")]
        public string RecommendationMethodology
        {
            get { return GetStringValue("MI_RBIRECOM_RBI_RECOM_METHO_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_RBI_RECOM_METHO_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_BASIS
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_BASIS")]
        public string RecommendationBasis
        {
            get { return GetStringValue("MI_REC_BASIS"); }
            set { this.Entity.Fields["MI_REC_BASIS"].Value = value; }
        }

        /// <summary>
        /// MI_REC_CLOSE_DATE_DT
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_CLOSE_DATE_DT")]
        public DateTime? RecommendationClosureDate
        {
            // Kept apart from CompletedDate. No code here derives either date from the other or
            // from Status.
            get { return GetDateValue("MI_REC_CLOSE_DATE_DT"); }
            set { this.Entity.Fields["MI_REC_CLOSE_DATE_DT"].Value = value; }
        }

        /// <summary>
        /// MI_REC_LONG_DESCR_TX
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_LONG_DESCR_TX")]
        public string RecommendationDescription
        {
            get { return GetStringValue("MI_REC_LONG_DESCR_TX"); }
            set { this.Entity.Fields["MI_REC_LONG_DESCR_TX"].Value = value; }
        }

        /// <summary>
        /// MI_REC_SHORT_DESCR_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_SHORT_DESCR_CHR")]
        public string RecommendationHeadline
        {
            get { return GetStringValue("MI_REC_SHORT_DESCR_CHR"); }
            set { this.Entity.Fields["MI_REC_SHORT_DESCR_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_ID
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_ID")]
        public string RecommendationID
        {
            get { return GetStringValue("MI_REC_ID"); }
            set { this.Entity.Fields["MI_REC_ID"].Value = value; }
        }

        /// <summary>
        /// MI_REC_PRIORITY_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_PRIORITY_C")]
        public string RecommendationPriority
        {
            get { return GetStringValue("MI_REC_PRIORITY_C"); }
            set { this.Entity.Fields["MI_REC_PRIORITY_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_TYPE_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_TYPE_CHR")]
        public string RecommendationType
        {
            get { return GetStringValue("MI_REC_TYPE_CHR"); }
            set { this.Entity.Fields["MI_REC_TYPE_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_REC_INSPE_SCOPE_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_REC_INSPE_SCOPE_C")]
        public string RecommendedInspectionScope
        {
            get { return GetStringValue("MI_RBIRECOM_REC_INSPE_SCOPE_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_REC_INSPE_SCOPE_C"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_REC_INTER_SCOPE_N
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_REC_INTER_SCOPE_N")]
        public double RecommendedIntervalScope
        {
            // A numeric interval that sits beside the string RecommendedInspectionScope above. The
            // two are set independently.
            get { return GetNumericValueUseDefault("MI_RBIRECOM_REC_INTER_SCOPE_N"); }
            set { this.Entity.Fields["MI_RBIRECOM_REC_INTER_SCOPE_N"].Value = value; }
        }

        /// <summary>
        /// MI_REC_REEVAL_FLG
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_REEVAL_FLG")]
        public bool Reevaluate
        {
            get { return GetBooleanValueUseDefault("MI_REC_REEVAL_FLG"); }
            set { this.Entity.Fields["MI_REC_REEVAL_FLG"].Value = value; }
        }

        /// <summary>
        /// MI_REC_REEVAL_EMAIL_TX
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_REEVAL_EMAIL_TX")]
        public string ReevaluationAlertBodyText
        {
            get { return GetStringValue("MI_REC_REEVAL_EMAIL_TX"); }
            set { this.Entity.Fields["MI_REC_REEVAL_EMAIL_TX"].Value = value; }
        }

        /// <summary>
        /// MI_REC_REEVAL_DT
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_REEVAL_DT")]
        public DateTime? ReevaluationDate
        {
            // Nullable like the other dates. The Reevaluate flag and this date are separate
            // fields, and setting one does not set the other.
            get { return GetDateValue("MI_REC_REEVAL_DT"); }
            set { this.Entity.Fields["MI_REC_REEVAL_DT"].Value = value; }
        }

        /// <summary>
        /// MI_REC_REQUI_EQUIP_STATU_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_REQUI_EQUIP_STATU_CHR")]
        public string RequiredEquipmentStatus
        {
            get { return GetStringValue("MI_REC_REQUI_EQUIP_STATU_CHR"); }
            set { this.Entity.Fields["MI_REC_REQUI_EQUIP_STATU_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_REVIE_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_REVIE_CHR")]
        public string ReviewerID
        {
            get { return GetStringValue("MI_REC_REVIE_CHR"); }
            set { this.Entity.Fields["MI_REC_REVIE_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_REVIEWER_KEY_NBR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_REVIEWER_KEY_NBR")]
        public double ReviewerKey
        {
            get { return GetNumericValueUseDefault("MI_REC_REVIEWER_KEY_NBR"); }
            set { this.Entity.Fields["MI_REC_REVIEWER_KEY_NBR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_REVIE_NM_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_REVIE_NM_CHR")]
        public string ReviewerName
        {
            get { return GetStringValue("MI_REC_REVIE_NM_CHR"); }
            set { this.Entity.Fields["MI_REC_REVIE_NM_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_RISK_MAT_W_INS_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_RISK_MAT_W_INS_C")]
        public string RiskMatrixWithInspection
        {
            get { return GetStringValue("MI_RBIRECOM_RISK_MAT_W_INS_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_RISK_MAT_W_INS_C"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_RISK_MAT_WO_INS_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_RISK_MAT_WO_INS_C")]
        public string RiskMatrixWithoutInspection
        {
            get { return GetStringValue("MI_RBIRECOM_RISK_MAT_WO_INS_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_RISK_MAT_WO_INS_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_STATU_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_STATU_CHR")]
        public string Status
        {
            // Status is a plain text field, separate from the MI_SM_STATE_ID_C state ID. This
            // class does not derive either one from the other.
            get { return GetStringValue("MI_REC_STATU_CHR"); }
            set { this.Entity.Fields["MI_REC_STATU_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_SUP_BY_REC_NUM_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_SUP_BY_REC_NUM_C")]
        public string SupersededByRecommendationNumber
        {
            // This stored number is independent of the SupersededTargets relationship collection.
            // Writing it creates no relationship, and loading that collection does not update it.
            get { return GetStringValue("MI_RBIRECOM_SUP_BY_REC_NUM_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_SUP_BY_REC_NUM_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_TARGE_COMPL_DATE_DT
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_TARGE_COMPL_DATE_DT")]
        public DateTime? TargetCompletionDate
        {
            get { return GetDateValue("MI_REC_TARGE_COMPL_DATE_DT"); }
            set { this.Entity.Fields["MI_REC_TARGE_COMPL_DATE_DT"].Value = value; }
        }

        /// <summary>
        /// MI_RBIRECOM_TASK_TYPE_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_RBIRECOM_TASK_TYPE_C")]
        public string TaskType
        {
            get { return GetStringValue("MI_RBIRECOM_TASK_TYPE_C"); }
            set { this.Entity.Fields["MI_RBIRECOM_TASK_TYPE_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_WORK_ORDER_NUMB_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_WORK_ORDER_NUMB_CHR")]
        public string WorkOrderNumber
        {
            get { return GetStringValue("MI_REC_WORK_ORDER_NUMB_CHR"); }
            set { this.Entity.Fields["MI_REC_WORK_ORDER_NUMB_CHR"].Value = value; }
        }

        /// <summary>
        /// MI_REC_WR_EQUIP_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_WR_EQUIP_C")]
        public string WorkRequestEquipment
        {
            get { return GetStringValue("MI_REC_WR_EQUIP_C"); }
            set { this.Entity.Fields["MI_REC_WR_EQUIP_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_WR_LOC_C
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_WR_LOC_C")]
        public string WorkRequestFunctionalLocation
        {
            get { return GetStringValue("MI_REC_WR_LOC_C"); }
            set { this.Entity.Fields["MI_REC_WR_LOC_C"].Value = value; }
        }

        /// <summary>
        /// MI_REC_WK_REQ_REF_CHR
        /// </summary>
        [Beldavia.Core.DataManager.ObjectModel.DataFieldProperty("MI_REC_WK_REQ_REF_CHR")]
        public string WorkRequestReference
        {
            get { return GetStringValue("MI_REC_WK_REQ_REF_CHR"); }
            set { this.Entity.Fields["MI_REC_WK_REQ_REF_CHR"].Value = value; }
        }

        #endregion

        /// <summary>
        /// Gets the MI_SM_STATE_ID_C field and obtains the corresponding state caption
        /// </summary>
        public string RecommendationState
        {
            // Returns an empty string in three cases: the ID is null, the ID is empty, or no state
            // assignment's state ID matches it.
            get
            {
                // IDs representing the start and end state of a state machine will be null or empty
                if (this.MISMSTATEIDC == null || this.MISMSTATEIDC.ToString() == String.Empty)
                    return String.Empty;

                // A linear search that rereads Count on each pass and returns on the first match.
                // If state IDs repeat, the first assignment in list order wins: ID "S2" against
                // assignments S1, S2, S2 returns the caption of the entry at index 1.
                for (int i = 0; i < Entity.StateManager.StateAssignments.Count; i++)
                {
                    // Both sides are compared as strings using ordinary == equality, which is
                    // ordinal and case-sensitive, so "s2" does not match "S2". Calling ToString on
                    // State.ID lets an ID of any type match by its text.
                    if (Entity.StateManager.StateAssignments[i].State.ID.ToString() == this.MISMSTATEIDC.ToString())
                        return Entity.StateManager.StateAssignments[i].State.Caption.ToString();
                }

                // If the ID of the recommendation cannot be assigned to a state caption,
                // then return empty
                return String.Empty;
            }
        }

        #region Methods

        #region General

        /// <summary>
        /// Load the superseded targets
        /// </summary>
        public RelatedEntityCollection<Recommendation> SupersededTargets
        {
            get
            {
                // The first read triggers the load. Later reads return the cached collection even
                // if the relationships changed in between, until LoadSupersededTargets is called
                // again.
                if (_supersededTargets == null)
                    LoadSupersededTargets();
                return _supersededTargets;
            }
        }

        /// <summary>
        /// Creates the metadata reader for the entity's ApplicationUser on first access and caches
        /// it in _reader. Being private, it serves only the Load methods of this class.
        /// </summary>
        private MetadataReader Reader
        {
            get
            {
                if (_reader == null)
                    _reader = MetadataReader.CreateInstance(this.Entity.ApplicationUser);

                return _reader;
            }
        }

        /// <summary>
        /// Load the superseded targets
        /// </summary>
        public void LoadSupersededTargets()
        {
            // FindItem's result is cast directly, so an item of another type raises
            // InvalidCastException here.
            RelationshipFamily relFamily = (RelationshipFamily)this.Reader.RelationshipFamilies.FindItem("MIR_HSSUPREC");
            // The family's relationships are loaded into the entity on every call, including
            // repeat calls, and only after that is the collection built over this wrapper by
            // family name.
            this.Entity.LoadFamilyRelationships(relFamily, true);
            // The final argument is false here and true in LoadSupersededSourceRecommendations,
            // which otherwise repeats these steps with the same family.
            _supersededTargets = new RelatedEntityCollection<Recommendation>((EntityWrapper)this, "MIR_HSSUPREC", false);
        }


        /// <summary>
        /// Load the recommendations that this recommendations supersedes
        /// </summary>
        public RelatedEntityCollection<Recommendation> SupersededSourceRecommendations
        {
            get
            {
                // This follows the same lazy pattern as SupersededTargets. Because both use the
                // same family, reading one and then the other loads that family's relationships
                // twice.
                if (_supersededSourceRecommendations == null)
                    LoadSupersededSourceRecommendations();
                return _supersededSourceRecommendations;
            }
        }

        /// <summary>
        /// Load the recommendations that this recommendations supersedes
        /// </summary>
        public void LoadSupersededSourceRecommendations()
        {
            RelationshipFamily relFamily = (RelationshipFamily)this.Reader.RelationshipFamilies.FindItem("MIR_HSSUPREC");
            this.Entity.LoadFamilyRelationships(relFamily, true);
            // True selects the other side of MIR_HSSUPREC from the one that SupersededTargets
            // uses.
            _supersededSourceRecommendations = new RelatedEntityCollection<Recommendation>((EntityWrapper)this, "MIR_HSSUPREC", true);
        }


        /// <summary>
        /// Load the consolidation targets
        /// </summary>
        public RelatedEntityCollection<Recommendation> ConsolidatedTargets
        {
            get
            {
                if (_consolidatedTargets == null)
                    LoadConsolidatedTargets();
                return _consolidatedTargets;
            }
        }

        /// <summary>
        /// Load the consolidation targets
        /// </summary>
        public void LoadConsolidatedTargets()
        {
            // Consolidation uses its own relationship family, MIR_HSCONREC, which is resolved
            // through the same cached reader.
            RelationshipFamily relFamily = (RelationshipFamily)this.Reader.RelationshipFamilies.FindItem("MIR_HSCONREC");
            this.Entity.LoadFamilyRelationships(relFamily, true);
            _consolidatedTargets = new RelatedEntityCollection<Recommendation>((EntityWrapper)this, "MIR_HSCONREC", false);
        }


        /// <summary>
        /// Load the recommendations consolidated to this recommendation
        /// </summary>
        public RelatedEntityCollection<Recommendation> ConsolidatedSourceRecommendations
        {
            get
            {
                if (_consolidatedSourceRecommendations == null)
                    LoadConsolidatedSourceRecommendations();
                return _consolidatedSourceRecommendations;
            }
        }

        /// <summary>
        /// Load the recommendations consolidated to this recommendation
        /// </summary>
        public void LoadConsolidatedSourceRecommendations()
        {
            // Same family and steps as LoadConsolidatedTargets. The two consolidated collections
            // differ only in the final constructor argument.
            RelationshipFamily relFamily = (RelationshipFamily)this.Reader.RelationshipFamilies.FindItem("MIR_HSCONREC");
            this.Entity.LoadFamilyRelationships(relFamily, true);
            _consolidatedSourceRecommendations = new RelatedEntityCollection<Recommendation>((EntityWrapper)this, "MIR_HSCONREC", true);
        }
        #endregion

        /// <summary>
        /// Finds the analysis of the named family that is linked to this recommendation. It builds
        /// the query text, runs it with this entity's key, and wraps the first returned key as an
        /// Analysis. A null AnalysisFamilyID throws NullReferenceException at the first Replace
        /// call.
        /// </summary>
        public Analysis GetRBIAnalysis(string AnalysisFamilyID)
        {

            Command cmd = new Command(this.Entity.ApplicationUser);
            cmd.Session = this.Entity.Session;
            // The family ID goes into the bracketed name after single quotes are doubled and
            // closing brackets are deleted, so Fam'A] becomes Fam''A. The (? :n) placeholder pairs
            // with this entity's key, which is passed to ExecuteQueryForRelationships below.
            cmd.CommandText = "SELECT Analysis.ENTY_KEY " +
                " FROM ["+ AnalysisFamilyID.Replace("'", "''").Replace("]", "") + "] Analysis " +
                " JOIN_SUCC [MI_RBIRECOM] rbiRecommendation ON {MI Has Recommendations}" +
                " WHERE rbiRecommendation.ENTY_KEY = (? :n)";

            EntityHelper eh = new EntityHelper(this.Entity.ApplicationUser);
            // Only the command's text reaches the helper, and the query runs through EntityHelper
            // with this entity's Key as its one argument.
            DataTable dt = eh.ExecuteQueryForRelationships(cmd.CommandText, this.Entity.Key);
            // Guards against both a null table and a null Rows collection before counting; with
            // zero rows, control falls through to the null return. If several rows come back, only
            // the first is used, and because the query has no ORDER BY, the data source decides
            // which row is first.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Column 0 holds ENTY_KEY, converted to Int64; a DBNull value there makes
                // Convert.ToInt64 throw InvalidCastException. The analysis entity is fetched in
                // this recommendation's session.
                Entity ent = Entity.ExistingEntity(this.Entity.Session, Convert.ToInt64(dt.Rows[0][0]));
                Analysis AnalysisEntity = WrapEntity<Analysis>(ent);
                return AnalysisEntity;
            }

            // Null here means no analysis of that family is linked to this recommendation, so
            // callers must check for it.
            return null;
        }
        #endregion
        #endregion
        #endregion

    }
}
