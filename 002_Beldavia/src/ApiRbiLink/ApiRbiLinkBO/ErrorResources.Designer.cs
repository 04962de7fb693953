using System.Resources;


namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    internal class ResourceIdentifiers
    {
        public const string ACTION_INVALID_RISK_COMP = "ACTION_INVALID_RISK_COMP";

        public const string ACTION_INVALID_RISK_COMP_HDR = "ACTION_INVALID_RISK_COMP_HDR"; 

        public const string COMM_SUCCESS_HDR = "COMM_SUCCESS_HDR";

        public const string DATA_COMM_SUCCESS = "DATA_COMM_SUCCESS";

        public const string NOT_ENT_FAM = "NOT_ENT_FAM";

        public const string ERROR_CANT_ELIMINATE_TO_ONE = "ERROR_CANT_ELIMINATE_TO_ONE";

        public const string LOGON_FAILED = "LOGON_FAILED"; 

        public const string LOGON_FAILED_HDR = "LOGON_FAILED_HDR"; 

        public const string CALC_FAILED = "CALC_FAILED"; 

        public const string CALC_FAILED_HDR = "CALC_FAILED_HDR"; 

        public const string IMPORT_FAILED = "IMPORT_FAILED"; 

        public const string IMPORT_FAILED_HDR = "IMPORT_FAILED_HDR"; 

        public const string VALID_VALUE_FAILED = "VALID_VALUE_FAILED";

        public const string VALID_VALUE_FAILED_HDR = "VALID_VALUE_FAILED_HDR";

        public const string SAVE_CORPORATION_FAILED = "SAVE_CORPORATION_FAILED";

        public const string SAVE_EQUIPMENT_FAILED = "SAVE_EQUIPMENT_FAILED";

        public const string SAVE_COMPONENT_FAILED = "SAVE_COMPONENT_FAILED";
        
        public const string SAVE_DAMAGE_FAILED = "SAVE_DAMAGE_FAILED";

        public const string SAVE_THIN_SUPL_FAILED = "SAVE_THIN_SUPL_FAILED";

        public const string SAVE_INSP_HIST_FAILED = "SAVE_INSP_HIST_FAILED";

        public const string SAVE_INSP_PLAN_FAILED = "SAVE_INSP_PLAN_FAILED";

        public const string EXPORT_FAILED = "EXPORT_FAILED";

        public const string NO_DRIVING_RISK_FOUND = "NO_DRIVING_RISK_FOUND";

        public const string NO_DRIVING_RISK_FOUND_HDR = "NO_DRIVING_RISK_FOUND_HDR";

        public const string THINNING_DMG = "THINNING_DMG";
        
        public const string CRACKING_DMG = "CRACKING_DMG";
        
        public const string EXTERNAL_DMG = "EXTERNAL_DMG";

        public const string HTHA_DMG = "HTHA_DMG";

        public const string NO_DRIVING_NOT_SET = "NO_DRIVING_NOT_SET";

        public const string GEN_RECOMMENDATION_ERROR_HDR = "GEN_RECOMMENDATION_ERROR_HDR";

        public const string GEN_RECOM_RISK_C_SET = "GEN_RECOM_RISK_C_SET";

        public const string OPERATION_NOT_ALLOWED_HDR = "OPERATION_NOT_ALLOWED_HDR";

        public const string CORP_NOT_EXIST = "CORP_NOT_EXIST";

        public const string EQUIP_NOT_EXIST = "EQUIP_NOT_EXIST";

        public const string COMP_NOT_EXIST = "COMP_NOT_EXIST";

        public const string CONFIRM_RECORD_DELETE_HDR = "CONFIRM_RECORD_DELETE_HDR";

        public const string CONFIRM_RECORD_DELETE = "CONFIRM_RECORD_DELETE";

        public const string DELETE_DRIVING_RISK = "DELETE_DRIVING_RISK";

        public const string DELETE_RISK_COMPLETED = "DELETE_RISK_COMPLETED";

        public const string DELETE_RECOMMENDATION = "DELETE_RECOMMENDATION";

        public const string COMPONENT_TYPE_NOT_SUPPORTED = "COMPONENT_TYPE_NOT_SUPPORTED";
    }

    // Summary:
    //     Constants for error code keys
    // Remarks:
    //     Provide a centeralized place for all Error Messages used in the BO Layer
    internal class E2GErrors
    {
        /// <summary>
        /// The service not running constant. This string is stored 
        /// as an E2G error code.
        /// </summary>
        public const string SERVICE_NOT_RUNNING = "SERVICE_NOT_RUNNING";

        /// <summary>
        /// The unable to log on constant. This string is stored 
        /// as an E2G error code.
        /// </summary>
        public const string UNABLE_TO_LOG_ON = "UNABLE_TO_LOG_ON";

        /// <summary>
        /// The missing fields constant. This string is stored 
        /// as an E2G error code.
        /// </summary>
        public const string MISSING_FIELDS = "MISSING_FIELDS";

        /// <summary>
        /// The tomcat down constant. This string is stored 
        /// as an E2G error code. Raised when service client 
        /// throws a general call.
        /// </summary>
        public const string TOMCAT_DOWN = "TOMCAT_DOWN";

        /// <summary>
        /// The time out constant. This string is stored 
        /// as an E2G error code. Raised when service client 
        /// throws a time-out error.
        /// </summary>
        public const string TIME_OUT = "TIME_OUT";

        /// <summary>
        /// The connection closed string constant. This string is stored 
        /// as an E2G error code. Raised when service client 
        /// throws a specific window error.
        /// </summary>
        public const string CONNECTION_CLOSED_STRING = 
            "The underlying connection was closed: Unable to connect to the remote server.";

        /// <summary>
        /// The time out string key constant. This string is stored 
        /// as an E2G error code. Raised when service client 
        /// throws a specific window time-out error.
        /// </summary>
        public const string TIME_OUT_STRING = "The operation has timed-out.";

        /// <summary>
        /// The field mapping error key constant. This string is stored 
        /// as an E2G error code. Raised when E2G throws a server side 
        /// field mapping error.
        /// </summary>
        public const string FIELD_MAPPING_ERROR = "FIELD_MAPPING_ERROR";

        /// <summary>
        /// The restart tomcat constant. This string is stored 
        /// as an E2G error code. Raised when E2G throws a certain server error.
        /// </summary>
        public const string RESTART_TOMCAT = "RESTART_TOMCAT";

        /// <summary>
        /// The no corporations found constant. This string is stored 
        /// as an E2G error code.
        /// </summary>
        public const string NO_CORPORATIONS_FOUND = "NO_CORPORATIONS_FOUND"; 
        
        /// <summary>
        /// The export error constant. This string is stored as an E2G error code.
        /// </summary>                
        public const string EXPORT_ERROR = "EXPORT_ERROR";
    }
}
