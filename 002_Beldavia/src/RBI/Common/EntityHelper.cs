/*
 * Looks up family metadata and runs database queries and updates on behalf of one ApplicationUser
 * that the constructor stores. The user is used for every MetadataReader, Command and Updater the
 * class creates. GetRelationshipKey, GetFamilyID(long) and GetFamilyKey share a one-entry family
 * cache in _currentFamily, so repeated lookups of the same family skip the metadata search.
 * GetLatestSubID builds its query and runs it through GetDataTable. The other methods run queries,
 * save a relationship, or walk an entity's predecessor relationships.
 */
using System;
using Beldavia.Core.Metadata;
using Beldavia.Core.DataManager;
using Beldavia.Core.Security;
using ApplicationUser = Beldavia.Core.Security.ApplicationUser;
namespace Beldavia.RBI.Common
{
    internal class EntityHelper
    {
        /// <summary>
        /// Every command, updater and metadata reader created here runs as this user.
        /// </summary>
        ApplicationUser.ApplicationUser _user;
        /// <summary>
        /// Created in the constructor and re-created on demand by each lookup method if it is ever
        /// null.
        /// </summary>
        MetadataReader _reader;
        /// <summary>
        /// One-entry cache shared by three lookups; a hit is decided only by comparing ID or Key,
        /// not by which family collection the entry came from.
        /// </summary>
        Family _currentFamily;

        public EntityHelper(ApplicationUser.ApplicationUser user)
        {
            _user = user;
            // The field is always null at this point, so the constructor always creates the
            // reader.
            if (_reader == null)
            {
                _reader = MetadataReader.CreateInstance(_user);
            }
        }

        public long GetRelationshipKey(string relId)
        {
            if (_reader == null)
            {
                _reader = MetadataReader.CreateInstance(_user);
            }
            try
            {
                // Searches only when the cached family is missing or has a different ID; calling
                // with the same relId twice in a row costs one search.
                if (_currentFamily == null || _currentFamily.ID != relId)
                {
                    FamilyCollection fams = _reader.RelationshipFamilies.Find(FamilyProperty.ID, relId, true);
                    _currentFamily = fams[0];
                }
                return _currentFamily.Key;
            }
            catch
            {
                // Any exception in the lookup, including one from indexing the search result, is
                // reported as key 0 rather than thrown.
                return 0;
            }
        }

        public void UpdateRelationship(Relationship rel)
        {
            // Each call uses a fresh Updater, so only this one relationship is sent when Update
            // runs.
            Updater upd = new Updater(_user);

            upd.Add(rel);
            upd.Update();
        }

        public string GetFamilyID(long key)
        {
            if (_reader == null)
            {
                _reader = MetadataReader.CreateInstance(_user);
            }
            try
            {
                // Same cache as GetRelationshipKey, but here a hit is tested by Key, and a miss
                // searches the entity families.
                if (_currentFamily == null || _currentFamily.Key != key)
                {
                    FamilyCollection fams = _reader.EntityFamilies.Find(FamilyProperty.Key, key, true);
                    _currentFamily = fams[0];
                }
                return _currentFamily.ID;
            }
            catch
            {
                // A failed lookup returns an empty string, so callers cannot tell a missing family
                // from an error.
                return string.Empty;
            }
        }

        public string GetFamilyID(string sFamName)
        {
            String strSql = string.Empty;
            Beldavia.Core.DataManager.Command cmd = null;
            Beldavia.Core.DataManager.Rowset rs = null;

            string sFamID = string.Empty;

            // Single quotes are doubled before the caption goes into the literal, so a name like
            // Tank's becomes 'Tank''s'; a null name is treated as an empty caption.
            strSql = "select fmly_id from mi_families where fmly_caption_tx = '" + (sFamName ?? string.Empty).Replace("'", "''") + "'";

            cmd = new Command(_user);
            cmd.CommandText = strSql;

            rs = cmd.Execute(RowsetMode.Dynamic);

            // Only the first matching row is used; if several families share the caption, the
            // first row returned wins.
            if (rs.Rows.Count > 0)
            {
                sFamID = System.Convert.ToString(rs.Rows[0][0]);
                return sFamID;
            }
            return string.Empty;

        }

        internal string GetLatestSubID(ApplicationUser.ApplicationUser user, string eventType, string analysisID)
        {
            string sql = "SELECT [MI_MRBIANAL].[MI_CRITANAL_SUB_ID_C] FROM [MI_MRBIANAL] WHERE ([MI_MRBIANAL].[MI_CRITANAL_SUB_ID_C] " +
                "IS NOT NULL AND [MI_MRBIANAL].[MI_CRITANAL_ANAL_TYPE_C] = '{0}' AND [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] = '{1}') " +
                "ORDER BY [MI_MRBIANAL].[MI_CRITANAL_SUB_ID_C] Desc";

            // Both values are null-coalesced and quote-doubled before formatting into the {0} and
            // {1} placeholders.
            System.Data.DataTable dtable = GetDataTable(string.Format(sql,
                (eventType ?? string.Empty).Replace("'", "''"),
                (analysisID ?? string.Empty).Replace("'", "''")));

            // With no previous sub ID for this type and analysis, numbering starts at "001".
            if (dtable == null || dtable.Rows == null || dtable.Rows.Count == 0)
            {
                return "001";
            }

            // The descending sort puts the highest ID first, and that value plus one is padded to
            // three digits; "007" gives "008", while "999" gives "1000" because PadLeft never
            // truncates. A non-numeric value makes int.Parse throw, and nothing here catches it.
            return (int.Parse(dtable.Rows[0][0].ToString()) + 1).ToString().PadLeft(3, '0');
        }


        internal  System.Data.DataTable ExecuteQueryForRelationships(string cmdText, object param1)
        {
            Beldavia.Core.DataManager.Command cmd;
            Beldavia.Core.DataManager.Rowset rs = null;
            System.Data.DataTable dt = null;

            cmd = new Command(_user);

            cmd.CommandText = cmdText;

            // Parameters are derived from cmdText, and only the first one is filled below, so the
            // query must declare at least one parameter.
            cmd.Parameters.Generate();

            if (cmd.Parameters[0].Type == Beldavia.Core.Internals.DataType.Long)
            {
                cmd.Parameters[0].Value = Convert.ToInt64(param1);
            }
            else if (cmd.Parameters[0].Type == Beldavia.Core.Internals.DataType.Text)
            {
                cmd.Parameters[0].Value = param1;
            }

            System.Data.DataSet ds = null;
            try
            {
                rs = cmd.Execute(RowsetMode.Dynamic);

                ds = rs.GetDataSet();
            }
            catch
            {
            }

            // Unlike GetDataTable, an empty first table also yields null, so callers need to check
            // only for null.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                dt = ds.Tables[0];
            }

            return dt;

        }


        public long GetFamilyKey(string FamilyId)
        {
            if (_reader == null)
            {
                _reader = MetadataReader.CreateInstance(_user);
            }
            try
            {
                // Shares the family cache with the other lookups; this path searches entity
                // families by ID.
                if (_currentFamily == null || _currentFamily.ID != FamilyId)
                {
                    FamilyCollection fams = _reader.EntityFamilies.Find(FamilyProperty.ID, FamilyId, true);
                    _currentFamily = fams[0];
                }
                return _currentFamily.Key;
            }
            catch
            {
                return 0;
            }
        }

        internal System.Data.DataTable GetDataTable(string CommandText)
        {

            Command cmd = new Command(_user);

            cmd.CommandText = CommandText;

            // Exceptions from execution propagate here, unlike in ExecuteQueryForRelationships.
            Rowset rs = cmd.Execute(RowsetMode.Static);

            System.Data.DataSet ds = rs.GetDataSet();

            System.Data.DataTable dt = null;

            // Returns the first table even when it has no rows; null only when the DataSet has no
            // tables.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }

            return dt;
        }


        internal Entity GetImplementationPackage(Entity AssetStrategyEntity)
        {
            Entity implPackageEntity = null;
            // Predecessor relationships are loaded first so the collection is populated before the
            // loop reads it.
            AssetStrategyEntity.LoadPredecessorRelationships();

            for (int i = 0; i < AssetStrategyEntity.PredecessorRelationships.Count; i++)
            {
                // The first relationship whose family ID matches this literal is taken; the result
                // is null when none matches.
                if (AssetStrategyEntity.PredecessorRelationships[i].Family.ID == "MIR_IMPLSTR")
                {
                    implPackageEntity = AssetStrategyEntity.PredecessorRelationships[i].Predecessor;
                    break;
                }
            }


            return implPackageEntity;
        }
    }
}
