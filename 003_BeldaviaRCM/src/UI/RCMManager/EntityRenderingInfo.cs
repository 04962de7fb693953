namespace Beldavia.RCM.UI.RCMManager
{
    /// <summary>
    /// helper class to hold rendering hint information for an ICSE
    /// </summary>
    internal class EntityRenderingInfo
    {
        public readonly string DatasheetID = string.Empty;
        public readonly long EntityKey;
        //Track rendering status for each entity
        public bool HasBeenViewed;

        /// <summary>
        /// Pairs an entity key with the datasheet it is shown in. HasBeenViewed starts false, and
        /// the owner sets it once the entity has been displayed.
        /// </summary>
        public EntityRenderingInfo(long entityKey, string datasheetID)
        {
            EntityKey = entityKey;
            DatasheetID = datasheetID;
        }
    }
}
