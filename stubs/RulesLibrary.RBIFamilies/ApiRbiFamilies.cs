// Stand-in for the Rules Library's family rules of the API RBI families that ApiRbiLink edits (those
// APIRBIAction.GetApiRbiFamilyFromBeldaviaEntity knows): a field's pick list is the RBI calculator
// server's valid values for it (ApiRbiBL.AddValidValues), and an API RBI analysis is made only for
// equipment that the calculator holds (ApiRbiBL.EquipmentExistsInE2G).
using System;
using Beldavia.ApiRbiLink.ApiRbiLinkBO;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;

namespace Library.Client.RBIFamilies
{
	public class ApiRbiFamilyRules : FamilyRules
	{
		public override void ValidValues(DataRecord record, DataField field, DynamicPickList list) { ApiRbiBL.AddValidValues(ref list, (Entity)record, field); }
	}

	public class MI_ARANAL00 : ApiRbiFamilyRules
	{
		public override void BeforeInsert(Entity entity)
		{
			string[] location = Array.ConvertAll(new[] { "MI_ARANAL00_CORP_C", "MI_CRITANAL_PLANT_C", "MI_CRITANAL_PROC_UNIT_C", "MI_ARANAL00_EQUIP_C" }, id => entity.Fields[id].Value.ToString());
			if (location[3].Length > 0 && !ApiRbiBL.EquipmentExistsInE2G(location[0], location[1], location[2], location[3], entity.ApplicationUser))
				throw new BeldaviaException(Resources.Retrieve("EQUIP_NOT_EXIST", location[3]));
		}
	}

	public class MI_ARBIFFC0 : ApiRbiFamilyRules { }
	public class MI_ARPIPCOM : ApiRbiFamilyRules { }
	public class MI_ARBIPCC0 : ApiRbiFamilyRules { }
	public class MI_ARBISHC0 : ApiRbiFamilyRules { }
	public class MI_ARBITBC0 : ApiRbiFamilyRules { }
	public class MI_ARBITBCO : ApiRbiFamilyRules { }
	public class MI_ARCONEVA : ApiRbiFamilyRules { }
	public class MI_API_PLAN : ApiRbiFamilyRules { }
	public class MI_AR_I_HSY : ApiRbiFamilyRules { }
	public class MI_APIRECOM : ApiRbiFamilyRules { }
	public class MI_AR_T_SPL : ApiRbiFamilyRules { }
	public class MI_ARBRFRAC : ApiRbiFamilyRules { }
	public class MI_ARCRACKI : ApiRbiFamilyRules { }
	public class MI_AREXTDAM : ApiRbiFamilyRules { }
	public class MI_ARHTHA00 : ApiRbiFamilyRules { }
	public class MI_ARMEFATI : ApiRbiFamilyRules { }
	public class MI_ARTHIN00 : ApiRbiFamilyRules { }
}
