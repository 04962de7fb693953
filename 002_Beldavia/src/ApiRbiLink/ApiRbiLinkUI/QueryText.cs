/*
 * Holds a format string that selects ENTY_ID from the table named by {0}, where the corporation,
 * plant, unit, equipment and component columns equal {1} through {5}.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkUI
{
	/// <summary>
	/// Summary description for QueryText.
	/// </summary>
	internal class QueryText
	{
		public const string CPU_E_COMP_COMPONENT_QUERY
			= "SELECT [{0}].ENTY_ID FROM [{0}] WHERE ([{0}].[MI_ARBICOMP_CORPO_C] = '{1}' "
			+ "AND [{0}].[MI_RBICOMPO_PLANT_C] = '{2}' "
			+ "AND [{0}].[MI_RBICOMPO_PROCE_UNIT_C] = '{3}' "
			+ "AND [{0}].[MI_RBICOMPO_EQUIP_C] = '{4}' "
			+ "AND [{0}].[MI_RBICOMPO_COMPO_C] = '{5}')";

		
	}
}
