// Stand-in for the host platform's metadata tables: reads the data file metadata.txt (embedded in
// the platform assembly) that lists the families, their fields, the relationship definitions and
// the users and groups of the records store.
//
//   family <ID> [: <BASE>] | <caption>        an entity family (with the fields and states of an earlier BASE)
//   relationship <ID> | <caption>             a relationship family
//     <FIELD> <type>[(length)] [id] [calc] [state] [uom=<unit>] [| caption]   a field of the family above
//         (uom: the unit, with _ for a space, e.g. uom=DEG_C; default=<value>: the value a new record starts with)
//         type: C character, T text, N number, I integer, L logical, D date
//     <PREDECESSOR FAMILY> > <SUCCESSOR FAMILY>   a definition of the relationship family above
//     state <ID> | <caption>                a state of the family above (the first is the initial one;
//                                           the state is kept in the field MI_SM_STATE_ID_C)
//   record <FAMILY> | <FIELD>=<value>; ...     a record the store holds from the start (once per record ID)
//   link <REL> | <FAMILY>:<ID> > <FAMILY>:<ID> a link between two such records
//   view <NAME> | <FAMILY>; <FAMILY> ...      a name that queries read as the records (or links) of the
//                                             families listed, with their columns in common (no family)
//   preference <CATEGORY> | <NAME>=<value>    a shared (System) preference the store holds from the start
using System;
using System.Collections.Generic;
using System.IO;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.Platform.Data
{
    internal static class MetadataFile
    {
        internal sealed class RecordLine
        {
            public string Family;
            public List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
        }

        /// <summary>The records and links (relationship, predecessor "FAMILY:ID", successor "FAMILY:ID") to hold from the start.</summary>
        internal static readonly List<RecordLine> Records = new List<RecordLine>();
        internal static readonly List<string[]> Links = new List<string[]>();
        /// <summary>The shared preferences to hold from the start (category, name, value).</summary>
        internal static readonly List<string[]> Preferences = new List<string[]>();

        /// <summary>The views: name, then the families whose records it shows.</summary>
        internal static readonly List<string[]> Views = new List<string[]>();

        public static MetadataReader Read()
        {
            using (Stream stream = typeof(MetadataFile).Assembly.GetManifestResourceStream("Beldavia.Platform.Data.metadata.txt"))
            using (StreamReader reader = new StreamReader(stream))
                return Parse(reader);
        }

        private static MetadataReader Parse(TextReader reader)
        {
            MetadataReader metadata = new MetadataReader();
            List<string[]> definitions = new List<string[]>();
            Records.Clear();
            Links.Clear();
            Views.Clear();
            Preferences.Clear();
            Family current = null;
            string line;
            int number = 0;
            while ((line = reader.ReadLine()) != null)
            {
                number++;
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#")) continue;
                string caption = null;
                int bar = text.IndexOf('|');
                if (bar >= 0)
                {
                    caption = text.Substring(bar + 1).Trim();
                    text = text.Substring(0, bar).Trim();
                }
                bool indented = char.IsWhiteSpace(line[0]);
                if (!indented && (text.StartsWith("family ") || text.StartsWith("relationship ")))
                {
                    bool isRelationship = text.StartsWith("relationship ");
                    current = isRelationship ? (Family)new RelationshipFamily() : new EntityFamily();
                    string[] names = text.Substring(text.IndexOf(' ') + 1).Split(':');
                    current.ID = names[0].Trim();
                    current.Caption = caption ?? current.ID;
                    if (names.Length > 1)
                    {
                        EntityFamily baseFamily = metadata.EntityFamilies.FindItem(names[1].Trim()) as EntityFamily;
                        if (baseFamily == null || isRelationship) throw new FormatException("metadata.txt line " + number + ": no base " + names[1]);
                        foreach (MetadataField field in baseFamily.Fields)
                        {
                            string flags = (field.IsIDField ? " id" : "") + (field.IsCalculated ? " calc" : "") + (field.IsStateManagementField ? " state" : "")
                                + (field.UnitOfMeasure != null ? " uom=" + field.UnitOfMeasure.ID.Replace(' ', '_') : "")
                                + (field.DefaultValue != null ? " default=" + field.DefaultValue : "");
                            current.Fields.Add(ParseField(current, field.ID + " " + TypeCode(field.DataType) + "(" + field.Length + ")" + flags, field.Caption, number));
                        }
                        ((EntityFamily)current).StateConfiguration = baseFamily.StateConfiguration;
                    }
                    if (isRelationship) metadata.RelationshipFamilies.Add(current);
                    else metadata.EntityFamilies.Add(current);
                }
                else if (!indented && text.StartsWith("record ") && caption != null)
                {
                    RecordLine record = new RecordLine { Family = text.Substring(7).Trim() };
                    foreach (string pair in caption.Split(';'))
                    {
                        int eq = pair.IndexOf('=');
                        if (eq > 0) record.Values.Add(new KeyValuePair<string, string>(pair.Substring(0, eq).Trim(), pair.Substring(eq + 1).Trim()));
                    }
                    Records.Add(record);
                }
                else if (!indented && text.StartsWith("preference ") && caption != null && caption.Contains("="))
                    Preferences.Add(new[] { text.Substring(11).Trim(), caption.Substring(0, caption.IndexOf('=')).Trim(), caption.Substring(caption.IndexOf('=') + 1).Trim() });
                else if (!indented && text.StartsWith("link ") && caption != null && caption.Contains(">"))
                {
                    string[] ends = caption.Split('>');
                    Links.Add(new[] { text.Substring(5).Trim(), ends[0].Trim(), ends[1].Trim() });
                }
                else if (!indented && text.StartsWith("view ") && caption != null)
                {
                    List<string> view = new List<string> { text.Substring(5).Trim() };
                    foreach (string family in caption.Split(';')) view.Add(family.Trim());
                    Views.Add(view.ToArray());
                }
                else if (indented && current is EntityFamily && text.StartsWith("state "))
                {
                    EntityFamily family = (EntityFamily)current;
                    if (family.StateConfiguration == null)
                    {
                        family.StateConfiguration = new Beldavia.Core.StateManagement.Configuration.StateConfiguration();
                        if (family.Fields.FindItem("MI_SM_STATE_ID_C") == null)
                            family.Fields.Add(ParseField(family, "MI_SM_STATE_ID_C C state", "State", number));
                    }
                    string id = text.Substring(6).Trim();
                    family.StateConfiguration.States.Add(new Beldavia.Core.StateManagement.Configuration.State(id, caption ?? id));
                }
                else if (indented && current != null && text.Contains(">"))
                {
                    string[] ends = text.Split('>');
                    definitions.Add(new[] { current.ID, ends[0].Trim(), ends[1].Trim(), number.ToString() });
                }
                else if (indented && current != null)
                {
                    current.Fields.Add(ParseField(current, text, caption, number));
                }
                else
                {
                    throw new FormatException("metadata.txt line " + number + ": " + line);
                }
            }
            foreach (string[] d in definitions)
            {
                RelationshipDefinition definition = new RelationshipDefinition
                {
                    RelationshipFamily = (RelationshipFamily)metadata.RelationshipFamilies.FindItem(d[0]),
                    PredecessorFamily = metadata.EntityFamilies.FindItem(d[1]) as EntityFamily,
                    SuccessorFamily = metadata.EntityFamilies.FindItem(d[2]) as EntityFamily,
                };
                if (definition.PredecessorFamily == null || definition.SuccessorFamily == null)
                    throw new FormatException("metadata.txt line " + d[3] + ": unknown family");
                definition.ID = definition.RelationshipFamily.ID;
                definition.Caption = definition.PredecessorFamily.ID + " > " + definition.SuccessorFamily.ID;
                metadata.AddDefinition(definition);
            }
            return metadata;
        }

        private static string TypeCode(DataType type)
        {
            switch (type)
            {
                case DataType.Text: return "T";
                case DataType.Double: return "N";
                case DataType.Integer: return "I";
                case DataType.Logical: return "L";
                case DataType.DateTimeTz: return "D";
                default: return "C";
            }
        }

        private static MetadataField ParseField(Family family, string text, string caption, int number)
        {
            string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) throw new FormatException("metadata.txt line " + number + ": " + text);
            string type = words[1];
            int length = 255;
            int paren = type.IndexOf('(');
            if (paren > 0)
            {
                length = int.Parse(type.Substring(paren + 1).TrimEnd(')'));
                type = type.Substring(0, paren);
            }
            MetadataField field = new MetadataField
            {
                ID = words[0],
                Caption = caption ?? words[0],
                Family = family,
                Length = length,
                IsIDField = Array.IndexOf(words, "id") > 1,
                IsCalculated = Array.IndexOf(words, "calc") > 1,
                IsStateManagementField = Array.IndexOf(words, "state") > 1,
            };
            string uom = Array.Find(words, w => w.StartsWith("uom="));
            if (uom != null) field.UnitOfMeasure = new Beldavia.Core.Uom.Uom(uom.Substring(4).Replace('_', ' '));
            string initial = Array.Find(words, w => w.StartsWith("default="));
            if (initial != null) field.DefaultValue = initial.Substring(8);
            switch (type)
            {
                case "C": field.DataType = DataType.String; break;
                case "T": field.DataType = DataType.Text; break;
                case "N": field.DataType = DataType.Double; break;
                case "I": field.DataType = DataType.Integer; break;
                case "L": field.DataType = DataType.Logical; break;
                case "D": field.DataType = DataType.DateTimeTz; break;
                default: throw new FormatException("metadata.txt line " + number + ": type " + type);
            }
            if (field.IsIDField && family is EntityFamily) ((EntityFamily)family).IDFields.Add(field);
            return field;
        }
    }
}
