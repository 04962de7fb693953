namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	using Beldavia.Core.DataManager.ObjectModel;

	/// <summary>
	/// Values are implicit and count up from None = 0. Inserting or reordering members shifts every
	/// later number, which changes the meaning of any value stored or compared as an integer.
	/// Corporation is 1, Equipment is 2, Component is 3, and so on in declaration order. A new
	/// member should be added at the end, after ConsequenceComponent, to keep existing numbers. The
	/// leading underscore in _885FBrittleFracture is only there because a C# identifier cannot
	/// start with a digit. Enum.Parse and ToString use these exact spellings, so renaming a member
	/// breaks text-based lookups.
	/// </summary>
	public enum ApiRbiFamily
	{
		/// <summary>
		/// Indicates the relationship is not specified
		/// </summary>
		None = 0,
		/// <summary>
		/// Corporation
		/// </summary>
		Corporation,
        /// <summary>
        /// Equipment
        /// </summary>
        Equipment,
        /// <summary>
        /// Component
        /// </summary>
        Component,
        /// <summary>
        /// Thinning
        /// </summary>
        Thinning,
        /// <summary>
        /// AmineThinningSupplemental
        /// </summary>
        AmineThinningSupplemental,
        /// <summary>
        /// H2SH2ThinningSupplemental
        /// </summary>
        H2SH2ThinningSupplemental,
        /// <summary>
        /// HCLThinningSupplemental
        /// </summary>
        HCLThinningSupplemental,
        /// <summary>
        /// HFThinningSupplemental
        /// </summary>
        HFThinningSupplemental,
        /// <summary>
        /// HighTemperatureOxidationThinningSupplemental
        /// </summary>
        HighTemperatureOxidationThinningSupplemental,
        /// <summary>
        /// SourWaterThinningSupplemental
        /// </summary>
        SourWaterThinningSupplemental,
        /// <summary>
        /// SulfuricAcidThinningSupplemental
        /// </summary>
        SulfuricAcidThinningSupplemental,
        /// <summary>
        /// SulfidicNapthinicAcidThinningSupplemental
        /// </summary>
        SulfidicNapthinicAcidThinningSupplemental,
        /// <summary>
        /// AcidSourWaterThinningSupplemental
        /// </summary>
        AcidSourWaterThinningSupplemental,
        /// <summary>
        /// CO2ThinningSupplemental
        /// </summary>
        CO2ThinningSupplemental,
        /// <summary>
        /// CoolingWaterThinningSupplemental
        /// </summary>
        CoolingWaterThinningSupplemental,
        /// <summary>
        /// SoilUndergroundThinningSupplemental
        /// </summary>
        SoilUndergroundThinningSupplemental,
        /// <summary>
        /// TankFloorThinningSupplemental
        /// </summary>
        TankFloorThinningSupplemental,
        /// <summary>
        /// EquipmentLining
        /// </summary>
        EquipmentLining,
        /// <summary>
        /// AmineCracking
        /// </summary>
        AmineCracking,
        /// <summary>
        /// CarbonateCracking
        /// </summary>
        CarbonateCracking,
        /// <summary>
        /// CausticCracking
        /// </summary>
        CausticCracking,
        /// <summary>
        /// ChlorideCracking
        /// </summary>
        ChlorideCracking,
        /// <summary>
        /// HICSOHICH2SCracking
        /// </summary>
        HICSOHICH2SCracking,
        /// <summary>
        /// HICSOHICHFCracking
        /// </summary>
        HICSOHICHFCracking,
        /// <summary>
        /// HSCHFCracking
        /// </summary>
        HSCHFCracking,
        /// <summary>
        /// PolythionicAcidCracking
        /// </summary>
        PolythionicAcidCracking,
        /// <summary>
        /// SSCH2SCracking
        /// </summary>
        SSCH2SCracking,
        /// <summary>
        /// OtherCracking
        /// </summary>
        OtherCracking,
        /// <summary>
        /// CUIAustenticExternalDamage
        /// </summary>
        CUIAustenticExternalDamage,
        /// <summary>
        /// CUICarbonExternalDamage
        /// </summary>
        CUICarbonExternalDamage,
        /// <summary>
        /// ExternalSCCAustenticExternalDamage
        /// </summary>
        ExternalSCCAustenticExternalDamage,
        /// <summary>
        /// ExternalCarbonExternalDamage
        /// </summary>
        ExternalCarbonExternalDamage,
        /// <summary>
        /// _885FBrittleFracture
        /// </summary>
        _885FBrittleFracture,
        /// <summary>
        /// LowTemperatureBrittleFracture
        /// </summary>
        LowTemperatureBrittleFracture,
        /// <summary>
        /// SigmaPhaseBrittleFracture
        /// </summary>
        SigmaPhaseBrittleFracture,
        /// <summary>
        /// TemperEmbrittlementBrittleFracture
        /// </summary>
        TemperEmbrittlementBrittleFracture,
        /// <summary>
        /// HTHA
        /// </summary>
        HTHA,
        /// <summary>
        /// MechanicalFatigue
        /// </summary>
        MechanicalFatigue,
        /// <summary>
        /// InspectionHistory
        /// </summary>
        InspectionHistory,
        /// <summary>
        /// InspectionPlanning
        /// </summary>
        InspectionPlanning,
        /// <summary>
        /// Recommendation
        /// </summary>
        Recommendation,
        /// <summary>
        /// Consequence Component
        /// </summary>
        ConsequenceComponent
    }
}
