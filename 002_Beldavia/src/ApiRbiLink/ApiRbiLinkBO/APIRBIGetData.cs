/*
 * Pulls risk-analysis results from the E2GClient interface into an analysis entity and the records
 * related to it, and stamps who imported an analysis and when. GetData first reads the component
 * type and refuses HEXTUBE. Otherwise it fetches hashtables of named values for the component,
 * risk, consequence, inspection histories, planning, each damage type and thinning supplementals.
 * It finds or creates the matching related record for each one. AssignEntityValues copies the
 * values into entity fields, using a lookup hashtable of interface key to field ID and converting
 * by the field's data type and, in metric mode, its unit. Most records are collected in one
 * Updater and written together at the end; the consequence record and any related component record
 * are saved as soon as they are filled.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Reports;
using Beldavia.Core.Internals;
using Beldavia.Common.Utilities;
using Beldavia.Core.Metadata;
using Beldavia.Registry.Framework;
using Beldavia.Core.Messaging;
using Beldavia.Common.Event.BusinessRule;
using Beldavia.Registry.Data;
using Beldavia.Core.Uom;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    public class APIRBIGetData : APIRBIAction
    {
        /// <summary>
        /// Records the importing user's ID and the current local time on the analysis without
        /// saving it. FindItem's result is used directly, so the analysis family must define both
        /// fields.
        /// </summary>
        public static void Import(ref Entity analysis)
        {
            analysis.Fields.FindItem("MI_ARANAL00_UID_IMPOR_CHR").Value = analysis.ApplicationUser.UserID;
            analysis.Fields.FindItem("MI_ARANAL00_TIMES_IMPOR_DT").Value = DateTime.Now;
        }
        
        /// <summary>
        /// Fills the analysis and its related records from the interface and writes them in one
        /// batch at the end. If an exception occurs midway, the batched records stay unsaved, but
        /// any consequence or component record already updated stays written.
        /// </summary>
        public static void GetData(ref Entity analysis)
        {
            // The five identifying codes are read with Value.ToString(), so a null Value in any of
            // these fields throws before the interface is called. The user passed here comes from
            // the current application context, not from analysis.ApplicationUser.
            string componentType = E2GClient.GetComponentType(analysis.Fields.FindItem("MI_ARANAL00_CORP_C").Value.ToString()
                , analysis.Fields.FindItem("MI_CRITANAL_PLANT_C").Value.ToString()
                , analysis.Fields.FindItem("MI_CRITANAL_PROC_UNIT_C").Value.ToString()
                , analysis.Fields.FindItem("MI_ARANAL00_EQUIP_C").Value.ToString()
                , analysis.Fields.FindItem("MI_CRITANAL_COMP_C").Value.ToString()
                , Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User);
            // The comparison is exact and case-sensitive. Only the literal "HEXTUBE" goes to the
            // exception branch; any other value, including an empty one, goes ahead.
            if (componentType != "HEXTUBE")
            {
                // The updater gathers the analysis, inspection histories, planning, damage and
                // supplemental records through Add. Nothing added here is written until the single
                // Update call after the damage loop.
                Updater updater = new Updater(analysis.ApplicationUser);
                // Runs against the analysis before any of the fetches below.
                E2GClient.BuildEnabledTabsHashTable(analysis);

                // The flag is read once and passed to every AssignEntityValues call here. Only
                // Double fields are unit-converted when it is true.
                bool isMetrics = E2GClient.GetMetricFlag(analysis);
                // Get Component from interface and add/update entity.
                Hashtable hshComponentFromE2G = E2GClient.GetComponent(analysis);
                // The component hashtable is fetched once and used again, with other lookups, for
                // the consequence record and the planning record further down.
                AssignEntityValues(hshComponentFromE2G, APIRBITypeHashTables.ComponentFromE2G, ref analysis, isMetrics);
                
                // Get Component Risk from interface and add/update entity.
                Hashtable hshComponentRiskFromE2G = E2GClient.GetInspectionPlanning(analysis);
                // The same GetInspectionPlanning call is made again for the planning record below.
                // Its values are mapped here through a different lookup onto the analysis.
                AssignEntityValues(hshComponentRiskFromE2G, APIRBITypeHashTables.ComponentRiskFromE2G, ref analysis, isMetrics);
                // The analysis is only queued here; it is written with the rest of the batch.
                updater.Add(analysis);


                // check if any component entities were related.
                // If there is at least 1, then get it from interface and save the changes.
                analysis.LoadPredecessorRelationships(false);
                // Related components are found through the MIR_HSARCRAN relationship after the
                // predecessor relationships are loaded on the line above.
                EntityCollection relatedComponent = analysis.PredecessorRelationships.Find(RelationshipProperty.RelationshipFamilyID, "MIR_HSARCRAN", true).PredecessorCollection();
                // Only the first related component is filled from the interface; any others are
                // left unchanged.
                if (relatedComponent.Count > 0)
                {
                    Entity component = relatedComponent[0];
                    // PopulateComponent fetches the component data again and saves the component
                    // straight away, outside the updater batch.
                    APIRBIGetData.PopulateComponent(ref component, analysis);
                }

                // Get Consequence Component from interface and add/update entity.
                Entity consequenceComponent = APIRBIAction.GetOrCreateRelatedEntity(analysis, "MIR_HSARCONEVA", true, "MI_ARCONEVA", null, null);
                // The consequence record gets its values from the component hashtable already
                // fetched, through its own lookup. It is saved at once, then filled again from the
                // total-risk data and saved a second time.
                AssignEntityValues(hshComponentFromE2G, APIRBITypeHashTables.ConsequenceComponentFromE2G, ref consequenceComponent, isMetrics);
                consequenceComponent.Update(UpdateMode.Normal);

                // Get Consequence Calc Results from interface.
                Hashtable hshConsequenceCalcResultsFromE2G = E2GClient.GetTotalRiskForm(analysis);
                // The calculation results go onto the same consequence record, so a key present in
                // both lookups ends with the value from this hashtable.
                AssignEntityValues(hshConsequenceCalcResultsFromE2G, APIRBITypeHashTables.ConsequenceCalcResultsFromE2G, ref consequenceComponent, isMetrics);
                consequenceComponent.Update(UpdateMode.Normal);


                // Get inspection histories from interface.
                Hashtable hshInspectionHistoryFromE2G;
                // Holds the inspection date that identifies each history record, so that a date
                // already present finds its existing record rather than adding another.
                string uniqueKey;
                // The interface returns one inspection history per call and reports through
                // MoreInspHistories whether more remain. The body therefore always runs at least
                // once. For example, three histories dated A, B and empty give two history records
                // (A and B), because the empty date is skipped while the loop still goes on.
                do
                {
                    hshInspectionHistoryFromE2G = E2GClient.GetInspectionHistory(analysis);
                    // The cast needs the Insp_Date value to be a string or null; any other type
                    // throws InvalidCastException.
                    uniqueKey = (string)hshInspectionHistoryFromE2G["Insp_Date"];
                    // A null or empty date cannot identify a record, so that history's values are
                    // dropped.
                    if (uniqueKey != "" && uniqueKey != null)
                    {
                        // create an inspection history for the analysis
                        Entity inspectionHistory = APIRBIAction.GetOrCreateRelatedEntity(
                            analysis, "MIR_HSINSHST", false, "MI_AR_I_HSY",
                            "Insp_Date", uniqueKey);
                        AssignEntityValues(hshInspectionHistoryFromE2G, APIRBITypeHashTables.InspectionHistoryFromE2G, ref inspectionHistory, isMetrics);
                        // Each history is queued. Its values stay on the entity until the final
                        // Update.
                        updater.Add(inspectionHistory);
                    }
                }
                while (E2GClient.MoreInspHistories);

                // Get inspection planning from interface.
                Entity inspectionPlanning = APIRBIAction.GetOrCreateRelatedEntity(analysis, "MIR_HSINSPLN", false, "MI_API_PLAN", null, null);
                // This is the same planning fetch used for the analysis risk values above, now
                // mapped onto the planning record.
                Hashtable hshInspectionPlanningFromE2G = E2GClient.GetInspectionPlanning(analysis);
                // clear values.
                foreach (DictionaryEntry planningKeyValuePair in APIRBITypeHashTables.InspectionPlanningFromE2G)
                {
                    // Every field named in the planning lookup is set to DBNull first, so a value
                    // the interface no longer returns does not stay on a reused planning record.
                    // FindItem is used directly, so each mapped field must exist on the planning
                    // family.
                    inspectionPlanning.Fields.FindItem(planningKeyValuePair.Value.ToString()).Value = System.DBNull.Value;
                }
                // The four damage-type labels are set before mapping, so a lookup entry that
                // targets one of these fields would overwrite the label.
                inspectionPlanning.Fields["MI_API_PLAN_DMG_TYPE_1_C"].Value = Resources.Retrieve("THINNING_DMG");
                inspectionPlanning.Fields["MI_API_PLAN_DMG_TYPE_2_C"].Value = Resources.Retrieve("CRACKING_DMG");
                inspectionPlanning.Fields["MI_API_PLAN_DMG_TYPE_3_C"].Value = Resources.Retrieve("EXTERNAL_DMG");
                inspectionPlanning.Fields["MI_API_PLAN_DMG_TYPE_4_C"].Value = Resources.Retrieve("HTHA_DMG");
                // Planning values are applied first and component values second; where both
                // lookups name the same field, the component value wins.
                AssignEntityValues(hshInspectionPlanningFromE2G, APIRBITypeHashTables.InspectionPlanningFromE2G, ref inspectionPlanning, isMetrics);
                AssignEntityValues(hshComponentFromE2G, APIRBITypeHashTables.ComponentPlanningFromE2G, ref inspectionPlanning, isMetrics);
                // The planning record is queued rather than saved now.
                updater.Add(inspectionPlanning);

                // Loop through damage hashtables.
				foreach (string damageType in Constants.DamageTypes)
				{
                    // A null hashtable means the interface has nothing for this damage type, and
                    // the whole type is skipped.
                    Hashtable hshDamageFromE2G = E2GClient.GetDamage(analysis, damageType);
					if (hshDamageFromE2G != null)
					{
						// The meta info supplies the relationship family and the related record
						// family used to find or create the damage record.
						EntityMetaInfo entityMetaInfo = APIRBIAction.GetEntityMetaInfoFromDamageType(damageType);
                        Entity recDam;
						// Damage records are told apart by their Damage_Type value, except "Total
						// Risk", which is found or created with no key.
						if (damageType != "Total Risk")
                            // Get the existing damage record or create a new one.
							recDam = APIRBIAction.GetOrCreateRelatedEntity(analysis, entityMetaInfo.RelFamID, false, entityMetaInfo.RelatedFamID, "Damage_Type", damageType);
						else
                            recDam = APIRBIAction.GetOrCreateRelatedEntity(analysis, entityMetaInfo.RelFamID, false, entityMetaInfo.RelatedFamID, null, null);

                        // When no damage record can be found or created, the common-field mapping
                        // is skipped, but the thinning supplemental step below still runs for
                        // "Thinning Damage".
                        if (recDam != null)
                        {
                            // The damage mechanism field is written only on families that define
                            // it.
                            if (recDam.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C") != null)
                                recDam.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C").Value = damageType;

                            // Find the mapping for the record's family.
                            ApiRbiFamily apiRbiFamily = APIRBIAction.GetApiRbiFamilyFromBeldaviaEntity(recDam);
                            // The lookup comes from the record's actual family, so each damage
                            // family can map the same interface keys to different fields.
                            Hashtable hshToUse = APIRBIAction.GetHashTableFromAPIRBIFamily(apiRbiFamily, true);

                            // Fill in the common fields.
                            AssignEntityValues(hshDamageFromE2G, hshToUse, ref recDam, isMetrics);
                            // Queued for the final batch write.
                            updater.Add(recDam);
                        }
						// Thinning Supplementals
						if (damageType == "Thinning Damage")
						{
							// Supplementals are looked up per corrosion type and hang off the
							// damage record, not the analysis.
							foreach (string corrosionType in Constants.CorrosionTypes)
							{
								// The damage record is passed to the interface together with the
								// analysis and the corrosion type.
								Hashtable hshSupplementalFromE2G = E2GClient.GetThinningSupplemental(recDam, analysis, corrosionType);
								// Both a null hashtable and an empty one mean no supplemental
								// exists for this corrosion type.
								if (hshSupplementalFromE2G != null && hshSupplementalFromE2G.Count > 0)
								{
									// Supplementals are told apart by their Corrosion_Type value
									// under the damage record through MIR_HSSUPEVA.
									Entity recSup = APIRBIAction.GetOrCreateRelatedEntity(recDam, "MIR_HSSUPEVA", false, "MI_AR_T_SPL", "Corrosion_Type", corrosionType);
									if (recSup != null)
									{
										// The corrosion type field is written only when the family
										// defines it.
										if (recSup.Fields.FindItem("MI_AR_T_SPL_CORROSION_TYPE_C") != null)
											recSup.Fields.FindItem("MI_AR_T_SPL_CORROSION_TYPE_C").Value = corrosionType;

										// Find the mapping for the record's family.
										ApiRbiFamily apiRbiFamily = APIRBIAction.GetApiRbiFamilyFromBeldaviaEntity(recSup);
										// The mapping again comes from the supplemental's own
										// family.
										Hashtable hshToUse = APIRBIAction.GetHashTableFromAPIRBIFamily(apiRbiFamily, true);
										AssignEntityValues(hshSupplementalFromE2G, hshToUse, ref recSup, isMetrics);
										// Queued with the rest of the batch.
										updater.Add(recSup);
									}
								}
							}
                        }
					}
				}

                // Writes every queued entity in one call: the analysis, histories, planning,
                // damage and supplemental records.
                updater.Update(UpdateMode.Normal);
            }
            else
			{
				// For HEXTUBE nothing beyond the component type is read, and no entity is changed.
				throw new BeldaviaException(Resources.Retrieve("COMPONENT_TYPE_NOT_SUPPORTED"));		
			}
        }

        /// <summary>
        /// Maps the current planning values onto a recommendation through a lookup the caller
        /// supplies, then saves the recommendation at once. It fetches planning data and the metric
        /// flag again rather than reusing values from GetData.
        /// </summary>
        public static void PopulateRecommendation(ref Entity recommendation, Hashtable recommendationLookup, Entity analysis)
        {
            Hashtable values = E2GClient.GetInspectionPlanning(analysis);
            bool isMetrics = E2GClient.GetMetricFlag(analysis);
            AssignEntityValues(values, recommendationLookup, ref recommendation, isMetrics);
            recommendation.Update();
        }
        
        /// <summary>
        /// Fetches the component data again, maps it onto the component record with
        /// ComponentEntFromE2G, and saves the record immediately.
        /// </summary>
        public static void PopulateComponent(ref Entity component, Entity analysis)
        {
            Hashtable values = E2GClient.GetComponent(analysis);
            bool isMetrics = E2GClient.GetMetricFlag(analysis);
            AssignEntityValues(values, APIRBITypeHashTables.ComponentEntFromE2G, ref component, isMetrics);
            component.Update();
        }

        //
        // Function: AssignEntityValues - Receive Only
        //
        // Description: This function assigns values returned from E2G to
        // Entity Fields based using a Hashtable to determine the mapping.
        //
        protected static void AssignEntityValues(Hashtable values, Hashtable lookup, ref Entity entity, bool metricFlag)
        {
            // The unit reader is only used when a Double field is converted in metric mode.
            UomReader uomReader = UomReader.CreateInstance(entity.ApplicationUser);
            // The loop walks the interface values, not the lookup. A lookup key absent from values
            // leaves its field untouched. Each key is handled by the first branch below whose test
            // passes, so the special cases must come before the generic lookup branch.
            foreach (DictionaryEntry kvp in values)
            {
                // For a Tank650 equipment type, compared without regard to case, the nominal
                // diameter is written as given, with no unit conversion, to a diameter field
                // chosen by the entity's family. On any other family nothing is written, and the
                // lookup is not consulted either.
                if (kvp.Key.ToString() == "Tank_Nominal_Diameter" && values["Equipment_Type"] != null && values["Equipment_Type"].ToString().ToUpperInvariant() == "Tank650".ToUpperInvariant())
                {
                    // The family ID is read through a cast to MetadataCollectionItem, so Family
                    // must be of that type here.
                    if (((MetadataCollectionItem)entity.Family).ID == "MI_ARANAL00")
                        entity.Fields.FindItem("MI_CRITANAL_DIAM_IN_N").Value = kvp.Value;
                    else if (((MetadataCollectionItem)entity.Family).ID == "MI_ARBISHC0")
                        entity.Fields.FindItem("MI_RBICOMPO_DIAME_INNER_N").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "Thinning_Inspection_Category" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    // When Inspection_Option is PLAN, compared without regard to case, twelve keys
                    // are written directly to the four damage-type planning fields in groups of
                    // category, count and date. The values are stored as received, with no type or
                    // unit handling, and only if the entity has the field.
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_C") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_C").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "Thinning_No_Of_Inspections" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    // The thinning inspection count goes to damage type 1 on the same condition.
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_NU_IN_N") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_NU_IN_N").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "Insp_Date_Plan_Thinnning" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    // Dates written in these branches are not parsed by this method, unlike the
                    // generic DateTimeTz path.
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_D") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_D").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "Cracking_Inspection_Category" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    // Damage type 2 receives the cracking values in the same way.
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_C") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_C").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "Cracking_No_Of_Inspections" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_NU_IN_N") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_NU_IN_N").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "Insp_Date_Plan_Cracking" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_D") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_D").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "External_Damage_Inspection_Category" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    // Damage type 3 receives the external damage values.
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_C") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_C").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "External_Damage_No_Of_Inspection" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_NU_IN_N") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_NU_IN_N").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "Insp_Date_Plan_Ext_Damage" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_D") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_D").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "HTHA_Inspection_Category" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    // Damage type 4 receives the HTHA values.
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_C") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_C").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "HTHA_No_Of_Inspection" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_NU_IN_N") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_NU_IN_N").Value = kvp.Value;
                }
                else if (kvp.Key.ToString() == "Insp_Date_Plan_HTHA" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                {
                    if (entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_D") != null)
                        entity.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_D").Value = kvp.Value;
                }
                else if (lookup[kvp.Key.ToString()] != null && kvp.Value != null)
                {
                    // The generic path applies only when the key has a lookup entry and the value
                    // is not null.
                    string fieldName = lookup[kvp.Key.ToString()].ToString();

                    // A missing field is tolerated: when it is null, every branch below writes
                    // nothing.
                    DataField liFld = entity.Fields.FindItem(fieldName);
                    // The empty branches are deliberate skips. An empty or null nominal or
                    // furnished thickness keeps the field's current value instead of clearing it,
                    // as the Double branch would. For Tank650 the inner diameter is skipped when
                    // the field exists. When Inspection_Option is PLAN, twelve Specified_, No_Of_
                    // and date keys are also skipped.
                    if (kvp.Key.ToString() == "Nominal_Thickness" &&
                        ( values["Nominal_Thickness"] == null || values["Nominal_Thickness"].ToString() == "" ))
                    {
                    }
                    else
                        if (kvp.Key.ToString() == "Furnished_Thk" &&
                        (values["Furnished_Thk"] == null || values["Furnished_Thk"].ToString() == ""))
                    {
                    }
                    else
                        if (kvp.Key.ToString() == "Diameter_InnerDiameter" &&
                            values["Equipment_Type"] != null && values["Equipment_Type"].ToString().ToUpperInvariant() == "Tank650".ToUpperInvariant() && liFld != null)
                        {
                        }
                        else
                            if (kvp.Key.ToString() == "Specified_Thinning_Inspection_Category" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                            {
                            }
                            else
                                if (kvp.Key.ToString() == "No_Of_Thinning_Inspections" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                {
                                }
                                else
                                    if (kvp.Key.ToString() == "Thinning_Inspection_Date" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                    {
                                    }
                                    else
                                        if (kvp.Key.ToString() == "Specified_Cracking_Inspection_Category" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                        {
                                        }
                                        else
                                            if (kvp.Key.ToString() == "No_Of_Cracking_Inspections" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                            {
                                            }
                                            else
                                                if (kvp.Key.ToString() == "Cracking_Inspection_Date" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                                {
                                                }
                                                else
                                                    if (kvp.Key.ToString() == "Specified_Ext_Damage_Inspection_Category" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                                    {
                                                    }
                                                    else
                                                        if (kvp.Key.ToString() == "No_Of_Ext_Damage_Inspections" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                                        {
                                                        }
                                                        else
                                                            if (kvp.Key.ToString() == "Ext_Damage_Inspection_Date" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                                            {
                                                            }
                                                            else
                                                                if (kvp.Key.ToString() == "Specified_HTHA_Inspection_Category" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                                                {
                                                                }
                                                                else
                                                                    if (kvp.Key.ToString() == "No_Of_HTHA_Inspections" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                                                    {
                                                                    }
                                                                    else
                                                                        if (kvp.Key.ToString() == "HTHA_Inspection_Date" && values["Inspection_Option"] != null && values["Inspection_Option"].ToString().ToUpperInvariant() == "PLAN".ToUpperInvariant())
                                                                        {
                                                                        }
                                                                        else
                                                                            if (liFld != null)
                                                                            {
                                                                                // Beldavia field.
                                                                                try
                                                                                {
                                                                                    // Data types with no case here, other than Double,
                                                                                    // Logical, DateTimeTz, String and Code, are silently
                                                                                    // left unchanged.
                                                                                    switch (liFld.MetadataField.DataType)
                                                                                    {
                                                                                        // Double values are stored through BaseValue rather
                                                                                        // than Value.
                                                                                        case DataType.Double:
                                                                                            // An empty string or the literal text "null" clears
                                                                                            // the field rather than keeping its old value.
                                                                                            if (kvp.Value.ToString() != "" && kvp.Value.ToString() != "null")
                                                                                            {
                                                                                                // Conversion needs both a unit on the target field
                                                                                                // and a source unit listed for this key in E2GUom;
                                                                                                // if either is missing, the number is stored as
                                                                                                // received.
                                                                                                if (metricFlag)
                                                                                                {
                                                                                                    Uom uom = liFld.MetadataField.UnitOfMeasure;
                                                                                                    if (uom != null && APIRBITypeHashTables.E2GUom[kvp.Key.ToString()] != null)
                                                                                                    {
                                                                                                        // The source unit ID is upper-cased before
                                                                                                        // conversion; the target unit ID is used as the
                                                                                                        // field defines it.
                                                                                                        string uom1 = APIRBITypeHashTables.E2GUom[kvp.Key.ToString()].ToString();
                                                                                                        string uom2 = uom.ID;
                                                                                                        // For example, a value of 10 whose source unit in
                                                                                                        // E2GUom differs from the field's unit is converted
                                                                                                        // by the unit reader into the field's unit before it
                                                                                                        // is stored.
                                                                                                        double nd = uomReader.ConvertValue(Convert.ToDouble(kvp.Value), uom1.ToUpperInvariant(), uom2);
                                                                                                        liFld.BaseValue = Convert.ToDouble(nd);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        liFld.BaseValue = Convert.ToDouble(kvp.Value.ToString());
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    liFld.BaseValue = Convert.ToDouble(kvp.Value.ToString());
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                liFld.BaseValue = null;
                                                                                            }

                                                                                            break;
                                                                                        // The short forms "", F, N, No and 0 give false, and
                                                                                        // T, Y, Yes and 1 give true, all matched
                                                                                        // case-sensitively. Anything else goes to
                                                                                        // Convert.ToBoolean, which accepts only "True" or
                                                                                        // "False" in any case; for example, "no" in lower
                                                                                        // case throws and is reported as a mapping error.
                                                                                        case DataType.Logical:
                                                                                            if (kvp.Value.ToString() == "" || kvp.Value.ToString() == "F" || kvp.Value.ToString() == "N" || kvp.Value.ToString() == "No" || kvp.Value.ToString() == "0")
                                                                                                liFld.Value = false;
                                                                                            else if (kvp.Value.ToString() == "T" || kvp.Value.ToString() == "Y" || kvp.Value.ToString() == "Yes" || kvp.Value.ToString() == "1")
                                                                                                liFld.Value = true;
                                                                                            else
                                                                                                liFld.Value = Convert.ToBoolean(kvp.Value.ToString());
                                                                                            break;

                                                                                        // An empty value or the text "null" clears the date;
                                                                                        // anything else is parsed with the current culture's
                                                                                        // date rules.
                                                                                        case DataType.DateTimeTz:
                                                                                            if (kvp.Value.ToString() != "" && kvp.Value.ToString() != "null")
                                                                                                liFld.Value = Convert.ToDateTime(kvp.Value.ToString());
                                                                                            else
                                                                                                liFld.Value = null;
                                                                                            break;
                                                                                        // String and Code fields take the value's text form
                                                                                        // as it is.
                                                                                        case
                                                                                            DataType.String:
                                                                                        case DataType.Code:
                                                                                            liFld.Value = kvp.Value.ToString();
                                                                                            break;
                                                                                    }
                                                                                }
                                                                                catch (Exception ex)
                                                                                {
                                                                                    // Any conversion failure stops the whole mapping.
                                                                                    // The error message names the interface key and
                                                                                    // appends the original message. Fields already
                                                                                    // assigned earlier in the loop keep their new values
                                                                                    // on the entity, but this method saves nothing.
                                                                                    throw new BeldaviaException(Resources.Retrieve("FIELD_MAPPING_ERROR", kvp.Key) +
                                                                                                                ex.Message, ex.InnerException);
                                                                                }
                                                                            }
                }
            }
        }
    }
}
