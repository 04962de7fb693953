// Stand-in for the host platform's file download from the application server
// (BeldaviaApplicationContext.DownloadFile): the server's files are the folder Downloads in the
// data folder; a file is copied from there into the program's working folder.
using System.IO;
using Beldavia.Core.Internals;
using Beldavia.Platform;

namespace Beldavia.Registry.Framework
{
    public partial class BeldaviaApplicationContext
    {
        public void DownloadFile(string fileName)
        {
            string source = Path.Combine(Path.Combine(HostSettings.DataFolder, "Downloads"), fileName);
            if (!File.Exists(source))
                throw new BeldaviaException("The application server has no file " + fileName + ".");
            File.Copy(source, Path.Combine(Directory.GetCurrentDirectory(), fileName), true);
        }
    }
}
