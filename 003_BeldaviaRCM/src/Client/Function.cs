/*
 * Represents one function under an RCM analysis and owns that function's functional failures. A
 * node joins the tree through its Parent setter, which keeps the parent's Functions collection in
 * step with the child's own link. LoadAll loads every function below an ancestor from a single
 * rowset and matches each row to an analysis by key. It then calls FunctionalFailure.LoadAll on
 * the same ancestor, so the tree fills one level at a time. Clone copies the node and re-parents
 * the cloned failures onto the copy.
 */
using System;
using System.Collections.Generic;

using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;

namespace Beldavia.RCM.Client
{
	public class Function : AnalysisNode
	{
		private RCMAnalysis _parent;

		private AnalysisNodeCollection<FunctionalFailure> _functionalFailures;

		private Function(EntitySession session) : base(session)
		{
			_functionalFailures = new AnalysisNodeCollection<FunctionalFailure>();
		}

		internal Function(Entity entity) : base(entity)
		{
			_functionalFailures = new AnalysisNodeCollection<FunctionalFailure>();
		}

		public static Function CreateNew(RCMAnalysis parent)
		{
			Function function = new Function(parent.Entity.Session);
			function.Parent = parent;

			return function;
		}

		internal static Function LoadExisting(Entity entity)
		{
			Function function = new Function(entity);

			FunctionalFailure.LoadAll(function);

			function.LoadDocuments();

			return function;
		}

		internal static void LoadAll(AnalysisNode ancestor)
		{
			RowsetColumn column;
			int fieldNum;

			// After this call, column is read as each row's parent key and fieldNum as the record
			// position of the function entity.
			Rowset rowset = LoadEntities(ancestor, NodeType.Function, out column, out fieldNum);

			Dictionary<long, AnalysisNode> parentNodeDictionary = new Dictionary<long, AnalysisNode>();

			// When the ancestor is itself the analysis, it is the only possible parent; otherwise
			// every analysis below it is collected, keyed by entity key.
			if (ancestor.Type == NodeType.Analysis)
			{
				parentNodeDictionary.Add(ancestor.Entity.Key, ancestor);
			}
			else
			{
				ancestor.GetDescendants(NodeType.Analysis, parentNodeDictionary);
			}

			for (int i = 0; i < rowset.Rows.Count; i++)
			{
				Function function = new Function(rowset.GetDataRecord(i, fieldNum) as Entity);
				// If a parent key is missing from the dictionary, the indexer throws
				// KeyNotFoundException before the check below runs.
				AnalysisNode parent = parentNodeDictionary[Convert.ToInt64(rowset.Rows[i][column])];

				if (parent == null || !(parent is RCMAnalysis))
					throw new Beldavia.Core.Internals.BeldaviaException(string.Format(Resources.ErrorLinkingParentNode, ancestor.ID, function.ID));

				function.Parent = parent;
			}

			// This call comes after all functions are linked, so the failure loader can find them
			// as descendants of the same ancestor.
			FunctionalFailure.LoadAll(ancestor);
		}

		public AnalysisNodeCollection<FunctionalFailure> FunctionalFailures
		{
			get { return _functionalFailures; }
			set { _functionalFailures = value; }
		}

		internal override AnalysisNode Parent
		{
			get { return _parent; }
			set
			{
				// The node detaches from its old parent first, so it never sits in two Functions
				// collections; assigning null only detaches it.
				if (this._parent != null)
				{
					this._parent.Functions.Remove(this);
				}

				// The cast throws InvalidCastException for any non-null parent that is not an
				// RCMAnalysis.
				this._parent = (RCMAnalysis)value;

				if (this._parent != null)
				{
					this._parent.Functions.Add(this);
				}

				base.Parent = value;
			}
		}

		protected override string FamilyID
		{
			get { return "MI_RCMFUNCN"; }
		}

		protected override string IDField
		{
			get { return "MI_RCMFUNCN_ID_C"; }
		}

		protected override string RelationshipFamilyID
		{
			get { return "MIR_HRCMFNC"; }
		}

		protected override List<AnalysisNode> Children
		{
			get { return this._functionalFailures.ConvertToAnalysisNodes(); }
		}

		protected override AnalysisNode CreateNewInstance()
		{
			return new Function(_entity.Session);
		}

		public override object Clone()
		{
			Function copy = base.Clone() as Function;

			// Each cloned failure joins the copy's collection through its own Parent setter.
			foreach (FunctionalFailure failure in this._functionalFailures)
			{
				FunctionalFailure failureCopy = failure.Clone() as FunctionalFailure;
				failureCopy.Parent = copy;
			}

			return copy;
		}

		public override object Clone(bool CopyChildren)
		{
			Function copy = base.Clone(CopyChildren) as Function;

			// When this is true, the child failures are cloned with the full Clone, so their own
			// children are copied too.
			if (CopyChildren)
			{
				foreach (FunctionalFailure failure in this._functionalFailures)
				{
					FunctionalFailure failureCopy = failure.Clone() as FunctionalFailure;
					failureCopy.Parent = copy;
				}
			}

			return copy;
		}

		public override string DescriptionField
		{
			get { return "MI_RCMFUNCN_NAME_C"; }
		}

		public override NodeType Type
		{
			get { return NodeType.Function; }
		}
	}
}
