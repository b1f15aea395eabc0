using UnityEngine;

/// <summary>
/// The guide prefab's window, showing one guide step.
/// </summary>
public class GuideWindow : MonoBehaviour
{
	public int Step;

	public void Show(int step)
	{
		Step = step;
		gameObject.SetActive(true);
	}
}
