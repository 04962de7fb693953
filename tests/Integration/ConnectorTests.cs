/*
 * Exercises the connector client end to end. A SAP system record is created first, then
 * RetrieveConnector picks a system for a user, CreateFunction gives a function's parameter layout,
 * and Execute runs it. A user with no assigned system falls back to the default system, whose
 * function prefix is put before the name.
 */
using System.Linq;
using Beldavia.Core.InstalledModuleManager.DataClasses;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Integration.SAP.Connector.Client;
using Beldavia.Integration.SAP.Connector.DataClasses;
using Xunit;

namespace Beldavia.Tests.Integration
{
    /// <summary>The SAP connector's client API on SAP system records (the SAP stand-in behind them).</summary>
    [Collection("Records")]
    public class ConnectorTests
    {
        [Fact]
        public void TheUsersSapSystemCreatesAnOrder()
        {
            // The system is assigned to admin, is not the default and has no prefix, so the
            // connector below can only come from the assignment.
            IntegrationRecords.SapSystem("SAP-ADMIN", false, null, "admin");

            Connector connector = Connector.RetrieveConnector(IntegrationRecords.Admin);
            connector.TestConnection();
            Function create = connector.CreateFunction("Z_WORKORDER_CREATE");
            ((Structure)create.InputParameters[0]).Properties.Single(p => p.Name == "SHORT_TEXT").Value = "Align pump";
            Table operations = (Table)create.InputParameters[1];
            Structure operation = new Structure();
            operation.Properties.Add(new Parameter { Name = "WORK", ParamType = DataTypes.I4, Value = 3 });
            // One operation of 3 hours, so TOTAL_WORK is expected to be 3 as well.
            operations.Rows.Add(new Row { Columns = operation });
            ParameterCollection output = connector.Execute(create);

            // UserId is the user stored on the system record, not the application user admin.
            Assert.Equal("RFCUSER", connector.UserId);
            Assert.Equal(3, output.Single(p => p.Name == "TOTAL_WORK").Value);
            Assert.NotEqual(string.Empty, output.Single(p => p.Name == "ORDER_NUMBER").Value);
        }

        [Fact]
        public void AUserWithoutASystemGetsTheDefaultOneWithItsAsiPrefix()
        {
            IntegrationRecords.SapSystem("SAP-DEFAULT", true, "Z_", null);

            // analyst has no system assigned here; with the ASI module the default system's Z_
            // prefix gives the name Z_WORKORDER_READ.
            Function read = Connector.RetrieveConnector(new ApplicationUser("analyst")).CreateFunction("WORKORDER_READ", BeldaviaModule.ASI);

            Assert.Equal("Z_WORKORDER_READ", read.Name);
            Assert.Equal("ORDER_NUMBER", read.InputParameters.Single().Name);
        }
    }
}
