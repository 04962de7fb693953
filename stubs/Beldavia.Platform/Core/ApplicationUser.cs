// Stand-in for the host platform's signed-in user (Beldavia.Core.Security.ApplicationUser).
using System;
using System.Globalization;

namespace Beldavia.Core.Security.ApplicationUser
{
    [Serializable]
    public partial class ApplicationUser
    {
        public ApplicationUser(string userId)
        {
            UserID = userId;
            SessionID = Guid.NewGuid().ToString("N");
            Culture = CultureInfo.CurrentCulture;
        }

        public string UserID { get; private set; }
        public string SessionID { get; private set; }
        public CultureInfo Culture { get; set; }
    }
}
