/*
 * Runs a named public method from a compiled rules project. Run logs the user in, finds the
 * project through the catalog, loads its assembly, creates the class, sets its CurrentUser and
 * invokes the method with one string argument. The instance and its MethodInfo go into two static
 * caches built with a one-hour span and keyed by BuildCacheKey, so repeat calls with the same
 * inputs skip login and loading. Failures come back as error text in IntegrationRuleResults rather
 * than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

using Beldavia.Core.CodeManager;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.TypeSystem;
using Beldavia.Core.Internals.Caching;
using Beldavia.Core.Proxies;

namespace Beldavia.Integration.SAP {
  public class IntegrationRuleRunner {

    /// <summary>
    /// Static, so it serializes login calls across every runner instance in the process.
    /// </summary>
    private static object lockObject = new object();
    private static AgeScavengedCache<string, object> instanceCache =
      new AgeScavengedCache<string, object>(new TimeSpan(1, 0, 0));
    private static AgeScavengedCache<string, MethodInfo> methodInfoCache =
      new AgeScavengedCache<string, MethodInfo>(new TimeSpan(1, 0, 0));
    private ApplicationUser _user = null;
    private CatalogManager _catalogManager = null;
    private LibraryCatalogManager _libraryManager = null;

    public IntegrationRuleRunner() {
    }

    public IntegrationRuleResults Run(string datasourceId, string userId, string password, string projectPath, string ruleName, string parameters) {
      IntegrationRuleResults returnValue = new IntegrationRuleResults();
      object instance = null;
      MethodInfo methodInfo = null;
      // The key covers every input, so a different password or project gets its own cached
      // instance.
      string methodKey = BuildCacheKey(datasourceId, userId, password, projectPath, ruleName);
      // try to retrieve the instance and method from cache
      if (instanceCache.Exists(methodKey) && methodInfoCache.Exists(methodKey)) {
        instance = instanceCache[methodKey];
        methodInfo = methodInfoCache[methodKey];
      }

      try {
        // On a miss in either cache, everything is rebuilt and both caches are filled again.
        if ((instance == null) || (methodInfo == null)) {
          string className;
          string methodName;
          BeldaviaEndPoint endPoint;

          // Splits at the last dot: 'Ns.Rules.Check' gives class 'Ns.Rules' and method 'Check'; a
          // name with no dot makes Substring throw, and the catch reports it.
          className = ruleName.Substring(0, ruleName.LastIndexOf('.'));
          methodName = ruleName.Substring(ruleName.LastIndexOf('.') + 1);
          endPoint = BeldaviaEndPoint.Local;
          lock (lockObject) {
            if (password == null || password == string.Empty) {
              _user = ApplicationUser.AutoLogin(endPoint, datasourceId, userId);
            } else {
              _user = ApplicationUser.Login(endPoint, datasourceId, userId, password);
            }
          }
          if (_user == null) {
            throw new BeldaviaException("The user credentials you have passed in are not valid.");
          }
          _catalogManager = new CatalogManager(_user);
          _libraryManager = new LibraryCatalogManager(_catalogManager);

          // Must run after _libraryManager is created, since RootProjectPath reads it.
          projectPath = RootProjectPath(projectPath);

          // retrieve the assembly
          Assembly assy = LoadAssembly(projectPath);
          // retrieve the class instance
          Type type = assy.GetType(className);
          object[] args = new object[0];
          // Needs a public parameterless constructor; if GetType returned null, the failure lands
          // in the catch.
          instance = Activator.CreateInstance(type, args);

          // Set the current user of the class
          System.Reflection.PropertyInfo prop = type.GetProperty("CurrentUser");
          // The class must expose a public settable CurrentUser; otherwise prop or setProp is null
          // and the call fails into the catch.
          System.Reflection.MethodInfo setProp = prop.GetSetMethod();
          object[] propParams = new object[1];
          propParams[0] = _user;
          setProp.Invoke(instance, propParams);

          // retrieve the method/rule
          methodInfo = type.GetMethod(methodName);
          // GetMethod by name alone throws AmbiguousMatchException for overloaded names, which is
          // also caught below.
          if (methodInfo == null) {
            throw new BeldaviaException(string.Format("Rule Name '{0}' Not Found in Class '{1}'.", methodName, className));
          }
          // Reached only after the user is set and the method found, so a setup that fails is
          // never cached.
          instanceCache.Insert(methodKey, instance);
          methodInfoCache.Insert(methodKey, methodInfo);
        }

        // run the macro/method
        object[] parms = new object[1];
        // The rule receives the raw parameters string as its only argument.
        parms[0] = parameters;
        object results = methodInfo.Invoke(instance, parms);
        returnValue.ErrorMessage = string.Empty;
        // A null return becomes empty Results; anything else is converted with ToString.
        returnValue.Results = results == null ? string.Empty : results.ToString();

      } catch (Exception ex) {
        // The full exception text, stack trace included, is returned and Results is cleared.
        returnValue.ErrorMessage = ex.ToString();
        returnValue.Results = string.Empty;
      }
      return returnValue;
    }


    private Assembly LoadAssembly(string projectPath) {
      // A missing catalog item throws here, outside the try, so its message is not rewrapped.
      CatalogItem projectItem = _catalogManager.FindItemByPath(projectPath);
      if (projectItem == null) {
        throw new BeldaviaException(string.Format("Project ({0}) Not Found", projectPath));
      }

      Assembly assy = null;
      try {
        long projectKey = LibraryCatalogManager.GetProjectKey(projectItem);
        AssemblyLoader loader = AssemblyLoader.CreateInstance();
        assy = loader.Assemblies.GetAssembly(_user, projectKey);
      } catch (Exception ex) {
        // Any loader failure is rethrown as a BeldaviaException carrying only the inner message.
        throw new BeldaviaException(string.Format("Error Loading Project ({0}): {1}", projectPath, ex.Message));
      }
      return assy;
    }

    private MethodInfo GetRule(Assembly assy, string ruleName) {
      List<MethodInfo> matches = new List<MethodInfo>();
      foreach (Type type in assy.GetTypes()) {
        if (type.IsPublic) {
          MethodInfo[] methods = type.GetMethods();
          matches.AddRange(Array.FindAll<MethodInfo>(methods, m => m.Name == ruleName || type.FullName  + "." + m.Name == ruleName));
        }
      }
      if (matches.Count == 0) {
        throw new BeldaviaException(string.Format("Macro ({0}) Not Found", ruleName));
      }

      if (matches.Count > 1) {
        throw new BeldaviaException(string.Format("Macro Name ({0}) Ambigous", ruleName));
      }
      return matches[0];
    }

    private static string BuildCacheKey(string datasourceId, string userId, string password, string projectPath, string ruleName) {
      string passwordPart = string.Empty;
      // The key holds a Base64 SHA-256 digest in place of the password; a null or empty password
      // gives an empty part.
      if (!string.IsNullOrEmpty(password)) {
        using (SHA256 sha = new SHA256Managed()) {
          passwordPart = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }
      }
      StringBuilder key = new StringBuilder();
      foreach (string part in new string[] { datasourceId, userId, passwordPart, projectPath, ruleName }) {
        string value = part ?? string.Empty;
        // Writes each part as length:value|, so 'DS','bob', no password,'P','A.B' gives
        // '2:DS|3:bob|0:|1:P|3:A.B|', and a '|' inside a value cannot make two inputs share a key.
        key.Append(value.Length).Append(':').Append(value).Append('|');
      }
      return key.ToString();
    }

    private string RootProjectPath(string projectPath) {
      string[] pathParts = projectPath.Split(new char[1] { '\\' });
      // Only paths whose first backslash-separated segment is exactly 'Rules Library', with more
      // segments after it, are rewritten.
      if (pathParts.Length > 1 && pathParts[0] == "Rules Library") {
        // Replaces that segment with the library root: 'Rules Library\Proj' becomes
        // LibraryRoot.Path + '\Proj'.
        projectPath = _libraryManager.LibraryRoot.Path + projectPath.Substring(pathParts[0].Length);
      }

      return projectPath;
    }

  }
}
