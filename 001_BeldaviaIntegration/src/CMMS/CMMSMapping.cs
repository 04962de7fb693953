/*
 * Wraps one record of the MI_CMMSMAPG entity family, the child records that CMMSInterface reaches
 * through its MIR_HSCMMSM relationship. Every member is a stored field whose getter reads the
 * field named in its DataFieldProperty attribute. Each setter writes the value unchanged into
 * Entity.Fields under that same ID. No validation or translation happens here, so values such as
 * Direction, Approach or Type stay free strings, and any meaning they carry comes from the code
 * that reads them.
 */
using System;
using Beldavia.Core.DataManager.ObjectModel;

namespace Beldavia.Integration.CMMS
{
	/// <summary>
	/// This class is the wrapper class for the EntityFamily "MI_CMMSMAPG".
	/// </summary>
	[EntityFamilyWrapper("MI_CMMSMAPG")]
	public class CMMSMapping : EntityWrapper
	{
		#region Data Fields

		[DataFieldProperty("MI_CMMSMAPG_CONST_C")]
		public string Constant
		{
			get { return GetStringValue("MI_CMMSMAPG_CONST_C"); }
			set { Entity.Fields["MI_CMMSMAPG_CONST_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSMAPG_QUERY_C")]
		public string Query
		{
			get { return GetStringValue("MI_CMMSMAPG_QUERY_C"); }
			set { Entity.Fields["MI_CMMSMAPG_QUERY_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSMAPG_QUERY_PARAM_MAP_C")]
		public string QueryParameterMapping
		{
			get { return GetStringValue("MI_CMMSMAPG_QUERY_PARAM_MAP_C"); }
			set { Entity.Fields["MI_CMMSMAPG_QUERY_PARAM_MAP_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSMAPG_REC_FIELD_C")]
		public string RecordField
		{
			get { return GetStringValue("MI_CMMSMAPG_REC_FIELD_C"); }
			set { Entity.Fields["MI_CMMSMAPG_REC_FIELD_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSMAPG_REC_TYPE_C")]
		public string RecordType
		{
			get { return GetStringValue("MI_CMMSMAPG_REC_TYPE_C"); }
			set { Entity.Fields["MI_CMMSMAPG_REC_TYPE_C"].Value = value; }
		}

		/// <summary>
		/// Inside this class the bare name Type refers to this property, so System.Type has to be
		/// written in full here.
		/// </summary>
		[DataFieldProperty("MI_CMMSMAPG_TYPE_C")]
		public string Type
		{
			get { return GetStringValue("MI_CMMSMAPG_TYPE_C"); }
			set { Entity.Fields["MI_CMMSMAPG_TYPE_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSMAPG_ELEM_C")]
		public string ElementType
		{
			get { return GetStringValue("MI_CMMSMAPG_ELEM_C"); }
			set { Entity.Fields["MI_CMMSMAPG_ELEM_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSMAPG_ELEM_FIELD_C")]
		public string ElementField
		{
			get { return GetStringValue("MI_CMMSMAPG_ELEM_FIELD_C"); }
			set { Entity.Fields["MI_CMMSMAPG_ELEM_FIELD_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSMAPG_APPROACH_C")]
		public string Approach
		{
			get { return GetStringValue("MI_CMMSMAPG_APPROACH_C"); }
			set { Entity.Fields["MI_CMMSMAPG_APPROACH_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSMAPG_DIRECTION_C")]
		public string Direction
		{
			get { return GetStringValue("MI_CMMSMAPG_DIRECTION_C"); }
			set { Entity.Fields["MI_CMMSMAPG_DIRECTION_C"].Value = value; }
		}

		/// <summary>
		/// This is the only flag in the family. It is read through GetBooleanValueUseDefault and
		/// returns a plain bool, unlike the string fields.
		/// </summary>
		[DataFieldProperty("MI_CMMSMAPG_IS_KEY_F")]
		public bool IsKey
		{
			get { return GetBooleanValueUseDefault("MI_CMMSMAPG_IS_KEY_F"); }
			set { Entity.Fields["MI_CMMSMAPG_IS_KEY_F"].Value = value; }
		}

		#endregion
	}
}
