using System;
using UnityEngine;

public static class ResourceMgr
{
	/// <summary>
	/// The resource named by its id in Resources. Resources keeps what it loaded, so isCache asks
	/// for nothing more.
	/// </summary>
	public static UnityEngine.Object LoadAsset(int id, Type type, bool isCache)
	{
		return Resources.Load(id.ToString(), type);
	}
}
