namespace Beldavia.RBI.Common
{
	using Core.DataManager;
	using Core.DataManager.ObjectModel;

	/// <summary>
	/// Reference Document
	/// </summary>
	[EntityFamilyWrapper("MI Reference Document")]
	public class ReferenceDocument : EntityWrapper
	{
		#region Properties

		/// <summary>
		/// Gets the <b>Description</b> property. The family field key for this field is CTIT_DESC_TX.
		/// </summary>
		/// <value>The description.</value>
		[DataFieldProperty("CTIT_DESC_TX")]
		public string Description
		{
			get
			{
				// The getter uses GetStringValue while the setter writes to Entity.Fields. Both
				// must use the same key as the DataFieldProperty attribute.
				return GetStringValue("CTIT_DESC_TX");
			}
			set
			{
				// The setter throws if the entity lacks a field with this key.
				this.Entity.Fields["CTIT_DESC_TX"].Value = value;
			}
		}

		/// <summary>
		/// Gets the <b>Document Path</b> property. The family field key for this field is MIRD_DOC_PATH_CHR.
		/// </summary>
		/// <value>The document path.</value>
		[DataFieldProperty("MIRD_DOC_PATH_CHR")]
		public string DocumentPath
		{
			get
			{
				return GetStringValue("MIRD_DOC_PATH_CHR");
			}
			set
			{
				this.Entity.Fields["MIRD_DOC_PATH_CHR"].Value = value;
			}
		}

		/// <summary>
		/// Gets the <b>ID</b> property. The family field key for this field is CTIT_ID.
		/// </summary>
		/// <value>The ID.</value>
		[DataFieldProperty("CTIT_ID")]
		public string ID
		{
			get
			{
				return GetStringValue("CTIT_ID");
			}
			set
			{
				this.Entity.Fields["CTIT_ID"].Value = value;
			}
		}
		#endregion

	}
}
