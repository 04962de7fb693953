// Stand-in for the host platform's user accounts (Beldavia.Core.Security.ApplicationUser.UserAccount):
// the security user records of the records store.
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Platform.Data;

namespace Beldavia.Core.Security.ApplicationUser
{
    public enum UserAccountProperty { UserName, LoweredUserName }

    public partial class UserAccount
    {
        internal UserAccount(long key, string userName) { Key = key; UserName = userName; }
        public long Key { get; private set; }
        public string UserName { get; private set; }
        public override string ToString() { return UserName; }
    }

    public partial class UserAccountCollection : IEnumerable<UserAccount>
    {
        private readonly List<UserAccount> _items = new List<UserAccount>();

        internal void Add(UserAccount account) { _items.Add(account); }
        public int Count { get { return _items.Count; } }
        public UserAccount this[int index] { get { return _items[index]; } }

        /// <summary>The accounts whose user name is the value (LoweredUserName compares in lower case).</summary>
        public UserAccountCollection Find(UserAccountProperty property, string value, bool caseSensitive)
        {
            UserAccountCollection found = new UserAccountCollection();
            foreach (UserAccount account in _items)
            {
                string name = property == UserAccountProperty.LoweredUserName ? account.UserName.ToLowerInvariant() : account.UserName;
                string wanted = property == UserAccountProperty.LoweredUserName ? (value ?? string.Empty).ToLowerInvariant() : value;
                if (string.Equals(name, wanted, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)) found.Add(account);
            }
            return found;
        }

        public IEnumerator<UserAccount> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public partial class ApplicationUser
    {
        /// <summary>Every security user of the store.</summary>
        public UserAccountCollection UserAccounts
        {
            get
            {
                UserAccountCollection accounts = new UserAccountCollection();
                using (Mono.Data.Sqlite.SqliteCommand command = RecordStore.NewCommand("SELECT ENTY_KEY, SEUS_ID FROM " + RecordStore.Q(RecordStore.SecurityUserFamily) + " ORDER BY SEUS_ID"))
                using (Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read()) accounts.Add(new UserAccount(reader.GetInt64(0), reader.GetString(1)));
                return accounts;
            }
        }
    }
}
