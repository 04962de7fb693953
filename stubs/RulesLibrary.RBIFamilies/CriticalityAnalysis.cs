// Stand-in for the Rules Library's family rules of the RBI criticality analysis (MI_MRBIANAL), the
// family the criticality calculator works on: each rule calls the calculator's hook
// (Beldavia.Common.CustomForms.Calculator.CalculatorForm) for the field or event it serves.
using Beldavia.Common.CustomForms.Calculator;
using Beldavia.Core.DataManager;

namespace Library.Client.RBIFamilies
{
	public class MI_MRBIANAL : FamilyRules
	{
		public override void FieldChanged(DataRecord record, DataField field)
		{
			switch (field.ID)
			{
				// The representative fluid, the shell's and the channel's; the pressures pick which of those two drives.
				case "MI_CRITANAL_FLD_REP_TYPE_C":
				case "MI_CRITANAL_TB_REP_FLD_SHL_C":
				case "MI_CRITANAL_TB_REP_FLD_CHL_C": CalculatorForm.OnFluidChanged(record, field); break;
				case "MI_CRITANAL_FLD_TOXMIX_FLUID_C":
				case "MI_CRITANAL_TB_TOX_FLD_SHL_C":
				case "MI_CRITANAL_TB_TOX_FLD_CHL_C": CalculatorForm.OnToxicMixtureChanged(record, field); break;
				case "MI_CRITANAL_TB_OP_PRES_SHL_N":
				case "MI_CRITANAL_TB_OP_PRES_CHL_N": CalculatorForm.OnFluidChanged(record, field); CalculatorForm.OnToxicMixtureChanged(record, field); break;
				case "MI_CRITANAL_EQ_TYPE_C": CalculatorForm.EquipmentTypeHasBeenSet(record.ApplicationUser, record); break;
				// What the stress is looked up by: stress table, construction code, material, grade, temperatures.
				case "MI_CRITANAL_CONST_CODE_C":
				case "MI_MRBIANAL_STRESS_TABLE_C":
				case "MI_CRITANAL_MTL_SPEC_C":
				case "MI_CRITANAL_MTL_GRADE_C":
				case "MI_CRITANAL_EQ_DESIGN_TEMP_N":
				case "MI_CRITANAL_EQ_OP_TEMP_N": CalculatorForm.SetStandardStress(record.ApplicationUser, record); break;
				case "MI_CRITANAL_MTL_SUSC_CORR_F":
				case "MI_CRITANAL_INT_P_MIN_WL_TCK_N":
				case "MI_CRITANAL_EQ_EST_TCK_OVRDE_F":
				case "MI_CRITANAL_EQ_EST_TCK_INPUT_N": CalculatorForm.OnFactorsOfEstimatedMinimunThicknessChanged(record); break;
			}
		}

		public override void ValidValues(DataRecord record, DataField field, DynamicPickList list)
		{
			switch (field.ID)
			{
				case "MI_CRITANAL_FLD_REP_TYPE_C":
				case "MI_CRITANAL_TB_REP_FLD_SHL_C":
				case "MI_CRITANAL_TB_REP_FLD_CHL_C": CalculatorForm.RepresentativeFluids(record.ApplicationUser, list); break;
				case "MI_CRITANAL_FLD_TOXMIX_FLUID_C":
				case "MI_CRITANAL_TB_TOX_FLD_SHL_C":
				case "MI_CRITANAL_TB_TOX_FLD_CHL_C": CalculatorForm.Toxics(record.ApplicationUser, list); break;
				case "MI_CRITANAL_EQ_TYPE_C": CalculatorForm.EquipmentTypes(record.ApplicationUser, list); break;
				case "MI_CRITANAL_EXT_INSUL_TYPE_C": CalculatorForm.InsulationTypes(record.ApplicationUser, list); break;
				case "MI_CRITANAL_EXT_OTH_DMG_MECH_C": CalculatorForm.FailureMechanisms(record.ApplicationUser, list); break;
				case "MI_CRITANAL_MTL_SPEC_C": CalculatorForm.SetMaterialCode(record.ApplicationUser, record, list); break;
				case "MI_CRITANAL_MTL_GRADE_C": CalculatorForm.SetMaterialGrade(record.ApplicationUser, record, list); break;
			}
		}

		public override bool IsDisabled(DataRecord record, DataField field)
		{
			switch (field.ID)
			{
				case "MI_CRITANAL_EQ_DRIVE_RISK_F": return CalculatorForm.DisableDrivingRisk(record);
				// A toxic mixture is for a representative fluid that is not toxic itself (a toxic one clears these),
				// in the section of the equipment type.
				case "MI_CRITANAL_FLD_TOXMIX_F":
				case "MI_CRITANAL_FLD_TOXMIX_FLUID_C":
				case "MI_CRITANAL_FLD_PCT_TOX_N": return CalculatorForm.IsDisabled(record, field) || CalculatorForm.IsToxic(record.ApplicationUser, record, record.Fields["MI_CRITANAL_FLD_REP_TYPE_C"]);
				case "MI_CRITANAL_TB_TOX_MIX_SHL_F":
				case "MI_CRITANAL_TB_TOX_FLD_SHL_C":
				case "MI_CRITANAL_TB_PCT_TOX_SHL_N": return CalculatorForm.IsDisabled(record, field) || CalculatorForm.IsToxic(record.ApplicationUser, record, record.Fields["MI_CRITANAL_TB_REP_FLD_SHL_C"]);
				case "MI_CRITANAL_TB_TOX_MIX_CHL_F":
				case "MI_CRITANAL_TB_TOX_FLD_CHL_C":
				case "MI_CRITANAL_TB_PCT_TOX_CHL_N": return CalculatorForm.IsDisabled(record, field) || CalculatorForm.IsToxic(record.ApplicationUser, record, record.Fields["MI_CRITANAL_TB_REP_FLD_CHL_C"]);
				// The turnaround is the one a future projection was made for.
				case "MI_CRITANAL_TURNAROUND_ID_C": return !CalculatorForm.IsFutureRisk(record);
				default: return CalculatorForm.IsDisabled(record, field);
			}
		}

		public override void BeforeInsert(Entity entity) { CalculatorForm.SetInitialPotentialText(entity); }

		public override void BeforeSave(Entity entity) { CalculatorForm.CleanUpOtherDrivingRisk(entity.ApplicationUser, entity); }

		public override void BeforeDelete(Entity entity) { CalculatorForm.ValidateHasChildEvent(entity); }
	}
}
