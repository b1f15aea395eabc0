/*
 * Holds a hash that SDkManager.InitSDK logs, and a check that fetches the current Android
 * activity, logs twice, and returns false.
 */
using UnityEngine;

public class SignatureVerify {

    
    static internal int myHash = 0;

    public static bool IsCorrect() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        Debug.Log("InitSDK3");
        AndroidJavaObject mJavaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
        Debug.Log("InitSDK4");
        return false;
    }

    

}
