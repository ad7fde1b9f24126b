/*
 * Keeps a registry of the events each publisher declares, keyed by publisher id and then event id,
 * and hands out publisher ids from a sequence. Register caps the lifetime at 5000 and refuses a
 * publisher/event pair that is already present. The two Unregiser overloads drop every event of a
 * publisher or just one. All registry access shares one lock, while IssueId relies on the sequence
 * alone.
 */
using System;
using System.Collections.Generic;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.WEvent;

public sealed class WE_PUBLISHERINFO
{
	public uint m_nPublisherId;

	public uint m_nEventId;

	public uint m_nLifeTick;
}
public sealed class WE_Publisher : IDisposable
{
	private const uint c_MAX_LIFETIME = 5000u;

	public const uint MaximumPublisherID = 9999u;

	private readonly object m_cs = new object();

	private readonly WC_Sequence m_SeqPublisher = new WC_Sequence(uint.MaxValue);

	private readonly WC_Sequence m_SeqData = new WC_Sequence(uint.MaxValue);

	private readonly Dictionary<uint, Dictionary<uint, WE_PUBLISHERINFO>> m_regPublisher = new Dictionary<uint, Dictionary<uint, WE_PUBLISHERINFO>>();

	public WE_Publisher()
	{
		m_SeqPublisher.InitSequence(1u, 1u, 9999u);
		m_SeqData.InitSequence(1u, 1u, uint.MaxValue);
	}

	public void Dispose()
	{
		lock (m_cs)
		{
			m_regPublisher.Clear();
		}
		GC.SuppressFinalize(this);
	}

	public uint IssueId()
	{
		return m_SeqPublisher.GetSequence();
	}

	public bool Register(uint publisherId, uint eventId, uint lifetime)
	{
		// Example: a lifetime of 8000 is stored as 5000; smaller values are kept as given.
		if (lifetime > 5000u)
		{
			lifetime = 5000u;
		}
		lock (m_cs)
		{
			if (m_regPublisher.TryGetValue(publisherId, out var value))
			{
				if (value.ContainsKey(eventId))
				{
					// A duplicate leaves the existing entry, including its lifetime, unchanged.
					return false;
				}
			}
			else
			{
				value = new Dictionary<uint, WE_PUBLISHERINFO>();
				m_regPublisher[publisherId] = value;
			}
			WE_PUBLISHERINFO info = new WE_PUBLISHERINFO
			{
				m_nPublisherId = publisherId,
				m_nEventId = eventId,
				m_nLifeTick = lifetime
			};
			value[eventId] = info;
			return true;
		}
	}

	public void Unregiser(uint publisherId)
	{
		lock (m_cs)
		{
			if (m_regPublisher.TryGetValue(publisherId, out var value))
			{
				value.Clear();
				m_regPublisher.Remove(publisherId);
			}
		}
	}

	public void Unregiser(uint publisherId, uint eventId)
	{
		lock (m_cs)
		{
			if (m_regPublisher.TryGetValue(publisherId, out var value))
			{
				value.Remove(eventId);
				// Removing a publisher's last event also removes its key, so no empty inner maps
				// remain.
				if (value.Count == 0)
				{
					m_regPublisher.Remove(publisherId);
				}
			}
		}
	}
}
