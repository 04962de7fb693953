using System.Collections.Generic;

using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;

namespace Beldavia.RCM.Client
{
	/// <summary>
	/// A member of an analysis team: a Human Resource record linked to the analysis through
	/// MIR_HRCMTMMEM. The person's record is shared, so removing the member only removes the link,
	/// and one person can be on several analyses.
	/// </summary>
	public class TeamMember : AnalysisNode
	{
		private const string TEAM_MEMBER_RELATIONSHIP = "MIR_HRCMTMMEM";

		private AnalysisBase _parent;

		private TeamMember(EntitySession session)
			: base(session)
		{
		}

		internal TeamMember(Entity entity)
			: base(entity)
		{
		}

		/// <summary>
		/// Adds a team member to the analysis: the Human Resource record with the given key, or a new
		/// one when the key is 0.
		/// </summary>
		public static TeamMember CreateNew(AnalysisBase analysis, long humanResourceKey)
		{
			TeamMember member = humanResourceKey == 0
				? new TeamMember(analysis.Entity.Session)
				: new TeamMember(Entity.ExistingEntity(analysis.Entity.Session, humanResourceKey));
			member.Parent = analysis;
			return member;
		}

		internal override AnalysisNode Parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
				{
					_parent.Team.Remove(this);
					Relationship link = FindLink(_parent);
					if (link != null)
					{
						if (link.Key == 0)
						{
							link.Uncreate();
						}
						else
						{
							link.MarkForDelete();
						}
					}
				}

				_parent = (AnalysisBase)value;

				if (_parent != null)
				{
					_parent.Team.Add(this);
					if (FindLink(_parent) == null)
					{
						Relationship.NewRelationship(
							_entity.ApplicationUser,
							Metadata.RelationshipFamilies.FindItem(TEAM_MEMBER_RELATIONSHIP).Key,
							_parent.Entity,
							_entity);
					}
				}
			}
		}

		/// <summary>
		/// The link between this person and the analysis, or null.
		/// </summary>
		private Relationship FindLink(AnalysisBase analysis)
		{
			foreach (Relationship link in _entity.PredecessorRelationships.Find(RelationshipProperty.RelationshipFamilyID, TEAM_MEMBER_RELATIONSHIP))
			{
				if (link.Predecessor == analysis.Entity)
				{
					return link;
				}
			}
			return null;
		}

		/// <summary>
		/// Only the link to the analysis goes; the person's record stays.
		/// </summary>
		internal override void MarkForDelete(Updater updater)
		{
			if (_parent != null)
			{
				Relationship link = FindLink(_parent);
				if (link != null && link.Key != 0)
				{
					link.MarkForDelete();
					updater.Add(link);
				}
			}
		}

		/// <summary>
		/// A person keeps the ID of the Human Resource record; no analysis-based ID is made.
		/// </summary>
		public override void GenerateID(AnalysisNode parent)
		{
		}

		/// <summary>
		/// The copy is the same person, to be put on another analysis.
		/// </summary>
		public override object Clone()
		{
			return new TeamMember(_entity);
		}

		public override object Clone(bool CopyChildren)
		{
			return Clone();
		}

		protected override string FamilyID
		{
			get { return "MI Human Resource"; }
		}

		protected override string IDField
		{
			get { return "MI_HR_LAST_NAME_CHR"; }
		}

		public override string DescriptionField
		{
			get { return "MI_HR_FIRST_NAME_CHR"; }
		}

		protected override string RelationshipFamilyID
		{
			get { return TEAM_MEMBER_RELATIONSHIP; }
		}

		protected override List<AnalysisNode> Children
		{
			get { return null; }
		}

		protected override AnalysisNode CreateNewInstance()
		{
			return new TeamMember(_entity.Session);
		}

		public override NodeType Type
		{
			get { return NodeType.Team; }
		}
	}
}
