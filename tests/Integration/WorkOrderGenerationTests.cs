/*
 * Runs the WorkOrderGeneration task end to end and checks the orders it places. A recommendation
 * record is stored with its interface flag set. The task is configured through its scheduler form,
 * which a FormDriver fills with run-as credentials, and is then executed. The order number written
 * back onto the record is looked up with SapSystem.FindOrder. SapWebServiceServer is started once
 * as the class fixture. The Records collection stops xUnit from running these tests in parallel
 * with other classes in that collection.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Scheduling;
using Beldavia.Integration.SAP.WorkOrderGeneration;
using Beldavia.Platform;
using Beldavia.Registry.Framework;
using BeldaviaRFCWrapper;
using Xunit;

namespace Beldavia.Tests.Integration
{
    /// <summary>The SAP work order generation task, its rule (stubs/RulesLibrary.Integration) ordering through the SAP stand-in.</summary>
    [Collection("Records")]
    public class WorkOrderGenerationTests : IClassFixture<SapWebServiceServer>
    {
        private readonly SapWebServiceServer _server;

        public WorkOrderGenerationTests(SapWebServiceServer server)
        {
            _server = server;
        }

        /// <summary>Enters the run-as user and password in the task's form and confirms it.</summary>
        private static FormDriver<WorkOrderGenerationSchedulerForm> RunAs(string userId, string password)
        {
            // The action names the form's private controls, sets the user ID and password, then
            // clicks OK. Callers create the driver before the code that shows the form and dispose
            // it after, with using.
            return new FormDriver<WorkOrderGenerationSchedulerForm>(form =>
            {
                FormDriver<Form>.Find<TextBox>(form, "_userId").Text = userId;
                FormDriver<Form>.Find<TextBox>(form, "_password").Text = password;
                FormDriver<Form>.Find<Button>(form, "_btnOk").PerformClick();
            });
        }

        private static WorkOrderGeneration ConfiguredTask(string userId, string password)
        {
            WorkOrderGeneration task = new WorkOrderGeneration();
            Schedule schedule;
            DateTime next;
            // ConfigureNew shows the scheduler form and the driver answers it. The assertion
            // requires configuration to succeed. The schedule and next run time it outputs are not
            // used.
            using (RunAs(userId, password))
                Assert.True(task.ConfigureNew(null, out schedule, out next));
            return task;
        }

        private static Entity Recommendation(string shortText, string equipment)
        {
            Entity recommendation = IntegrationRecords.New(new EntitySession(IntegrationRecords.Admin), "MI_RBIRECOM");
            // A GUID in format N (32 hex digits) gives each recommendation an ID that no other
            // test or run repeats.
            recommendation.Fields["MI_REC_ID"].Value = "REC-" + Guid.NewGuid().ToString("N");
            recommendation.Fields["MI_REC_SHORT_DESCR_CHR"].Value = shortText;
            recommendation.Fields["MI_REC_WR_EQUIP_C"].Value = equipment;
            // The interface flag is set so the task orders this recommendation.
            recommendation.Fields["MI_REC_WO_INTERFACE_FLAG_F"].Value = true;
            recommendation.Update();
            return recommendation;
        }

        private static string OrderNumber(Entity recommendation)
        {
            // Reloads the record so that an order number the task wrote after this record was
            // loaded is read. Before the task has run, the number may be null.
            recommendation.ReloadEntityIfChanged();
            return (string)recommendation.Fields["MI_REC_WORK_ORDER_NUMB_CHR"].Value;
        }

        [Fact]
        public void ARecommendationFlaggedForTheInterfaceGetsASapOrder()
        {
            BeldaviaApplicationContext.Current.User = IntegrationRecords.Admin;
            IntegrationRecords.SapSystem("SAP-WOG", false, null, "admin");
            Entity recommendation = Recommendation("Inspect shell", "E-201");

            ConfiguredTask("admin", "admin").Execute();

            WorkOrder order = SapSystem.FindOrder(OrderNumber(recommendation));
            Assert.Equal("Inspect shell", order.HEADER.SHORT_TEXT);
            Assert.Equal("E-201", order.HEADER.EQUIPMENT);
        }

        /// <summary>A user (planner) whose SAP system is the web service: the orders' numbers come back out of its answer's structure.</summary>
        [Fact]
        public void WithAWebServiceSystemTheOrderNumbersAreWrittenBackAndARerunOrdersNothing()
        {
            BeldaviaApplicationContext.Current.User = IntegrationRecords.Admin;
            // The planner can log on only if two things exist: the password in settings under
            // user.planner.password and a MI Security User record whose SEUS_ID is planner.
            HostSettings.Set("user.planner.password", "planner");
            Entity planner = IntegrationRecords.New(new EntitySession(IntegrationRecords.Admin), "MI Security User");
            planner.Fields["SEUS_ID"].Value = "planner";
            planner.Update();
            // Passing the fixture's WSDL URL as the last argument points this system at the
            // running SapWebServiceServer.
            IntegrationRecords.SapSystem("SAP-WS", false, null, "planner", _server.BaseUrl + "Z_WORKORDER.asmx?wsdl");
            Entity[] recommendations = { Recommendation("Inspect nozzle", "E-301"), Recommendation("Replace gasket", "E-302") };
            WorkOrderGeneration task = ConfiguredTask("planner", "planner");

            task.Execute();
            string first = OrderNumber(recommendations[0]), second = OrderNumber(recommendations[1]);
            // This second run finds both recommendations already carrying order numbers. The
            // assertions below check that the numbers are unchanged and that no further order was
            // placed.
            task.Execute();

            Assert.Equal("Inspect nozzle", SapSystem.FindOrder(first).HEADER.SHORT_TEXT);
            Assert.Equal("Replace gasket", SapSystem.FindOrder(second).HEADER.SHORT_TEXT);
            Assert.Equal(new[] { first, second }, new[] { OrderNumber(recommendations[0]), OrderNumber(recommendations[1]) });
            // Order numbers are parsed as long. For example, with first 1000 and second 1001,
            // order 1002 must not exist; that shows the rerun created nothing new.
            Assert.Null(SapSystem.FindOrder((Math.Max(long.Parse(first), long.Parse(second)) + 1).ToString()));
        }

        [Fact]
        public void ARunAsAWrongPasswordIsLoggedAndFails()
        {
            using (RunAs("admin", "wrong"))
                Assert.Equal(2, Beldavia.Host.Program.RunTask(typeof(WorkOrderGeneration), 0));

            // The logon failure must appear as this text in scheduler.log under WorkItem.Folder.
            Assert.Contains("Login failed: wrong user ID or password for admin.", File.ReadAllText(Path.Combine(WorkItem.Folder, "scheduler.log")));
        }
    }
}
