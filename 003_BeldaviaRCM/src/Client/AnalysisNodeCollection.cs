using System.Collections.Generic;
using Beldavia.Core.Internals;

namespace Beldavia.RCM.Client
{
	/// <summary>
	/// Collection of primary analysis members.
	/// </summary>
	/// <typeparam name="NodeType">AnalysisNode type for each item in this collection.</typeparam>
	/// <remarks>
	/// To add or remove items from this collection, use the Add or Remove item. This collection is ARM controlled, so add and remove items 
	/// will control the integrity of the parent/child structure of the collection. NEVER use the BeldaviaCollectionBase or Collection Add 
	/// and Remove method.
	/// </remarks>
    public class AnalysisNodeCollection<NodeType> : BeldaviaTypedCollectionBase<NodeType>
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="AnalysisNodeCollection{NodeType}"/> class.
		/// </summary>
		internal AnalysisNodeCollection()
			: base()
		{ }

        /// <summary>
        /// Add a node to the collection.
        /// </summary>
        /// <param name="node">AnalysisNode to add.</param>
		internal void Add(NodeType node)
        {
            _internalList.Add(node);
        }

        /// <summary>
        /// Remove a node from the collection.
        /// </summary>
        /// <param name="node">AnalysisNode to remove.</param>
        internal void Remove(NodeType node)
        {
			_internalList.Remove(node);
        }

        /// <summary>
        /// Find the node in this collection.
        /// </summary>
        /// <param name="key">Entity key for the analysis node object to find.</param>
        /// <returns>Instance found by the key.  Returns null if nothing is found.</returns>
        public NodeType Find(long key)
        {
            KeyFinder finder = new KeyFinder(key);
            // Matches are found by entity key; keys 0 and long.MinValue are rejected by KeyFinder
            // before the search.
            List<NodeType> matches = Find(finder);
            if (matches.Count == 0)
            {
                return default(NodeType);
            }
            if (matches.Count == 1)
            {
                return matches[0];
            }

            // More than one node with the same key means the tree is broken, so this throws rather
            // than picking one.
            throw new BeldaviaException(string.Format(
                Resources.NODE_FIND_ERROR, typeof(NodeType).ToString(), key));
        }

        /// <summary>
		/// Converts the NodeType AnalysisNodeCollection into a base AnalysisNode collection.
        /// </summary>
        internal List<AnalysisNode> ConvertToAnalysisNodes()
        {
            return (_internalList.ConvertAll<AnalysisNode>(CastToAnalysisNode));
        }

        protected override bool IsReadOnly()
        {
            return false;
        }

        #region Helper Methods
        private static AnalysisNode CastToAnalysisNode(NodeType node)
        {
            return node as AnalysisNode;
        }
        #endregion

        #region Nested Types
        private class KeyFinder : IFinder<NodeType>
		{
			private long _key;

			internal KeyFinder(long key)
			{
				// Key 0 marks an unsaved entity; many new nodes could share it, so looking one up
				// by key is refused.
				if(key == 0)
				{
					throw new BeldaviaException(Resources.FIND_USING_NEW_ENTITY_ERROR);
				}
				if(key == long.MinValue)
				{
					throw new BeldaviaException(Resources.FIND_USING_NEW_ENTITY_ERROR);
				}
				_key = key;
			}	//constructor

			public bool MatchesCriteria(NodeType obj)
			{
				AnalysisNode node = obj as AnalysisNode;

				// Items that are not AnalysisNode never match.
				return node != null && node.Entity.Key == _key;
			}	//method
		}	//class
        #endregion
    }
}
