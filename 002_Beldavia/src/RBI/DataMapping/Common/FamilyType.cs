namespace Beldavia.RBI.DataMapping.Common
{

	/// <summary>
	/// Indicates the type of the created family.
	/// </summary>
	public enum FamilyType
	{
		/// <summary>
		/// Indicates an EntityFamily has been created
		/// </summary>
		EntityFamily,

		/// <summary>
		/// Indicates an RelationshipFamily has been created
		/// </summary>
		RelationshipFamily
	}
}
