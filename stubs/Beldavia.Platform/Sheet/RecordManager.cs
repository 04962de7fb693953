// Stand-in for the host platform's record manager (Beldavia.Registry.RecordManager.UI): the page of
// beldavia://Registry/RecordManager?EntityKey=<key>[,<key>...][&FamilyKey=<family key>][&DatasheetID=<id>]
// showing the records in an explorer tree (with the records linked to them) and the selected
// record in a datasheet beside it, with the associated pages of that record in the task pane.
// EntityKey=0 shows a new record of the family FamilyKey.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Beldavia.Common.Protocol;
using Beldavia.Core.DataManager;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Registry.AssociatedLinks;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Explorer.UI;
using Beldavia.Registry.Framework;

namespace Beldavia.Registry.RecordManager.UI
{
    using Utility = Beldavia.Registry.Datasheet.UI.Utility;
    public partial class RecordManagerForm : ChildFrameworkWindow
    {
        private readonly ExplorerControl _explorer = new ExplorerControl { Dock = DockStyle.Left, Width = 280 };
        private readonly DatasheetControl _datasheet = new DatasheetControl { Dock = DockStyle.Fill };
        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DefaultFont.FontFamily, 12F), TextAlign = ContentAlignment.MiddleLeft };
        private readonly RecordManagerTasks _tasks = new RecordManagerTasks();
        private readonly List<long> _keys = new List<long>();
        private long _familyKey;
        private string _datasheetId;

        public RecordManagerForm()
        {
            Controls.Add(_datasheet);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(_explorer);
            Controls.Add(_caption);
            _explorer.BeforeEntitySelected += delegate (object sender, EntitySelectionCancelEventArgs e)
            {
                if (_datasheet.DataRecord != null && e.Entity != _datasheet.DataRecord)
                    e.Cancel = !Utility.OnEntityLeave(_datasheet.DataRecord as Entity);
            };
            _explorer.EntitySelected += delegate (object sender, Entity entity) { ShowRecord(entity, null); };
            _datasheet.NewEntityDisplayed += delegate (object sender, NewEntityDisplayedEventArgs e) { _explorer.AddToTree(e.NewEntity); };
            _datasheet.OnSaveButtonClicked += delegate
            {
                _datasheet.OnSaveClicked();
                _explorer.ReloadSelectedNode();
                ShowRecord(_datasheet.DataRecord as Entity, null);
            };
        }

        /// <summary>The explorer tree of the page.</summary>
        public ExplorerControl ExplorerControl { get { return _explorer; } }

        /// <summary>Takes the records (and datasheet) the URL names.</summary>
        internal void Open(BeldaviaUri uri)
        {
            foreach (string key in (uri.Parameters["EntityKey"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                _keys.Add(long.Parse(key.Trim(), CultureInfo.InvariantCulture));
            long.TryParse(uri.Parameters["FamilyKey"], NumberStyles.Integer, CultureInfo.InvariantCulture, out _familyKey);
            _datasheetId = uri.Parameters["DatasheetID"];
            if (_keys.Count == 0) throw new ArgumentException("The record manager needs an EntityKey.");
        }

        protected override void OnPageEnter(string url)
        {
            List<Entity> entities = new List<Entity>();
            foreach (long key in _keys)
                entities.Add(key == 0 ? Entity.NewEntity(_explorer.CurrentSession, _familyKey) : Entity.ExistingEntity(_explorer.CurrentSession, key));
            _explorer.LoadTree(entities.ToArray());
            _explorer.ExpandRootRelatedEntities();
            Entity first = entities[0];
            DatasheetCollection sheets = new RenderingInfoReader(first.ApplicationUser, first.Family).Datasheets;
            ShowRecord(first, _datasheetId == null ? null : sheets[_datasheetId]);
        }

        protected override TaskWindow GetTaskWindow() { return _tasks; }

        protected override void OnPageLeave(PageLeaveEventArgs e)
        {
            e.Cancel = !Utility.OnEntityLeave(_datasheet.DataRecord as Entity);
        }

        protected override void OnPageRefresh(string url)
        {
            _datasheet.Refresh();
        }

        private void ShowRecord(Entity entity, Beldavia.Core.RenderingInfo.Reader.Datasheet datasheet)
        {
            if (entity == null) return;
            if (entity != _datasheet.DataRecord || datasheet != null) _datasheet.Initialize(datasheet, entity);
            _caption.Text = entity.Caption + (entity.IsNew ? " (New " + entity.Family.Caption + ")" : " (" + entity.Family.Caption + ")");
            _tasks.ShowLinks(entity);
        }
    }

    /// <summary>The task pane of the record manager page: one link per associated page of the record shown (none for a new one).</summary>
    internal partial class RecordManagerTasks : TaskWindow
    {
        public RecordManagerTasks() { ModuleNameLabel.Text = "Associated Pages"; }

        internal void ShowLinks(Entity entity)
        {
            while (panel1.Controls.Count > 0) panel1.Controls[0].Dispose();
            if (entity.IsNew) return;
            AssociatedLinksManager links = new AssociatedLinksManager(entity.ApplicationUser);
            foreach (AssociatedLink link in links.GetAssociatedLinks(entity))
            {
                LinkLabel label = new LinkLabel { Text = link.Hyperlink.DefaultText, Dock = DockStyle.Top, Height = 22 };
                label.LinkClicked += delegate (object sender, LinkLabelLinkClickedEventArgs e) { links.InvokeItem(sender); };
                links.AddItem(label, link);
                panel1.Controls.Add(label);
                label.BringToFront();
            }
        }
    }

    /// <summary>The launcher of beldavia://Registry/RecordManager (registered in the host's settings).</summary>
    public partial class RecordManagerLauncher : IBeldaviaUrlLaunchable
    {
        public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            RecordManagerForm page = new RecordManagerForm();
            page.Open(new BeldaviaUri(url));
            frameworkWindow.ActivateNewPage(page, url);
        }
    }
}
