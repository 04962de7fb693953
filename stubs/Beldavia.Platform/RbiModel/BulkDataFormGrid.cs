// Stand-in for the host platform's datasheet grid (Beldavia.Registry.Datasheet.UI.BulkDataFormGrid):
// saving the link between two records under a relationship definition.
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.Registry.Datasheet.UI
{
    public partial class BulkDataFormGrid
    {
        /// <summary>
        /// Links the two stored records under the definition (the one of the definition's
        /// predecessor family is the predecessor; with one family for both, the first) and saves the link.
        /// </summary>
        public static void SaveRelationship(Entity entity, RelationshipDefinition definition, Entity other)
        {
            if (definition == null) throw new BeldaviaException("No relationship definition links " + entity.Family.ID + " and " + other.Family.ID + ".");
            bool entityFirst = definition.PredecessorFamily == entity.Family;
            Relationship link = Relationship.NewRelationship(entity.ApplicationUser, definition.RelationshipFamily.Key,
                entityFirst ? entity : other, entityFirst ? other : entity);
            link.Update();
        }
    }
}
