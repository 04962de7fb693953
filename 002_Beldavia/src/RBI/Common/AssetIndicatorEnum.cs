/*
 * Explicit values 0 to 7 rank an asset indicator, from Unknown through analysis states to strategy
 * states.
 */
namespace Beldavia.RBI.Common
{
    public enum AssetIndicatorEnum
    {
        Unknown = 0,
        AnalysisCreated = 1,
        AnalysisCompleted = 2,
        StrategyPendingReview = 3 ,
        StrategyDraft = 4 ,
        StrategyModified = 5 ,
        StrategyActive = 6,
        StrategyImplemented = 7
    }
}
