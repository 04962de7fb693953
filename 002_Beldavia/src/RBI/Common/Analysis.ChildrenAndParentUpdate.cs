/*
 * Builds child analyses from a parent analysis and pushes a child's inputs back onto its parent,
 * for the analysis record and for its consequence evaluations, degradation mechanisms and
 * degradation mechanism evaluations. Child creation starts with
 * CopyInputDataAndCreateChildAnalysis, which saves the new analysis and links it to this one and
 * to the first related component. The CreateXForChild methods then copy each related record, save
 * it, reload it by key and add it to the child's collection. The UpdateX methods work the other
 * way: they pair child and parent records by a matching value, copy plain fields to the parent and
 * set listed output or excluded fields to DBNull. Roll-up, what-if creation and the full parent
 * update are handed to methods invoked by name through Utilities.InvokeMethod with the analysis as
 * argument, and the analysis entity is updated afterwards.
 */
using System;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;

using Beldavia.RBI.Common.Properties;


namespace Beldavia.RBI.Common
{
    // ReSharper disable MemberCanBePrivate.Global
    public partial class Analysis : EntityWrapper
    {
        // ReSharper restore MemberCanBePrivate.Global

        private void RollUp()
        {
            bool blnShowSuccessRollup = true;
            try
            {
                // A calculation left in error state skips the roll-up entirely, so the entity is
                // not updated, and the not-performed message is formatted with this entity's ID.
                if (!_calculationInErrorState)
                {
                    object[] Arguments = new object[1];
                    Arguments[0] = this;

                    // The analysis itself is the only element of the argument array, passed
                    // together with the entity's family ID and its application user.
                    Utilities.InvokeMethod("AnalysisRollup", "GetRollup", this.Entity.Family.ID,
                        "Rollup", Arguments, this.Entity.ApplicationUser);

                    // The update runs only after the invoked roll-up returns, so a throw from the
                    // roll-up skips this update and lands in the catch below.
                    this.Entity.Update();
                    
                }
                else
                {
                    blnShowSuccessRollup = false;
                    this.ShowMessage(String.Format(Resources.ROLLUP_NOT_PERFORMED, this.Entity.ID));
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the invoked method or from the update, becomes a
                // message with its text appended after three spaces; nothing is rethrown.
                blnShowSuccessRollup = false;
                this.ShowMessage(Resources.ANALYSIS_ROLLUP_FAILED + "   " + ex.Message);
            }

            if (blnShowSuccessRollup)
            {
                // The family ID and entity ID are joined with a colon on a new line after the
                // success text, for example "FAMILY:123".
                this.ShowMessage(Resources.ANALYSIS_CALC_SUCC + Environment.NewLine + this.Entity.Family.ID + ":" + this.Entity.ID);
            }
        }
        /// <summary>
        /// Creates a what-if through a method invoked by name, passing this analysis and the
        /// turnaround ID in that order, then updates this entity. Exceptions from the invoked
        /// method reach the caller.
        /// </summary>
        public void CreateWhatIf(string turnaroundID)
        {
            object[] Arguments = new object[2];
            Arguments[0] = this;
            Arguments[1] = turnaroundID;

            Utilities.InvokeMethod("WhatIf", "GetWhatIf", this.Entity.Family.ID,
                "Create", Arguments, this.Entity.ApplicationUser);

            this.Entity.Update();
        }

        /// <summary>
        /// Builds a future-risk child of event type F, dated FutureDate, then copies the
        /// consequence evaluations, degradation mechanisms and their evaluations onto it. The child
        /// comes first because each later step attaches records to the child's entity. The
        /// unmitigated risk assessment step runs only when the global preferences enable risk
        /// assessment.
        /// </summary>
        public void CreateFutureRisk(string turnaroundID, DateTime FutureDate)
        {
            Analysis tempAnalysis = CopyInputDataAndCreateChildAnalysis("F", turnaroundID, FutureDate);
            CreateConsequenceEvaluationsForChild(tempAnalysis);
            CreateDegradationMechanismsForChild(tempAnalysis);
            CreateDegradationMechEvaluationsForChild(tempAnalysis);
            if (this.RBIGlobalPreferences.RiskAssessmentEnabled)
            {
                CreateUnmitigatedRiskAssessmentForChild(tempAnalysis);
            }
        }

        /// <summary>
        /// Pushes this analysis back to its parent through the UpdateParent method invoked by name,
        /// then updates this entity.
        /// </summary>
        public void UpdateParentAnalysis()
        {
            object[] Arguments = new object[1];
            Arguments[0] = this;

            Utilities.InvokeMethod("WhatIf", "GetWhatIf", this.Entity.Family.ID,
                "UpdateParent", Arguments, this.Entity.ApplicationUser);

            this.Entity.Update();
        }

        /// <summary>
        /// Copies this child's field values onto its parent analysis and saves the parent. The
        /// state, analysis type and sub-ID fields and any calculated field keep their parent
        /// values. Output fields are cleared to DBNull, except the allowable stress value and its
        /// override flag, which are carried over only while this child's AllowableStressOverride is
        /// true.
        /// </summary>
        public void UpdateParentAnalysisFields()
        {
            // LoadParentAnalysis is called before ParentAnalysis is read; the other
            // UpdateXForParent methods read ParentAnalysis without this call.
            LoadParentAnalysis();
            Analysis parent = ParentAnalysis;
            Entity parentEntity = parent.Entity;
            Entity childEntity = base.Entity;

            try
            {
                foreach (DataField parentField in parentEntity.Fields)
                {
                    // Only plain input fields pass this test. The three listed IDs, calculated
                    // fields and output fields all fail it, so their parent values stay as they
                    // are unless the output branch below sets them.
                    if (parentField.ID != "MI_SM_STATE_ID_C" && parentField.ID != "MI_CRITANAL_ANAL_TYPE_C" &&
                        parentField.ID != "MI_CRITANAL_SUB_ID_C" && !parentField.MetadataField.IsCalculated
                        && !FieldIsOutputAnalysis(parentField.ID.ToString()))
                    {
                        parentField.Value = childEntity.Fields.FindItem(parentField.ID).Value;
                    }
                    // Output fields are never copied from the child. With AllowableStressOverride
                    // true, the stress field gets AllowableStress and the flag field gets true;
                    // with it false, both become DBNull, as does every other output field.
                    if (FieldIsOutputAnalysis(parentField.ID.ToString()))
                    {
                        if (parentField.ID.ToString() == "MI_CRITANAL_MTL_ALLOW_STRESS_N")
                        {
                            if (AllowableStressOverride)
                            {
                                parentField.Value = AllowableStress;
                            }
                            else
                            {
                                parentField.Value = DBNull.Value;
                            }
                        }
                        else
                        {
                            if (parentField.ID.ToString() == "MI_CRITANAL_MTL_A_STRESS_OVR_F")
                            {
                                if (AllowableStressOverride)
                                {
                                    parentField.Value = AllowableStressOverride;
                                }
                                else
                                {
                                    parentField.Value = DBNull.Value;
                                }
                            }
                            else
                            {
                                parentField.Value = DBNull.Value;
                            }
                        }
                    }
                }
                
            }
            catch(Exception ex)
            {
                // An exception that wraps another is replaced by a new one that carries the inner
                // exception's message and the inner exception itself. Without an inner exception
                // the original is rethrown unchanged. In both cases the parent is not updated.
                if (ex.InnerException == null)
                {
                    throw;
                }
                throw new Exception(ex.InnerException.Message, ex.InnerException);
            }
            parentEntity.Update();
        }

        /// <summary>
        /// Linear, case-sensitive scan of OutputFieldsAnalysis; returns true on the first equal ID
        /// and false when no entry matches.
        /// </summary>
        private Boolean FieldIsOutputAnalysis(String strFieldID)
        {
            for (int i = 0; i < OutputFieldsAnalysis.Length; i++)
            {
                if (strFieldID == OutputFieldsAnalysis[i])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same linear, case-sensitive membership test, run against OutputFieldsConseqEval.
        /// </summary>
        private Boolean FieldIsOutputCritConseqEval(string strFieldID)
        {
            for (int i = 0; i < OutputFieldsConseqEval.Length; i++)
            {
                if (strFieldID == OutputFieldsConseqEval[i])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// For each of this child's consequence evaluations, finds the first parent evaluation with
        /// the same EvaluationID, copies every non-output field onto it, clears the output fields
        /// to DBNull and saves it. Child evaluations with no match are skipped, and parent
        /// evaluations with no matching child keep their values.
        /// </summary>
        public void UpdateConsequenceEvaluationsForParent()
        {
            Analysis parent = ParentAnalysis;
            Entity parentEntity = parent.Entity;
            for (int i = 0; i < ConsequenceEvaluations.Count; i++)
            {
                ConsequenceEvaluation consequenceEval = ConsequenceEvaluations[i];
                Entity consequenceEntity = consequenceEval.Entity;

                for (int j = 0; j < parent.ConsequenceEvaluations.Count; j++)
                {
                    ConsequenceEvaluation parentConsequenceEval = parent.ConsequenceEvaluations[j];
                    Entity parentConsequenceEntity = parentConsequenceEval.Entity;

                    if (consequenceEval.EvaluationID == parentConsequenceEval.EvaluationID)
                    {
                            foreach (DataField field in consequenceEntity.Fields)
                            {
                                String strFieldID = field.MetadataField.ID;

                                // The two tests are complementary, so each field is either copied
                                // or cleared, never both.
                                if (!FieldIsOutputCritConseqEval(strFieldID))
                                {
                                    parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                        = consequenceEntity.Fields.FindItem(strFieldID).Value;
                                }
                                if (FieldIsOutputCritConseqEval(strFieldID))
                                {
                                    parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                        = DBNull.Value;
                                }
                            }
                            parentConsequenceEntity.Update();
                            // Only the first parent evaluation with a matching ID is updated; any
                            // later duplicates on the parent keep their values.
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same pairing as for consequence evaluations, but degradation mechanisms are
        /// matched on DegradationMech. The fields to clear come from DoNotCopyFieldsDegMech instead
        /// of an output list. Each matched parent record is saved.
        /// </summary>
        public void UpdateDegradationMechanismForParent()
        {
            Analysis parent = ParentAnalysis;
            Entity parentEntity = parent.Entity;
            
            for (int i = 0; i < DegradationMechanisms.Count; i++)
            {
                DegradationMechanism deg = DegradationMechanisms[i];
                Entity consequenceEntity = deg.Entity;

                for (int j = 0; j < parent.DegradationMechanisms.Count; j++)
                {
                    DegradationMechanism parentDeg = parent.DegradationMechanisms[j];
                    Entity parentConsequenceEntity = parentDeg.Entity;

                    if (parentDeg.DegradationMech == deg.DegradationMech)
                    {
                        foreach (DataField field in consequenceEntity.Fields)
                        {
                            var strFieldID = field.MetadataField.ID;

                            // Fields in the do-not-copy list end up DBNull on the parent; every
                            // other field takes the child's value.
                            if (!FieldExistsDegMech(strFieldID))
                            {
                                parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                    = consequenceEntity.Fields.FindItem(strFieldID).Value;
                            }
                            if (FieldExistsDegMech(strFieldID))
                            {
                                parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                    = DBNull.Value;
                            }
                        }
                        parentConsequenceEntity.Update();
                        // Stops at the first matching parent mechanism, so duplicates on the
                        // parent are not touched.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs each child degradation mechanism evaluation with the first parent evaluation that
        /// has the same damage mechanism and the same family, then applies family-specific copy
        /// rules to the parent's fields. The family check means each branch looks up the child's
        /// field IDs on an entity of the same family.
        /// </summary>
        public void UpdateDegradationMechEvaluationsForParent()
        {
            Analysis parent = ParentAnalysis;
            Entity parentEntity = parent.Entity;
            
            for (int i = 0; i < DegredationMechanismEvalutions.Count; i++)
            {
                DegradationMechanismEvaluation degMechEval = DegredationMechanismEvalutions[i];
                Entity degMechEvalEntity = degMechEval.Entity;

                for (int j = 0; j < parent.DegredationMechanismEvalutions.Count; j++)
                {
                    DegradationMechanismEvaluation parentDegEval = parent.DegredationMechanismEvalutions[j];
                    Entity parentConsequenceEntity = parentDegEval.Entity;

                    if (parentDegEval.DamageMechanism == degMechEval.DamageMechanism 
                        && parentConsequenceEntity.Family.ID == degMechEvalEntity.Family.ID)
                    {
                        // MI_CRENCDME and MI_CREXCDME clear their excluded fields to DBNull.
                        // MI_CRINCDME leaves its excluded fields as they were on the parent and
                        // handles the minimum thickness override on its own. Any other family is
                        // matched but left unchanged.
                        switch (parentConsequenceEntity.Family.ID)
                        {
                            case "MI_CRENCDME":

                                foreach (DataField field in degMechEvalEntity.Fields)
                                {
                                    var strFieldID = field.MetadataField.ID;

                                    if (!FieldExistsEnvDegMechEval(strFieldID))
                                    {
                                        parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                            = degMechEvalEntity.Fields.FindItem(strFieldID).Value;
                                    }
                                    if (FieldExistsEnvDegMechEval(strFieldID))
                                    {
                                        parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                            = DBNull.Value;
                                    }
                                }
                                break;
                            case "MI_CREXCDME":
                                foreach (DataField field in degMechEvalEntity.Fields)
                                {
                                    var strFieldID = field.MetadataField.ID;

                                    if (!FieldExistsExtDegMechEval(strFieldID))
                                    {
                                        parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                            = degMechEvalEntity.Fields.FindItem(strFieldID).Value;
                                    }
                                    if (FieldExistsExtDegMechEval(strFieldID))
                                    {
                                        parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                            = DBNull.Value;
                                    }
                                }
                                break;
                            case "MI_CRINCDME":
                                foreach (DataField field in degMechEvalEntity.Fields)
                                {
                                    var strFieldID = field.MetadataField.ID;

                                    if (!FieldExistsIntDegMechEval(strFieldID))
                                    {
                                        parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                            = degMechEvalEntity.Fields.FindItem(strFieldID).Value;
                                    }
                                }
                                // When the child's minimum thickness override flag is true, the
                                // flag and its input thickness are copied to the parent; otherwise
                                // both are cleared to DBNull. The unboxing cast requires the
                                // child's flag to hold a Boolean.
                                if ((Boolean)degMechEvalEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").Value)
                                {
                                    parentConsequenceEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").Value
                                        = degMechEvalEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").Value;
                                    parentConsequenceEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_INP_N").Value
                                        = degMechEvalEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_INP_N").Value;
                                }
                                else
                                {
                                    parentConsequenceEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").Value
                                        = DBNull.Value;
                                    parentConsequenceEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_INP_N").Value
                                        = DBNull.Value;
                                }
                                break;

                            case "MI_CROTHDME":
                                foreach (DataField field in degMechEvalEntity.Fields)
                                {
                                    var strFieldID = field.MetadataField.ID;

                                    // MI_CROTHDME has no exclusion list. Every field except the
                                    // probability category description is copied, and that one
                                    // field is cleared.
                                    if (strFieldID != "MI_CRDEMEEV_PROB_CAT_DESC_C")
                                    {
                                        parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                            = degMechEvalEntity.Fields.FindItem(strFieldID).Value;
                                    }
                                    else
                                    {
                                        parentConsequenceEntity.Fields.FindItem(strFieldID).Value
                                            = DBNull.Value;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // Stops at the first matching parent evaluation, including when its family
                        // falls to the default case.
                        break;
                    }
                }
            }            
        }

        /// <summary>
        /// Each FieldExists helper is a linear, case-sensitive membership test of a field ID
        /// against its own do-not-copy list, returning false when the ID is absent.
        /// </summary>
        private Boolean FieldExistsCritConseqEval(string strFieldID)
        {
            for (int i = 0; i < DoNotCopyFieldsCritConseqEval.Length; i++)
            {
                if (strFieldID == DoNotCopyFieldsCritConseqEval[i])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This helper is static, like the three below, so the list it scans must be static too.
        /// </summary>
        private static Boolean FieldExistsDegMech(string strFieldID)
        {
            for (int i = 0; i < DoNotCopyFieldsDegMech.Length; i++)
            {
                if (strFieldID == DoNotCopyFieldsDegMech[i])
                {
                    return true;
                }
            }
            return false;
        }
        private static Boolean FieldExistsEnvDegMechEval(string strFieldID)
        {
            for (int i = 0; i < DoNotCopyFieldsEnvCrackDegMechEval.Length; i++)
            {
                if (strFieldID == DoNotCopyFieldsEnvCrackDegMechEval[i])
                {
                    return true;
                }
            }
            return false;
        }
        private static Boolean FieldExistsExtDegMechEval(string strFieldID)
        {
            for (int i = 0; i < DoNotCopyFieldsExtCorrDegMechEval.Length; i++)
            {
                if (strFieldID == DoNotCopyFieldsExtCorrDegMechEval[i])
                {
                    return true;
                }
            }
            return false;
        }
        private static Boolean FieldExistsIntDegMechEval(string strFieldID)
        {
            for (int i = 0; i < DoNotCopyFieldsIntCorrDegMechEval.Length; i++)
            {
                if (strFieldID == DoNotCopyFieldsIntCorrDegMechEval[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies each consequence evaluation of this analysis onto childAnalysis. Each copy gets
        /// the child's entity key in its analysis key field and is saved immediately. It is then
        /// reloaded with ExistingEntity by that key from this analysis's session and wrapped, and
        /// the wrapper is added to the child's collection. The child entity is updated once per
        /// evaluation; with no evaluations nothing is written.
        /// </summary>
        public void CreateConsequenceEvaluationsForChild(Analysis childAnalysis)
        {
            for (int i = 0; i < ConsequenceEvaluations.Count; i++)
            {
                ConsequenceEvaluation consequenceEval = ConsequenceEvaluations[i];
                Entity consequenceEntity = consequenceEval.Entity;
                Entity childEntity = childAnalysis.Entity;
                
                // The output-field list passed to Copy is the same list that
                // UpdateConsequenceEvaluationsForParent clears on the parent.
                Entity newConsequence = consequenceEntity.Copy(OutputFieldsConseqEval);
                newConsequence.Fields.FindItem("MI_RCONEVAL_ANAL_ENT_KEY_N").Value = childEntity.Key;
                newConsequence.Update(UpdateMode.Immediate);

                var cons = EntityWrapper.WrapEntity<ConsequenceEvaluation>(Entity.ExistingEntity(this.Entity.Session,
                    newConsequence.Key));
                childAnalysis.ConsequenceEvaluations.Add(cons);
                childEntity.Update();
            }            
        }

        /// <summary>
        /// Copies each degradation mechanism onto childAnalysis, passing DoNotCopyFieldsDegMech to
        /// Copy. No analysis key field is set on the copy here. The only link made is adding the
        /// reloaded wrapper to the child's DegradationMechanisms and updating the child entity.
        /// </summary>
        public void CreateDegradationMechanismsForChild(Analysis childAnalysis)
        {
            for (int i = 0; i < DegradationMechanisms.Count; i++)
            {

                DegradationMechanism deg = DegradationMechanisms[i];
                Entity consequenceEntity = deg.Entity;
                Entity childEntity = childAnalysis.Entity;

                Entity newConsequence = consequenceEntity.Copy(DoNotCopyFieldsDegMech);
                newConsequence.Update(UpdateMode.Immediate);
                var cons = EntityWrapper.WrapEntity<DegradationMechanism>(Entity.ExistingEntity(this.Entity.Session,
                    newConsequence.Key));
                childAnalysis.DegradationMechanisms.Add(cons);
                childEntity.Update();
            }
        }

        /// <summary>
        /// Creates a fresh entity of each evaluation's family instead of copying it, then fills it
        /// field by field under the same per-family rules as
        /// UpdateDegradationMechEvaluationsForParent. Fields that are skipped keep whatever
        /// NewEntity gave them.
        /// </summary>
        public void CreateDegradationMechEvaluationsForChild(Analysis childAnalysis)
        {
            for (int i = 0; i < DegredationMechanismEvalutions.Count; i++)
            {
                DegradationMechanismEvaluation degMechEval = DegredationMechanismEvalutions[i];
                Entity degMechEvalEntity = degMechEval.Entity;
                Entity newEntity = Entity.NewEntity(this.Entity.ApplicationUser, degMechEvalEntity.Family.Key);

                switch (degMechEvalEntity.Family.ID)
                {
                    case "MI_CRENCDME":
                        // Walks the new entity's fields and reads each ID from the source
                        // evaluation, which belongs to the same family.
                        for (int j = 0; j < newEntity.Fields.Count; j++)
                        {
                            DataField field = newEntity.Fields[j];
                            string fieldID = field.MetadataField.ID;

                            if (!FieldExistsEnvDegMechEval(fieldID))
                            {
                                newEntity.Fields.FindItem(fieldID).Value
                                    = degMechEvalEntity.Fields.FindItem(fieldID).Value;
                            }
                        }
                        break;
                    case "MI_CREXCDME":
                        for (int j = 0; j < newEntity.Fields.Count; j++)
                        {
                            DataField field = newEntity.Fields[j];
                            string fieldID = field.MetadataField.ID;

                            if (!FieldExistsExtDegMechEval(fieldID))
                            {
                                newEntity.Fields.FindItem(fieldID).Value
                                    = degMechEvalEntity.Fields.FindItem(fieldID).Value;
                            }
                        }
                        break;
                    case "MI_CRINCDME":
                        for (int j = 0; j < newEntity.Fields.Count; j++)
                        {
                            DataField field = newEntity.Fields[j];
                            string fieldID = field.MetadataField.ID;

                            if (!FieldExistsIntDegMechEval(fieldID))
                            {
                                newEntity.Fields.FindItem(fieldID).Value
                                    = degMechEvalEntity.Fields.FindItem(fieldID).Value;
                            }
                        }
                        // The override flag and input thickness are copied as BaseValue, and only
                        // when the source flag is true; when it is false they keep their
                        // new-entity values. The unboxing cast requires a Boolean in the source
                        // flag.
                        if ((Boolean)degMechEvalEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").Value)
                        {
                            newEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").BaseValue
                                = degMechEvalEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_OVR_F").BaseValue;
                            newEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_INP_N").BaseValue
                                = degMechEvalEntity.Fields.FindItem("MI_CRDEMEEV_EST_MIN_TCK_INP_N").BaseValue;
                        }
                        break;

                    case "MI_CROTHDME":
                        for (int j = 0; j < newEntity.Fields.Count; j++)
                        {
                            DataField field = newEntity.Fields[j];
                            string fieldID = field.MetadataField.ID;

                            // For MI_CROTHDME, every field except the probability category
                            // description is copied.
                            if (fieldID != "MI_CRDEMEEV_PROB_CAT_DESC_C")
                            {
                                newEntity.Fields.FindItem(fieldID).Value
                                    = degMechEvalEntity.Fields.FindItem(fieldID).Value;
                            }
                        }
                        break;
                    // Other families get no field copy, but they still receive the analysis key
                    // and damage mechanism below and are saved.
                    default:
                        break;
                }

                 
                // These two fields are set after the family copy, so they replace any value copied
                // from the source evaluation.
                newEntity.Fields.FindItem("MI_CRDEMEEV_ANAL_ENT_KEY_N").Value = childAnalysis.Entity.Key;
                newEntity.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C").Value = degMechEval.DamageMechanism;
                // The new evaluation is saved immediately, then reloaded by key in this session
                // and wrapped before it is added to the child's collection. The child entity is
                // updated once per evaluation.
                newEntity.Update(UpdateMode.Immediate);
                var degrad = EntityWrapper.WrapEntity<DegradationMechanismEvaluation>(Entity.ExistingEntity(this.Entity.Session,
                    newEntity.Key));
                childAnalysis.DegredationMechanismEvalutions.Add(degrad);
                childAnalysis.Entity.Update();
            }
        }

        
        /// <summary>
        /// Creates and saves a child analysis from this one and links it under this analysis and
        /// under the component related through MIR_RBICRAN. The copy keeps this analysis's ID,
        /// takes the event type and turnaround ID, and gets a sub-ID from GetLatestSubID for that
        /// type and ID. Type F sets the effective date to FutureRiskDate; type W moves the child
        /// into MI_RESERVED_WHATIF; other types get neither. The returned child has no related
        /// records yet.
        /// </summary>
        public Analysis CopyInputDataAndCreateChildAnalysis(string EventType, string turnaroundID, DateTime FutureRiskDate)
        {
            Entity parentEntity = base.Entity;

            // OutputFieldsAnalysis is passed to Copy; the stress override values are handled
            // separately below.
            Entity thisEntity = parentEntity.Copy(OutputFieldsAnalysis);
            EntityHelper helper = new EntityHelper(this.Entity.ApplicationUser);

            thisEntity.Fields.FindItem("MI_AN_ANALY_ID_CHR").Value = this.AnalysisID;
            thisEntity.Fields.FindItem("MI_CRITANAL_ANAL_TYPE_C").Value = EventType;
            thisEntity.Fields.FindItem("MI_CRITANAL_SUB_ID_C").Value = helper.GetLatestSubID(this.Entity.ApplicationUser, EventType, this.AnalysisID.ToString());
            thisEntity.Fields.FindItem("MI_CRITANAL_TURNAROUND_ID_C").Value = turnaroundID;

            if (EventType == "F")
            {
                thisEntity.Fields.FindItem("MI_CRITANAL_ANAL_EFF_DATE_D").Value = FutureRiskDate;
            }
            
            if (EventType == "W")
            {
                // Only the first state assignment with the reserved what-if ID is used. The user
                // is looked up by lowered user name with the current UserID; when none is found,
                // the assignment keeps its user but the state still advances.
                for (int i = 0; i < thisEntity.StateManager.StateAssignments.Count; i++)
                {
                    if (thisEntity.StateManager.StateAssignments[i].State.ID.ToString() == "MI_RESERVED_WHATIF")
                    {
                        UserAccountCollection Users = parentEntity.ApplicationUser.UserAccounts.Find(UserAccountProperty.LoweredUserName, parentEntity.ApplicationUser.UserID.ToString(), false);
                        if (Users.Count > 0)
                        {
                            thisEntity.StateManager.StateAssignments[i].AssignedUser = Users[0];
                        }
                        // The child is saved before AdvanceToState is called, so the state change
                        // is made on an already saved entity.
                        thisEntity.Update(UpdateMode.Immediate);
                        thisEntity.StateManager.AdvanceToState("MI_RESERVED_WHATIF");
                        break;
                    }
                }
            }

            // The stress value and override flag are copied as BaseValue only when this analysis's
            // flag field Value is not null and AllowableStressOverride is true; otherwise the
            // child keeps what Copy gave it.
            if (parentEntity.Fields.FindItem("MI_CRITANAL_MTL_A_STRESS_OVR_F").Value != null && AllowableStressOverride)
            {
                thisEntity.Fields.FindItem("MI_CRITANAL_MTL_ALLOW_STRESS_N").BaseValue = parentEntity.Fields.FindItem("MI_CRITANAL_MTL_ALLOW_STRESS_N").BaseValue;
                thisEntity.Fields.FindItem("MI_CRITANAL_MTL_A_STRESS_OVR_F").BaseValue = parentEntity.Fields.FindItem("MI_CRITANAL_MTL_A_STRESS_OVR_F").BaseValue;
            }

            // Saved immediately, then reloaded by key from this session and wrapped; this wrapper
            // is the child that gets linked and returned.
            thisEntity.Update(UpdateMode.Immediate);
            Analysis child = EntityWrapper.WrapEntity<Analysis>
                (Entity.ExistingEntity(this.Entity.Session, thisEntity.Key));

            // Predecessor relationships are loaded before the search, and only the first
            // MIR_RBICRAN relationship is used. With none, the child is linked to this analysis
            // only.
            parentEntity.LoadPredecessorRelationships(true);
            RelationshipCollection tempRelCol = parentEntity.Relationships.Find(RelationshipProperty.Family, "MIR_RBICRAN", true);
            if (tempRelCol != null && tempRelCol.Count > 0)
            {
                Entity currEntity = tempRelCol[0].Predecessor;
                RBIComponent comp = EntityWrapper.WrapEntity<RBIComponent>(currEntity);
                comp.Analyses.Add(child);
                comp.Entity.Update();
            }
            // This analysis's Analyses collection gets the child and is updated last, after the
            // child has been saved and attached to its component.
            this.Analyses.Add(child);
            this.Entity.Update();
            return child;            
        }
    }
}
