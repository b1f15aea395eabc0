using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the UI root and keeps the open windows as a stack: the top one is active, the ones below
/// stay shown but are deactivated until it closes.
/// </summary>
public class WindowManager : MonoBehaviour
{
	public static WindowManager Instance;

	private Dictionary<int, WindowBase> m_windows = new Dictionary<int, WindowBase>();
	private List<WindowBase> m_stack = new List<WindowBase>();

	void Awake()
	{
		Instance = this;
	}

	public static WindowBase ActiveWindow
	{
		get { return Instance.m_stack.Count > 0 ? Instance.m_stack[Instance.m_stack.Count - 1] : null; }
	}

	/// <summary>
	/// Loads the window's prefab under the UI root the first time, or shows it again.
	/// </summary>
	public static void OpenWindow(int id, params object[] args)
	{
		WindowBase window;
		if (!Instance.m_windows.TryGetValue(id, out window))
		{
			GameObject prefab = ResourceMgr.LoadAsset(id, typeof(GameObject), true) as GameObject;
			window = NGUITools.AddChild(Instance.gameObject, prefab).GetComponent<WindowBase>();
			window.WindowID = id;
			Instance.m_windows[id] = window;
		}
		window.gameObject.SetActive(true);
		if (ActiveWindow != null)
		{
			ActiveWindow.OnDeactive();
		}
		Instance.m_stack.Remove(window);
		Instance.m_stack.Add(window);
		window.OnOpen(args);
		window.OnActive();
	}

	public static void CloseWindow(WindowBase window)
	{
		window.OnClose();
		window.gameObject.SetActive(false);
		Instance.m_stack.Remove(window);
		if (ActiveWindow != null)
		{
			ActiveWindow.OnActive();
		}
	}
}
