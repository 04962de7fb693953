// Stand-in for the host platform's record fields (Beldavia.Core.DataManager.DataField,
// DataFieldCollection, DynamicPickList): a field holds its value in the type its metadata gives
// (text, double, long, bool or DateTime; DBNull.Value when empty, false for a logical field) and
// knows its stored value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.Core.DataManager
{
    public partial class DataField
    {
        private readonly DataRecord _record;
        private object _value = DBNull.Value;
        private object _original = DBNull.Value;
        private IList _pickList;

        internal DataField(DataRecord record, MetadataField field)
        {
            _record = record;
            MetadataField = field;
            _value = _original = ToFieldType(DBNull.Value, field.DataType);
        }

        public MetadataField MetadataField { get; private set; }
        public string ID { get { return MetadataField.ID; } }
        public long Key { get { return MetadataField.Key; } }
        public string Caption { get { return MetadataField.Caption; } }
        public DataRecord Record { get { return _record; } }

        /// <summary>The value in the field's type; null or empty text is stored as DBNull.Value.</summary>
        public object Value
        {
            get { return _value; }
            set
            {
                object converted = ToFieldType(value, MetadataField.DataType);
                if (Equals(converted, _value)) return;
                _value = converted;
                _record.OnFieldChanged(this);
            }
        }

        public object OriginalValue { get { return _original; } }
        /// <summary>The value in the field's base unit (the store keeps values in base units).</summary>
        public object BaseValue { get { return Value; } set { Value = value; } }
        public bool IsDirty { get { return !Equals(_value, _original); } }

        internal void SetLoaded(object value)
        {
            _value = ToFieldType(value, MetadataField.DataType);
            _original = _value;
        }

        /// <summary>The choices offered for the field; filled by the code that uses it.</summary>
        public IList PickList
        {
            get
            {
                if (_pickList == null) _pickList = new DynamicPickList();
                return _pickList;
            }
        }

        public bool IsPicklistInitialized { get { return _pickList != null; } }

        public override string ToString() { return Convert.ToString(_value, CultureInfo.CurrentCulture); }

        /// <summary>Converts a value to the kind the data type stores.</summary>
        internal static object ToFieldType(object value, DataType type)
        {
            bool logical = type == DataType.Logical || type == DataType.Boolean;
            if (value == null || value == DBNull.Value) return logical ? (object)false : DBNull.Value;
            string text = value as string;
            switch (type)
            {
                case DataType.Double:
                case DataType.Numeric:
                case DataType.Number:
                case DataType.Decimal:
                    if (text != null)
                    {
                        if (text.Trim().Length == 0) return DBNull.Value;
                        return double.Parse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
                    }
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case DataType.Integer:
                case DataType.Long:
                case DataType.LongInteger:
                    if (text != null)
                    {
                        if (text.Trim().Length == 0) return DBNull.Value;
                        return long.Parse(text, NumberStyles.Integer, CultureInfo.CurrentCulture);
                    }
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case DataType.Logical:
                case DataType.Boolean:
                    if (text != null)
                    {
                        text = text.Trim();
                        if (text.Length == 0) return false;
                        return text == "1" || text.Equals("Y", StringComparison.OrdinalIgnoreCase)
                            || text.Equals("true", StringComparison.OrdinalIgnoreCase);
                    }
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case DataType.DateTime:
                case DataType.DateTimeTz:
                case DataType.Date:
                    if (text != null)
                    {
                        if (text.Trim().Length == 0) return DBNull.Value;
                        return DateTime.Parse(text, CultureInfo.CurrentCulture);
                    }
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                default:
                    if (value is DateTime) return ((DateTime)value).ToString(CultureInfo.InvariantCulture);
                    text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    return text.Length == 0 ? (object)DBNull.Value : text;
            }
        }
    }

    public partial class DataFieldCollection : IEnumerable<DataField>
    {
        private readonly List<DataField> _items = new List<DataField>();
        private readonly Dictionary<string, DataField> _byId = new Dictionary<string, DataField>(StringComparer.OrdinalIgnoreCase);

        internal void Add(DataField field) { _items.Add(field); _byId[field.ID] = field; }

        public int Count { get { return _items.Count; } }
        public DataField this[int index] { get { return _items[index]; } }

        /// <summary>The field with this ID; an unknown ID is an error.</summary>
        public DataField this[string id]
        {
            get
            {
                DataField field = FindItem(id);
                if (field == null) throw new BeldaviaException("The family has no field " + id + ".");
                return field;
            }
        }

        public DataField FindItem(string id)
        {
            DataField field;
            return id != null && _byId.TryGetValue(id, out field) ? field : null;
        }

        public DataField FindItem(long key) { return _items.Find(f => f.Key == key); }

        public IEnumerator<DataField> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>A pick list whose entries the code fills at run time.</summary>
    public partial class DynamicPickList : CollectionBase
    {
        public void Add(object value) { List.Add(new PickListItem(value)); }
        public PickListItem this[int index] { get { return (PickListItem)List[index]; } }
    }

    public partial class PickListItem
    {
        public PickListItem(object value) { Value = value; }
        public object Value { get; private set; }
        public override string ToString() { return Convert.ToString(Value); }
    }
}
