/*
 * Calls each generated Oracle EBS web service proxy against the fixture's server, building every
 * endpoint from the base URL plus a page for that service. Each optional value is paired with its
 * ...Specified flag set to true, since XmlSerializer-based proxies leave a value type out of the
 * request otherwise. Totals come back as decimals, rows as arrays.
 */
using System;
using System.Linq;
using Xunit;
using Fle = Beldavia.Integration.CMMS.Oracle.FunctionalLocationExtractProxy;
using Ee = Beldavia.Integration.CMMS.Oracle.EquipmentExtractProxy;
using Wh = Beldavia.Integration.CMMS.Oracle.WorkHistoryProxy;
using Whd = Beldavia.Integration.CMMS.Oracle.WorkHistoryDetailProxy;
using Wr = Beldavia.Integration.CMMS.Oracle.Proxy;

namespace Beldavia.Tests.Integration
{
    /// <summary>The Oracle EBS proxies against the EBS stand-in (stubs/OracleEbs and its App_Data).</summary>
    public class OracleEbsProxyTests : IClassFixture<OracleEbsServer>
    {
        /// <summary>
        /// The server's base URL, taken from the shared fixture for each test instance.
        /// </summary>
        private readonly string _url;

        public OracleEbsProxyTests(OracleEbsServer server)
        {
            _url = server.BaseUrl;
        }

        [Fact]
        public void ExtractLocationsGivesTheLocationsUpdatedInTheWindow()
        {
            // A two-month window; only the two locations updated inside it are expected, in this
            // order.
            Fle.OutputParameters output = new Fle.FunctionalLocationExtractProxy { Url = _url + "mi_locations_extraction.asmx" }.EXTRACT_LOCATIONS(new Fle.InputParameters
            {
                START_DATE = new DateTime(2024, 2, 1), START_DATESpecified = true,
                END_DATE = new DateTime(2024, 4, 1), END_DATESpecified = true
            });

            // TOTAL_ROWS is a decimal, hence 2m.
            Assert.Equal(2m, output.TOTAL_ROWS);
            Assert.Equal(new[] { "PLANT-1-CDU", "PLANT-1-VDU" }, output.LOCATIONS_DATA.Select(r => r.SERIAL_NUMBER));
        }

        [Fact]
        public void ExtractEquipmentPagesFromTheStartRow()
        {
            // A page of one row from START_ROW 2.
            Ee.OutputParameters output = new Ee.EquipmentExtractProxy { Url = _url + "mi_equipment_extraction.asmx" }.EXTRACT_EQUIPMENT(new Ee.InputParameters
            {
                START_ROW = 2, START_ROWSpecified = true,
                MAX_ROWS = 1, MAX_ROWSSpecified = true
            });

            // TOTAL_ROWS still counts all three rows, not just the one row returned on the page.
            Assert.Equal(3m, output.TOTAL_ROWS);
            Assert.Equal("E-201", output.EQUIP_DATA.Single().SERIAL_NUMBER);
        }

        [Fact]
        public void WorkHistoryAndItsDetailsComeForTheWindow()
        {
            // Only an end date is given, and the same one goes to both services.
            Wh.OutputParameters orders = new Wh.WorkHistoryProxy { Url = _url + "mi_wrk_hist_ext.asmx" }.EXTRACT_WRK_HIST(new Wh.InputParameters { END_DATE = new DateTime(2024, 3, 1), END_DATESpecified = true });
            Whd.OutputParameters details = new Whd.WorkHistoryDetailProxy { Url = _url + "mi_wrk_hstdl_ext.asmx" }.EXTRACT_WRK_HSTDL(new Whd.InputParameters { END_DATE = new DateTime(2024, 3, 1), END_DATESpecified = true });

            Assert.Equal("Replace mechanical seal", orders.WRK_HIST_DATA.Single().WO_DESCRIPTION);
            // The detail row is tied to its order by WORK_ORDER_ID.
            Assert.Equal(orders.WRK_HIST_DATA.Single().WORK_ORDER_ID, details.WRK_HSTDL_DATA.Single().WORK_ORDER_ID);
            Assert.Equal("LEAK", details.WRK_HSTDL_DATA.Single().FAILURE_CODE);
        }

        [Fact]
        public void WorkRequestImportCreatesARequest()
        {
            Wr.WIP_EAM_WORKREQUEST_PUB_Service service = new Wr.WIP_EAM_WORKREQUEST_PUB_Service { Url = _url + "wip_eam_workrequest_pub.asmx" };

            // CREATE mode with an asset and a description; status S and a positive id mark a
            // created request.
            Wr.OutputParameters created = service.WORK_REQUEST_IMPORT(new Wr.InputParameters { P_MODE = "CREATE", P_WORK_REQUEST_REC = new Wr.APPSWIP_EAM_WORKREQUEST_PUB_ROWTY { ASSET_NUMBER = "P-101", DESCRIPTION = "Vibration high" } });

            Assert.Equal("S", created.X_RETURN_STATUS);
            Assert.True(created.X_WORK_REQUEST_ID > 0);
        }
    }
}
