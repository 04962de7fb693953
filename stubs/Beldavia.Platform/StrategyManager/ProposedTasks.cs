// Stand-in for the host platform's strategy management page of proposed tasks (Beldavia.StrategyManager.UI):
// the page of beldavia://StrategyManager/ProposedTasks?Type=USRQRY&State=ALL&QueryPath=<saved query>&p0=<value>[&p1=..]&View=List&Header=<text>
// listing under the header the rows of the saved query (a user query, its parameters taking p0, p1 ...): for
// RCM's Analysis Has Task Query, the tasks (MI RCM Task) that the analysis p0 has through MI Has Tasks. The
// first column of a row opens its task (the query's first family) in the record manager. Only the list view of
// all states is here (View=List, State=ALL: what RCM asks for).
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Protocol;
using Beldavia.Registry.Framework;
using Beldavia.Registry.ResultGrid;
using Beldavia.Registry.UrlRegistration;

namespace Beldavia.StrategyManager.UI
{
    public partial class ProposedTasksForm : ChildFrameworkWindow
    {
        private readonly ResultGridControl _grid = new ResultGridControl { Dock = DockStyle.Fill, ShowTopPanel = false };
        private readonly Label _header = new Label { Dock = DockStyle.Top, Height = 32, Font = new Font(SystemFonts.DefaultFont.FontFamily, 12F), TextAlign = ContentAlignment.MiddleLeft };
        private readonly ArrayList _values = new ArrayList();
        private string _query;

        public ProposedTasksForm()
        {
            Controls.Add(_grid);
            Controls.Add(_header);
            FamilyHyperlink open = new FamilyHyperlink { Url = "beldavia://Registry/RecordManager?EntityKey=$ENTY_KEY$&FamilyKey=$FMLY_KEY$", DefaultText = "Open" };
            _grid.Hyperlinks = new IGridHyperlinkColumn[] { new LinkableColumn(new QueryHyperlinkCollection { open }, 0) };
        }

        internal void Open(BeldaviaUri uri)
        {
            _query = uri.Parameters["QueryPath"];
            for (int i = 0; uri.Parameters["p" + i] != null; i++) _values.Add(uri.Parameters["p" + i]);
            _header.Text = uri.Parameters["Header"];
        }

        protected override void OnPageEnter(string url)
        {
            if (string.IsNullOrEmpty(_query))
                throw new Beldavia.Core.Internals.BeldaviaException("The proposed tasks page needs a QueryPath.");
            _grid.User = BeldaviaApplicationContext.Current.User;
            _grid.OpenSavedQuery(_query, _values);
        }
    }

    /// <summary>The launcher of beldavia://StrategyManager/ProposedTasks (registered in the host's settings).</summary>
    public partial class ProposedTasksLauncher : IBeldaviaUrlLaunchable
    {
        public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            ProposedTasksForm page = new ProposedTasksForm();
            page.Open(new BeldaviaUri(url));
            frameworkWindow.ActivateNewPage(page, url);
        }
    }
}
