/*
 * Stamps an analysis as exported, and sends an analysis and the records related to it through
 * E2GClient, one save call per record. SendData first checks that the current user has
 * corporations and that the component type is not HEXTUBE. It then saves the corporation,
 * equipment, component, optional inspection plan, damage evaluations with their thinning
 * supplementals, and inspection history, in that order. Each save returns a reply string, and the
 * first reply that does not start with the saved prefix ends the run with an exception that
 * carries the reply.
 */
using System;
using System.Collections;
using Beldavia.Core.DataManager;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Registry.Framework;
using Beldavia.Core.Internals;


namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public class APIRBISendData : APIRBIAction
	{
		/// <summary>
		/// Writes the current user's ID and the local time into the export fields, then persists
		/// them with Update; nothing is sent from here.
		/// </summary>
		public static void Export(Entity analysis)
		{
			analysis.Fields.FindItem("MI_ARANAL00_UID_EXPOR_CHR").Value = analysis.ApplicationUser.UserID;
			analysis.Fields.FindItem("MI_ARANAL00_TIMES_EXPOR_DT").Value = DateTime.Now;
			analysis.Update();
		}

		public static void SendData(Entity analysis)
		{
			// An empty corporation list shows a stop message box and returns normally without
			// throwing, so callers cannot tell this case from a completed send by the return
			// alone.
			ArrayList corpList = E2GClient.GetAllCorporations(BeldaviaApplicationContext.Current.User);
			
			if (corpList.Count == 0)
			{
				BeldaviaMsgBox.Show(Resources.Retrieve("NO_CORPORATIONS_FOUND"),
                    Resources.Retrieve("EXPORT_ERROR"),
                                                  BeldaviaMsgBoxButtons.OK,
                                                  BeldaviaMsgBoxIcon.Stop,
                                                  250,
                                                  BeldaviaMsgBoxButton.Button1
                                                 );
                
                return;
			}

            string strComponentType = analysis.Fields.FindItem("MI_CRITANAL_COMP_TP_C").Value.ToString();
            // The comparison is exact and case-sensitive: only "HEXTUBE" is refused (see the else
            // branch), and every other type goes ahead.
            if ((strComponentType != "HEXTUBE"))
            {
                string reply = "";
                
                // The metric flag is read once and passed to every save below, so all records go
                // out in the same unit system.
                bool boolMetric = E2GClient.GetMetricFlag(analysis);

                //Save Corporation 
                reply = E2GClient.SaveEGCorporation(analysis, boolMetric);
			    // Each reply is checked before the next save, so a failure here stops equipment,
			    // component and all later saves from being attempted.
			    if (!SaveSuccessful(reply))
                {
					throw new BeldaviaException(Resources.Retrieve("SAVE_CORPORATION_FAILED", new object[]{analysis}) + ": " + reply);
                }
    			
                //Save Equipment 
                reply = E2GClient.SaveEGEquipment(analysis, boolMetric);
			    if (!SaveSuccessful(reply))
                {
                    throw new BeldaviaException(Resources.Retrieve("SAVE_EQUIPMENT_FAILED", new object[]{analysis}) + ": " + reply);
                }
				
			    //Save Component 
			
			    Entity design = GetRelatedEntity(analysis, "MIR_HSARCONEVA", true, "MI_ARCONEVA", null, null);
                // The plan may be null and is tested before the planning save, while the design is
                // passed to SaveEGComponent without a null check.
                Entity plan = GetRelatedEntity(analysis, "MIR_HSINSPLN", true, "MI_API_PLAN", null, null);
                
                reply = E2GClient.SaveEGComponent(analysis, design, plan, boolMetric);
			    if (!SaveSuccessful(reply))
                {
                    throw new BeldaviaException(Resources.Retrieve("SAVE_COMPONENT_FAILED", new object[]{analysis}) + ": " + reply);
                }
                
                //Save Inspection Planning 
                if (plan != null)
                {
			        reply = E2GClient.SaveEGInspectionPlanning(analysis, plan, boolMetric);
			        if (!SaveSuccessful(reply))
                    {
                        throw new BeldaviaException(Resources.Retrieve("SAVE_INSP_PLAN_FAILED", new object[]{plan.ID}) + ": " + reply);
                    }
                }
    			
			    //Save Damage 
                analysis.LoadSuccessorRelationships();
                RelationshipCollection damageMechanismRels = analysis.Relationships.Find(RelationshipProperty.RelationshipDefID, "MIR_HSARBIDME", true);
                if (damageMechanismRels != null && damageMechanismRels.Count >= 1)
                {
                    string strEquipmentType = analysis.Fields.FindItem("MI_CRITANAL_EQU_TYPE_C").Value.ToString();
                    
                    foreach (Relationship r in damageMechanismRels)
                    {
                        Entity damageEvaluation = r.Successor;
                        // A "Mechanical Fatigue" evaluation is saved only when the equipment type
                        // is "Pipe" or "Tube/NS Pipe". For example, with any other equipment type
                        // it is skipped, while evaluations with any other ID are always saved.
                        if (damageEvaluation.ID == "Mechanical Fatigue")
                        {
                            if (strEquipmentType == "Pipe" || strEquipmentType == "Tube/NS Pipe")
                            {
                                reply = E2GClient.SaveEGDamage(analysis, damageEvaluation, boolMetric);
   		                        if (!SaveSuccessful(reply))
                                {
                                    throw new BeldaviaException(Resources.Retrieve("SAVE_DAMAGE_FAILED", new object[]{damageEvaluation.ID}) + ": " + reply);
                                }
                            }                                
                        }
                        else
                        {
                            reply = E2GClient.SaveEGDamage(analysis, damageEvaluation, boolMetric);
   		                    if (!SaveSuccessful(reply))
                            {
                                throw new BeldaviaException(Resources.Retrieve("SAVE_DAMAGE_FAILED", new object[]{damageEvaluation.ID}) + ": " + reply);
                            }
                        }

                        //Save Supplemental data if this is a thining damage
                        DataField damageMechanism = damageEvaluation.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C");
                        // This check runs for every evaluation, including a fatigue evaluation
                        // that was skipped above. Supplementals are sent only when the mechanism
                        // field exists, is set and equals "Thinning Damage".
                        if (damageMechanism != null && damageMechanism.Value != null && damageMechanism.Value.ToString() == "Thinning Damage")
				        {
                            // The evaluation's own relationships must be loaded before its
                            // supplementals can be found through them.
                            damageEvaluation.LoadSuccessorRelationships();
                            RelationshipCollection supplementalRels = damageEvaluation.Relationships.Find(RelationshipProperty.RelationshipDefID, "MIR_HSSUPEVA", true);
                            if (supplementalRels != null && supplementalRels.Count >= 1)
                            {
                                foreach (Relationship rr in supplementalRels)
                                {
                                    Entity supplemental = rr.Successor;
                                    reply = E2GClient.SaveEGThinningSupplemental(analysis, supplemental, boolMetric);
			                        if (!SaveSuccessful(reply))
                                    {
                                        throw new BeldaviaException(Resources.Retrieve("SAVE_THIN_SUPL_FAILED", new object[]{supplemental.ID}) + ": " + reply);
                                    }
                                }
                            }
                        }

                    }
                }
			    
                //Save Inspection History 
			    RelationshipCollection inspHstRels = analysis.Relationships.Find(RelationshipProperty.RelationshipDefID, "MIR_HSINSHST", true);
                // A null or empty collection skips the history step. Otherwise each history record
                // is saved in collection order, and the first failure stops the loop.
                if (inspHstRels != null && inspHstRels.Count >= 1)
                {
                    foreach (Relationship r in inspHstRels)
                    {
                        Entity inspHstServ = r.Successor;
			            reply = E2GClient.SaveEGInspectionHistory(analysis, inspHstServ, boolMetric);
			            if (!SaveSuccessful(reply))
                        {
                            throw new BeldaviaException(Resources.Retrieve("SAVE_INSP_HIST_FAILED", new object[]{inspHstServ.ID}) + ": " + reply);
                        }
                    }
                }
            }
            else
            {
                // HEXTUBE components get an exception before any record is saved.
                throw new BeldaviaException(Resources.Retrieve("COMPONENT_TYPE_NOT_SUPPORTED"));
            }
		}

		private static bool SaveSuccessful(string reply)
		{
			// Success means the reply begins with the exact prefix "Reply: SAVED,": "Reply: SAVED,
			// 42" passes, and "Reply: ERROR" or a reply with leading spaces fails.
			return reply.StartsWith("Reply: SAVED,");
		}
	}
}
