// Stand-in for DevExpress.XtraTab: a tab control and its pages over Windows Forms' TabControl.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraTab
{
    public partial class XtraTabPage : TabPage { }

    public partial class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
