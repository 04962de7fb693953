// Stand-in for the host platform's users and groups (Beldavia.Core.Security.ApplicationUser): the
// signed-in user's security record ("MI Security User", SEUS_ID = the user ID) says whether it is a
// super user; its groups are the "MI Security Group" records linked to it through "MI Group Has User".
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.DataManager;
using Beldavia.Platform.Data;

namespace Beldavia.Core.Security.ApplicationUser
{
    public partial class ApplicationUser
    {
        /// <summary>True when the user's security record has the super-user flag.</summary>
        public bool IsSuperUser
        {
            get
            {
                return "Y".Equals(RecordStore.Scalar("SELECT SEUS_SUPER_USER_F FROM " + RecordStore.Q(RecordStore.SecurityUserFamily)
                    + " WHERE SEUS_ID = ?", UserID));
            }
        }

        /// <summary>The groups the user belongs to, read from the store on each call.</summary>
        public GroupCollection AssignedUserGroups
        {
            get
            {
                GroupCollection groups = new GroupCollection();
                string sql = "SELECT g.ENTY_KEY, g.SEGR_ID, g.SEGR_CAPTION_TX FROM " + RecordStore.Q(RecordStore.SecurityGroupFamily) + " g"
                    + " JOIN " + RecordStore.Q(RecordStore.GroupMembershipFamily) + " m ON m.PRED_ENTY_KEY = g.ENTY_KEY"
                    + " JOIN " + RecordStore.Q(RecordStore.SecurityUserFamily) + " u ON u.ENTY_KEY = m.SUCC_ENTY_KEY"
                    + " WHERE u.SEUS_ID = ? ORDER BY g.SEGR_ID";
                using (Mono.Data.Sqlite.SqliteCommand command = RecordStore.NewCommand(sql, UserID))
                using (Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        groups.Add(new Group(reader.GetInt64(0), reader.GetString(1), reader.IsDBNull(2) ? reader.GetString(1) : reader.GetString(2)));
                return groups;
            }
        }
    }

    public partial class Group
    {
        internal Group(long key, string id, string caption)
        {
            Key = key;
            ID = id;
            Caption = caption;
        }

        public long Key { get; private set; }
        public string ID { get; private set; }
        public string Caption { get; private set; }
        public override string ToString() { return Caption; }
    }

    public partial class GroupCollection : IEnumerable<Group>
    {
        private readonly List<Group> _items = new List<Group>();

        internal void Add(Group group) { _items.Add(group); }
        public int Count { get { return _items.Count; } }
        public Group this[int index] { get { return _items[index]; } }

        /// <summary>The group with this ID; null when the user is not in it.</summary>
        public Group FindItem(string id) { return _items.Find(g => g.ID == id); }

        public IEnumerator<Group> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }
}
