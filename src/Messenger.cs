using System;
using System.Collections.Generic;

/// <summary>
/// Events keyed by int. A handler added twice is called twice; removing an absent handler does
/// nothing. Broadcast calls a copy of the handlers, so a handler may remove itself.
/// </summary>
public static class Messenger
{
	private static Dictionary<int, List<Delegate>> m_events = new Dictionary<int, List<Delegate>>();

	// permanent and order are taken as the callers pass them; nothing here depends on them.
	public static void AddListener(int eventType, Action handler, bool permanent, int order = 0)
	{
		Add(eventType, handler);
	}

	public static void AddListener<T>(int eventType, Action<T> handler, bool permanent, int order = 0)
	{
		Add(eventType, handler);
	}

	public static void AddListener<T, U>(int eventType, Action<T, U> handler, bool permanent, int order = 0)
	{
		Add(eventType, handler);
	}

	public static void RemoveListener(int eventType, Action handler)
	{
		Remove(eventType, handler);
	}

	public static void RemoveListener<T>(int eventType, Action<T> handler)
	{
		Remove(eventType, handler);
	}

	public static void RemoveListener<T, U>(int eventType, Action<T, U> handler)
	{
		Remove(eventType, handler);
	}

	public static void Broadcast(int eventType)
	{
		foreach (Action handler in Handlers(eventType))
		{
			handler();
		}
	}

	public static void Broadcast<T>(int eventType, T arg1)
	{
		foreach (Action<T> handler in Handlers(eventType))
		{
			handler(arg1);
		}
	}

	public static void Broadcast<T, U>(int eventType, T arg1, U arg2)
	{
		foreach (Action<T, U> handler in Handlers(eventType))
		{
			handler(arg1, arg2);
		}
	}

	private static void Add(int eventType, Delegate handler)
	{
		List<Delegate> handlers;
		if (!m_events.TryGetValue(eventType, out handlers))
		{
			handlers = new List<Delegate>();
			m_events[eventType] = handlers;
		}
		handlers.Add(handler);
	}

	private static void Remove(int eventType, Delegate handler)
	{
		List<Delegate> handlers;
		if (m_events.TryGetValue(eventType, out handlers))
		{
			handlers.Remove(handler);
		}
	}

	private static Delegate[] Handlers(int eventType)
	{
		List<Delegate> handlers;
		return m_events.TryGetValue(eventType, out handlers) ? handlers.ToArray() : new Delegate[0];
	}
}
