/*
 * Holds string constants for family IDs, relationship IDs, query text and tab-separated identifier
 * formats, plus a small metadata class. The query strings name families in square brackets and
 * relationships in braces, using several of the IDs defined here. Every query ends open so the
 * caller appends the filter value.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    /// <summary>
    /// Plain data holder with three public fields and no behavior.
    /// </summary>
    public class EntityMetaInfo
    {
        public string RelFamID;
        public string RelatedFamID;
        public bool ExpectOnlyOne;
    }
    /// <summary>
    /// Composite format strings that join labels and values with tabs, one label/value pair per
    /// level, with 3, 4, 5 and 6 placeholders. Example: string.Format(Equipment, "C", "P", "U",
    /// "E") gives "Corporation\tC\tPlant\tP\tUnit\tU\tEquipment\tE".
    /// </summary>
    public class IdentifierStrings
    {
        public const string Corporation = "Corporation\t{0}\tPlant\t{1}\tUnit\t{2}";
        public const string Equipment = "Corporation\t{0}\tPlant\t{1}\tUnit\t{2}\tEquipment\t{3}";
        public const string Component = "Corporation\t{0}\tPlant\t{1}\tUnit\t{2}\tEquipment\t{3}\tComponent\t{4}";
        public const string Damage = "Corporation\t{0}\tPlant\t{1}\tUnit\t{2}\tEquipment\t{3}\tComponent\t{4}\tDamage_Type\t{5}";
    }
    /// <summary>
    /// Each query ends right after "= " or "= '". The caller completes it by appending a key or a
    /// value.
    /// </summary>
    public class Queries
    {
        public const string MASTER_COMPONENT_DRIVING_RISK_ANALYSIS = "SELECT [MI_AR_ANLYS].ENTY_KEY FROM [MI_AR_CMPNT] JOIN {MIR_CMT_ANS} ON [MI_AR_CMPNT].ENTY_KEY = {MIR_CMT_ANS}.PRED_ENTY_KEY JOIN [MI_AR_ANLYS] ON {MIR_CMT_ANS}.SUCC_ENTY_KEY = [MI_AR_ANLYS].ENTY_KEY WHERE [MI_AR_ANLYS].[MI_CRITANAL_EQ_DRIVE_RISK_F] = 'Y' AND [MI_AR_CMPNT].ENTY_KEY = ";
        public const string API_PLAN_COMPONENT_INFO = "SELECT [MI_ARANAL00].ENTY_KEY FROM [MI_ARANAL00] JOIN_SUCC [MI_API_PLAN] ON {MIR_HSINSPLN} WHERE [MI_API_PLAN].ENTY_KEY = ";
        /// <summary>
        /// This string ends inside an opening quote, so the appended component value must be
        /// followed by a closing quote. INSPECTION_EFFECTIVENESS works the same way.
        /// </summary>
        public const string INSPECTION_HISTORIES = "SELECT [MI_AR_I_HSY].[MI_AR_I_HSY_INSP_DATE_C], [MI_AR_I_HSY].ENTY_KEY FROM [MI_ARANAL00] JOIN_SUCC [MI_AR_I_HSY] ON {MIR_HSINSHST} WHERE [MI_ARANAL00].[MI_CRITANAL_COMP_C] = '";
        public const string INSPECTION_EFFECTIVENESS = "SELECT [MI_AR_I_EFS].ENTY_KEY, [MI_AR_I_EFS].[MI_AR_I_EFS_INSPE_DATE_D] FROM [MI_AR_I_EFS] WHERE [MI_AR_I_EFS].[MI_AR_I_EFS_COMPONENT_C] = '";
        public const string APIRBI_ANALYSIS_RBIPLAN_RECOMMENDATION = "SELECT [MI_APIRECOM].ENTY_KEY FROM [MI_ARANAL00] JOIN_SUCC [MI_API_PLAN] JOIN_SUCC [MI_APIRECOM] ON {MI Has Recommendations} ON {MIR_HSINSPLN} WHERE  [MI_ARANAL00].ENTY_KEY  = ";
    }
    /// <summary>
    /// Family IDs used as table names in Queries and as the prefixes of field IDs in the
    /// APIRBITypeHashTables mappings.
    /// </summary>
    public class FamilyIDs
    {
        // family ids
        public const string ANALYSIS = "MI_ARANAL00";
        public const string RECOMMENDATION = "MI_APIRECOM";
        public const string INSPECTION_PLANNING = "MI_API_PLAN";
        public const string INSPECTION_HISTORY = "MI_AR_I_HSY";
        public const string DM_BRITTLE_FRACTURE = "MI_ARBRFRAC";
        public const string DM_CRACKING = "MI_ARCRACKI";
        public const string DAMAGE = "MI_ARDAMEEV";
        public const string DM_EXTERNAL_DAMAGE = "MI_AREXTDAM";
        public const string THINNING_SUPPLIEMENTAL = "MI_AR_T_SPL";
        public const string DM_HTHA = "MI_ARHTHA00";
        public const string DM_MECHANICAL_FATIGUE = "MI_ARMEFATI";
        public const string DM_THINNING_AND_LINING = "MI_ARTHIN00";

        public const string CONSEQUENCE_EVALS = "MI_ARCONEVA";    // Consequence Evaluation

        public const string COMPONENT = "MI_ARBICOMP";

        public const string CMPT_FIN_FAN = "MI_ARBIFFC0";           // Fin Fan
        public const string CMPT_PIPE = "MI_ARPIPCOM";              // Piping
        public const string CMPT_PUMP = "MI_ARBIPCC0";              // Pump
        public const string CMPT_SHELL = "MI_ARBISHC0";             // Pressure Vessel
        public const string CMPT_TANK_BOTTOM = "MI_ARBITBC0";       // Tank Bottom
        /// <summary>
        /// MI_ARBITBCO ends in the letter O, while CMPT_TANK_BOTTOM (MI_ARBITBC0) ends in the digit
        /// zero. The two differ only in that last character.
        /// </summary>
        public const string CMPT_TUBE_BUNDLE = "MI_ARBITBCO";       // Shell and Tube Heat Exchanger

    }
    /// <summary>
    /// Relationship IDs. MIR_HSINSPLN, MIR_HSINSHST and "MI Has Recommendations" appear inside
    /// braces in Queries.
    /// </summary>
    public class RelationshipFamilyIDs
    {
        public const string ANALYSIS_HAS_DAMAGE_MECHANISM = "MIR_HSARBIDME";
        public const string ANALYSIS_HAS_INSPECTION_HISTORY = "MIR_HSINSHST";
        public const string ANALYSIS_HAS_INSPECTION_PLAN = "MIR_HSINSPLN";
        public const string COMPONENT_HAS_ANALYSIS = "MIR_HSARCRAN";
        public const string THINNING_HAS_SUPPLEMENTAL = "MIR_HSSUPEVA";
        public const string HAS_CONSEQUENCE_EVAL = "MIR_HSARCONEVA";
        public const string CIP_HAS_RECOM = "MI Has Recommendations";
    }
}
