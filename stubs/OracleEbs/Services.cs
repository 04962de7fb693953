// Stand-in for the Oracle EBS SOA Provider services that part 001's proxies call, one .asmx each,
// with the proxies' namespaces and messages: the extractions answer from App_Data/*.xml (rows whose
// update date lies in START_DATE..END_DATE, from START_ROW, at most MAX_ROWS); work requests are
// created and updated in memory, for assets that App_Data/equipment.xml holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Fle = Beldavia.Integration.CMMS.Oracle.FunctionalLocationExtractProxy;
using Ee = Beldavia.Integration.CMMS.Oracle.EquipmentExtractProxy;
using Wh = Beldavia.Integration.CMMS.Oracle.WorkHistoryProxy;
using Whd = Beldavia.Integration.CMMS.Oracle.WorkHistoryDetailProxy;
using Wr = Beldavia.Integration.CMMS.Oracle.Proxy;

namespace OracleEbs
{
	internal static class Rows
	{
		private const string Plsql = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/";

		public static TRow[] Load<TRow>(string file, string ns)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TRow[]), new XmlRootAttribute("ROWS") { Namespace = Plsql + ns });
			using (Stream stream = File.OpenRead(HostingEnvironment.MapPath("~/App_Data/" + file)))
				return (TRow[])serializer.Deserialize(stream);
		}

		public static TRow[] Select<TRow>(string file, string ns, string dateField, DateTime? start, DateTime? end, decimal? startRow, decimal? maxRows, out decimal total)
		{
			System.Reflection.PropertyInfo date = typeof(TRow).GetProperty(dateField);
			List<TRow> hits = Load<TRow>(file, ns).Where(row =>
			{
				DateTime? value = (DateTime?)date.GetValue(row, null);
				return value.HasValue && (!start.HasValue || value >= start) && (!end.HasValue || value <= end);
			}).ToList();
			total = hits.Count;
			int skip = startRow.HasValue ? Math.Max((int)startRow.Value - 1, 0) : 0;
			return hits.Skip(skip).Take(maxRows.HasValue ? (int)maxRows.Value : int.MaxValue).ToArray();
		}
	}

	[WebService(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_locations_extraction/")]
	[SoapDocumentService(Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare, RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class LocationsExtraction : WebService
	{
		[WebMethod]
		[return: XmlElement("OutputParameters", Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_locations_extraction/extract_locations/")]
		public Fle.OutputParameters EXTRACT_LOCATIONS([XmlElement(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_locations_extraction/extract_locations/")] Fle.InputParameters InputParameters)
		{
			decimal total;
			Fle.APPSMI_LOCATIONS_EXTRACTION_ROWTY[] rows = Rows.Select<Fle.APPSMI_LOCATIONS_EXTRACTION_ROWTY>("locations.xml", "mi_locations_extraction/extract_locations/", "LAST_UPDATE_DATE",
				InputParameters.START_DATE, InputParameters.END_DATE, InputParameters.START_ROW, InputParameters.MAX_ROWS, out total);
			return new Fle.OutputParameters { TOTAL_ROWS = total, TOTAL_ROWSSpecified = true, LOCATIONS_DATA = rows };
		}
	}

	[WebService(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_equipment_extraction/")]
	[SoapDocumentService(Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare, RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class EquipmentExtraction : WebService
	{
		[WebMethod]
		[return: XmlElement("OutputParameters", Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_equipment_extraction/extract_equipment/")]
		public Ee.OutputParameters EXTRACT_EQUIPMENT([XmlElement(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_equipment_extraction/extract_equipment/")] Ee.InputParameters InputParameters)
		{
			decimal total;
			Ee.APPSMI_EQUIPMENT_EXTRACTION_ROWTY[] rows = Rows.Select<Ee.APPSMI_EQUIPMENT_EXTRACTION_ROWTY>("equipment.xml", "mi_equipment_extraction/extract_equipment/", "LAST_UPDATE_DATE",
				InputParameters.START_DATE, InputParameters.END_DATE, InputParameters.START_ROW, InputParameters.MAX_ROWS, out total);
			return new Ee.OutputParameters { TOTAL_ROWS = total, TOTAL_ROWSSpecified = true, EQUIP_DATA = rows };
		}
	}

	[WebService(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/")]
	[SoapDocumentService(Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare, RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WorkHistoryExtraction : WebService
	{
		[WebMethod]
		[return: XmlElement("OutputParameters", Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/extract_wrk_hist/")]
		public Wh.OutputParameters EXTRACT_WRK_HIST([XmlElement(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/extract_wrk_hist/")] Wh.InputParameters InputParameters)
		{
			decimal total;
			Wh.APPSMI_WRK_HIST_EXT_ROWTYPE_SQL[] rows = Rows.Select<Wh.APPSMI_WRK_HIST_EXT_ROWTYPE_SQL>("work_history.xml", "mi_wrk_hist_ext/extract_wrk_hist/", "WO_LAST_UPDATE_DATE",
				InputParameters.START_DATE, InputParameters.END_DATE, InputParameters.START_ROW, InputParameters.MAX_ROWS, out total);
			return new Wh.OutputParameters { TOTAL_ROWS = total, TOTAL_ROWSSpecified = true, WRK_HIST_DATA = rows };
		}
	}

	[WebService(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/")]
	[SoapDocumentService(Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare, RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WorkHistoryDetailExtraction : WebService
	{
		[WebMethod]
		[return: XmlElement("OutputParameters", Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/extract_wrk_hstdl/")]
		public Whd.OutputParameters EXTRACT_WRK_HSTDL([XmlElement(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/extract_wrk_hstdl/")] Whd.InputParameters InputParameters)
		{
			decimal total;
			Whd.APPSMI_WRK_HSTDL_EXT_ROWTYPE_SQL[] rows = Rows.Select<Whd.APPSMI_WRK_HSTDL_EXT_ROWTYPE_SQL>("work_history_detail.xml", "mi_wrk_hstdl_ext/extract_wrk_hstdl/", "LAST_UPDATE_DATE",
				InputParameters.START_DATE, InputParameters.END_DATE, InputParameters.START_ROW, InputParameters.MAX_ROWS, out total);
			return new Whd.OutputParameters { TOTAL_ROWS = total, TOTAL_ROWSSpecified = true, WRK_HSTDL_DATA = rows };
		}
	}

	[WebService(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/")]
	[SoapDocumentService(Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare, RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WorkRequest : WebService
	{
		/// <summary>
		/// Requests are kept only in this static list, so they are lost when the web application
		/// restarts, unlike Oracle EBS, which stores work requests in its database.
		/// </summary>
		private static readonly List<Wr.APPSWIP_EAM_WORKREQUEST_PUB_ROWTY> _requests = new List<Wr.APPSWIP_EAM_WORKREQUEST_PUB_ROWTY>();

		/// <summary>P_MODE CREATE adds the request (its asset must exist) under a new ID; UPDATE changes an existing one.</summary>
		[WebMethod]
		[return: XmlElement("OutputParameters", Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/work_request_import/")]
		public Wr.OutputParameters WORK_REQUEST_IMPORT([XmlElement(Namespace = "http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/work_request_import/")] Wr.InputParameters InputParameters)
		{
			Wr.APPSWIP_EAM_WORKREQUEST_PUB_ROWTY request = InputParameters.P_WORK_REQUEST_REC;
			lock (_requests)
			{
				if (request == null) return Answer(null, "P_WORK_REQUEST_REC is required");
				if (string.Equals(InputParameters.P_MODE, "CREATE", StringComparison.OrdinalIgnoreCase))
				{
					if (!Rows.Load<Ee.APPSMI_EQUIPMENT_EXTRACTION_ROWTY>("equipment.xml", "mi_equipment_extraction/extract_equipment/").Any(a => a.SERIAL_NUMBER == request.ASSET_NUMBER))
						return Answer(null, "Asset number " + request.ASSET_NUMBER + " does not exist");
					request.WORK_REQUEST_ID = 1000 + _requests.Count + 1;
					request.WORK_REQUEST_IDSpecified = true;
					_requests.Add(request);
					return Answer(request.WORK_REQUEST_ID, null);
				}
				if (string.Equals(InputParameters.P_MODE, "UPDATE", StringComparison.OrdinalIgnoreCase))
				{
					int index = _requests.FindIndex(r => r.WORK_REQUEST_ID == request.WORK_REQUEST_ID);
					if (index < 0) return Answer(null, "Work request " + request.WORK_REQUEST_ID + " does not exist");
					_requests[index] = request;
					return Answer(request.WORK_REQUEST_ID, null);
				}
				return Answer(null, "P_MODE must be CREATE or UPDATE");
			}
		}

		private static Wr.OutputParameters Answer(decimal? id, string error)
		{
			return new Wr.OutputParameters
			{
				X_WORK_REQUEST_ID = id,
				X_WORK_REQUEST_IDSpecified = id.HasValue,
				X_RETURN_STATUS = error == null ? "S" : "E",
				X_MSG_COUNT = error == null ? 0 : 1,
				X_MSG_COUNTSpecified = true,
				X_MSG_DATA = error
			};
		}
	}
}
