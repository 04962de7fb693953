// Stand-in for the host platform's system code tables (Beldavia.Core.SystemCodes): the records of
// the family "MI System Code" (table ID, code ID, description, and the IDs of the codes it refers
// to), listed in the data file.
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.SystemCodes.DataClasses;
using Beldavia.Platform.Data;

namespace Beldavia.Core.SystemCodes.DataClasses
{
    public enum SystemCodeProperty { ID, Value, Description }

    public enum SystemCodeTableProperty { ID, ID_C }
}

namespace Beldavia.Core.SystemCodes
{
    public partial class SystemCode
    {
        private readonly string _references;

        internal SystemCode(string id, string description, string references)
        {
            ID = id;
            Description = description;
            _references = references ?? string.Empty;
        }
        public string ID { get; private set; }
        /// <summary>The code as fields store it (its ID).</summary>
        public string Value { get { return ID; } }
        public string Description { get; private set; }
        public override string ToString() { return Description; }

        /// <summary>The codes this code refers to (by their IDs).</summary>
        public ReferencedSystemCodeCollection GetReferenceCodes()
        {
            ReferencedSystemCodeCollection codes = new ReferencedSystemCodeCollection();
            foreach (string id in _references.Split(','))
                if (id.Trim().Length > 0) codes.Add(new SystemCode(id.Trim(), id.Trim(), null));
            return codes;
        }
    }

    public partial class ReferencedSystemCodeCollection : SystemCodeCollection { }

    public partial class SystemCodeCollection : IEnumerable<SystemCode>
    {
        private readonly List<SystemCode> _items = new List<SystemCode>();

        internal void Add(SystemCode code) { _items.Add(code); }
        public int Count { get { return _items.Count; } }
        public SystemCode this[int index] { get { return _items[index]; } }

        public SystemCodeCollection Find(SystemCodeProperty property, string value, bool caseSensitive)
        {
            SystemCodeCollection found = new SystemCodeCollection();
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (SystemCode code in _items)
                if (string.Equals(property == SystemCodeProperty.Description ? code.Description : code.ID, value, comparison)) found.Add(code);
            return found;
        }

        public IEnumerator<SystemCode> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public partial class SystemCodeTable
    {
        internal SystemCodeTable(string id) { ID = id; Codes = new SystemCodeCollection(); }
        public string ID { get; private set; }
        public SystemCodeCollection Codes { get; private set; }
    }

    public partial class SystemCodeTableCollection
    {
        /// <summary>The table with this ID (empty when the store has no codes for it).</summary>
        public SystemCodeTable this[string id]
        {
            get
            {
                SystemCodeTable table = new SystemCodeTable(id);
                using (Mono.Data.Sqlite.SqliteCommand command = RecordStore.NewCommand(
                    "SELECT SYCD_ID, SYCD_DESCR_TX, SYCD_REF_CODES_C FROM [MI System Code] WHERE SYCD_TABLE_ID = ? ORDER BY SYCD_ID", id))
                using (Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        table.Codes.Add(new SystemCode(reader.GetString(0), reader.IsDBNull(1) ? reader.GetString(0) : reader.GetString(1),
                            reader.IsDBNull(2) ? null : reader.GetString(2)));
                return table;
            }
        }

        /// <summary>The stored tables whose ID is the value.</summary>
        public SystemCodeTable[] Find(SystemCodeTableProperty property, string value, bool ignoreCase)
        {
            List<SystemCodeTable> tables = new List<SystemCodeTable>();
            using (Mono.Data.Sqlite.SqliteCommand command = RecordStore.NewCommand("SELECT DISTINCT SYCD_TABLE_ID FROM [MI System Code] ORDER BY SYCD_TABLE_ID"))
            using (Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    if (string.Equals(reader.GetString(0), value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                        tables.Add(this[reader.GetString(0)]);
            return tables.ToArray();
        }
    }

    public partial class SystemCodeReader
    {
        private SystemCodeReader() { Tables = new SystemCodeTableCollection(); }

        public static SystemCodeReader CreateInstance(ApplicationUser user) { return new SystemCodeReader(); }

        public SystemCodeTableCollection Tables { get; private set; }
    }
}
