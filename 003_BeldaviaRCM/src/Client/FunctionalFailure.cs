/*
 * Represents a functional failure under a Function and owns that failure's failure modes. Setting
 * Parent moves the node between Function.FunctionalFailures collections, so the child and parent
 * links stay paired. LoadAll reads every functional failure under an ancestor in one rowset and
 * attaches each to its function by key. It then hands the same ancestor to FailureMode.LoadAll for
 * the next level. LoadExisting does the same for a single entity and then loads its documents. The
 * Clone methods rebuild the subtree under the copy.
 */
using System;
using System.Collections.Generic;

using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.RCM.Client
{
	public class FunctionalFailure : AnalysisNode
	{
		private Function _parent;

		private AnalysisNodeCollection<FailureMode> _failureModes;

		private FunctionalFailure(EntitySession session) : base(session)
		{
			this._failureModes = new AnalysisNodeCollection<FailureMode>();
		}

		internal FunctionalFailure(Entity entity) : base(entity)
		{
			this._failureModes = new AnalysisNodeCollection<FailureMode>();
		}

		internal override AnalysisNode Parent
		{
			get { return this._parent; }
			set
			{
				// Removing the node from the old parent first keeps it in exactly one
				// FunctionalFailures collection; a null value only detaches it.
				if (this._parent != null)
				{
					this._parent.FunctionalFailures.Remove(this);
				}

				// The cast throws InvalidCastException for a non-null parent that is not a
				// Function.
				this._parent = (Function)value;

				if (this._parent != null)
				{
					this._parent.FunctionalFailures.Add(this);
				}

				// The base setter runs last, after both collections have been updated.
				base.Parent = value;
			}
		}

		public AnalysisNodeCollection<FailureMode> FailureModes
		{
			get { return _failureModes; }
		}

		public static FunctionalFailure CreateNew(Function parent)
		{
			FunctionalFailure functionalFailure = new FunctionalFailure(parent.Entity.Session);
			functionalFailure.Parent = parent;

			return functionalFailure;
		}

		protected override string FamilyID
		{
			get { return "MI_RCMFFAIL"; }
		}

		protected override string IDField
		{
			get { return "MI_RCMFFAIL_ID_C"; }
		}

		protected override string RelationshipFamilyID
		{
			get { return "MIR_HRCMFFL"; }
		}

		protected override List<AnalysisNode> Children
		{
			get { return this._failureModes.ConvertToAnalysisNodes(); }
		}

		protected override AnalysisNode CreateNewInstance()
		{
			return new FunctionalFailure(_entity.Session);
		}

		public override object Clone()
		{
			FunctionalFailure copy = base.Clone() as FunctionalFailure;

			foreach (FailureMode failureMode in this._failureModes)
			{
				// The cloned mode is added to the copy's FailureModes through its Parent setter,
				// not by adding it to the collection directly.
				FailureMode failureModeCopy = failureMode.Clone() as FailureMode;
				failureModeCopy.Parent = copy;
			}

			return copy;
		}

		public override object Clone(bool CopyChildren)
		{
			FunctionalFailure copy = base.Clone(CopyChildren) as FunctionalFailure;

			if (CopyChildren)
			{
				foreach (FailureMode failureMode in this._failureModes)
				{
					// Children are cloned only when CopyChildren is true, and then with the full
					// Clone, so the whole subtree comes along.
					FailureMode failureModeCopy = failureMode.Clone() as FailureMode;
					failureModeCopy.Parent = copy;
				}
			}

			return copy;
		}

		internal static FunctionalFailure LoadExisting(Entity entity)
		{
			FunctionalFailure functionalFailure = new FunctionalFailure(entity);

			// The failure modes of this one node are loaded before its documents.
			FailureMode.LoadAll(functionalFailure);

			functionalFailure.LoadDocuments();

			return functionalFailure;
		}

		internal static void LoadAll(AnalysisNode ancestor)
		{
			RowsetColumn column;
			int fieldNum;

			Rowset rowset = LoadEntities(ancestor, NodeType.FunctionalFailure, out column, out fieldNum);

			Dictionary<long, AnalysisNode> parentNodeDictionary = new Dictionary<long, AnalysisNode>();

			// When the ancestor is a Function, only it can be the parent; otherwise every Function
			// below the ancestor is gathered, keyed by entity key.
			if (ancestor.Type == NodeType.Function)
			{
				parentNodeDictionary.Add(ancestor.Entity.Key, ancestor);
			}
			else
			{
				ancestor.GetDescendants(NodeType.Function, parentNodeDictionary);
			}

			for (int i = 0; i < rowset.Rows.Count; i++)
			{
				FunctionalFailure functionalFailure = new FunctionalFailure(rowset.GetDataRecord(i, fieldNum) as Entity);
				// A parent key that is not in the dictionary throws KeyNotFoundException from the
				// indexer.
				AnalysisNode parent = parentNodeDictionary[Convert.ToInt64(rowset.Rows[i][column])];

				if (parent == null || !(parent is Function))
					throw new Beldavia.Core.Internals.BeldaviaException(string.Format(Resources.ErrorLinkingParentNode, ancestor.ID, functionalFailure.ID));

				functionalFailure.Parent = parent;
			}

			// The next level loads from the same ancestor once every functional failure is linked,
			// so failure modes can find their parents as descendants.
			FailureMode.LoadAll(ancestor);
		}

		public override string DescriptionField
		{
			get { return "MI_RCMFFAIL_NAME_C"; }
		}

		public override NodeType Type
		{
			get { return NodeType.FunctionalFailure; }
		}
	}
}
