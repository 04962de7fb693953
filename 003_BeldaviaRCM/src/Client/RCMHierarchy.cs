/*
 * Maps each RCM node type to its entity family, its relationship family and its child type, using
 * three static dictionaries filled once by the static constructor. Lookups by node type use the
 * dictionary indexer, while GetType and GetParent scan the values to answer the reverse question.
 */
using System;
using System.Collections.Generic;

using Beldavia.Core.DataManager;

namespace Beldavia.RCM.Client
{
	public static class RCMHierarchy
	{
        static Dictionary<NodeType, NodeType> _rcmChild;
        static Dictionary<NodeType, String> _rcmFamilies;
        static Dictionary<NodeType, String> _rcmRelationships;

        static RCMHierarchy()
        {
            _rcmChild = new Dictionary<NodeType, NodeType>();
            // The chain runs Analysis, Function, FunctionalFailure, FailureMode, FailureEffect and
            // Recommendation, and None marks its end.
            _rcmChild.Add(NodeType.Analysis, NodeType.Function);
            _rcmChild.Add(NodeType.Function, NodeType.FunctionalFailure);
            _rcmChild.Add(NodeType.FunctionalFailure, NodeType.FailureMode);
            _rcmChild.Add(NodeType.FailureMode, NodeType.FailureEffect);
            _rcmChild.Add(NodeType.FailureEffect, NodeType.Recommendation);
            _rcmChild.Add(NodeType.Recommendation, NodeType.None);

			_rcmFamilies = new Dictionary<NodeType, string>();
			_rcmFamilies.Add(NodeType.Analysis, "MI_RCMANALY");
			_rcmFamilies.Add(NodeType.Function, "MI_RCMFUNCN");
			_rcmFamilies.Add(NodeType.FunctionalFailure, "MI_RCMFFAIL");
			_rcmFamilies.Add(NodeType.FailureMode, "MI_RCMFMODE");
			_rcmFamilies.Add(NodeType.FailureEffect, "MI_RCMFEFFT");
            _rcmFamilies.Add(NodeType.Recommendation, "MI_RECRCM");
            // Team and Equipment have families but no child or relationship entries.
            _rcmFamilies.Add(NodeType.Team, "MI Human Resource");
            _rcmFamilies.Add(NodeType.Equipment, "MI_RCMEQPMT");
            _rcmFamilies.Add(NodeType.None, string.Empty);

			_rcmRelationships = new Dictionary<NodeType, string>();
			_rcmRelationships.Add(NodeType.Analysis, string.Empty);
			_rcmRelationships.Add(NodeType.Function, "MIR_HRCMFNC");
			_rcmRelationships.Add(NodeType.FunctionalFailure, "MIR_HRCMFFL");
			_rcmRelationships.Add(NodeType.FailureMode, "MIR_HRCMFMD");
			_rcmRelationships.Add(NodeType.FailureEffect, "MIR_HRCMFEF");
			_rcmRelationships.Add(NodeType.Recommendation, "MIR_HRCMREC");
        }

		public static string GetEntityFamily(NodeType type)
		{
			// Throws KeyNotFoundException for any type that the static constructor did not add.
			return _rcmFamilies[type];
		}

		public static NodeType GetType(string entityFamily)
		{
			foreach (KeyValuePair<NodeType, string> nodeType in _rcmFamilies)
			{
				// The match is case-sensitive and ordinal, and a family that matches nothing gives
				// None.
				if (nodeType.Value.Equals(entityFamily))
				{
					return nodeType.Key;
				}
			}

			return NodeType.None;
		}

        public static NodeType GetChild(NodeType type)
        {
            // GetChild(Recommendation) returns None, while Team or Equipment throw
            // KeyNotFoundException.
            return _rcmChild[type];
        }

        public static NodeType GetParent(NodeType type)
        {
            // This is a reverse lookup by child value: GetParent(Function) is Analysis,
            // GetParent(Analysis) is None because no entry maps to it, and GetParent(None) is
            // Recommendation.
            foreach (KeyValuePair<NodeType, NodeType> nodeType in _rcmChild)
            {
                if (nodeType.Value == type)
                {
                    return nodeType.Key;
                }
            }

            return NodeType.None;
        }

		internal static string GetRelationshipFamily(NodeType type)
		{
			// Throws KeyNotFoundException for Team, Equipment or None, which have no relationship
			// entry.
			return _rcmRelationships[type];
        }
    }
}
