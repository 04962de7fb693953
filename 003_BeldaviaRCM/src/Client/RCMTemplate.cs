using System;
using Beldavia.Core.Components;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.RCM.Client
{
	/// <summary>
	/// A reusable template: a MI_RCMTMPLT entity linked through MIR_HSTMPLT to a cloned tree of
	/// analysis nodes.
	/// </summary>
	public class RCMTemplate
	{
		#region Fields

		private EntitySession _session;
		private Entity _entity;
		private AnalysisNode _root;
		private Relationship _relationship;
		private AnalysisType _type;
		private MetadataReader _metadata;

		#endregion

		#region Constructors

		private RCMTemplate(EntitySession session)
		{
			_session = session;
			// Runs before the public constructors' null checks, so a null session fails here with
			// a NullReferenceException, not the ArgumentException below.
			_metadata = MetadataReader.CreateInstance(session.User);
		}

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="session">The session to use when creating the new template</param>
		/// <param name="root">The root node to create the new template under</param>
		public RCMTemplate(EntitySession session, AnalysisNode root, AnalysisType type) : this(session)
		{
			if (session == null)
			{
				throw new ArgumentException("session cannot be null.");
			}

			if (root == null)
			{
				throw new ArgumentException("root cannot be null.");
			}

			// RCM templates cannot be rooted at equipment, and FMEA templates cannot be rooted at
			// a function or functional failure.
			if ((type == AnalysisType.RCM && root.Type == NodeType.Equipment) || (type == AnalysisType.FMEA && (root.Type == NodeType.Function || root.Type == NodeType.FunctionalFailure)))
			{
				throw new ArgumentException(string.Format("{0} is an invalid node type for a {1} analysis", root.Type.ToString(), type.ToString()));
			}

			_type = type;
			// The template works on a clone, so later edits do not touch the source tree.
			_root = root.Clone() as AnalysisNode;
			_entity = Entity.NewEntity(session, _metadata.EntityFamilies.FindItem("MI_RCMTMPLT").Key);
			// The ID and description are trimmed to the field length in metadata so the values
			// fit.
			_entity.Fields["MI_TM000000_ID"].Value = TrimField("MI_RCMTMPLT", "MI_TM000000_ID", root.Entity.ID);
			_entity.Fields["MI_TM000000_TEMP_TYPE_C"].Value = _root.Entity.Family.ID;
			_entity.Fields["MI_RCMTMPLT_ANALY_TYPE_C"].Value = _type.ToString();
			_entity.Fields["MI_TM000000_SHRT_DSC_C"].Value = getTemplateDescription(_root);

			long relationship =
				_metadata.RelationshipFamilies.FindItem(RelationshipFamilies.MIR_HSTMPLT).Key;

			_relationship = Relationship.NewRelationship(session.User, relationship, _root.Entity, _entity);
		}

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="session">The session to use when creating the new template</param>
		/// <param name="entyKey">The enty key to return</param>
		/// <param name="type">The type of node to return</param>
		public RCMTemplate(EntitySession session, long entyKey, NodeType type)
			: this(session)
		{
			Command command = new Command(session.User);
			command.Session = session;
			command.CommandText = string.Format("SELECT templ.*, analy.*, rel.*  FROM [{0}] templ JOIN_PRED [{1}] analy ON {{{2}}} rel WHERE templ.ENTY_KEY=(? :n :id=EntyKey)", "MI_RCMTMPLT", GetFamilyID(type), RelationshipFamilies.MIR_HSTMPLT);
			command.Parameters.Generate();
			command.Parameters[0].Value = entyKey;
			Rowset rowset = command.Execute(RowsetMode.MultipleRowsets);

			if (rowset.Rows.Count == 0)
			{
				throw new BeldaviaException(string.Format(Resources.ErrorTemplateNotFound, entyKey, _metadata.EntityFamilies.FindItem(GetFamilyID(type)).Caption));
			}

			// The first rowset holds the template and the second holds its linked root node; only
			// the first row of each is used.
			_entity = rowset.GetEntities()[0][0];
			// Enum.Parse throws if the stored analysis type is not an AnalysisType name.
			_type = (AnalysisType)Enum.Parse(typeof(AnalysisType), _entity.Fields["MI_RCMTMPLT_ANALY_TYPE_C"].Value.ToString());

			Entity entity = rowset.GetEntities()[1][0];

			switch (type)
			{
				case NodeType.Analysis:
					// With an analysis type other than RCM or FMEA, Root stays null.
					if (_type == AnalysisType.RCM)
					{
						_root = RCMAnalysis.LoadExisting(entity);
					}
					else if (_type == AnalysisType.FMEA)
					{
						_root = FMEAAnalysis.LoadExisting(entity);
					}
					break;
				case NodeType.Equipment:
					_root = Equipment.LoadExisting(entity);
					break;
				case NodeType.Function:
					_root = Function.LoadExisting(entity);
					break;
				case NodeType.FunctionalFailure:
					_root = FunctionalFailure.LoadExisting(entity);
					break;
				case NodeType.FailureMode:
					_root = FailureMode.LoadExisting(entity);
					break;
				case NodeType.FailureEffect:
					_root = FailureEffect.LoadExisting(entity);
					break;
				case NodeType.Recommendation:
					_root = RCMRecommendation.LoadExisting(entity);
					break;
				default:
					throw new ArgumentException(string.Format("{0} is not a valid node type for a template", type.ToString()));
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the Entity object backing this template.
		/// </summary>
		public Entity Entity
		{
			get
			{
				return _entity;
			}
		}

		/// <summary>
		/// Gets the root node of the tree that makes up this template.
		/// </summary>
		public AnalysisNode Root
		{
			get { return _root; }
		}

		#endregion

		/// <summary>
		/// Saves this template.
		/// </summary>
		public void Save()
		{
			_root.Save();
		}

		/// <summary>
		/// Deletes this template.
		/// </summary>
		public void Delete()
		{
			// A template that was never saved has no stored entity to delete, so only the node
			// tree is deleted.
			if (!_entity.IsNew)
			{
				_entity.MarkForDelete(Beldavia.Core.DataManager.DataClasses.EntityDeleteAction.DeleteWithRelationshipsAndPredecessors);
				_entity.Update();
			}

			_root.Delete();
		}

		/// <summary>
		/// Generates a Template Description based on a AnalysisNode and its type.
		/// </summary>
		/// <param name="node">The AnalysisNode to base the description on</param>
		private string getTemplateDescription(AnalysisNode node)
		{
			return TrimField("MI_RCMTMPLT", "MI_TM000000_SHRT_DSC_C", string.Format(Resources.DESC_TEMPLATE, node.Description));
		}

		private string TrimField(string family, string field, string val)
		{
			MetadataField mdField = _metadata.EntityFamilies.FindItem(family).Fields.FindItem(field);
			int maxLength = mdField.Length;

			// Example: with a maximum length of 20, a 25-character value becomes its first 17
			// characters plus "..."; below 10 it is simply cut, with no ellipsis.
			if (val.Length > maxLength)
			{
				if (maxLength < 10)
				{
					val = val.Substring(0, maxLength);
				}
				else
				{
					val = val.Substring(0, maxLength - 3) + "...";
				}
			}

			return val;
		}

		/// <summary>
		/// Gets the ID of the Entity Family that represents child nodes of the nodes of the specified parent family.
		/// </summary>
		/// <param name="user">The ApplicationUser to use when determining children.</param>
		/// <param name="parent">The parent family to evaluate.</param>
		/// <param name="type">The type of analysis the nodes belong to.</param>
		public static string GetChildFamilyID(ApplicationUser user, Family parent, AnalysisType type)
		{
			if (parent == null)
			{
				throw new ArgumentException("parent cannot be null");
			}
			else if (user == null)
			{
				throw new ArgumentException("user cannot be null");
			}

            if (type == AnalysisType.RCM)
            {
                return RCMHierarchy.GetEntityFamily(RCMHierarchy.GetChild(RCMHierarchy.GetType(parent.ID)));
            }
            else if (type == AnalysisType.FMEA)
            {
                return FMEAHierarchy.GetEntityFamily(FMEAHierarchy.GetChild(FMEAHierarchy.GetType(parent.ID)));
            }
			// Returns an empty string for analysis types other than RCM and FMEA.
			return string.Empty;
		}

		/// <summary>
		/// The RCM hierarchy gives the family for every node type, including FMEA templates.
		/// </summary>
		private static string GetFamilyID(NodeType type)
		{
			return RCMHierarchy.GetEntityFamily(type);
		}

		/// <summary>
		/// Gets the NodeType represented by a specified EntityFamily.
		/// </summary>
		/// <param name="family">the family to use to determine the type</param>
		/// <returns>NodeType</returns>
		public static NodeType GetType(EntityFamily family)
		{
			return RCMHierarchy.GetType(family.ID);
		}
	}
}
