// Stand-in for the host platform's installed-module data (Beldavia.Core.InstalledModuleManager.DataClasses).
namespace Beldavia.Core.InstalledModuleManager.DataClasses
{
	public enum BeldaviaModule
	{
		UNKNOWN,
		ASI
	}
}
