/*
 * Resolves a rule project in the catalog to its compiled assembly and builds an object of a named
 * public type using that type's parameterless constructor. LoadRuleProject chains the steps: it
 * picks up the per-user catalog and library managers, rewrites a leading "Rules Library" segment
 * with RootProjectPath, loads the assembly with LoadAssembly, then finds and invokes the
 * constructor from GetConstructor. The manager cache lives in static fields shared across all
 * callers and is swapped under a single lock. GetProperty looks up one public property by bare or
 * type-qualified name and rejects both no match and several matches.
 */
using System;
using System.Reflection;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.CodeManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;
using System.Collections.Generic;

namespace Beldavia.Integration.SAP.WorkOrderGeneration
{
    public class RuleUtility
    {
        static RuleUtility()
        {
           
        }
        /// <summary>
        /// This is the per-user manager cache, replaced whenever a different user calls
        /// LoadRuleProject. It is touched only while __managerLock is held.
        /// </summary>
        private static CatalogManager __catalogManager;
        private static ApplicationUser __user;
        private static LibraryCatalogManager __libraryManager;
        private static readonly object __managerLock = new object();

        public static Object LoadRuleProject(ApplicationUser user, string projectPath, string className)
        {
            CatalogManager catalogManager;
            LibraryCatalogManager libraryManager;
            // The lock covers only the check and swap. The copied locals keep this call working
            // with one consistent pair of managers even if another user's call replaces the cache
            // afterwards.
            lock (__managerLock)
            {
                // Both managers are rebuilt together, because the library manager is constructed
                // on top of the catalog manager created for this user.
                if (__catalogManager == null || __user != user)
                {
                    __user = user;
                    __catalogManager = new CatalogManager(user);
                    __libraryManager = new LibraryCatalogManager(__catalogManager);
                }
                catalogManager = __catalogManager;
                libraryManager = __libraryManager;
            }

            string libProjectPath = RootProjectPath(projectPath, libraryManager);
            Assembly projectAssy = LoadAssembly(libProjectPath, catalogManager);
            ConstructorInfo constructor = GetConstructor(projectAssy, className);

            // An empty argument array, matching the parameterless constructor selected by
            // GetConstructor.
            Object[] constructorParams = new Object[0];
            return constructor.Invoke(constructorParams);
        }

        public static ConstructorInfo GetConstructor(Assembly assy, string className)
        {
            ConstructorInfo constructor = null;
            // The search takes the first public or nested-public type whose FullName or Name
            // equals className and then breaks. If that type lacks a parameterless constructor,
            // the null falls through to the exception.
            foreach (Type type in assy.GetTypes())
            {
                if (type.IsPublic || type.IsNestedPublic)
                {
                    if (type.FullName == className || type.Name == className)
                    {
                        constructor = type.GetConstructor(System.Type.EmptyTypes);
                        break;
                    }
                }
            }
            if (constructor == null)
            {
                // The error text reports the assembly name rather than className.
                throw new BeldaviaException(
                    String.Format("Constructor for {0} Not Found", assy.GetName().ToString()));
            }
            return constructor;
        }

        public static string RootProjectPath(string projectPath, LibraryCatalogManager libManager)
        {
            // Example: "Rules Library\Client\SAPInterfaces\IntegrationInterfaces" has "Rules
            // Library" as its first token, so the result is LibraryRoot.Path followed by
            // "\Client\SAPInterfaces\IntegrationInterfaces". Single-segment paths and other first
            // segments (matched case-sensitively) pass through untouched.
            string[] tokens = projectPath.Split('\\');
            if (tokens.Length > 1)
            {
                if (tokens[0] == "Rules Library")
                {
                    projectPath = libManager.LibraryRoot.Path + projectPath.Substring(tokens[0].Length);
                }
            }
            return projectPath;
        }

        public static Assembly LoadAssembly(string projectPath, CatalogManager catManager)
        {
            // An unknown path fails here with "Project (...) Not Found", before the loader is
            // involved.
            CatalogItem item = catManager.FindItemByPath(projectPath);
            if (item == null)
            {
                throw new BeldaviaException(String.Format("Project ({0}) Not Found", projectPath));
            }
            Assembly projectAssy = null;
            // Any failure while getting the key or loading is rethrown as BeldaviaException
            // holding only the inner message.
            try
            {
                long itemKey = LibraryCatalogManager.GetProjectKey(item);
                AssemblyLoader assyLoader = AssemblyLoader.CreateInstance();
                projectAssy = assyLoader.Assemblies.GetAssembly(catManager.User, itemKey);
            }
            catch (Exception ex)
            {
                throw new Beldavia.Core.Internals.BeldaviaException(
                    String.Format("Error Loading Project ({0}): {1}", projectPath, ex.Message));
            }
            return projectAssy;
        }

        public static PropertyInfo GetProperty(Assembly assy, string propertyName)
        {
            List<PropertyInfo> properties = new List<PropertyInfo>();
            // Nested types are skipped here because only IsPublic is tested. Each property is
            // matched against propertyName as "Name" or as "TypeFullName.Name".
            foreach (Type type in assy.GetTypes())
            {
                if (type.IsPublic) 
                {
                    PropertyInfo[] ps = type.GetProperties();
                    properties.AddRange(Array.FindAll<PropertyInfo>(ps,
                        delegate(PropertyInfo m) { return m.Name == propertyName || 
                            type.FullName + "." + m.Name == propertyName; })
                        );
                }
            }
            // Ambiguity is an error, so callers must qualify a property name that appears on more
            // than one public type.
            if (properties.Count == 0)
            {
                throw new BeldaviaException(String.Format("Property ({0}) Not Found", propertyName));
            }
            else if (properties.Count > 1)
            {
                throw new BeldaviaException(String.Format("Property Name ({0}) Ambigous", propertyName));
            }
            return properties[0];
        }
    }
}
