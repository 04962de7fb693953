// Stand-in for the host platform's list of installed modules (Beldavia.Core.InstalledModuleManager.Client):
// the modules that the host's settings line "InstalledModules" names, separated by commas.
using System;
using System.Collections.Generic;
using Beldavia.Platform;

namespace Beldavia.Core.InstalledModuleManager.Client
{
    public partial class InstalledModule
    {
        internal InstalledModule(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public partial class InstalledModuleManager
    {
        public InstalledModuleManager(Beldavia.Core.Security.ApplicationUser.ApplicationUser user) { }

        /// <summary>The modules the settings line InstalledModules names (none when there is no such line).</summary>
        public List<InstalledModule> Modules
        {
            get
            {
                List<InstalledModule> modules = new List<InstalledModule>();
                foreach (string name in HostSettings.Get("InstalledModules", string.Empty).Split(','))
                    if (name.Trim().Length > 0) modules.Add(new InstalledModule(name.Trim()));
                return modules;
            }
        }
    }
}
