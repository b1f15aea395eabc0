using UnityEngine;

/// <summary>
/// A particle effect, made from its prefab under a parent.
/// </summary>
public class Effect : MonoBehaviour
{
	/// <summary>
	/// The effect starts hidden unless isShow, and plays at once when isPlay.
	/// </summary>
	public static Effect CreateEffect(int id, Vector3 position, Vector3 scale, Vector3 rotation, GameObject parent, bool isShow = false, bool isPlay = false)
	{
		GameObject prefab = ResourceMgr.LoadAsset(id, typeof(GameObject), true) as GameObject;
		GameObject obj = NGUITools.AddChild(parent, prefab);
		obj.transform.localPosition = position;
		obj.transform.localScale = scale;
		obj.transform.localRotation = Quaternion.Euler(rotation);
		obj.SetActive(isShow);
		Effect effect = obj.GetComponent<Effect>();
		if (isPlay)
		{
			effect.ResetPlay();
		}
		return effect;
	}

	public void ResetPlay()
	{
		GetComponent<Animation>().Play();
	}
}
