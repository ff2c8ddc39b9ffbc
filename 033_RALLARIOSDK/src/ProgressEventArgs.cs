namespace RALLARIO.SDK
{
    /// <summary>
    /// Handler for progress events carrying ProgressEventArgs.
    /// </summary>
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
