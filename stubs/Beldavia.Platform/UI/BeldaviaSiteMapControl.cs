// Stand-in for the host platform's site map (Beldavia.Common.SiteMap.UI.BeldaviaSiteMapControl):
// a link label showing a lead text and a trail of links; a click navigates to the link's URL.
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Registry.Framework;

namespace Beldavia.Common.SiteMap.UI
{
    public partial class BeldaviaSiteMapControl : LinkLabel
    {
        public const string Separator = " > ";

        public BeldaviaSiteMapControl()
        {
            Size = BeldaviaStyles.BeldaviaSiteMapSize;
            BackColor = BeldaviaStyles.BeldaviaSiteMapBackColor;
            LinkBehavior = BeldaviaStyles.BeldaviaSiteMapLinkBehavior;
            TextAlign = BeldaviaStyles.BeldaviaSiteMapContentAlignment;
        }

        /// <summary>Appends a link (after a separator when links are already shown) that navigates to url.</summary>
        public void AddLink(string text, string url)
        {
            if (Links.Count > 0 && Links[0].LinkData != null) Text += Separator;
            else Links.Clear();
            Text += text;
            Links.Add(Text.Length - text.Length, text.Length, url);
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            string url = e.Link.LinkData as string;
            if (url != null) BeldaviaApplicationContext.Current.Navigate(url);
        }
    }
}
