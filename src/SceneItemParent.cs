using UnityEngine;

/// <summary>
/// A scene item, told by its parts whether the camera draws them.
/// </summary>
public class SceneItemParent : MonoBehaviour
{
	public bool IsRendering;

	public void SenRenderEvent(bool isRender)
	{
		IsRendering = isRender;
	}
}
