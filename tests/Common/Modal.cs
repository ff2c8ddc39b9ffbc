using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Xunit.Sdk;

namespace Enterprise.Tests
{
    /// <summary>Answers the next modal dialog (of type T, and matching) from a timer of the test's message loop.</summary>
    internal static class Modal
    {
        static readonly List<Timer> Pending = new List<Timer>();

        /// <summary>Ends the answers that their test left waiting (its dialog never came), so none takes a later test's.</summary>
        internal sealed class EndPendingAnswersAttribute : BeforeAfterTestAttribute
        {
            public override void After(MethodInfo methodUnderTest)
            {
                Pending.ForEach(timer => timer.Dispose());
                Pending.Clear();
            }
        }

        public static void Answer(Action<Form> answer, Func<Form, bool> match = null) => Answer<Form>(answer, match);

        public static void Answer<T>(Action<T> answer, Func<T, bool> match = null) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            Pending.Add(timer);
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && f.Visible && (match == null || match(f)));
                if (form == null)
                    return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Closes a box or dialog that should not have come and fails the test; it stays armed for the next one, as a fault
        /// may bring one after another under their modal loops, where no loop of the test runs.
        /// </summary>
        public static void CloseAndFail(Form form)
        {
            Answer(CloseAndFail);
            form.Close();
            Assert.Fail("Unexpected box or dialog: " + form.Text);
        }

        /// <summary>Answers the next save (or open) dialog with the file.</summary>
        public static void SaveAs(string file) => Answer(dialog =>
        {
            All(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            ((IButtonControl)dialog.AcceptButton).PerformClick();
        }, f => f.GetType().DeclaringType == typeof(CommonDialog));

        static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
    }
}
