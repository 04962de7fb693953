using System;
using Beldavia.Common.CustomForms.Calculator;
using Beldavia.Core.Internals;
using Beldavia.CriticalityCalculator.Engine;
using Beldavia.CriticalityCalculator.IndustrialStandards;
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
        public void RatingComesFromWallLossAndInventoryThroughTheMatrix()
        {
            // 18 mpy for 20 years takes 0.36 of the 0.4 in allowance (category 2); 5000 lb is
            // flammable C, its toxic half toxic B; cell B/2 is MEDIUM HIGH, priority 6.
            object[] outputs = new CCritical().Calculate(null, Event());

            Assert.Equal("2", outputs[(int)RBIOutputNames.Probability]);
            Assert.Equal("C", outputs[(int)RBIOutputNames.FlammableConsequenceCategory]);
            Assert.Equal("B", outputs[(int)RBIOutputNames.Consequence]);
            Assert.Equal("MEDIUM HIGH", outputs[(int)RBIOutputNames.RiskCategory]);
            Assert.Equal(6.0, outputs[(int)RBIOutputNames.InternalInspectionPriority]);
        }

        [Fact]
        public void WithoutAnInServiceDateTheRatingIsNotApplicable()
        {
            object[] inputs = Event();
            inputs[(int)RBIInputNames.InServiceDate] = DBNull.Value;

            Assert.Equal("N/A", new CCritical().Calculate(null, inputs)[(int)RBIOutputNames.RiskCategory]);
        }

        [Fact]
        public void AMissingRequiredInputIsReportedByName()
        {
            object[] inputs = Event();
            inputs[(int)RBIInputNames.TotalProcessInventory] = DBNull.Value;

            BeldaviaException e = Assert.Throws<BeldaviaException>(() => new CCritical().Calculate(null, inputs));
            Assert.Contains("TotalProcessInventory", e.Message);
        }

        [Fact]
        public void ReferenceDataFillsTheFluidAttributesAndInterpolatesStress()
        {
            object[] fluid = new CCritical().SetFluidAttributes(null, "H2S");

            Assert.Equal("Toxic", fluid[(int)RBIInputNames.FluidType]);
            foreach (object name in Consts.FluidAttributes)
                Assert.NotEqual(DBNull.Value, fluid[(int)name]);
            Assert.Equal(500.0, fluid[(int)RBIInputNames.AutoIgnitionTemperature]);
            Assert.Equal(15050.0, ReferenceTable.CreateInstance(null, SupportedReferenceTables.DesignStressVessels).GetPhysicalStress("", "SA-516", "70", "", 750), 6);
        }
    }
}
