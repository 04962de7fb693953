namespace Beldavia.CriticalityCalculator.IndustrialStandards
{
	/// <summary>
	/// The reference tables shipped in ReferenceTables.txt; each name is a section of that file.
	/// </summary>
	public enum SupportedReferenceTables
	{
		RepresentativeFluid,
		EquipmentType,
		InsulationType,
		OtherFailureMechanism,
		DesignStressVessels,
		DesignStressPiping,
		DesignStressTanks,
		ComponentType
	}
}
