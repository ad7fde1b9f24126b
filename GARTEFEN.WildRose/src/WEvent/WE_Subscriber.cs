/*
 * Holds the event subscription table, keyed by event id and then subscriber id, and calls the
 * callbacks for an event. Register and Unregister only queue requests under their own lock. The
 * table changes only when DoRequest runs, which the broker does before each notification, so a
 * callback may itself queue requests, which take effect from the next event on. Register returning
 * true means only that the request was queued, not that the subscription was added.
 */
using System.Collections.Generic;
using System.Threading;

namespace GARTEFEN.WildRose.WEvent;

public sealed class WE_SUBSCRIBERINFO
{
	public uint m_nSubscriberId;

	public uint m_nEventId;

	public WEEventCallbackProc m_pCallBack;

	public object m_UserData;
}
public sealed class WE_Subscriber
{
	private readonly object m_csSubscriber = new object();

	private readonly object m_csRequest = new object();

	private readonly Dictionary<uint, Dictionary<uint, WE_SUBSCRIBERINFO>> m_Subscriber = new Dictionary<uint, Dictionary<uint, WE_SUBSCRIBERINFO>>();

	private readonly Queue<WE_SUBSCRIBERREQUEST> m_Request = new Queue<WE_SUBSCRIBERREQUEST>();

	public bool Register(uint subscriberId, uint eventId, WEEventCallbackProc callback, object userData)
	{
		if (callback == null)
		{
			return false;
		}
		ReqRegister(subscriberId, eventId, callback, userData);
		return true;
	}

	public void Unregister(uint subscriberId)
	{
		ReqUnregister(subscriberId);
	}

	public void Unregister(uint subscriberId, uint eventId)
	{
		ReqUnregister(subscriberId, eventId);
	}

	private void ReqRegister(uint subscriberId, uint eventId, WEEventCallbackProc callback, object userData)
	{
		lock (m_csRequest)
		{
			WE_SUBSCRIBERREQUEST item = new WE_SUBSCRIBERREQUEST
			{
				m_bRegister = true,
				m_sInfo = new WE_SUBSCRIBERINFO
				{
					m_nSubscriberId = subscriberId,
					m_nEventId = eventId,
					m_pCallBack = callback,
					m_UserData = userData
				}
			};
			m_Request.Enqueue(item);
		}
	}

	private void ReqUnregister(uint subscriberId, uint eventId = 0u)
	{
		lock (m_csRequest)
		{
			WE_SUBSCRIBERREQUEST item = new WE_SUBSCRIBERREQUEST
			{
				m_bRegister = false,
				m_sInfo = new WE_SUBSCRIBERINFO
				{
					m_nSubscriberId = subscriberId,
					m_nEventId = eventId
				}
			};
			m_Request.Enqueue(item);
		}
	}

	/// <summary>
	/// Requests are applied in the order queued, so a register followed by an unregister for the
	/// same pair leaves no subscription.
	/// </summary>
	public void DoRequest()
	{
		lock (m_csRequest)
		{
			while (m_Request.Count > 0)
			{
				WE_SUBSCRIBERREQUEST request = m_Request.Dequeue();
				if (request.m_bRegister)
				{
					DoRegister(request.m_sInfo);
				}
				else
				{
					DoUnregister(request.m_sInfo.m_nSubscriberId, request.m_sInfo.m_nEventId);
				}
			}
		}
	}

	private bool DoRegister(WE_SUBSCRIBERINFO info)
	{
		lock (m_csSubscriber)
		{
			if (!m_Subscriber.TryGetValue(info.m_nEventId, out var value))
			{
				value = new Dictionary<uint, WE_SUBSCRIBERINFO>();
				m_Subscriber[info.m_nEventId] = value;
			}
			if (value.ContainsKey(info.m_nSubscriberId))
			{
				// A second registration of the same subscriber for the same event is dropped and
				// the first callback stays.
				return false;
			}
			value[info.m_nSubscriberId] = info;
			return true;
		}
	}

	private void DoUnregister(uint subscriberId, uint eventId)
	{
		lock (m_csSubscriber)
		{
			// Event id 0 means every event of this subscriber, so Unregister(id, 0) acts like
			// Unregister(id).
			if (eventId == 0)
			{
				// Emptied event keys are collected and removed after the loop because the outer
				// dictionary cannot change while it is enumerated.
				List<uint> list = new List<uint>();
				foreach (KeyValuePair<uint, Dictionary<uint, WE_SUBSCRIBERINFO>> item in m_Subscriber)
				{
					item.Value.Remove(subscriberId);
					if (item.Value.Count == 0)
					{
						list.Add(item.Key);
					}
				}
				{
					foreach (uint emptyEventId in list)
					{
						m_Subscriber.Remove(emptyEventId);
					}
					return;
				}
			}
			if (m_Subscriber.TryGetValue(eventId, out var value))
			{
				value.Remove(subscriberId);
				if (value.Count == 0)
				{
					m_Subscriber.Remove(eventId);
				}
			}
		}
	}

	public void Notify(uint eventId, object wParam, object lParam)
	{
		lock (m_csSubscriber)
		{
			if (!m_Subscriber.TryGetValue(eventId, out var value))
			{
				return;
			}
			// Callbacks run on the calling thread while the table lock is held; an exception from
			// one leaves Notify and skips the rest.
			foreach (WE_SUBSCRIBERINFO info in value.Values)
			{
				info.m_pCallBack(eventId, wParam, lParam, info.m_UserData);
				Thread.Yield();
			}
		}
	}
}
