// Stand-in for the host platform's queries (Beldavia.Core.DataManager.Command, CommandParameter,
// Rowset): runs the code's query text (the platform dialect, see MetaSql, or plain SQL) on the
// records store. Run in a session, a query loads every record and link of its rows into that
// session, so the session's entities then know those links.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform.Data;
using Mono.Data.Sqlite;

namespace Beldavia.Core.DataManager
{
    public partial class Command
    {
        private readonly CommandParameterCollection _parameters;

        public Command(ApplicationUser user)
        {
            User = user;
            _parameters = new CommandParameterCollection(this);
        }

        public ApplicationUser User { get; private set; }
        public string CommandText { get; set; }
        public EntitySession Session { get; set; }
        public CommandParameterCollection Parameters { get { return _parameters; } }

        public Rowset Execute() { return Execute(RowsetMode.Normal); }

        public Rowset Execute(RowsetMode mode)
        {
            MetaSql query = MetaSql.Translate(CommandText ?? string.Empty, MetadataReader.Current);
            if (query.Parameters.Count > _parameters.Count)
                throw new BeldaviaException("The query has " + query.Parameters.Count + " parameters but " + _parameters.Count + " values were given.");
            List<string> names = new List<string>();
            List<object[]> rows = new List<object[]>();
            using (SqliteCommand command = RecordStore.NewCommand(query.Sql))
            {
                for (int i = 0; i < query.Parameters.Count; i++)
                    command.Parameters.Add(new SqliteParameter { Value = RecordStore.ToDb(_parameters[i].Value) });
                try
                {
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        for (int i = 0; i < reader.FieldCount; i++) names.Add(reader.GetName(i));
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                    }
                }
                catch (SqliteException e)
                {
                    throw new BeldaviaException(e.Message + " in query: " + query.Sql, e);
                }
            }
            Rowset rowset = new Rowset(this, query, names, rows);
            if (Session != null) rowset.LoadIntoSession();
            return rowset;
        }

        /// <summary>Runs a statement that returns no rows; returns the number of rows it changed.</summary>
        public int ExecuteUpdate()
        {
            MetaSql query = MetaSql.Translate(CommandText ?? string.Empty, MetadataReader.Current);
            using (SqliteCommand command = RecordStore.NewCommand(query.Sql))
            {
                for (int i = 0; i < query.Parameters.Count; i++)
                    command.Parameters.Add(new SqliteParameter { Value = RecordStore.ToDb(_parameters[i].Value) });
                return command.ExecuteNonQuery();
            }
        }
    }

    public partial class CommandParameter
    {
        public CommandParameter() { Type = DataType.String; }

        public CommandParameter(DataType type, object value)
        {
            Type = type;
            Value = value;
        }

        public DataType Type { get; set; }
        public DataType DataType { get { return Type; } set { Type = value; } }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public partial class CommandParameterCollection : IEnumerable<CommandParameter>
    {
        private readonly Command _command;
        private readonly List<CommandParameter> _items = new List<CommandParameter>();

        internal CommandParameterCollection(Command command) { _command = command; }

        public int Count { get { return _items.Count; } }
        public CommandParameter this[int index] { get { return _items[index]; } }

        public void Add(CommandParameter parameter) { _items.Add(parameter); }
        public CommandParameter[] ToArray() { return _items.ToArray(); }
        public void Clear() { _items.Clear(); }

        /// <summary>Makes one parameter, without a value, for each (? ...) of the command text.</summary>
        public void Generate()
        {
            _items.Clear();
            foreach (MetaSql.ParameterSpec spec in MetaSql.Translate(_command.CommandText ?? string.Empty, MetadataReader.Current).Parameters)
                _items.Add(new CommandParameter(spec.Type, null) { Name = spec.Name });
        }

        public CommandParameter FindItem(string name)
        {
            return _items.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<CommandParameter> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>The rows of a query, with the records each row names.</summary>
    public partial class Rowset
    {
        private readonly Command _command;
        private readonly MetaSql _query;
        private readonly List<object[]> _data;
        private readonly int _visible;
        private readonly RowsetRowCollection _rows = new RowsetRowCollection();
        private readonly RowsetColumnCollection _columns = new RowsetColumnCollection();
        private readonly Dictionary<long, Entity> _loaded = new Dictionary<long, Entity>();

        internal Rowset(Command command, MetaSql query, List<string> names, List<object[]> data)
        {
            _command = command;
            _query = query;
            _data = data;
            _visible = names.Count - query.EntityKeys.Count - query.RelationshipKeys.Count;
            for (int i = 0; i < _visible; i++) _columns.Add(new RowsetColumn(i, names[i]));
            ReadLogicalColumns(names, data);
            foreach (object[] values in data)
            {
                object[] shown = new object[_visible];
                Array.Copy(values, shown, _visible);
                _rows.Add(new RowsetRow(_columns, shown));
            }
        }

        public RowsetRowCollection Rows { get { return _rows; } }
        public RowsetColumnCollection Columns { get { return _columns; } }

        /// <summary>The record of the given family table (0 = the first named in the query) in a row; null when the row has none.</summary>
        public DataRecord GetDataRecord(int row, int record)
        {
            if (record < 0 || record >= _query.EntityKeys.Count)
                throw new BeldaviaException("The query names no record " + record + ".");
            object key = _data[row][_visible + record];
            if (key == null || key == DBNull.Value) return null;
            return GetEntity(Convert.ToInt64(key));
        }

        /// <summary>For each family table of the query, its records in row order (each once).</summary>
        public EntityCollection[] GetEntities()
        {
            EntityCollection[] result = new EntityCollection[_query.EntityKeys.Count];
            for (int record = 0; record < result.Length; record++)
            {
                result[record] = new EntityCollection();
                for (int row = 0; row < _data.Count; row++)
                {
                    Entity entity = (Entity)GetDataRecord(row, record);
                    if (entity != null && !result[record].Contains(entity)) result[record].Add(entity);
                }
            }
            return result;
        }

        /// <summary>The rows as a table named "Table" in a data set.</summary>
        public DataSet GetDataSet()
        {
            DataSet set = new DataSet();
            DataTable table = set.Tables.Add("Table");
            foreach (RowsetColumn column in _columns)
            {
                Type type = typeof(object);
                foreach (RowsetRow row in _rows)
                    if (row[column.Index] != DBNull.Value) { type = row[column.Index].GetType(); break; }
                string name = column.UniqueID;
                for (int n = 1; table.Columns.Contains(name); n++) name = column.UniqueID + n;
                table.Columns.Add(name, type);
            }
            foreach (RowsetRow row in _rows) table.Rows.Add(row.ItemArray);
            return set;
        }

        private Entity GetEntity(long key)
        {
            if (_command.Session != null) return Entity.ExistingEntity(_command.Session, key);
            Entity entity;
            if (!_loaded.TryGetValue(key, out entity))
                _loaded[key] = entity = Entity.ExistingEntity(_command.User, key);
            return entity;
        }

        internal void LoadIntoSession()
        {
            foreach (object[] values in _data)
            {
                for (int i = 0; i < _query.EntityKeys.Count; i++)
                {
                    object key = values[_visible + i];
                    if (key != null && key != DBNull.Value) GetEntity(Convert.ToInt64(key));
                }
                for (int i = 0; i < _query.RelationshipKeys.Count; i++)
                {
                    object key = values[_visible + _query.EntityKeys.Count + i];
                    if (key == null || key == DBNull.Value) continue;
                    RelationshipFamily family = (RelationshipFamily)_query.RelationshipKeys[i];
                    Dictionary<string, object> link = RecordStore.LoadRow(family, Convert.ToInt64(key));
                    if (link == null) continue;
                    Relationship.Attach(GetEntity(Convert.ToInt64(link["PRED_ENTY_KEY"])), family, Convert.ToInt64(key));
                }
            }
        }
    }

    public partial class RowsetColumn
    {
        internal RowsetColumn(int index, string name)
        {
            Index = index;
            UniqueID = name;
        }

        public int Index { get; private set; }
        public string UniqueID { get; private set; }
        public string Caption { get { return UniqueID; } }
        public string Name { get { return UniqueID; } }
    }

    public partial class RowsetColumnCollection : IEnumerable<RowsetColumn>
    {
        private readonly List<RowsetColumn> _items = new List<RowsetColumn>();

        internal void Add(RowsetColumn column) { _items.Add(column); }
        public int Count { get { return _items.Count; } }
        public RowsetColumn this[int index] { get { return _items[index]; } }

        /// <summary>The first column with this name (the query's alias or column name); null when there is none.</summary>
        public RowsetColumn FindByUniqueID(string id)
        {
            return _items.Find(c => string.Equals(c.UniqueID, id, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<RowsetColumn> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public partial class RowsetRow
    {
        private readonly RowsetColumnCollection _columns;
        private readonly object[] _values;

        internal RowsetRow(RowsetColumnCollection columns, object[] values)
        {
            _columns = columns;
            _values = values;
        }

        public object this[int index] { get { return _values[index]; } }
        public object this[RowsetColumn column] { get { return _values[column.Index]; } }

        public object this[string name]
        {
            get
            {
                RowsetColumn column = _columns.FindByUniqueID(name);
                if (column == null) throw new BeldaviaException("The rowset has no column " + name + ".");
                return _values[column.Index];
            }
        }

        public object[] ItemArray { get { return (object[])_values.Clone(); } }

        /// <summary>The value of the named column; null when the row has no such column.</summary>
        public object GetValue(string name)
        {
            RowsetColumn column = _columns.FindByUniqueID(name);
            return column == null ? null : _values[column.Index];
        }
    }

    public partial class RowsetRowCollection : IEnumerable<RowsetRow>
    {
        private readonly List<RowsetRow> _items = new List<RowsetRow>();

        internal void Add(RowsetRow row) { _items.Add(row); }
        public int Count { get { return _items.Count; } }
        public RowsetRow this[int index] { get { return _items[index]; } }

        public IEnumerator<RowsetRow> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }
}
