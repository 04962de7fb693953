/*
 * Copies values from a source record into target records by running catalog queries named in
 * mapping records. A mapping group links to mapping queries, and each query links to column/field
 * pairs. A query runs with the source entity key, must return at most one row, and each paired
 * column's value is written into the named target field. The creation paths build one new entity
 * per group, save it, link it to the source and then descend into child groups. Update instead
 * fills and runs a separate update query and then walks child groups the same way.
 */
using System;
using System.Text;
using Beldavia.Core.Common;
using Beldavia.Core.DatabaseManager;
using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.Metadata;
using Beldavia.RBI.DataMapping.Common;
using Beldavia.Core.Catalog.Manager;

namespace Beldavia.RBI.DataMapping
{
	public class DataMapping
	{
        /// <summary>
        /// Resolves the group ID to its key through GetGroupInfo, which throws unless exactly one
        /// group matches, and then delegates.
        /// </summary>
        public static void UpdateFieldValuesOfAnEntity(string mappingGroupID, long sourceEntityKey, Entity targetEntity)
        {
            long groupKey = GetGroupKeyFromGroupID(targetEntity.ApplicationUser, mappingGroupID);
            UpdateFieldValuesOfAnEntity(groupKey, sourceEntityKey, targetEntity);
        }

        /// <summary>
        /// For each mapping query under the group, in rowset order, builds the value pairs and
        /// writes them into targetEntity's fields in memory. Nothing is saved here;
        /// CreateBundleEntity calls Update afterwards. When two queries map the same field, the
        /// later query's value overwrites the earlier one.
        /// </summary>
        public static void UpdateFieldValuesOfAnEntity(long mappingGroupKey, long sourceEntityKey, Entity targetEntity)
        {
            //Get the query key.
            long[] queryKeyArray = GetUpdateQueriesFromRelatedEntityKey(targetEntity.ApplicationUser, mappingGroupKey);
            // A group with no mapping queries leaves the target unchanged.
            if (queryKeyArray == null) return;

            foreach (long queryKey in queryKeyArray)
            {
                //Get the pairs collection.
                ValuePairCollection[] vpcArray = GetValuePairCollectionArray(queryKey, sourceEntityKey, targetEntity.ApplicationUser);
                // A query that returns no source row is skipped; the queries after it still run.
                if (vpcArray == null) continue;

                foreach (ValuePairCollection vpc in vpcArray)
                {
                    //Assign the pairs to the target entity.
                    AssignFieldValuesOfAnEntityWithValuePairCollection(vpc, targetEntity);
                }
            }
        }

        /// <summary>
        /// Pairs whose field ID is not on the target entity are skipped without error. A failing
        /// assignment is rethrown with the family ID, query path and inner message.
        /// </summary>
        private static void AssignFieldValuesOfAnEntityWithValuePairCollection(ValuePairCollection vpc, Entity targetEntity)
        {
            foreach (ValuePair vp in vpc)
            {
                DataField df = targetEntity.Fields.FindItem(vp.FieldID);
                if (df != null)
                {
                    try
                    {
                        df.Value = vp.Value;
                    }
                    catch (Exception x)
                    {
                        throw new Exception(string.Format(UIResource.AssignmentError, df.MetadataField.Family.ID, vpc.QueryPath, x.Message), x);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the key is 0 or the source query finds no row; otherwise it returns an
        /// array holding exactly one collection. The mapping query record gives a catalog path, the
        /// path gives SQL, and that SQL runs with sourceEntityKey as its only argument.
        /// </summary>
        public static ValuePairCollection[] GetValuePairCollectionArray(long mappingQueryKey, long sourceEntityKey, ApplicationUser user)
        {
            if (mappingQueryKey == 0) return null;
            // The row's columns are ENTY_KEY, target family and query path, so index 2 below is
            // the path.
            Rowset rowTable = SharedFunctions.GetRowset(user, Constants.GetSelectSQL(DefinedSQL.SelectQueryFromQueryKey), mappingQueryKey);

            ValuePairCollection[] vpcArray;
            CatalogManager cm = new CatalogManager(user);
            Rowset resultRowset = null;

            {
                ValuePairCollection vpc;
                
                //Get the query SQL.
                string queryPath = System.Convert.ToString(rowTable.Rows[0][2]);
                CatalogItem cItem = cm.FindItemByPath(queryPath);
                // An unknown catalog path stops the run before any SQL is executed.
                if (cItem == null) throw new Exception(string.Format(UIResource.InvalidQuery, queryPath));

                string getValueQuerySQL = SharedFunctions.GetSql(cItem);

                //Get the column field pairs.
                Rowset rowTable2 = SharedFunctions.GetRowset(user, Constants.GetSelectSQL(DefinedSQL.SelectPairsFromQueryKey), mappingQueryKey);
                // A query with no column/field pairs is treated as a configuration error rather
                // than an empty result.
                if (rowTable2.Rows.Count == 0) throw new Exception(string.Format(UIResource.NoColumnFieldPairsDefined, queryPath));

                //Get values of the columns.
                try
                {
                    // The source key is the single argument, so the catalog query must declare
                    // exactly one parameter.
                    resultRowset = SharedFunctions.GetRowset(user, getValueQuerySQL, sourceEntityKey);
                }
                catch (Exception e)
                {
                    // The parameter-count failure is rethrown with the query's path; any other
                    // failure is rethrown as it is.
                    if (e.Message.StartsWith("Parameter count and argument count do not match"))
                    {
                        throw new Exception(string.Format("Query '{0}' did not accept one parameter.", queryPath), e);
                    }
                    throw;
                }
                // Returning null here lets UpdateFieldValuesOfAnEntity skip this query and
                // continue with the others.
                if (resultRowset == null || resultRowset.Rows.Count == 0) return null;
                // Several rows would give several values for one field, so that case throws
                // instead of choosing one.
                if (resultRowset.Rows.Count > 1) throw new Exception(string.Format(UIResource.QueryReturnsMoreThanOneRow, queryPath));

                vpcArray = new ValuePairCollection[1];

                vpc = new ValuePairCollection(queryPath);
                // Each pair row gives (query column, target field). For example, a row ("Cost",
                // "F1") adds ValuePair("F1", value of column "Cost" in result row 0).
                for (int i = 0; i < rowTable2.Rows.Count; i++)
                {
                    string queryColumnName = System.Convert.ToString(rowTable2.Rows[i][0]);
                    string fieldIDName = System.Convert.ToString(rowTable2.Rows[i][1]);

                    vpc.Add(new ValuePair(fieldIDName, resultRowset.Rows[0].GetValue(queryColumnName)));
                }
                vpcArray[0] = vpc;
            }            

            return vpcArray;
        }

        private static long[] GetUpdateQueriesFromRelatedEntityKey(ApplicationUser user, long relatedEntityKey)
        {
            return GetQueryKeysFromGroupKey(user, relatedEntityKey, Constants.GetSelectSQL(DefinedSQL.SelectUpdateQueryFromRelatedEntityKey));
        }

        /// <summary>
        /// Converts column 0 of every row to long. Returns null, not an empty array, when there are
        /// no rows.
        /// </summary>
        private static long[] GetQueryKeysFromGroupKey(ApplicationUser user, long relatedEntityKey, string sql)
        {
            Rowset rowset = SharedFunctions.GetRowset(user, sql, relatedEntityKey);
            if (rowset == null || rowset.Rows.Count == 0) return null;
            long[] ids = new long[rowset.Rows.Count];
            for (int i = 0; i < rowset.Rows.Count; i++)
            {
                ids[i] = System.Convert.ToInt64(rowset.Rows[i][0]);
            }
            return ids;
        }

        public static Entity[] CreateEntityBasedOnDataMapping(ApplicationUser user, long sourceEntityKey, string dataMappingGroupID)
        {
            return CreateBundleEntity(user, sourceEntityKey, dataMappingGroupID, false);
        }

        /// <summary>
        /// The same path as CreateEntityBasedOnDataMapping, but with the relationship check in
        /// CreateBundleEntity switched on.
        /// </summary>
        public static Entity[] CreateAnalysisAndOnlyCreateRelatedEntitiesForSubsequentialAnalysis(ApplicationUser user, long sourceEntityKey, string dataMappingGroupID)
        {
            return CreateBundleEntity(user, sourceEntityKey, dataMappingGroupID, true);
        }

        /// <summary>
        /// Without the flag, the whole tree of child groups is created. With the flag, child groups
        /// are created only if the source already has a successor relationship of the group's
        /// relationship family; otherwise only the top entity is created.
        /// </summary>
        private static Entity[] CreateBundleEntity(ApplicationUser user, long sourceEntityKey, string dataMappingGroupID, bool applyRBIEvergreenLogic)
        {
            RelatedEntityDescriber red = CreateRedFromGroupID(user, dataMappingGroupID);

            Entity sourceEntity = Entity.ExistingEntity(user, sourceEntityKey);

            bool notRecursive = false;

            if (applyRBIEvergreenLogic)
            {
                // Successor relationships must be loaded before Find can see the existing links.
                sourceEntity.LoadSuccessorRelationships(true);

                RelationshipCollection relColl = sourceEntity.Relationships.Find((RelationshipProperty)RelationshipProperty.RelationshipFamilyID, red.RelationshipFamilyID, true);

                if (relColl == null || relColl.Count == 0)
                {
                    notRecursive = true;
                }
                
            }

            return CreateBundleEntity(sourceEntity, red, notRecursive);
        }

        /// <summary>
        /// Builds the describer from columns 0 to 4 of the single SelectGroupFromID row.
        /// </summary>
        private static RelatedEntityDescriber CreateRedFromGroupID(ApplicationUser user, string dataMappingGroupID)
        {
            Rowset rowset = GetGroupInfo(user, dataMappingGroupID);

            RelatedEntityDescriber red = new RelatedEntityDescriber(
                System.Convert.ToString(rowset.Rows[0][0]),
                System.Convert.ToString(rowset.Rows[0][1]),
                System.Convert.ToString(rowset.Rows[0][2]),
                System.Convert.ToInt64(rowset.Rows[0][3]),
                System.Convert.ToString(rowset.Rows[0][4])
                );

            return red;
        }

        /// <summary>
        /// Column 3 is the group's ENTY_KEY.
        /// </summary>
        private static long GetGroupKeyFromGroupID(ApplicationUser user, string dataMappingGroupID)
        {
            Rowset rowset = GetGroupInfo(user, dataMappingGroupID);

            return System.Convert.ToInt64(rowset.Rows[0][3]);
        }

        private static Rowset GetGroupInfo(ApplicationUser user, string dataMappingGroupID)
        {
            Rowset rowset = SharedFunctions.GetRowset(user, Constants.GetSelectSQL(DefinedSQL.SelectGroupFromID), dataMappingGroupID);
            
            // A missing ID and a duplicated ID both throw the same not-found message.
            if (rowset.Rows.Count != 1) throw new Exception(string.Format(UIResource.DataMappingRelatedEntityNotFound, dataMappingGroupID));

            return rowset;
        }

        /// <summary>
        /// Creates an entity for each child group of parentDataMappingGroupKey. Here sourceEntity
        /// is the entity just created for the parent group, so every child maps from its parent and
        /// the tree is built depth-first. Children are always created with recursion enabled.
        /// </summary>
        private static void CreateBundleEntity(Entity sourceEntity, long parentDataMappingGroupKey)
        {
            ApplicationUser user = sourceEntity.ApplicationUser;
            Rowset rowset = SharedFunctions.GetRowset(user, Constants.GetSelectSQL(DefinedSQL.SelectSubRelatedEntittiesFromRelatedEntityKey), parentDataMappingGroupKey);

            if (rowset.Rows.Count == 0) return;

            for (int i = 0; i < rowset.Rows.Count; i++)
            {
                RelatedEntityDescriber red = new RelatedEntityDescriber(
                    System.Convert.ToString(rowset.Rows[i][0]),
                    System.Convert.ToString(rowset.Rows[i][1]),
                    System.Convert.ToString(rowset.Rows[i][2]),
                    System.Convert.ToInt64(rowset.Rows[i][3]),
                    System.Convert.ToString(rowset.Rows[i][4])
                    );

                // A family mismatch throws after any earlier sibling entities have already been
                // saved and linked.
                if (red.SourceFamilyID != sourceEntity.Family.ID)
                    throw new Exception(string.Format(UIResource.SourceEntityFamilyNotMatch, red.SourceFamilyID));

                CreateBundleEntity(sourceEntity, red, false);
            }
        }

        /// <summary>
        /// Creates one entity of the related family, fills it from sourceEntity through the group's
        /// mapping queries, saves it, links it, and optionally recurses. The returned array holds
        /// only this entity, not the descendants created during recursion.
        /// </summary>
        private static Entity[] CreateBundleEntity(Entity sourceEntity, RelatedEntityDescriber red, bool notRecursive)
        {
            ApplicationUser user = sourceEntity.ApplicationUser;
            long relatedeFamilyKey = SharedFunctions.GetFamilyKey(user, FamilyType.EntityFamily, red.RelatedEntityFamilyID);

            Entity newEntity = Entity.NewEntity(user, relatedeFamilyKey);
            // red.EntityKey is the group key, which UpdateFieldValuesOfAnEntity uses to find the
            // group's mapping queries.
            UpdateFieldValuesOfAnEntity(red.EntityKey, sourceEntity.Key, newEntity);
            newEntity.Update();

            LinkRelatedEntity(sourceEntity, newEntity, red.RelationshipFamilyID);

            if (!notRecursive)
            {
                // Children run their mapping queries against newEntity.Key, not against the
                // original source.
                CreateBundleEntity(newEntity, red.EntityKey);
            }
            return new Entity[] { newEntity };
        }

        /// <summary>
        /// Looks up the group's mapping queries by group ID and starts RecursiveUpdate from the
        /// first one returned. It throws when the group has none.
        /// </summary>
        public static void Update(ApplicationUser user, long sourceEntityKey, long targetEntityKey, string dataMappingGroupID)
        {
            string sql = "SELECT"
                + " [MI_MPPG_QRY].ENTY_KEY"
                + " FROM [MI_DATA_GRP]"
                + " JOIN_SUCC [MI_MPPG_QRY] ON {MIR_MPG_QRY}"
                + " WHERE [MI_DATA_GRP].[MI_DATA_GRP_ID_C] = (? :s)";
            Rowset rowset = SharedFunctions.GetRowset(user, sql, dataMappingGroupID);

            if (rowset.Rows.Count < 1)
                throw new Exception(string.Format(UIResource.DataMappingRelatedEntityNotFound, dataMappingGroupID));

            // RecursiveUpdate receives a mapping query key here, even though its parameter is
            // named dataMappingGroupKey.
            RecursiveUpdate(user, sourceEntityKey, targetEntityKey, System.Convert.ToInt64(rowset.Rows[0][0].ToString()));
        }

        /// <summary>
        /// Loads the mapping query record and resolves two catalog queries: a value query run with
        /// the source key and an update query run with the target key. The update query's other
        /// parameters are filled from the value row through the MIR_MPG_PR0 column/field pairs, and
        /// then it runs once. Afterwards the same process repeats for the first mapping query of
        /// each child group.
        /// </summary>
        private static void RecursiveUpdate(ApplicationUser user, long sourceEntityKey, long targetEntityKey, long dataMappingGroupKey)
        {
            Entity entity = Entity.ExistingEntity(user, dataMappingGroupKey);

            string queryPath = entity.Fields.FindItem("MI_MPPG_QRY_QUERY_C").Value.ToString();
            string updateQueryPath = entity.Fields.FindItem("MI_MPPG_QRY_TAR_UPDAT_QUERY_C").Value.ToString();

            CatalogManager cm = new CatalogManager(user);
            CatalogItem cItem = cm.FindItemByPath(queryPath);
            string getValueQuerySQL = SharedFunctions.GetSql(cItem);

            cItem = cm.FindItemByPath(updateQueryPath);
            string getUpdateValueQuerySQL = SharedFunctions.GetSql(cItem);

            Command getValueCommand = new Command(user);
            Command getUpdateValueCommand = new Command(user);

            getValueCommand.CommandText = getValueQuerySQL;
            getValueCommand.Parameters.Generate();

            getUpdateValueCommand.CommandText = getUpdateValueQuerySQL;
            getUpdateValueCommand.Parameters.Generate();
            // The value query must take exactly one parameter (ENTY_KEY) and the update query must
            // take more than one. For example, an update query with 3 parameters needs exactly 2
            // linked pairs at the count check below.
            if (getValueCommand.Parameters.Count == 1 && getUpdateValueCommand.Parameters.Count > 1 )
            {
                getValueCommand.Parameters.FindItem("ENTY_KEY").Value = sourceEntityKey;
                Rowset rowset = (Rowset)getValueCommand.Execute(RowsetMode.ReturnAllRowsets);
                // When there are zero or several source rows, this query's update is skipped
                // without error, but child groups below are still processed.
                if (rowset.Rows.Count == 1)
                {
                    getUpdateValueCommand.Parameters.FindItem("ENTY_KEY").Value = targetEntityKey;

                    entity.LoadSuccessorRelationships();
                    EntityCollection entityCollection = entity.SuccessorRelationships.Find((RelationshipProperty)RelationshipProperty.RelationshipFamilyID, "MIR_MPG_PR0").SuccessorCollection();
                    // Every update parameter except ENTY_KEY must have exactly one linked pair.
                    if (entityCollection.Count == (getUpdateValueCommand.Parameters.Count - 1))
                    {
                        foreach (Entity relatedEntity in entityCollection)
                        {
                            string queryColumnName = relatedEntity.Fields.FindItem("MI_CLMND_PR_QUERY_COLUMN_C").Value.ToString();
                            string targetFieldName = relatedEntity.Fields.FindItem("MI_CLMD_MPG_TARGET_FIELD_C").Value.ToString();
                            // A null value throws CANNOT_MAP_NULL, while DBNull leaves that
                            // parameter at whatever value Generate gave it.
                            if (rowset.Rows[0].GetValue(queryColumnName)!= null)
                            {
                                if ( rowset.Rows[0].GetValue(queryColumnName)!=System.DBNull.Value )
                                {
                                    getUpdateValueCommand.Parameters.FindItem(targetFieldName).Value = rowset.Rows[0].GetValue(queryColumnName);
                                }
                            }
                            else { throw new Exception( string.Format(UIResource.ResMgr.GetString("CANNOT_MAP_NULL"), targetFieldName) );}
                        }
                        getUpdateValueCommand.ExecuteUpdate();
                    }
                    else { throw new Exception(UIResource.ResMgr.GetString("NOT_EVERYTHING_MAPPED") + UIResource.ResMgr.GetString("NOT_EVERYTHING_MAPPED_HDR")); }
                }
            }
            else { throw new Exception(UIResource.ParameterError); }

            // Walks from the query record back to its group through MIR_MPG_QRY, then to child
            // groups through MIR_MPG_GRP. For each child group it takes the first linked query and
            // recurses with the same source and target keys.
            entity.LoadPredecessorRelationships(false);
            Entity queryEntityWithSameKey = entity.PredecessorRelationships.Find((RelationshipProperty)RelationshipProperty.RelationshipFamilyID, "MIR_MPG_QRY").PredecessorCollection()[0];
            queryEntityWithSameKey.LoadSuccessorRelationships(false);
            EntityCollection bundleGroupEntityCollection = queryEntityWithSameKey.SuccessorRelationships.Find((RelationshipProperty)RelationshipProperty.RelationshipFamilyID, "MIR_MPG_GRP").SuccessorCollection();
            foreach (Entity subDataMappingGroup in bundleGroupEntityCollection)
            {
                subDataMappingGroup.LoadSuccessorRelationships(false);
                Entity subQueryEntity = subDataMappingGroup.SuccessorRelationships.Find((RelationshipProperty)RelationshipProperty.RelationshipFamilyID, "MIR_MPG_QRY").SuccessorCollection()[0];
                RecursiveUpdate(user, sourceEntityKey, targetEntityKey, subQueryEntity.Key);
            }
        }

        /// <summary>
        /// Finds the relationship definition for the given relationship family between the two
        /// families, then stores the link through BulkDataFormGrid.SaveRelationship.
        /// </summary>
        private static void LinkRelatedEntity(Entity sourceEntity, Entity newEntity, string relationshipFamilyID)
        {
            RelationshipDefinition relDef = SharedFunctions.GetRelationshipDefinition(newEntity.Family, sourceEntity.Family, relationshipFamilyID);

            Beldavia.Registry.Datasheet.UI.BulkDataFormGrid.SaveRelationship(sourceEntity, relDef, newEntity);
        }
	}
}
