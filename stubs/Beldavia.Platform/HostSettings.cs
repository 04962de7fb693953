// Stand-in for the host platform's configuration: the host's plain settings file
// (key=value lines) names the signed-in user, the data folder and the addresses of outside servers.
using System;
using System.Collections.Generic;
using System.IO;

namespace Beldavia.Platform
{
    public static class HostSettings
    {
        private static Dictionary<string, string> _values;

        /// <summary>The settings file: BELDAVIA_SETTINGS, else Beldavia.Host.settings beside the program.</summary>
        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("BELDAVIA_SETTINGS");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Beldavia.Host.settings");
                return path;
            }
        }

        public static string Get(string key, string defaultValue = null)
        {
            if (_values == null) Load(FilePath);
            string value;
            return _values.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>Every setting, in no fixed order.</summary>
        public static IEnumerable<KeyValuePair<string, string>> All
        {
            get { if (_values == null) Load(FilePath); return _values; }
        }

        public static void Set(string key, string value)
        {
            if (_values == null) Load(FilePath);
            _values[key] = value;
        }

        public static void Load(string path)
        {
            _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(path)) return;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int eq = line.IndexOf('=');
                if (eq > 0) _values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        /// <summary>The data folder (records file, catalog, outbox); relative paths are taken from the settings file's folder.</summary>
        public static string DataFolder
        {
            get
            {
                string folder = Get("DataFolder", "data");
                if (!Path.IsPathRooted(folder))
                    folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(FilePath)), folder);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
