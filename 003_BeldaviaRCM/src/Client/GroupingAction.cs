/*
 * Wraps an existing recommendation entity for grouping work and exposes its fields as DataField
 * objects. The constructor resolves the family key from metadata and loads the entity by key.
 * Every field property then goes through GetValue, which throws when the field is missing. Key, Id
 * and Caption instead fall back to 0 or an empty string when no entity is held.
 */
using System;

using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.RCM.Client
{
	public class GroupingAction
	{
		#region Namespace Level Fields
		/// <summary>
		/// These are field IDs that GetValue looks up in the entity's field collection, one for
		/// each DataField property below.
		/// </summary>
		private const string DESCRIPTION_ID = "MI_REC_LONG_DESCR_TX";
		private const string CATEGORY_ID = "MI_RECRCM_TASK_CATEG_C";
		private const string RESOURCE_ID = "MI_RECRCM_RECOMM_RSRC_C";
		private const string INTERVAL_MIN_ID = "MI_RECRCM_MIN_INTER_N";
		private const string INTERVAL_MAX_ID = "MI_RECRCM_MAX_INTER_N";
		private const string INTERVAL_ID = "MI_RECRCM_INTER_N";
		private const string RECURRING_ID = "MI_RECRCM_RECUR_FLG";
		private const string EQUIPMENT_ID = "MI_REC_ASSET_ID_CHR";
		private const string REC_TASK_TYPE = "MI_RECRCM_TASK_TYPE_C";
		private const string RECOMMENDATION_ID = "MI_REC_ID";
		private const string REC_INTERVAL_UNITS = "MI_RECRCM_INTER_UNITS_C";
		#endregion Namespace Level Fields

		#region Private Members
		/// <summary>
		/// The constructor sets this once, and every property reads from it.
		/// </summary>
		private Entity _entity;
		#endregion Private Members
		
		#region Constructor

		public GroupingAction(ApplicationUser user, long key)
		{
            String familyID = "MI_RECRCM";
            // The family key is found by family ID, so that ExistingEntity loads the key within
            // that family.
            Int64 familyKey = MetadataReader.CreateInstance(user).EntityFamilies.FindItem(familyID).Key;

			this._entity = Entity.ExistingEntity(user, key, familyKey);
		}

		#endregion Constructor

		#region Public Properties

		[System.ComponentModel.Browsable(false)]
		public long Key
		{
			get
			{
				if (this._entity != null)
				{
					return this._entity.Key;
				}
				// Returns 0 when no entity is held.
				return 0;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string Id
		{
			get
			{
				if (this._entity != null)
				{
					return this._entity.ID;
				}
				return string.Empty;
			}
		}

		public string Caption
		{
			get
			{
				if (this._entity != null)
				{
					return this._entity.Caption;
				}
				return string.Empty;
			}
		}

		public DataField Description
		{
			get
			{
				// Like every DataField property here, this throws BeldaviaException rather than
				// returning null when the field is missing.
				return GetValue(GroupingAction.DESCRIPTION_ID);
			}
		}

		public DataField IntervalMin
		{
			get
			{
				return GetValue(GroupingAction.INTERVAL_MIN_ID);
			}
		}

		public DataField Interval
		{
			get
			{
				return GetValue(GroupingAction.INTERVAL_ID);
			}
		}

		public DataField IntervalMax
		{
			get
			{
				return GetValue(GroupingAction.INTERVAL_MAX_ID);
			}
		}

		public DataField Category
		{
			get
			{
				return GetValue(GroupingAction.CATEGORY_ID);
			}
		}

		public DataField Resource
		{
			get
			{
				return GetValue(GroupingAction.RESOURCE_ID);
			}
		}

		public DataField Recurring
		{
			get
			{
				return GetValue(GroupingAction.RECURRING_ID);
			}
		}

		public DataField Equipment
		{
			get
			{
				return GetValue(GroupingAction.EQUIPMENT_ID);
			}
		}

		public DataField TaskType
		{
			// Task type, ID and interval units follow the same throwing lookup; GroupingTask reads
			// all three when it seeds a task.
			get { return GetValue(GroupingAction.REC_TASK_TYPE); }
		}

		public DataField ID
		{
			get { return GetValue(GroupingAction.RECOMMENDATION_ID); }
		}

		public DataField IntervalUnits
		{
			get { return GetValue(GroupingAction.REC_INTERVAL_UNITS); }
		}
		#endregion Public Properties
		#region Public Methods

		/// <summary>
		/// Never returns null: an empty id, a missing entity or an unknown field all throw
		/// BeldaviaException.
		/// </summary>
		public DataField GetValue(string id)
		{
			DataField field = null;

			// An empty id or a missing entity skips the lookup and leaves field null, which leads
			// to the throw below.
			if (id.Length > 0  && this._entity != null)
			{
				DataField temp = this._entity.Fields.FindItem(id);
				
				// An unknown id also leaves field null, because FindItem's null result is not
				// assigned.
				if (temp != null)
				{
					field = temp;
				}
			}

			if (field != null)
			{
				return field;
			}
			else
			{
				throw new BeldaviaException(Resources.FIELD_NOT_FOUND_EXCEPTION);
			}
		}

		#endregion Public Methods
	}
}
