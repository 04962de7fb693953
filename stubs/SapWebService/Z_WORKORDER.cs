// Stand-in for a SAP system's SOAP web service: the function modules of the SAP system stand-in
// (stubs/BeldaviaRFCWrapper/SapSystem.cs) as operations, described by the WSDL that the
// web-service connector reads. Its callers log on as users of that SAP system (BasicAuthentication.cs).
using System.Web.Services;
using BeldaviaRFCWrapper;

namespace SapWebService
{
	[WebService(Namespace = "urn:sap-com:document:sap:rfc:functions")]
	public class Z_WORKORDER : WebService
	{
		[WebMethod]
		public void RFC_PING()
		{
		}

		[WebMethod]
		public WorkOrderCreateResult Z_WORKORDER_CREATE(WorkOrderHeader HEADER, WorkOrderOperation[] OPERATIONS)
		{
			WorkOrder order;
			ReturnMessage message = SapSystem.CreateOrder(HEADER, OPERATIONS, out order);
			return new WorkOrderCreateResult
			{
				ORDER_NUMBER = order == null ? string.Empty : order.ORDER_NUMBER,
				TOTAL_WORK = order == null ? 0 : order.TotalWork,
				RETURN = message
			};
		}

		[WebMethod]
		public WorkOrderReadResult Z_WORKORDER_READ(string ORDER_NUMBER)
		{
			WorkOrder order = SapSystem.FindOrder(ORDER_NUMBER);
			if (order == null)
				return new WorkOrderReadResult
				{
					HEADER = new WorkOrderHeader(),
					OPERATIONS = new WorkOrderOperation[0],
					RETURN = new ReturnMessage { TYPE = "E", MESSAGE = "Order " + ORDER_NUMBER + " does not exist" }
				};
			return new WorkOrderReadResult
			{
				HEADER = order.HEADER,
				OPERATIONS = order.OPERATIONS,
				RETURN = new ReturnMessage { TYPE = "S", MESSAGE = "Order " + order.ORDER_NUMBER + " read" }
			};
		}
	}

	public class WorkOrderCreateResult
	{
		public string ORDER_NUMBER;
		public int TOTAL_WORK;
		public ReturnMessage RETURN;
	}

	public class WorkOrderReadResult
	{
		public WorkOrderHeader HEADER;
		public WorkOrderOperation[] OPERATIONS;
		public ReturnMessage RETURN;
	}
}
