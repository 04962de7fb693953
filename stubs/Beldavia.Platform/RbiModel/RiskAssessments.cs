// Stand-in for the host platform's risk assessments (Beldavia.Common.RiskManagement.Client) as
// the RBI model makes them: a new assessment record of a family with one risk per category of a
// risk matrix (and its financial risk), and the record of an assessment as a wrapped entity.
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;

namespace Beldavia.Core.DataManager.ObjectModel
{
    /// <summary>A record held by a platform object.</summary>
    public partial class WrappedEntity
    {
        public WrappedEntity(Entity entity) { Entity = entity; }
        public Entity Entity { get; private set; }
    }
}

namespace Beldavia.Common.RiskManagement.Client
{
    public partial class RiskAssessment
    {
        /// <summary>
        /// A new assessment record of the family in the session, linked (MIR_HSRSKCA) to a new risk
        /// for each category of the matrix and to its financial risk; saved with the record. The
        /// field IDs name where the assessment keeps its rank, financial risk and driving risk.
        /// </summary>
        public static RiskAssessment CreateNew(EntitySession session, string familyId, string rankField, string financialRiskField,
            string drivingRiskRankField, string drivingRiskCategoryField, string drivingRiskAliasField, RiskMatrix matrix)
        {
            MetadataReader metadata = MetadataReader.CreateInstance(session.User);
            Entity entity = Entity.NewEntity(session, metadata.EntityFamilies.FindItem(familyId).Key);
            long link = metadata.RelationshipFamilies.FindItem(RiskLink).Key;
            foreach (RiskCategory category in matrix.Categories)
                Relationship.NewRelationship(session.User, link, entity, Risk.NewRiskEntity(session, matrix, category, false));
            if (matrix.FinancialCategory != null)
                Relationship.NewRelationship(session.User, link, entity, Risk.NewRiskEntity(session, matrix, matrix.FinancialCategory, true));
            return new RiskAssessment(entity);
        }

        /// <summary>The assessment of a stored record; the field IDs name its rank and risk fields.</summary>
        public static RiskAssessment LoadExisting(Entity entity, string rankField, string financialRiskField, string drivingRiskRankField, string drivingRiskCategoryField)
        {
            return LoadExisting(entity);
        }

        public static explicit operator WrappedEntity(RiskAssessment assessment)
        {
            return new WrappedEntity(assessment.Entity);
        }
    }
}
