/*
 * String constants for the approval code: short analysis codes with their display names, then
 * family, relationship and field identifiers grouped by record kind. The class is internal and
 * every member is const, so only this assembly uses them and each value is compiled into the code
 * that reads it.
 */
namespace Beldavia.RCM.UI.Approver
{
    internal class Strings
    {
        #region System Codes

        /// <summary>
        /// Short codes for the two analysis kinds; the next two constants hold the longer display
        /// text for the same pair, in the same order.
        /// </summary>
        public const string RCM = "RCM";
        public const string FMEA = "FMEA";
        public const string RCM_SYSTEM_CODE = "Reliabilty Centered Maintenance";
        public const string FMEA_SYSTEM_CODE = "Failure Modes and Effects";

        #endregion

        #region MI_RECRCM
        /// <summary>
        /// Family and relationship identifiers; some are spaced text and others underscore-style
        /// IDs, and each is kept character for character.
        /// </summary>
        public const string TASK_FAMILY_ID = "MI RCM Task";
        public const string RECOMMENDATION_FAMILY_ID = "MI_RECRCM";

        public const string ACTION_HAS_TASK_ID = "Action has Task";
        public const string HAS_TASK_ID = "MI Has Tasks";

        public const string RCM_ANALYSIS_FAMILY_ID = "MI_RCMANALY";
        #endregion

        #region MI_RECRCM_TASK
        /// <summary>
        /// Field identifiers of task records, covering type, source, description, three intervals,
        /// flags and related entity.
        /// </summary>
        public const string TASK_TYPE = "MI_TASK_TASK_TYPE_CHR";
        public const string TASK_SOURCE_TYPE = "MI_TASK_SOURC_TYPE_CHR";
        public const string TASK_ID = "MI_TASK_ID";
        public const string TASK_DESCR = "MI_TASK_DESC_TX";
        public const string TASK_DESIRED_INTERVAL = "MI_TASK_DESIR_INTER_NBR";
        public const string TASK_DESIRED_INTERVAL_UOM = "MI_TASK_DESIR_INTER_UOM_C";
        public const string TASK_MODIFIABLE = "MI_TASK_MODIF_FLG";
        public const string TASK_REJECTABLE = "MI_TASK_REJEC_FLG";
        public const string TASK_RECURRING = "MI_TASK_REOCC_FLG";
        public const string TASK_MIN_INTERVAL = "MI_TASK_MIN_INTER_NBR";
        public const string TASK_MIN_INTERVAL_UOM = "MI_TASK_MIN_INTER_UOM_C";
        public const string TASK_MAX_INTERVAL = "MI_TASK_MAX_INTER_NBR";
        public const string TASK_MAX_INTERVAL_UOM = "MI_TASK_MAX_INTER_UOM_C";
        public const string TASK_RELATED_ENTITY = "MI_TASK_RELAT_ENTIT_ID_CHR";
        #endregion

        #region MI_RECRCM
        /// <summary>
        /// Field identifiers of recommendation records; a single interval-unit field serves here,
        /// while the task family keeps a separate unit field for each of its three intervals.
        /// </summary>
        public const string REC_TASK_TYPE = "MI_RECRCM_TASK_TYPE_C";
        public const string RECOMMENDATION_ID = "MI_REC_ID";
        public const string RECOMMENDATION_DESCRIPTION = "MI_REC_LONG_DESCR_TX";
        public const string REC_INTERVAL = "MI_RECRCM_INTER_N";
        public const string REC_INTERVAL_UNITS = "MI_RECRCM_INTER_UNITS_C";
        public const string REC_MODIFIABLE = "MI_RECRCM_MODIFIABLE_C";
        public const string REC_REJECTABLE = "MI_RECRCM_REJECTABLE_L";
        public const string REC_MIN_INTERVAL = "MI_RECRCM_MIN_INTER_N";
        public const string REC_MAX_INTERVAL = "MI_RECRCM_MAX_INTER_N";
        public const string REC_RELATED_ENTITY = "MI_REC_ASSET_ID_CHR";
        #endregion

        #region MI_RCMANALY
        public const string ANALYSIS_STATE = "MI_RCMANALY_SYS_STATUS_C";
        #endregion
    }
}
