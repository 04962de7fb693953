/*
 * Extends the Analysis wrapper with two jobs: building recommendations and consequence evaluations
 * from lookup tables keyed by degradation mechanism name, and copying an analysis onto a new
 * analysis for a component. GenerateRecommendation reads strategy rows for the loaded mechanisms
 * and runs each row's stored query against this analysis's key. It attaches every recommendation
 * it creates to the analysis, the asset and the matching mechanisms. The copy methods each take a
 * target analysis, such as the one CopyInputDataAndCreateAnalysis returns. Each copies one child
 * collection to the target, saving every new entity and reopening it by its generated key before
 * adding it.
 */
using System;
using System.Collections.Generic;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.RBI.Common;
using Beldavia.Common.RBI;
using Beldavia.Core.Configuration;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using System.Web;


namespace Beldavia.RBI.Common
{
    public partial class Analysis : EntityWrapper
    {
        /// <summary>
        /// Reads the strategy rows whose mechanism matches a loaded degradation mechanism, then
        /// runs each row's stored query with this analysis's key. It creates one recommendation per
        /// strategy row whose query returns at least one row. Strategy rows whose query returns
        /// nothing produce no recommendation.
        /// </summary>
        public void GenerateRecommendation(Asset asset, RBIComponent rbiComponent)
        {
            MetadataReader reader = MetadataReader.CreateInstance(Entity.ApplicationUser);
            string whereClause = string.Empty;
            // Fills DegradationMechanisms, so the count check below and the IN list see the
            // current mechanisms.
            LoadDegradationMechanisms();
            if (DegradationMechanisms.Count == 0)
                return;

            // This builds a quoted, comma-separated IN list, with single quotes doubled so a quote
            // inside a mechanism name cannot end the literal. Example: mechanisms A and O'X give
            // 'A','O''X'. With no mechanisms nothing is generated.
            for (int counter = 0; counter < DegradationMechanisms.Count; counter++)
                whereClause += (counter == 0 ? "" : ",") + "'" + (DegradationMechanisms[counter].DegradationMech ?? string.Empty).Replace("'", "''") + "'";

            // The column order here fixes the indexes read below: 0 query path, 1 query ID, 2 task
            // type, 3 basis, 4 fixed interval, 5 scope, 6 mechanism, 7 remaining-life flag, 8
            // factor.
            string query = "SELECT [MI_STRLOGCS].[MI_STRLOGCS_QUERY_PATH_C], [MI_STRLOGCS].[MI_STRLOGCS_QUERY_ID_C], [MI_STRLOGCS].[MI_STRLOGCS_REC_INSP_TASK_C], ";
            query += "[MI_STRLOGCS].[MI_STRLOGCS_INSP_REC_BASIS_C], [MI_STRLOGCS].[MI_STRLOGCS_REC_INSP_INT_N], [MI_STRLOGCS].[MI_STRLOGCS_REC_INSP_SCOPE_C], [MI_STRLOGCS].[MI_STRLOGCS_DEG_MECH_C], ";
            query += "[MI_STRLOGCS].[MI_STRLOGCS_FUNC_OF_REM_LIFE_F], [MI_STRLOGCS].[MI_STRLOGCS_REM_LIFE_FACTR_N] FROM [MI_STRLOGCS] ";
            query += "WHERE [MI_STRLOGCS].[MI_STRLOGCS_DEG_MECH_C] IN ";
            query = query + "(" + whereClause + ")";

            Command command = new Command(Entity.ApplicationUser);
            command.CommandText = query;            
            Rowset strategyLogisticSql = command.Execute(RowsetMode.IsolatedReadOnly);
                       for (int counter = 0; counter < strategyLogisticSql.Rows.Count; counter++)
            {
                // Joins the path and ID with a backslash inside the (!'...') form. For example,
                // path P and ID Q give (!'P\Q').
                string queryPath = "(!'" + Convert.ToString(strategyLogisticSql.Rows[counter][0]) + "\\" + Convert.ToString(strategyLogisticSql.Rows[counter][1]) + "')";
                command = new Command(Entity.ApplicationUser);
                command.CommandText = queryPath;
                // Parameters are generated from the stored query. Index 0 must exist, because it
                // receives the analysis key.
                command.Parameters.Generate();
                command.Parameters[0].Value = Entity.Key;
                Rowset queryResult = command.Execute(RowsetMode.IsolatedReadOnly);
                
                if (queryResult.Rows.Count > 0)
                {
                    // Column 0 of the stored query's first row gives the damage mechanism text.
                    // Its last column gives the remaining life that scales the interval below.
                    int lastColumn = queryResult.Columns.Count - 1;
                    Entity.LoadPredecessorRelationships(true);
                    Entity.Relationships.Find(RelationshipProperty.FamilyID, "MIR_RBICRAN", true);
                    Recommendation recommendation = EntityWrapper.CreateNew<Recommendation>(Entity.Session, "MI_RBIRECOM");
                    recommendation.AssociatedReference = AnalysisID;
                    recommendation.Status = "CREATED";
                    recommendation.RecommendationMethodology = "Criticality Calculator";
                    recommendation.RBIComponent = rbiComponent.ComponentDescription;
                    recommendation.DamageMechanism = Convert.ToString(queryResult.Rows[0][0]);
                    recommendation.FunctionalLocationID = EquipmentID;
                    recommendation.AnalysisID = AnalysisID;
                    recommendation.TaskType = Convert.ToString(strategyLogisticSql.Rows[counter][2]);
                    recommendation.RecommendationBasis = Convert.ToString(strategyLogisticSql.Rows[counter][3]);
                    // Column 7 is the remaining-life flag. When it is true the interval scales
                    // with the analysis's remaining life; otherwise the fixed interval in column 4
                    // is used. A DBNull flag is treated as false, so the fixed
                    // interval applies.
                    if (strategyLogisticSql.Rows[counter][7] != DBNull.Value && Convert.ToBoolean(strategyLogisticSql.Rows[counter][7]))
                    {
                        // If either the factor or the remaining life is DBNull,
                        // RecommendedIntervalScope is not assigned for this recommendation.
                        if ((strategyLogisticSql.Rows[counter][8] != DBNull.Value) && (queryResult.Rows[0][lastColumn] != DBNull.Value))
                        {
                            // Worked example: factor 0.5 and remaining life 12 give an interval of
                            // 6.
                            recommendation.RecommendedIntervalScope = Convert.ToDouble(strategyLogisticSql.Rows[counter][8]) * Convert.ToDouble(queryResult.Rows[0][lastColumn]);
                        }
                    }
                    else
                    {
                        recommendation.RecommendedIntervalScope = Convert.ToDouble(strategyLogisticSql.Rows[counter][4]);
                    }
                    recommendation.RecommendedInspectionScope = Convert.ToString(strategyLogisticSql.Rows[counter][5]);
                    // For example, Component C1 and mechanism text M give the headline RBI-C1-M.
                    recommendation.RecommendationHeadline = "RBI-" + Component + "-" + Convert.ToString(queryResult.Rows[0][0]);
                    recommendation.AssetID = asset.Entity.ID;
                    // The same recommendation object goes into the analysis's collection and the
                    // asset's collection.
                    this.Recommendations.Add(recommendation);
                    asset.Recommendations.Add(recommendation);

                    // Every mechanism whose name equals the strategy row's mechanism in column 6
                    // gets the recommendation. If two loaded mechanisms share a name, both are
                    // linked.
                    for (int counter1 = 0; counter1 < DegradationMechanisms.Count; counter1++)
                    {
                        if (DegradationMechanisms[counter1].DegradationMech.ToString() == Convert.ToString(strategyLogisticSql.Rows[counter][6]))
                        {
                            DegradationMechanisms[counter1].Recommendations.Add(recommendation);
                        }
                    }
                    // Saved only after it has been added to every collection above.
                    recommendation.Entity.Update();
                }
            }
        }

        /// <summary>
        /// Looks up the consequence table row for the mechanism's name and reads six
        /// consequence/evaluation pairs from it. For each pair with a non-empty evaluation name, it
        /// adds a consequence evaluation unless one with the same family and consequence already
        /// exists. Only the first returned row is used.
        /// </summary>
        public void CreateConsequenceFromDegMech(DegradationMechanism dm)
        {
            EntityHelper entityHelper = new EntityHelper(Entity.ApplicationUser);
            MetadataReader reader = MetadataReader.CreateInstance(Entity.ApplicationUser);            
            
            string familyId = string.Empty;
            string damMech = dm.DegradationMech;
            string query = "SELECT [MI_PTDEMECH].[MI_PTDEMECH_DEG_MECH_C], [MI_PTDEMECH].[MI_PTDEMECH_CONSE_1_C] ";
            query += ", [MI_PTDEMECH].[MI_PTDEMECH_CONSE_2_C], [MI_PTDEMECH].[MI_PTDEMECH_CONSE_3_C] , [MI_PTDEMECH].[MI_PTDEMECH_CONSE_4_C] ";
            query += ", [MI_PTDEMECH].[MI_PTDEMECH_CONSE_5_C] , [MI_PTDEMECH].[MI_PTDEMECH_CONSE_6_C] , [MI_PTDEMECH].[MI_PTDEMECH_CON_EVAL_USED_1_C] ";
            query += ", [MI_PTDEMECH].[MI_PTDEMECH_CON_EVAL_USED_2_C] , [MI_PTDEMECH].[MI_PTDEMECH_CON_EVAL_USED_3_C] , [MI_PTDEMECH].[MI_PTDEMECH_CON_EVAL_USED_4_C] ";
            query += ", [MI_PTDEMECH].[MI_PTDEMECH_CON_EVAL_USED_5_C] , [MI_PTDEMECH].[MI_PTDEMECH_CON_EVAL_USED_6_C] ";
            query += " FROM [MI_PTDEMECH] ";
            query += " WHERE [MI_PTDEMECH].[MI_PTDEMECH_DEG_MECH_C] = ";
            // Single quotes in the name are doubled, as in the IN list built by
            // GenerateRecommendation.
            query = query + "'" + (dm.DegradationMech ?? string.Empty).Replace("'", "''") + "'";

            Command command = new Command(Entity.ApplicationUser);
            command.CommandText = query;            
            Rowset rs = command.Execute(RowsetMode.IsolatedReadOnly);
            if (rs.Rows.Count > 0)
            {
                // Slot i of consArray pairs with slot i of consEvalArray: columns 1–6 hold
                // consequences and columns 7–12 hold the evaluation names.
                string[] consArray = new string[6] {rs.Rows[0][1].ToString(), rs.Rows[0][2].ToString(), rs.Rows[0][3].ToString(), rs.Rows[0][4].ToString(), rs.Rows[0][5].ToString(), rs.Rows[0][6].ToString()};
                string[] consEvalArray = new string[6] {rs.Rows[0][7].ToString(), rs.Rows[0][8].ToString(), rs.Rows[0][9].ToString(), rs.Rows[0][10].ToString(), rs.Rows[0][11].ToString(), rs.Rows[0][12].ToString()};

                for (int counter = 0; counter < consEvalArray.Length; counter++)
                {
                    if (string.IsNullOrEmpty(consEvalArray[counter]) == false)
                    {
                        bool existsInCollection = false;
                        // The evaluation name is resolved to the family ID under which the new
                        // evaluation is created and compared.
                        familyId = entityHelper.GetFamilyID(consEvalArray[counter]);

                        // The check also covers evaluations added earlier in this same loop. So
                        // two slots with the same family and consequence yield only one
                        // evaluation.
                        for (int counter1 = 0; counter1 < ConsequenceEvaluations.Count; counter1++)
                        {
                            if (ConsequenceEvaluations[counter1].Entity.Family.ID == familyId && ConsequenceEvaluations[counter1].Consequence == consArray[counter])
                            {
                                existsInCollection = true;
                            }
                        }

                        if (!existsInCollection)
                        {
                            // Linked to this analysis through AnalysisEntityKey and added to the
                            // collection. No Update is called here.
                            ConsequenceEvaluation consequenceEval = EntityWrapper.CreateNew<ConsequenceEvaluation>(this.Entity.Session, familyId);
                            consequenceEval.Consequence = consArray[counter];
                            consequenceEval.AnalysisEntityKey = Entity.Key;
                            ConsequenceEvaluations.Add(consequenceEval);
                        }
                    }
                 }
             }
        }

        /// <summary>
        /// Built on first read over the MIR_RBICRAN relationships and cached in _rbicomponent.
        /// Later reads return the same collection until LoadComponent replaces it.
        /// </summary>
        public RelatedEntityCollection<RBIComponent> RBIComponent
        {
            get
            {
                if (_rbicomponent == null)
                {
                    _rbicomponent = new RelatedEntityCollection<RBIComponent>(this, "MIR_RBICRAN", false);
                }
                return _rbicomponent;
            }
        }

        /// <summary>
        /// Loads this entity's MIR_RBICRAN relationships and then replaces the cached collection.
        /// The next read of RBIComponent therefore returns a collection built after the load.
        /// </summary>
        public void LoadComponent()
        {
            RelationshipFamily family = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_RBICRAN");
            Entity.LoadFamilyRelationships(family, true);
            _rbicomponent = new RelatedEntityCollection<RBIComponent>(this, "MIR_RBICRAN", false);
        }

        /// <summary>
        /// Creates and saves a copy of this analysis, passing OutputFieldsAnalysis to Copy. It sets
        /// the analysis type from EventType and the location and equipment from the given
        /// component. It returns a wrapper over the stored copy, reopened by its generated key.
        /// </summary>
        public Analysis CopyInputDataAndCreateAnalysis(RBIComponent rbiComponent)
        {
            Entity srcMyClassEntity = this.Entity;
            Entity newAnalysis = srcMyClassEntity.Copy(OutputFieldsAnalysis);
            EntityHelper entityHelper = new EntityHelper(this.Entity.ApplicationUser);

            newAnalysis.Fields.FindItem("MI_CRITANAL_ANAL_TYPE_C").Value = EventType;
            newAnalysis.Fields.FindItem("MI_CRITANAL_EQ_LOCATION_C").Value = rbiComponent.FunctionLocation;
            newAnalysis.Fields.FindItem("MI_CRITANAL_EQ_ID_C").Value = rbiComponent.Equipment;

            // Allowable stress and its override flag are carried over as base values only when the
            // source flag has a value and AllowableStressOverride is true. Otherwise the copy
            // keeps whatever Copy gave it.
            if (srcMyClassEntity.Fields.FindItem("MI_CRITANAL_MTL_A_STRESS_OVR_F").Value != null && AllowableStressOverride == true)
            {
                newAnalysis.Fields.FindItem("MI_CRITANAL_MTL_ALLOW_STRESS_N").BaseValue = srcMyClassEntity.Fields.FindItem("MI_CRITANAL_MTL_ALLOW_STRESS_N").BaseValue;
                newAnalysis.Fields.FindItem("MI_CRITANAL_MTL_A_STRESS_OVR_F").BaseValue = srcMyClassEntity.Fields.FindItem("MI_CRITANAL_MTL_A_STRESS_OVR_F").BaseValue;
            }
            
            // GenerateKey assigns the new key on save. The next line reopens the saved entity by
            // that key in the current session.
            newAnalysis.Update(UpdateMode.GenerateKey);
            Analysis analysisEntity = EntityWrapper.WrapEntity<Analysis>(Entity.ExistingEntity(Entity.Session, newAnalysis.Key));
            return analysisEntity;
        }

        /// <summary>
        /// Copies each of this analysis's consequence evaluations and points the copy at the target
        /// through MI_RCONEVAL_ANAL_ENT_KEY_N. Each copy is saved, reopened, added to the target,
        /// and the target is updated once per evaluation.
        /// </summary>
        public void CopyConsequenceEvaluationsForAnalysis(Analysis analysis)
        {
            for (int counter = 0; counter < this.ConsequenceEvaluations.Count; counter++)
            {
                ConsequenceEvaluation consEval = this.ConsequenceEvaluations[counter];
                Entity srcConsEvalEntity = consEval.Entity;
                Entity newConsEval = srcConsEvalEntity.Copy(Analysis.OutputFieldsConseqEval);
                // Set before Update, so the saved copy already refers to the target analysis's
                // key.
                newConsEval.Fields.FindItem("MI_RCONEVAL_ANAL_ENT_KEY_N").Value = analysis.Entity.Key;
                newConsEval.Update(UpdateMode.GenerateKey);
                ConsequenceEvaluation consEvaluation = EntityWrapper.WrapEntity<ConsequenceEvaluation>(Entity.ExistingEntity(Entity.Session, newConsEval.Key));
                analysis.ConsequenceEvaluations.Add(consEvaluation);
                analysis.Entity.Update();
            }
        }

        /// <summary>
        /// Copies only the mechanisms whose name equals the name of some entry in selectedDM. An
        /// empty selection copies nothing. Each copy is saved, reopened by key and added to the
        /// target, and the target is updated after each one.
        /// </summary>
        public void CopyDegradationMechanismsForAnalysis(Analysis analysis, List<DegradationMechanism> selectedDM)
        {
            for (int counter = 0; counter < this.DegradationMechanisms.Count; counter++)
            {
                DegradationMechanism dm = this.DegradationMechanisms[counter];
                bool dmSelected = false;
                
                for (int counter1 = 0; counter1 < selectedDM.Count; counter1++)
                {
                    if (selectedDM[counter1].DegradationMech == dm.DegradationMech)
                    {
                        dmSelected = true;
                        break;                        
                    }
                }

                if (dmSelected)
                {
                    Entity srcDmEntity = dm.Entity;
                    // Copy is given DoNotCopyFieldsDegMech. The link to the target comes only from
                    // adding the copy to analysis.DegradationMechanisms.
                    Entity newDm = srcDmEntity.Copy(Analysis.DoNotCopyFieldsDegMech);
                    newDm.Update(UpdateMode.GenerateKey);
                    
                    DegradationMechanism degMech = EntityWrapper.WrapEntity<DegradationMechanism>(Entity.ExistingEntity(Entity.Session, newDm.Key));
                    analysis.DegradationMechanisms.Add(degMech);
                    analysis.Entity.Update();
                }
            }
        }

        /// <summary>
        /// Copies the mechanism evaluations whose DamageMechanism names a selected mechanism. Each
        /// copy starts as a blank entity of the same family and is filled field by field according
        /// to the family ID. Each one is then linked to the target and saved.
        /// </summary>
        public void CopyDegradationMechEvaluationsForAnalysis(Analysis analysis, List<DegradationMechanism> selectedDM)
        {
            for (int counter = 0; counter < this.DegredationMechanismEvalutions.Count; counter++)
            {
                DegradationMechanismEvaluation dmEval = this.DegredationMechanismEvalutions[counter];
                Entity srcDmEntity = dmEval.Entity;

                bool dmSelected = false;

                for (int counter1 = 0; counter1 < selectedDM.Count; counter1++)
                {
                    if (selectedDM[counter1].DegradationMech == dmEval.DamageMechanism)
                    {
                        dmSelected = true;
                        break;
                    }
                }

                if (dmSelected)
                {
                    // A new entity of the same family has the same field set, so each field ID
                    // found here can also be looked up on the source.
                    Entity newDmEval = Entity.NewEntity(this.Entity.ApplicationUser, dmEval.Entity.Family.Key);
                    switch (dmEval.Entity.Family.ID)
                    {
                        case "MI_CRENCDME":
                            for (int enviro = 0; enviro < newDmEval.Fields.Count; enviro++)
                            {
                                DataField FAach = newDmEval.Fields[enviro];
                                string FieldID = FAach.MetadataField.ID;
                                // Fields for which FieldExistsEnvDegMechEval returns true are left
                                // as the new entity has them. Every other field takes the source
                                // value.
                                if (FieldExistsEnvDegMechEval(FieldID) == false)
                                {
                                    newDmEval.Fields.FindItem(FieldID).Value = srcDmEntity.Fields.FindItem(FieldID).Value;
                                }
                            }
                            break;

                        case "MI_CREXCDME":
                            for (int ext = 0; ext < newDmEval.Fields.Count; ext++)
                            {
                                DataField FAach = newDmEval.Fields[ext];
                                string FieldID = FAach.MetadataField.ID;
                                // Same rule as the previous family, using
                                // FieldExistsExtDegMechEval to choose the fields left uncopied.
                                if (FieldExistsExtDegMechEval(FieldID) == false)
                                {
                                    newDmEval.Fields.FindItem(FieldID).Value = srcDmEntity.Fields.FindItem(FieldID).Value;
                                }
                            }
                            break;

                        case "MI_CRINCDME":
                            for (int inte = 0; inte < newDmEval.Fields.Count; inte++)
                            {
                                DataField FAach = newDmEval.Fields[inte];
                                string FieldID = FAach.MetadataField.ID;
                                // Same rule again, using FieldExistsIntDegMechEval.
                                if (FieldExistsIntDegMechEval(FieldID) == false)
                                {
                                    newDmEval.Fields.FindItem(FieldID).Value = srcDmEntity.Fields.FindItem(FieldID).Value;
                                }
                            }
                            // A null override flag is treated as not set. When the flag is set, the override and the input thickness
                            // are copied as base values, because the loop above may skip them.
                            if (object.Equals(srcDmEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").Value, true))
                            {
                                newDmEval.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").BaseValue = srcDmEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").BaseValue;
                                newDmEval.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_INP_N").BaseValue = srcDmEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_INP_N").BaseValue;
                            }
                            break;

                        case "MI_CROTHDME":
                            for (int other = 0; other < newDmEval.Fields.Count; other++)
                            {
                                DataField FAach = newDmEval.Fields[other];
                                string FieldID = FAach.MetadataField.ID;
                                // For this family every field is copied except
                                // MI_CRDEMEEV_PROB_CAT_DESC_C.
                                if (FieldID != "MI_CRDEMEEV_PROB_CAT_DESC_C")
                                {
                                    newDmEval.Fields.FindItem(FieldID).Value = srcDmEntity.Fields.FindItem(FieldID).Value;
                                }
                            }
                            break;
                    }
                    // Set after the switch, so they apply to every family and override any values
                    // copied into these two fields. A family not listed in the switch gets only
                    // these two values.
                    newDmEval.Fields.FindItem("MI_CRDEMEEV_ANAL_ENT_KEY_N").Value = analysis.Entity.Key;
                    newDmEval.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C").Value = dmEval.DamageMechanism;
                    newDmEval.Update(UpdateMode.GenerateKey);
                    DegradationMechanismEvaluation degMechEval = EntityWrapper.WrapEntity<DegradationMechanismEvaluation>(Entity.ExistingEntity(Entity.Session, newDmEval.Key));
                    analysis.DegredationMechanismEvalutions.Add(degMechEval);
                    analysis.Entity.Update();
                }
            }
        }

        /// <summary>
        /// Runs only when this analysis has loaded mechanisms. For each of the target's mechanisms
        /// that has no unmitigated risk assessment, it creates one from this analysis's
        /// AnalysisMatrix and saves that mechanism.
        /// </summary>
        public void CreateUnmitigatedRiskAssessmentForChild(Analysis targetAnalysis)
        {
            this.LoadDegradationMechanisms();
            if (this.DegradationMechanisms.Count > 0)
            {
                targetAnalysis.LoadDegradationMechanisms();
                for (int counter = 0; counter < targetAnalysis.DegradationMechanisms.Count; counter++)
                {
                    targetAnalysis.DegradationMechanisms[counter].LoadUnmitigatedRiskAssessment();
                    // Mechanisms that already have any assessment are skipped, so calling this
                    // again does not add a second one.
                    if (targetAnalysis.DegradationMechanisms[counter].UnmitigatedRiskAssessments.Count == 0)
                    {
                        targetAnalysis.DegradationMechanisms[counter].CreateUnMitigatedRiskAssessment(this.AnalysisMatrix);
                        targetAnalysis.DegradationMechanisms[counter].Entity.Update();
                    }
                }
            }
        }
    }    
}
