// Stand-in for the host platform's string lookup (Beldavia.Common.Utility.StringSupport.Strings):
// Retrieve returns a module's text by key from the module's own string table.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Beldavia.Common.Utility.StringSupport
{
	/// <summary>
	/// A module ships its string table embedded in its assembly as "&lt;assembly name&gt;.Strings"
	/// (a Strings.resx in the module's sources with that LogicalName). An enum key is looked up by
	/// its member name in the table of the assembly that declares the enum; a string key in the
	/// table of the calling assembly. A key the table lacks gives null.
	/// </summary>
	public partial class Strings
	{
		private static readonly Dictionary<Assembly, ResourceManager> _tables = new Dictionary<Assembly, ResourceManager>();

		public static string Retrieve(Enum resource)
		{
			return Table(resource.GetType().Assembly).GetString(resource.ToString());
		}

		/// <summary>
		/// The text with its {n} placeholders filled from args.
		/// </summary>
		public static string Retrieve(Enum resource, params object[] args)
		{
			return string.Format(Retrieve(resource), args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Retrieve(string resource)
		{
			return Table(Assembly.GetCallingAssembly()).GetString(resource);
		}

		private static ResourceManager Table(Assembly assembly)
		{
			lock (_tables)
			{
				ResourceManager table;
				if (!_tables.TryGetValue(assembly, out table))
				{
					table = new ResourceManager(assembly.GetName().Name + ".Strings", assembly);
					_tables.Add(assembly, table);
				}
				return table;
			}
		}
	}
}
