/*
 * Asks a modal Yes/No question and returns both the answer and the text typed into a multi-line
 * note box. The constructor is private, so the static ShowDialog is the only way in. It lays out
 * the controls at fixed positions and reads the note before the form is disposed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelriVex.GS.Controls
{
    /// <summary>
    /// Yes/No question with a note the user writes for the archive.
    /// </summary>
    public class ConfirmDialog : Form
    {
        /// <summary>
        /// Note is filled whatever the answer, so callers should check Result before using it.
        /// </summary>
        public class ConfirmDialogResult
        {
            public DialogResult Result;
            public string Note;
        }

        private readonly TextBox textBoxNote;

        private ConfirmDialog(string text, string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 150);
            Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(336, 40) });
            textBoxNote = new TextBox { Name = "textBoxNote", Location = new Point(12, 56), Size = new Size(336, 40), Multiline = true };
            Controls.Add(textBoxNote);
            Button buttonYes = new Button { Name = "buttonYes", Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(192, 112) };
            Button buttonNo = new Button { Name = "buttonNo", Text = "No", DialogResult = DialogResult.No, Location = new Point(273, 112) };
            Controls.Add(buttonYes);
            Controls.Add(buttonNo);
            // Enter presses Yes and Esc presses No. Closing the window any other way gives
            // DialogResult.Cancel.
            AcceptButton = buttonYes;
            CancelButton = buttonNo;
        }

        public static ConfirmDialogResult ShowDialog(string text, string caption)
        {
            using (ConfirmDialog dialog = new ConfirmDialog(text, caption))
            {
                DialogResult result = dialog.ShowDialog();
                // The note is read inside the using block, while the text box still exists.
                return new ConfirmDialogResult { Result = result, Note = dialog.textBoxNote.Text };
            }
        }
    }
}
