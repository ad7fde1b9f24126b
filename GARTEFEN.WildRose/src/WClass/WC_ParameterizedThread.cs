/*
 * Runs a typed parameter through a prepare, work and complete sequence on the thread that the base
 * class WC_ThreadCore manages. StartThread passes StartCore a delegate that calls ThreadProc with
 * the given parameter. ThreadProc clones that parameter and stores the clone in _Param, so
 * Parameter reflects the running copy. It then calls DoPrepare, DoWork and DoComplete in that
 * order. Subclasses must supply DoWork and may override the other two hooks.
 */
using GARTEFEN.WildRose.WInterface;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;

namespace GARTEFEN.WildRose.WClass
{
    public abstract class WC_ParameterizedThread<T> : WC_ThreadCore
        where T : class, IW_ThreadParam, new()
    {
        /// <summary>
        /// Starts as a default-constructed T, which the new() constraint allows, and is only ever
        /// replaced by a non-null clone, so Parameter is never null.
        /// </summary>
        private T _Param = new();
        public T Parameter => _Param;

        protected WC_ParameterizedThread(ILogger logger) : base(logger) { }

        protected virtual bool DoPrepare(T threadParam) => true;
        protected virtual void DoComplete(int exitCode, T threadParam) { }

        protected abstract int DoWork(T threadParam);

        protected virtual void ThreadProc(object? threadParam)
        {
            try
            {
                // Clone returns IW_ThreadParam, so the result is cast back to T; a null argument,
                // an argument of another type, or a clone that is not a T all end here as null.
                T? param = (threadParam as T)?.Clone() as T;
                if (param == null)
                {
                    Logger?.LogCritical("Thread parameter is null.");
                    return;
                }

                _Param = param;

                MaybeLazyWait();
                // A false result skips both DoWork and DoComplete.
                if (!DoPrepare(_Param))
                {
                    Logger?.LogInformation("Process cannot be started and will be terminated.");
                    return;
                }

                ResetAlive();

                int exitCode = DoWork(_Param);

                // DoComplete receives DoWork's return value; if DoWork throws, control jumps to
                // the catch and DoComplete is not called.
                DoComplete(exitCode, _Param);
            }
            catch (Exception ex)
            {
                // Any exception from the hooks ends the run here and is logged rather than
                // rethrown.
                Logger?.LogError(ex, "Unhandled exception occurred : {Error}", ex.Message);
            }
        }

        public void EnsureStarted(T threadParam)
        {
            // Starts only when no thread exists or the last one has ended; while a thread is
            // running, threadParam is ignored and that thread keeps its own copy.
            if (_Thread == null || !_Thread.IsAlive)
                StartThread(threadParam);
        }

        public void StartThread(
            T threadParam,
            CancellationToken? externalToken = null,
            int lazySeconds = 0,
            ThreadPriority priority = ThreadPriority.Normal)
        {
            this.StartCore(
                () => ThreadProc(threadParam), externalToken, lazySeconds, priority);
        }

        public void StopThread(int joinTimeoutMs = Timeout.Infinite)
        {
            this.StopCore(joinTimeoutMs);
        }
    }
}
