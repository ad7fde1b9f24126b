/*
 * Runs one process-wide broker thread that hands published events to subscribers. PublishEvent may
 * be called from any thread and only enqueues under a lock. While the broker is not running it
 * returns false and nothing is queued. DoWork dequeues events in publish order, applies pending
 * subscription requests, then calls the callbacks registered for each event id.
 */
using System.Collections.Generic;
using System.Threading;
using GARTEFEN.WildRose.WClass;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.WEvent;

public sealed class WE_EventBroker : WC_Thread
{
	private static readonly WE_EventBroker s_Instance = new WE_EventBroker(null);

	private readonly WE_Subscriber m_Subscriber = new WE_Subscriber();

	private readonly Queue<WE_EVENTDATA> m_Queue = new Queue<WE_EVENTDATA>();

	private readonly object m_cs = new object();

	public static WE_Subscriber Subscriber => s_Instance.m_Subscriber;

	private WE_EventBroker(ILogger logger)
		: base(logger)
	{
	}

	public static void Start(ILogger logger)
	{
		// The logger is replaced even when the thread already runs, so a second Start only swaps
		// the logger.
		s_Instance.Logger = logger;
		if (!s_Instance.IsRunning)
		{
			s_Instance.StartThread();
		}
	}

	public static void Stop()
	{
		s_Instance.StopThread();
	}

	public static bool PublishEvent(uint publisherId, uint eventId, object wParam, object lParam)
	{
		if (s_Instance == null || !s_Instance.IsRunning)
		{
			return false;
		}
		return s_Instance.Push(publisherId, eventId, wParam, lParam);
	}

	private bool Push(uint publisherId, uint eventId, object wParam, object lParam)
	{
		lock (m_cs)
		{
			WE_EVENTDATA item = new WE_EVENTDATA
			{
				m_nPublisherId = publisherId,
				m_nEventId = eventId,
				m_nDataId = 0u,
				m_wParam = wParam,
				m_lParam = lParam
			};
			m_Queue.Enqueue(item);
			return true;
		}
	}

	private bool Pop(out WE_EVENTDATA data)
	{
		lock (m_cs)
		{
			if (m_Queue.Count == 0)
			{
				data = default(WE_EVENTDATA);
				return false;
			}
			data = m_Queue.Dequeue();
			return true;
		}
	}

	protected override int DoWork()
	{
		Logger?.LogInformation("Event-Broker started.");
		while (!base.IsRequestBreak)
		{
			if (!Pop(out var data))
			{
				// An empty queue idles briefly, then the loop rechecks the stop request before
				// trying again.
				EnterIdle(10);
				continue;
			}
			// Pending register and unregister requests are applied before each event, so a
			// subscription queued before this event was dequeued already receives it.
			m_Subscriber.DoRequest();
			m_Subscriber.Notify(data.m_nEventId, data.m_wParam, data.m_lParam);
			Thread.Yield();
		}
		Logger?.LogInformation("Event-Broker stopped.");
		return 0;
	}
}
