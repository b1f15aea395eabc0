/*
 * Bridges the game to Java code on Android through Unity's JNI helpers. InitSDK reads the current
 * activity from the UnityPlayer class and binds the SGAndSDK Java class. Every other method then
 * calls one static Java method on that class, passing the string argument where there is one.
 * InitSDK must run first, because the other methods use mNewJavaClass and throw while it is still
 * null. SDkManager creates this object and calls InitSDK only when running on Android.
 */
using UnityEngine;
/// <summary>
/// 安卓平台SDK 桥接
/// </summary>
public class AndroidSDK : IPlatformSDK
{
    /// <summary>
    /// Current Android activity, cached by InitSDK from the UnityPlayer class.
    /// </summary>
    private AndroidJavaObject mJavaObject;

    private AndroidJavaClass mJavaClass;

    private AndroidJavaClass mWechatClass;

    private AndroidJavaClass mNewJavaClass;

    public static string WECHAT_APP_ID = "YOUR_WECHAT_APP_ID";

    public void InitSDK()
    {
        Debug.Log("Unity3D AndroidSDK:InitSDK ");
        mJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        this.mJavaObject = this.mJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // All calls below go through this class, so the name must match a Java class present in
        // the Android build.
        mNewJavaClass = new AndroidJavaClass("com.alnodex.garfield.SGAndSDK");
    }

    public int GetButtonTxtConfig() {
        return mNewJavaClass.CallStatic<int>("getButtonTxtConfig");
    }

    public bool IsShowGiftDialog() {
        return mNewJavaClass.CallStatic<bool>("isShowGiftDialog");
    }

    public string GetMetaValue(string name)
    {
        return mNewJavaClass.CallStatic<string>("getMetaData", name);
    }

    public string GetVersionName()
    {
        return mNewJavaClass.CallStatic<string>("getVersionName");
    }

    public string GetDeviceId()
    {
        return mNewJavaClass.CallStatic<string>("getDeviceId");
    }

    public bool isDiscountShop() {
        return mNewJavaClass.CallStatic<bool>("isDiscountShop");
    }

    public string GetSnowUserId() {
        // The Java side returns a long, which is turned into its decimal text here; for example
        // 12345 comes back as "12345".
        return mNewJavaClass.CallStatic<long>("getSnowUserid").ToString();
    }

    public void OpenNet() {
        mNewJavaClass.CallStatic("openNetSettings");
    }

    /// <summary>
    /// 分享图片
    /// </summary>
    /// <param name="name"></param>
    public void ShareImage(string name)
    {
        Debug.Log("Unity3D AndroidSDK:ShareImage " + name);
        mNewJavaClass.CallStatic("shareImage", name);
    }

    public string GetImagePath()
    {
        return mNewJavaClass.CallStatic<string>("getImagePath");
    }

    public bool ShareInstalled()
    {
        // Returns true without asking the Java side, so sharing always counts as available on
        // Android.
        return true;
    }

    /// <summary>
    /// 请求支付
    /// </summary>
    /// <param name="product"></param>
    public void DoPay(string product)
    {
        Debug.Log("Unity3D AndroidSDK:DoPay " + product);
        mNewJavaClass.CallStatic("pay", product);
    }

    public int GetAdsConfig() {
        return mNewJavaClass.CallStatic<int>("getAdsServerConfig");
    }

    public void ShowAds(string name)
    {
        mNewJavaClass.CallStatic("showAdsWithScene",name);
    }

    public void hideWithScene(string ads) {  
        mNewJavaClass.CallStatic("hideWithScene",ads);
    }

    public void MoreGame()
    {
        mNewJavaClass.CallStatic("moreGame");
    }

    public void GamePause()
    {
        mNewJavaClass.CallStatic("pauseGame");
    }

    public void CallPhone(string phone)
    {
        mNewJavaClass.CallStatic("callPhone", phone);
    }

    public void Exchange(string code)
    {
        mNewJavaClass.CallStatic("exchange", code);
    }

    public void ExitGame()
    {
        // PlayerPrefs are saved before the Java exit call, so values written this session reach
        // storage before the app exits.
        PlayerPrefs.Save();
        mNewJavaClass.CallStatic("exit");
    }

    public void restoreProduct() {
        Debug.Log("restoreProduct");
        // Restoring purchases is done by the Java method checkUnknownPay, whose name differs from
        // this one.
        mNewJavaClass.CallStatic("checkUnknownPay");
    }

    public void checkFeedbackUnreadCount()
    {
        mNewJavaClass.CallStatic("checkFeedbackUnreadCount");
    }

    public void openFeedback(string id)
    {
        mNewJavaClass.CallStatic("openFeedback", id);
    }

    public bool hasNotchInScreen()
    {
        return mNewJavaClass.CallStatic<bool>("hasNotchInScreen");
    }

    public bool isShowRainbowFM() {
        return mNewJavaClass.CallStatic<bool>("isRainbowFM");
    }

    public void Download(string url) {
        mNewJavaClass.CallStatic("download", url);
    }
}
