// Stand-in for the host platform's recommendation manager (Beldavia.Registry.RecommendationManager.UI):
// the page of beldavia://Registry/RecommendationManager?QUERY=<saved query>&AnalysisKey=<key>&HEADER_TITLE=<text>
// listing the rows of the saved query for the analysis (its one parameter takes the key) under the title;
// RBI names an asset instead (ASSET_KEYS=<key>).
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Beldavia.Common.Protocol;
using Beldavia.Registry.Framework;
using Beldavia.Registry.ResultGrid;

namespace Beldavia.Registry.RecommendationManager.UI
{
    public partial class RecommendationManagerForm : ChildFrameworkWindow
    {
        private readonly ResultGridControl _grid = new ResultGridControl { Dock = DockStyle.Fill };
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 32, Font = new Font(SystemFonts.DefaultFont.FontFamily, 12F), TextAlign = ContentAlignment.MiddleLeft };
        private string _query;
        private long _analysisKey;

        public RecommendationManagerForm()
        {
            Controls.Add(_grid);
            Controls.Add(_title);
        }

        internal void Open(BeldaviaUri uri)
        {
            _query = uri.Parameters["QUERY"];
            long.TryParse(uri.Parameters["AnalysisKey"] ?? uri.Parameters["ASSET_KEYS"], NumberStyles.Integer, CultureInfo.InvariantCulture, out _analysisKey);
            _title.Text = uri.Parameters["HEADER_TITLE"];
        }

        protected override void OnPageEnter(string url)
        {
            if (string.IsNullOrEmpty(_query))
                throw new Beldavia.Core.Internals.BeldaviaException("The recommendation manager needs a QUERY.");
            _grid.User = BeldaviaApplicationContext.Current.User;
            _grid.OpenSavedQuery(_query, new ArrayList { _analysisKey });
        }
    }

    /// <summary>The launcher of beldavia://Registry/RecommendationManager (registered in the host's settings).</summary>
    public partial class RecommendationManagerLauncher : IBeldaviaUrlLaunchable
    {
        public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            RecommendationManagerForm page = new RecommendationManagerForm();
            page.Open(new BeldaviaUri(url));
            frameworkWindow.ActivateNewPage(page, url);
        }
    }
}
