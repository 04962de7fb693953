using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;

namespace Beldavia.RCM.Controls
{
    /// <summary>
    /// Link label that displays a trail of navigation links.
    /// </summary>
    public class SiteMap : LinkLabel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Fixed prefix text shown before the links; links never cover it.
		/// </summary>
		private string	m_label;
		/// <summary>
		/// Counts links added by AddLink; it indexes Links, so Links must hold only these entries.
		/// </summary>
		private int		numLinks;

        /// <summary>
        /// Constructor, which initializes a new instance of the <see cref="SiteMap" /> class.
        /// </summary>
		public SiteMap()
		{
			InitializeComponent();
			m_label = "";
			Text = m_label;
			numLinks = 0;

			Links.Clear();
		}

        /// <summary>
        /// Gets or sets the label displayed in the site map.
        /// </summary>
        /// <value>A string containing the site map label.</value>
        [Localizable(true)]
		public string Label
		{
			get { return m_label; }
			set
			{
				// An existing label is swapped in place; Replace changes every occurrence, so link
				// text containing the label text is changed too and link ranges can go stale if
				// the lengths differ.
				if (m_label.Length > 0)
				{
					Text = Text.Replace(m_label, value);
				}
				else
				{
					Text = value;
					// Setting Text on a LinkLabel may produce a default link over the whole text,
					// so that is cleared.
					Links.Clear();
				}

				m_label = value;
			}
		}

        /// <summary>
        /// Clears all the links in the site map.
        /// </summary>
		public void Clear()
		{
			Text = m_label;
			Links.Clear();
			numLinks = 0;
		}

        /// <summary>
        /// Adds an item to the site map.
        /// </summary>
        /// <param name="text">The text associated with the link.</param>
        /// <param name="url">The URL associated with the link.</param>
		public void AddLink(string text, string url)
		{
			if (numLinks > 0)
			{
				// Separator of two characters; RemoveLink depends on this length.
				Text += "->";
			}
			else
			{
				// Clears the link that setting Text may have created over the whole text, so index
				// 0 is the first added link.
				Links.Clear();
			}

			Text += text;
			// The link covers only the new text. Example: label "Home", then "A" then "B" gives
			// "HomeA->B", with links at (4,1) and (7,1).
			Links.Add(Text.Length - text.Length, text.Length, url);
			numLinks++;
		}

        /// <summary>
        /// Removes an item from the nth position in site map.
        /// </summary>
        /// <param name="index">The nth position in site map.</param>
		public void RemoveLink(int index)
		{
			// Negative indexes are not checked.
			if (index >= numLinks)
				return;

			int length = Links[index].Length;
			int start = Links[index].Start;
			Links.RemoveAt(index);
			numLinks--;

			if (index > 0)
			{
				// Adds the "->" separator in front of every link but the first.
				start -= 2;
				length += 2;
			}
			else if (numLinks > 0)
			{
				// The first link of several also takes the separator that follows it.
				length += 2;
			}

			// The removed link's text is cut and the following links are moved back.
			for (int i = index; i < numLinks; i++)
			{
				Links[i].Start -= length;
			}
			Text = Text.Remove(start, length);
		}

        /// <summary>
        /// Initiates the URL navigation process, if a link is clicked.
        /// </summary>
        /// <param name="e">A <see cref="LinkLabelLinkClickedEventArgs" /> object containing event data.</param>
        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
		{
			// Links without data, such as a default whole-text link, do nothing when clicked.
			if (e.Link.LinkData != null)
			{
				Registry.Framework.BeldaviaApplicationContext.Current.Navigate((string) e.Link.LinkData);
			}
		}

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>True</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            Name = "SiteMapControl";
            Size = BeldaviaStyles.BeldaviaSiteMapSize;
			Paint += new PaintEventHandler(SiteMapControl_Paint);
		}
		#endregion

		private void SiteMapControl_Paint(object sender, PaintEventArgs e)
		{
			// Restyles only when a property differs from the shared style, since setting these
			// raises another paint; only the height of the size is compared.
			if (BackColor != BeldaviaStyles.BeldaviaSiteMapBackColor ||
				LinkBehavior != BeldaviaStyles.BeldaviaSiteMapLinkBehavior ||
				LinkColor != BeldaviaStyles.BeldaviaSiteMapLinkColor ||
				ActiveLinkColor != BeldaviaStyles.BeldaviaSiteMapActiveLinkColor ||
				VisitedLinkColor != BeldaviaStyles.BeldaviaSiteMapVisitedLinkColor ||
				Font != BeldaviaStyles.BeldaviaSiteMapFont ||
				Size.Height != BeldaviaStyles.BeldaviaSiteMapSize.Height ||
                TextAlign != BeldaviaStyles.BeldaviaSiteMapContentAlignment
                )
			{			
				BackColor = BeldaviaStyles.BeldaviaSiteMapBackColor;
				LinkBehavior = BeldaviaStyles.BeldaviaSiteMapLinkBehavior;
				LinkColor = BeldaviaStyles.BeldaviaSiteMapLinkColor;
				ActiveLinkColor = BeldaviaStyles.BeldaviaSiteMapActiveLinkColor;
				VisitedLinkColor = BeldaviaStyles.BeldaviaSiteMapVisitedLinkColor;
				Font = BeldaviaStyles.BeldaviaSiteMapFont;
                Size = BeldaviaStyles.BeldaviaSiteMapSize;
                TextAlign = BeldaviaStyles.BeldaviaSiteMapContentAlignment;
			}
		}
    }
}
