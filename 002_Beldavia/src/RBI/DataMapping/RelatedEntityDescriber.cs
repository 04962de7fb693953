/*
 * Holds one mapping group row: its source, relationship and related family IDs, the group's entity
 * key and its ID, built by DataMapping from rowsets and read when related entities are created.
 */
namespace Beldavia.RBI.DataMapping
{
	class RelatedEntityDescriber
	{
        public string GroupID;
        public string SourceFamilyID;
        public string RelationshipFamilyID;
        public string RelatedEntityFamilyID;
        public long EntityKey;

        public RelatedEntityDescriber(string sourceFamilyID, 
            string relationshipFamilyID, 
            string relatedEntityFamilyID, 
            long entityKey,
            string groupID)
        {
            GroupID = groupID;
            SourceFamilyID = sourceFamilyID;
            RelationshipFamilyID = relationshipFamilyID;
            RelatedEntityFamilyID = relatedEntityFamilyID;
            EntityKey = entityKey;
        }
    }
}
