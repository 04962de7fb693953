// Stand-in for the host platform's rendering information (Beldavia.Core.RenderingInfo): the
// datasheets of each family, and the associated pages (links) configured per family. They are read
// from the platform's data file Sheet/renderinginfo.txt (format at its top); a family that the file does not name has one datasheet, its ID the family's
// ID, with one section holding every field of the family, one per row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Beldavia.Core.Metadata;
using Beldavia.Core.RenderingInfo.DataClasses;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Core.RenderingInfo.DataClasses
{
    public enum DatasheetProperty { ID, Name, Label, Caption, Family }
}

namespace Beldavia.Core.RenderingInfo.Reader
{
    /// <summary>A cell of a section: the field shown there (null for an empty cell).</summary>
    public partial class SectionCell
    {
        internal SectionCell(MetadataField field) { Field = field; }
        public MetadataField Field { get; private set; }
    }

    /// <summary>A block of a datasheet: rows of cells, each cell showing one field (caption and value).</summary>
    public partial class Section
    {
        private readonly List<SectionCell[]> _rows = new List<SectionCell[]>();
        private readonly List<string> _columns = new List<string>();

        internal Section(string caption) { Caption = caption; }

        public string Caption { get; private set; }
        public IList<SectionCell[]> Rows { get { return _rows; } }
        public IList<string> Columns { get { return _columns; } }

        /// <summary>The cell at a row and column; null where the row has fewer cells.</summary>
        public SectionCell this[int row, int column]
        {
            get { return column < _rows[row].Length ? _rows[row][column] : null; }
        }

        internal void AddRow(SectionCell[] cells)
        {
            _rows.Add(cells);
            while (_columns.Count < cells.Length) _columns.Add(string.Empty);
        }
    }

    public partial class SectionCollection : IEnumerable<Section>
    {
        private readonly List<Section> _items = new List<Section>();
        internal void Add(Section section) { _items.Add(section); }
        public int Count { get { return _items.Count; } }
        public Section this[int index] { get { return _items[index]; } }
        public IEnumerator<Section> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>How a family's record is shown: sections of fields, or a custom form (a control of the modules).</summary>
    public partial class Datasheet
    {
        private readonly SectionCollection _sections = new SectionCollection();
        private readonly NameValueCollection _parameters = new NameValueCollection();

        internal Datasheet(EntityFamily family, string id, string caption)
        {
            Family = family;
            ID = id;
            Caption = caption;
        }

        public string ID { get; private set; }
        public string Name { get { return ID; } }
        public string Caption { get; private set; }
        public string Label { get { return Caption; } }
        public EntityFamily Family { get; private set; }
        public bool IsDefault { get; internal set; }
        public SectionCollection Sections { get { return _sections; } }

        /// <summary>The assembly-qualified name of the custom form's control; null for a sectioned datasheet.</summary>
        internal string CustomFormTypeName { get; set; }
        public bool IsCustomForm { get { return CustomFormTypeName != null; } }

        /// <summary>The custom form's control type (a UserControl implementing IBeldaviaDatasheetControl).</summary>
        public Type CustomFormType
        {
            get { return CustomFormTypeName == null ? null : Type.GetType(CustomFormTypeName, true); }
        }

        /// <summary>The parameters handed to a custom form that supports runtime parameters.</summary>
        public NameValueCollection CustomFormParameters { get { return _parameters; } }

        public override string ToString() { return Caption; }
    }

    public partial class DatasheetCollection : IEnumerable<Datasheet>
    {
        private readonly List<Datasheet> _items = new List<Datasheet>();

        internal void Add(Datasheet datasheet) { _items.Add(datasheet); }
        public int Count { get { return _items.Count; } }
        public Datasheet this[int index] { get { return _items[index]; } }

        /// <summary>The datasheet with this ID; null when there is none.</summary>
        public Datasheet this[string id]
        {
            get { return _items.Find(d => string.Equals(d.ID, id, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>The default datasheet (else the first one); null when there is none.</summary>
        public Datasheet Default
        {
            get { return _items.Find(d => d.IsDefault) ?? (_items.Count > 0 ? _items[0] : null); }
        }

        /// <summary>The datasheets whose ID, caption or family ID (as the property says) is the value.</summary>
        public DatasheetCollection Find(DatasheetProperty property, object value, bool caseSensitive)
        {
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            DatasheetCollection found = new DatasheetCollection();
            foreach (Datasheet d in _items)
            {
                string actual = property == DatasheetProperty.Family ? d.Family.ID
                    : property == DatasheetProperty.Label || property == DatasheetProperty.Caption ? d.Caption : d.ID;
                if (string.Equals(actual, Convert.ToString(value), comparison)) found.Add(d);
            }
            return found;
        }

        public IEnumerator<Datasheet> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>Reads the datasheets of one family, or of every family.</summary>
    public partial class RenderingInfoReader
    {
        private readonly EntityFamily _family;

        public RenderingInfoReader(ApplicationUser user) { User = user; }

        public RenderingInfoReader(ApplicationUser user, Family family)
        {
            User = user;
            _family = family as EntityFamily;
        }

        public ApplicationUser User { get; private set; }

        public DatasheetCollection Datasheets
        {
            get
            {
                DatasheetCollection all = new DatasheetCollection();
                foreach (Family family in MetadataReader.CreateInstance(User).EntityFamilies)
                    if (_family == null || family == _family)
                        foreach (Datasheet d in DatasheetFile.Of((EntityFamily)family)) all.Add(d);
                return all;
            }
        }
    }

    /// <summary>The data file renderinginfo.txt, read once.</summary>
    internal static class DatasheetFile
    {
        private static Dictionary<EntityFamily, List<Datasheet>> _byFamily;
        private static MetadataReader _readFor;
        private static readonly List<string[]> _pages = new List<string[]>();

        /// <summary>The associated pages: family ID, caption, URL and group ("" for none), in the file's order.</summary>
        internal static List<string[]> Pages
        {
            get { Of(null); return _pages; }
        }

        internal static List<Datasheet> Of(EntityFamily family)
        {
            MetadataReader metadata = MetadataReader.CreateInstance(null);
            if (_byFamily == null || _readFor != metadata)
            {
                _byFamily = Read(metadata);
                _readFor = metadata;
            }
            if (family == null) return null;
            List<Datasheet> sheets;
            if (!_byFamily.TryGetValue(family, out sheets))
            {
                Datasheet sheet = new Datasheet(family, family.ID, family.Caption) { IsDefault = true };
                Section section = new Section(family.Caption);
                foreach (MetadataField field in family.Fields) section.AddRow(new[] { new SectionCell(field) });
                sheet.Sections.Add(section);
                sheets = new List<Datasheet> { sheet };
                _byFamily[family] = sheets;
            }
            return sheets;
        }

        private static Dictionary<EntityFamily, List<Datasheet>> Read(MetadataReader metadata)
        {
            Dictionary<EntityFamily, List<Datasheet>> result = new Dictionary<EntityFamily, List<Datasheet>>();
            _pages.Clear();
            using (Stream stream = typeof(DatasheetFile).Assembly.GetManifestResourceStream("Beldavia.Platform.Sheet.renderinginfo.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                Datasheet sheet = null;
                Section section = null;
                string line;
                int number = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    number++;
                    string text = line.Trim();
                    if (text.Length == 0 || text.StartsWith("#")) continue;
                    if (text.StartsWith("page "))
                    {
                        string[] parts = text.Substring(5).Split('|');
                        if (parts.Length < 3) throw new FormatException("renderinginfo.txt line " + number + ": " + line);
                        _pages.Add(new[] { parts[0].Trim(), parts[1].Trim(), parts[2].Trim(), parts.Length > 3 ? parts[3].Trim() : string.Empty });
                        sheet = null;
                    }
                    else if (text.StartsWith("datasheet "))
                    {
                        string[] parts = text.Substring(10).Split('|');
                        EntityFamily family = metadata.EntityFamilies.FindItem(parts[0].Trim()) as EntityFamily;
                        if (family == null || parts.Length < 3) throw new FormatException("renderinginfo.txt line " + number + ": " + line);
                        sheet = new Datasheet(family, parts[1].Trim(), parts[2].Trim()) { IsDefault = parts.Length > 3 && parts[3].Trim() == "default" };
                        section = null;
                        if (!result.ContainsKey(family)) result[family] = new List<Datasheet>();
                        result[family].Add(sheet);
                    }
                    else if (sheet == null) throw new FormatException("renderinginfo.txt line " + number + ": " + line);
                    else if (text.StartsWith("customform ")) sheet.CustomFormTypeName = text.Substring(11).Trim();
                    else if (text.StartsWith("parameter "))
                    {
                        int eq = text.IndexOf('=');
                        sheet.CustomFormParameters[text.Substring(10, eq - 10).Trim()] = text.Substring(eq + 1).Trim();
                    }
                    else if (text.StartsWith("section "))
                    {
                        section = new Section(text.Substring(8).Trim());
                        sheet.Sections.Add(section);
                    }
                    else
                    {
                        if (section == null) throw new FormatException("renderinginfo.txt line " + number + ": a field row outside a section");
                        if (text == "*")
                        {
                            foreach (MetadataField field in sheet.Family.Fields) section.AddRow(new[] { new SectionCell(field) });
                            continue;
                        }
                        List<SectionCell> cells = new List<SectionCell>();
                        foreach (string id in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            MetadataField field = sheet.Family.Fields.FindItem(id);
                            if (field == null && id != "-") throw new FormatException("renderinginfo.txt line " + number + ": no field " + id);
                            cells.Add(new SectionCell(field));
                        }
                        section.AddRow(cells.ToArray());
                    }
                }
            }
            return result;
        }
    }
}
