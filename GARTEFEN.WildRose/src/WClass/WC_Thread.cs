using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Threading;

namespace GARTEFEN.WildRose.WClass;

/// <summary>
/// 10ms 대기 단위로 스레드를 시작하고 process-idle-control
/// </summary>
public abstract class WC_ThreadCore
{
    protected Thread? _Thread;

    // internal
    private CancellationTokenSource? _InternalCts;      // 서비스 내부 종료 제어
    /// <summary>
    /// Null when no external token was passed.
    /// </summary>
    private CancellationToken? _ExternalToken;          // 외부에서 주입
    private CancellationToken _ActiveToken;             // 실제 사용하는 토큰

    /// <summary>
    /// ManualResetEvent: LeaveIdle stays signalled until the next EnterIdle resets it.
    /// </summary>
    private readonly ManualResetEvent _IdleEvent;       // 일정 시간 멈추기 또는 외부에서 깨우기
    private readonly WC_Interval _AliveChecker;         // 실행 중 로깅 주기 제어
    private readonly object _ThreadLock;                // mutex
    private int _LazySeconds;                           // 실행 지연 초

    private const int YIELD_PROCESS_MS = 10;

    public ILogger? Logger { get; set; }

    protected CancellationToken? ExternalToken => _ExternalToken;
    protected CancellationToken CancelToken => _ActiveToken;

    public bool IsRunning => _Thread?.IsAlive ?? false;
    public bool IsRequestBreak => CancelToken.IsCancellationRequested;

    protected WC_ThreadCore(ILogger logger)
    {
        Logger = logger;
        _IdleEvent = new ManualResetEvent(false);
        // Argument order is not shown; SetAliveInterval passes seconds, minutes, hours into the
        // same method.
        _AliveChecker = new WC_Interval(0, YIELD_PROCESS_MS, 0);
        _ThreadLock = new object();
    }

    public void SetAliveInterval(int hours, int minutes, int seconds = 0) => _AliveChecker.SetInterval(seconds, minutes, hours);

    /// <summary>
    /// invoke 결과 또는 ms 가 경과될 떄 까지 process-idle 상태로 process 감
    /// </summary>
    protected void EnterIdle(int ms)
    {
        // No wait once cancellation is requested, so loops that go idle exit at once.
        if (!IsRequestBreak)
        {
            // Reset before the wait, so a LeaveIdle from an earlier cycle does not skip this one.
            // The break is checked again after the Reset, so a stop sent in between is not lost.
            _IdleEvent.Reset();
            if (!IsRequestBreak) _IdleEvent.WaitOne(ms);
        }
    }

    /// <summary>
    /// idle 상태의 operation 를 강제 활성화
    /// </summary>
    protected void LeaveIdle() => _IdleEvent.Set();

    /// <summary>
    /// <br />
    /// idle 상태에 cpu 사용률을 줄이기 위한 수단 <br />
    /// </summary>
    protected void YieldProcess() => EnterIdle(YIELD_PROCESS_MS);

    /// <summary>
    /// 프로세스 alive 체크하기 위한 시간값 초기화
    /// </summary>
    protected void ResetAlive() => _AliveChecker.Reset();

    /// <summary>
    /// 프로세스 alive 체크하기 위해 로그를 남김
    /// </summary>
    protected void LoggingAlive() 
    {
        if (_AliveChecker.CheckNow())
        {
            // process is still running
            Logger?.LogInformation("Process is still running. ({Interval})", _AliveChecker.ToString());
        }
    }

    /// <summary>
    /// 실행 지연 시간 설정, <br />
    /// start-thread 후 지연 시간이 경과한 뒤 process-flow 호출. <br />
    /// process-flow = do-prepare, process, ... 등등
    /// </summary>
    protected void SetLazy(int seconds) => _LazySeconds = seconds;

    protected void MaybeLazyWait()
    {
        if (_LazySeconds > 0)
        {
            Logger?.LogInformation("Process will be activated after {LazySec} seconds.", _LazySeconds);
            // This delay can be cut short by StopCore, which cancels and then calls LeaveIdle.
            EnterIdle(_LazySeconds * 1000);
        }
    }

    protected void StartCore(ThreadStart start, CancellationToken? externalToken, int lazySeconds, ThreadPriority priority = ThreadPriority.Normal)
    {
        lock (_ThreadLock)
        {
            // A second start while the thread is still alive is ignored, including any new token
            // and delay.
            if (IsRunning) return;

            // 서비스가 깨어날 떄 까지 기다리는 시간 설정
            SetLazy(lazySeconds);

            // 서비스 동작 종료 cancel 토큰
            _InternalCts = new CancellationTokenSource();

            // 서비스 종료 외부 연결 종료 주입
            _ExternalToken = externalToken;
            if (_ExternalToken != null)
            {
                // The linked source is not kept or disposed; cancelling either the internal or the
                // external token cancels the active one.
                var linked = CancellationTokenSource.CreateLinkedTokenSource(_InternalCts.Token, _ExternalToken.Value);
                _ActiveToken = linked.Token;
            }
            else
            {
                _ActiveToken = _InternalCts.Token;
            }

            // A background thread does not keep the process alive at exit.
            _Thread = new Thread(() => start())
            {
                IsBackground = true,
                Priority = priority,
            };
            _Thread.Start();
        }
    }

    // thread is terminated before return. checking with request-break
    // performance is slow, when timeout is -1
    protected void StopCore(int joinTimeoutMs = -1)
    {
        Thread? t;

        lock (_ThreadLock)
        {
            // The reference is cleared under the lock and the join is done outside it, so a
            // concurrent Start is not blocked by the join.
            if (_Thread == null) return;

            // Cancel happens before LeaveIdle, so a woken EnterIdle sees the break request and
            // does not sleep again.
            _InternalCts?.Cancel();     // Cancel service thread

            LeaveIdle();                // Manually wake from idle state

            t = _Thread;
            _Thread = null;             // Clear thread reference
        }

        // With a timeout the thread may still be running when this returns; IsRunning then reads
        // false because _Thread is null.
        if (joinTimeoutMs == -1) t.Join();
        else t.Join(joinTimeoutMs);
    }
}

// thread 에 의해 동작이 시작된 경우만 callback 실행에 대해서 간략화해서 처리한 class

/// <summary>
/// 10ms 대기 단위로 스레드를 시작하고 process-idle-control
/// </summary>
public abstract class WC_Thread : WC_ThreadCore
{
    protected WC_Thread(ILogger logger) : base(logger)
    {
    }

    protected virtual bool DoPrepare() => true;

    protected abstract int DoWork();

    protected virtual void DoComplete(int exitCode) { }

    /// <summary>
    /// Every exception is caught and logged so the worker thread never brings down the process;
    /// DoComplete does not run after a throw.
    /// </summary>
    protected void ThreadProc()
    {
        // from StartThread()
        try
        {
            // callback wait-lazy-time
            MaybeLazyWait();

            // callback prepare
            if (!DoPrepare())
            {
                // DoComplete is not called when prepare fails.
                Logger?.LogInformation("Process cannot be started and will be terminated.");
                return;
            }

            // begin alive check
            ResetAlive();

            // callback main work
            var exitCode = DoWork();

            // callback completed
            DoComplete(exitCode);
        }
        catch (Exception ex)
        {
            Logger?.LogError(ex, "Unhandled exception occurred : {Error}", ex.Message);
        }
    }

    public void StartThread(CancellationToken? externalToken = default, int lazySeconds = 0, ThreadPriority priority = ThreadPriority.Normal) 
        => StartCore(ThreadProc, externalToken, lazySeconds, priority);

    public void StopThread(int joinTimeoutMs = -1)
        => StopCore(joinTimeoutMs);
}
