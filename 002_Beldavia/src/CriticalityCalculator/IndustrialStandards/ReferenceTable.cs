using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.CriticalityCalculator.IndustrialStandards
{
	/// <summary>
	/// One table of the reference data in ReferenceTables.txt, which is embedded in the assembly.
	/// The file holds one section per table: a line "[Name]", a tab-separated header line, then one
	/// tab-separated line per row. A column whose cells are all numbers holds doubles, any other
	/// column text; an empty cell is DBNull.
	/// </summary>
	public class ReferenceTable
	{
		private const string RESOURCE = "Beldavia.CriticalityCalculator.IndustrialStandards.ReferenceTables.txt";
		private static Dictionary<string, DataTable> _tables;
		private static readonly object _lock = new object();
		private readonly DataTable _table;

		private ReferenceTable(DataTable table)
		{
			_table = table;
		}

		public static ReferenceTable CreateInstance(ApplicationUser user, SupportedReferenceTables table)
		{
			lock (_lock)
			{
				if (_tables == null)
				{
					_tables = Load();
				}
			}
			return new ReferenceTable(_tables[table.ToString()]);
		}

		/// <summary>
		/// Every row.
		/// </summary>
		public DataRow[] Select()
		{
			return Select(null, null);
		}

		/// <summary>
		/// The rows whose leading columns equal the given values; null gives every row.
		/// </summary>
		public DataRow[] Select(object[] keyValues)
		{
			object[] columns = keyValues == null ? null : new object[keyValues.Length];
			for (int i = 0; columns != null && i < columns.Length; i++)
			{
				columns[i] = i;
			}
			return Select(columns, keyValues);
		}

		/// <summary>
		/// The rows whose columns (by index) equal the given values. Cells and values are compared
		/// as invariant text, so 650 matches "650".
		/// </summary>
		public DataRow[] Select(object[] columns, object[] values)
		{
			List<DataRow> rows = new List<DataRow>();
			foreach (DataRow row in _table.Rows)
			{
				bool match = true;
				for (int i = 0; columns != null && i < columns.Length && match; i++)
				{
					match = Convert.ToString(row[(int)columns[i]], CultureInfo.InvariantCulture) == Convert.ToString(values[i], CultureInfo.InvariantCulture);
				}
				if (match)
				{
					rows.Add(row);
				}
			}
			return rows.ToArray();
		}

		/// <summary>
		/// The allowable stress of a material code and grade at a temperature, interpolated
		/// linearly between the table's rows for it (columns MaterialCode, MaterialGrade,
		/// Temperature, Stress; rows in rising temperature) and held at the ends; 0 when the
		/// material is not in the table.
		/// </summary>
		public double GetPhysicalStress(string code, string materialCode, string materialGrade, string designTemperature, double temperature)
		{
			DataRow[] rows = Select(new object[] { materialCode, materialGrade });
			for (int i = 0; i < rows.Length; i++)
			{
				double t = (double)rows[i][2], s = (double)rows[i][3];
				if (temperature <= t)
				{
					if (i == 0)
					{
						return s;
					}
					double t0 = (double)rows[i - 1][2], s0 = (double)rows[i - 1][3];
					return s0 + (s - s0) * (temperature - t0) / (t - t0);
				}
			}
			return rows.Length == 0 ? 0 : (double)rows[rows.Length - 1][3];
		}

		private static Dictionary<string, DataTable> Load()
		{
			Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>();
			List<string[]> lines = null;
			using (StreamReader reader = new StreamReader(typeof(ReferenceTable).Assembly.GetManifestResourceStream(RESOURCE)))
			{
				string name = null;
				for (string line = reader.ReadLine(); ; line = reader.ReadLine())
				{
					if (line == null || line.StartsWith("["))
					{
						if (name != null)
						{
							tables.Add(name, ToTable(lines));
						}
						if (line == null)
						{
							break;
						}
						name = line.Trim('[', ']', ' ');
						lines = new List<string[]>();
					}
					else if (line.Trim().Length > 0 && !line.StartsWith("#"))
					{
						lines.Add(line.Split('\t'));
					}
				}
			}
			return tables;
		}

		/// <summary>
		/// The first line is the header.
		/// </summary>
		private static DataTable ToTable(List<string[]> lines)
		{
			DataTable table = new DataTable();
			double number;
			for (int c = 0; c < lines[0].Length; c++)
			{
				bool numeric = true;
				for (int r = 1; r < lines.Count; r++)
				{
					string cell = c < lines[r].Length ? lines[r][c] : "";
					numeric &= cell == "" || double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
				}
				table.Columns.Add(lines[0][c], numeric ? typeof(double) : typeof(string));
			}

			for (int r = 1; r < lines.Count; r++)
			{
				DataRow row = table.NewRow();
				for (int c = 0; c < table.Columns.Count; c++)
				{
					string cell = c < lines[r].Length ? lines[r][c] : "";
					row[c] = cell == "" ? DBNull.Value : table.Columns[c].DataType == typeof(double) ? (object)double.Parse(cell, CultureInfo.InvariantCulture) : cell;
				}
				table.Rows.Add(row);
			}
			return table;
		}
	}
}
