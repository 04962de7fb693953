// Stand-in for the host platform's report viewer (Beldavia.Registry.ReportViewer.UI): the page of
// beldavia://Registry/ReportViewer?ReportPath=<catalog path of a report>[&P0=<value>&P1=...] showing the
// rows of the report's query (the catalog's .report item holds it), its parameters taken in order from P0, P1 ...
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Protocol;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Registry.Framework;

namespace Beldavia.Registry.ReportViewer.UI
{
    public partial class ReportViewerForm : ChildFrameworkWindow
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 32, Font = new Font(SystemFonts.DefaultFont.FontFamily, 12F), TextAlign = ContentAlignment.MiddleLeft };
        private readonly List<string> _values = new List<string>();
        private string _path;

        public ReportViewerForm()
        {
            Controls.Add(_grid);
            Controls.Add(_title);
        }

        internal void Open(BeldaviaUri uri)
        {
            _path = uri.Parameters["ReportPath"];
            for (int i = 0; uri.Parameters["P" + i] != null; i++) _values.Add(uri.Parameters["P" + i]);
            _title.Text = _path;
        }

        protected override void OnPageEnter(string url)
        {
            CatalogItem report = new CatalogManager(BeldaviaApplicationContext.Current.User).FindItemByPath(_path);
            if (report == null)
                throw new Beldavia.Core.Internals.BeldaviaException("The report " + _path + " was not found.");
            _title.Text = report.ID;
            Command command = new Command(BeldaviaApplicationContext.Current.User);
            command.CommandText = System.IO.File.ReadAllText(System.IO.Path.Combine(report.FolderDirectory, report.ID + ".report"));
            command.Parameters.Generate();
            for (int i = 0; i < command.Parameters.Count && i < _values.Count; i++) command.Parameters[i].Value = _values[i];
            Rowset rows = command.Execute(RowsetMode.BackwardCompatibility);
            _grid.DataSource = rows.GetDataSet().Tables[0];
            for (int i = 0; i < _grid.Columns.Count && i < rows.Columns.Count; i++) _grid.Columns[i].HeaderText = rows.Columns[i].UniqueID;
        }
    }

    /// <summary>The launcher of beldavia://Registry/ReportViewer (registered in the host's settings).</summary>
    public partial class ReportViewerLauncher : IBeldaviaUrlLaunchable
    {
        public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            ReportViewerForm page = new ReportViewerForm();
            page.Open(new BeldaviaUri(url));
            frameworkWindow.ActivateNewPage(page, url);
        }
    }
}
