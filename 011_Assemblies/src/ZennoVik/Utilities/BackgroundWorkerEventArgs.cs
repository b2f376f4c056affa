/*
 * Event argument types for a background job. DoWorkEventArgs carries the input, lets the work set
 * Result or Error, and polls cancellation through a supplied function. RunWorkerCompletedEventArgs
 * reports the final result, error and cancel flag read-only.
 */
using System;

namespace ZennoVik.Utilities
{
    public class DoWorkEventArgs : EventArgs
    {
        private Func<Boolean> _canceled;

        public DoWorkEventArgs(object argument, Func<Boolean> canceled)
        {
            Argument = argument;
            // A null callback is replaced by one returning false, so IsCanceled never throws.
            _canceled = (canceled == null) ? delegate { return false; } : canceled;
        }

        public Boolean IsCanceled
        {
            get
            {
                return _canceled();
            }
        }

        public object Argument { get; private set; }
        public object Result { get; set; }
        public Exception Error { get; set; }
    }

    public class RunWorkerCompletedEventArgs : EventArgs
    {
        public RunWorkerCompletedEventArgs(object result, Exception error, Boolean canceled)
        {
            Result = result;
            Error = error;
            IsCanceled = canceled;
        }

        public Boolean IsCanceled { get; private set; }
        public object Result { get; private set; }
        public Exception Error { get; private set; }
    }
    
}
