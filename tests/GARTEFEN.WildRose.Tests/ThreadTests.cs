/*
 * Drives the thread base classes through two small subclasses. Looper counts its loops and idles
 * until it is asked to break, and Worker records the parameter it worked on. The tests check that
 * both StopThread and an outside cancellation token end the loop and hand DoWork's return value to
 * DoComplete. They also check that the parameterized thread works on a clone of its parameter and
 * never reaches DoWork when DoPrepare returns false.
 */
using System;
using System.Threading;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WInterface;
using Microsoft.Extensions.Logging.Abstractions;

namespace GARTEFEN.WildRose.Tests;

public class ThreadTests
{
    private sealed class Looper() : WC_Thread(NullLogger.Instance)
    {
        public int Loops;
        public int ExitCode = -1;
        protected override int DoWork()
        {
            while (!IsRequestBreak)
            {
                // Interlocked is used because the test thread reads Loops while the worker thread
                // writes it.
                Interlocked.Increment(ref Loops);
                EnterIdle(3000);     // woken early by StopThread
            }
            // 7 is the exit code that both tests expect DoComplete to receive.
            return 7;
        }
        protected override void DoComplete(int exitCode) => ExitCode = exitCode;
    }

    [Fact]
    public void Thread_starts_idles_and_stops_at_once()
    {
        var t = new Looper();
        t.StartThread();
        // Waiting for one loop means StopThread reaches the worker while it is inside EnterIdle.
        Assert.True(SpinWait.SpinUntil(() => t.Loops >= 1, 2000));
        Assert.True(t.IsRunning);
        var started = DateTime.Now;
        // StopThread returns only after the thread has ended, as IsRunning being false right
        // afterwards shows.
        t.StopThread();
        Assert.False(t.IsRunning);
        Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(2));   // idle was cut short
        Assert.Equal(7, t.ExitCode);
    }

    [Fact]
    public void Thread_ends_when_external_token_is_cancelled()
    {
        using var cts = new CancellationTokenSource();
        var t = new Looper();
        t.StartThread(cts.Token);
        Assert.True(SpinWait.SpinUntil(() => t.Loops >= 1, 2000));
        // Only the token is cancelled, with no StopThread call. ExitCode becomes 7 once DoComplete
        // has run.
        cts.Cancel();
        Assert.True(SpinWait.SpinUntil(() => t.ExitCode == 7, 5000));
    }

    public sealed class Param : IW_ThreadParam
    {
        public string Name = "";
        /// <summary>
        /// Clone returns a new instance, which the thread keeps as its own Parameter.
        /// </summary>
        public IW_ThreadParam Clone() => new Param { Name = Name };
    }

    private sealed class Worker() : WC_ParameterizedThread<Param>(NullLogger.Instance)
    {
        public bool Prepare = true;
        public string? Seen;
        public readonly ManualResetEventSlim Done = new();
        /// <summary>
        /// When it refuses, DoPrepare sets Done itself, so the refused case does not wait on
        /// DoComplete.
        /// </summary>
        protected override bool DoPrepare(Param p) { if (!Prepare) Done.Set(); return Prepare; }
        protected override int DoWork(Param p) { Seen = p.Name; return 0; }
        protected override void DoComplete(int exitCode, Param p) => Done.Set();
    }

    [Fact]
    public void Parameterized_thread_works_on_a_clone_and_skips_work_when_prepare_fails()
    {
        var p = new Param { Name = "a" };
        var w = new Worker();
        w.StartThread(p);
        Assert.True(w.Done.Wait(3000));
        Assert.Equal("a", w.Seen);
        // The thread holds a different instance from the one passed in.
        Assert.NotSame(p, w.Parameter);

        var refused = new Worker { Prepare = false };
        refused.StartThread(p);
        Assert.True(refused.Done.Wait(3000));
        // Seen stays null because DoWork never ran.
        Assert.Null(refused.Seen);
    }

}
