/*
 * Lists the resource keys used to look up localized UI text through Resources.Retrieve, and each
 * value is identical to its constant's name. ImportNewSelection passes several of the same keys as
 * string literals, such as ALL and NO_CORPORATIONS_FOUND, so these values and the resource entries
 * must agree.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkUI
{
	/// <summary>
	/// Summary description for ResourceIdentifiers.
	/// </summary>
	internal class ResourceIdentifiers
	{
		/// <summary>
		/// Used for the picklist
		/// </summary>
		public const string ALL = "ALL";

		/// <summary>
		/// ResourceManager matches the key text exactly, so a changed value finds nothing unless
		/// the resource entry is renamed with it; GetString then returns null.
		/// </summary>
		public const string ALREADY_EXISTS          = "ALREADY_EXISTS";
        public const string COMPLETED               = "COMPLETED";
		public const string COUNT                   = "COUNT";
        public const string FAILURE                 = "FAILURE";
        public const string HIDE_ADVANCED           = "HIDE_ADVANCED";
        public const string IMPORTING               = "IMPORTING";
        public const string LOGIN_HELP_TEXT         = "LOGIN_HELP_TEXT";
        public const string LOGIN_HEADER_TEXT       = "LOGIN_HEADER_TEXT";
        public const string NONE                    = "NONE";
		/// <summary>
		/// The PREFRENCE spelling is part of the key text and has to be used exactly as written.
		/// </summary>
		public const string PREFRENCE_MANAGER_IS_NULL = "PREFRENCE_MANAGER_IS_NULL";
		public const string PREFERENCE_ERROR_TITLE  = "PREFERENCE_ERROR_TITLE";
		public const string PREFRENCE_INVALID_ERROR = "PREFRENCE_INVALID_ERROR";
		public const string SHOW_ADVANCED           = "SHOW_ADVANCED";
        public const string SUCCESS                 = "SUCCESS";
        public const string NO_CORPORATIONS_FOUND   = "NO_CORPORATIONS_FOUND";
        public const string IMPORT_ERROR_HDR        = "IMPORT_ERROR_HDR";
        public const string NOT_LOG_IN              = "NOT_LOG_IN";
        public const string LOGIN_RESULT_HDR        = "LOGIN_RESULT_HDR";
        public const string LOGIN_SUCCESS           = "LOGIN_SUCCESS";
        public const string LOGIN_FAILURE           = "LOGIN_FAILURE";
        public const string STOP_PROCESSING         = "STOP_PROCESSING";
		public const string WITH_ERRORS             = "WITH_ERRORS";
		public const string COMPONENT_TYPE_NOT_SUPPORTED = "COMPONENT_TYPE_NOT_SUPPORTED";

        public const string STOP_IMPORTING = "STOP_IMPORTING";
        public const string STOPPED = "STOPPED";

		public const string NO_COMPONENTS_TO_IMPORT = "NO_COMPONENTS_TO_IMPORT";
	}
}
