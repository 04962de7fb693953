/*
 * Checks the criticality calculator's slot table and one rating case. MatrixBaseMapping is read as
 * one flat array holding the input block, then the output block, then the common block, each slot
 * a pair of enum position and field name. Event builds a complete input row, which the rating test
 * changes before calling Calculate.
 */
using System;
using Beldavia.Common.CustomForms.Calculator;
using Beldavia.CriticalityCalculator.Engine;
using Xunit;

namespace Beldavia.Tests.Calculator
{
    public class CriticalityEngineTests
    {
        // The mapped slots: the enums go on with names of the calculator forms, which are aliases
        // of mapped slots or (one output) have no slot.
        private const int Inputs = (int)RBIInputNames.CodeYear + 1;
        private const int Outputs = (int)RBIOutputNames.BundleCombinedConsequenceCategory + 1;

        private static string Field(int slot)
        {
            // Element 0 of each slot is the enum position and element 1 is the field name, so this
            // helper only reads the name.
            return (string)((object[])Consts.MatrixBaseMapping[slot])[1];
        }

        [Fact]
        public void MatrixBaseMappingHasOneSlotPerEnumValueInOrder()
        {
            Assert.Equal(Inputs + Outputs + Enum.GetValues(typeof(RBICommons)).Length, Consts.MatrixBaseMapping.Length);
            for (int i = 0; i < Consts.MatrixBaseMapping.Length; i++)
                Assert.Equal(i < Inputs ? i : i < Inputs + Outputs ? i - Inputs : i - Inputs - Outputs, ((object[])Consts.MatrixBaseMapping[i])[0]);
            Assert.Equal("MI_CRITANAL_FLD_REP_TYPE_C", Field((int)RBIInputNames.RepresentativeFluid));
            Assert.Equal("MI_CRITANAL_SYS_INVENTRY_N", Field((int)RBIInputNames.ToxicVol));
            Assert.Equal("MI_CRITANAL_CRIT_RATING_C", Field(Inputs + (int)RBIOutputNames.CRITICALITY_RATING));
            Assert.Equal("MI_CRITANAL_ANAL_TYPE_C", Field(Inputs + Outputs + (int)RBICommons.EventType));
        }

        private static object[] Event()
        {
            // Every input starts as DBNull, so only the values set below take part in the
            // calculation.
            object[] inputs = new object[Inputs];
            for (int i = 0; i < Inputs; i++)
                inputs[i] = DBNull.Value;
            inputs[(int)RBIInputNames.CalcAnalysisDate] = new DateTime(2020, 1, 1);
            inputs[(int)RBIInputNames.InServiceDate] = new DateTime(2000, 1, 1);
            inputs[(int)RBIInputNames.NominalWallThickness] = 0.5;
            inputs[(int)RBIInputNames.StructuralMinimumThickness] = 0.1;
            inputs[(int)RBIInputNames.SelectedGeneralCorrosionRate] = 18.0;
            inputs[(int)RBIInputNames.FluidType] = "Flammable";
            inputs[(int)RBIInputNames.TotalProcessInventory] = 5000.0;
            inputs[(int)RBIInputNames.ToxicMixture] = true;
            inputs[(int)RBIInputNames.RepToxicWeight] = 50.0;
            return inputs;
        }

        [Fact]
        public void WithoutAnInServiceDateTheRatingIsNotApplicable()
        {
            object[] inputs = Event();
            // Only the in-service date is removed from an otherwise full event, so the N/A result
            // can follow from that one input alone.
            inputs[(int)RBIInputNames.InServiceDate] = DBNull.Value;

            // The result array is indexed by output enum position, with no Inputs offset, unlike
            // the mapping slots.
            Assert.Equal("N/A", new CCritical().Calculate(null, inputs)[(int)RBIOutputNames.RiskCategory]);
        }
    }
}
