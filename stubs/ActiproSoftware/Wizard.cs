// Stand-in for the ActiproSoftware wizard control (ActiproSoftware.Wizard): pages shown one at a
// time above a row of Help/Back/Next/Finish/Cancel buttons, built on Windows Forms. Back and Next
// raise the page's and the wizard's click events (either may cancel the move), then move one page;
// every change of page raises SelectionChanging (cancellable) and SelectionChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.Wizard
{
    /// <summary>Default: the wizard decides from the page's place (Back after the first page, Next before the last, Finish on the last).</summary>
    public enum WizardButtonEnabledDefault { Default, True, False }

    public delegate void WizardPageCancelEventHandler(object sender, WizardPageCancelEventArgs e);

    public partial class WizardPageCancelEventArgs : CancelEventArgs
    {
        public WizardPageCancelEventArgs(WizardPage page) { Page = page; }
        /// <summary>The page shown (for button clicks) or about to be shown (for SelectionChanging).</summary>
        public WizardPage Page { get; private set; }
    }

    public partial class WizardPage : Panel
    {
        private WizardButtonEnabledDefault _nextButtonEnabled;
        private WizardButtonEnabledDefault _finishButtonEnabled;
        private bool _nextButtonVisible = true;
        private bool _helpButtonVisible = true;

        internal Wizard Wizard { get; set; }

        public WizardButtonEnabledDefault NextButtonEnabled { get { return _nextButtonEnabled; } set { _nextButtonEnabled = value; Changed(); } }
        public WizardButtonEnabledDefault FinishButtonEnabled { get { return _finishButtonEnabled; } set { _finishButtonEnabled = value; Changed(); } }
        public bool NextButtonVisible { get { return _nextButtonVisible; } set { _nextButtonVisible = value; Changed(); } }
        public bool HelpButtonVisible { get { return _helpButtonVisible; } set { _helpButtonVisible = value; Changed(); } }
        public Image InteriorPageHeaderImage { get; set; }

        public event WizardPageCancelEventHandler NextButtonClick;

        internal bool OnNextButtonClick()
        {
            WizardPageCancelEventArgs args = new WizardPageCancelEventArgs(this);
            if (NextButtonClick != null) NextButtonClick(this, args);
            return !args.Cancel;
        }

        private void Changed() { if (Wizard != null && Wizard.SelectedPage == this) Wizard.UpdateButtons(); }
    }

    public partial class WizardPageCollection : List<WizardPage>
    {
        private readonly Wizard _wizard;

        internal WizardPageCollection(Wizard wizard) { _wizard = wizard; }

        public new void Add(WizardPage page) { base.Add(page); _wizard.PageAdded(page); }
        public void AddRange(WizardPage[] pages) { foreach (WizardPage page in pages) Add(page); }
    }

    public partial class Wizard : UserControl, ISupportInitialize
    {
        private readonly WizardPageCollection _pages;
        private readonly Panel _header = new Panel();
        private readonly Label _title = new Label();
        private readonly PictureBox _headerImage = new PictureBox();
        private readonly Panel _pageArea = new Panel();
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel();
        private readonly Button _help = new Button(), _back = new Button(), _next = new Button(), _finish = new Button(), _cancel = new Button();
        private WizardPage _selectedPage;

        public Wizard()
        {
            _pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;

            _buttons.Dock = DockStyle.Bottom;
            _buttons.FlowDirection = FlowDirection.RightToLeft;
            _buttons.Height = 36;
            _buttons.Padding = new Padding(4);
            AddButton(_cancel, "Cancel", delegate { if (CancelButtonClick != null) CancelButtonClick(this, EventArgs.Empty); });
            AddButton(_finish, "Finish", delegate { if (FinishButtonClick != null) FinishButtonClick(this, EventArgs.Empty); });
            AddButton(_next, "Next >", delegate { GoNext(); });
            AddButton(_back, "< Back", delegate { GoBack(); });
            AddButton(_help, "Help", delegate { if (HelpButtonClick != null) HelpButtonClick(this, EventArgs.Empty); });

            _header.Dock = DockStyle.Top;
            _header.Height = 48;
            _header.BackColor = SystemColors.Window;
            _headerImage.Dock = DockStyle.Right;
            _headerImage.Width = 64;
            _headerImage.SizeMode = PictureBoxSizeMode.Zoom;
            _title.Dock = DockStyle.Fill;
            _title.TextAlign = ContentAlignment.MiddleLeft;
            _title.Font = new Font(Font, FontStyle.Bold);
            _header.Controls.Add(_title);
            _header.Controls.Add(_headerImage);

            _pageArea.Dock = DockStyle.Fill;
            Controls.Add(_pageArea);
            Controls.Add(_header);
            Controls.Add(_buttons);
        }

        public WizardPageCollection Pages { get { return _pages; } }

        public event WizardPageCancelEventHandler BackButtonClick;
        public event WizardPageCancelEventHandler NextButtonClick;
        public event EventHandler FinishButtonClick;
        public event EventHandler CancelButtonClick;
        public event EventHandler HelpButtonClick;
        public event WizardPageCancelEventHandler SelectionChanging;
        public event EventHandler SelectionChanged;

        /// <summary>The page shown; setting it raises SelectionChanging (which may refuse) and SelectionChanged.</summary>
        public WizardPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (value == _selectedPage) return;
                WizardPageCancelEventArgs args = new WizardPageCancelEventArgs(value);
                if (SelectionChanging != null) SelectionChanging(this, args);
                if (args.Cancel) return;
                if (_selectedPage != null) _selectedPage.Visible = false;
                _selectedPage = value;
                if (value != null)
                {
                    value.Visible = true;
                    value.BringToFront();
                }
                UpdateButtons();
                if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
            }
        }

        public void BeginInit() { }
        public void EndInit() { if (_selectedPage == null && _pages.Count > 0) SelectedPage = _pages[0]; }

        internal void PageAdded(WizardPage page)
        {
            page.Wizard = this;
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            _pageArea.Controls.Add(page);
            if (_selectedPage == null) SelectedPage = page;
            else UpdateButtons();
        }

        internal void UpdateButtons()
        {
            int index = _pages.IndexOf(_selectedPage);
            bool last = index == _pages.Count - 1;
            _back.Enabled = index > 0;
            _next.Enabled = Decide(_selectedPage == null ? WizardButtonEnabledDefault.False : _selectedPage.NextButtonEnabled, index >= 0 && !last);
            _next.Visible = _selectedPage == null || _selectedPage.NextButtonVisible;
            _finish.Enabled = Decide(_selectedPage == null ? WizardButtonEnabledDefault.False : _selectedPage.FinishButtonEnabled, last);
            _help.Visible = _selectedPage == null || _selectedPage.HelpButtonVisible;
            _title.Text = _selectedPage == null ? string.Empty : _selectedPage.Text;
            _headerImage.Image = _selectedPage == null ? null : _selectedPage.InteriorPageHeaderImage;
            _header.Visible = _selectedPage != null && (_selectedPage.InteriorPageHeaderImage != null || !string.IsNullOrEmpty(_selectedPage.Text));
        }

        private static bool Decide(WizardButtonEnabledDefault setting, bool byPlace)
        {
            return setting == WizardButtonEnabledDefault.Default ? byPlace : setting == WizardButtonEnabledDefault.True;
        }

        private void GoNext()
        {
            if (_selectedPage == null || !_selectedPage.OnNextButtonClick()) return;
            WizardPageCancelEventArgs args = new WizardPageCancelEventArgs(_selectedPage);
            if (NextButtonClick != null) NextButtonClick(this, args);
            int index = _pages.IndexOf(_selectedPage);
            if (!args.Cancel && index + 1 < _pages.Count) SelectedPage = _pages[index + 1];
        }

        private void GoBack()
        {
            WizardPageCancelEventArgs args = new WizardPageCancelEventArgs(_selectedPage);
            if (BackButtonClick != null) BackButtonClick(this, args);
            int index = _pages.IndexOf(_selectedPage);
            if (!args.Cancel && index > 0) SelectedPage = _pages[index - 1];
        }

        private void AddButton(Button button, string text, EventHandler click)
        {
            button.Text = text;
            button.Width = 80;
            button.Click += click;
            _buttons.Controls.Add(button);
        }
    }
}
