using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelriVex.Dialogs;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.SelriVexDialogs
{
    /// <summary>
    /// Answers the next modal dialog from a timer of the test's message loop.
    /// </summary>
    internal static class ModalAnswer
    {
        public static void Next(Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }
    }

    public class EditTextDlgTests
    {
        [Fact]
        public void RenamingATemplate_ReturnsTheTextTyped()
        {
            EditTextDlg dlg = new EditTextDlg("Card template", "Name", false);
            dlg.Value = "Visitor";
            string shown = null;
            ModalAnswer.Next(f =>
            {
                TextBox box = ModalAnswer.Find<TextBox>(f, "textBoxValue");
                shown = box.Text;
                box.Text = "Visitor 2";
                ModalAnswer.Find<Button>(f, "buttonOK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            Assert.Equal("Visitor", shown);
            Assert.Equal("Visitor 2", dlg.Value);
        }

        [Fact]
        public void BlankText_DisablesOk_UnlessEmptyIsAllowed()
        {
            EditTextDlg required = new EditTextDlg("c", "m", false) { Value = "  " };
            EditTextDlg optional = new EditTextDlg("c", "m", true) { Value = "" };

            Assert.False(ModalAnswer.Find<Button>(required, "buttonOK").Enabled);
            Assert.True(ModalAnswer.Find<Button>(optional, "buttonOK").Enabled);
            required.Value = "x";
            Assert.True(ModalAnswer.Find<Button>(required, "buttonOK").Enabled);
        }
    }

    public class ExtendedMessageBoxTests
    {
        [Fact]
        public void Question_ReturnsTheButtonPressed()
        {
            string text = null;
            ModalAnswer.Next(f =>
            {
                text = ModalAnswer.Find<TextBox>(f, "textBoxMessage").Text;
                ModalAnswer.Find<Button>(f, "buttonYes").PerformClick();
            });

            Assert.Equal(DialogResult.Yes, ExtendedMessageBox.Question("Delete 2 icons?", null));
            Assert.Equal("Delete 2 icons?", text);
        }

        [Fact]
        public void Enter_AnswersTheDefaultButton_AndEscapeAnswersNo()
        {
            ModalAnswer.Next(f => ((IButtonControl)f.AcceptButton).PerformClick());
            Assert.Equal(DialogResult.No, ExtendedMessageBox.Show("Remove?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, null));

            ModalAnswer.Next(f => ((IButtonControl)f.CancelButton).PerformClick());
            Assert.Equal(DialogResult.No, ExtendedMessageBox.Show("Remove?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, true, false, true, null));
        }
    }

    public class SelectOutputRangeTests
    {
        [Fact]
        public void Printing_DoesNotOfferTheWholeFilteredData()
        {
            // EventsViewControl.PrintResult passes false: a "done" choice would print an empty table.
            ModalAnswer.Next(f => ModalAnswer.Find<Button>(f, "buttonOK").PerformClick());
            Assert.Equal(SelectOutputRangeDialog.Results.all, SelectOutputRangeDialog.ShowDialog(SelectOutputRangeDialog.Results.done, false));

            ModalAnswer.Next(f => ModalAnswer.Find<Button>(f, "buttonOK").PerformClick());
            Assert.Equal(SelectOutputRangeDialog.Results.done, SelectOutputRangeDialog.ShowDialog(SelectOutputRangeDialog.Results.done));

            ModalAnswer.Next(f => ModalAnswer.Find<Button>(f, "buttonCancel").PerformClick());
            Assert.Equal(SelectOutputRangeDialog.Results.cancel, SelectOutputRangeDialog.ShowDialog(SelectOutputRangeDialog.Results.selected));
        }

        [Fact]
        public void SummaryChoices_AreOfferedForPrintingOnly()
        {
            ModalAnswer.Next(f => ModalAnswer.Find<Button>(f, "buttonOK").PerformClick());
            Assert.Equal(SelectOutputRangeWithSummaryDialog.Results.SummaryOnly, SelectOutputRangeWithSummaryDialog.ShowDialog(SelectOutputRangeWithSummaryDialog.Results.SummaryOnly, true));

            ModalAnswer.Next(f =>
            {
                ModalAnswer.Find<RadioButton>(f, "radioButtonSelected").Checked = true;
                ModalAnswer.Find<Button>(f, "buttonOK").PerformClick();
            });
            Assert.Equal(SelectOutputRangeWithSummaryDialog.Results.Selected, SelectOutputRangeWithSummaryDialog.ShowDialog(SelectOutputRangeWithSummaryDialog.Results.SummaryOnly));
        }
    }

    public class EditEHSWorkDlgTests
    {
        [Fact]
        public void TrainingsCheckedAndUnchecked_BecomeChangedLinks()
        {
            EHSTraining height = new EHSTraining(1, "Work at height", "", 0, 2);
            EHSTraining welding = new EHSTraining();
            welding.Name = "Welding";
            EHSWork work = new EHSWork(5, "Roof repair", "", 0);
            work.Id_EHSTrainingList.Add(new Link(1) { Tag = height });
            work.Changed = false;

            ModalAnswer.Next(f =>
            {
                CheckedListBox list = ModalAnswer.Find<CheckedListBox>(f, "checkedListBoxTrainings");
                Assert.True(list.GetItemChecked(0));
                list.SetItemChecked(0, false);
                list.SetItemChecked(1, true);
                ModalAnswer.Find<Button>(f, "buttonOK").PerformClick();
            });

            Assert.Same(work, EditEHSWorkDlg.Edit(work, new List<EHSTraining> { height, welding }));
            Assert.True(work.Changed);
            Assert.True(work.Id_EHSTrainingList[0].Deleted && work.Id_EHSTrainingList[0].Changed);
            Assert.Same(welding, work.Id_EHSTrainingList[1].Tag);
            Assert.True(work.Id_EHSTrainingList[1].Changed);
        }
    }
}
