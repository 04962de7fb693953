// Stand-in for the host platform's protocol handler (Beldavia.Registry.Protocol.BeldaviaProtocol):
// opens a beldavia:// URL in the active main window.
namespace Beldavia.Registry.Protocol
{
    public static partial class BeldaviaProtocol
    {
        public static void Navigate(string url)
        {
            Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.Navigate(url);
        }
    }
}
