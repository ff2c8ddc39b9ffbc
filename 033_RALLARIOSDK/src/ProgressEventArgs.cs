namespace RALLARIO.SDK
{
    /// <summary>
    /// Handler for progress events carrying ProgressEventArgs.
    /// </summary>
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    /// <summary>
    /// Progress of a long operation: Progress of Maximum.
    /// </summary>
    public class ProgressEventArgs : System.EventArgs
    {
        public int Progress { get; }
        public int Maximum { get; }

        public ProgressEventArgs(int progress, int maximum)
        {
            Progress = progress;
            Maximum = maximum;
        }
    }
}
