// Stand-in for the host platform's family picker (Beldavia.Common.FamilySelection.UI.FamilySelection):
// a list of the entity families of the metadata (or of the subset given), by caption. The store
// keeps no privileges per family, so Filtered and FilterPrivileges leave the list as it is.
using System;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Common.FamilySelection.UI
{
    [Flags]
    public enum SecurityPrivileges { None = 0, Privilege1 = 1, Privilege2 = 2 }

    public partial class FamilySelection : BeldaviaUserControl
    {
        private readonly ListBox _list = new ListBox();
        private long _selectedFamily;

        public FamilySelection()
        {
            _list.Dock = DockStyle.Fill;
            _list.IntegralHeight = false;
            _list.SelectedIndexChanged += delegate
            {
                if (SelectedItem != null) _selectedFamily = ((Family)SelectedItem).Key;
                if (SelectedItemChanged != null) SelectedItemChanged(this, EventArgs.Empty);
            };
            _list.Click += delegate { OnClick(EventArgs.Empty); };
            Controls.Add(_list);
        }

        public ApplicationUser User { get; set; }
        /// <summary>The keys of the families listed; null: every entity family.</summary>
        public long[] FamilySubset { get; set; }
        public bool ProcessEnterKey { get; set; }
        public bool UseDatasheets { get; set; }
        public bool DisplayHierarchy { get; set; }
        public bool Filtered { get; set; }
        public SecurityPrivileges FilterPrivileges { get; set; }

        public event EventHandler SelectedItemChanged;

        /// <summary>The chosen family (a Family); null when none is chosen.</summary>
        public object SelectedItem { get { return _list.SelectedItem; } }

        /// <summary>The key of the chosen family; set it to choose that family.</summary>
        public long SelectedFamily
        {
            get { return _selectedFamily; }
            set { _selectedFamily = value; SelectFamily(); }
        }

        /// <summary>Lists the families again (keeping the chosen one).</summary>
        public override void Refresh()
        {
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (Family family in MetadataReader.CreateInstance(User).EntityFamilies.Sort(FamilyProperty.Caption, true, false))
                if (FamilySubset == null || Array.IndexOf(FamilySubset, family.Key) >= 0) _list.Items.Add(family);
            _list.EndUpdate();
            SelectFamily();
            base.Refresh();
        }

        private void SelectFamily()
        {
            for (int i = 0; i < _list.Items.Count; i++)
                if (((Family)_list.Items[i]).Key == _selectedFamily) _list.SelectedIndex = i;
        }
    }
}
