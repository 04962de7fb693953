/*
 * Checks the component lookup tables: a field mapped both ways translates in each direction, a
 * field mapped one way gets null from the reverse table, and two reads of the forward table give
 * one and the same instance.
 */
using Beldavia.ApiRbiLink.ApiRbiLinkBO;
using Xunit;

namespace Beldavia.Tests.ApiRbiLink
{
    public class HashTablesTests
    {
        [Fact]
        public void ComponentFieldMapsBothWaysAndOneWayFieldsStayOneWay()
        {
            Assert.Equal("MI_CRITANAL_COMP_C", APIRBITypeHashTables.ComponentFromE2G["Component"]);
            Assert.Equal("Component", APIRBITypeHashTables.ComponentToE2G["MI_CRITANAL_COMP_C"]);
            Assert.Equal("MI_CRITANAL_METR_FLG_F", APIRBITypeHashTables.ComponentFromE2G["Metric_Flag"]);
            Assert.Null(APIRBITypeHashTables.ComponentToE2G["MI_CRITANAL_METR_FLG_F"]);
            Assert.Same(APIRBITypeHashTables.ComponentFromE2G, APIRBITypeHashTables.ComponentFromE2G);
        }
    }
}
