using UnityEngine;

/// <summary>
/// The story told before a run while Enabled; once told, the run starts.
/// </summary>
public class StoryManager : Singleton<StoryManager>
{
	public bool Enabled;

	public void StartStory()
	{
		Debug.Log("StoryManager: story");
		Singleton<MainWindowManager>.Instance.StartGame();
	}

	/// <summary>
	/// After a run: the story has been told.
	/// </summary>
	public void Init()
	{
		Enabled = false;
	}
}
