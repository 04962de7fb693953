/*
 * Wraps a component record as a typed object: data-bound properties read and write its fields by
 * field ID, and lazily built collections expose the records linked to it through named
 * relationships. The Load methods run a query through the record's session that joins the
 * component to linked records by its key, then rebuild the matching collection, so a caller
 * reloads before reading fresh links. CreateAnalysis ties the pieces together: it resolves the
 * single analysis family, creates an analysis, turns each potential degradation mechanism into
 * mechanism and evaluation records, adds the consequence evaluations those mechanisms name, and
 * copies field values onto all of them through named data mappings before saving. The copy methods
 * and the method that merges system-level mechanisms into the component reuse the same
 * load-then-add pattern.
 */
using System;
using System.Collections;
using System.Data;
using Beldavia.Core.Data;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Internals;
using Beldavia.Core.Interfaces;
using Beldavia.Core.Metadata;
using Beldavia.RBI.Common.Properties;
using Beldavia.RBI.DataMapping;


namespace Beldavia.RBI.Common {
	/// <summary>
	/// Extends EntityWrapper, whose Entity supplies the record, session and application user that
	/// every member here reads. The related collections and the equipment info are cached per
	/// instance, so one wrapper keeps its last loaded state until a Load method replaces it.
	/// </summary>
	public class RBIComponent : EntityWrapper {

        /// <summary>
        /// Cached collections, each null until its getter or the matching Load method creates it;
        /// each Load method replaces its cached instance outright.
        /// </summary>
        private RelatedEntityCollection<PotentialDegradationMechanism> _potentialDegradationMechanismss;
        private RelatedEntityCollection<Recommendation> _recommendations;
		private RelatedEntityCollection<Analysis> _analyses;
		/// <summary>
		/// Built on the same relationship as _analyses; LoadAnalysis queries only analyses whose
		/// type field is null, while LoadAllAnalysis, which feeds this one, has no such filter.
		/// </summary>
		private RelatedEntityCollection<Analysis> _allAnalyses;
		/// <summary>
		/// Stays null until LoadEquipment finds a linked equipment record or a caller assigns it.
		/// </summary>
		private EquipmentInfo _equipmentInfo = null;

		private MetadataReader _reader;
		/// <summary>
		/// Created on first use for the record's application user and reused afterwards.
		/// </summary>
		private MetadataReader Reader {
			get {
				if (_reader == null) {
					_reader = MetadataReader.CreateInstance(this.Entity.ApplicationUser);
				}
				return _reader;
			}
		}

		/// <summary>
		/// Plain accessor over _equipmentInfo; reading it does not trigger a load, so call
		/// LoadEquipment first when the stored link is needed.
		/// </summary>
		public EquipmentInfo EquipmentInformation {
			get {
				return _equipmentInfo;
			}
			set {
				_equipmentInfo = value;
			}
		}

		#region Data-bound Properties

		/// <summary>
		/// Each data-bound property maps to one field ID. Numeric and boolean getters go through
		/// the UseDefault readers, string and date getters through the plain readers, and every
		/// setter writes straight into Entity.Fields under the same ID.
		/// </summary>
		[DataFieldProperty("MI_RBICOMPO_ALLOW_STRES_N")]
		public double AllowableStress {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_ALLOW_STRES_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_ALLOW_STRES_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_ASSET_IDENT_C")]
		public string AssetIdentifier {
			get {
				return GetStringValue("MI_RBICOMPO_ASSET_IDENT_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_ASSET_IDENT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_BM_CODE_C")]
		public string BMCODE {
			get {
				return GetStringValue("MI_RBICOMPO_BM_CODE_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_BM_CODE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_BM_GRADE_C")]
		public string BMGRADE {
			get {
				return GetStringValue("MI_RBICOMPO_BM_GRADE_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_BM_GRADE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_BM_SPEC_C")]
		public string BMSPEC {
			get {
				return GetStringValue("MI_RBICOMPO_BM_SPEC_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_BM_SPEC_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_BM_YEAR_C")]
		public string BMYEAR {
			get {
				return GetStringValue("MI_RBICOMPO_BM_YEAR_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_BM_YEAR_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_CODE_TMIN_N")]
		public double CodeTmin {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_CODE_TMIN_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_CODE_TMIN_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_COMPO_C")]
		public string ComponentID {
			get {
				return GetStringValue("MI_RBICOMPO_COMPO_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_COMPO_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_COMPO_COMME_TX")]
		public string ComponentComments {
			get {
				return GetStringValue("MI_RBICOMPO_COMPO_COMME_TX");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_COMPO_COMME_TX"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_COMPO_DESCR_C")]
		public string ComponentDescription {
			get {
				return GetStringValue("MI_RBICOMPO_COMPO_DESCR_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_COMPO_DESCR_C"].Value = value;
			}
		}

		/// <summary>
		/// The nullable DateTime lets an unset start date come back as null.
		/// </summary>
		[DataFieldProperty("MI_RBICOMPO_COMP_STRT_DATE_DT")]
		public DateTime? ComponentStartDate {
			get {
				return GetDateValue("MI_RBICOMPO_COMP_STRT_DATE_DT");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_COMP_STRT_DATE_DT"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_COMPO_TYPE_C")]
		public string ComponentType {
			get {
				return GetStringValue("MI_RBICOMPO_COMPO_TYPE_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_COMPO_TYPE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_CORRO_ALLOW_N")]
		public double CorrosionAllow {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_CORRO_ALLOW_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_CORRO_ALLOW_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CCRBICOM_CORRO_PRODU_C")]
		public string CorrosiveProduct {
			get {
				return GetStringValue("MI_CCRBICOM_CORRO_PRODU_C");
			}
			set {
				this.Entity.Fields["MI_CCRBICOM_CORRO_PRODU_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_DESIG_CODE_C")]
		public string DesignCode {
			get {
				return GetStringValue("MI_RBICOMPO_DESIG_CODE_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_DESIG_CODE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_DESIG_PRESS_N")]
		public double DesignPressure {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_DESIG_PRESS_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_DESIG_PRESS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_DESIG_TEMPE_N")]
		public double DesignTemperature {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_DESIG_TEMPE_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_DESIG_TEMPE_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CCRBICOM_DETEC_TIME_N")]
		public double DetectionTime {
			get {
				return GetNumericValueUseDefault("MI_CCRBICOM_DETEC_TIME_N");
			}
			set {
				this.Entity.Fields["MI_CCRBICOM_DETEC_TIME_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_DIAME_INNER_N")]
		public double DiameterInnerDiameter {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_DIAME_INNER_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_DIAME_INNER_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_EQUIP_C")]
		public string Equipment {
			get {
				return GetStringValue("MI_RBICOMPO_EQUIP_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_EQUIP_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CCRBICOM_EQUIP_FAMIL_C")]
		public string EquipmentFamily {
			get {
				return GetStringValue("MI_CCRBICOM_EQUIP_FAMIL_C");
			}
			set {
				this.Entity.Fields["MI_CCRBICOM_EQUIP_FAMIL_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_EQUIP_TYPE_C")]
		public string EquipmentType {
			get {
				return GetStringValue("MI_RBICOMPO_EQUIP_TYPE_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_EQUIP_TYPE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_EXP_EXT_CORR_RT_N")]
		public double ExpectedExternalCorrosionRate {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_EXP_EXT_CORR_RT_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_EXP_EXT_CORR_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_EXP_INT_CORR_RT_N")]
		public double ExpectedInternalCorrosionRate {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_EXP_INT_CORR_RT_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_EXP_INT_CORR_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_EXTER_ENVIR_C")]
		public string ExternalEnvironment {
			get {
				return GetStringValue("MI_RBICOMPO_EXTER_ENVIR_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_EXTER_ENVIR_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_FLUID_NAME_C")]
		public string FluidName {
			get {
				return GetStringValue("MI_RBICOMPO_FLUID_NAME_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_FLUID_NAME_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_FUNCT_LOCAT_C")]
		public string FunctionLocation {
			get {
				return GetStringValue("MI_RBICOMPO_FUNCT_LOCAT_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_FUNCT_LOCAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_HEAT_TRACI_F")]
		public bool HeatTracing {
			get {
				return GetBooleanValueUseDefault("MI_RBICOMPO_HEAT_TRACI_F");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_HEAT_TRACI_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_HYD_PART_PRES_N")]
		public double HydrogenPartialPres {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_HYD_PART_PRES_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_HYD_PART_PRES_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_INIT_FLU_PHASE_C")]
		public string InitialFluidPhase {
			get {
				return GetStringValue("MI_RBICOMPO_INIT_FLU_PHASE_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_INIT_FLU_PHASE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_INSUL_F")]
		public bool Insulated {
			get {
				return GetBooleanValueUseDefault("MI_RBICOMPO_INSUL_F");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_INSUL_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_INSUL_C")]
		public string Insulation {
			get {
				return GetStringValue("MI_RBICOMPO_INSUL_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_INSUL_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_INTER_CORR_TYPE_C")]
		public string InternalCorrosionType {
			get {
				return GetStringValue("MI_RBICOMPO_INTER_CORR_TYPE_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_INTER_CORR_TYPE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_INVEN_N")]
		public double Inventory {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_INVEN_N");
			}
			set {
				Entity.Fields["MI_RBICOMPO_INVEN_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_INVEN_GROUP_C")]
		public string InventoryGroup {
			get {
				return GetStringValue("MI_RBICOMPO_INVEN_GROUP_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_INVEN_GROUP_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CCRBICOM_ISOLA_TIME_N")]
		public double IsolationTime {
			get {
				return GetNumericValueUseDefault("MI_CCRBICOM_ISOLA_TIME_N");
			}
			set {
				this.Entity.Fields["MI_CCRBICOM_ISOLA_TIME_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_LENGT_N")]
		public double Length {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_LENGT_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_LENGT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_MEAS_EXT_COR_RT_N")]
		public double MeasuredExternalCorrosionRate {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_MEAS_EXT_COR_RT_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_MEAS_EXT_COR_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_MIN_TEMP_N")]
		public double MinimumTemperature {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_MIN_TEMP_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_MIN_TEMP_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_NOMIN_DIAME_N")]
		public double NominalDiameter {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_NOMIN_DIAME_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_NOMIN_DIAME_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_NOMIN_THICK_N")]
		public double NominalThickness {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_NOMIN_THICK_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_NOMIN_THICK_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_OPERA_PRESS_N")]
		public double OperatingPressure {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_OPERA_PRESS_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_OPERA_PRESS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_OPERA_TEMPE_N")]
		public double OperatingTemperature {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_OPERA_TEMPE_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_OPERA_TEMPE_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_PER_LIQ_VOL_N")]
		public double PercentLiquidVolume {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_PER_LIQ_VOL_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_PER_LIQ_VOL_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_PERCE_TOXIC_N")]
		public double PercentToxic {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_PERCE_TOXIC_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_PERCE_TOXIC_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_PH_C")]
		public string PH {
			get {
				return GetStringValue("MI_RBICOMPO_PH_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_PH_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_PLANT_C")]
		public string Plant {
			get {
				return GetStringValue("MI_RBICOMPO_PLANT_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_PLANT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CCRBICOM_PRED_INT_COR_LOC_F")]
		public bool PredictableIntCorrLocation {
			get {
				return GetBooleanValueUseDefault("MI_CCRBICOM_PRED_INT_COR_LOC_F");
			}
			set {
				Entity.Fields["MI_CCRBICOM_PRED_INT_COR_LOC_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_PROCE_FLUID_C")]
		public string ProcessFluid {
			get {
				return GetStringValue("MI_RBICOMPO_PROCE_FLUID_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_PROCE_FLUID_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_PROCE_UNIT_C")]
		public string ProcessUnit {
			get {
				return GetStringValue("MI_RBICOMPO_PROCE_UNIT_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_PROCE_UNIT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_PWHT_F")]
		public bool PWHT {
			get {
				return GetBooleanValueUseDefault("MI_RBICOMPO_PWHT_F");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_PWHT_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_CCRBICOM_SUS_TO_EXT_COR_F")]
		public bool SusceptibleToExternalCorrosion {
			get {
				return GetBooleanValueUseDefault("MI_CCRBICOM_SUS_TO_EXT_COR_F");
			}
			set {
				this.Entity.Fields["MI_CCRBICOM_SUS_TO_EXT_COR_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_TOXIC_MIX_F")]
		public bool ToxicMixture {
			get {
				return GetBooleanValueUseDefault("MI_RBICOMPO_TOXIC_MIX_F");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_TOXIC_MIX_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_TOXIC_MODEL_C")]
		public string ToxicModel {
			get {
				return GetStringValue("MI_RBICOMPO_TOXIC_MODEL_C");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_TOXIC_MODEL_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RBICOMPO_WELD_JOINT_EFFY_N")]
		public double WeldJointEffy {
			get {
				return GetNumericValueUseDefault("MI_RBICOMPO_WELD_JOINT_EFFY_N");
			}
			set {
				this.Entity.Fields["MI_RBICOMPO_WELD_JOINT_EFFY_N"].Value = value;
			}
		}

		#endregion

		#region Related Entities

        /// <summary>
        /// Created lazily on first read without running a query; LoadPotentialDegradationMechanisms
        /// runs the query and then swaps in a new collection.
        /// </summary>
        public RelatedEntityCollection<PotentialDegradationMechanism> PotentialDegradationMechanisms {
            get {
                if ( _potentialDegradationMechanismss == null ) {
                    _potentialDegradationMechanismss = new RelatedEntityCollection<PotentialDegradationMechanism>(this, "MIR_HSPODEME", true);
                }
                return _potentialDegradationMechanismss;
            }
        }

        /// <summary>
        /// Same lazy pattern, over the relationship named "MI Has Recommendations";
        /// LoadRecommendations refreshes it.
        /// </summary>
        public RelatedEntityCollection<Recommendation> Recommendations {
            get {
                if ( _recommendations == null ) {
                    _recommendations = new RelatedEntityCollection<Recommendation>(this, "MI Has Recommendations", true);
                }
                return _recommendations;
            }
        }

		/// <summary>
		/// Read by getActiveAnalysis and CreateAnalysis; after LoadAnalysis it is rebuilt following
		/// a query limited to analyses with no analysis type.
		/// </summary>
		public RelatedEntityCollection<Analysis> Analyses {
			get {
				if (_analyses == null) {
					_analyses = new RelatedEntityCollection<Analysis>(this, "MIR_RBICRAN", true);
				}
				return _analyses;
			}
		}

		public RelatedEntityCollection<Analysis> AllAnalyses {
			get {
				if (_allAnalyses == null) {
					_allAnalyses = new RelatedEntityCollection<Analysis>(this, "MIR_RBICRAN", true);
				}
				return _allAnalyses;
			}
		}
		#endregion

		internal void Delete(bool loadRelationships) {
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Finds the equipment record this component belongs under in two steps and stores it in
		/// _equipmentInfo. When either step finds nothing, the earlier value is left as it was.
		/// </summary>
		public void LoadEquipment() {
			// Picks the predecessor families of every relationship in which this component is the
			// successor, leaving out the family ID passed as the {1} argument.
			string EquipSql = "SELECT FMLY_ID FROM MI_FAMILIES WHERE FMLY_KEY IN ( SELECT ENFA_PRED_FMLY_KEY FROM MI_REL_DEFINITIONS WHERE RLDF_KEY IN (SELECT DISTINCT RLDF_KEY FROM MI_ENTY_RELS WHERE SUCC_ENTY_KEY={0})) AND FMLY_ID <> '{1}'";

			EntityHelper eh = new EntityHelper(this.Entity.ApplicationUser);
			// The component key is formatted directly into this first query's text.
			DataTable dt = eh.GetDataTable(string.Format(EquipSql, this.Entity.Key, "MI_RBiSYS00"));
			string EquipFamID = string.Empty;
			// Only the first returned family is used when several predecessor families match.
			if ((dt != null) && (dt.Rows != null) && (dt.Rows.Count > 0)) {
				EquipFamID = Convert.ToString(dt.Rows[0][0]);
			}


			if (!string.IsNullOrEmpty(EquipFamID)) {
				// The component family ID has its single quotes doubled before it goes inside the
				// brackets; the second join follows MIR_HSRBICMP from the component back to its
				// equipment.
				string sqlString = "SELECT eqp.ENTY_ID,eqp.ENTY_KEY FROM [" + this.Entity.Family.ID.Replace("'", "''") +
								   "] component JOIN_PRED [" + EquipFamID+ "] eqp ON {MIR_HSRBICMP} WHERE component.ENTY_KEY = (? :n)";

				// The component key is bound to the (? :n) placeholder; only the first returned
				// row is read.
				DataTable dw = eh.ExecuteQueryForRelationships(sqlString, this.Entity.Key);
				if ((dw.Rows != null) && (dw.Rows.Count > 0)) {
					// Takes the first row's ID and key. The third argument here is the equipment
					// family ID, while CopyComponentData fills the same slot with a family
					// caption.
					_equipmentInfo = new EquipmentInfo(Convert.ToString(dw.Rows[0][0]), Convert.ToInt64(dw.Rows[0][1]), EquipFamID);
				}
			}
		}

		/// <summary>
		/// Runs the join through the record's session in Fill mode, then builds a fresh collection
		/// over MIR_HSPODEME, replacing any cached instance.
		/// </summary>
		public void LoadPotentialDegradationMechanisms() {
			Command c = new Command(this.Entity.ApplicationUser);
			c.Session = this.Entity.Session;

			// Selects every column of the linked mechanism records plus the component key.
			c.CommandText = "SELECT pdm.*, component.ENTY_KEY FROM [" + this.Entity.Family.ID.Replace("'", "''") +
							"] component JOIN_SUCC [MI_PTDEMECH] pdm ON {MIR_HSPODEME} WHERE component.ENTY_KEY = (? :n)";

			// The numeric parameter fills the (? :n) placeholder with the component key.
			c.Parameters.Add(new CommandParameter(DataType.Numeric, this.Entity.Key));
			c.Execute(RowsetMode.Fill);

            _potentialDegradationMechanismss = new RelatedEntityCollection<PotentialDegradationMechanism>(this, "MIR_HSPODEME", true);
		}

        /// <summary>
        /// Same query-then-rebuild pattern as LoadPotentialDegradationMechanisms, applied to
        /// recommendation records.
        /// </summary>
        public void LoadRecommendations() {
            Command c = new Command(this.Entity.ApplicationUser);
            c.Session = this.Entity.Session;

            c.CommandText = "SELECT recomm.*, component.ENTY_KEY FROM [" + this.Entity.Family.ID.Replace("'", "''") +
                            "] component JOIN_SUCC [MI_RBIRECOM] recomm ON {MI Has Recommendations} WHERE component.ENTY_KEY = (? :n)";

            c.Parameters.Add(new CommandParameter(DataType.Numeric, this.Entity.Key));
            c.Execute(RowsetMode.Fill);

            _recommendations = new RelatedEntityCollection<Recommendation>(this, "MI Has Recommendations", true);
        }

		/// <summary>
		/// Looks up the analysis family first, which throws when the component family has more than
		/// one analysis relationship. It then loads only analyses whose MI_CRITANAL_ANAL_TYPE_C
		/// field is null.
		/// </summary>
		public void LoadAnalysis() {

			string sqlString = string.Empty;
			string analysisFamilyId = GetAnalysisFamilyID();

			// JOIN_SUCC follows MIR_RBICRAN from the component to its successor analyses in the
			// resolved family.
			sqlString = "SELECT analysis.*, component.ENTY_KEY FROM [" + this.Entity.Family.ID.Replace("'", "''") +
											"] component JOIN_SUCC [" + analysisFamilyId + "] analysis " +
							"ON {MIR_RBICRAN} WHERE component.ENTY_KEY = (? :n) AND analysis.[MI_CRITANAL_ANAL_TYPE_C] is null";

			Command c = new Command(this.Entity.ApplicationUser);
			c.Session = this.Entity.Session;

			c.CommandText = sqlString;

			c.Parameters.Add(new CommandParameter(DataType.Numeric, this.Entity.Key));
			c.Execute(RowsetMode.Fill);
			_analyses = new RelatedEntityCollection<Analysis>(this, "MIR_RBICRAN", true);
		}

		/// <summary>
		/// Differs from LoadAnalysis only in dropping the type filter, so every analysis linked
		/// through MIR_RBICRAN is loaded, and in refreshing AllAnalyses instead of Analyses.
		/// </summary>
		public void LoadAllAnalysis() {

			string sqlString = string.Empty;

			string analysisFamilyId = GetAnalysisFamilyID();

			sqlString = "SELECT analysis.*, component.ENTY_KEY FROM [" + this.Entity.Family.ID.Replace("'", "''") +
											"] component JOIN_SUCC [" + analysisFamilyId + "] analysis ON {MIR_RBICRAN} WHERE component.ENTY_KEY = (? :n) ";

			Command c = new Command(this.Entity.ApplicationUser);
			c.Session = this.Entity.Session;

			c.CommandText = sqlString;
			c.Parameters.Add(new CommandParameter(DataType.Numeric, this.Entity.Key));
			c.Execute(RowsetMode.Fill);

			_allAnalyses = new RelatedEntityCollection<Analysis>(this, "MIR_RBICRAN", true);
		}

		/// <summary>
		/// Reloads Analyses, so only analyses with a null type are considered. It returns the first
		/// analysis other than currentRBIAnalysis whose state field holds one of the six listed
		/// state IDs, or null when none does. currentRBIAnalysis must not be null, since its key is
		/// read for each analysis compared.
		/// </summary>
		public Analysis getActiveAnalysis(Analysis currentRBIAnalysis) {
			LoadAnalysis();
			for (int i = 0; i < this.Analyses.Count; i++) {
				Analysis RBIAnalysis = this.Analyses[i];
				// Comparing by entity key skips the passed analysis even when it is a different
				// wrapper object over the same record.
				if (currentRBIAnalysis.Entity.Key != RBIAnalysis.Entity.Key) { 
					// MI_UNDERDEVELOPMENT, MI_PENDINGAPPROVAL, MI_ACCEPTED, MI_PENDINGIMPLEMENTATION, MI_IMPLEMENTED, MI_REEVALUATING
					if (RBIAnalysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT" || 
						RBIAnalysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_PENDINGAPPROVAL" ||
						RBIAnalysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_ACCEPTED" || 
						RBIAnalysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_PENDINGIMPLEMENTATION" ||
						RBIAnalysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_IMPLEMENTED" ||
						RBIAnalysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_REEVALUATING") {
						// The first match in collection order wins. For example, with analyses A
						// in MI_ACCEPTED and B in MI_IMPLEMENTED, neither being the current one, A
						// is returned.
						return RBIAnalysis;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Asks for the successor relationship definitions of MIR_RBICRAN starting from this
		/// component's family and returns the successor family ID of the first. More than one
		/// definition raises a BeldaviaException naming the family caption, so each component
		/// family has to resolve to a single analysis family.
		/// </summary>
		private string GetAnalysisFamilyID() {
			//Go through the list of successors from the Component family
			// Get list where SRel is Component & PRel is Analysis
			RelationshipDefinitionCollection successorRelationshipsTest = Utilities.GetSuccessorRelationships("MIR_RBICRAN", Entity.Family.ID, Entity.ApplicationUser);

			// check elements collections SF Family ID
			if (successorRelationshipsTest.Count > 1) {
				throw new BeldaviaException(string.Format(Resources.ERR_TOO_MANY_ANALYSES, this.Entity.Family.Caption));
			}

			string anlFamId = successorRelationshipsTest[0].SuccessorFamily.ID;
			return anlFamId;
		}

		/// <summary>
		/// Refreshes mechanisms, type-filtered analyses, recommendations and equipment, in that
		/// order; AllAnalyses is not refreshed here.
		/// </summary>
		public void LoadEverything()	{
			LoadPotentialDegradationMechanisms();
            LoadAnalysis();
            LoadRecommendations();
            LoadEquipment();
		}

		/// <summary>
		/// Reloads this component's mechanisms, then adds each system mechanism whose
		/// DegradationMechanism value is not already present. For example, with system mechanisms X
		/// and Y and a component already holding X, only Y is added.
		/// </summary>
		public void SpreadSystemPDMtoComponent(RBISystem system) {
			LoadPotentialDegradationMechanisms();
			for (int i = 0; i < system.PotentialDegradationMechanisms.Count; i++) {
				if (!SystemPDMFoundInComponent(system.PotentialDegradationMechanisms[i])) {
					this.PotentialDegradationMechanisms.Add(system.PotentialDegradationMechanisms[i]);
				}
			}
		}

		/// <summary>
		/// Linear scan comparing DegradationMechanism values with ==; the first match returns true
		/// at once, and an empty collection returns false.
		/// </summary>
		private bool SystemPDMFoundInComponent(PotentialDegradationMechanism sysPDM) {
			for (int i = 0; i < this.PotentialDegradationMechanisms.Count; i++) {
				if (this.PotentialDegradationMechanisms[i].DegradationMechanism == sysPDM.DegradationMechanism) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Hands the copy to a method found through Utilities.InvokeMethod by name and this
		/// component's family ID, passing the source, an empty result slot and the target asset in
		/// one array. This instance supplies only the family ID and user, and the component copied
		/// is currentComponent. The copy is read back from slot 1 of the array, so the result stays
		/// null unless the invoked method writes that slot.
		/// </summary>
		public RBIComponent CopyComponent(RBIComponent currentComponent, Asset asset) {
			RBIComponent newCopiedComponent = null;
			object[] methodParams = new object[] {currentComponent, newCopiedComponent, asset};
			Utilities.InvokeMethod("CopyComponent", "GetCopyComponent", this.Entity.Family.ID, "Copy", methodParams, this.Entity.ApplicationUser);
			newCopiedComponent = (RBIComponent)methodParams[1];
			return newCopiedComponent;
			
		}

		/// <summary>
		/// Creates and saves a copy of oldComponent's record, passing a key list built from seven
		/// fields. It then rewraps the saved copy by key and fills in equipment, descriptive
		/// fields, the source ID and mechanism links before a second save.
		/// </summary>
		public static RBIComponent CopyComponentData(RBIComponent oldComponent, Asset asset) {
			ArrayList fieldList = new ArrayList();
			// FindItem(...).Key gives each field's numeric key, which is why the list is converted
			// to long[] below.
			fieldList.Add(oldComponent.Entity.Fields.FindItem("MI_RBICOMPO_FUNCT_LOCAT_C").Key);
			fieldList.Add(oldComponent.Entity.Fields.FindItem("MI_RBICOMPO_COMPO_DESCR_C").Key);
			fieldList.Add(oldComponent.Entity.Fields.FindItem("MI_RBICOMPO_COMP_STRT_DATE_DT").Key);
			fieldList.Add(oldComponent.Entity.Fields.FindItem("MI_RBICOMPO_ASSET_IDENT_C").Key);
			fieldList.Add(oldComponent.Entity.Fields.FindItem("MI_RBICOMPO_BM_YEAR_C").Key);
			fieldList.Add(oldComponent.Entity.Fields.FindItem("MI_RBICOMPO_BM_GRADE_C").Key);
			fieldList.Add(oldComponent.Entity.Fields.FindItem("MI_RBICOMPO_BM_SPEC_C").Key);

			DataRecord newEntity = (DataRecord)oldComponent.Entity.Copy((long[])fieldList.ToArray(typeof(long)));
			// The copy is saved before it is looked up again by its key in oldComponent's session.
			newEntity.Update();

			RBIComponent retValue = WrapEntity<RBIComponent>(Entity.ExistingEntity(oldComponent.Entity.Session, newEntity.Key));
			// LoadEquipment has to run here because EquipmentInformation is filled only by it, and
			// a later line reads its EquipmentId.
			oldComponent.LoadEquipment();//relationships need to be added to the new component

			retValue.Equipment = oldComponent.EquipmentInformation.EquipmentId;
			retValue.FunctionLocation = oldComponent.FunctionLocation;
			retValue.ComponentType = oldComponent.ComponentType;
			retValue.BMYEAR = oldComponent.BMYEAR;
			retValue.BMSPEC = oldComponent.BMSPEC;
			retValue.BMGRADE = oldComponent.BMGRADE;
			// The wrapper's EquipmentInformation now points at the target asset, with its family
			// caption in the third slot, while the Equipment field set above still holds the
			// source component's equipment ID.
			EquipmentInfo eq = new EquipmentInfo(asset.Entity.ID, asset.Entity.Key, asset.Entity.Family.Caption);
			retValue.EquipmentInformation = eq;
			// Records the source component's ID on the copy, in a field that has no property of
			// its own.
			retValue.Entity.Fields.FindItem("MI_CCRBICOM_SOURC_COMPO_ID_C").Value = oldComponent.Entity.ID;
			// Reloading the source's mechanisms picks up its current links. The copy's collection
			// then receives the same mechanism objects the source holds, not new records.
			oldComponent.LoadPotentialDegradationMechanisms();
			for (int y = 0; y < oldComponent.PotentialDegradationMechanisms.Count; y++) {
				retValue.PotentialDegradationMechanisms.Add(oldComponent.PotentialDegradationMechanisms[y]);
			}
			// The second save stores the field values and links set after the rewrap.
			retValue.Entity.Update();
			return retValue;
		}

		/// <summary>
		/// Builds a full analysis for this component and, when riskAssessmentEnabled is true, an
		/// unmitigated risk assessment on each new degradation mechanism using matrix. Order
		/// matters: the mechanism and consequence records must exist before the field mappings run,
		/// because the mappings only visit records already in the analysis's collections.
		/// </summary>
		public Analysis CreateAnalysis(bool riskAssessmentEnabled, Beldavia.Common.RiskManagement.Client.RiskMatrix matrix) {

			string analysisFamilyId = GetAnalysisFamilyID();
			Analysis retValue = CreateNew<Analysis>(this.Entity.Session, analysisFamilyId);
			// The component's trimmed ID ties the analysis to it by value, in addition to the
			// Analyses link added next.
			retValue.Component = this.Entity.ID.Trim();

			this.Analyses.Add(retValue);

			/**
			* only create consequence analysis and dm eval when consequence methodology is not "Workbook" or "FullRiskMethodology"
			*/
			if (retValue.EventType != null) {
				// For event type W or F the method returns null right after the add, with no save,
				// no child records and no risk assessment, and the new analysis stays in Analyses.
				if (retValue.EventType == "W" || retValue.EventType == "F") {
					return null;
				}
			}
			// If saving the component fails, the new analysis is marked for cascade deletion and
			// the error is rethrown as a BeldaviaException. This save happens before any child
			// records are created.
			try {this.Entity.Update(); } catch (Exception e) {retValue.Entity.MarkForDelete(EntityDeleteAction.Cascade); throw new BeldaviaException(e.Message); }
			// Creates one degradation mechanism and one evaluation per potential mechanism before
			// the consequence links, which read the same potential mechanism list.
			CreateDegMech(retValue);
			CreateDegMechConqLink(retValue);
			FieldMappingConsequenceEval(retValue);
			FieldMappingDegMechEval(retValue);
			// A failed analysis save marks the analysis for cascade deletion and rethrows. The
			// finally block still runs before that exception leaves, so risk assessments are
			// created and saved per mechanism on that path too.
			try { retValue.Entity.Update(); } catch (Exception e) {retValue.Entity.MarkForDelete(EntityDeleteAction.Cascade); throw new BeldaviaException(e.Message); } finally {
				if (riskAssessmentEnabled) {
					for (int i = 0; i < retValue.DegradationMechanisms.Count; i++) {
						retValue.DegradationMechanisms[i].CreateUnMitigatedRiskAssessment(matrix);
						retValue.DegradationMechanisms[i].Entity.Update();
					}
				}
			}
			return retValue;
		}

		//This has been refactored so that we don't have to call the method CreateNew<Anaysis>() twice.  The reason for the 
		//overlopd method is that in certain contexts, creating an Analysis requires that we create a risk assessment before
		//we update the database for the Analysis.  This method is used when we don't need to create a risk assessment for the
		//Analysis.
		public Analysis CreateAnalysis() {

			string analysisFamilyId = GetAnalysisFamilyID();
			Analysis retValue = CreateNew<Analysis>(this.Entity.Session, analysisFamilyId);
			retValue.Component = this.Entity.ID.Trim();

			this.Analyses.Add(retValue);

			/**
			* only create consequence analysis and dm eval when consequence methodology is not "Workbook" or "FullRiskMethodology"
			*/
			if (retValue.EventType != null) {
				// Same early null return as the other overload, again after the analysis has
				// joined Analyses.
				if (retValue.EventType == "W" || retValue.EventType == "F") {
					return null;
				}
			}

			CreateDegMech(retValue);
			CreateDegMechConqLink(retValue);
			FieldMappingConsequenceEval(retValue);
			FieldMappingDegMechEval(retValue);
			retValue.Entity.Update();
			return retValue;
		}

		/// <summary>
		/// For each potential mechanism, adds a degradation mechanism record in family MI_RBDEMECH
		/// and a mechanism evaluation record whose family comes from that mechanism's methodology.
		/// With three potential mechanisms, the analysis gains three of each.
		/// </summary>
		private void CreateDegMech(Analysis analysis) {
			EntityHelper helper = new EntityHelper(this.Entity.ApplicationUser);
			for (int i = 0; i < this.PotentialDegradationMechanisms.Count; i++) {
				PotentialDegradationMechanism tempPDM = this.PotentialDegradationMechanisms[i];
                DegradationMechanism tempDM = CreateNew<DegradationMechanism>(this.Entity.Session, "MI_RBDEMECH");
				tempDM.EquipmentID = analysis.EquipmentID;
				tempDM.ComponentID = this.ComponentID;
				tempDM.DegradationMech = tempPDM.DegradationMechanism;
				// The comments field also starts out holding the mechanism value.
				tempDM.DegMechComments = tempPDM.DegradationMechanism;

				tempDM.DegradationMechanismDescription = tempPDM.DegradationMechanismDescription;

				// COF is copied only when all four analysis values are non-null; otherwise it
				// keeps whatever value CreateNew gave it.
				if (analysis.EquipmentID != null && analysis.AnalysisID != null && analysis.Component != null && analysis.ConsequenceCategoryRolledUp != null) {
					tempDM.COF = analysis.ConsequenceCategoryRolledUp;
				}
				analysis.DegradationMechanisms.Add(tempDM);

				// GetFamilyID turns the methodology value into a family ID, so evaluations for
				// different mechanisms can land in different families.
				string family = helper.GetFamilyID(tempPDM.DMMethodology);
				DegradationMechanismEvaluation tempDME = CreateNew<DegradationMechanismEvaluation>(this.Entity.Session, family);

				tempDME.DamageMechanism = tempPDM.DegradationMechanism;

				tempDME.DegradationMechanismDescription = tempPDM.DegradationMechanismDescription;

				analysis.DegredationMechanismEvalutions.Add(tempDME);
			}
		}

		/// <summary>
		/// For each potential mechanism, walks six paired slots (evaluation used N, consequence N).
		/// For each non-empty evaluation slot, it adds a consequence evaluation in that slot's
		/// family for that consequence, unless the analysis already holds one with the same family
		/// ID and consequence. For example, a mechanism with only slots 1 and 3 filled yields at
		/// most two new evaluations.
		/// </summary>
		private void CreateDegMechConqLink(Analysis analysis) {
			EntityHelper helper = new EntityHelper(this.Entity.ApplicationUser);
			for (int i = 0; i < this.PotentialDegradationMechanisms.Count; i++)
            {
                string[] CE_Used = { this.PotentialDegradationMechanisms[i].ConsequenceEvalUsed1, this.PotentialDegradationMechanisms[i].ConsequenceEvalUsed2, this.PotentialDegradationMechanisms[i].ConsequenceEvalUsed3, this.PotentialDegradationMechanisms[i].ConsequenceEvalUsed4, this.PotentialDegradationMechanisms[i].ConsequenceEvalUsed5, this.PotentialDegradationMechanisms[i].ConsequenceEvalUsed6 };
                string[] Conqs = { this.PotentialDegradationMechanisms[i].Consequence1, this.PotentialDegradationMechanisms[i].Consequence2, this.PotentialDegradationMechanisms[i].Consequence3, this.PotentialDegradationMechanisms[i].Consequence4, this.PotentialDegradationMechanisms[i].Consequence5, this.PotentialDegradationMechanisms[i].Consequence6 };                
                // The fixed bound of 6 matches the six entries in each of the two arrays built
                // above.
                for(int x = 0; x < 6; x++)
                {
                    //if the CE used field on the PDM has a value create the link to DM Consequence Link
                    if (!string.IsNullOrEmpty(CE_Used[x])){
                        //Create the DMCL
                        //add the conq_Eval family if there are not an existing link between analysis and cq_eval_FID, Conq
                        bool doesExisit = false;                        
                        string FID = helper.GetFamilyID(CE_Used[x]);
                        // The scan keeps going after a match; only the flag is used afterwards.
                        for (int y = 0; y < analysis.ConsequenceEvaluations.Count; y++)
                        {
                            if(analysis.ConsequenceEvaluations[y].Entity.Family.ID == FID && analysis.ConsequenceEvaluations[y].Consequence == Conqs[x])
                            {
                                doesExisit = true;
                            }
                        }
                        if (!doesExisit)
                        {
                            ConsequenceEvaluation tempCE = CreateNew<ConsequenceEvaluation>(this.Entity.Session, FID);
                            tempCE.Consequence = Conqs[x];
                            // The analysis key is stored on the evaluation itself, as well as the
                            // evaluation being added to the analysis's collection.
                            tempCE.AnalysisEntityKey = analysis.Entity.Key;
                            analysis.ConsequenceEvaluations.Add(tempCE);
                        }

                   }
                }
            }
		}

		/// <summary>
		/// Maps this component's fields onto the analysis and onto every mechanism evaluation
		/// currently in it.
		/// </summary>
		public void FieldMappingDegMechEval(Analysis analysis) {
			FieldMappingDegMechEvalEx(analysis, this.Entity);
		}

		private static void FieldMappingDegMechEvalEx(Analysis analysis, Entity entity) {
			UpdateFieldsOfAnEntityBySourceEntity(entity, analysis.Entity);
			for (int i = 0; i < analysis.DegredationMechanismEvalutions.Count; i++) {
				UpdateFieldsOfAnEntityBySourceEntity(entity, analysis.DegredationMechanismEvalutions[i].Entity);
			}
		}

		/// <summary>
		/// The mapping name joins both family IDs: a source family A and target family B give
		/// "RBI-CNAFC A-B", so each source and target family pair selects its own mapping. Values
		/// are read from the source by its key and written into the target entity.
		/// </summary>
		private static void UpdateFieldsOfAnEntityBySourceEntity(Entity srcEntity, Entity trgtEntity) {
			string pcd = string.Format("RBI-CNAFC {0}-{1}", srcEntity.Family.ID, trgtEntity.Family.ID);
			DataMapping.DataMapping.UpdateFieldValuesOfAnEntity(pcd, srcEntity.Key, trgtEntity);
		}

		/// <summary>
		/// Maps this component's fields onto the analysis and onto every consequence evaluation
		/// currently in it.
		/// </summary>
		public void FieldMappingConsequenceEval(Analysis analysis) {
			FieldMappingConsequenceEvalEx(analysis, this.Entity);
		}

		/// <summary>
		/// The analysis record itself is mapped here and again in FieldMappingDegMechEvalEx, with
		/// the same source and mapping key both times.
		/// </summary>
		private static void FieldMappingConsequenceEvalEx(Analysis analysis, Entity entity) {
			UpdateFieldsOfAnEntityBySourceEntity(entity, analysis.Entity);
			
			for (int i = 0; i < analysis.ConsequenceEvaluations.Count; i++) {
				UpdateFieldsOfAnEntityBySourceEntity(entity, analysis.ConsequenceEvaluations[i].Entity);
			}
		}

		/// <summary>
		/// Returns the index of the first evaluation whose description text equals sDMEField, or -1
		/// when none matches or the collection is empty.
		/// </summary>
		private int findDMEIndex(Analysis analysis, string sDMEField) {
			for (int x = 0; x < analysis.DegredationMechanismEvalutions.Count; x++) {
				if (analysis.DegredationMechanismEvalutions[x].DegradationMechanismDescription.ToString() == sDMEField) {
					return x;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the text between the first '[' and the first ']' of columnName, or else caption.
		/// For "x.[ABC]", startInd is 3, endInd is 6 and len is 3, giving "ABC". With neither
		/// bracket, startInd is 0 and endInd is -1, so len is -1 and caption is returned; "[]"
		/// gives len 0 and also returns caption.
		/// </summary>
		private string GetQueryField(string columnName, string caption) {
			string retValue = string.Empty;
			int startInd = columnName.IndexOf("[") + 1;
			int endInd = columnName.IndexOf("]");
			int len = endInd - startInd;
			if (len > 0) {
				retValue = columnName.Substring(startInd, len);
			} else {
				retValue = caption;
			}
			return retValue;
		}

		/// <summary>
		/// Returns the index of the first consequence evaluation whose Consequence text equals
		/// sCEField, or -1 when none matches or the collection is empty.
		/// </summary>
		private int findCEIndex(Analysis analysis, string sCEField) {
			for (int x = 0; x < analysis.ConsequenceEvaluations.Count; x++) {
				if (analysis.ConsequenceEvaluations[x].Consequence.ToString() == sCEField) {
					return x;
				}
			}
			return -1;
		}

		/// <summary>
		/// Mutable holder for an equipment link: all three values are set in the constructor and
		/// can be replaced through the properties.
		/// </summary>
		public class EquipmentInfo {
			string _equipmentId = string.Empty;
			string _familyCaption = string.Empty;
			long _equipmentKey;

			public EquipmentInfo(string Id, long key, string fmlyCap) {
				this._equipmentId = Id;
				this._equipmentKey = key;
				this._familyCaption = fmlyCap;
			}

			public string EquipmentId {
				get {
					return _equipmentId;
				}
				set {
					_equipmentId = value;
				}
			}

			public long EquipmentKey {
				get {
					return _equipmentKey; 
				}
				set {
					_equipmentKey = value;
				}
			}
			public string FamilyCaption {
				get {
					return _familyCaption;
				}
				set {
					_familyCaption = value;
				}
			}
		}
	}
}
