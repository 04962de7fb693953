using System;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Scheduling;
using Beldavia.Integration.SAP.WorkOrderGeneration;
using Beldavia.Registry.Framework;
using BeldaviaRFCWrapper;
using Xunit;

namespace Beldavia.Tests.Integration
{
    /// <summary>The SAP work order generation task, its rule (stubs/RulesLibrary.Integration) ordering through the SAP stand-in.</summary>
    [Collection("Records")]
    public class WorkOrderGenerationTests
    {
        [Fact]
        public void ARecommendationFlaggedForTheInterfaceGetsASapOrder()
        {
            BeldaviaApplicationContext.Current.User = IntegrationRecords.Admin;
            IntegrationRecords.SapSystem("SAP-WOG", false, null, "admin");
            Entity recommendation = IntegrationRecords.New(new EntitySession(IntegrationRecords.Admin), "MI_RBIRECOM");
            recommendation.Fields["MI_REC_ID"].Value = "REC-" + Guid.NewGuid().ToString("N");
            recommendation.Fields["MI_REC_SHORT_DESCR_CHR"].Value = "Inspect shell";
            recommendation.Fields["MI_REC_WR_EQUIP_C"].Value = "E-201";
            recommendation.Fields["MI_REC_WO_INTERFACE_FLAG_F"].Value = true;
            recommendation.Update();
            WorkOrderGeneration task = new WorkOrderGeneration();
            Schedule schedule;
            DateTime next;
            using (new FormDriver<WorkOrderGenerationSchedulerForm>(form =>
            {
                FormDriver<Form>.Find<TextBox>(form, "_userId").Text = "admin";
                FormDriver<Form>.Find<TextBox>(form, "_password").Text = "admin";
                FormDriver<Form>.Find<Button>(form, "_btnOk").PerformClick();
            }))
                Assert.True(task.ConfigureNew(null, out schedule, out next));

            task.Execute();

            recommendation.ReloadEntityIfChanged();
            WorkOrder order = SapSystem.FindOrder((string)recommendation.Fields["MI_REC_WORK_ORDER_NUMB_CHR"].Value);
            Assert.Equal("Inspect shell", order.HEADER.SHORT_TEXT);
            Assert.Equal("E-201", order.HEADER.EQUIPMENT);
        }
    }
}
