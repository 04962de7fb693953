// Stand-in for the host platform's site map (Beldavia.Common.SiteMap.UI.BeldaviaSiteMapControl):
// removing a link from the trail.
using System.Windows.Forms;

namespace Beldavia.Common.SiteMap.UI
{
    public partial class BeldaviaSiteMapControl
    {
        /// <summary>Removes the link at index (its text and the separator before it); later links move up.</summary>
        public void RemoveLink(int index)
        {
            LinkLabel.Link link = Links[index];
            int start = index > 0 ? link.Start - Separator.Length : link.Start;
            int length = link.Start + link.Length - start;
            if (index == 0 && Links.Count > 1) length = Links[1].Start - start;
            Links.RemoveAt(index);
            foreach (LinkLabel.Link later in Links)
                if (later.Start > start) later.Start -= length;
            Text = Text.Remove(start, length);
        }
    }
}
