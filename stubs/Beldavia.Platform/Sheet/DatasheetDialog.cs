// Stand-in for the host platform's datasheet dialog (Beldavia.Registry.Datasheet.UI.DatasheetDialog):
// a modal window with a header (title, helper text), a datasheet control showing one record, and
// OK / Cancel. OK writes the edit in progress into the record and saves the record (with the
// changed records linked to it); Cancel leaves the record as the user left it (callers undo).
using System;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Core.DataManager;
using RenderingDatasheet = Beldavia.Core.RenderingInfo.Reader.Datasheet;

namespace Beldavia.Registry.Datasheet.UI
{
    public enum DatasheetDialogType { Edit }

    public partial class DatasheetDialog : Form
    {
        private readonly BeldaviaFormHeader _header = new BeldaviaFormHeader();
        private readonly DatasheetControl _datasheet = new DatasheetControl { Dock = DockStyle.Fill };
        private readonly Button _ok = new Button { Text = "OK" };
        private readonly Button _cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        /// <summary>The texts of the OK and Cancel buttons.</summary>
        public string okButtonText = "OK";
        public string cancelButtonText = "Cancel";

        public DatasheetDialog()
        {
            Size = new Size(640, 520);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            DatasheetDialogType = DatasheetDialogType.Edit;
            _datasheet.VisibleToolbarItems = DatasheetToolbarItems.ProcessingOptions | DatasheetToolbarItems.Print;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.Add(_cancel);
            buttons.Controls.Add(_ok);
            Controls.Add(_datasheet);
            Controls.Add(_header);
            Controls.Add(buttons);
            AcceptButton = _ok;
            CancelButton = _cancel;
            _ok.Click += OnOk;
        }

        public DatasheetDialogType DatasheetDialogType { get; set; }
        public string Title { get { return Text; } set { Text = value; _header.HeaderText = value; } }
        public string HelperText { get { return _header.HelperText; } set { _header.HelperText = value; } }
        public DataRecord DataRecord { get; private set; }

        public DatasheetToolbarItems VisibleToolbarItems
        {
            get { return _datasheet.VisibleToolbarItems; }
            set { _datasheet.VisibleToolbarItems = value; }
        }

        public void Initialize(DataRecord record)
        {
            Initialize(null, record);
        }

        /// <summary>Shows the record through the datasheet (null: its default one).</summary>
        public void Initialize(RenderingDatasheet datasheet, DataRecord record)
        {
            DataRecord = record;
            _datasheet.Initialize(datasheet, record);
            if (string.IsNullOrEmpty(Title)) Title = record.Family.Caption;
        }

        protected override void OnLoad(EventArgs e)
        {
            _ok.Text = okButtonText;
            _cancel.Text = cancelButtonText;
            base.OnLoad(e);
        }

        private void OnOk(object sender, EventArgs e)
        {
            try
            {
                if (!_datasheet.ValidateCurrentCell()) return;
                if (DataRecord != null) DataRecord.Update();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Utility.ShowException(ex);
            }
        }
    }
}
