using UnityEngine;

/// <summary>
/// The popup telling that a share went through; it closes itself after the given seconds.
/// </summary>
public class ShareSucWin : Singleton<ShareSucWin>
{
	public void Show(float time)
	{
		Object.Destroy(new GameObject("ShareSucWin"), time);
	}
}
