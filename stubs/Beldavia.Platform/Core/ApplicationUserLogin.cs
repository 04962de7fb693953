// Stand-in for the host platform's log-in (Beldavia.Core.Security.ApplicationUser): a user may log in
// when the host's settings name a password for it ("user.<ID>.password = ..."), with that password
// (Login) or without one (AutoLogin). A failed log-in throws.
using Beldavia.Core.Internals;
using Beldavia.Core.Proxies;
using Beldavia.Platform;

namespace Beldavia.Core.Security.ApplicationUser
{
	public partial class ApplicationUser
	{
		/// <summary>The platform runs in one process here: every user is on the local end point.</summary>
		public BeldaviaEndPoint EndPoint
		{
			get { return BeldaviaEndPoint.Local; }
		}

		public static ApplicationUser Login(BeldaviaEndPoint endPoint, string datasourceId, string userId, string password)
		{
			if (password == null || password != StoredPassword(userId))
				throw new BeldaviaException("Login failed: wrong user ID or password for " + userId + ".");
			return new ApplicationUser(userId);
		}

		public static ApplicationUser AutoLogin(BeldaviaEndPoint endPoint, string datasourceId, string userId)
		{
			if (StoredPassword(userId) == null)
				throw new BeldaviaException("Login failed: " + userId + " is not a user.");
			return new ApplicationUser(userId);
		}

		private static string StoredPassword(string userId)
		{
			return userId == null ? null : HostSettings.Get("user." + userId + ".password");
		}
	}
}
