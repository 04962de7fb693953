/*
 * Checks that the type named by the host setting for the FMEA menu item can be created and that it
 * points at the FMEA start page, with its caption and a "Go To" category.
 */
using System;
using System.Linq;
using Beldavia.Core.InstalledModuleManager.Client;
using Beldavia.Platform;
using Xunit;

namespace Beldavia.Tests.RCM
{
    public class FmeaMenuItemTests
    {
        [Fact]
        public void RegisteredMenuItemGoesToTheFmeaStartPage()
        {
            // Passing true makes GetType throw when the setting names no loadable type, instead of
            // returning null.
            Type type = Type.GetType(HostSettings.Get("menuitem.FMEA"), true);
            IFrameworkMenuItem item = (IFrameworkMenuItem)Activator.CreateInstance(type, true);

            Assert.Equal("beldavia://RCM?Type=FMEA", item.Url);
            Assert.Equal("Failure Modes and Effects Analysis", item.Caption);
            Assert.Contains("Go To", item.Categories.Select(category => category.ID));
        }
    }
}
