/*
 * Wraps one record of the MI_CMMSSYST entity family, holding a name, a description, and enabled
 * and default flags. Its CMMSInterfaces collection reaches CMMSInterface records through
 * relationship MIR_HSCMMSI.
 */
using Beldavia.Core.DataManager.ObjectModel;

namespace Beldavia.Integration.CMMS
{
	/// <summary>
	/// This class is the wrapper class for the EntityFamily "MI_CMMSSYST".
	/// </summary>
	[EntityFamilyWrapper("MI_CMMSSYST")]
	public class CMMSSystem : EntityWrapper
	{
		#region Data Fields

		[DataFieldProperty("MI_CMMSSYST_DESC_C")]
		public string Description
		{
			get { return GetStringValue("MI_CMMSSYST_DESC_C"); }
			set { Entity.Fields["MI_CMMSSYST_DESC_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSSYST_ENABLED_F")]
		public bool Enabled
		{
			get { return GetBooleanValueUseDefault("MI_CMMSSYST_ENABLED_F"); }
			set { Entity.Fields["MI_CMMSSYST_ENABLED_F"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSSYST_IS_DEFAULT_F")]
		public bool IsDefault
		{
			get { return GetBooleanValueUseDefault("MI_CMMSSYST_IS_DEFAULT_F"); }
			set { Entity.Fields["MI_CMMSSYST_IS_DEFAULT_F"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSSYST_NAME_C")]
		public string Name
		{
			get { return GetStringValue("MI_CMMSSYST_NAME_C"); }
			set { Entity.Fields["MI_CMMSSYST_NAME_C"].Value = value; }
		}

		#endregion
		
		#region Successor relationships

		private RelatedEntityCollection<CMMSInterface> _cMMSInterfaces;

		/// <summary>
		/// On the first read this loads successor relationships and then builds the collection.
		/// Later reads return the cached instance without reloading.
		/// </summary>
		public RelatedEntityCollection<CMMSInterface> CMMSInterfaces
		{
			get
			{
				if (_cMMSInterfaces == null)
				{
					this.Entity.LoadSuccessorRelationships();
					_cMMSInterfaces = new RelatedEntityCollection<CMMSInterface>(this, "MIR_HSCMMSI", true);
				}
				return _cMMSInterfaces;
			}
		}

		#endregion
	}
}
