// Stand-in for the host platform's log-in (Beldavia.Core.Security.ApplicationUser): a user may log in
// when the host's settings name a password for it ("user.<ID>.password = ..."), with that password
// (Login) or without one (AutoLogin), on the data source the settings name ("Datasource"), if any.
// A failed log-in throws.
using System;
using Beldavia.Core.Internals;
using Beldavia.Core.Proxies;
using Beldavia.Platform;

namespace Beldavia.Core.Security.ApplicationUser
{
	public partial class ApplicationUser
	{
		private BeldaviaEndPoint _endPoint;

		public BeldaviaEndPoint EndPoint
		{
			get { return _endPoint ?? BeldaviaEndPoint.Local; }
		}

		public static ApplicationUser Login(BeldaviaEndPoint endPoint, string datasourceId, string userId, string password)
		{
			if (password == null || password != StoredPassword(datasourceId, userId))
				throw new BeldaviaException("Login failed: wrong user ID or password for " + userId + ".");
			return new ApplicationUser(userId) { _endPoint = endPoint };
		}

		public static ApplicationUser AutoLogin(BeldaviaEndPoint endPoint, string datasourceId, string userId)
		{
			if (StoredPassword(datasourceId, userId) == null)
				throw new BeldaviaException("Login failed: " + userId + " is not a user.");
			return new ApplicationUser(userId) { _endPoint = endPoint };
		}

		private static string StoredPassword(string datasourceId, string userId)
		{
			string datasource = HostSettings.Get("Datasource");
			if (datasource != null && !string.Equals(datasource, datasourceId, StringComparison.OrdinalIgnoreCase))
				throw new BeldaviaException("Login failed: there is no data source " + datasourceId + ".");
			return userId == null ? null : HostSettings.Get("user." + userId + ".password");
		}
	}
}
