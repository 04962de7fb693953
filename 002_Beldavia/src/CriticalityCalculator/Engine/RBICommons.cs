namespace Beldavia.CriticalityCalculator.Engine
{
	/// <summary>
	/// Fields shared by every analysis, in the order of the last block of Consts.MatrixBaseMapping.
	/// </summary>
	public enum RBICommons
	{
		QueryLocate,							// MI_CRITANAL_QUERY_LOCATE_N
		EventDate,								// MI_CRITANAL_ANAL_EFF_DATE_D
		EventType,								// MI_CRITANAL_ANAL_TYPE_C
		ChildAnalysisID						// MI_CRITANAL_SUB_ID_C
	}
}
