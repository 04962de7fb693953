// Stand-in for the host platform's server access (Beldavia.Core.Proxies): the platform runs in one
// process here, so the proxy for a server interface is a new instance of the server component
// (a BackendComponent in the interface's assembly) that implements it.
using System;
using Beldavia.Core.Internals;

namespace Beldavia.Core.Proxies
{
	/// <summary>Where the platform's server runs; here only the local one.</summary>
	[Serializable]
	public partial class BeldaviaEndPoint
	{
		public static readonly BeldaviaEndPoint Local = new BeldaviaEndPoint();

		private BeldaviaEndPoint()
		{
		}
	}

	public static partial class ProxyCoordinator
	{
		public static object GetProxy(BeldaviaEndPoint endPoint, Type interfaceType)
		{
			foreach (Type type in interfaceType.Assembly.GetTypes())
			{
				if (!type.IsAbstract && typeof(BackendComponent).IsAssignableFrom(type) && interfaceType.IsAssignableFrom(type))
					return Activator.CreateInstance(type);
			}
			throw new BeldaviaException("No server component implements " + interfaceType.FullName);
		}
	}
}
