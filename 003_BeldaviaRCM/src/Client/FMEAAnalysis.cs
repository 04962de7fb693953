/*
 * Builds and queries an analysis node whose tree runs from equipment through failure modes and
 * failure effects to recommendations. CreateNew opens a fresh EntitySession and returns an empty
 * analysis. The public LoadExisting opens a session, fetches the stored entity and hands it to the
 * internal overload. That overload loads the equipment, then the team members through a meta-SQL
 * query, then the documents. FindNode, HasRecommendations and HasFailureEffects all walk the
 * Equipment collection that loading fills, so they see only nodes that have been loaded or added.
 */
using System.Collections.Generic;

using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.RCM.Client
{
	public class FMEAAnalysis : AnalysisBase
	{
		private FMEAAnalysis(EntitySession session) : base(session)
		{
			this.GenerateID(null);
		}

		internal FMEAAnalysis(Entity entity) : base(entity)
		{
			this.GenerateID(null);
		}

		public static FMEAAnalysis CreateNew(ApplicationUser user)
		{
			EntitySession session = new EntitySession(user);
				
			FMEAAnalysis analysis = new FMEAAnalysis(session);

			return analysis;
		}

		public static FMEAAnalysis LoadExisting(ApplicationUser user, long entyKey)
		{
			EntitySession session = new EntitySession(user);
				
			Entity entity = Entity.ExistingEntity(session, entyKey);

			return LoadExisting(entity);
		}

		internal static FMEAAnalysis LoadExisting(Entity entity)
		{
			List<string> families = new List<string>();
			List<string> relationships = new List<string>();
			ApplicationUser user = entity.ApplicationUser;

			// The analysis must exist before the loaders below run, because equipment and team
			// members attach themselves to it as their parent.
			FMEAAnalysis analysis = new FMEAAnalysis(entity);

//Load the equipment associated with this analysis.
			Client.Equipment.LoadAll(analysis);

//Load the Team Members
			Command cmd = new Command(user);
			// The team query runs inside the entity's own session rather than in a new one.
			cmd.Session = entity.Session;

			families.Clear();
			families.Add("MI_RCMANALY");
			families.Add("MI Human Resource");
			relationships.Clear();
			relationships.Add("MIR_HRCMTMMEM");

			// The query joins the analysis family and the human resource family through the
			// team-member relationship, starting from this analysis's key.
			cmd.CommandText = GenerateLeafLevelMetaSQL(families, relationships, entity.Key);
			Rowset teamMembers = cmd.Execute(RowsetMode.LazyLoadFalse);

			// Index 1 takes the second entity collection of the result, and each entity in it
			// becomes a TeamMember.
			EntityCollection colTeamMembers = teamMembers.GetEntities()[1];

			foreach (Entity entity1 in colTeamMembers)
			{
				TeamMember tm = new TeamMember(entity1);
				// Setting Parent links the team member to the analysis; nothing else keeps the
				// local tm.
				tm.Parent = analysis;
			}

			analysis.LoadDocuments();

			return analysis;
		}

		public override AnalysisNode FindNode(long entityKey)
		{
			if (entityKey == this.Entity.Key)
			{
				return this;
			}

			// The search is depth-first: each equipment is checked, then its failure modes, their
			// effects and the effects' recommendations, before the next equipment. The first key
			// match is returned, and team members are not searched.
			foreach (Equipment equipment in this.Equipment)
			{
				if (equipment.Entity.Key == entityKey)
				{
					return equipment;
				}

				foreach (FailureMode failureMode in equipment.FailureModes)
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

			return null;
		}

		public override bool HasRecommendations()
		{
			bool hasRecommendations = false;

			foreach (Equipment equipment in this.Equipment)
			{
				foreach (FailureMode failureMode in equipment.FailureModes)
				{
					foreach (FailureEffect failureEffect in failureMode.FailureEffects)
					{
						if (failureEffect.Recommendations.Count > 0)
						{
							hasRecommendations = true;
							// This break leaves only the innermost loop; the outer loops keep
							// running, but the result stays true.
							break;
						}
					}
				}
			}

			return hasRecommendations;
		}

		public override bool HasFailureEffects()
		{
			// With no equipment, or with no failure mode that has an effect, the result stays
			// false.
			bool hasEffects = false;

			foreach (Equipment equipment in this.Equipment)
			{
				foreach (FailureMode failureMode in equipment.FailureModes)
				{
					if (failureMode.FailureEffects.Count > 0)
					{
						hasEffects = true;
						break;
					}
				}
			}

			return hasEffects;
		}

		protected override AnalysisNode CreateNewInstance()
		{
			// The copy shares this node's _session rather than opening a new one.
			return new FMEAAnalysis(this._session);
		}
	}
}
