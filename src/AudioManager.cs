using UnityEngine;

public static class AudioManager
{
	// The engine stand-in has no audio output; the sound is logged.
	public static void PlaySound(AudioEnum sound)
	{
		Debug.Log("AudioManager: " + sound);
	}
}
