// Stand-in for DevExpress.XtraNavBar: groups found by name (part 003's approval task pane).
namespace DevExpress.XtraNavBar
{
    public partial class NavBarGroupCollection
    {
        /// <summary>The group of that name, or null.</summary>
        public NavBarGroup this[string name] { get { return Find(g => g.Name == name); } }
    }
}
