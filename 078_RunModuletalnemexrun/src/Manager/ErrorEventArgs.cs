/*
 * Wraps an exception so it can be passed as event data through an EventHandler.
 */
using System;

namespace RunModule.talnemex_run.Manager
{
    internal class ErrorEventArgs : EventArgs
    {
        internal Exception Exception { get; private set; }

        public ErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }
}
