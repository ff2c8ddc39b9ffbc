using System;
using System.Drawing;
using System.Windows.Forms;

namespace VallaFen.Utils
{
    /// <summary>
    /// Modeless progress window for long work run on the UI thread: a prompt above a bar. Each
    /// change repaints at once, since the caller's loop keeps the message pump busy.
    /// </summary>
    public class ProgressBox : Form
    {
        private Label _prompt;
        private ProgressBar _progressBar;

        public ProgressBox()
        {
            _prompt = new Label();
            _progressBar = new ProgressBar();
            SuspendLayout();
            _prompt.Location = new Point(12, 12);
            _prompt.Size = new Size(360, 32);
            _prompt.Name = "_prompt";
            _progressBar.Location = new Point(12, 50);
            _progressBar.Size = new Size(360, 20);
            _progressBar.Name = "_progressBar";
            ClientSize = new Size(384, 84);
            Controls.Add(_prompt);
            Controls.Add(_progressBar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "ProgressBox";
            ResumeLayout(false);
        }

        public static ProgressBox Show(string title, string prompt, int minimum, int maximum)
        {
            ProgressBox box = new ProgressBox();
            box.Text = title;
            box._prompt.Text = prompt;
            box._progressBar.Minimum = minimum;
            box._progressBar.Maximum = maximum;
            box._progressBar.Value = minimum;
            box.Show();
            box.Refresh();
            return box;
        }

        /// <summary>
        /// Values outside the range are held at its nearest end.
        /// </summary>
        public int Value
        {
            get { return _progressBar.Value; }
            set
            {
                _progressBar.Value = Math.Max(_progressBar.Minimum, Math.Min(_progressBar.Maximum, value));
                Refresh();
            }
        }

        public string Prompt
        {
            get { return _prompt.Text; }
            set
            {
                _prompt.Text = value;
                Refresh();
            }
        }
    }
}
