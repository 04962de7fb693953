/*
 * Declares two enums: the analysis kinds, and node kinds ending with None.
 */
namespace Beldavia.RCM.Client
{
    public enum AnalysisType { RCM, FMEA }
    public enum NodeType { Analysis, Function, FunctionalFailure, FailureMode, FailureEffect, Recommendation, Equipment, Team, None };
}
