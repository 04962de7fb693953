// Stand-in for the host platform's catalog (Beldavia.Core.Catalog.*): a folder tree in the data
// folder's "Catalog" folder. A catalog path such as Public\Beldavia\Modules\RCM names folders (matched
// without regard to case); an item is a file in its folder: "<ID>.query" holds a saved query's text
// (its "Query Source"), "<ID>.report" is a report, "<ID>.project" is a Rules Library project whose
// first line names its assembly's file. The catalog seed shipped beside the program (its "Catalog"
// folder) is copied in on first use (and again when the catalog folder is gone), each file the data folder lacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Internals;
using Beldavia.Platform;

namespace Beldavia.Core.Catalog.DataClasses
{
	public enum CatalogItemType
	{
		Query,
		Report,
		REPORT = Report,
		Project
	}
}

namespace Beldavia.Core.Catalog.Manager
{
	using ApplicationUser = Beldavia.Core.Security.ApplicationUser.ApplicationUser;

	public partial class CatalogManager
	{
		private static readonly object _seedLock = new object();
		private static string _seededRoot;

		public CatalogManager(ApplicationUser user)
		{
			User = user;
		}

		public ApplicationUser User { get; private set; }

		/// <summary>The catalog's folder in the data folder, seeded on first use.</summary>
		internal static string Root
		{
			get
			{
				string root = Path.Combine(HostSettings.DataFolder, "Catalog");
				lock (_seedLock)
				{
					if (_seededRoot != root || !Directory.Exists(root))
					{
						Seed(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog"), root);
						_seededRoot = root;
					}
				}
				return root;
			}
		}

		/// <summary>The folder at the path; null when there is none.</summary>
		public Folder FindFolderByPath(string path)
		{
			string directory = Root;
			foreach (string name in path.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string next = null;
				foreach (string child in Directory.GetDirectories(directory))
					if (string.Equals(System.IO.Path.GetFileName(child), name, StringComparison.OrdinalIgnoreCase)) next = child;
				if (next == null) return null;
				directory = next;
			}
			return new Folder(directory);
		}

		/// <summary>The item at the path; null when there is none.</summary>
		public CatalogItem FindItemByPath(string path)
		{
			int slash = path.LastIndexOfAny(new char[] { '\\', '/' });
			Folder folder = slash < 0 ? null : FindFolderByPath(path.Substring(0, slash));
			return folder == null ? null : folder.CatalogItems.FindItem(path.Substring(slash + 1));
		}

		internal static CatalogItem FindItemByKey(long key)
		{
			foreach (string file in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
			{
				CatalogItem item = CatalogItem.FromFile(file);
				if (item != null && item.Key == key) return item;
			}
			return null;
		}

		private static void Seed(string from, string to)
		{
			Directory.CreateDirectory(to);
			if (!Directory.Exists(from)) return;
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string target = to + file.Substring(from.Length);
				if (File.Exists(target)) continue;
				Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
		}

		/// <summary>The catalog path of a file or folder in the catalog's folder.</summary>
		internal static string PathOf(string fileSystemPath)
		{
			return fileSystemPath.Substring(Root.Length).Trim('/', '\\').Replace('/', '\\');
		}
	}

	/// <summary>The Rules Library: the catalog folder Public\Rules Library and its projects.</summary>
	public partial class LibraryCatalogManager
	{
		private readonly CatalogManager _catalogManager;

		public LibraryCatalogManager(CatalogManager catalogManager)
		{
			_catalogManager = catalogManager;
		}

		public Folder LibraryRoot
		{
			get { return new Folder(System.IO.Path.Combine(System.IO.Path.Combine(CatalogManager.Root, "Public"), "Rules Library")); }
		}

		public static long GetProjectKey(CatalogItem item)
		{
			if (item.Type != CatalogItemType.Project)
				throw new BeldaviaException(item.Path + " is not a Rules Library project.");
			return item.Key;
		}
	}

	public partial class Folder
	{
		private readonly string _directory;

		internal Folder(string directory)
		{
			_directory = directory;
		}

		public string ID
		{
			get { return System.IO.Path.GetFileName(_directory); }
		}

		public string Path
		{
			get { return CatalogManager.PathOf(_directory); }
		}

		public FolderCollection Children
		{
			get
			{
				FolderCollection children = new FolderCollection();
				if (Directory.Exists(_directory))
					foreach (string child in Directory.GetDirectories(_directory)) children.Add(new Folder(child));
				return children;
			}
		}

		public CatalogItemCollection CatalogItems
		{
			get
			{
				CatalogItemCollection items = new CatalogItemCollection();
				if (Directory.Exists(_directory))
					foreach (string file in Directory.GetFiles(_directory))
					{
						CatalogItem item = CatalogItem.FromFile(file);
						if (item != null) items.Add(item);
					}
				return items;
			}
		}
	}

	public partial class CatalogItem
	{
		private readonly CatalogItemPropertyCollection _properties = new CatalogItemPropertyCollection();

		/// <summary>The item a catalog file holds; null for a file of no known kind.</summary>
		internal static CatalogItem FromFile(string file)
		{
			CatalogItem item = new CatalogItem();
			switch (System.IO.Path.GetExtension(file).ToLowerInvariant())
			{
				case ".query":
					item.Type = CatalogItemType.Query;
					item._properties.Add(new CatalogItemProperty("Query Source", File.ReadAllText(file)));
					break;
				case ".report":
					item.Type = CatalogItemType.Report;
					break;
				case ".project":
					item.Type = CatalogItemType.Project;
					item._properties.Add(new CatalogItemProperty("Assembly", File.ReadAllLines(file)[0].Trim()));
					break;
				default:
					return null;
			}
			item.ID = System.IO.Path.GetFileNameWithoutExtension(file);
			item.Path = CatalogManager.PathOf(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file), item.ID));
			item.FolderDirectory = System.IO.Path.GetDirectoryName(file);
			using (SHA256 sha = SHA256.Create())
				item.Key = BitConverter.ToInt64(sha.ComputeHash(Encoding.UTF8.GetBytes(item.Path.ToUpperInvariant())), 0) & long.MaxValue;
			return item;
		}

		public string ID { get; private set; }
		public string Path { get; private set; }
		public long Key { get; private set; }
		public CatalogItemType Type { get; private set; }
		internal string FolderDirectory { get; private set; }

		public CatalogItemPropertyCollection Properties
		{
			get { return _properties; }
		}
	}

	public partial class CatalogItemProperty
	{
		public CatalogItemProperty(string name, object value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public object Value { get; private set; }
	}

	public partial class CatalogItemPropertyCollection : List<CatalogItemProperty>
	{
		public CatalogItemProperty FindItem(string name)
		{
			return Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
		}
	}

	public partial class CatalogItemCollection : List<CatalogItem>
	{
		public CatalogItem FindItem(string id)
		{
			return Find(i => string.Equals(i.ID, id, StringComparison.OrdinalIgnoreCase));
		}
	}

	public partial class FolderCollection : List<Folder>
	{
		public Folder FindItem(string id)
		{
			return Find(f => string.Equals(f.ID, id, StringComparison.OrdinalIgnoreCase));
		}
	}
}
