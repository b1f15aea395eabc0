using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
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
		return GameObject.Find("MainWindow").GetComponent<MainWindow>();
	}

	public static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	/// <summary>A player past the guide, with the first-open gift popup closed: the main menu on top.</summary>
	public static MainWindow Menu(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		MainWindow main = Start(platform, 20);
		WindowManager.CloseWindow(WindowManager.ActiveWindow);
		return main;
	}

	/// <summary>A run started from the main menu's start button.</summary>
	public static RunWindow Run(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		return Run(Menu(platform));
	}

	public static RunWindow Run(MainWindow main)
	{
		main.StartGame();
		return (RunWindow)WindowManager.ActiveWindow;
	}

	/// <summary>What the game logs while the action runs.</summary>
	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	public static void Click(GameObject button)
	{
		button.SendMessage("OnClick");
	}

	public static int Gold
	{
		get { return ItemDataManager.Instance.GetPlayerMoneyNum(MoneyType.Gold); }
	}

	public static int Diamonds
	{
		get { return ItemDataManager.Instance.GetPlayerMoneyNum(MoneyType.Zuan); }
	}

	public static object[] Top(int id)
	{
		Assert.Equal(id, WindowManager.ActiveWindow.WindowID);
		return WindowManager.ActiveWindow.Args;
	}
}
