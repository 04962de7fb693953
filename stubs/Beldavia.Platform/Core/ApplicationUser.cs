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
            SessionID = Guid.NewGuid();
            Culture = CultureInfo.CurrentCulture;
        }

        public string UserID { get; private set; }
        public Guid SessionID { get; private set; }
        public CultureInfo Culture { get; set; }
    }
}
