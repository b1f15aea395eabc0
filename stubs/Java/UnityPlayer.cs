// Stand-in for the Java class com.unity3d.player.UnityPlayer on the Android side: the activity, and
// UnitySendMessage, which hands a message to the named object's scripts as Android does.
using UnityEngine;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject("android.app.Activity");

		public static void UnitySendMessage(string gameObject, string methodName, string message)
		{
			GameObject.Find(gameObject).SendMessage(methodName, message);
		}
	}
}
