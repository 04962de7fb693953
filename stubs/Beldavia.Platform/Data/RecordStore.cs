// Stand-in for the host platform's database: one SQLite file (records.db) in the host's data
// folder. It holds one table per entity family (ENTY_KEY plus a column per field) and one per
// relationship family (ENRL_KEY, PRED_ENTY_KEY, SUCC_ENTY_KEY plus its fields), and the physical
// tables that code queries by name: MI_ENTITIES, MI_FAMILIES, MI_REL_DEFINITIONS, the views
// MI_ENTY_RELS and MI_SEC_USERS; and the preferences (MI_PREFERENCES). The tables are made from metadata.txt on first use.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Mono.Data.Sqlite;

namespace Beldavia.Platform.Data
{
    internal static partial class RecordStore
    {
        public const string SecurityUserFamily = "MI Security User";
        public const string SecurityGroupFamily = "MI Security Group";
        public const string GroupMembershipFamily = "MI Group Has User";

        private static SqliteConnection _connection;
        private static string _path;
        private static MetadataReader _metadata;
        private static readonly object _lock = new object();

        /// <summary>The open store of the current data folder (opened, and made if new, on first use).</summary>
        public static SqliteConnection Connection
        {
            get
            {
                lock (_lock)
                {
                    string path = Path.Combine(HostSettings.DataFolder, "records.db");
                    if (_connection == null || _path != path)
                    {
                        if (_connection != null) _connection.Dispose();
                        _connection = null;
                        SqliteConnection connection = new SqliteConnection("Data Source=" + path);
                        connection.Open();
                        _metadata = Create(connection);
                        _connection = connection;
                        _path = path;
                        SeedRecords();
                    }
                    return _connection;
                }
            }
        }

        public static MetadataReader Metadata
        {
            get { SqliteConnection c = Connection; return _metadata; }
        }

        /// <summary>Quotes a table or column name as the platform does: [NAME].</summary>
        public static string Q(string name) { return "[" + name + "]"; }

        public static SqliteCommand NewCommand(string sql, params object[] values)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.CommandText = sql;
            foreach (object value in values)
                command.Parameters.Add(new SqliteParameter { Value = ToDb(value) });
            return command;
        }

        public static int Run(string sql, params object[] values)
        {
            using (SqliteCommand command = NewCommand(sql, values)) return command.ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (SqliteCommand command = NewCommand(sql, values)) return command.ExecuteScalar();
        }

        public static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is Enum) return value.ToString();
            if (value is bool) return (bool)value ? "Y" : "N";
            return value;
        }

        /// <summary>The next value of a named sequence; "ENTY_KEY" gives the keys of records.</summary>
        public static long NextSequence(string name)
        {
            lock (_lock)
            {
                Run("INSERT OR IGNORE INTO MI_SEQUENCES (SEQ_NAME, SEQ_VALUE) VALUES (?, ?)", name, name == "ENTY_KEY" ? 100000L : 0L);
                Run("UPDATE MI_SEQUENCES SET SEQ_VALUE = SEQ_VALUE + 1 WHERE SEQ_NAME = ?", name);
                return Convert.ToInt64(Scalar("SELECT SEQ_VALUE FROM MI_SEQUENCES WHERE SEQ_NAME = ?", name));
            }
        }

        /// <summary>The key of the security user record with this user ID; 0 when there is none.</summary>
        public static long UserKey(string userId)
        {
            if (userId == null || Metadata.EntityFamilies.FindItem(SecurityUserFamily) == null) return 0;
            object key = Scalar("SELECT ENTY_KEY FROM " + Q(SecurityUserFamily) + " WHERE SEUS_ID = ?", userId);
            return key == null ? 0 : Convert.ToInt64(key);
        }

        /// <summary>The family of a stored record (entity or relationship); null when there is none.</summary>
        public static Family FamilyOf(long key)
        {
            object familyKey = Scalar("SELECT FMLY_KEY FROM MI_ENTITIES WHERE ENTY_KEY = ?", key);
            if (familyKey == null || familyKey == DBNull.Value)
            {
                foreach (Family family in Metadata.RelationshipFamilies)
                {
                    if (Scalar("SELECT 1 FROM " + Q(family.ID) + " WHERE ENRL_KEY = ?", key) != null)
                        return family;
                }
                return null;
            }
            return Metadata.FindFamily(Convert.ToInt64(familyKey));
        }

        /// <summary>The stored row of a record by column name, or null.</summary>
        public static Dictionary<string, object> LoadRow(Family family, long key)
        {
            string keyColumn = family is RelationshipFamily ? "ENRL_KEY" : "ENTY_KEY";
            using (SqliteCommand command = NewCommand("SELECT * FROM " + Q(family.ID) + " WHERE " + keyColumn + " = ?", key))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read()) return null;
                Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.GetValue(i);
                return row;
            }
        }

        private static string ColumnType(DataType type)
        {
            switch (type)
            {
                case DataType.Double: return "DOUBLE";
                case DataType.Integer: return "INTEGER";
                case DataType.DateTimeTz: return "DATETIME";
                default: return "TEXT";
            }
        }

        /// <summary>Makes or completes the tables from the data file; returns the metadata with the stored keys.</summary>
        private static MetadataReader Create(SqliteConnection connection)
        {
            Action<string> run = sql => { using (SqliteCommand c = connection.CreateCommand()) { c.CommandText = sql; c.ExecuteNonQuery(); } };
            Func<string, string, long> key = (sql, id) =>
            {
                using (SqliteCommand c = connection.CreateCommand())
                {
                    c.CommandText = sql;
                    c.Parameters.Add(new SqliteParameter { Value = id });
                    return Convert.ToInt64(c.ExecuteScalar());
                }
            };
            run("CREATE TABLE IF NOT EXISTS MI_SEQUENCES (SEQ_NAME TEXT PRIMARY KEY, SEQ_VALUE INTEGER)");
            run("CREATE TABLE IF NOT EXISTS MI_PREFERENCES (PREF_USER TEXT, PREF_CATEGORY TEXT, PREF_NAME TEXT, PREF_TYPE TEXT, PREF_VALUE TEXT)");
            run("CREATE TABLE IF NOT EXISTS MI_ENTITIES (ENTY_KEY INTEGER PRIMARY KEY, FMLY_KEY INTEGER, ENTY_ID TEXT)");
            run("CREATE TABLE IF NOT EXISTS MI_FAMILIES (FMLY_KEY INTEGER PRIMARY KEY, FMLY_ID TEXT UNIQUE, FMLY_CAPTION_TX TEXT, FMLY_TYPE_C TEXT)");
            run("CREATE TABLE IF NOT EXISTS MI_FIELDS (FLD_KEY INTEGER PRIMARY KEY, FMLY_KEY INTEGER, FLD_ID TEXT, UNIQUE (FMLY_KEY, FLD_ID))");
            run("CREATE TABLE IF NOT EXISTS MI_REL_DEFINITIONS (RLDF_KEY INTEGER PRIMARY KEY, FMLY_KEY INTEGER, ENFA_PRED_FMLY_KEY INTEGER, ENFA_SUCC_FMLY_KEY INTEGER, UNIQUE (FMLY_KEY, ENFA_PRED_FMLY_KEY, ENFA_SUCC_FMLY_KEY))");

            MetadataReader metadata = MetadataFile.Read();
            List<Family> families = new List<Family>();
            foreach (Family f in metadata.EntityFamilies) families.Add(f);
            foreach (Family f in metadata.RelationshipFamilies) families.Add(f);

            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                foreach (Family family in families)
                {
                    bool isRelationship = family is RelationshipFamily;
                    using (SqliteCommand c = connection.CreateCommand())
                    {
                        c.CommandText = "INSERT OR IGNORE INTO MI_FAMILIES (FMLY_ID, FMLY_CAPTION_TX, FMLY_TYPE_C) VALUES (?, ?, ?)";
                        c.Parameters.Add(new SqliteParameter { Value = family.ID });
                        c.Parameters.Add(new SqliteParameter { Value = family.Caption });
                        c.Parameters.Add(new SqliteParameter { Value = isRelationship ? "R" : "E" });
                        c.ExecuteNonQuery();
                    }
                    family.Key = key("SELECT FMLY_KEY FROM MI_FAMILIES WHERE FMLY_ID = ?", family.ID);

                    string system = isRelationship
                        ? "ENRL_KEY INTEGER PRIMARY KEY, FMLY_KEY INTEGER, RLDF_KEY INTEGER, PRED_ENTY_KEY INTEGER, SUCC_ENTY_KEY INTEGER, LAST_UPDT_DT DATETIME, LAST_UPBY_SEUS_KEY INTEGER"
                        : "ENTY_KEY INTEGER PRIMARY KEY, ENTY_ID TEXT, FMLY_KEY INTEGER, LAST_UPDT_DT DATETIME, LAST_UPBY_SEUS_KEY INTEGER";
                    HashSet<string> columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    using (SqliteCommand c = connection.CreateCommand())
                    {
                        c.CommandText = "PRAGMA table_info(" + Q(family.ID) + ")";
                        using (SqliteDataReader r = c.ExecuteReader()) while (r.Read()) columns.Add(r.GetString(1));
                    }
                    if (columns.Count == 0)
                    {
                        foreach (MetadataField field in family.Fields)
                            if (columns.Add(field.ID)) system += ", " + Q(field.ID) + " " + ColumnType(field.DataType);
                        run("CREATE TABLE " + Q(family.ID) + " (" + system + ")");
                    }
                    foreach (MetadataField field in family.Fields)
                    {
                        if (!columns.Contains(field.ID))
                            run("ALTER TABLE " + Q(family.ID) + " ADD COLUMN " + Q(field.ID) + " " + ColumnType(field.DataType));
                        using (SqliteCommand c = connection.CreateCommand())
                        {
                            c.CommandText = "INSERT OR IGNORE INTO MI_FIELDS (FMLY_KEY, FLD_ID) VALUES (?, ?)";
                            c.Parameters.Add(new SqliteParameter { Value = family.Key });
                            c.Parameters.Add(new SqliteParameter { Value = field.ID });
                            c.ExecuteNonQuery();
                            c.CommandText = "SELECT FLD_KEY FROM MI_FIELDS WHERE FMLY_KEY = ? AND FLD_ID = ?";
                            field.Key = Convert.ToInt64(c.ExecuteScalar());
                        }
                    }
                }
                foreach (RelationshipDefinition definition in metadata.Definitions)
                {
                    using (SqliteCommand c = connection.CreateCommand())
                    {
                        c.CommandText = "INSERT OR IGNORE INTO MI_REL_DEFINITIONS (FMLY_KEY, ENFA_PRED_FMLY_KEY, ENFA_SUCC_FMLY_KEY) VALUES (?, ?, ?)";
                        foreach (long k in new[] { definition.RelationshipFamily.Key, definition.PredecessorFamily.Key, definition.SuccessorFamily.Key })
                            c.Parameters.Add(new SqliteParameter { Value = k });
                        c.ExecuteNonQuery();
                        c.CommandText = "SELECT RLDF_KEY FROM MI_REL_DEFINITIONS WHERE FMLY_KEY = ? AND ENFA_PRED_FMLY_KEY = ? AND ENFA_SUCC_FMLY_KEY = ?";
                        definition.Key = Convert.ToInt64(c.ExecuteScalar());
                    }
                }

                List<string> parts = new List<string>();
                foreach (Family family in metadata.RelationshipFamilies)
                    parts.Add("SELECT ENRL_KEY, FMLY_KEY, RLDF_KEY, PRED_ENTY_KEY, SUCC_ENTY_KEY, LAST_UPDT_DT FROM " + Q(family.ID));
                run("DROP VIEW IF EXISTS MI_ENTY_RELS");
                run("CREATE VIEW MI_ENTY_RELS AS " + (parts.Count == 0
                    ? "SELECT 0 ENRL_KEY, 0 FMLY_KEY, 0 RLDF_KEY, 0 PRED_ENTY_KEY, 0 SUCC_ENTY_KEY, NULL LAST_UPDT_DT WHERE 0"
                    : string.Join(" UNION ALL ", parts.ToArray())));
                run("DROP VIEW IF EXISTS MI_SEC_USERS");
                if (metadata.EntityFamilies.FindItem(SecurityUserFamily) != null)
                    run("CREATE VIEW MI_SEC_USERS AS SELECT * FROM " + Q(SecurityUserFamily));
                CreateViews(connection);
                transaction.Commit();
            }
            return metadata;
        }

        /// <summary>Adds the records, links and shared preferences that the data file lists and the store lacks.</summary>
        private static void SeedRecords()
        {
            Func<string, Entity> find = reference =>
            {
                int colon = reference.LastIndexOf(':');
                Family family = _metadata.EntityFamilies.FindItem(reference.Substring(0, colon));
                object key = family == null ? null : Scalar("SELECT ENTY_KEY FROM MI_ENTITIES WHERE FMLY_KEY = ? AND ENTY_ID = ?",
                    family.Key, reference.Substring(colon + 1));
                if (key == null) throw new FormatException("metadata.txt: no record " + reference);
                return Entity.ExistingEntity((Core.Security.ApplicationUser.ApplicationUser)null, Convert.ToInt64(key));
            };
            foreach (MetadataFile.RecordLine line in MetadataFile.Records)
            {
                Family family = _metadata.EntityFamilies.FindItem(line.Family);
                if (family == null) throw new FormatException("metadata.txt: no family " + line.Family);
                Entity entity = Entity.NewEntity((Core.Security.ApplicationUser.ApplicationUser)null, family.Key);
                foreach (KeyValuePair<string, string> value in line.Values) entity.Fields[value.Key].Value = value.Value;
                if (Scalar("SELECT 1 FROM MI_ENTITIES WHERE FMLY_KEY = ? AND ENTY_ID = ?", family.Key, entity.ID) == null) entity.Update();
            }
            foreach (string[] link in MetadataFile.Links)
            {
                Family family = _metadata.RelationshipFamilies.FindItem(link[0]);
                if (family == null) throw new FormatException("metadata.txt: no relationship family " + link[0]);
                Entity predecessor = find(link[1]);
                Entity successor = find(link[2]);
                if (Scalar("SELECT 1 FROM " + Q(family.ID) + " WHERE PRED_ENTY_KEY = ? AND SUCC_ENTY_KEY = ?", predecessor.Key, successor.Key) == null)
                    Relationship.NewRelationship(null, family.Key, predecessor, successor).Update();
            }
            foreach (string[] preference in MetadataFile.Preferences)
                if (Scalar("SELECT 1 FROM MI_PREFERENCES WHERE PREF_CATEGORY = ? AND PREF_NAME = ?", preference[0], preference[1]) == null)
                    Run("INSERT INTO MI_PREFERENCES (PREF_USER, PREF_CATEGORY, PREF_NAME, PREF_TYPE, PREF_VALUE) VALUES ('', ?, ?, 'System', ?)", preference[0], preference[1], preference[2]);
        }
    }
}
