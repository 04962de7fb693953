// Stand-in for the Rules Library's SAP work order generation rule (class WorkOrderGeneration of the
// project "Rules Library\Client\SAPInterfaces\IntegrationInterfaces"), run by part 001's scheduled
// task: each RBI recommendation flagged for the work order interface that has no work order yet and
// was changed since the last run becomes a SAP maintenance order (Z_WORKORDER_CREATE, through the
// SAP system of the task's user), whose number is written back to the recommendation.
using System;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Integration.SAP.Connector.Client;
using Beldavia.Integration.SAP.Connector.DataClasses;
using Beldavia.Integration.SAP.WorkOrderGeneration;

namespace Library.Client.SAPInterfaces
{
	public class WorkOrderGeneration : IWorkOrderGenerator
	{
		/// <summary>True when every order asked for was created.</summary>
		public bool ExecuteWorkOrderGeneration(EntitySession session, DateTime lastExecutionDate)
		{
			Connector connector = Connector.RetrieveConnector(session.User);
			if (connector == null)
				throw new BeldaviaException("No SAP system is assigned to " + session.User.UserID + " and none is the default.");
			Command command = new Command(session.User);
			command.Session = session;
			command.CommandText = "SELECT [MI_RBIRECOM].[MI_REC_ID] FROM [MI_RBIRECOM] WHERE [MI_RBIRECOM].[MI_REC_WO_INTERFACE_FLAG_F] = 'Y' " +
				"AND [MI_RBIRECOM].[MI_REC_WORK_ORDER_NUMB_CHR] IS NULL";
			bool allCreated = true;
			foreach (Entity recommendation in command.Execute(RowsetMode.ReadOnly).GetEntities()[0])
			{
				object changed = recommendation.Fields["MI_REC_LAST_CHANG_DATE_DT"].Value;
				if (changed != DBNull.Value && (DateTime)changed <= lastExecutionDate) continue;
				Function create = connector.CreateFunction("Z_WORKORDER_CREATE");
				Structure header = (Structure)Find(create.InputParameters, "HEADER");
				Find(header.Properties, "SHORT_TEXT").Value = Text(recommendation, "MI_REC_SHORT_DESCR_CHR");
				Find(header.Properties, "EQUIPMENT").Value = Text(recommendation, "MI_REC_WR_EQUIP_C");
				Table operations = (Table)Find(create.InputParameters, "OPERATIONS");
				Structure operation = new Structure();
				foreach (Parameter column in operations.RowDefinition.Properties)
					operation.Properties.Add(new Parameter { Name = column.Name, ParamType = column.ParamType, Value = column.Name == "DESCRIPTION" ? Text(recommendation, "MI_REC_LONG_DESCR_TX") : string.Empty });
				operations.Rows.Add(new Row { Columns = operation });
				ParameterCollection output = connector.Execute(create);
				if ((string)Find(((Structure)Find(output, "RETURN")).Properties, "TYPE").Value != "S")
				{
					allCreated = false;
					continue;
				}
				recommendation.Fields["MI_REC_WORK_ORDER_NUMB_CHR"].Value = Find(output, "ORDER_NUMBER").Value;
				recommendation.Update();
			}
			return allCreated;
		}

		/// <summary>The parameter of that name, also inside structures (the web-service connector answers with one structure).</summary>
		private static Parameter Find(ParameterCollection parameters, string name)
		{
			foreach (Parameter parameter in parameters)
			{
				if (parameter.Name == name) return parameter;
				Structure structure = parameter as Structure;
				Parameter inner = structure == null ? null : Find(structure.Properties, name);
				if (inner != null) return inner;
			}
			return null;
		}

		private static string Text(Entity record, string field)
		{
			return Convert.ToString(record.Fields[field].Value);
		}
	}
}
