// Stand-in for the Rules Library's RBI-to-asset-strategy mapping (projects RBI_ASM_Mapping and
// RBI_ASM_MappingFactory): an asset's strategy is the MI_ASTSTRAT record it links to through
// MIR_HSASTSTR; a degradation mechanism promoted to the strategy becomes a failure risk, an MI_RISK
// record linked to the strategy (MIR_HSSTRSK) and to the mechanism (MIR_IRBIDMC) that holds the
// mechanism's name, likelihood category and consequence (A = 5 ... E = 1).
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.Common;

namespace Library.Client.RBI_ASM_Mapping
{
	internal static class Records
	{
		internal static long Family(ApplicationUser user, string id) { return MetadataReader.CreateInstance(user).EntityFamilies.FindItem(id).Key; }

		internal static long Link(ApplicationUser user, string id) { return MetadataReader.CreateInstance(user).RelationshipFamilies.FindItem(id).Key; }

		/// <summary>The stored records linked to the entity as successors through the relationship family.</summary>
		internal static EntityCollection Successors(Entity entity, string relationship)
		{
			entity.LoadSuccessorRelationships(true);
			return entity.SuccessorRelationships.Find(RelationshipProperty.RelationshipFamilyID, relationship).SuccessorCollection();
		}
	}

	public class AssetMappingFactory : IAssetMappingFactory
	{
		public IAssetMapping CreateMapping(ApplicationUser user, string familyID) { return new AssetMapping(); }
	}

	public class AssetMapping : IAssetMapping
	{
		/// <summary>The asset's strategy; null when it has none.</summary>
		public Entity FindExisting(ApplicationUser user, Entity asset)
		{
			EntityCollection strategies = Records.Successors(asset, "MIR_HSASTSTR");
			return strategies.Count == 0 ? null : strategies[0];
		}

		/// <summary>A new strategy linked to the asset, saved by the caller.</summary>
		public Entity MapToNew(ApplicationUser user, Entity asset)
		{
			Entity strategy = Entity.NewEntity(user, Records.Family(user, "MI_ASTSTRAT"));
			Relationship.NewRelationship(user, Records.Link(user, "MIR_HSASTSTR"), asset, strategy);
			return strategy;
		}
	}

	public class RBI_ASM_Mapping : IDegradationMechanismMapping
	{
		/// <summary>A failure risk of the asset's strategy made from the mechanism, saved through the updater.</summary>
		public Entity MapToNew(ApplicationUser user, DegradationMechanism degradationMechanism, Asset asset, Updater updater, bool prefRiskAssessmentEnabled, bool prefRiskMitigationEnabled)
		{
			Entity strategy = new AssetMapping().FindExisting(user, asset.Entity);
			Entity risk = Entity.NewEntity(user, Records.Family(user, "MI_RISK"));
			risk.Fields["MI_RISK_CATEG_C"].Value = degradationMechanism.DegradationMech;
			risk.Fields["MI_RISK_PROBA_N"].Value = degradationMechanism.ProbabilityOfFailure;
			if (degradationMechanism.COF != null) risk.Fields["MI_RISK_CONSE_N"].Value = "EDCBA".IndexOf(degradationMechanism.COF) + 1;
			updater.Add(Relationship.NewRelationship(user, Records.Link(user, "MIR_HSSTRSK"), strategy, risk));
			MapToExisting(user, degradationMechanism, risk, true);
			updater.Add(risk);
			updater.Add(degradationMechanism.Entity);
			updater.Update();
			return risk;
		}

		/// <summary>Links the mechanism to the failure risk (saved with the mechanism).</summary>
		public void MapToExisting(ApplicationUser user, DegradationMechanism degradationMechanism, Entity failureRisk, bool isDriver)
		{
			Relationship.NewRelationship(user, Records.Link(user, "MIR_IRBIDMC"), degradationMechanism.Entity, failureRisk);
		}

		/// <summary>Deletes the mechanism's failure risks (of a strategy still in draft).</summary>
		public void RemoveFailureRisk(ApplicationUser user, DegradationMechanism degradationMechanism, Asset asset, bool riskAssessmentEnabled, bool riskMitigationEnabled)
		{
			Updater updater = new Updater(user);
			foreach (Entity risk in Records.Successors(degradationMechanism.Entity, "MIR_IRBIDMC"))
			{
				risk.MarkForDelete();
				updater.Add(risk);
			}
			updater.Update();
		}

		/// <summary>Takes the mechanism's failure risks off the asset's (active) strategy, which becomes Modified; the risks stay with the mechanism.</summary>
		public void MarkFailureRiskDeleted(ApplicationUser user, DegradationMechanism degradationMechanism, Asset asset, bool riskAssessmentEnabled, bool riskMitigationEnabled)
		{
			Entity strategy = new AssetMapping().FindExisting(user, asset.Entity);
			foreach (Entity risk in Records.Successors(degradationMechanism.Entity, "MIR_IRBIDMC"))
			{
				Relationship link = Relationship.ExistingRelationship(user, Records.Link(user, "MIR_HSSTRSK"), strategy, risk);
				if (link != null) { link.MarkForDelete(); link.Update(); }
			}
			strategy.StateManager.AdvanceToState("Modified");
		}
	}
}
