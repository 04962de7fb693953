// Stand-in for the host platform's database (continued): the views that metadata.txt lists (view
// lines), each a name that queries read as the union of its families' tables over the columns they
// share (for the API RBI components, analyses and their links that ApiRbiLink's queries name).
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Beldavia.Platform.Data
{
    internal static partial class RecordStore
    {
        /// <summary>Makes (again) the views of the data file over the family tables.</summary>
        private static void CreateViews(SqliteConnection connection)
        {
            Func<string, object[], object> scalar = (sql, values) =>
            {
                using (SqliteCommand c = connection.CreateCommand())
                {
                    c.CommandText = sql;
                    foreach (object value in values) c.Parameters.Add(new SqliteParameter { Value = value });
                    return c.ExecuteScalar();
                }
            };
            foreach (string[] view in MetadataFile.Views)
            {
                List<string> shared = null;
                List<string> parts = new List<string>();
                for (int i = 1; i < view.Length; i++)
                {
                    List<string> columns = new List<string>();
                    using (SqliteCommand c = connection.CreateCommand())
                    {
                        c.CommandText = "PRAGMA table_info(" + Q(view[i]) + ")";
                        using (SqliteDataReader r = c.ExecuteReader()) while (r.Read()) columns.Add(r.GetString(1));
                    }
                    if (columns.Count == 0) throw new FormatException("metadata.txt: the view " + view[0] + " names no family " + view[i]);
                    shared = shared == null ? columns : shared.FindAll(columns.Contains);
                }
                for (int i = 1; i < view.Length; i++)
                    parts.Add("SELECT " + string.Join(", ", shared.ConvertAll(Q).ToArray()) + " FROM " + Q(view[i]));
                object type = scalar("SELECT type FROM sqlite_master WHERE name = ?", new object[] { view[0] });
                if (type != null) scalar("DROP " + (Equals(type, "table") ? "TABLE " : "VIEW ") + Q(view[0]), new object[0]);
                scalar("CREATE VIEW " + Q(view[0]) + " AS " + string.Join(" UNION ALL ", parts.ToArray()), new object[0]);
            }
        }
    }
}
