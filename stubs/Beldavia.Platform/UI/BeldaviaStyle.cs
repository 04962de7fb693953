// Stand-in for the host platform's look (Beldavia.Common.Controls.UI.BeldaviaStyle): the shared
// colours, fonts and sizes, and the form and user control that take them on unless
// OverrideBeldaviaStyle is set.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Beldavia.Common.Controls.UI.BeldaviaStyle
{
    /// <summary>The look of one kind of task-pane item.</summary>
    public partial class BeldaviaNavBarStyle
    {
        private readonly AppearanceObject _defaultAppearance = new AppearanceObject();

        internal BeldaviaNavBarStyle(Color foreColor, FontStyle fontStyle)
        {
            _defaultAppearance.ForeColor = foreColor;
            _defaultAppearance.Font = new Font(BeldaviaStyles.DefaultFont, fontStyle);
            _defaultAppearance.Options.UseForeColor = true;
            _defaultAppearance.Options.UseFont = true;
        }

        public AppearanceObject DefaultAppearance { get { return _defaultAppearance; } }
    }

    public static partial class BeldaviaStyles
    {
        internal static readonly Font DefaultFont = new Font("Microsoft Sans Serif", 8.25F);

        public static readonly Color BeldaviaTransparentColor = Color.Transparent;
        public static readonly Color LightControlColor = Color.FromArgb(236, 237, 239);
        public static readonly Color BeldaviaFormHeaderBackColor = Color.FromArgb(209, 212, 215);
        public static readonly Color BeldaviaFormHeaderBorderColor = Color.FromArgb(128, 132, 138);

        public static readonly Color BeldaviaSiteMapBackColor = Color.FromArgb(209, 212, 215);
        public static readonly Color BeldaviaSiteMapLinkColor = Color.Blue;
        public static readonly Color BeldaviaSiteMapActiveLinkColor = Color.Blue;
        public static readonly Color BeldaviaSiteMapVisitedLinkColor = Color.Blue;
        public static readonly LinkBehavior BeldaviaSiteMapLinkBehavior = LinkBehavior.AlwaysUnderline;
        public static readonly Font BeldaviaSiteMapFont = DefaultFont;
        public static readonly Size BeldaviaSiteMapSize = new Size(400, 20);
        public static readonly ContentAlignment BeldaviaSiteMapContentAlignment = ContentAlignment.MiddleLeft;

        public static readonly BeldaviaNavBarStyle BeldaviaNavBarStyle_Item = new BeldaviaNavBarStyle(Color.Black, FontStyle.Regular);
        public static readonly BeldaviaNavBarStyle BeldaviaNavBarStyle_ItemDisabled = new BeldaviaNavBarStyle(SystemColors.GrayText, FontStyle.Regular);
        public static readonly BeldaviaNavBarStyle BeldaviaNavBarStyle_ItemHotTracked = new BeldaviaNavBarStyle(Color.Blue, FontStyle.Underline);
        public static readonly BeldaviaNavBarStyle BeldaviaNavBarStyle_ItemPressed = new BeldaviaNavBarStyle(Color.DarkBlue, FontStyle.Regular);

        /// <summary>The icon of the platform's windows.</summary>
        public static Icon BeldaviaWindowIcon { get { return SystemIcons.Application; } }

        /// <summary>Gives every grid view of the control the platform's row colours.</summary>
        public static void EstablishBeldaviaGridStyles(GridControl grid)
        {
            foreach (BaseView view in grid.ViewCollection)
            {
                GridView gridView = view as GridView;
                if (gridView == null) continue;
                gridView.Appearance.FocusedRow.BackColor = BeldaviaFormHeaderBackColor;
                gridView.Appearance.FocusedRow.ForeColor = Color.Black;
                gridView.Appearance.FocusedRow.Options.UseBackColor = true;
                gridView.Appearance.FocusedRow.Options.UseForeColor = true;
            }
            grid.Invalidate(true);
        }

        internal static void Apply(Control control)
        {
            control.BackColor = LightControlColor;
        }
    }

    /// <summary>A dialog in the platform's look (unless OverrideBeldaviaStyle).</summary>
    public partial class BeldaviaForm : Form
    {
        public BeldaviaForm()
        {
            Icon = BeldaviaStyles.BeldaviaWindowIcon;
        }

        public bool OverrideBeldaviaStyle { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            if (!OverrideBeldaviaStyle) BeldaviaStyles.Apply(this);
            base.OnLoad(e);
        }
    }

    /// <summary>A user control in the platform's look (unless OverrideBeldaviaStyle).</summary>
    public partial class BeldaviaUserControl : UserControl
    {
        public bool OverrideBeldaviaStyle { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            if (!OverrideBeldaviaStyle) BeldaviaStyles.Apply(this);
            base.OnLoad(e);
        }
    }
}
