// Stand-in for the host platform's beldavia:// URL types (Beldavia.Common.Protocol).
using System;
using System.Collections.Specialized;

namespace Beldavia.Common.Protocol
{
    /// <summary>A beldavia://RESOURCE/PATH?Name=Value&amp;... URL (a + in a value stays a +: launchers join options with it).</summary>
    public partial class BeldaviaUri
    {
        public const string Scheme = "beldavia://";

        public BeldaviaUri(string url) : this(url, true) { }

        public BeldaviaUri(string url, bool validate)
        {
            if (url == null) throw new ArgumentNullException("url");
            OriginalString = url;
            string rest = url;
            if (rest.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase))
                rest = rest.Substring(Scheme.Length);
            else if (validate)
                throw new UriFormatException("Not a beldavia URL: " + url);
            int q = rest.IndexOf('?');
            string query = q < 0 ? string.Empty : rest.Substring(q + 1);
            ResourceIdentifier = (q < 0 ? rest : rest.Substring(0, q)).TrimEnd('/');
            Parameters = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in query.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string name = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
                // A comma list is several values of the name (GetValues splits it; the indexer joins it again).
                foreach (string part in value.Split(',')) Parameters.Add(name, part);
            }
        }

        public string OriginalString { get; private set; }
        public string ResourceIdentifier { get; private set; }
        public NameValueCollection Parameters { get; private set; }

        public override string ToString() { return OriginalString; }
    }
}
