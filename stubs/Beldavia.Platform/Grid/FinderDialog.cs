// Stand-in for the host platform's finder (Beldavia.Registry.Finder, .Finder.UI): a dialog that
// searches the records of the families it is given (by record ID, and by the search conditions set
// on its advanced control, any of which may match) and hands back the records the user accepts.
// A relationship filter leaves out the records already linked to a record through a relationship
// family. The finder page (beldavia://Registry/Finder) is the same search on a page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Protocol;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform.Data;
using Beldavia.Registry.Framework;
using Mono.Data.Sqlite;

namespace Beldavia.Registry.Finder
{
    public enum FinderMode { Read, AdvancedFinderControl, AdvancedList }

    /// <summary>A record the user accepted in the finder.</summary>
    public partial class SelectedRecord
    {
        public SelectedRecord(long entityKey) { EntityKey = entityKey; }
        public long EntityKey { get; private set; }
    }

    /// <summary>
    /// A condition on a field of a family's records: CONTAINS (the value anywhere in the field) or
    /// any other condition text as equality; negate turns it round; joinWithAnd makes it one that
    /// must hold with the others rather than one of which may.
    /// </summary>
    public partial class SearchCondition
    {
        public SearchCondition(EntityFamily family, MetadataField field, string condition, bool negate, bool joinWithAnd)
        {
            Family = family;
            Field = field;
            Condition = condition;
            Negate = negate;
            JoinWithAnd = joinWithAnd;
        }

        public EntityFamily Family { get; private set; }
        public MetadataField Field { get; private set; }
        public string Condition { get; private set; }
        public bool Negate { get; private set; }
        public bool JoinWithAnd { get; private set; }
        public string ConditionCaption { get; set; }
        public bool MatchCase { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return (Negate ? "NOT " : string.Empty) + Field.Caption + " " + (ConditionCaption ?? Condition) + " '" + Value + "'";
        }

        /// <summary>The condition as SQL over MI_ENTITIES e, adding its value to the parameters.</summary>
        internal string ToSql(List<object> values)
        {
            string column = RecordStore.Q(Field.ID);
            string test;
            if (string.Equals(Condition, "CONTAINS", StringComparison.OrdinalIgnoreCase))
            {
                test = MatchCase ? "instr(" + column + ", ?) > 0" : column + " LIKE ?";
                values.Add(MatchCase ? Convert.ToString(Value) : "%" + Value + "%");
            }
            else
            {
                test = column + " = ?";
                values.Add(Value);
            }
            return (Negate ? "NOT " : string.Empty) + "e.ENTY_KEY IN (SELECT ENTY_KEY FROM " + RecordStore.Q(Family.ID) + " WHERE " + test + ")";
        }
    }
}

namespace Beldavia.Registry.Finder.UI
{
    /// <summary>The finder's list of search conditions.</summary>
    public partial class AdvancedFinderControl : UserControl
    {
        private readonly ListBox _list = new ListBox();
        private readonly List<SearchCondition> _conditions = new List<SearchCondition>();

        public AdvancedFinderControl()
        {
            _list.Dock = DockStyle.Fill;
            Controls.Add(_list);
        }

        internal List<SearchCondition> Conditions { get { return _conditions; } }
        /// <summary>The families the conditions were given for.</summary>
        internal long[] Families { get; private set; }

        /// <summary>Sets the conditions (empty entries are skipped) and the families they search.</summary>
        public void AddSearchConditionProgramatically(SearchCondition[] conditions, long[] families)
        {
            foreach (SearchCondition condition in conditions)
                if (condition != null) _conditions.Add(condition);
            Families = families;
            _list.Items.Clear();
            for (int i = 0; i < _conditions.Count; i++)
                _list.Items.Add((i == 0 ? string.Empty : _conditions[i].JoinWithAnd ? "AND " : "OR ") + _conditions[i]);
        }
    }

    public partial class FinderDialog : BeldaviaForm
    {
        private readonly ApplicationUser _user;
        private readonly ComboBox _families = new ComboBox();
        private readonly TextBox _text = new TextBox();
        private readonly Button _find = new Button();
        private readonly AdvancedFinderControl _advanced = new AdvancedFinderControl();
        private readonly DataGridView _results = new DataGridView();
        private readonly Button _accept = new Button();
        private readonly Button _cancel = new Button();
        private long[] _relationshipFilter;

        public FinderDialog(ApplicationUser user)
        {
            _user = user;
            SelectedRecords = new SelectedRecord[0];
            Text = "Find Records";
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            Panel top = new Panel { Dock = DockStyle.Top, Height = 64 };
            top.Controls.Add(new Label { Text = "Search In:", Location = new Point(8, 10), AutoSize = true });
            _families.DropDownStyle = ComboBoxStyle.DropDownList;
            _families.Location = new Point(90, 6);
            _families.Width = 300;
            top.Controls.Add(_families);
            top.Controls.Add(new Label { Text = "ID contains:", Location = new Point(8, 38), AutoSize = true });
            _text.Location = new Point(90, 34);
            _text.Width = 300;
            top.Controls.Add(_text);
            _find.Text = "Find";
            _find.Location = new Point(400, 33);
            _find.Click += delegate { Search(); };
            top.Controls.Add(_find);
            _advanced.Dock = DockStyle.Top;
            _advanced.Height = 70;
            _advanced.Visible = false;
            _results.Dock = DockStyle.Fill;
            _results.ReadOnly = true;
            _results.AllowUserToAddRows = false;
            _results.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _results.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _results.RowHeadersVisible = false;
            _results.Columns.Add("ID", "Record ID");
            _results.Columns.Add("Family", "Family");
            _results.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Accept(); };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            _accept.Text = "OK";
            _accept.Location = new Point(440, 8);
            _accept.Click += delegate { Accept(); };
            _cancel.Text = "Cancel";
            _cancel.Location = new Point(530, 8);
            _cancel.DialogResult = DialogResult.Cancel;
            bottom.Controls.Add(_accept);
            bottom.Controls.Add(_cancel);
            Controls.Add(_results);
            Controls.Add(_advanced);
            Controls.Add(top);
            Controls.Add(bottom);
            AcceptButton = _find;
            CancelButton = _cancel;
            AllowMultiSelect = true;
        }

        public string Title { get { return Text; } set { Text = value; } }
        public string AcceptButtonText { get { return _accept.Text; } set { _accept.Text = value; } }
        public bool AllowMultiSelect { get { return _results.MultiSelect; } set { _results.MultiSelect = value; } }
        /// <summary>With several search families, the family list also offers all of them at once.</summary>
        public bool AllowRelatedFamilySelection { get; set; }
        /// <summary>The families searched (their keys); none: every family.</summary>
        public long[] SearchFamilies { get; set; }
        /// <summary>The family first chosen in the family list.</summary>
        public long DefaultSelectedFamily { get; set; }
        public FinderMode FinderControlMode { get; set; }
        public AdvancedFinderControl AdvancedFinderControl { get { return _advanced; } }
        /// <summary>The records accepted (empty until the user accepts).</summary>
        public SelectedRecord[] SelectedRecords { get; private set; }
        /// <summary>Raised when the user accepts (the finder page opens the record then).</summary>
        internal event EventHandler Accepted;

        /// <summary>Leaves out the records already linked to the record through the relationship family.</summary>
        public void SetRelationshipFilter(long entityKey, long entityFamilyKey, long relatedFamilyKey, long relationshipFamilyKey)
        {
            _relationshipFilter = new long[] { entityKey, relationshipFamilyKey };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            long[] keys = SearchFamilies != null && SearchFamilies.Length > 0 ? SearchFamilies : _advanced.Families;
            List<Family> families = new List<Family>();
            MetadataReader metadata = MetadataReader.CreateInstance(_user);
            if (keys == null)
                foreach (Family family in metadata.EntityFamilies) families.Add(family);
            else
                foreach (long key in keys)
                    if (metadata.EntityFamilies.FindItem(key) != null) families.Add(metadata.EntityFamilies.FindItem(key));
            _families.Items.Clear();
            if (AllowRelatedFamilySelection && families.Count > 1) _families.Items.Add(new FamilyChoice("(All)", families));
            foreach (Family family in families)
            {
                int index = _families.Items.Add(new FamilyChoice(family.Caption, new List<Family> { family }));
                if (family.Key == DefaultSelectedFamily) _families.SelectedIndex = index;
            }
            if (_families.SelectedIndex < 0 && _families.Items.Count > 0) _families.SelectedIndex = 0;
            _advanced.Visible = FinderControlMode != FinderMode.Read || _advanced.Conditions.Count > 0;
            Search();
        }

        /// <summary>Lists the records of the chosen families whose ID contains the text and that meet the conditions.</summary>
        private void Search()
        {
            _results.Rows.Clear();
            FamilyChoice choice = _families.SelectedItem as FamilyChoice;
            if (choice == null) return;
            List<object> values = new List<object>();
            StringBuilder sql = new StringBuilder("SELECT e.ENTY_KEY, e.ENTY_ID, f.FMLY_CAPTION_TX FROM MI_ENTITIES e JOIN MI_FAMILIES f ON f.FMLY_KEY = e.FMLY_KEY WHERE e.FMLY_KEY IN (");
            for (int i = 0; i < choice.Families.Count; i++)
            {
                sql.Append(i == 0 ? "?" : ", ?");
                values.Add(choice.Families[i].Key);
            }
            sql.Append(") AND e.ENTY_ID LIKE ?");
            values.Add("%" + _text.Text.Trim() + "%");
            if (_relationshipFilter != null)
            {
                sql.Append(" AND e.ENTY_KEY NOT IN (SELECT SUCC_ENTY_KEY FROM MI_ENTY_RELS WHERE PRED_ENTY_KEY = ? AND FMLY_KEY = ?"
                    + " UNION SELECT PRED_ENTY_KEY FROM MI_ENTY_RELS WHERE SUCC_ENTY_KEY = ? AND FMLY_KEY = ?)");
                values.AddRange(new object[] { _relationshipFilter[0], _relationshipFilter[1], _relationshipFilter[0], _relationshipFilter[1] });
            }
            for (int i = 0; i < _advanced.Conditions.Count; i++)
            {
                SearchCondition condition = _advanced.Conditions[i];
                sql.Append(i == 0 ? " AND ((" : condition.JoinWithAnd ? ") AND (" : ") OR (");
                sql.Append(condition.ToSql(values));
            }
            if (_advanced.Conditions.Count > 0) sql.Append("))");
            sql.Append(" ORDER BY e.ENTY_ID");
            using (SqliteCommand command = RecordStore.NewCommand(sql.ToString(), values.ToArray()))
            using (SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    int row = _results.Rows.Add(reader.IsDBNull(1) ? string.Empty : reader.GetString(1), reader.GetString(2));
                    _results.Rows[row].Tag = reader.GetInt64(0);
                }
        }

        private void Accept()
        {
            List<SelectedRecord> records = new List<SelectedRecord>();
            foreach (DataGridViewRow row in _results.Rows)
                if (row.Selected) records.Add(new SelectedRecord((long)row.Tag));
            SelectedRecords = records.ToArray();
            DialogResult = DialogResult.OK;
            if (Accepted != null) Accepted(this, EventArgs.Empty);
        }

        private sealed class FamilyChoice
        {
            public FamilyChoice(string caption, List<Family> families) { Caption = caption; Families = families; }
            public string Caption { get; private set; }
            public List<Family> Families { get; private set; }
            public override string ToString() { return Caption; }
        }
    }

    /// <summary>
    /// The finder page, beldavia://Registry/Finder?mode=Advance&amp;families=&lt;key&gt;[,&lt;key&gt;...]: the finder's
    /// search over the records of the families (one of them or all), and the record opened from it goes to
    /// the record manager.
    /// </summary>
    public partial class FinderPage : ChildFrameworkWindow
    {
        private readonly FinderDialog _finder = new FinderDialog(BeldaviaApplicationContext.Current.User);

        public FinderPage()
        {
            _finder.TopLevel = false;
            _finder.FormBorderStyle = FormBorderStyle.None;
            _finder.Dock = DockStyle.Fill;
            _finder.AllowMultiSelect = false;
            _finder.AllowRelatedFamilySelection = true;
            _finder.AcceptButtonText = "Open";
            ((Control)_finder.CancelButton).Visible = false;
            _finder.Accepted += delegate
            {
                if (_finder.SelectedRecords.Length > 0)
                    MainFrameworkWindow.Navigate(string.Format(CultureInfo.InvariantCulture, "beldavia://Registry/RecordManager?EntityKey={0}", _finder.SelectedRecords[0].EntityKey));
            };
            Controls.Add(_finder);
        }

        internal void Open(BeldaviaUri uri)
        {
            _finder.SearchFamilies = Array.ConvertAll(uri.Parameters.GetValues("families") ?? new string[0], key => long.Parse(key.Trim(), CultureInfo.InvariantCulture));
        }

        protected override void OnPageEnter(string url)
        {
            _finder.Show();
        }
    }

    /// <summary>The launcher of beldavia://Registry/Finder (registered in the host's settings).</summary>
    public partial class FinderLauncher : IBeldaviaUrlLaunchable
    {
        public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            FinderPage page = new FinderPage();
            page.Open(new BeldaviaUri(url));
            frameworkWindow.ActivateNewPage(page, url);
        }
    }
}
