/*
 * Wraps an entity so that each of its fields can be read and written as a typed property of this
 * class. Each property's DataFieldProperty attribute names a field ID, and the getter and setter
 * use that same ID. Getters read through EntityWrapper helper methods that take the field ID, and
 * setters assign directly into base.Entity.Fields. The class keeps no values of its own, so every
 * get and set works on the wrapped entity at the moment of the call.
 */
using Beldavia.Core.DataManager;
using Beldavia.Core.Utility;
using Beldavia.Core.DataManager.ObjectModel;
namespace Beldavia.RBI.Common
{
    /// <summary>
    /// The class has no fields: two wrappers over the same entity see each other's writes, and a
    /// value read after a set is the value now held by the entity field.
    /// </summary>
    public class PotentialDegradationMechanism : EntityWrapper
    {
        /// <summary>
        /// The attribute string, the getter's ID and the setter's ID must be the same literal;
        /// changing only one makes the attribute mapping and the property work on different fields.
        /// </summary>
        [DataFieldProperty("MI_PTDEMECH_ATTR_1_IMP_CRI_C")]
        public string Attribute1ImpactingCriticality
        {
            get
            {
                // The base helper turns the stored field value into a string, so how an empty
                // field reads is decided there and not here.
                return base.GetStringValue("MI_PTDEMECH_ATTR_1_IMP_CRI_C");
            }
            set
            {
                // The setter stores value unchanged, null included, with no trimming or validation
                // before it reaches the field.
                base.Entity.Fields["MI_PTDEMECH_ATTR_1_IMP_CRI_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_ATTR_2_IMP_CRI_C")]
        public string Attribute2ImpactingCriticality
        {
            // Same pattern as Attribute1ImpactingCriticality; the numbered criticality properties
            // differ only in the field ID literal.
            get
            {
                return base.GetStringValue("MI_PTDEMECH_ATTR_2_IMP_CRI_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_ATTR_2_IMP_CRI_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_ATTR_3_IMP_CRI_C")]
        public string Attribute3ImpactingCriticality
        {
            // Third of the numbered criticality properties; only the digit in the field ID
            // separates it from the others.
            get
            {
                return base.GetStringValue("MI_PTDEMECH_ATTR_3_IMP_CRI_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_ATTR_3_IMP_CRI_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_ATTR_4_IMP_CRI_C")]
        public string Attribute4ImpactingCriticality
        {
            // Last of the four numbered criticality properties; a fifth would need a new property
            // and attribute, since nothing here indexes them.
            get
            {
                return base.GetStringValue("MI_PTDEMECH_ATTR_4_IMP_CRI_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_ATTR_4_IMP_CRI_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_COMM_TX")]
        public string Comments
        {
            // Free text is stored as given by the setter and returned through the same string
            // helper as the coded fields.
            get
            {
                return base.GetStringValue("MI_PTDEMECH_COMM_TX");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_COMM_TX"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CONSE_1_C")]
        public string Consequence1
        {
            // The six Consequence properties are separate fields whose number lives only in the ID
            // literal, so code that needs all six must name each property.
            get
            {
                return base.GetStringValue("MI_PTDEMECH_CONSE_1_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CONSE_1_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CONSE_2_C")]
        public string Consequence2
        {
            get
            {
                return base.GetStringValue("MI_PTDEMECH_CONSE_2_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CONSE_2_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CONSE_3_C")]
        public string Consequence3
        {
            get
            {
                // Consequence3 follows the same read and write path as Consequence1; keep the
                // digit in the attribute and both IDs in step when editing.
                return base.GetStringValue("MI_PTDEMECH_CONSE_3_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CONSE_3_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CONSE_4_C")]
        public string Consequence4
        {
            get
            {
                return base.GetStringValue("MI_PTDEMECH_CONSE_4_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CONSE_4_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CONSE_5_C")]
        public string Consequence5
        {
            get
            {
                // Consequence5 and Consequence6 complete the numbered set; there is no bound check
                // because each is a fixed field ID.
                return base.GetStringValue("MI_PTDEMECH_CONSE_5_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CONSE_5_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CONSE_6_C")]
        public string Consequence6
        {
            get
            {
                return base.GetStringValue("MI_PTDEMECH_CONSE_6_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CONSE_6_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CON_EVAL_USED_1_C")]
        public string ConsequenceEvalUsed1
        {
            // The six ConsequenceEvalUsed properties form a second numbered set built the same
            // way, one fixed field ID per number.
            get
            {
                return base.GetStringValue("MI_PTDEMECH_CON_EVAL_USED_1_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CON_EVAL_USED_1_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CON_EVAL_USED_2_C")]
        public string ConsequenceEvalUsed2
        {
            get
            {
                return base.GetStringValue("MI_PTDEMECH_CON_EVAL_USED_2_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CON_EVAL_USED_2_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CON_EVAL_USED_3_C")]
        public string ConsequenceEvalUsed3
        {
            get
            {
                // Same string read and direct write as the other numbered evaluation properties,
                // using the third field ID.
                return base.GetStringValue("MI_PTDEMECH_CON_EVAL_USED_3_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CON_EVAL_USED_3_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CON_EVAL_USED_4_C")]
        public string ConsequenceEvalUsed4
        {
            get
            {
                return base.GetStringValue("MI_PTDEMECH_CON_EVAL_USED_4_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CON_EVAL_USED_4_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CON_EVAL_USED_5_C")]
        public string ConsequenceEvalUsed5
        {
            get
            {
                return base.GetStringValue("MI_PTDEMECH_CON_EVAL_USED_5_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CON_EVAL_USED_5_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CON_EVAL_USED_6_C")]
        public string ConsequenceEvalUsed6
        {
            get
            {
                // Sixth and last of the evaluation-used set; no property here links it to
                // Consequence6 beyond the shared digit in the names.
                return base.GetStringValue("MI_PTDEMECH_CON_EVAL_USED_6_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CON_EVAL_USED_6_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CONS_EVAL_C")]
        public string ConsequencesEvaluated
        {
            get
            {
                // A single string field, read and written the same way as the numbered sets above.
                return base.GetStringValue("MI_PTDEMECH_CONS_EVAL_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CONS_EVAL_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CORP_SME_RES_C")]
        public string CorporateSMEResponsible
        {
            get
            {
                // A string field; the value is stored as written, so any allowed values are
                // enforced elsewhere, if at all.
                return base.GetStringValue("MI_PTDEMECH_CORP_SME_RES_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CORP_SME_RES_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CORP_STAN_F")]
        public bool CorporateStandard
        {
            // This is the one bool property. GetBooleanValueUseDefault supplies a value when the
            // field is empty, so the getter returns a bool instead of an empty string.
            get
            {
                return base.GetBooleanValueUseDefault("MI_PTDEMECH_CORP_STAN_F");
            }
            set
            {
                // The bool is boxed into the field's Value; the base default applies only to
                // reading, so a value set here is returned as it was set.
                base.Entity.Fields["MI_PTDEMECH_CORP_STAN_F"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_CRI_CAL_METH_C")]
        public string CriticalityCalculationMethodology
        {
            get
            {
                // String read and direct write on its own field ID, as in the properties above.
                return base.GetStringValue("MI_PTDEMECH_CRI_CAL_METH_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_CRI_CAL_METH_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_DEG_MECH_C")]
        public string DegradationMechanism
        {
            get
            {
                // DegradationMechanism and DegradationMechanismDescription are separate fields;
                // setting one never changes the other.
                return base.GetStringValue("MI_PTDEMECH_DEG_MECH_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_DEG_MECH_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_DEG_MECH_DESC_C")]
        public string DegradationMechanismDescription
        {
            get
            {
                return base.GetStringValue("MI_PTDEMECH_DEG_MECH_DESC_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_DEG_MECH_DESC_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_DEG_MECH_ID_C")]
        public string DegrdationMechanismID
        {
            // The property name DegrdationMechanismID is what callers bind to, so renaming it
            // would break them even though the field ID would stay the same.
            get
            {
                return base.GetStringValue("MI_PTDEMECH_DEG_MECH_ID_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_DEG_MECH_ID_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_DM_EVAL_USED_C")]
        public string DMEvaluationUsed
        {
            get
            {
                // String read through the base helper; the setter writes to the same ID.
                return base.GetStringValue("MI_PTDEMECH_DM_EVAL_USED_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_DM_EVAL_USED_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_DM_METH_C")]
        public string DMMethodology
        {
            get
            {
                // Same pass-through pattern on its own field ID.
                return base.GetStringValue("MI_PTDEMECH_DM_METH_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_DM_METH_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_1_CODE_CHR")]
        public string EnterpriseSupport1Code
        {
            // The enterprise support field IDs use a different prefix from the rest of the class,
            // so copying a neighbouring property as a template needs the whole literal changed,
            // not just the digit.
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_1_CODE_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_1_CODE_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_1_DESCR_CHR")]
        public string EnterpriseSupport1Description
        {
            // Each number has a Code and a Description property bound to separate fields, so
            // updating a code does not refresh its description.
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_1_DESCR_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_1_DESCR_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_2_CODE_CHR")]
        public string EnterpriseSupport2Code
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_2_CODE_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_2_CODE_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_2_DESCR_CHR")]
        public string EnterpriseSupport2Description
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_2_DESCR_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_2_DESCR_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_3_CODE_CHR")]
        public string EnterpriseSupport3Code
        {
            get
            {
                // Third code and description pair; same read and write path as pairs one and two.
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_3_CODE_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_3_CODE_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_3_DESCR_CHR")]
        public string EnterpriseSupport3Description
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_3_DESCR_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_3_DESCR_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_4_CODE_CHR")]
        public string EnterpriseSupport4Code
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_4_CODE_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_4_CODE_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_4_DESCR_CHR")]
        public string EnterpriseSupport4Description
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_4_DESCR_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_4_DESCR_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_5_CODE_CHR")]
        public string EnterpriseSupport5Code
        {
            get
            {
                // Pairs five to eight repeat the same shape, and only the digit in each field ID
                // differs.
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_5_CODE_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_5_CODE_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_5_DESCR_CHR")]
        public string EnterpriseSupport5Description
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_5_DESCR_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_5_DESCR_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_6_CODE_CHR")]
        public string EnterpriseSupport6Code
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_6_CODE_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_6_CODE_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_6_DESCR_CHR")]
        public string EnterpriseSupport6Description
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_6_DESCR_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_6_DESCR_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_7_CODE_CHR")]
        public string EnterpriseSupport7Code
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_7_CODE_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_7_CODE_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_7_DESCR_CHR")]
        public string EnterpriseSupport7Description
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_7_DESCR_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_7_DESCR_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_8_CODE_CHR")]
        public string EnterpriseSupport8Code
        {
            get
            {
                // Eighth and last code field, paired by number with EnterpriseSupport8Description.
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_8_CODE_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_8_CODE_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_REF_TABLES_ENTER_SUPPO_8_DESCR_CHR")]
        public string EnterpriseSupport8Description
        {
            get
            {
                return base.GetStringValue("MI_REF_TABLES_ENTER_SUPPO_8_DESCR_CHR");
            }
            set
            {
                base.Entity.Fields["MI_REF_TABLES_ENTER_SUPPO_8_DESCR_CHR"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_METH_TP_C")]
        public string MethodologyType
        {
            get
            {
                // A string field read and written like the others on its own ID.
                return base.GetStringValue("MI_PTDEMECH_METH_TP_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_METH_TP_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_PTDEMECH_STATU_C")]
        public string Status
        {
            get
            {
                // Stored as a plain string; the setter performs no state-change checks, so any
                // string is accepted and written to the field.
                return base.GetStringValue("MI_PTDEMECH_STATU_C");
            }
            set
            {
                base.Entity.Fields["MI_PTDEMECH_STATU_C"].Value = value;
            }
        }

    }
}
