using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Enterprise.Tests
{
    /// <summary>
    /// While it lives, answers every message box from a timer of the test's message loop (Yes where it asks, else its
    /// first button; a modal box would hang the run) and keeps the caption and text of each.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        readonly Timer _timer = new Timer { Interval = 50 };
        public readonly List<string> Captions = new List<string>();
        public readonly List<string> Texts;

        /// <param name="texts">The list the texts are added to; a new one if none is given.</param>
        public MessageBoxes(List<string> texts = null)
        {
            Texts = texts ?? new List<string>();
            _timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && IsMessageBox(f));
                if (box == null)
                    return;
                Captions.Add(box.Text);
                Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                Button[] buttons = box.Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text == "Yes") ?? buttons[0]).PerformClick();
            };
            _timer.Start();
        }

        public static bool IsMessageBox(Form form) => form.GetType().Name == "MessageBoxForm";

        public void Dispose() => _timer.Dispose();
    }
}
