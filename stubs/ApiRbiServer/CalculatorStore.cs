// Stand-in for the RBI calculator server's database. A save arrives as tab-separated "Label\tValue"
// pairs (a later label wins; an empty label is an empty section and is skipped) and is kept under its
// place in the hierarchy corporation -> plant -> unit -> equipment -> component (then damage type,
// corrosion type or inspection date). Every save and calculation is appended to
// <DataFolder>/calculator.store (web.config DataFolder, default App_Data), which starts as a copy of
// seed.store and is replayed when the service starts. Replies are comma-separated "key=value" pairs.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services.Protocols;

namespace Beldavia.Stubs.ApiRbiServer
{
	public static class CalculatorStore
	{
		private static readonly string[] Levels = { "Corporation", "Plant", "Unit", "Equipment", "Component" };
		private static readonly string[] Kinds = { null, null, null, "corp", "equip", "comp" };

		/// <summary>The damage types (and corrosion types) behind each position of the four panel tab strings.</summary>
		private static readonly Dictionary<string, string[]> Panels = new Dictionary<string, string[]>
		{
			{ "BrittleFracture", new[] { "885 F Embrittlement", "Low Temperature Brittle Fracture", "Sigma Phase Embrittlement", "Temper Embrittlement" } },
			{ "Cracking", new[] { "Amine Cracking", "Carbonate Cracking", "Caustic Cracking", "Chloride Cracking", "HIC SOHIC H2S", "HIC SOHIC HF", "HSC HF", "Polythionic Acid Cracking", "SSC H2S", "Other Cracking" } },
			{ "External", new[] { "CUI Austenitic Stainless Steels", "CUI Carbon & Low Alloy Steels", "External SCC Of Austenitic Stainless Steels", "External Corrosion Carbon & Low Alloy Steels" } },
			{ "Thinning", new[] { "Thinning Damage", "Thinning Supplement", "Equipment Linings", "Amine Corrosion", "H2S/H2 Corrosion", "HCL Corrosion", "HF Corrosion", "High Temperature Oxidation Corrosion", "Sour Water Corrosion", "Sulfuric Acid Corrosion", "Sulfidic/Napthinic Acid Corrosion", "Acid Sour Water Corrosion", "CO2 Corrosion", "Cooling Water Corrosion", "Soil Corrosion", "Tank Floor Corrosion" } },
		};

		private static readonly object Lock = new object();
		private static SortedDictionary<string, Dictionary<string, string>> _inputs;
		private static readonly Dictionary<string, Dictionary<string, string>> Results = new Dictionary<string, Dictionary<string, string>>();
		private static string _file;

		public static SoapException Fault(string message)
		{
			return new SoapException(message, SoapException.ClientFaultCode);
		}

		/// <summary>Every corporation as "corp->plant->unit", tab-separated.</summary>
		public static string AllCorporations()
		{
			lock (Lock)
			{
				Load();
				return string.Join("\t", Children("corp", new string[0]).Select(ids => string.Join("->", ids)));
			}
		}

		/// <summary>Keeps a save (or runs calculateComponent) and, when <paramref name="keep"/>, appends it to the store file.</summary>
		public static string Save(string operation, string message, bool keep)
		{
			lock (Lock)
			{
				Load();
				string reply = Apply(operation, Parse(message));
				if (keep && !reply.StartsWith("Reply: NOT"))
					File.AppendAllText(_file, operation + "\t" + message.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n") + "\n");
				return reply;
			}
		}

		public static string Get(string operation, string message)
		{
			Dictionary<string, string> f = Parse(message);
			lock (Lock)
			{
				Load();
				switch (operation)
				{
					case "getCorporation":
						string corp = Key("corp", Path(f, 3));
						return _inputs.ContainsKey(corp) ? Reply(corp) : "Corporation=,Plant=,Unit=,Metric_Flag=";
					case "getEquipmentList":
						return string.Join(",", Children("equip", Path(f, 3)).Select(ids => "Equipment=" + ids[3]));
					case "getComponentList":
						return string.Join(",", Children("comp", Path(f, 4)).Select(ids => "Component=" + ids[4]));
					case "getDamage":
						string[] damage = Path(f, 5, "Damage_Type");
						return damage[5] == "Total Risk" ? ComponentReply(damage) : Reply(Key("damage", damage));
					case "getThinningSupplemental":
						return Reply(Key("suppl", Path(f, 5, "Corrosion_Type")));
					case "getInspectionHistory":
						List<string> rows = Children("hist", Path(f, 5)).Select(ids => Record(Key("hist", ids)))
							.Select(r => "{Insp_Date=" + r["Insp_Date"] + string.Concat(r.Where(p => p.Key != "Insp_Date").Select(p => "," + p.Key + "=" + p.Value)) + "}").ToList();
						// An empty table still has one blank row: the client reads pairs until none are left.
						return "Table_Data=[" + (rows.Count == 0 ? "{Insp_Date=}" : string.Join(",", rows)) + "]";
					default:
						// getComponent, getInspectionPlanning, getTotalRiskForm: the component with its results.
						return ComponentReply(Path(f, 5));
				}
			}
		}

		/// <summary>One character per panel position: "1" where that damage (or corrosion) type is saved for the component.</summary>
		public static string TabIndexes(string panel, string[] component)
		{
			lock (Lock)
			{
				Load();
				return string.Concat(Panels[panel].Select(type =>
					_inputs.ContainsKey(Key("damage", component.Concat(new[] { type }))) || _inputs.ContainsKey(Key("suppl", component.Concat(new[] { type })))
					|| (type == "Thinning Supplement" && Children("suppl", component).Any()) ? "1" : "0"));
			}
		}

		private static string Apply(string operation, Dictionary<string, string> f)
		{
			string kind;
			string[] ids;
			int parent;
			switch (operation)
			{
				case "saveCorporation": kind = "corp"; ids = Path(f, 3); parent = 0; break;
				case "saveEquipment": kind = "equip"; ids = Path(f, 4); parent = 3; break;
				case "saveComponent": kind = "comp"; ids = Path(f, 5); parent = 4; break;
				case "saveInspectionPlanning": kind = "comp"; ids = Path(f, 5); parent = 5; break;
				case "saveDamage": kind = "damage"; ids = Path(f, 5, "Damage_Type"); parent = 5; break;
				case "saveThinningSupplemental": kind = "suppl"; ids = Path(f, 5, "Corrosion_Type"); parent = 5; break;
				case "saveInspectionHistory": kind = "hist"; ids = Path(f, 5, "Insp_Date"); parent = 5; break;
				case "calculateComponent": return Calculate(Path(f, 5));
				default: throw Fault("Unknown operation " + operation);
			}
			if (parent > 0 && !_inputs.ContainsKey(Key(Kinds[parent], ids.Take(parent))))
				return "Reply: NOT SAVED, no " + Levels[parent - 1] + " " + string.Join("->", ids.Take(parent));
			string key = Key(kind, ids);
			Dictionary<string, string> record;
			if (!_inputs.TryGetValue(key, out record))
			{
				_inputs[key] = record = new Dictionary<string, string>();
				if (kind == "corp") record["Metric_Flag"] = "N";
			}
			foreach (KeyValuePair<string, string> pair in f)
				record[pair.Key] = pair.Value;
			return "Reply: SAVED, " + string.Join("->", ids);
		}

		private static string Calculate(string[] component)
		{
			string comp = Key("comp", component);
			if (!_inputs.ContainsKey(comp))
				throw Fault("No component " + string.Join("->", component));
			Dictionary<string, Dictionary<string, string>> damages = Children("damage", component).Select(ids => Key("damage", ids)).ToDictionary(k => k, k => _inputs[k]);
			double gff;
			if (!double.TryParse(ConfigurationManager.AppSettings["GenericFailureFrequency"], NumberStyles.Float, CultureInfo.InvariantCulture, out gff))
				gff = 3.06E-5;
			foreach (KeyValuePair<string, Dictionary<string, string>> result in RiskCalculation.Calculate(_inputs[comp], damages, gff))
				Results[result.Key == "" ? comp : result.Key] = result.Value;
			return "Reply: CALCULATED, " + string.Join("->", component);
		}

		/// <summary>"Label\tValue\t..." to fields; a later label wins, an empty label (an empty section) is skipped.</summary>
		private static Dictionary<string, string> Parse(string message)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			string[] tokens = (message ?? "").Split('\t');
			for (int i = 0; i < tokens.Length; i++)
			{
				if (tokens[i].Length == 0)
					continue;
				fields[tokens[i]] = i + 1 < tokens.Length ? tokens[i + 1] : "";
				i++;
			}
			return fields;
		}

		/// <summary>The first <paramref name="depth"/> hierarchy labels and the extra labels; a missing one is a MISSING_FIELDS fault.</summary>
		private static string[] Path(Dictionary<string, string> fields, int depth, params string[] more)
		{
			string[] labels = Levels.Take(depth).Concat(more).ToArray();
			string[] missing = labels.Where(l => !fields.ContainsKey(l) || fields[l].Trim() == "").ToArray();
			if (missing.Length > 0)
				throw Fault("MISSING_FIELDS : " + string.Join(", ", missing));
			return labels.Select(l => fields[l]).ToArray();
		}

		private static string Key(string kind, IEnumerable<string> ids)
		{
			return kind + "\n" + string.Join("\n", ids);
		}

		/// <summary>The ids of the records of a kind that lie under the given ids, in order.</summary>
		private static IEnumerable<string[]> Children(string kind, string[] under)
		{
			return _inputs.Keys.Where(k => k.StartsWith(kind + "\n", StringComparison.Ordinal)).Select(k => k.Split('\n').Skip(1).ToArray())
				.Where(ids => ids.Take(under.Length).SequenceEqual(under)).ToList();
		}

		/// <summary>A record's saved fields with its calculated results over them.</summary>
		private static Dictionary<string, string> Record(string key)
		{
			Dictionary<string, string> record = new Dictionary<string, string>();
			Dictionary<string, string> part;
			if (_inputs.TryGetValue(key, out part))
				foreach (KeyValuePair<string, string> pair in part) record[pair.Key] = pair.Value;
			if (Results.TryGetValue(key, out part))
				foreach (KeyValuePair<string, string> pair in part) record[pair.Key] = pair.Value;
			return record;
		}

		private static string Reply(string key)
		{
			return string.Join(",", Record(key).Select(p => p.Key + "=" + p.Value));
		}

		private static string ComponentReply(string[] ids)
		{
			string comp = Key("comp", ids.Take(5));
			if (!_inputs.ContainsKey(comp))
				return "";
			return Reply(comp) + ",Metric_Flag=" + Record(Key("corp", ids.Take(3)))["Metric_Flag"];
		}

		private static void Load()
		{
			if (_inputs != null)
				return;
			_inputs = new SortedDictionary<string, Dictionary<string, string>>(StringComparer.Ordinal);
			string root = HttpRuntime.AppDomainAppPath;
			string folder = System.IO.Path.Combine(root, ConfigurationManager.AppSettings["DataFolder"] ?? "App_Data");
			Directory.CreateDirectory(folder);
			_file = System.IO.Path.Combine(folder, "calculator.store");
			if (!File.Exists(_file))
				File.Copy(System.IO.Path.Combine(root, "seed.store"), _file);
			foreach (string line in File.ReadAllLines(_file))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0 && !line.StartsWith("#"))
					Apply(line.Substring(0, tab), Parse(Regex.Unescape(line.Substring(tab + 1))));
			}
		}
	}
}
