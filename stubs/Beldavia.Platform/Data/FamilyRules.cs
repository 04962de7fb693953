// Stand-in for the host platform's family rules: a family's rules live in a Rules Library project,
// and the platform runs them from the records layer (a record stored for the first time, saved,
// deleted: Updater) and the datasheet (a field's value entered, its pick list filled, whether it is
// disabled: FieldControl). The setting familyrules.<family ID> names the project's catalog path; its
// class Library.Client.<project name>.<family ID> derives from FamilyRules and overrides the rules
// the family has. A rule that throws stops the save or delete.
using System;
using System.Collections.Generic;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.CodeManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform;

namespace Beldavia.Core.DataManager
{
    public class FamilyRules
    {
        private static readonly Dictionary<string, FamilyRules> _rules = new Dictionary<string, FamilyRules>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A field's value was entered on a datasheet (once per entry).</summary>
        public virtual void FieldChanged(DataRecord record, DataField field) { }

        /// <summary>Fills the pick list of a field (when its list is opened).</summary>
        public virtual void ValidValues(DataRecord record, DataField field, DynamicPickList list) { }

        public virtual bool IsDisabled(DataRecord record, DataField field) { return false; }

        /// <summary>A new record is about to be stored for the first time.</summary>
        public virtual void BeforeInsert(Entity entity) { }

        /// <summary>A new or changed record is about to be stored.</summary>
        public virtual void BeforeSave(Entity entity) { }

        public virtual void BeforeDelete(Entity entity) { }

        /// <summary>The rules of the family; null when it has no rules project.</summary>
        public static FamilyRules Of(Family family, ApplicationUser user)
        {
            FamilyRules rules;
            lock (_rules)
            {
                if (_rules.TryGetValue(family.ID, out rules)) return rules;
                string path = HostSettings.Get("familyrules." + family.ID);
                CatalogItem item = path == null ? null : new CatalogManager(user).FindItemByPath(path);
                if (item != null)
                {
                    ClientLibraryProject project = ClientLibraryProject.LoadExisting(user, LibraryCatalogManager.GetProjectKey(item));
                    Type type = AssemblyLoader.CreateInstance().Assemblies.GetAssembly(user, project.ProjectKey)
                        .GetType("Library.Client." + project.ProjectName + "." + family.ID, true);
                    rules = (FamilyRules)Activator.CreateInstance(type);
                }
                _rules[family.ID] = rules;
            }
            return rules;
        }
    }
}
