using System;
using Beldavia.Core.InstalledModuleManager.Client;

namespace Beldavia.RBI.Client
{
    /// <summary>
    /// Each call returns a fresh array of length one holding a new RBIMenuItem.
    /// </summary>
    class RBIMenuItemProvider : IFrameworkMenuItemProvider
    {
        /// <summary>
        /// Gets the menu items that the Risk Based Inspection module adds to the framework.
        /// </summary>
        /// <returns>Array holding the Risk Based Inspection menu item</returns>
        public IFrameworkMenuItem[] GetMenus()
        {
            IFrameworkMenuItem FrameMenuItem = new RBIMenuItem();
            IFrameworkMenuItem[] FrameMenuItems = new IFrameworkMenuItem[1];
            FrameMenuItems[0] = FrameMenuItem;
            return FrameMenuItems;
        }
    }
}
