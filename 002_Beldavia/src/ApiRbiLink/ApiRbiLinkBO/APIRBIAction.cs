/*
 * Resolves API RBI damage-mechanism names and entity families into the relationship family IDs,
 * ApiRbiFamily values and field-ID tables used to link an analysis to its related records. Damage
 * types flow through GetFormNameFromDamageType into GetEntityMetaInfo, which yields a relationship
 * family ID and related family ID pair. GetRelatedEntity walks an entity's successor relationships
 * and narrows them to one match. It uses GetApiRbiFamilyFromBeldaviaEntity and
 * GetHashTableFromAPIRBIFamily to turn an API column name into an entity field ID.
 * GetOrCreateRelatedEntity builds on it by creating and linking a new entity when none matches.
 * Every member is static and holds no state of its own; family keys are read through a new
 * MetadataReader on each call.
 */
using System;
using System.Collections;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataService;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.QueryManager;
using Beldavia.Core.QueryService;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	/// <summary>
	/// Base class of APIRBICalculate; its protected helpers are therefore reachable from that
	/// subclass as well as from here.
	/// </summary>
	public class APIRBIAction
	{
        /// <summary>
        /// Two-step lookup, for example "Sigma Phase Embrittlement" gives
        /// "DF_Forms-Brittle_Fracture_Mechanisms", which gives RelFamID "MIR_HSARBIDME" and
        /// RelatedFamID "MI_ARBRFRAC"; a damage type not handled by GetFormNameFromDamageType
        /// throws ArgumentOutOfRangeException before any metadata is built.
        /// </summary>
        public static EntityMetaInfo GetEntityMetaInfoFromDamageType(string damageType) {
            return GetEntityMetaInfo(GetFormNameFromDamageType(damageType));
        }

        /// <summary>
        /// A form name matching no case returns a fresh EntityMetaInfo whose RelFamID, RelatedFamID
        /// and ExpectOnlyOne are left as the constructor set them, so callers get no exception for
        /// unknown forms.
        /// </summary>
        protected static EntityMetaInfo GetEntityMetaInfo(string formName) {
            EntityMetaInfo returnInfo = new EntityMetaInfo();
            switch (formName) {
                #region Form & Family form relations

                // All six damage-mechanism forms share the relationship family "MIR_HSARBIDME" and
                // differ only in the related family ID, which is the same ID
                // GetApiRbiFamilyFromBeldaviaEntity later switches on.
                case "DF_Forms-Brittle_Fracture_Mechanisms":
                    returnInfo.RelFamID = "MIR_HSARBIDME";
                    returnInfo.RelatedFamID = "MI_ARBRFRAC";
                    break;
                case "DF_Forms-Cracking_Mechanisms":
                    returnInfo.RelFamID = "MIR_HSARBIDME";
                    returnInfo.RelatedFamID = "MI_ARCRACKI";
                    break;
                case "DF_Forms-Ext_Damage_Mechanisms":
                    returnInfo.RelFamID = "MIR_HSARBIDME";
                    returnInfo.RelatedFamID = "MI_AREXTDAM";
                    break;
                case "DF_Forms-HTHA_Damage":
                    returnInfo.RelFamID = "MIR_HSARBIDME";
                    returnInfo.RelatedFamID = "MI_ARHTHA00";
                    break;
                case "DF_Forms-Mechanical_Fatigue":
                    returnInfo.RelFamID = "MIR_HSARBIDME";
                    returnInfo.RelatedFamID = "MI_ARMEFATI";
                    break;
                case "DF_Forms-Thinning_Damage":
                    returnInfo.RelFamID = "MIR_HSARBIDME";
                    returnInfo.RelatedFamID = "MI_ARTHIN00";
                    break;
                // "Inspection Planning" is never produced by GetFormNameFromDamageType, so it only
                // matches when a caller passes that form name straight to GetEntityMetaInfo.
                case "DF_Forms-Total_Risk":
                case "Inspection Planning":
                    returnInfo.RelFamID = "MIR_HSINSPLN";
                    returnInfo.RelatedFamID = "MI_API_PLAN";
                    // This is the only case that sets ExpectOnlyOne; every other form leaves it at
                    // its default.
                    returnInfo.ExpectOnlyOne = true;
                    break;
                    #endregion
            }
            return returnInfo;
        }

        /// <summary>
        /// Translates the component type to a family ID through the static component-type table,
        /// then resolves that ID to its numeric family key with GetEntityFamilyKeyFromID.
        /// </summary>
        public static long GetComponentFamilyKeyFromComponentType(Beldavia.Core.Security.ApplicationUser.ApplicationUser user, string componentType) {
            string fam = FamilyIDHashTables.E2gComponentTypeToCompFamilyID[componentType].ToString();
            return (GetEntityFamilyKeyFromID(user, fam));
        }

        /// <summary>
        /// Resolves the family by its string ID in the user's metadata and returns its numeric key,
        /// which Entity.NewEntity needs in GetOrCreateRelatedEntity.
        /// </summary>
        public static long GetEntityFamilyKeyFromID(Beldavia.Core.Security.ApplicationUser.ApplicationUser user, string familyID) {
            MetadataReader reader = MetadataReader.CreateInstance(user);
            return reader.EntityFamilies.FindItem(familyID).Key;
        }

        /// <summary>
        /// Same lookup as GetEntityFamilyKeyFromID, but against relationship families;
        /// GetOrCreateRelatedEntity uses it to build the key for Relationship.NewRelationship.
        /// </summary>
        public static long GetRelFamilyKeyFromID(Beldavia.Core.Security.ApplicationUser.ApplicationUser user, string familyID) {
            MetadataReader reader = MetadataReader.CreateInstance(user);
            return reader.RelationshipFamilies.FindItem(familyID).Key;
        }

        /// <summary>
        /// Gets the successor entity where the relationship family is relFamID,
        /// the related family is relatedFamID and the columnValue matches the
        /// value in the successor entity column columnName.
        /// </summary>
        public static Entity GetRelatedEntity(Entity entity, string relFamID, bool expectOnlyOne, string relatedFamID, string columnName, string columnValue) {
            #region Get Logic

            // First make sure we have parent entity and relationship type
            if (entity != null && relFamID != null) {
                // An ArrayList to hold the valid successors
                ArrayList successors = new ArrayList();

                // Load all the relationships with this entity as the predecessor
                entity.LoadSuccessorRelationships();

                // Find all the related relationships
                RelationshipCollection rels = entity.Relationships.Find(RelationshipProperty.Family, relFamID, true);

                #region If there are successors

                // If there are successors
                if (rels != null && rels.Count >= 1) {
                    #region Get the successors

                    // Loop over all the successors
                    foreach (Relationship rel in rels) {
                        // Get the succesor out of the relationship
                        Entity successor = rel.Successor;

                        // If the related family ID is null, count this successor
                        if (relatedFamID == null && (columnName == null || columnValue == null)) {
                            // This branch takes every successor without checking its family. If
                            // relatedFamID is null but both columnName and columnValue are given,
                            // control goes to the family comparison below instead.
                            successors.Add(successor);
                        }
                        // Make sure the family ID is relatedFamID
                        else if (successor.Family.ID == relatedFamID) {
                            #region Filter successor on column values

                            // If the column name is not null and the column value
                            // is not null, make sure the column matches the column
                            // value for this successor
                            if (columnName != null && columnValue != null) {
                                // The API column name is translated through the successor's
                                // fromE2G table. For a successor whose family maps to
                                // ApiRbiFamily.None that table is empty, so the lookup yields
                                // string.Empty and columnName is used as the field ID unchanged.
                                ApiRbiFamily apiFamily = GetApiRbiFamilyFromBeldaviaEntity(successor);
                                string fieldID = GetBeldaviaFieldID(apiFamily, columnName);
                                if(fieldID == string.Empty)  {
                                    fieldID = columnName;
                                }
                                DataField valueField = successor.Fields.FindItem(fieldID);

                                // The first test compares the field's ToString text with
                                // columnValue using ordinal, case-sensitive string equality.
                                if (valueField != null && valueField.Value != null && valueField.Value.ToString() == columnValue) {
                                    successors.Add(successor);
                                }
                                // Try a Date comparison for Date fields.
                                else if (valueField != null && valueField.Value != null && System.Type.GetTypeCode(valueField.Value.GetType()) == TypeCode.DateTime) {
                                    try {
                                        // An unparsable columnValue makes Convert.ToDateTime
                                        // throw. The catch below swallows this, so that successor
                                        // is just not counted and the loop goes on.
                                        if (Convert.ToDateTime(valueField.Value) == Convert.ToDateTime(columnValue))
                                            successors.Add(successor);
                                    }
                                    catch (Exception) {
                                        //We don't add the date if it's not valid
                                    }
                                }
                            }
                                // Otherwise just add the successor, since we don't have
                                // a valid column name and value to compare to
                            else {
                                // With a matching family but no complete column filter, every
                                // successor of that family is counted, so two or more of them lead
                                // to the exception below.
                                successors.Add(successor);
                            }
                            #endregion
                        }
                    }
                    #endregion

                    #region Return successor entity

                    // If there is exactly one, that's what we'll return
                    if (successors.Count == 1) {
                        // Exactly one surviving successor is the result. Zero survivors fall
                        // through to the null return, as does a null entity or relFamID.
                        return (Entity) successors[0];
                    }
                    else if (successors.Count > 1) {
                        // Two or more survivors make the call throw rather than pick one.
                        // columnValue goes into the message arguments, so it appears as null when
                        // no column filter was given.
                        throw new BeldaviaException(Resources.Retrieve("ERROR_CANT_ELIMINATE_TO_ONE", new object[] { columnValue }));
                    }
                    #endregion
                }
                #endregion
            }

            // If we got this far, just return null
            return null;
            #endregion
        }

        /// <summary>
        /// Returns string.Empty when apiFieldID has no entry in the family's fromE2G table, and
        /// GetRelatedEntity tests for that empty value to fall back to the raw column name.
        /// </summary>
        protected static string GetBeldaviaFieldID(ApiRbiFamily apiFamily, string apiFieldID) {
            string returnValue = string.Empty;
            // Always the fromE2G direction, so the keys searched here are API-side field IDs and
            // the values are entity field IDs.
            Hashtable table = GetHashTableFromAPIRBIFamily(apiFamily, true);

            if (table[apiFieldID] != null) {
                returnValue = table[apiFieldID].ToString();
            }
            return returnValue;
        }

		/// <summary>
		/// Picks an ApiRbiFamily from the entity's family ID alone for single-type families. Others
		/// need a second switch on a field value. A family whose field is read gets a
		/// NullReferenceException if that field's Value is null, since ToString is called on it
		/// directly.
		/// </summary>
		public static ApiRbiFamily GetApiRbiFamilyFromBeldaviaEntity(Entity entity) {
			string entityAPIRelatedFamilyID = (entity.Family.ID);
            switch (entityAPIRelatedFamilyID) {
				case "MI_API_PLAN":{
                    return ApiRbiFamily.InspectionPlanning;
				}
				case "MI_AR_I_HSY":{
                    return ApiRbiFamily.InspectionHistory;
				}

				case "MI_APIRECOM":{
                    return ApiRbiFamily.Recommendation;
				}

				case "MI_AR_T_SPL":{
                    // Supplemental thinning rows are told apart by their corrosion-type field
                    // rather than by the damage-mechanism field used by the other multi-type
                    // families.
                    string damageContribution = ((entity.Fields.FindItem("MI_AR_T_SPL_CORROSION_TYPE_C").Value).ToString());
                    switch (damageContribution) {
						case "Acid Sour Water Corrosion":{
                            return ApiRbiFamily.AcidSourWaterThinningSupplemental;
						}
						case "Amine Corrosion":{
                            return ApiRbiFamily.AmineThinningSupplemental;
						}
						case "CO2 Corrosion":{
                            return ApiRbiFamily.CO2ThinningSupplemental;
						}
						case "Cooling Water Corrosion":{
                            return ApiRbiFamily.CoolingWaterThinningSupplemental;
						}
						case "H2S/H2 Corrosion":{
                            return ApiRbiFamily.H2SH2ThinningSupplemental;
						}
						case "HCL Corrosion":{
                            return ApiRbiFamily.HCLThinningSupplemental;
						}

						case "HF Corrosion":{
                            return ApiRbiFamily.HFThinningSupplemental;
						}
						case "High Temperature Oxidation Corrosion":{
                            return ApiRbiFamily.HighTemperatureOxidationThinningSupplemental;
						}
						case "Soil Corrosion":{
                            return ApiRbiFamily.SoilUndergroundThinningSupplemental;
						}
						case "Sour Water Corrosion":{
                            return ApiRbiFamily.SourWaterThinningSupplemental;
						}
						case "Sulfidic/Napthinic Acid Corrosion":{
                            return ApiRbiFamily.SulfidicNapthinicAcidThinningSupplemental;
						}

						case "Sulfuric Acid Corrosion":{
                            return ApiRbiFamily.SulfuricAcidThinningSupplemental;
						}
						case "Tank Floor Corrosion":{
                            return ApiRbiFamily.TankFloorThinningSupplemental;
						}
					}
                    // A corrosion type not listed above breaks out of the outer switch and ends at
                    // ApiRbiFamily.None.
                    break;
				}
				case "MI_ARBRFRAC":{
					// The damage-mechanism text here uses the same strings that
					// GetFormNameFromDamageType accepts, so one value drives both the form choice
					// and the family choice.
					string damageType = ((entity.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C").Value).ToString());
                    switch (damageType) {
                        case "885 F Embrittlement": {
							return ApiRbiFamily._885FBrittleFracture;
						}
						case "Low Temperature Brittle Fracture": {
							return ApiRbiFamily.LowTemperatureBrittleFracture;
						}
						case "Sigma Phase Embrittlement": {
							return ApiRbiFamily.SigmaPhaseBrittleFracture;
						}
						case "Temper Embrittlement": {
							return ApiRbiFamily.TemperEmbrittlementBrittleFracture;
						}
					}
                    // An unlisted brittle-fracture mechanism falls through to ApiRbiFamily.None
                    // instead of throwing.
                    break;
				}
				case "MI_ARCRACKI":{
					// The same field as in the brittle-fracture case is read here, but it is
					// checked against the ten cracking mechanism names.
					string damageType = ((entity.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C").Value).ToString());
                    switch (damageType) {
                        case "Amine Cracking": {
							return ApiRbiFamily.AmineCracking;
						}
						case "Carbonate Cracking": {
							return ApiRbiFamily.CarbonateCracking;
						}
						case "Caustic Cracking": {
							return ApiRbiFamily.CausticCracking;
						}
						case "Chloride Cracking": {
							return ApiRbiFamily.ChlorideCracking;
						}

						case "HIC SOHIC H2S": {
							return ApiRbiFamily.HICSOHICH2SCracking;
						}
						case "HIC SOHIC HF": {
							return ApiRbiFamily.HICSOHICHFCracking;
						}

						case "HSC HF": {
							return ApiRbiFamily.HSCHFCracking;
						}
						case "Polythionic Acid Cracking": {
							return ApiRbiFamily.PolythionicAcidCracking;
						}
						case "SSC H2S": {
							return ApiRbiFamily.SSCH2SCracking;
						}
						case "Other Cracking": {
							return ApiRbiFamily.OtherCracking;
						}
					}
                    // An unlisted cracking mechanism gives ApiRbiFamily.None, which in turn
                    // selects an empty field table.
                    break;
				}
				case "MI_AREXTDAM":{
					// Four external-damage strings are recognised here; these are the same four
					// that GetFormNameFromDamageType routes to the external-damage form.
					string damageType = ((entity.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C").Value).ToString());
					switch (damageType) {
						case "CUI Austenitic Stainless Steels": {
							return ApiRbiFamily.CUIAustenticExternalDamage;
						}
						case "CUI Carbon & Low Alloy Steels": {
							return ApiRbiFamily.CUICarbonExternalDamage;
						}
						case "External Corrosion Carbon & Low Alloy Steels": {
							return ApiRbiFamily.ExternalCarbonExternalDamage;
						}
						case "External SCC Of Austenitic Stainless Steels": {
							return ApiRbiFamily.ExternalSCCAustenticExternalDamage;
						}
					}
                    break;
				}
				// HTHA and mechanical fatigue rows map directly from the family ID without reading
				// any field.
				case "MI_ARHTHA00":{
                    return ApiRbiFamily.HTHA;
				}

				case "MI_ARMEFATI":{
                    return ApiRbiFamily.MechanicalFatigue;
				}

				case "MI_ARTHIN00":{
					// The damage-mechanism field here decides between plain thinning and equipment
					// linings.
					string damageType = ((entity.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C").Value).ToString());
                    switch (damageType) {
						// "Thinning" and "Thinning Damage" both give ApiRbiFamily.Thinning,
						// although GetFormNameFromDamageType accepts only "Thinning Damage".
						case "Thinning":{
                            return ApiRbiFamily.Thinning;
						}
						case "Thinning Damage":{
                            return ApiRbiFamily.Thinning;
						}
						case "Equipment Linings":{
                            return ApiRbiFamily.EquipmentLining;
						}
					}
                    break;
				}
				// These seven family IDs all map to ApiRbiFamily.Component and therefore share one
				// pair of component field tables.
				case "MI_ARBIFFC0":
				case "MI_ARPIPCOM":
				case "MI_ARBIPCC0":
				case "MI_ARBISHC0":
				case "MI_ARBITBC0":
				case "MI_ARBITBCO":
				case "MI_ARANAL00":{
                    return ApiRbiFamily.Component;
				}
				case "MI_ARCONEVA":{
                    return ApiRbiFamily.ConsequenceComponent;
				}
            }
            // Reached for any family ID not listed and for any unmatched field value inside the
            // multi-type cases.
            return ApiRbiFamily.None;
		}

		/// <summary>
		/// fromE2G picks the direction: true returns the ...FromE2G table, false the ...ToE2G
		/// table. The chain is tested in order and stops at the first matching family.
		/// </summary>
		public static Hashtable GetHashTableFromAPIRBIFamily(ApiRbiFamily family, bool fromE2G) {

			// Each branch below follows the same shape, one family paired with its two
			// direction-specific static tables.
			if (family == ApiRbiFamily.InspectionPlanning) {
				if (fromE2G) 
					return APIRBITypeHashTables.InspectionPlanningFromE2G;
				else
					return APIRBITypeHashTables.InspectionPlanningToE2G;
			} else if (family == ApiRbiFamily.InspectionHistory) {
				if (fromE2G) 
					return APIRBITypeHashTables.InspectionHistoryFromE2G;
				else
					return APIRBITypeHashTables.InspectionHistoryToE2G;
			} else if (family == ApiRbiFamily.AcidSourWaterThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.AcidSourWaterThinningSupplementalFromE2G;
				else
					return APIRBITypeHashTables.AcidSourWaterThinningSupplementToE2G;
			} else if (family == ApiRbiFamily.AmineThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.AmineThinningSupplFromE2G;
				else
					return APIRBITypeHashTables.AmineThinningSupplToE2G;
			} else if (family == ApiRbiFamily.CO2ThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.CO2ThinningSupplementalFromE2G;
				else
					return APIRBITypeHashTables.CO2ThinningSupplementToE2G;
			} else if (family == ApiRbiFamily.CoolingWaterThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.CoolingWaterThinningSupplementalFromE2G;
				else
					return APIRBITypeHashTables.CoolingWaterThinningSupplementToE2G;
			} else if (family == ApiRbiFamily.H2SH2ThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.H2sH2ThinningSupplFromE2G;
				else
					return APIRBITypeHashTables.H2sH2ThinningSupplToE2G;
			} else if (family == ApiRbiFamily.HCLThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.HclThinningSupplFromE2G;
				else
					return APIRBITypeHashTables.HclThinningSupplToE2G;
			} else if (family == ApiRbiFamily.HFThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.HfThinningSupplFromE2G;
				else
					return APIRBITypeHashTables.HfThinningSupplToE2G;
			} else if (family == ApiRbiFamily.HighTemperatureOxidationThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.HighTemperatureOxidationThinningSupplFromE2G;
				else
					return APIRBITypeHashTables.HighTemperatureOxidationThinningSupplToE2G;
			} else if (family == ApiRbiFamily.SoilUndergroundThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.SoilUndergroundThinningSupplementalFromE2G;
				else
					return APIRBITypeHashTables.SoilUndergroundThinningSupplementToE2G;
			} else if (family == ApiRbiFamily.SourWaterThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.SourWaterThinningSupplementalFromE2G;
				else
					return APIRBITypeHashTables.SourWaterThinningSupplementToE2G;
			} else if (family == ApiRbiFamily.SulfidicNapthinicAcidThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.SulfidicNapthinicAcidThinningSupplementalFromE2G;
				else
					return APIRBITypeHashTables.SulfidicNapthinicAcidThinningSupplementToE2G;
			} else if (family == ApiRbiFamily.SulfuricAcidThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.SulfuricAcidThinningSupplementalFromE2G;
				else
					return APIRBITypeHashTables.SulfuricAcidThinningSupplementToE2G;
			} else if (family == ApiRbiFamily.TankFloorThinningSupplemental) {
				if (fromE2G) 
					return APIRBITypeHashTables.TankFloorThinningSupplementalFromE2G;
				else
					return APIRBITypeHashTables.TankFloorThinningSupplementToE2G;
			} else if (family == ApiRbiFamily._885FBrittleFracture) {
				if (fromE2G) 
					return APIRBITypeHashTables.F885FromE2G;
				else
					return APIRBITypeHashTables.F885ToE2G;
			} else if (family == ApiRbiFamily.LowTemperatureBrittleFracture) {
				if (fromE2G) 
					return APIRBITypeHashTables.LowTemperatureBrittleFractureFromE2G;
				else
					return APIRBITypeHashTables.LowTemperatureBrittleFractureToE2G;
			} else if (family == ApiRbiFamily.SigmaPhaseBrittleFracture) {
				if (fromE2G) 
					return APIRBITypeHashTables.SigmaPhaseFromE2G;
				else
					return APIRBITypeHashTables.SigmaPhaseToE2G;
			} else if (family == ApiRbiFamily.TemperEmbrittlementBrittleFracture) {
				if (fromE2G) 
					return APIRBITypeHashTables.TemperEmbrittlementFromE2G;
				else
					return APIRBITypeHashTables.TemperEmbrittlementToE2G;
			} else if (family == ApiRbiFamily.AmineCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.AmineCrackingFromE2G;
				else
					return APIRBITypeHashTables.AmineCrackingToE2G;
			} else if (family == ApiRbiFamily.CarbonateCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.CarbonateCrackingFromE2G;
				else
					return APIRBITypeHashTables.CarbonateCrackingToE2G;
			} else if (family == ApiRbiFamily.CausticCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.CausticCrackingFromE2G;
				else
					return APIRBITypeHashTables.CausticCrackingToE2G;
			} else if (family == ApiRbiFamily.ChlorideCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.ChlorideCrackingFromE2g;
				else
					return APIRBITypeHashTables.ChlorideCrackingToE2g;
			} else if (family == ApiRbiFamily.HICSOHICH2SCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.HicSohicH2SCrackingFromE2G;
				else
					return APIRBITypeHashTables.HicSohicH2SCrackingToE2G;
			} else if (family == ApiRbiFamily.HICSOHICHFCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.HicSohicHFFromE2g;
				else
					return APIRBITypeHashTables.HicSohicHFToE2g;
			} else if (family == ApiRbiFamily.HSCHFCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.HscHFromE2G;
				else
					return APIRBITypeHashTables.HscHToE2G;
			} else if (family == ApiRbiFamily.PolythionicAcidCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.PolythonicAcidFromE2G;
				else
					return APIRBITypeHashTables.PolythonicAcidToE2G;
			} else if (family == ApiRbiFamily.SSCH2SCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.SscH2SFromE2G;
				else
					return APIRBITypeHashTables.SscH2SToE2G;
			} else if (family == ApiRbiFamily.OtherCracking) {
				if (fromE2G) 
					return APIRBITypeHashTables.OtherCrackingFromE2G;
				else
					return APIRBITypeHashTables.OtherCrackingToE2G;
			} else if (family == ApiRbiFamily.CUIAustenticExternalDamage) {
				if (fromE2G) 
					return APIRBITypeHashTables.CuiAusteniticStainlessSteelsFromE2G;
				else
					return APIRBITypeHashTables.CuiAusteniticStainlessSteelsToE2G;
			} else if (family == ApiRbiFamily.CUICarbonExternalDamage) {
				if (fromE2G) 
					return APIRBITypeHashTables.CuiCarbonLowAlloySteelsFromE2G;
				else
					return APIRBITypeHashTables.CuiCarbonLowAlloySteelsToE2G;
			} else if (family == ApiRbiFamily.ExternalCarbonExternalDamage) {
				if (fromE2G) 
					return APIRBITypeHashTables.ExternalCuiCarbonLowAlloySteelsFromE2G;
				else
					return APIRBITypeHashTables.ExternalCuiCarbonLowAlloySteelsToE2G;
			} else if (family == ApiRbiFamily.ExternalSCCAustenticExternalDamage) {
				if (fromE2G) 
					return APIRBITypeHashTables.ExternalAusteniticStainlessSteelsFromE2G;
				else
					return APIRBITypeHashTables.ExternalAusteniticStainlessSteelsToE2G;
			} else if (family == ApiRbiFamily.HTHA) {
				if (fromE2G) 
					return APIRBITypeHashTables.HTHAFromE2G;
				else
					return APIRBITypeHashTables.HTHAToE2G;
			} else if (family == ApiRbiFamily.MechanicalFatigue) {
				if (fromE2G) 
					return APIRBITypeHashTables.MechanicalFatigueFromE2G;
				else
					return APIRBITypeHashTables.MechanicalFatigueToE2G;
			} else if (family == ApiRbiFamily.Thinning) {
				if (fromE2G) 
					return APIRBITypeHashTables.ThinningFromE2G;
				else
					return APIRBITypeHashTables.ThinningToE2G;
			} else if (family == ApiRbiFamily.EquipmentLining) {
				if (fromE2G) 
					return APIRBITypeHashTables.EquipmentLiningFromE2G;
				else
					return APIRBITypeHashTables.EquipmentLiningToE2G;
			} else if (family == ApiRbiFamily.Component) {
				if (fromE2G) 
					return APIRBITypeHashTables.ComponentFromE2G;
				else
					return APIRBITypeHashTables.ComponentToE2G;
			} else if (family == ApiRbiFamily.ConsequenceComponent) {
				if (fromE2G) 
					return APIRBITypeHashTables.ConsequenceComponentFromE2G;
				else
					return APIRBITypeHashTables.ConsequenceComponentToE2G;
			}
			// ApiRbiFamily.None and any family not tested above get a new empty Hashtable on each
			// call, so lookups against it find nothing instead of failing.
			return new Hashtable();
		}

		/// <summary>
		/// Parses comma-separated key=value pairs, for example "a = 1, b=2" gives {"a":"1","b":"2"}
		/// with both sides trimmed.
		/// </summary>
		protected static Hashtable GetHashValuesFromReturnResultString(string r) {
			string[] results = r.Split(',');
			Hashtable returnResults = new Hashtable();

			try {
				foreach (string res in results) {

					// Segments without '=' or starting with '=' (IndexOf returns -1 or 0) are
					// skipped. "a=b=c" keeps only "a" to "b", because only parts[0] and parts[1]
					// are read.
					if (res.IndexOf("=") > 0) {
						string[] parts = res.Split('=');
						// A repeated key makes Hashtable.Add throw ArgumentException. The empty
						// catch then ends parsing, and the pairs added so far are returned.
						returnResults.Add(parts[0].Trim(), parts[1].Trim());
					}
				}
			}
            catch {
            }

			return returnResults;
		}

		/// <summary>
		/// Returns the single matching successor if there is one. An exception from
		/// GetRelatedEntity for several matches propagates, so no entity is created in that case.
		/// </summary>
		public static Entity GetOrCreateRelatedEntity(Entity oriEntity, string relFamID, bool expectOnlyOne, string relatedFamID, string columnName, string columnValue) {
            // First, get the related entity 
			Entity entity = GetRelatedEntity(oriEntity, relFamID, expectOnlyOne, relatedFamID, columnName, columnValue);
            // If there is no entity, create one and return that
			if(entity == null) {
                // Creation is allowed when no columnValue is given, or when E2GClient.EnabledTabs
                // has no entry for it, or when that entry's text is "1". Any other entry value
                // leaves the result null.
                if(columnValue == null || E2GClient.EnabledTabs[columnValue] == null || E2GClient.EnabledTabs[columnValue].ToString() == "1") {
                    // Without both family IDs there is nothing to create or link, so the null from
                    // GetRelatedEntity is returned.
                    if (relFamID != null && relatedFamID != null) {
				        // The new entity is saved with Update before the relationship is built,
				        // and oriEntity and the new entity are then passed to NewRelationship in
				        // that order. The relationship is saved separately with its own Update.
				        entity = Entity.NewEntity(oriEntity.ApplicationUser, GetEntityFamilyKeyFromID(oriEntity.ApplicationUser, relatedFamID));
				        entity.Update();
						Relationship rel = Relationship.NewRelationship(oriEntity.ApplicationUser, GetRelFamilyKeyFromID(oriEntity.ApplicationUser, relFamID), oriEntity, entity);
						rel.Update();
                    }
                }
            }
             // Otherwise, return that existing entity.
            return entity;
		}

        /// <summary>
        /// Groups damage-mechanism names into the form names that GetEntityMetaInfo understands.
        /// The match is exact and case-sensitive, so "Thinning" is rejected here even though
        /// GetApiRbiFamilyFromBeldaviaEntity accepts it.
        /// </summary>
        protected static string GetFormNameFromDamageType(string damageType) {
			switch (damageType) {
				case "885 F Embrittlement":
				case "Low Temperature Brittle Fracture":
				case "Sigma Phase Embrittlement":
				case "Temper Embrittlement": {
					return "DF_Forms-Brittle_Fracture_Mechanisms";
				}

				case "Amine Cracking":
                case "Carbonate Cracking":
                case "Caustic Cracking":
                case "Chloride Cracking":             	
                case "HIC SOHIC H2S":
                case "HIC SOHIC HF":
                case "HSC HF":                			
                case "Polythionic Acid Cracking":
                case "SSC H2S":                			
                case "Other Cracking": {
                    return "DF_Forms-Cracking_Mechanisms";
				}

				case "CUI Austenitic Stainless Steels":
                case "CUI Carbon & Low Alloy Steels":
                case "External Corrosion Carbon & Low Alloy Steels":
                case "External SCC Of Austenitic Stainless Steels": {
					return "DF_Forms-Ext_Damage_Mechanisms";
				}

				case "HTHA Damage": {
					return "DF_Forms-HTHA_Damage";
				}
				case "Mechanical Fatigue": {
					return "DF_Forms-Mechanical_Fatigue";
				}

				case "Thinning Damage":
				case "Equipment Linings": {
					return "DF_Forms-Thinning_Damage";
			
				}
				case "Total Risk": {
		            return "DF_Forms-Total_Risk";
				}

				// Any name not listed throws ArgumentOutOfRangeException, carrying the rejected
				// value, instead of returning a default form.
				default: {
					throw new ArgumentOutOfRangeException("damageType", damageType, "Damage Type not supported.");
				}
			}

	}
	}
}
