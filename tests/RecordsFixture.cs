using System;
using System.IO;
using Beldavia.Platform;
using Xunit;

namespace Beldavia.Tests
{
    /// <summary>Points the host's data folder at a new temporary folder, once for all tests that use records; puts the old one back afterwards.</summary>
    public class TempDataFolder : IDisposable
    {
        private readonly string _previous = HostSettings.Get("DataFolder", "data");

        public TempDataFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "beldavia-tests-" + Guid.NewGuid().ToString("N"));
            HostSettings.Set("DataFolder", Folder);
        }

        public string Folder { get; private set; }

        public void Dispose()
        {
            HostSettings.Set("DataFolder", _previous);
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }
    }

    /// <summary>Tests that read or write records share one store and run one at a time.</summary>
    [CollectionDefinition("Records")]
    public class RecordsCollection : ICollectionFixture<TempDataFolder> { }
}
