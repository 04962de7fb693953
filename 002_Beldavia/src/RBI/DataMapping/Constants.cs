/*
 * Maps each DefinedSQL value to a fixed query in the platform's query dialect. Every query takes
 * one argument at its (? :s) placeholder, which DataMapping passes through
 * SharedFunctions.GetRowset. Any value without a case returns null.
 */
namespace Beldavia.RBI.DataMapping
{
    public class Constants
    {
        /// <summary>
        /// Callers read these results by column index, so the SELECT column order is part of the
        /// contract. For example, SelectGroupFromID yields source family, relationship family,
        /// related family, ENTY_KEY and ID at indexes 0 to 4, which is the RelatedEntityDescriber
        /// constructor's argument order.
        /// </summary>
        internal static string GetSelectSQL(DefinedSQL definedSQL)
        {
            switch (definedSQL)
            {
                // Column 2 holds the catalog path of the mapping query, which
                // GetValuePairCollectionArray reads.
                case DefinedSQL.SelectQueryFromQueryKey:
                    return "SELECT [MI_MPPG_QRY].ENTY_KEY \"ENTY_KEY\", [MI_MPPG_QRY].[MI_MPPG_QRY_TARGT_ENTTY_FMLY_C] \"Target Entity Family\", [MI_MPPG_QRY].[MI_MPPG_QRY_QUERY_C] \"Query\" FROM [MI_MPPG_QRY] WHERE [MI_MPPG_QRY].ENTY_KEY = (? :s) ORDER BY [MI_MPPG_QRY].[MI_MPPG_QRY_QUERY_C] Asc";
                case DefinedSQL.SelectPairsFromQueryKey:
                    return "SELECT [MI_CLMND_PR].[MI_CLMND_PR_QUERY_COLUMN_C] \"Query Column\", [MI_CLMND_PR].[MI_CLMD_MPG_TARGET_FIELD_C] \"Target Field\", [MI_MPPG_QRY].ENTY_KEY \"ENTY_KEY\" FROM [MI_MPPG_QRY] JOIN_SUCC [MI_CLMND_PR] ON {MIR_MPG_PR0} WHERE [MI_MPPG_QRY].ENTY_KEY = (? :s)";
                case DefinedSQL.SelectUpdateQueryFromRelatedEntityKey:
                    return "SELECT [MI_MPPG_QRY].ENTY_KEY \"ENTY_KEY\", [MI_DATA_GRP].ENTY_KEY \"ENTY_KEY0\" FROM [MI_DATA_GRP] JOIN_SUCC [MI_MPPG_QRY] ON {MIR_MPG_QRY} WHERE [MI_DATA_GRP].ENTY_KEY = (? :s)";
                // Matches on the group's ID text, not its key.
                case DefinedSQL.SelectGroupFromID:
                    return "SELECT [MI_DATA_GRP].[MI_DATA_GRP_SORCE_ENTTY_FMLY_C] \"Source Entity Family\", [MI_DATA_GRP].[MI_DATA_GRP_RELATIONSHP_FMLY_C] \"Relationship Family\", [MI_DATA_GRP].[MI_DATA_GRP_RELATED_FAMILY_C] \"Related Family\", [MI_DATA_GRP].ENTY_KEY \"ENTY_KEY\", [MI_DATA_GRP].[MI_DATA_GRP_ID_C] \"ID\" FROM [MI_DATA_GRP] WHERE [MI_DATA_GRP].[MI_DATA_GRP_ID_C] = (? :s)";
                // Joins MI_DATA_GRP to itself through MIR_MPG_GRP to list the child groups of the
                // group whose key is given. It keeps the same first five column positions as
                // SelectGroupFromID.
                case DefinedSQL.SelectSubRelatedEntittiesFromRelatedEntityKey:
                    return "SELECT Data_Mapping_Related_Entity1.[MI_DATA_GRP_SORCE_ENTTY_FMLY_C] \"Source Entity Family\", Data_Mapping_Related_Entity1.[MI_DATA_GRP_RELATIONSHP_FMLY_C] \"Relationship Family\", Data_Mapping_Related_Entity1.[MI_DATA_GRP_RELATED_FAMILY_C] \"Related Family\", Data_Mapping_Related_Entity1.ENTY_KEY \"ENTY_KEY\", Data_Mapping_Related_Entity1.[MI_DATA_GRP_ID_C] \"Group ID\", [MI_DATA_GRP].ENTY_KEY \"ENTY_KEY0\" FROM [MI_DATA_GRP] JOIN {MIR_MPG_GRP} ON [MI_DATA_GRP].ENTY_KEY = {MIR_MPG_GRP}.PRED_ENTY_KEY JOIN [MI_DATA_GRP] Data_Mapping_Related_Entity1 ON {MIR_MPG_GRP}.SUCC_ENTY_KEY = Data_Mapping_Related_Entity1.ENTY_KEY WHERE [MI_DATA_GRP].ENTY_KEY = (? :s)";
                default:
                    return null;
            }
        }
    }
}
