/*
 * Helpers for data mapping: they load catalog queries by path and compile them, run SQL with
 * positional arguments, and look up family keys and relationship definitions in metadata.
 * GetSelectQuery and GetUpdateQuery follow the same path: catalog item, then GetSql for the stored
 * source, then the query compiler. GetRelationshipDefinition keeps a static cache of successful
 * lookups that all callers share. Error texts come from UIResource, which lazily builds one
 * ResourceManager.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.QueryEngine;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.Export;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.RBI.DataMapping.Common
{
	public class SharedFunctions
	{
	    //Catalog Item Properties
	    public static string CATPROP_QUERY_SOURCE = "Query Source";
		/// <summary>
		/// The cache key is the related family key, the relationship family ID and the entity
		/// family key joined as text. Only found definitions are stored, so a miss rescans every
		/// time.
		/// </summary>
		static readonly Hashtable _definitions = new Hashtable();


	    /// <summary>
	    /// Returns null when no catalog item has the path. The compiled result is cast with as, so
	    /// a source that compiles to something other than a SelectQuery also gives null;
	    /// GetUpdateQuery behaves the same way for UpdateQuery.
	    /// </summary>
	    public static SelectQuery GetSelectQuery(ApplicationUser user, string queryPath)
	    {
	        CatalogManager manager = new CatalogManager(user);
	        CatalogItem query = manager.FindItemByPath(queryPath);
	        if (query == null)
	        {
	            return null;
	        }
	        string selectQuery = GetSql(query);
	        Compiler compiler = new Compiler(MetadataReader.CreateInstance(user));
	        return compiler.CompileQuery(selectQuery) as SelectQuery;
	    }

	    public static UpdateQuery GetUpdateQuery(ApplicationUser user, string queryPath)
	    {
	        CatalogManager manager = new CatalogManager(user);
	        CatalogItem query = manager.FindItemByPath(queryPath);
	        if (query == null)
	        {
	            return null;
	        }
	        string exportedQuery = GetSql(query);
	        Compiler compiler = new Compiler(MetadataReader.CreateInstance(user));
	        return compiler.CompileQuery(exportedQuery) as UpdateQuery;
	    }

	    /// <summary>
	    /// Given a query catalog item, return the source of the query.
	    /// </summary>
	    /// <param name="query"></param>
	    /// <returns></returns>
	    /// <exception cref="Exception">
	    /// If the query does not evaluate to a valid query.
	    /// </exception>
	    public static string GetSql(CatalogItem query)
	    {
	        object queryObj = query.Properties.FindItem(CATPROP_QUERY_SOURCE).Value;
	        // Null and DBNull both count as no source; the exception text gets the item's path
	        // followed by its ID.
	        if ((queryObj != null) && (!Convert.IsDBNull(queryObj)))
	        {
	            return ((string)queryObj);
	        }
	        else
	        {
	            throw new Exception(string.Format(UIResource.InvalidQuery, query.Path + query.ID));
	        }
	    }

	    /// <summary>
	    /// This method will return list of immediate decendent families for a given family.
	    /// </summary>
	    public static Family[] GetSuccessors(EntityFamily family)
	    {
	        // Related relationship families are taken sorted by name, so the result keeps that
	        // order.
	        FamilyCollection relatedFamilies = family.RelatedRelationshipFamilies.Sort(FamilyProperty.Name, true, true);
	        ArrayList _successors = new ArrayList();
	        foreach (Family item in relatedFamilies)
	        {
	            RelationshipFamily relatorFamily = item as RelationshipFamily;
	            foreach (RelationshipDefinition relDef in relatorFamily.Relationships)
	            {
	                // A family is added once, at its first relationship whose predecessor is the
	                // given family; break skips the rest of its relationships.
	                if (relDef.PredecessorFamily.ID == family.ID)
	                {
	                    _successors.Add(item);
	                    break;
	                }
	            }
	        }
	        return (Family[])_successors.ToArray(typeof(Family));

	    }

	    public static Rowset GetRowset(ApplicationUser user, string sql, params object[] pars)
	    {
	        Command cmd = new Command(user);
	        cmd.CommandText = sql;
	        // Because of params, calling with no arguments passes an empty array rather than null,
	        // so parameters are still generated and checked. Only an explicit null skips binding.
	        if (pars != null)
	        {
	            cmd.Parameters.Generate();

	            // Generate counts the placeholders in the SQL. Three placeholders with two
	            // arguments throws the resource message; two placeholders with three arguments
	            // throws ArgumentException. Equal counts bind by position.
	            if (cmd.Parameters.Count > pars.Length)
	            {
	                throw new Exception(string.Format(UIResource.QueryHasTooManyParameters, sql));
	            }
	            else if (cmd.Parameters.Count == pars.Length)
	            {
	                for (int i = 0; i < pars.Length; i++)
	                {
	                    cmd.Parameters[i].Value = pars[i];
	                }
	            }
	            else
	            {
	                throw new ArgumentException(
	                    "Parameter count and argument count do not match for query '" + sql + "'.");
	            }
	        }
	        return cmd.Execute(RowsetMode.NonScrolling);
	    }

	    public static RelationshipDefinition GetRelationshipDefinition(Family entFam, Family relFam, string relationshipFamilyID)
	    {
	        // A related family that is not an entity family returns null without touching the
	        // cache.
	        if (!(relFam is EntityFamily))
	            return null;
	        string key = ((EntityFamily)relFam).Key.ToString() + relationshipFamilyID + entFam.Key.ToString();
	        if (_definitions.ContainsKey(key))
	            return (RelationshipDefinition)_definitions[key];
	        RelationshipDefinitionCollection sucs = ((EntityFamily)relFam).Successors;
	        RelationshipDefinition predDef = null;
	        if (sucs.Count > 0)
	        {
	            foreach (RelationshipDefinition relD in sucs)
	            {
	                // A definition matches only if both its relationship family ID and its
	                // successor family match.
	                if (relD.RelationshipFamily.ID == relationshipFamilyID)
	                {
	                    if (relD.SuccessorFamily == entFam)
	                    {
	                        predDef = relD;
	                        break;
	                    }
	                }
	            }
	        }
	        if (predDef != null)
	        {
	            _definitions[key] = predDef;
	            return predDef;
	        }
	        return null;
	    }
      
	    /// <summary>
	    /// Get familyKey for an enitity family or a relationship family.
	    /// </summary>     
	    /// <param name="user">Application User</param>
	    /// <param name="type">Family TYpe</param>
	    /// <param name="familyID">Family ID</param>
	    /// <returns>family key</returns>
	    public static long GetFamilyKey(ApplicationUser user, FamilyType type, string familyID)
	    {
	        Family family = null;
	        MetadataReader metadataReader = MetadataReader.CreateInstance(user);
	        // Any other family type leaves family null and ends in the exception below.
	        switch (type)
	        {
	            case FamilyType.EntityFamily:
	                family = metadataReader.EntityFamilies.FindItem(familyID);
	                break;
	            case FamilyType.RelationshipFamily:
	                family = metadataReader.RelationshipFamilies.FindItem(familyID);
	                break;
	        }
	        if (family == null)
	        {
	            throw new Exception(UIResource.InvalidFamilyID);
	        }
	        return family.Key;
	    }
	}
    public class UIResource
    {
        /// <summary>
        /// Static fields initialise in textual order, so _lockInstance exists before the strings
        /// below call ResMgr. Moving the strings above it would make lock receive null and throw.
        /// </summary>
        static ResourceManager _resMgr = null;
        private static readonly object _lockInstance = new object();

        private static ResourceManager ResMgr
        {
            get
            {
                if (_resMgr == null)
                {
                    lock (_lockInstance)
                    {
                        if (_resMgr == null)
                        {
                            _resMgr = new ResourceManager(typeof(Beldavia.RBI.DataMapping.Common.UIResource));
                        }
                    }
                }
                return _resMgr;
            }
        }

        #region UIResources
        /// <summary>
        /// These are resolved once, during type initialisation, by key from this type's resources.
        /// </summary>
        public static readonly String InvalidQuery = ResMgr.GetString("1");
        public static readonly String QueryHasTooManyParameters = ResMgr.GetString("2");
        public static readonly String InvalidFamilyID = ResMgr.GetString("3");
        #endregion
    }
}
