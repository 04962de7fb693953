// Stand-in for the host platform's code manager (Beldavia.Core.CodeManager): hands out the assembly
// of a Rules Library project (a catalog ".project" item naming the assembly's file), taken from the
// program's folder, else from the project's catalog folder.
using System;
using System.IO;
using System.Reflection;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.Internals;

namespace Beldavia.Core.CodeManager
{
	using ApplicationUser = Beldavia.Core.Security.ApplicationUser.ApplicationUser;

	public partial class AssemblyLoader
	{
		private static readonly AssemblyLoader _instance = new AssemblyLoader();
		private readonly ProjectAssemblyCollection _assemblies = new ProjectAssemblyCollection();

		public static AssemblyLoader CreateInstance()
		{
			return _instance;
		}

		public ProjectAssemblyCollection Assemblies
		{
			get { return _assemblies; }
		}
	}

	public partial class ProjectAssemblyCollection
	{
		public Assembly GetAssembly(ApplicationUser user, long projectKey)
		{
			CatalogItem project = LibraryProject.FindProject(projectKey);
			string file = (string)project.Properties.FindItem("Assembly").Value;
			foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
				if (string.Equals(loaded.GetName().Name, Path.GetFileNameWithoutExtension(file), StringComparison.OrdinalIgnoreCase))
					return loaded;
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
			if (!File.Exists(path)) path = Path.Combine(project.FolderDirectory, file);
			return Assembly.LoadFrom(path);
		}
	}

	/// <summary>A Rules Library project: its catalog key and its name (the catalog item's ID).</summary>
	public abstract partial class LibraryProject
	{
		public long ProjectKey { get; protected set; }
		public string ProjectName { get; protected set; }

		internal static CatalogItem FindProject(long projectKey)
		{
			CatalogItem project = CatalogManager.FindItemByKey(projectKey);
			if (project == null || project.Type != CatalogItemType.Project)
				throw new BeldaviaException("There is no Rules Library project with key " + projectKey + ".");
			return project;
		}
	}

	public partial class ClientLibraryProject : LibraryProject
	{
		public static ClientLibraryProject LoadExisting(ApplicationUser user, long projectKey)
		{
			return new ClientLibraryProject { ProjectKey = projectKey, ProjectName = FindProject(projectKey).ID };
		}
	}

	public partial class BeldaviaLibraryProject : LibraryProject
	{
		public static BeldaviaLibraryProject LoadExisting(ApplicationUser user, long projectKey)
		{
			return new BeldaviaLibraryProject { ProjectKey = projectKey, ProjectName = FindProject(projectKey).ID };
		}
	}
}
