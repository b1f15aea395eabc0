using UnityEngine;

/// <summary>
/// A window that WindowManager opens and closes. Args are those of the last OnOpen.
/// </summary>
public class WindowBase : MonoBehaviour
{
	public int WindowID;
	public object[] Args;

	protected virtual void Awake()
	{
	}

	public virtual void OnOpen(object[] args)
	{
		Args = args;
	}

	public virtual void OnClose()
	{
	}

	public virtual void OnActive()
	{
	}

	public virtual void OnDeactive()
	{
	}
}
