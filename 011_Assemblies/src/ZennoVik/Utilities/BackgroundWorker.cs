namespace ZennoVik.Utilities
{
    /// <summary>
    /// Handlers get the raw sender plus typed event args, in the same shape as .NET event handlers.
    /// </summary>
    public delegate void DoWorkEventHandler(object sender, DoWorkEventArgs e);
    public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
}
