using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beldavia.Common.BeldaviaMsgBox;

namespace Beldavia.Tests.Integration
{
    /// <summary>
    /// Plays the user of a modal form of type T: while the form is shown, does one step on it per idle turn of the
    /// message loop; a message box that opens meanwhile is closed and its text kept.
    /// </summary>
    public sealed class FormDriver<T> : IDisposable where T : Form
    {
        private readonly Queue<Action<T>> _steps;
        private bool _busy;

        public FormDriver(params Action<T>[] steps)
        {
            _steps = new Queue<Action<T>>(steps);
            Application.Idle += OnIdle;
        }

        public List<string> Messages { get; } = new List<string>();

        private void OnIdle(object sender, EventArgs e)
        {
            if (FormDriver.AnswerBox(Messages, null)) return;
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (form == null || _busy || _steps.Count == 0) return;
            _busy = true;
            try { _steps.Dequeue()(form); }
            finally { _busy = false; }
        }

        public static TControl Find<TControl>(Control parent, string name) where TControl : Control
        {
            return (TControl)parent.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            Application.Idle -= OnIdle;
        }
    }

    public static class FormDriver
    {
        private static readonly HashSet<Form> Answered = new HashSet<Form>();

        /// <summary>
        /// Keeps the text of the open message box and presses its button of that caption, or closes it when it has
        /// none (again while it stays open: its text is kept once); false when no message box is open. Besides the
        /// platform's box, this is Mono's MessageBox (which the stand-in's datasheet asks and reports with).
        /// </summary>
        public static bool AnswerBox(List<string> messages, string answer)
        {
            Form box = Application.OpenForms.OfType<BeldaviaMsgBox>().FirstOrDefault()
                ?? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return false;
            bool platform = box is BeldaviaMsgBox;
            if (Answered.Add(box)) messages.Add(platform ? box.Controls.OfType<Label>().Single().Text
                : (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            Control buttons = platform ? box.Controls.OfType<FlowLayoutPanel>().Single() : (Control)box;
            Button button = buttons.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
            if (button != null) button.PerformClick();
            else box.Close();
            return true;
        }
    }
}
