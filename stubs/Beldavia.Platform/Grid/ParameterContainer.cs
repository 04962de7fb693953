// Stand-in for the host platform's query parameter panel (Beldavia.Registry.ResultGrid.
// ParameterContainer): one labelled box per parameter of a query. What is typed becomes the
// parameter's value (converted to its type; empty or not convertible: no value). AllParametersReady
// is raised when the user presses Enter in a box or leaves it while every parameter has a value
// (once for each change of the values).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Registry.ResultGrid
{
    public partial class ParameterContainer : BeldaviaUserControl
    {
        private const int RowHeight = 26;
        private readonly Label _query = new Label();
        private TextBox[] _boxes = new TextBox[0];
        private bool _changed = true;

        public ParameterContainer()
        {
            Parameters = new CommandParameter[0];
            AutoScroll = true;
            _query.Dock = DockStyle.Top;
            _query.Height = RowHeight - 6;
            _query.AutoEllipsis = true;
            Controls.Add(_query);
        }

        public CommandParameter[] Parameters { get; set; }
        public ApplicationUser User { get; set; }
        /// <summary>The query's text, shown above the parameters unless HideCurrentQuery.</summary>
        public string CurrentQuery { get; set; }
        public bool HideCurrentQuery { get; set; }

        public event EventHandler AllParametersReady;

        /// <summary>The height that shows the query line and every parameter.</summary>
        public int PreferredHeight
        {
            get { return (_query.Visible ? RowHeight : 0) + Parameters.Length * RowHeight + 8; }
        }

        /// <summary>Makes the boxes for Parameters, each showing its parameter's value.</summary>
        public void DisplayParameters()
        {
            SuspendLayout();
            _changed = true;
            foreach (TextBox box in _boxes) Controls.Remove(box.Tag as Label);
            foreach (TextBox box in _boxes) Controls.Remove(box);
            _query.Text = CurrentQuery;
            _query.Visible = !HideCurrentQuery && !string.IsNullOrEmpty(CurrentQuery);
            int top = _query.Visible ? RowHeight + 4 : 4;
            _boxes = new TextBox[Parameters.Length];
            for (int i = 0; i < Parameters.Length; i++, top += RowHeight)
            {
                CommandParameter parameter = Parameters[i];
                Label label = new Label();
                label.Text = (string.IsNullOrEmpty(parameter.Name) ? "Value " + (i + 1) : parameter.Name) + ":";
                label.Location = new Point(4, top + 3);
                label.Size = new Size(140, RowHeight - 6);
                TextBox box = new TextBox();
                box.Location = new Point(150, top);
                box.Width = 220;
                box.Text = parameter.Value == null ? string.Empty : Convert.ToString(parameter.Value, CultureInfo.CurrentCulture);
                box.Tag = label;
                box.TextChanged += delegate { parameter.Value = ToValue(box.Text, parameter.Type); _changed = true; };
                box.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; OnReady(); } };
                box.Validated += delegate { OnReady(); };
                _boxes[i] = box;
                Controls.Add(label);
                Controls.Add(box);
            }
            ResumeLayout();
        }

        /// <summary>Takes the values typed in the boxes into the parameters.</summary>
        internal void ApplyValues()
        {
            for (int i = 0; i < _boxes.Length && i < Parameters.Length; i++)
                Parameters[i].Value = ToValue(_boxes[i].Text, Parameters[i].Type);
        }

        private void OnReady()
        {
            if (!_changed) return;
            foreach (CommandParameter parameter in Parameters)
                if (parameter.Value == null) return;
            _changed = false;
            if (AllParametersReady != null) AllParametersReady(this, EventArgs.Empty);
        }

        private static object ToValue(string text, DataType type)
        {
            text = text.Trim();
            if (text.Length == 0) return null;
            switch (type)
            {
                case DataType.Double: case DataType.Numeric: case DataType.Number: case DataType.Decimal:
                    double number;
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) ? (object)number : null;
                case DataType.Integer: case DataType.Long: case DataType.LongInteger:
                    long whole;
                    return long.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out whole) ? (object)whole : null;
                case DataType.DateTime: case DataType.DateTimeTz: case DataType.Date:
                    DateTime date;
                    return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? (object)date : null;
                case DataType.Logical: case DataType.Boolean:
                    bool flag;
                    return bool.TryParse(text, out flag) ? (object)flag : null;
                default:
                    return text;
            }
        }
    }
}
