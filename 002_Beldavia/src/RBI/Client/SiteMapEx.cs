/*
 * Site map control that lets an owner intercept link clicks: OnLinkClicked raises
 * SiteMapLinkClicked with the click data and a Handled flag. It passes the click to the base
 * control only when there are no subscribers or the handlers left Handled false.
 */
using System;
using System.Windows.Forms;
using Beldavia.Common.Interfaces;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.SiteMap.UI;

namespace Beldavia.RBI.Client
{
    public class SiteMapEx : BeldaviaSiteMapControl
    {
        #region Inner classes
        public class SiteMapLinkClickedEventArgs : EventArgs
        {
            public LinkLabelLinkClickedEventArgs EventData;
            /// <summary>
            /// A handler sets this to true to stop the base site map from acting on the click.
            /// </summary>
            public bool Handled;
        }
        #endregion

        #region Event
        public event EventHandler<SiteMapLinkClickedEventArgs> SiteMapLinkClicked;
        #endregion

        #region Overrides
        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs eventData)
        {
            if (SiteMapLinkClicked != null)
            {
                // Raise an event
                SiteMapLinkClickedEventArgs e = new SiteMapLinkClickedEventArgs();
                e.EventData = eventData;
                e.Handled = false;

                // Handlers run synchronously, so the Handled value checked next is whatever the
                // handlers left in it.
                SiteMapLinkClicked(this, e);

                if (!e.Handled)
                {
                    base.OnLinkClicked(eventData);
                }
                return;
            }
            else
            {
                base.OnLinkClicked(eventData);
            }
        }
        #endregion
    }
}
