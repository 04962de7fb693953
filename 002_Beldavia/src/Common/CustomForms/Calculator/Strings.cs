namespace Beldavia.Common.CustomForms.Calculator
{
	using System.Resources;

	/// <summary>
	/// The calculator's texts, kept in Strings.resx beside this file and embedded as
	/// Beldavia.Common.CustomForms.Calculator.Strings. A <see cref="Resources"/> key is looked up by
	/// its member name.
	/// </summary>
	internal class Strings
	{
		private static ResourceManager _resMgr;

		private static ResourceManager ResMgr
		{
			get
			{
				if (_resMgr == null)
				{
					_resMgr = new ResourceManager("Beldavia.Common.CustomForms.Calculator.Strings", typeof(Strings).Assembly);
				}
				return _resMgr;
			}
		}

		/// <summary>
		/// The text as it is stored, {n} placeholders included.
		/// </summary>
		public static string Retrieve(Resources resource)
		{
			return ResMgr.GetString(resource.ToString());
		}

		/// <summary>
		/// The text with its {n} placeholders filled from args.
		/// </summary>
		public static string Retrieve(Resources resource, params object[] args)
		{
			return string.Format(Retrieve(resource), args);
		}

		public static string NoUDMRelationshipsFoundMsg { get { return ResMgr.GetString("NoUDMRelationshipsFoundMsg"); } }
		public static string NoUDMRelationshipsFoundTtl { get { return ResMgr.GetString("NoUDMRelationshipsFoundTtl"); } }
		public static string InvalidUDMRelationshipMsg { get { return ResMgr.GetString("InvalidUDMRelationshipMsg"); } }
		public static string InvalidUDMRelationshipTtl { get { return ResMgr.GetString("InvalidUDMRelationshipTtl"); } }
		public static string CriticalCategory { get { return ResMgr.GetString("CriticalCategory"); } }
		public static string ConsequenceCategory { get { return ResMgr.GetString("ConsequenceCategory"); } }
		public static string ProbabilityCategory { get { return ResMgr.GetString("ProbabilityCategory"); } }
		public static string InvalidFieldIDForMatrixMsg { get { return ResMgr.GetString("InvalidFieldIDForMatrixMsg"); } }
		public static string InvalidFieldIDForMatrixTtl { get { return ResMgr.GetString("InvalidFieldIDForMatrixTtl"); } }
	}
}
