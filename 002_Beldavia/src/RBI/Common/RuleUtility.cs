/*
 * Loads a compiled rule project from the catalog and creates an instance of a named class in it.
 * LoadRuleProject keeps one CatalogManager and LibraryCatalogManager pair in static fields,
 * rebuilt when a different user is passed, then maps a 'Rules Library' path onto the library root,
 * loads the project's assembly and calls the class's parameterless constructor. GetProperty
 * separately searches a loaded assembly for a single public property by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Beldavia.Core.Internals;
using Beldavia.Core.CodeManager;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.Catalog.Manager;

namespace Beldavia.RBI.Common
{
    public class RuleUtility
    {
        #region Statices

        private static CatalogManager __catalogManager;
        private static ApplicationUser __user;
        private static LibraryCatalogManager __libraryManager;
        private static readonly object __managerLock = new object();

        public static object LoadRuleProject(ApplicationUser user, string projectPath, string className)
        {
            CatalogManager catalogManager;
            LibraryCatalogManager libraryManager;
            // The lock covers only the check and replacement of the shared managers; copying them
            // into locals lets the rest of the call use one consistent pair even if another thread
            // swaps them for another user.
            lock (__managerLock)
            {
                if (__catalogManager == null || __user != user)
                {
                    __user = user;
                    __catalogManager = new CatalogManager(user);
                    __libraryManager = new LibraryCatalogManager(__catalogManager);
                }
                catalogManager = __catalogManager;
                libraryManager = __libraryManager;
            }
            string newPath = RootProjectPath(projectPath, libraryManager);
            Assembly assy = LoadAssembly(newPath, catalogManager);

            ConstructorInfo cons = GetConstructor(assy, className);
            object[] arg = new object[]{};

            return cons.Invoke(arg);
        }

        /// <summary>
        /// Stops at the first public or nested public type whose full or short name matches, so if
        /// that type has no parameterless constructor the search does not go on to later types and
        /// the exception is thrown.
        /// </summary>
        public static ConstructorInfo GetConstructor(Assembly assy, string className)
        {
            ConstructorInfo cons = null;

            foreach (Type type in assy.GetTypes())
            {
                if (type.IsPublic || type.IsNestedPublic)
                {
                    if (type.FullName == className || type.Name == className)
                    {
                        cons = type.GetConstructor( Type.EmptyTypes);
                        break;
                    }
                }
            }

            if (cons == null)
            {
                throw new BeldaviaException(string.Format("Constructor for {0} Not Found", assy.GetName().ToString()));
            }

            return cons;
        }

        public static string RootProjectPath(string projectPath, LibraryCatalogManager libManager)
        {

            string[] fragments = projectPath.Split(new char[] { '\\' });

            // Only a path whose first backslash-separated segment is exactly 'Rules Library' and
            // that has further segments is rewritten: 'Rules Library\Pumps\P1' becomes
            // LibraryRoot.Path followed by '\Pumps\P1'.
            if (fragments.Length > 1 && fragments[0] == "Rules Library")
            {
                projectPath = libManager.LibraryRoot.Path + projectPath.Substring(fragments[0].Length);
            }
            return projectPath;
        }

        public static Assembly LoadAssembly(string projectPath, CatalogManager catManager)
        {
            Beldavia.Core.Catalog.Manager.CatalogItem item = catManager.FindItemByPath(projectPath);

            if (item == null)
            {
                throw new BeldaviaException(string.Format("Project ({0}) Not Found", projectPath));
            }

            Assembly assy = null;

            // Failures while resolving the project key or loading the assembly are rethrown as
            // BeldaviaException carrying only the inner message.
            try
            {
                long projectKey = LibraryCatalogManager.GetProjectKey(item);
                AssemblyLoader loader = AssemblyLoader.CreateInstance();
                assy = loader.Assemblies.GetAssembly(catManager.User, projectKey);
            }
            catch (Exception ex)
            {
                throw new BeldaviaException(string.Format("Error Loading Project ({0}): {1}", projectPath, ex.Message));
            }

            return assy;
        }

        /// <summary>
        /// Matches properties of top-level public types, not nested ones, by short name or by full
        /// type name plus property name; two public types that each have a Rate property make
        /// 'Rate' ambiguous, while the qualified name picks one.
        /// </summary>
        public static PropertyInfo GetProperty(Assembly assy, string propertyName)
        {
            ArrayList list = new ArrayList();

            foreach (Type type in assy.GetTypes())
            {
                if (type.IsPublic)
                {
                    PropertyInfo[] pros = type.GetProperties();

                    list.AddRange(Array.FindAll(pros, delegate(PropertyInfo p)
                    {
                        return (p.Name == propertyName || type.FullName + "." + p.Name == propertyName);
                    }));
                }
            }

            if (list.Count == 0)
            {
                throw new BeldaviaException(string.Format("Property ({0}) Not Found", propertyName));
            }

            if (list.Count > 1)
            {
                throw new BeldaviaException(string.Format("Property Name ({0}) Ambigous", propertyName));
            }

            return (PropertyInfo)list[0];
        }

        #endregion
    }
}
