/*
 * Runs background work: the thread stores its result in a shared field, and the polling Update
 * hands it to listeners and clears the busy flag, so results arrive only when Update is called.
 */
namespace ZennoVik.Utilities
{
    public delegate void DoWorkEventHandler(object sender, DoWorkEventArgs e);
    public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
}

namespace ZennoVik.Utilities
{
    // Runs DoWork on a worker thread; Update, called on the main thread each frame, raises RunWorkerCompleted there once the work is done.
    public class BackgroundWorker
    {
        public event DoWorkEventHandler DoWork;
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;
        readonly string name = System.Guid.NewGuid().ToString();
        /// <summary>
        /// Written by the worker thread, read and cleared by Update; null means no result is
        /// pending.
        /// </summary>
        volatile RunWorkerCompletedEventArgs completed;

        public bool IsBusy { get; private set; }

        public string GetName() { return name; }

        public void RunWorkerAsync(object argument)
        {
            IsBusy = true;
            // Drops any unread earlier result before the new thread starts.
            completed = null;
            new System.Threading.Thread(() =>
            {
                var e = new DoWorkEventArgs(argument, null);
                try { if (DoWork != null) DoWork(this, e); }
                catch (System.Exception ex) { e.Error = ex; }
                completed = new RunWorkerCompletedEventArgs(e.Result, e.Error, false);
            }) { IsBackground = true }.Start();
        }

        public void Update()
        {
            var e = completed;
            if (e == null) return;
            completed = null;
            IsBusy = false;
            if (RunWorkerCompleted != null) RunWorkerCompleted(this, e);
        }
    }
}
