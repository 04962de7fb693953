namespace Beldavia.ApiRbiLink.ApiRbiLinkUI
{
	/// <summary>
	/// Summary description for URLParameters.
	/// </summary>
	internal class URLParameters
	{
		/// <summary>
		/// These are parameter names and values, matched as literal strings.
		/// </summary>
		public const string ACTION = "ACTION";
		public const string IMPORT_NEW = "IMPORTNEW";
		public const string LOGON = "LOGON";

		public URLParameters()
		{
		}
	}
}
