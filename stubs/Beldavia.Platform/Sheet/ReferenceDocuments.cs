// Stand-in for the host platform's reference documents (Beldavia.Registry.ReferenceDocuments): the
// documents linked to a record are "MI Reference Document" records (their path in
// MIRD_DOC_PATH_CHR) linked as successors through "MI Has Reference Documents". The form lists
// them, adds a file path, opens the selected one and takes one off the record.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Registry.ReferenceDocuments
{
    using Relationship = Beldavia.Core.DataManager.Relationship;

    /// <summary>The reference documents of one record.</summary>
    public partial class ReferenceDocumentsManager
    {
        private const string DocumentFamily = "MI Reference Document";
        private const string DocumentLink = "MI Has Reference Documents";
        private const string PathField = "MIRD_DOC_PATH_CHR";

        public ReferenceDocumentsManager(ApplicationUser user, Entity entity)
        {
            User = user;
            Entity = entity;
        }

        public ApplicationUser User { get; private set; }
        public Entity Entity { get; private set; }

        private RelationshipFamily LinkFamily
        {
            get { return (RelationshipFamily)MetadataReader.CreateInstance(User).RelationshipFamilies.FindItem(DocumentLink); }
        }

        internal List<Relationship> Links
        {
            get
            {
                Entity.LoadFamilyRelationships(LinkFamily, true);
                List<Relationship> links = new List<Relationship>();
                foreach (Relationship link in Entity.SuccessorRelationships.Find(RelationshipProperty.RelationshipFamilyID, DocumentLink))
                    links.Add(link);
                return links;
            }
        }

        internal static string PathOf(Relationship link) { return Convert.ToString(link.Successor.Fields[PathField].Value); }

        /// <summary>Makes a reference document record for the path and links it to the record (both written).</summary>
        internal void Add(string path)
        {
            Entity document = Entity.NewEntity(User, MetadataReader.CreateInstance(User).EntityFamilies.FindItem(DocumentFamily).Key);
            document.Fields[PathField].Value = path;
            Relationship.NewRelationship(User, LinkFamily.Key, Entity, document).Update();
        }

        /// <summary>Takes the document off the record (the link is deleted).</summary>
        internal void Remove(Relationship link)
        {
            link.MarkForDelete();
            link.Update();
        }

        /// <summary>Opens the document with the program the system has for it.</summary>
        internal static void Open(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }

    public partial class ReferenceDocumentsForm : Form
    {
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly TextBox _path = new TextBox { Dock = DockStyle.Fill };
        private ReferenceDocumentsManager _manager;

        public ReferenceDocumentsForm()
        {
            Text = "Reference Documents";
            Size = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            Button browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };
            Button add = new Button { Text = "Add", Dock = DockStyle.Right, Width = 70 };
            Panel adding = new Panel { Dock = DockStyle.Top, Height = 26, Padding = new Padding(2) };
            adding.Controls.Add(_path);
            adding.Controls.Add(browse);
            adding.Controls.Add(add);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.OK };
            Button open = new Button { Text = "Open" };
            Button remove = new Button { Text = "Remove" };
            buttons.Controls.AddRange(new Control[] { close, open, remove });
            Controls.Add(_list);
            Controls.Add(adding);
            Controls.Add(buttons);
            AcceptButton = close;

            browse.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK) _path.Text = dialog.FileName;
            };
            add.Click += delegate
            {
                if (_path.Text.Trim().Length == 0) return;
                Try(delegate { _manager.Add(_path.Text.Trim()); _path.Text = string.Empty; });
            };
            open.Click += delegate { if (_list.SelectedItem != null) Try(delegate { ReferenceDocumentsManager.Open(((Item)_list.SelectedItem).Path); }); };
            _list.DoubleClick += delegate { open.PerformClick(); };
            remove.Click += delegate { if (_list.SelectedItem != null) Try(delegate { _manager.Remove(((Item)_list.SelectedItem).Link); }); };
        }

        private sealed class Item
        {
            public Relationship Link;
            public string Path;
            public override string ToString() { return Path; }
        }

        private void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Fill();
        }

        private void Fill()
        {
            _list.Items.Clear();
            foreach (Relationship link in _manager.Links)
                _list.Items.Add(new Item { Link = link, Path = ReferenceDocumentsManager.PathOf(link) });
        }

        /// <summary>Shows the documents of the manager's record.</summary>
        public DialogResult ShowDialog(IWin32Window owner, ReferenceDocumentsManager manager)
        {
            _manager = manager;
            Text = "Reference Documents - " + manager.Entity.Caption;
            Fill();
            return ShowDialog(owner);
        }
    }
}
