/*
 * Fills pick lists with allowed field values and turns a calculated inspection plan into
 * recommendation records. GenerateRecommendations walks four numbered damage-type slots on the
 * plan. For each slot that qualifies, it fetches or creates a related recommendation, copies plan
 * and analysis fields into it, and lets APIRBIGetData add values from the E2G lookup tables. Every
 * qualifying record goes onto one Updater, which is saved once at the end. Valid-value lookups and
 * equipment checks are passed straight to E2GClient.
 */
using System.Collections;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataQuery;
using Beldavia.Common.BeldaviaMsgBox;
using Lifecycle=Beldavia.Core.Plugins.Lifecycle;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    /// <summary>
    /// Holds only static methods and keeps no state between calls, so each call depends only on its
    /// arguments and on E2GClient.
    /// </summary>
    public class ApiRbiBL
    {
        /// <summary>
        /// Appends the allowed values for one field to the pick list. On a BeldaviaException the
        /// user sees an error box and the list stays as it was. Other exception types are not
        /// caught here and reach the caller.
        /// </summary>
        public static void AddValidValues(ref DynamicPickList list, Entity currentEntity, DataField currentDataField)
        {
            // Starts as null so that a caught failure below leaves it null, and the null check
            // then skips the loop.
            ArrayList validValues = null;

            try
            {
                validValues = E2GClient.GetValidValues(currentDataField.ID, currentEntity);
            }
            catch (Beldavia.Core.Internals.BeldaviaException mEx)
            {
                // Builds the error text from the FAILED resource, filled with the field ID and
                // entity ID, then appends the exception message after a colon. The dialog shows a
                // single OK button.
                BeldaviaMsgBox.Show(Resources.Retrieve("VALID_VALUE_FAILED", new object[] { currentDataField.ID, currentEntity.ID}) + ": " + mEx.Message, Resources.Retrieve("VALID_VALUE_FAILED_HDR"),
                    BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.Button1);
            }

            // A null result, from a caught failure or from E2GClient itself, leaves the list
            // unchanged. An empty ArrayList passes this check but adds nothing in the loop.
            if (validValues == null)
            {
                return;
            }

            // The foreach casts each element to string, so any element that is not a string throws
            // InvalidCastException here, and that exception is not caught.
            foreach (string value in validValues)
            {
                // Values are appended in the order E2GClient returned them. Nothing is filtered
                // out, so duplicates or values already in the list are added again.
                list.Add(value);
            }
        }

        /// <summary>
        /// Generates Inspection Recommendation Records.
        /// </summary>
        public static void GenerateRecommendations(Entity calculatedInspectionPlan, Entity analysis)
        {
            // A single Updater, bound to the analysis's user, collects every recommendation built
            // below. Nothing is written until Update runs at the end. If an exception is thrown
            // before that, this method writes none of the queued records.
            Updater recommendationUpdate = new Updater(analysis.ApplicationUser);

            //Build a table of all possible tabs.
            E2GClient.BuildEnabledTabsHashTable(analysis);

            //Thinning Recommendation
            if (calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_NU_IN_N") != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_NU_IN_N").Value != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_NU_IN_N").Value.ToString() != "0" &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_NU_IN_N").Value.ToString() != "" &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_C") != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_C").Value != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_C").Value.ToString() != "E")
            {
                // This block runs only when slot 1's count field exists, is not null, and its text
                // is neither "0" nor "". Its category field must also exist, be non-null and not
                // be "E". For example, count 3 with category "B" qualifies, but count 0 or
                // category "E" skips the slot. The comparison is on text, so a count whose text is
                // "0.0" still qualifies. The existing record is found by its damage-type field
                // matching the THINNING_DMG resource text.
                Entity thinningRecommendation = APIRBIAction.GetOrCreateRelatedEntity(calculatedInspectionPlan, "MI Has Recommendations", true, "MI_APIRECOM", "MI_APIRECOM_DAMAG_TYPE_C", Resources.Retrieve("THINNING_DMG"));

                // Records the analysis ID on the recommendation.
                thinningRecommendation.Fields.FindItem("MI_REC_ANALY_ID_CHR").Value = analysis.ID;
                thinningRecommendation.Fields.FindItem("MI_REC_TARGE_COMPL_DATE_DT").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_TAR_DT_DT").Value;
                // The damage-type field used for the lookup above is then overwritten with the
                // plan's slot-1 damage type.
                thinningRecommendation.Fields.FindItem("MI_APIRECOM_DAMAG_TYPE_C").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_C").Value;
                thinningRecommendation.Fields.FindItem("MI_APIRECOM_NUM_INS_REC_N").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_NU_IN_N").Value;
                thinningRecommendation.Fields.FindItem("MI_APIRECOM_CATEG_C").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_C").Value;
                thinningRecommendation.Fields.FindItem("MI_APIRECOM_INSPE_D").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_1_INSPE_D").Value;
                // Both risk-matrix fields come from the same plan fields in all four slots. Only
                // the damage type, count, category and description are taken per slot.
                thinningRecommendation.Fields.FindItem("MI_APIRECOM_RISK_MAT_W_INS_C").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_RSK_MAT_P_D_W_I_C").Value;
                thinningRecommendation.Fields.FindItem("MI_APIRECOM_RISK_MAT_WO_INS_C").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_RSK_MAT_P_D_WO_I_C").Value;
                // The asset identifier comes from the analysis record, not from the plan.
                thinningRecommendation.Fields.FindItem("MI_REC_ASSET_ID_CHR").Value = analysis.Fields.FindItem("MI_CRITANAL_ASSET_IDENT_C").Value;

                //Get recommendation from E2G
                APIRBIGetData.PopulateRecommendation(ref thinningRecommendation, APIRBITypeHashTables.ThinningRecommendationsFromE2G, analysis);

                // Only queues the record; the save happens in the single Update call at the end.
                recommendationUpdate.Add(thinningRecommendation);
            }

            //Cracking Recommendation
            if (calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_NU_IN_N") != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_NU_IN_N").Value != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_NU_IN_N").Value.ToString() != "0" &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_NU_IN_N").Value.ToString() != "" &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_C") != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_C").Value != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_C").Value.ToString() != "E")
                                
            {
                // Slot 2 uses the same qualifying rules as slot 1 (count text neither "0" nor "",
                // category present and not "E"). It looks up the existing record by the
                // CRACKING_DMG resource text, then copies the slot-2 fields.
                Entity crackingRecommendation = APIRBIAction.GetOrCreateRelatedEntity(calculatedInspectionPlan, "MI Has Recommendations", true, "MI_APIRECOM", "MI_APIRECOM_DAMAG_TYPE_C", Resources.Retrieve("CRACKING_DMG"));

                // The target date, both risk-matrix fields and the asset ID are filled exactly as
                // for slot 1.
                crackingRecommendation.Fields.FindItem("MI_REC_ANALY_ID_CHR").Value = analysis.ID;
                crackingRecommendation.Fields.FindItem("MI_REC_TARGE_COMPL_DATE_DT").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_TAR_DT_DT").Value;
                crackingRecommendation.Fields.FindItem("MI_APIRECOM_DAMAG_TYPE_C").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_C").Value;
                crackingRecommendation.Fields.FindItem("MI_APIRECOM_NUM_INS_REC_N").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_NU_IN_N").Value;
                crackingRecommendation.Fields.FindItem("MI_APIRECOM_CATEG_C").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_C").Value;
                crackingRecommendation.Fields.FindItem("MI_APIRECOM_INSPE_D").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_2_INSPE_D").Value;
                crackingRecommendation.Fields.FindItem("MI_APIRECOM_RISK_MAT_W_INS_C").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_RSK_MAT_P_D_W_I_C").Value;
                crackingRecommendation.Fields.FindItem("MI_APIRECOM_RISK_MAT_WO_INS_C").Value = calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_RSK_MAT_P_D_WO_I_C").Value;
                crackingRecommendation.Fields.FindItem("MI_REC_ASSET_ID_CHR").Value = analysis.Fields.FindItem("MI_CRITANAL_ASSET_IDENT_C").Value;

                //Get recommendation from E2G
                APIRBIGetData.PopulateRecommendation(ref crackingRecommendation, APIRBITypeHashTables.CrackingRecommendationFromE2G, analysis);

                // Queued on the same Updater as slot 1, so both are written together.
                recommendationUpdate.Add(crackingRecommendation);
            }

            // Slot 3 applies the same count and category tests to the DMG_TYPE_3 fields. If any of
            // those tests fails, no slot-3 record is fetched, created or changed.
            if (calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_NU_IN_N") != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_NU_IN_N").Value != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_NU_IN_N").Value.ToString() != "0" &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_NU_IN_N").Value.ToString() != "" &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_C") != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_C").Value != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_C").Value.ToString() != "E")

            {

                // Looked up or created using the EXTERNAL_DMG resource text as the damage-type
                // value.
                Entity externalRecommendation = APIRBIAction.GetOrCreateRelatedEntity(calculatedInspectionPlan,
                                                                                      "MI Has Recommendations", true,
                                                                                      "MI_APIRECOM",
                                                                                      "MI_APIRECOM_DAMAG_TYPE_C",
                                                                                      Resources.Retrieve("EXTERNAL_DMG"));

                externalRecommendation.Fields.FindItem("MI_REC_ANALY_ID_CHR").Value = analysis.ID;
                externalRecommendation.Fields.FindItem("MI_REC_TARGE_COMPL_DATE_DT").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_TAR_DT_DT").Value;
                // The damage type, count, category and description come from the slot-3 plan
                // fields.
                externalRecommendation.Fields.FindItem("MI_APIRECOM_DAMAG_TYPE_C").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_C").Value;
                externalRecommendation.Fields.FindItem("MI_APIRECOM_NUM_INS_REC_N").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_NU_IN_N").Value;
                externalRecommendation.Fields.FindItem("MI_APIRECOM_CATEG_C").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_C").Value;
                externalRecommendation.Fields.FindItem("MI_APIRECOM_INSPE_D").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_3_INSPE_D").Value;
                externalRecommendation.Fields.FindItem("MI_APIRECOM_RISK_MAT_W_INS_C").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_RSK_MAT_P_D_W_I_C").Value;
                externalRecommendation.Fields.FindItem("MI_APIRECOM_RISK_MAT_WO_INS_C").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_RSK_MAT_P_D_WO_I_C").Value;
                externalRecommendation.Fields.FindItem("MI_REC_ASSET_ID_CHR").Value =
                    analysis.Fields.FindItem("MI_CRITANAL_ASSET_IDENT_C").Value;

                //Get recommendation from E2G
                APIRBIGetData.PopulateRecommendation(ref externalRecommendation,
                                                     APIRBITypeHashTables.ExternalRecommendationFromE2G, analysis);

                // Queued only; written by the final Update.
                recommendationUpdate.Add(externalRecommendation);
            }

            // Slot 4 applies the same tests to the DMG_TYPE_4 fields.
            if (calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_NU_IN_N") != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_NU_IN_N").Value != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_NU_IN_N").Value.ToString() != "0" &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_NU_IN_N").Value.ToString() != "" &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_C") != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_C").Value != null &&
                calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_C").Value.ToString() != "E")

            {

                // Looked up or created using the HTHA_DMG resource text as the damage-type value.
                Entity HTHARecommendation = APIRBIAction.GetOrCreateRelatedEntity(calculatedInspectionPlan,
                                                                                  "MI Has Recommendations", true,
                                                                                  "MI_APIRECOM",
                                                                                  "MI_APIRECOM_DAMAG_TYPE_C",
                                                                                  Resources.Retrieve("HTHA_DMG"));

                HTHARecommendation.Fields.FindItem("MI_REC_ANALY_ID_CHR").Value = analysis.ID;
                HTHARecommendation.Fields.FindItem("MI_REC_TARGE_COMPL_DATE_DT").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_TAR_DT_DT").Value;
                // The damage type, count, category and description come from the slot-4 plan
                // fields.
                HTHARecommendation.Fields.FindItem("MI_APIRECOM_DAMAG_TYPE_C").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_C").Value;
                HTHARecommendation.Fields.FindItem("MI_APIRECOM_NUM_INS_REC_N").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_NU_IN_N").Value;
                HTHARecommendation.Fields.FindItem("MI_APIRECOM_CATEG_C").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_C").Value;
                HTHARecommendation.Fields.FindItem("MI_APIRECOM_INSPE_D").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_DMG_TYPE_4_INSPE_D").Value;
                HTHARecommendation.Fields.FindItem("MI_APIRECOM_RISK_MAT_W_INS_C").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_RSK_MAT_P_D_W_I_C").Value;
                HTHARecommendation.Fields.FindItem("MI_APIRECOM_RISK_MAT_WO_INS_C").Value =
                    calculatedInspectionPlan.Fields.FindItem("MI_API_PLAN_RSK_MAT_P_D_WO_I_C").Value;
                HTHARecommendation.Fields.FindItem("MI_REC_ASSET_ID_CHR").Value =
                    analysis.Fields.FindItem("MI_CRITANAL_ASSET_IDENT_C").Value;

                //Get recommendation from E2G
                APIRBIGetData.PopulateRecommendation(ref HTHARecommendation, APIRBITypeHashTables.HTHARecommendationFromE2G, analysis);

                // Queued only; written by the final Update.
                recommendationUpdate.Add(HTHARecommendation);
            }

            // Writes every queued recommendation in one call. Depending on how many slots
            // qualified, that is zero to four records.
            recommendationUpdate.Update();
        }

        /// <summary>
        /// Returns E2GClient's answer unchanged for the corporation, plant, unit and equipment
        /// identifiers, with the given user passed along.
        /// </summary>
        public static bool EquipmentExistsInE2G(string corporation, string plant, string unit, string equipment, ApplicationUser user)
        {
            return E2GClient.EquipmentExists(corporation, plant, unit, equipment, user);
        }
    }
}
