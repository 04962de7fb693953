// Stand-in for the Rules Library's Oracle EBS extraction rules: each asks the EBS service of its
// interface type (the project's proxies, at the host setting OracleEbs.Url) for the rows updated in
// the window and keeps every row as records, as the CMMS system's interface of that type maps them
// (its CMMS mapping records: record family and field, row field or constant, key fields).
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Integration.CMMS;
using Beldavia.Platform;
using Ee = Beldavia.Integration.CMMS.Oracle.EquipmentExtractProxy;
using Fle = Beldavia.Integration.CMMS.Oracle.FunctionalLocationExtractProxy;
using Wh = Beldavia.Integration.CMMS.Oracle.WorkHistoryProxy;
using Whd = Beldavia.Integration.CMMS.Oracle.WorkHistoryDetailProxy;

namespace Library.Client.CMMSInterfaces
{
	/// <summary>
	/// Each subclass calls one EBS service, at the OracleEbs.Url setting plus the service name and
	/// ".asmx", for rows between the start and end dates, treats a null row array as empty, and
	/// passes the rows to Store. Store needs an MI_CMMSSYST record with an interface of the given
	/// type; if several match, the last one wins. It groups that interface's mappings by record
	/// family. For every row and family it fills the record whose key fields equal the row's
	/// values, or a new record when none matches or no mapping is a key.
	/// </summary>
	public abstract class OracleEbsExtraction
	{
		/// <summary>The address of an EBS service: the OracleEbs.Url setting and the service's name.</summary>
		protected static string Url(string service)
		{
			return HostSettings.Get("OracleEbs.Url") + service + ".asmx";
		}

		/// <summary>Keeps the rows as records by the mappings of the system's interface of the type; true once done.</summary>
		protected static bool Store(EntitySession session, Entity sys, InterfaceTypes type, IEnumerable rows)
		{
			if (sys == null || sys.Family.ID != "MI_CMMSSYST")
				throw new InvalidOperationException("An MI_CMMSSYST record is required.");
			CMMSInterface cmmsInterface = null;
			foreach (CMMSInterface candidate in EntityWrapper.WrapEntity<CMMSSystem>(sys).CMMSInterfaces)
				if (candidate.InterfaceType == type) cmmsInterface = candidate;
			if (cmmsInterface == null)
				throw new InvalidOperationException(sys.ID + " has no " + type + " interface.");
			Dictionary<string, List<CMMSMapping>> byFamily = new Dictionary<string, List<CMMSMapping>>();
			foreach (CMMSMapping mapping in cmmsInterface.CMMSMappings)
			{
				if (!byFamily.ContainsKey(mapping.RecordType)) byFamily[mapping.RecordType] = new List<CMMSMapping>();
				byFamily[mapping.RecordType].Add(mapping);
			}
			foreach (object row in rows)
				foreach (KeyValuePair<string, List<CMMSMapping>> family in byFamily)
				{
					Entity record = Find(session, family.Key, family.Value, row)
						?? Entity.NewEntity(session, MetadataReader.CreateInstance(session.User).EntityFamilies.FindItem(family.Key).Key);
					foreach (CMMSMapping mapping in family.Value)
						record.Fields[mapping.RecordField].Value = Value(mapping, row);
					record.Update();
				}
			return true;
		}

		private static object Value(CMMSMapping mapping, object row)
		{
			return mapping.Approach == "Constant" ? mapping.Constant : row.GetType().GetProperty(mapping.ElementField).GetValue(row, null);
		}

		/// <summary>The stored record whose key fields hold the row's values; null when there is none.</summary>
		private static Entity Find(EntitySession session, string family, List<CMMSMapping> mappings, object row)
		{
			Command command = new Command(session.User);
			command.Session = session;
			List<string> conditions = new List<string>();
			foreach (CMMSMapping mapping in mappings)
			{
				if (!mapping.IsKey) continue;
				conditions.Add(string.Format("[{0}].[{1}] = (? :s)", family, mapping.RecordField));
				command.Parameters.Add(new CommandParameter(DataType.String, Convert.ToString(Value(mapping, row))));
			}
			if (conditions.Count == 0) return null;
			command.CommandText = string.Format("SELECT [{0}].ENTY_KEY FROM [{0}] WHERE {1}", family, string.Join(" AND ", conditions.ToArray()));
			EntityCollection found = command.Execute(RowsetMode.ReadOnly).GetEntities()[0];
			return found.Count > 0 ? found[0] : null;
		}
	}

	public class EquipmentExtraction : OracleEbsExtraction, IEquipmentExtraction
	{
		public bool CreateEquipmentExtractionRequest(EntitySession session, Entity sys, DateTime startDate, DateTime endDate)
		{
			Ee.OutputParameters output = new Ee.EquipmentExtractProxy { Url = Url("mi_equipment_extraction") }.EXTRACT_EQUIPMENT(new Ee.InputParameters
			{
				START_DATE = startDate, START_DATESpecified = true, END_DATE = endDate, END_DATESpecified = true
			});
			return Store(session, sys, InterfaceTypes.EE, output.EQUIP_DATA ?? new Ee.APPSMI_EQUIPMENT_EXTRACTION_ROWTY[0]);
		}
	}

	public class FunctionalLocationExtraction : OracleEbsExtraction, IFunctionalLocationExtraction
	{
		public bool CreateFunctionalLocationExtractRequest(EntitySession session, Entity sys, DateTime startDate, DateTime endDate)
		{
			Fle.OutputParameters output = new Fle.FunctionalLocationExtractProxy { Url = Url("mi_locations_extraction") }.EXTRACT_LOCATIONS(new Fle.InputParameters
			{
				START_DATE = startDate, START_DATESpecified = true, END_DATE = endDate, END_DATESpecified = true
			});
			return Store(session, sys, InterfaceTypes.FLE, output.LOCATIONS_DATA ?? new Fle.APPSMI_LOCATIONS_EXTRACTION_ROWTY[0]);
		}
	}

	public class WorkHistory : OracleEbsExtraction, IWorkHistory
	{
		public bool CreateWorkHistory(EntitySession session, Entity sys, DateTime startDate, DateTime endDate)
		{
			Wh.OutputParameters output = new Wh.WorkHistoryProxy { Url = Url("mi_wrk_hist_ext") }.EXTRACT_WRK_HIST(new Wh.InputParameters
			{
				START_DATE = startDate, START_DATESpecified = true, END_DATE = endDate, END_DATESpecified = true
			});
			return Store(session, sys, InterfaceTypes.WH, output.WRK_HIST_DATA ?? new Wh.APPSMI_WRK_HIST_EXT_ROWTYPE_SQL[0]);
		}
	}

	public class WorkHistoryDetail : OracleEbsExtraction, IWorkHistoryDetail
	{
		public bool CreateWorkHistoryDetail(EntitySession session, Entity sys, DateTime startDate, DateTime endDate)
		{
			Whd.OutputParameters output = new Whd.WorkHistoryDetailProxy { Url = Url("mi_wrk_hstdl_ext") }.EXTRACT_WRK_HSTDL(new Whd.InputParameters
			{
				START_DATE = startDate, START_DATESpecified = true, END_DATE = endDate, END_DATESpecified = true
			});
			return Store(session, sys, InterfaceTypes.WHD, output.WRK_HSTDL_DATA ?? new Whd.APPSMI_WRK_HSTDL_EXT_ROWTYPE_SQL[0]);
		}
	}
}
