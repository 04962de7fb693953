// Stand-in for the host platform's menu registration (Beldavia.Core.InstalledModuleManager.Client).
using System.Drawing;

namespace Beldavia.Core.InstalledModuleManager.Client
{
    public partial class MenuCategory
    {
        public MenuCategory(string id, string caption) { ID = id; Caption = caption; }
        public string ID { get; private set; }
        public string Caption { get; private set; }
    }

    public interface IFrameworkMenuItem
    {
        string Caption { get; }
        MenuCategory[] Categories { get; }
        string Hint { get; }
        Image Icon { get; }
        int Index { get; }
        string Url { get; }
    }

    public interface IFrameworkMenuItemProvider
    {
        IFrameworkMenuItem[] GetMenus();
    }
}
