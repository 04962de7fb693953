/*
 * Contracts for mapping records by family. Each factory takes a user and a family ID and returns
 * the mapping for that family. The asset mapping either finds an existing Entity that matches an
 * asset or returns a newly mapped one. The degradation mechanism mapping creates, updates, removes
 * or marks records tied to a mechanism and an asset.
 */
using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.RBI.Common
{
    public interface IAssetMapping
    {
        #region methods

        /// <summary>
        /// Finds an Entity that already exists that matches the specified Entity.
        /// </summary>
        Entity FindExisting(ApplicationUser user, Entity asset);
        /// <summary>
        /// Returns the Entity made by mapping the asset to a new record; FindExisting covers the
        /// case where a match already exists.
        /// </summary>
        Entity MapToNew(ApplicationUser user, Entity asset);
        #endregion
    }

    public interface IAssetMappingFactory
    {
        #region Methods

        IAssetMapping CreateMapping(ApplicationUser user, string familyID);

        #endregion
    }

    public interface IDegradationMechanismMapping
    {
        #region Methods

        /// <summary>
        /// Creating takes preference flags for risk assessment and mitigation, while removing and
        /// marking deleted take their own pair of enabled flags; MapToExisting instead updates a
        /// given failure-risk Entity and passes whether the mechanism is the driver.
        /// </summary>
        Entity MapToNew(ApplicationUser user, DegradationMechanism degradationMechanism, Asset asset, Updater updater, bool prefRiskAssessmentEnabled, bool prefRiskMitigationEnabled);
        void RemoveFailureRisk(ApplicationUser user, DegradationMechanism degradationMechanism, Asset asset, bool riskAssessmentEnabled, bool riskMitigationEnabled);
        void MarkFailureRiskDeleted(ApplicationUser user, DegradationMechanism degradationMechanism, Asset asset, bool riskAssessmentEnabled, bool riskMitigationEnabled);
        void MapToExisting(ApplicationUser user, DegradationMechanism degradationMechanism, Entity failureRisk, bool isDriver);

        #endregion
    }

    public interface IDegradationMechanismMappingFactory
    {
        #region Methods

        IDegradationMechanismMapping CreateMapping(ApplicationUser user, string familyID);

        #endregion
    }
}
