using System;
using System.Linq;
using System.Windows.Forms;
using Beldavia.Core.InstalledModuleManager.Client;
using Beldavia.Platform;
using Beldavia.RBI.Client;
using Beldavia.Tests.Integration;
using DevExpress.XtraEditors;
using Xunit;

namespace Beldavia.Tests.RBI
{
    [Collection("Records")]
    public class RbiClientTests
    {
        [Fact]
        public void RegisteredMenuProviderGivesTheRbiItemUnderGoTo()
        {
            Type type = Type.GetType(HostSettings.Get("menuprovider.RBI"), true);
            IFrameworkMenuItem item = ((IFrameworkMenuItemProvider)Activator.CreateInstance(type, true)).GetMenus().Single();

            Assert.Equal("beldavia://RBIClient", item.Url);
            Assert.Contains("Go To", item.Categories.Select(category => category.ID));
            Assert.NotNull(item.Icon);
        }

        [Fact]
        public void FutureAnalysisFormRefusesADateBeforeToday()
        {
            using (WhatIfFutureAnalysisForm form = new WhatIfFutureAnalysisForm(true))
            using (FormDriver<WhatIfFutureAnalysisForm> driver = new FormDriver<WhatIfFutureAnalysisForm>(
                f => { FormDriver<Form>.Find<DateEdit>(f, "dateEdit1").DateTime = DateTime.Today.AddDays(-1); FormDriver<Form>.Find<Button>(f, "btnOK").PerformClick(); },
                f => { FormDriver<Form>.Find<DateEdit>(f, "dateEdit1").DateTime = DateTime.Today; FormDriver<Form>.Find<Button>(f, "btnOK").PerformClick(); }))
            {
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Single(driver.Messages);
            }
        }
    }
}
