using UnityEngine;

public static class ShareManager
{
	/// <summary>Where shared images are saved.</summary>
	public static string PersistentDataPath
	{
		get { return Application.persistentDataPath; }
	}
}
