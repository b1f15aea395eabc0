using UnityEngine;

/// <summary>
/// The pause panel of RunWindow.
/// </summary>
public class PuaseWin : MonoBehaviour
{
	public void PauseOpen()
	{
		gameObject.SetActive(true);
	}

	public void ContinueOnClick()
	{
		Time.timeScale = 1;
		GetComponentInParent<RunWindow>().OpenRunItems();
	}
}
