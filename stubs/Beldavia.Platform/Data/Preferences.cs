// Stand-in for the host platform's preferences (Beldavia.Core.Preferences): named values in
// categories, kept in the records store's MI_PREFERENCES table (a value in its own type). A preference of type System is
// shared by all users; any other belongs to the user who saved it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Beldavia.Core.Preferences.DataClasses;
using Beldavia.Platform.Data;

namespace Beldavia.Core.Preferences.DataClasses
{
    public enum PreferenceTypes { String, System }
}

namespace Beldavia.Core.Preferences.Preferences { internal partial class NamespacePlaceholder { } }

namespace Beldavia.Core.Preferences
{
    public partial class Preference
    {
        public Preference() { Type = PreferenceTypes.String; }

        public Preference(string category, string name, object value) : this()
        {
            Category = category;
            Name = name;
            Value = value;
        }

        public string Category { get; set; }
        public string Name { get; set; }
        public object Value { get; set; }
        public PreferenceTypes Type { get; set; }
    }

    public partial class PreferenceManager
    {
        public PreferenceManager(Beldavia.Core.Security.ApplicationUser.ApplicationUser user) { User = user; }

        public Beldavia.Core.Security.ApplicationUser.ApplicationUser User { get; private set; }

        /// <summary>The stored preferences of a category (the user's own and the shared ones).</summary>
        public PreferenceCollection GetPreferences(string category) { return new PreferenceCollection(this, category, null); }

        /// <summary>The stored preferences of a category with one name.</summary>
        public PreferenceCollection GetPreferences(string category, string name) { return new PreferenceCollection(this, category, name); }

        internal string UserID { get { return User == null ? string.Empty : User.UserID; } }
    }

    /// <summary>Preferences read from the store; Insert, Delete and value changes are written by Update.</summary>
    public partial class PreferenceCollection : IEnumerable<Preference>
    {
        private readonly PreferenceManager _manager;
        private readonly List<Preference> _items = new List<Preference>();
        private readonly List<Preference> _deleted = new List<Preference>();

        internal PreferenceCollection(PreferenceManager manager, string category, string name)
        {
            _manager = manager;
            string sql = "SELECT PREF_CATEGORY, PREF_NAME, PREF_TYPE, PREF_VALUE, typeof(PREF_VALUE) FROM MI_PREFERENCES WHERE PREF_CATEGORY = ?"
                + " AND (PREF_USER = ? OR PREF_TYPE = 'System')" + (name == null ? " AND ? IS NULL" : " AND PREF_NAME = ?");
            using (Mono.Data.Sqlite.SqliteCommand command = RecordStore.NewCommand(sql, category, manager.UserID, name))
            using (Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    _items.Add(new Preference(reader.GetString(0), reader.GetString(1), reader.IsDBNull(3) ? null : FromStored(reader.GetString(4) == "blob" ? Bytes(reader, 3) : reader.GetValue(3)))
                    {
                        Type = (PreferenceTypes)Enum.Parse(typeof(PreferenceTypes), reader.GetString(2))
                    });
            AddInstalled(category, name);
        }

        partial void AddInstalled(string category, string name);

        public int Count { get { return _items.Count; } }
        public Preference this[int index] { get { return _items[index]; } }

        /// <summary>The preference with this category and name; null when there is none.</summary>
        public Preference this[string category, string name]
        {
            get { return _items.Find(p => p.Category == category && p.Name == name); }
        }

        public void Insert(Preference preference) { _items.Add(preference); }

        public void Delete(Preference preference)
        {
            _items.Remove(preference);
            _deleted.Add(preference);
        }

        /// <summary>Writes the collection's preferences (replacing the stored ones of the same category and name).</summary>
        public void Update()
        {
            foreach (Preference p in _deleted) Remove(p);
            foreach (Preference p in _items)
            {
                Remove(p);
                RecordStore.Run("INSERT INTO MI_PREFERENCES (PREF_USER, PREF_CATEGORY, PREF_NAME, PREF_TYPE, PREF_VALUE) VALUES (?, ?, ?, ?, ?)",
                    p.Type == PreferenceTypes.System ? string.Empty : _manager.UserID, p.Category, p.Name, p.Type.ToString(),
                    ToStored(p.Value));
            }
            _deleted.Clear();
        }

        /// <summary>A value keeps its type: text is stored as text, any other value serialized (a blob).</summary>
        private static object ToStored(object value)
        {
            if (value == null || value is string) return value;
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        /// <summary>A blob as bytes (the reader gives a TEXT column's blob as text).</summary>
        private static byte[] Bytes(Mono.Data.Sqlite.SqliteDataReader reader, int column)
        {
            byte[] bytes = new byte[reader.GetBytes(column, 0, null, 0, 0)];
            reader.GetBytes(column, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        private static object FromStored(object stored)
        {
            byte[] bytes = stored as byte[];
            if (bytes == null) return Convert.ToString(stored);
            using (MemoryStream stream = new MemoryStream(bytes)) return new BinaryFormatter().Deserialize(stream);
        }

        private void Remove(Preference p)
        {
            RecordStore.Run("DELETE FROM MI_PREFERENCES WHERE PREF_CATEGORY = ? AND PREF_NAME = ? AND (PREF_USER = ? OR PREF_TYPE = 'System')",
                p.Category, p.Name, _manager.UserID);
        }

        public IEnumerator<Preference> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }
}
