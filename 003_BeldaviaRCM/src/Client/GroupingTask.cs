/*
 * Holds a maintenance task built by grouping recommendation actions, and works in one of two
 * modes. The constructors that take a key load an existing task entity; every property then reads
 * and writes that entity's fields through GetValue and SetValue. The other constructors build a
 * detached task. They copy the first action's ID, type, description, interval, recurrence and
 * equipment values into private strings and set the state to Proposed, and the properties then
 * read and write those strings. Each property checks _entity on every call, so the constructor
 * chosen fixes the mode.
 */
using System;
using System.Collections;
using System.Data;

using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;

namespace Beldavia.RCM.Client
{
	public class GroupingTask
	{
		/// <summary>
		/// These field IDs are used in entity-backed mode, and several name the same field as the
		/// TASK_ constants below.
		/// </summary>
		private const string TYPE_ID = "MI_TASK_TASK_TYPE_CHR";
		private const string DESCR_ID = "MI_TASK_DESC_TX";
		private const string STATE_ID = "MI_TASK_TASK_STATE_CHR";
		private const string INTERVAL_ID = "MI_TASK_DESIR_INTER_NBR";
		/// <summary>
		/// Backing fields for detached mode; once an entity is loaded, the properties ignore them.
		/// </summary>
		private long key = 0;
		private string id = string.Empty;
		private string type = string.Empty;
		private string description = string.Empty;
		private string state = string.Empty;
		private string interval = string.Empty;
		/// <summary>
		/// The actions are kept either as a list of GroupingAction or as a DataTable, depending on
		/// the constructor.
		/// </summary>
		private ArrayList actions;
		private DataTable actionsTable;

		// Member entity reference
		private Entity _entity;

		/// <summary>
		/// Detached copies of the interval, units, recurrence and equipment values, taken from the
		/// first action.
		/// </summary>
		private string _intervalUOM = string.Empty;
		private string _recurring = string.Empty;
		private string _minInterval = string.Empty;
		private string _minIntervalUOM = string.Empty;
		private string _maxInterval = string.Empty;
		private string _maxIntervalUOM = string.Empty;
		private string _equipmentID = string.Empty;
		private const string TASK_TYPE = "MI_TASK_TASK_TYPE_CHR";
		private const string TASK_ID = "MI_TASK_ID";
		private const string TASK_DESCR = "MI_TASK_DESC_TX";
		private const string TASK_DESIRED_INTERVAL = "MI_TASK_DESIR_INTER_NBR";
		private const string TASK_DESIRED_INTERVAL_UOM = "MI_TASK_DESIR_INTER_UOM_C";
		private const string TASK_RECURRING = "MI_TASK_REOCC_FLG";
		private const string TASK_MIN_INTERVAL = "MI_TASK_MIN_INTER_NBR";
		private const string TASK_MIN_INTERVAL_UOM = "MI_TASK_MIN_INTER_UOM_C";
		private const string TASK_MAX_INTERVAL = "MI_TASK_MAX_INTER_NBR";
		private const string TASK_MAX_INTERVAL_UOM = "MI_TASK_MAX_INTER_UOM_C";
		private const string TASK_RELATED_ENTITY = "MI_TASK_REL_ENTY_KEY_NBR";

		#region Public Methods
		public GroupingTask(int id, ArrayList actions)
		{
			// The list must be non-empty and its first item must be a GroupingAction, or the index
			// or the cast throws. Only this first action seeds the task's values.
			GroupingAction firstAction = (GroupingAction)actions[0];
			this.id = firstAction.ID.Value.ToString();
			this.type = firstAction.TaskType.Value.ToString();
			this.actions = actions;
			this.description = firstAction.Description.Value.ToString();
			this.state = "Proposed";
			this.interval = firstAction.Interval.Value.ToString();
			this._intervalUOM = firstAction.IntervalUnits.Value.ToString();

			this._minInterval = firstAction.IntervalMin.Value.ToString();
			// The minimum and maximum units both take the action's single interval-units value, so
			// all three units start out equal.
			this._minIntervalUOM = firstAction.IntervalUnits.Value.ToString();
			this._maxInterval = firstAction.IntervalMax.Value.ToString();
			this._maxIntervalUOM = firstAction.IntervalUnits.Value.ToString();

			this._equipmentID = firstAction.Equipment.Value.ToString();
			this._recurring = firstAction.Recurring.Value.ToString();
		}

		public GroupingTask(ApplicationUser user, string id, DataTable table)
		{
			// The first column of the first row is parsed as the action key, so the table needs at
			// least one row with a numeric value there; otherwise long.Parse throws
			// FormatException.
			GroupingAction grp = new GroupingAction(user, long.Parse(table.Rows[0].ItemArray[0].ToString()));
			this.id = grp.ID.Value.ToString();
			this.type = grp.TaskType.Value.ToString();
			this.actionsTable = table;
			this.description = grp.Description.Value.ToString();
			this.state = "Proposed";
			this.interval = grp.Interval.Value.ToString();
			this._intervalUOM = grp.IntervalUnits.Value.ToString();

			this._minInterval = grp.IntervalMin.Value.ToString();
			this._minIntervalUOM = grp.IntervalUnits.Value.ToString();
			this._maxInterval = grp.IntervalMax.Value.ToString();
			this._maxIntervalUOM = grp.IntervalUnits.Value.ToString();

			this._equipmentID = grp.Equipment.Value.ToString();
			this._recurring = grp.Recurring.Value.ToString();
		}

		public GroupingTask(ApplicationUser user, DataTable table)
		{
			// This seeds the task exactly as the overload above does, from the action in the
			// table's first row.
			GroupingAction grp = new GroupingAction(user, long.Parse(table.Rows[0].ItemArray[0].ToString()));
			this.id = grp.ID.Value.ToString();
			this.type = grp.TaskType.Value.ToString();
			this.actionsTable = table;
			this.description = grp.Description.Value.ToString();
			this.state = "Proposed";
			this.interval = grp.Interval.Value.ToString();
			this._intervalUOM = grp.IntervalUnits.Value.ToString();

			this._minInterval = grp.IntervalMin.Value.ToString();
			this._minIntervalUOM = grp.IntervalUnits.Value.ToString();
			this._maxInterval = grp.IntervalMax.Value.ToString();
			this._maxIntervalUOM = grp.IntervalUnits.Value.ToString();

			this._equipmentID = grp.Equipment.Value.ToString();
			this._recurring = grp.Recurring.Value.ToString();
		}

		public GroupingTask(ApplicationUser user, long key, ArrayList actions)
		{
            String familyID = "MI RCM Task";
            // Resolves the task family key so that ExistingEntity loads the key within that
            // family; after this, every property goes through the entity.
            Int64 familyKey = MetadataReader.CreateInstance(user).EntityFamilies.FindItem(familyID).Key;

			this._entity = Entity.ExistingEntity(user, key, familyKey);
			this.actions = actions;
		}

		public GroupingTask(ApplicationUser user, long key, DataTable table)
		{
            String familyID = "MI RCM Task";
            Int64 familyKey = MetadataReader.CreateInstance(user).EntityFamilies.FindItem(familyID).Key;  

			// Here the actions are stored as a table next to the loaded entity, and the detached
			// fields stay at their defaults.
			this._entity = Entity.ExistingEntity(user, key, familyKey);

			this.actionsTable = table;
		}

		public GroupingTask(ApplicationUser user, long key)
		{
            String familyID = "MI RCM Task";
            Int64 familyKey = MetadataReader.CreateInstance(user).EntityFamilies.FindItem(familyID).Key; 

			this._entity = Entity.ExistingEntity(user, key, familyKey);
		}

		/// <summary>
		/// Gets the metadata for the fields of the task family.
		/// </summary>
		/// <param name="user">Application User object</param>
		/// <returns>MetadataFieldCollection</returns>
		public static MetadataFieldCollection GetMetadataForFields(ApplicationUser user)
		{
            // Returns the family's field metadata, not the values of any one task.
            String familyID = "MI RCM Task";
           
            return MetadataReader.CreateInstance(user).EntityFamilies.FindItem(familyID).Fields;
		}

		#endregion

		#region Public Members

		public string State
		{
			get
			{
				// An entity-backed task reads the stored field, and a missing field comes back as
				// an empty string through GetValue.
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.STATE_ID);
				}
				else
				{
					return this.state;
				}
			}
			set
			{
				if (this._entity != null)
				{
					// In entity-backed mode a write to a missing field is dropped silently by
					// SetValue.
					this.SetValue(GroupingTask.STATE_ID, value);
				}
				else
				{
					this.state = value;
				}
			}
		}

		public string IntervalDesired
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.TASK_DESIRED_INTERVAL);
				}
				else
				{
					return this.interval;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(GroupingTask.TASK_DESIRED_INTERVAL, value);
				}
				else
				{
					this.interval = value;
				}
			}
		}

		public string IntervalUOM
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(TASK_DESIRED_INTERVAL_UOM);
				}
				else
				{
					return this._intervalUOM;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(TASK_DESIRED_INTERVAL_UOM, value);
				}
				else
				{
					this._intervalUOM = value;
				}
			}
		}

		public string Type
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.TYPE_ID);
				}
				else
				{
					return this.type;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(GroupingTask.TYPE_ID, value);
				}
				else
				{
					this.type = value;
				}
			}
		}

		public string Description
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.DESCR_ID);
				}
				else
				{
					return this.description;
				}
			}
			set
			{
				if (this._entity != null)
				{
					// Only entity-backed writes are cut to 255 characters, so a 300-character
					// value stores its first 255. Detached writes keep the full string.
					this.SetValue(GroupingTask.DESCR_ID, value.Length > 255 ? value.Substring(0, 255) : value);
				}
				else
				{
					this.description = value;
				}
			}
		}

		public string Id
		{
			get
			{
				// Id has no setter; a detached task keeps the ID copied from the first action.
				if (this._entity != null)
				{
					return this._entity.ID;
				}
				else
				{
					return this.id;
				}
			}
		}

		public string Recurring
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.TASK_RECURRING);
				}
				else
				{
					return this._recurring;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(GroupingTask.TASK_RECURRING, value);
				}
				else
				{
					this._recurring = value;
				}
			}
		}

		public string MinInterval
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.TASK_MIN_INTERVAL);
				}
				else
				{
					return this._minInterval;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(GroupingTask.TASK_MIN_INTERVAL, value);
				}
				else
				{
					this._minInterval = value;
				}
			}

		}

		public string MinIntervalUOM
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.TASK_MIN_INTERVAL_UOM);
				}
				else
				{
					return this._minIntervalUOM;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(GroupingTask.TASK_MIN_INTERVAL_UOM, value);
				}
				else
				{
					this._minIntervalUOM = value;
				}
			}
		}

		public string MaxInterval
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.TASK_MAX_INTERVAL);
				}
				else
				{
					return this._maxInterval;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(GroupingTask.TASK_MAX_INTERVAL, value);
				}
				else
				{
					this._maxInterval = value;
				}
			}

		}

		public string MaxIntervalUOM
		{
			get
			{
				if (this._entity != null)
				{
					return this.GetValue(GroupingTask.TASK_MAX_INTERVAL_UOM);
				}
				else
				{
					return this._maxIntervalUOM;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(GroupingTask.TASK_MAX_INTERVAL_UOM, value);
				}
				else
				{
					this._maxIntervalUOM = value;
				}
			}
		}

		public string RelatedEntity
		{
			get
			{
				if (this._entity != null)
				{
					// Entity-backed mode reads the related-entity key field, while detached mode
					// returns the equipment ID copied from the first action.
					return this.GetValue(GroupingTask.TASK_RELATED_ENTITY);
				}
				else
				{
					return this._equipmentID;
				}
			}
			set
			{
				if (this._entity != null)
				{
					this.SetValue(GroupingTask.TASK_RELATED_ENTITY, value);
				}
				else
				{
					this._equipmentID = value;
				}
			}

		}
		#endregion Public Members

		#region Traditional Properties

		[System.ComponentModel.Browsable(false)]
		public long Key
		{
			get
			{
				if (this._entity != null)
				{
					return this._entity.Key;
				}
				else
				{
					return this.key;
				}
			}
			// The setter writes only the detached field, so on an entity-backed task the getter
			// keeps returning the entity's key.
			set { this.key = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public ArrayList Actions
		{
			get { return this.actions; }
			// The setter stores the reference, and the constructors do not copy the list.
			set { this.actions = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public DataTable ActionsTable
		{
			get { return this.actionsTable; }
			set { this.actionsTable = value; }
		}
		#endregion Traditional Properties

		#region Public Methods

		/// <summary>
		/// Unlike GroupingAction.GetValue, this never throws for a missing field: an empty id, no
		/// entity or an unknown field all return an empty string.
		/// </summary>
		public string GetValue(string id)
		{
			string returnValue = string.Empty;

			if (id.Length > 0 && this._entity != null)
			{
                DataField field = this._entity.Fields.FindItem(id);

                if (field != null)
				{
					returnValue = field.Value.ToString();
				}
			}

			return returnValue;

		}

		/// <summary>
		/// The write does nothing when the id is empty, there is no entity or the field is not
		/// found.
		/// </summary>
		public void SetValue(string id, string val)
		{
			if (id.Length > 0 && this._entity != null)
			{
                DataField field = this._entity.Fields.FindItem(id);

                if (field != null)
				{
					field.Value = val;
				}
			}
		}

		#endregion Public Methods
	}
}
