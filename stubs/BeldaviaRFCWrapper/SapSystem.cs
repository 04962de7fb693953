// Stand-in for the SAP system behind the RFC library and the SAP web service: its users (host
// settings lines "sap.user.<ID>.password = ...") and its maintenance orders, kept in the data folder's
// sap-orders.xml (so they and their numbering last between runs and are shared by the RFC and the
// web-service stand-ins), with the function modules RFC_PING, Z_WORKORDER_CREATE and Z_WORKORDER_READ.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Beldavia.Integration.SAP.Connector.Client;
using Beldavia.Integration.SAP.Connector.DataClasses;
using Beldavia.Platform;

namespace BeldaviaRFCWrapper
{
	public partial class WorkOrderHeader
	{
		public string ORDER_TYPE;
		public string SHORT_TEXT;
		public string EQUIPMENT;
		public string PLANT;
	}

	public partial class WorkOrderOperation
	{
		public string ACTIVITY;
		public string DESCRIPTION;
		public int WORK;
	}

	public partial class ReturnMessage
	{
		public string TYPE;
		public string MESSAGE;
	}

	public partial class WorkOrder
	{
		public string ORDER_NUMBER;
		public WorkOrderHeader HEADER;
		public WorkOrderOperation[] OPERATIONS;

		public int TotalWork
		{
			get
			{
				int total = 0;
				foreach (WorkOrderOperation operation in OPERATIONS) total += operation.WORK;
				return total;
			}
		}
	}

	public static partial class SapSystem
	{
		private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(List<WorkOrder>));
		private static readonly object _lock = new object();

		private static string OrdersFile
		{
			get { return Path.Combine(HostSettings.DataFolder, "sap-orders.xml"); }
		}

		private static List<WorkOrder> LoadOrders()
		{
			if (!File.Exists(OrdersFile)) return new List<WorkOrder>();
			using (FileStream stream = File.OpenRead(OrdersFile)) return (List<WorkOrder>)_serializer.Deserialize(stream);
		}

		private static void SaveOrders(List<WorkOrder> orders)
		{
			using (FileStream stream = File.Create(OrdersFile)) _serializer.Serialize(stream, orders);
		}

		public static bool IsUser(string user, string password)
		{
			string expected = HostSettings.Get("sap.user." + user + ".password");
			return expected != null && expected == password;
		}

		/// <summary>Creates an order numbered after the last one; an order needs a short text and an operation.</summary>
		public static ReturnMessage CreateOrder(WorkOrderHeader header, WorkOrderOperation[] operations, out WorkOrder order)
		{
			lock (_lock)
			{
				List<WorkOrder> orders = LoadOrders();
				ReturnMessage message = CreateOrder(orders, header, operations, out order);
				if (order != null) SaveOrders(orders);
				return message;
			}
		}

		public static WorkOrder FindOrder(string number)
		{
			lock (_lock) return LoadOrders().Find(o => o.ORDER_NUMBER == number);
		}

		private static ReturnMessage CreateOrder(List<WorkOrder> orders, WorkOrderHeader header, WorkOrderOperation[] operations, out WorkOrder order)
		{
			order = null;
			if (header == null || string.IsNullOrEmpty(header.SHORT_TEXT))
				return new ReturnMessage { TYPE = "E", MESSAGE = "Enter a short text" };
			if (operations == null || operations.Length == 0)
				return new ReturnMessage { TYPE = "E", MESSAGE = "An order needs at least one operation" };
			order = new WorkOrder { ORDER_NUMBER = (4000001 + orders.Count).ToString(), HEADER = header, OPERATIONS = operations };
			orders.Add(order);
			return new ReturnMessage { TYPE = "S", MESSAGE = "Order " + order.ORDER_NUMBER + " saved" };
		}

		/// <summary>The interface of a function module, its parameters holding no values; an unknown name throws.</summary>
		public static Function Define(string name)
		{
			Function function = new Function(name);
			switch (name)
			{
				case "RFC_PING":
					break;
				case "Z_WORKORDER_CREATE":
					function.InputParameters.Add(HeaderDefinition());
					function.InputParameters.Add(OperationsDefinition());
					function.OutputParameters.Add(Field("ORDER_NUMBER", DataTypes.String));
					function.OutputParameters.Add(Field("TOTAL_WORK", DataTypes.I4));
					function.OutputParameters.Add(ReturnDefinition());
					break;
				case "Z_WORKORDER_READ":
					function.InputParameters.Add(Field("ORDER_NUMBER", DataTypes.String));
					function.OutputParameters.Add(HeaderDefinition());
					function.OutputParameters.Add(OperationsDefinition());
					function.OutputParameters.Add(ReturnDefinition());
					break;
				default:
					throw new InvalidOperationException("FU_NOT_FOUND: function module " + name + " does not exist");
			}
			return function;
		}

		/// <summary>Runs the function on its inputs against the given orders and returns its outputs.</summary>
		internal static ParameterCollection Run(Function function, List<WorkOrder> orders)
		{
			ParameterCollection outputs = Define(function.Name).OutputParameters;
			ParameterCollection inputs = function.InputParameters ?? new ParameterCollection();
			WorkOrder order;
			switch (function.Name)
			{
				case "Z_WORKORDER_CREATE":
					ReturnMessage message = CreateOrder(orders, ReadHeader(Find(inputs, "HEADER") as Structure), ReadOperations(Find(inputs, "OPERATIONS") as Table), out order);
					if (order != null)
					{
						Find(outputs, "ORDER_NUMBER").Value = order.ORDER_NUMBER;
						Find(outputs, "TOTAL_WORK").Value = order.TotalWork;
					}
					WriteReturn(outputs, message);
					break;
				case "Z_WORKORDER_READ":
					Parameter number = Find(inputs, "ORDER_NUMBER");
					order = orders.Find(o => number != null && o.ORDER_NUMBER == Convert.ToString(number.Value));
					if (order == null)
					{
						WriteReturn(outputs, new ReturnMessage { TYPE = "E", MESSAGE = "Order " + (number == null ? null : number.Value) + " does not exist" });
						break;
					}
					Structure header = (Structure)Find(outputs, "HEADER");
					foreach (Parameter field in header.Properties)
						field.Value = typeof(WorkOrderHeader).GetField(field.Name).GetValue(order.HEADER);
					Table operations = (Table)Find(outputs, "OPERATIONS");
					foreach (WorkOrderOperation operation in order.OPERATIONS)
					{
						Structure columns = OperationsDefinition().RowDefinition;
						foreach (Parameter column in columns.Properties)
							column.Value = typeof(WorkOrderOperation).GetField(column.Name).GetValue(operation);
						operations.Rows.Add(new Row { Columns = columns });
					}
					WriteReturn(outputs, new ReturnMessage { TYPE = "S", MESSAGE = "Order " + order.ORDER_NUMBER + " read" });
					break;
			}
			return outputs;
		}

		/// <summary>Runs the functions one after the other as one unit: their orders are kept only when all of them ran.</summary>
		internal static ParameterCollection[] RunAll(List<Function> functions)
		{
			lock (_lock)
			{
				List<WorkOrder> orders = LoadOrders();
				ParameterCollection[] outputs = new ParameterCollection[functions.Count];
				for (int i = 0; i < functions.Count; i++)
					outputs[i] = Run(functions[i], orders);
				SaveOrders(orders);
				return outputs;
			}
		}

		internal static ParameterCollection[] RunOne(Function function)
		{
			return RunAll(new List<Function> { function });
		}

		private static Parameter Find(ParameterCollection parameters, string name)
		{
			return parameters.Find(p => p != null && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		private static string Text(ParameterCollection parameters, string name)
		{
			Parameter parameter = Find(parameters, name);
			return parameter == null || parameter.Value == null ? string.Empty : parameter.Value.ToString();
		}

		private static WorkOrderHeader ReadHeader(Structure header)
		{
			if (header == null) return null;
			return new WorkOrderHeader
			{
				ORDER_TYPE = Text(header.Properties, "ORDER_TYPE"),
				SHORT_TEXT = Text(header.Properties, "SHORT_TEXT"),
				EQUIPMENT = Text(header.Properties, "EQUIPMENT"),
				PLANT = Text(header.Properties, "PLANT")
			};
		}

		private static WorkOrderOperation[] ReadOperations(Table table)
		{
			if (table == null) return null;
			List<WorkOrderOperation> operations = new List<WorkOrderOperation>();
			foreach (Row row in table.Rows)
			{
				string work = Text(row.Columns.Properties, "WORK");
				operations.Add(new WorkOrderOperation
				{
					ACTIVITY = Text(row.Columns.Properties, "ACTIVITY"),
					DESCRIPTION = Text(row.Columns.Properties, "DESCRIPTION"),
					WORK = work.Length == 0 ? 0 : Convert.ToInt32(work)
				});
			}
			return operations.ToArray();
		}

		private static void WriteReturn(ParameterCollection outputs, ReturnMessage message)
		{
			Structure result = (Structure)Find(outputs, "RETURN");
			Find(result.Properties, "TYPE").Value = message.TYPE;
			Find(result.Properties, "MESSAGE").Value = message.MESSAGE;
		}

		private static Parameter Field(string name, DataTypes type)
		{
			return new Parameter { Name = name, ParamType = type, Value = string.Empty };
		}

		private static Structure HeaderDefinition()
		{
			Structure header = new Structure { Name = "HEADER", Value = string.Empty };
			header.Properties.AddRange(new[] { Field("ORDER_TYPE", DataTypes.String), Field("SHORT_TEXT", DataTypes.String), Field("EQUIPMENT", DataTypes.String), Field("PLANT", DataTypes.String) });
			return header;
		}

		private static Table OperationsDefinition()
		{
			Structure row = new Structure { Name = "OPERATION", Value = string.Empty };
			row.Properties.AddRange(new[] { Field("ACTIVITY", DataTypes.String), Field("DESCRIPTION", DataTypes.String), Field("WORK", DataTypes.I4) });
			return new Table { Name = "OPERATIONS", Value = string.Empty, RowDefinition = row };
		}

		private static Structure ReturnDefinition()
		{
			Structure result = new Structure { Name = "RETURN", Value = string.Empty };
			result.Properties.AddRange(new[] { Field("TYPE", DataTypes.String), Field("MESSAGE", DataTypes.String) });
			return result;
		}
	}
}
