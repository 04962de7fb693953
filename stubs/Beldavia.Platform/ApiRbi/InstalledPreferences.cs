// Stand-in for the host platform's installed (system) preferences: a host settings line
// "preference.<category>/<name> = <value>" gives the preference its value wherever the store has
// none or an empty one (e.g. the address of an outside server the installation points at).
using System;
using System.Collections.Generic;
using Beldavia.Core.Preferences.DataClasses;
using Beldavia.Platform;

namespace Beldavia.Core.Preferences
{
    public partial class PreferenceCollection
    {
        partial void AddInstalled(string category, string name)
        {
            const string prefix = "preference.";
            foreach (KeyValuePair<string, string> setting in HostSettings.All)
            {
                if (!setting.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) continue;
                string[] parts = setting.Key.Substring(prefix.Length).Split(new[] { '/' }, 2);
                if (parts.Length < 2 || parts[0] != category || (name != null && parts[1] != name)) continue;
                Preference stored = this[parts[0], parts[1]];
                if (stored == null) _items.Add(new Preference(parts[0], parts[1], setting.Value) { Type = PreferenceTypes.System });
                else if (string.IsNullOrEmpty(Convert.ToString(stored.Value))) stored.Value = setting.Value;
            }
        }
    }
}
