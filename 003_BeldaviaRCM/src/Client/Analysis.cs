/*
 * Maps each FMEA node level to its entity family name, the relationship family that links it to
 * its parent, and its child and parent levels, and defines an RCM analysis node that can be
 * created new or loaded from a stored entity. Loading builds the analysis around the entity, loads
 * its functions, queries for directly linked equipment and team members, sets each result's Parent
 * to the analysis, and then loads documents. The search and check methods walk the tree from
 * function through functional failure, failure mode and failure effect down to recommendation.
 * Cloning copies the base node, then clones each function under the new analysis.
 */
using System;
using System.Collections.Generic;
using Beldavia.LookupManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.Params;
using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager.Import;
using Beldavia.Common.Units;
using Beldavia.Common.Units.Converter;
using Beldavia.Common.Gateways.AssetManager;
using Category = Beldavia.RCM.Client.FMEA.Category;
using Criticality = Beldavia.RCM.Client.FMEA.Criticality;
using DetectionType = Beldavia.RCM.Client.FMEA.DetectionType;

namespace Beldavia.RCM.Client
{
    /// <summary>
    /// The lookup tables are filled once by the static constructor before first use and only read
    /// afterwards.
    /// </summary>
    public static class FMEAHierarchy
    {
        /// <summary>
        /// Each level maps to the next level down, and Recommendation maps to None to end the
        /// chain; Team and None are not keys, so GetChild throws KeyNotFoundException for them.
        /// </summary>
        private static Dictionary<NodeType, NodeType> _fmeaChild;
        /// <summary>
        /// Unlike the other tables, this one also lists Team and None; None maps to an empty family
        /// name.
        /// </summary>
        private static Dictionary<NodeType, string> _fmeaFamilies;
        /// <summary>
        /// Analysis maps to an empty name because it is the top level and has no parent
        /// relationship; Team and None are absent, so asking for them throws.
        /// </summary>
        private static Dictionary<NodeType, string> _fmeaRelationships;

        static FMEAHierarchy()
        {
            _fmeaChild = new Dictionary<NodeType, NodeType>();
            _fmeaChild.Add(NodeType.Analysis, NodeType.Equipment);
            _fmeaChild.Add(NodeType.Equipment, NodeType.FailureMode);
            _fmeaChild.Add(NodeType.FailureMode, NodeType.FailureEffect);
            _fmeaChild.Add(NodeType.FailureEffect, NodeType.Recommendation);
            _fmeaChild.Add(NodeType.Recommendation, NodeType.None);

            _fmeaFamilies = new Dictionary<NodeType, string>();
            _fmeaFamilies.Add(NodeType.Analysis, "MI_RCMANALY");
            _fmeaFamilies.Add(NodeType.Equipment, "MI_RCMEQPMT");
            _fmeaFamilies.Add(NodeType.FailureMode, "MI_RCMFMODE");
            _fmeaFamilies.Add(NodeType.FailureEffect, "MI_RCMFEFFT");
            _fmeaFamilies.Add(NodeType.Recommendation, "MI_RECRCM");
            _fmeaFamilies.Add(NodeType.Team, "MI Human Resource");
            _fmeaFamilies.Add(NodeType.None, string.Empty);

            _fmeaRelationships = new Dictionary<NodeType, string>();
            _fmeaRelationships.Add(NodeType.Analysis, string.Empty);
            _fmeaRelationships.Add(NodeType.Equipment, "MIR_HRCMEQP");
            _fmeaRelationships.Add(NodeType.FailureMode, "MIR_HRCMFMD");
            _fmeaRelationships.Add(NodeType.FailureEffect, "MIR_HRCMFEF");
            _fmeaRelationships.Add(NodeType.Recommendation, "MIR_HRCMREC");
        }

        public static string GetEntityFamily(NodeType type)
        {
            // The dictionary indexer throws KeyNotFoundException for any level not added above.
            return _fmeaFamilies[type];
        }

        public static NodeType GetType(string entityFamily)
        {
            // This is a linear, case-sensitive search over the family table, and it returns the
            // first level whose name matches. An empty string matches the None entry, and a null
            // or unknown name matches nothing, so all of these give None.
            foreach (var kvp in _fmeaFamilies)
            {
                if (kvp.Value.Equals(entityFamily))
                {
                    return kvp.Key;
                }
            }

            return NodeType.None;
        }

        public static NodeType GetChild(NodeType type)
        {
            return _fmeaChild[type];
        }

        public static NodeType GetParent(NodeType type)
        {
            // This is a reverse lookup over the child table. For example, GetParent(FailureMode)
            // finds Equipment, whose child is FailureMode. GetParent(Analysis) finds no entry and
            // returns None, while GetParent(None) returns Recommendation because Recommendation's
            // child is None.
            foreach (var kvp in _fmeaChild)
            {
                if (kvp.Value == type)
                {
                    return kvp.Key;
                }
            }

            return NodeType.None;
        }

        internal static string GetRelationshipFamily(NodeType type)
        {
            // Analysis yields an empty string, and Team or None throw KeyNotFoundException.
            return _fmeaRelationships[type];
        }
    }

    public class RCMAnalysis : AnalysisBase
    {
        /// <summary>
        /// This collection holds the top-level function nodes. Children, FindNode, the Has methods
        /// and Clone all read it.
        /// </summary>
        private AnalysisNodeCollection<Function> _functions;

        private RCMAnalysis(EntitySession session)
            : base(session)
        {
            _functions = new AnalysisNodeCollection<Function>();
            GenerateID(null);
        }

        internal RCMAnalysis(Entity entity)
            : base(entity)
        {
            _functions = new AnalysisNodeCollection<Function>();
            GenerateID(null);
        }

        /// <summary>
        /// Each new analysis gets its own EntitySession for the given user.
        /// </summary>
        public static RCMAnalysis CreateNew(ApplicationUser user)
        {
            EntitySession session = new EntitySession(user);

            RCMAnalysis a = new RCMAnalysis(session);

            return a;
        }

        /// <summary>
        /// A fresh session is opened per load, and the entity is bound to it before the shared
        /// loading path runs.
        /// </summary>
        public static RCMAnalysis LoadExisting(ApplicationUser user, long entyKey)
        {
            EntitySession session = new EntitySession(user);
            Entity entity = Entity.ExistingEntity(session, entyKey);

            return LoadExisting(entity);
        }

        internal static RCMAnalysis LoadExisting(Entity entity)
        {
            // Both lists are reused for each query and cleared before each one is built.
            List<string> families = new List<string>();
            List<string> relationships = new List<string>();
            ApplicationUser user = entity.ApplicationUser;
            RCMAnalysis analysis = new RCMAnalysis(entity);

            #region Load functions

            // Functions load first so they are present before the equipment, team and documents.
            Function.LoadAll(analysis);
            #endregion

            #region Load first assets

            // A single command, bound to the entity's session, runs every query in this method.
            Command cmd = new Command(user);
            cmd.Session = entity.Session;

            families.Clear();
            families.Add("MI_RCMANALY");
            families.Add("MI_RCMEQPMT");

            relationships.Clear();
            relationships.Add("MIR_HRCMEQP");
            // The families are listed from the analysis down to the equipment, with the one
            // relationship that joins them, and the query is limited to this analysis's key.
            cmd.CommandText = AnalysisNode.GenerateLeafLevelMetaSQL(families, relationships, entity.Key);

            Rowset rs = cmd.Execute(RowsetMode.ServerSide);
            // Index 1 takes the second entity collection in the rowset, which lines up with the
            // equipment family listed second.
            EntityCollection entities = rs.GetEntities()[1];

            foreach (Entity child in entities)
            {
                Equipment asset = new Equipment(child);
                asset.Parent = analysis;
            }
            #endregion

            #region Load other assets
            // There is one query per asset relationship definition, each joining analysis to
            // equipment through MIR_HRCMEQP and equipment to the definition's predecessor family
            // through MIR_IRCMEQP. In String.Format, the doubled braces become literal braces, so
            // {{{2}}} is written out as {MIR_HRCMEQP}.
            foreach (RelationshipDefinition def in analysis.GetAssetRelationshipDefinitions())
            {
                cmd.CommandText = String.Format("SELECT analy.ENTY_KEY, equip.ENTY_KEY, asset.ENTY_KEY, rel1.ENRL_KEY, rel2.ENRL_KEY " +
                                                        "FROM [{0}] analy " +
                                                        "JOIN_SUCC [{1}] equip ON {{{2}}} rel1 " +
                                                        "JOIN_PRED [{3}] asset ON {{{4}}} rel2 " +
                                                        "WHERE analy.ENTY_KEY={5}"
                                                        , "MI_RCMANALY"
                                                        , "MI_RCMEQPMT"
                                                        , "MIR_HRCMEQP"
                                                        , def.PredecessorFamily.ID
                                                        , "MIR_IRCMEQP"
                                                        , analysis.Entity.Key);
                cmd.Execute(RowsetMode.ServerSide);
            }

            #endregion

            #region Load team
            // Team members follow the same two-family pattern as the equipment, linked through the
            // team membership relationship.
            families.Clear();
            families.Add("MI_RCMANALY");
            families.Add("MI Human Resource");

            relationships.Clear();
            relationships.Add("MIR_HRCMTMMEM");
            cmd.CommandText = AnalysisNode.GenerateLeafLevelMetaSQL(families, relationships, entity.Key);

            rs = cmd.Execute(RowsetMode.ServerSide);
            // Index 1 again selects the second family's entities, here the human resource records.
            entities = rs.GetEntities()[1];

            foreach (Entity child in entities)
            {
                TeamMember member = new TeamMember(child);
                member.Parent = analysis;
            }
            #endregion

            // Documents load last, after all the child nodes are attached.
            analysis.LoadDocuments();

            return analysis;
        }

        public AnalysisNodeCollection<Function> Functions
        {
            get { return _functions; }
        }

        /// <summary>
        /// This is a depth-first search that checks the analysis itself first and returns the first
        /// node whose key matches, or null if none does. Equipment and team member children are not
        /// searched.
        /// </summary>
        public override AnalysisNode FindNode(long entityKey)
        {
            if (entityKey == Entity.Key)
            {
                return this;
            }

            foreach (Function function in Functions)
            {
                if (function.Entity.Key == entityKey)
                {
                    return function;
                }

                foreach (FunctionalFailure functionalFailure in function.FunctionalFailures)
                {
                    if (functionalFailure.Entity.Key == entityKey)
                    {
                        return functionalFailure;
                    }

                    foreach (FailureMode failureMode in functionalFailure.FailureModes)
                    {
                        if (failureMode.Entity.Key == entityKey)
                        {
                            return failureMode;
                        }

                        foreach (FailureEffect failureEffect in failureMode.FailureEffects)
                        {
                            if (failureEffect.Entity.Key == entityKey)
                            {
                                return failureEffect;
                            }

                            foreach (RCMRecommendation recommendation in failureEffect.Recommendations)
                            {
                                if (recommendation.Entity.Key == entityKey)
                                {
                                    return recommendation;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The walk stops at the first failure effect that has any recommendation, so an analysis
        /// with no functions, or with empty branches, returns false.
        /// </summary>
        public override bool HasRecommendations()
        {
            foreach (Function function in Functions)
            {
                foreach (FunctionalFailure functionalFailure in function.FunctionalFailures)
                {
                    foreach (FailureMode failureMode in functionalFailure.FailureModes)
                    {
                        foreach (FailureEffect failureEffect in failureMode.FailureEffects)
                        {
                            if (failureEffect.Recommendations.Count > 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The walk returns true as soon as any failure mode has at least one effect; deeper levels
        /// are not visited.
        /// </summary>
        public override bool HasFailureEffects()
        {
            foreach (Function function in Functions)
            {
                foreach (FunctionalFailure functionalFailure in function.FunctionalFailures)
                {
                    foreach (FailureMode failureMode in functionalFailure.FailureModes)
                    {
                        if (failureMode.FailureEffects.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        protected override List<AnalysisNode> Children
        {
            get
            {
                // The base class's children come first, and the functions are appended after them.
                List<AnalysisNode> children = base.Children;
                children.AddRange(_functions.ConvertToAnalysisNodes());

                return children;
            }
        }

        protected override AnalysisNode CreateNewInstance()
        {
            // The new instance shares this analysis's session rather than opening a new one.
            return new RCMAnalysis(_session);
        }

        public override object Clone()
        {
            // The base clone supplies the new analysis; the functions are then cloned separately
            // below.
            RCMAnalysis clone = (RCMAnalysis)base.Clone();

            foreach (Function function in _functions)
            {
                Function functionClone = function.Clone() as Function;
                // Setting Parent to the clone places each copied function under the new analysis
                // instead of the original.
                functionClone.Parent = clone;
            }

            return clone;
        }
    }
}
