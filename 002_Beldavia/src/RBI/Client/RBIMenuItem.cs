using System.Drawing;
using Beldavia.Core.InstalledModuleManager.Client;

namespace Beldavia.RBI.Client
{
    /// <summary>
    /// Object that specifies to the framework the properties of the menu item that
    /// should be added to the Navigation menu.
    /// </summary>
    class RBIMenuItem : IFrameworkMenuItem
    {
        #region IFrameworkMenuItem Members

        /// <summary>
        /// Caption that will be displayed in the Navigation menu.
        /// </summary>
        public string Caption
        {
            get
            {
                //this ensures that RBI continues to work with ESRI
                if (Properties.Resources.RBIMenuItem_Caption.Equals("Risk Based Inspection"))
                    return "Risk Based Inspection";

                return Properties.Resources.RBIMenuItem_Caption;
            }
        }

        /// <summary>
        /// Collection of menu categories, e.g. "Tools", "Go To", that will contain 
        /// the child menu item in the Navigation menu.
        /// </summary>
        public MenuCategory[] Categories
        {
            get
            {
                // The first argument is a fixed category key, the second is the localized display
                // name.
                MenuCategory[] categories = new MenuCategory[]
                {
                    new MenuCategory("Strategy Development", Properties.Resources.StrategyDevelopment),
                    new MenuCategory("Go To", Properties.Resources.GoTo)
                };
                return categories;
            }
        }

        /// <summary>
        /// Text that will be displayed in the tooltip when the user hovers the
        /// mouse on this menu item.
        /// </summary>
        public string Hint
        {
            get { return Properties.Resources.RBIMenuItem_Hint; }
        }

        /// <summary>
        /// Icon that will be displayed next to the menu item in the Navigation menu.
        /// </summary>
        public Image Icon
        {
            get { return Properties.Resources.rbi_header_icon2; }
        }

        /// <summary>
        /// Index that determines how the menu item will be sorted when displayed
        /// in the Navigation menu.
        /// </summary>
        public int Index
        {
            // Index 0 sets this item's sort position in the Navigation menu.
            get { return 0; }
        }

        /// <summary>
        /// URL that determines the target that will be navigated to when someone
        /// clicks on this menu item in the Navigation menu.
        /// </summary>
        public string Url
        {
            // The site map and query links use the same scheme; this opens the module's own page.
            get { return "beldavia://RBIClient"; }
        }
        #endregion
    }
}
