/*
 * Runs one set of server-side connector tests over two transports. The abstract base holds the
 * tests and helpers, and each derived class passes its ConnectorType and connection, so xUnit runs
 * every base test once for each transport. Order builds a Z_WORKORDER_CREATE call on the
 * discovered parameter layout, Find searches through nested structures, and Discover and Execute
 * use the same session name and RFCUSER credentials. Each derived class also checks how its
 * transport reports a wrong password and an unknown function.
 */
using System;
using System.Linq;
using Beldavia.Core.Internals;
using Beldavia.Integration.SAP.Connector.BusinessObject;
using Beldavia.Integration.SAP.Connector.Client;
using Beldavia.Integration.SAP.Connector.DataClasses;
using Xunit;

namespace Beldavia.Tests.Integration
{
    /// <summary>
    /// The server side of the SAP connector (ConnectorBL) over RFC and over the web service, on work orders made here;
    /// RFCUSER is a user of the SAP system stand-in in host/Beldavia.Host.settings.
    /// </summary>
    public abstract class SapConnectorTests
    {
        private readonly ConnectorType _type;
        /// <summary>
        /// Protected so derived tests can reuse the address in their own direct calls.
        /// </summary>
        protected readonly string _connection;

        protected SapConnectorTests(ConnectorType type, string connection)
        {
            _type = type;
            _connection = connection;
        }

        /// <summary>
        /// The initializer runs for each test instance, so every test gets its own ConnectorBL.
        /// </summary>
        protected ConnectorBL Connector = new ConnectorBL();

        protected Function Discover(string name)
        {
            // "session" is the fixed session name used by every call here.
            return Connector.DiscoverFunction("session", _type, _connection, "RFCUSER", "secret", name);
        }

        protected Function[] Execute(params Function[] functions)
        {
            return Connector.ExecuteFunctions("session", _type, _connection, "RFCUSER", "secret", functions);
        }

        /// <summary>Z_WORKORDER_CREATE with a header and one operation of the given hours each.</summary>
        protected Function Order(string shortText, params int[] hours)
        {
            // The layout is discovered first, so the header and operations table come from the
            // server: the header is input 0, the operations input 1.
            Function create = Discover("Z_WORKORDER_CREATE");
            Structure header = (Structure)create.InputParameters[0];
            Find(header.Properties, "ORDER_TYPE").Value = "PM01";
            Find(header.Properties, "SHORT_TEXT").Value = shortText;
            Table operations = (Table)create.InputParameters[1];
            for (int i = 0; i < hours.Length; i++)
            {
                Structure columns = new Structure();
                foreach (Parameter column in operations.RowDefinition.Properties)
                    columns.Properties.Add(new Parameter { Name = column.Name, ParamType = column.ParamType, Value = column.Name == "WORK" ? (object)hours[i] : (i + 1) * 10 + "" });
                operations.Rows.Add(new Row { Columns = columns });
            }
            return create;
        }

        /// <summary>The parameter of that name, also inside structures (the web service returns one structure).</summary>
        protected static Parameter Find(ParameterCollection parameters, string name)
        {
            foreach (Parameter parameter in parameters)
            {
                // Depth first: a parameter's own name is checked before the members of its
                // structure, the first match wins, and null comes back when nothing matches.
                if (parameter.Name == name) return parameter;
                Structure structure = parameter as Structure;
                Parameter inner = structure == null ? null : Find(structure.Properties, name);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void TestConnectionReachesTheSystem()
        {
            Connector.TestConnection("session", _type, _connection, "RFCUSER", "secret");
        }

        [Fact]
        public void DiscoverFunctionGivesTheFunctionsParameters()
        {
            Function create = Discover("Z_WORKORDER_CREATE");

            // Inputs are in order: the header structure, then the operations table.
            Assert.Equal(new[] { "HEADER", "OPERATIONS" }, create.InputParameters.Select(p => p.Name));
            Assert.Equal(DataTypes.Table, create.InputParameters[1].ParamType);
            Assert.Equal(new[] { "ACTIVITY", "DESCRIPTION", "WORK" }, ((Table)create.InputParameters[1]).RowDefinition.Properties.Select(p => p.Name));
            Assert.Equal(DataTypes.I4, Find(create.OutputParameters, "TOTAL_WORK").ParamType);
        }

        [Fact]
        public void ExecuteFunctionsCreatesAnOrderAndReadsItBack()
        {
            // Hours 2 and 3 should give TOTAL_WORK 5.
            ParameterCollection created = Execute(Order("Replace seal", 2, 3))[0].OutputParameters;
            Assert.Equal("S", Find(created, "TYPE").Value);
            Assert.Equal(5, Find(created, "TOTAL_WORK").Value);

            Function read = Discover("Z_WORKORDER_READ");
            // The order number returned by the create call feeds the read.
            read.InputParameters[0].Value = Find(created, "ORDER_NUMBER").Value;
            ParameterCollection order = Execute(read)[0].OutputParameters;

            Assert.Equal("Replace seal", Find(order, "SHORT_TEXT").Value);
            Table operations = (Table)Find(order, "OPERATIONS");
            Assert.Equal(new object[] { 2, 3 }, operations.Rows.Select(r => Find(r.Columns.Properties, "WORK").Value));
        }

        [Fact]
        public void ReadingAnUnknownOrderGivesAnError()
        {
            Function read = Discover("Z_WORKORDER_READ");
            // "1" is used as an order number expected to be unknown.
            read.InputParameters[0].Value = "1";
            ParameterCollection order = Execute(read)[0].OutputParameters;

            Assert.Equal("E", Find(order, "TYPE").Value);
            // Even on error the OPERATIONS table comes back, with no rows.
            Assert.Empty(((Table)Find(order, "OPERATIONS")).Rows);
        }

        [Fact]
        public void ExecuteFunctionsInTransactionGivesEachFunctionItsOutputs()
        {
            // Both orders go to the server in one call, and each function comes back with its own
            // outputs.
            Function[] done = Connector.ExecuteFunctionsInTransaction("session", _type, _connection, "RFCUSER", "secret",
                new[] { Order("Inspect", 1), Order("Overhaul", 4, 4) });

            Assert.Equal(1, Find(done[0].OutputParameters, "TOTAL_WORK").Value);
            Assert.Equal(8, Find(done[1].OutputParameters, "TOTAL_WORK").Value);
            // Order numbers come back as strings; parsed, the second one should be one higher than
            // the first.
            Assert.Equal(long.Parse((string)Find(done[0].OutputParameters, "ORDER_NUMBER").Value) + 1,
                long.Parse((string)Find(done[1].OutputParameters, "ORDER_NUMBER").Value));
        }
    }

    public class SapConnectorRfcTests : SapConnectorTests
    {
        /// <summary>
        /// RFC connects with a host, system number and client string.
        /// </summary>
        public SapConnectorRfcTests() : base(ConnectorType.RFC, "ASHOST=sapsystem|SYSNR=00|CLIENT=800") { }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            BeldaviaException e = Assert.Throws<BeldaviaException>(() => Connector.TestConnection("session", ConnectorType.RFC, "ASHOST=sapsystem|SYSNR=00|CLIENT=800", "RFCUSER", "wrong"));
            // Over RFC a refused log-in surfaces as a BeldaviaException with this prefix.
            Assert.StartsWith("There was a problem connecting to the SAP system: Error: Connection Failed", e.Message);
        }

        [Fact]
        public void AWrongFunctionNameIsRefused()
        {
            BeldaviaException e = Assert.Throws<BeldaviaException>(() => Discover("Z_NO_SUCH_FUNCTION"));
            Assert.StartsWith("Error Discovering Function: FU_NOT_FOUND", e.Message);
        }
    }

    public class SapConnectorWebServiceTests : SapConnectorTests, IClassFixture<SapWebServiceServer>
    {
        /// <summary>
        /// The connection is the WSDL address of the fixture's server.
        /// </summary>
        public SapConnectorWebServiceTests(SapWebServiceServer server) : base(ConnectorType.WebService, server.BaseUrl + "Z_WORKORDER.asmx?wsdl") { }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            BeldaviaException e = Assert.Throws<BeldaviaException>(() => Connector.TestConnection("session", ConnectorType.WebService, _connection, "RFCUSER", "wrong"));
            // Over the web service the wrong password shows up as an HTTP 401 in the message.
            Assert.Contains("(401) Unauthorized", e.Message);
        }

        /// <summary>The SAP system keeps its orders in the data folder: its web service (another process) reads an order made over RFC and numbers on.</summary>
        [Fact]
        public void AnOrderMadeOverRfcIsKeptForTheWebService()
        {
            // A separate ConnectorBL over RFC creates the order that the web service then reads.
            Function[] overRfc = new ConnectorBL().ExecuteFunctions("session", ConnectorType.RFC, "ASHOST=sapsystem|SYSNR=00|CLIENT=800", "RFCUSER", "secret", new[] { Order("Drain tank", 2) });
            long number = long.Parse((string)Find(overRfc[0].OutputParameters, "ORDER_NUMBER").Value);
            Function read = Discover("Z_WORKORDER_READ");
            read.InputParameters[0].Value = number.ToString();

            Assert.Equal("Drain tank", Find(Execute(read)[0].OutputParameters, "SHORT_TEXT").Value);
            // Numbering goes on across transports: the next order made over the web service is one
            // higher.
            Assert.Equal((number + 1).ToString(), Find(Execute(Order("Refill tank", 1))[0].OutputParameters, "ORDER_NUMBER").Value);
        }

        [Fact]
        public void AWrongFunctionNameIsRefused()
        {
            BeldaviaException e = Assert.Throws<BeldaviaException>(() => Discover("Z_NO_SUCH_FUNCTION"));
            // An unknown function gives this exact message over the web service.
            Assert.Equal("Error: Method was not found in assembly.", e.Message);
        }
    }
}
