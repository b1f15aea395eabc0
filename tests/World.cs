using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh process for each test: every static field of the game and of the stand-ins goes back to
/// the value it first had (a list or dictionary to a new copy of its first contents), then the
/// host's start runs as the example does it.
/// </summary>
static class World
{
	static Dictionary<FieldInfo, object> first;

	public static void Reset()
	{
		if (first == null)
		{
			Assembly game = typeof(GameCoreSceneLoad).Assembly;
			IEnumerable<Type> singletons = game.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null).Select(t => typeof(Singleton<>).MakeGenericType(t));
			first = game.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).Concat(singletons).Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
				.ToDictionary(f => f, f => Copy(f.GetValue(null)));
		}
		foreach (KeyValuePair<FieldInfo, object> pair in first)
		{
			pair.Key.SetValue(null, Copy(pair.Value));
		}
	}

	static object Copy(object value)
	{
		if (value is IDictionary dict)
		{
			IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
			foreach (DictionaryEntry e in dict)
			{
				copy.Add(e.Key, e.Value);
			}
			return copy;
		}
		if (value is IList list && !(value is Array))
		{
			IList copy = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list)
			{
				copy.Add(item);
			}
			return copy;
		}
		return value;
	}

	/// <summary>The start on the given platform, for a player at the given guide step; returns the main window.</summary>
	public static MainWindow Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, int guideStep = 0)
	{
		Reset();
		Application.platform = platform;
		PlayerPrefs.SetInt("GuideStep", guideStep);
		new GameObject("GameCore").AddComponent<GameCoreSceneLoad>();
		Host.Advance(0.02f);
		return (MainWindow)WindowManager.ActiveWindow;
	}

	public static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}
}
