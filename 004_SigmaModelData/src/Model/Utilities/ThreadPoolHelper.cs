/*
 * Runs parameterless delegates on thread-pool threads, either returning at once or blocking until
 * the work ends, and forces a full collection.
 */
using System;
using System.Threading;

namespace Sigma.Model.Utilities
{
    public delegate void DelegateVoidReturnVoidParam();

    /// <summary>
    /// Runs work on pool threads. StaticStart returns at once; StaticStartJoin waits for the work
    /// to finish.
    /// </summary>
    public static class ThreadPoolHelper
    {
        public static void StaticStart(DelegateVoidReturnVoidParam work)
        {
            ThreadPool.QueueUserWorkItem(delegate { work(); });
        }

        public static void StaticStartJoin(DelegateVoidReturnVoidParam work)
        {
            using (ManualResetEvent l_done = new ManualResetEvent(false))
            {
                ThreadPool.QueueUserWorkItem(delegate
                {
                    // The finally sets the event even when work throws, so the waiting caller is
                    // not left blocked.
                    try { work(); }
                    finally { l_done.Set(); }
                });
                // Blocks until the event is set, so the using block disposes the event only
                // afterwards.
                l_done.WaitOne();
            }
        }
    }

    public static class GCHelper
    {
        public static void GCCollect()
        {
            GC.Collect();
            // Waits until finalizers queued by the collection have run.
            GC.WaitForPendingFinalizers();
        }
    }
}
