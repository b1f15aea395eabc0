/*
 * Single entry point for platform services. Init creates an AndroidSDK only on Android,
 * initializes it, and starts Umeng analytics from the app's metadata. Every other member checks
 * mPlatformSDk and either forwards to the bridge or returns a fixed fallback, so the same calls
 * also run off Android. GetExchangeList turns an item string into ExchangeItem entries through
 * TableManager and shows them through GetItemsManager. Init must run before the forwarding
 * members, or they all take the fallback path.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// sdk 管理
/// </summary>
public class SDkManager : Singleton<SDkManager>, IPlatformSDK
{
    private AndroidSDK mPlatformSDk;

    public bool IsTenGiftBagActive;

    public bool IsWoshp;

    /// <summary>
    /// 洗脑开关
    /// </summary>
    public bool ClewCtrlBool = true;

    /// <summary>
    /// 体力增加开关
    /// </summary>
    public bool PowerCtrlBool = true;

	/// <summary>
    /// 礼包购买开关
    /// </summary>
    public bool EnterGMCtrlBool = true;

    /// <summary>
    /// 终结界面开关壳尺寸
    /// </summary>
    public int ClearingWinFontSize = 18;

    private static Dictionary<string, ProductItem> Products = new Dictionary<string, ProductItem>();

    public int ButtonCtrlInt
    {
        get {
            if (mPlatformSDk != null) {
                return mPlatformSDk.GetButtonTxtConfig();
            }
            return 1;
        }
    }

    /// <summary>
    /// EndGMCtrlBool, DiamondCtrlBool and RoleGiftCtrlBool all read the same Java flag,
    /// isShowGiftDialog, so on Android they always agree; without the bridge each is true.
    /// </summary>
    public bool EndGMCtrlBool {
        get {
            if (mPlatformSDk != null) {
                return mPlatformSDk.IsShowGiftDialog();
            }
            return true;
        }

    }

    public bool DiamondCtrlBool {
        get {
            if (mPlatformSDk != null) {
                return mPlatformSDk.IsShowGiftDialog();
            }
            return true;
        }
    }

    public bool RoleGiftCtrlBool {
        get {
            if (mPlatformSDk != null) {
                return mPlatformSDk.IsShowGiftDialog();
            }
            return true;
        }
    }

    public void Init()
    {
        // Order matters: InitUmeng reads metadata through mPlatformSDk, and that only works after
        // InitSDK has bound the Java class.
        if (Application.platform == RuntimePlatform.Android)
        {
            mPlatformSDk = new AndroidSDK();

            InitSDK();

            InitUmeng();
        }

    }

    /// <summary>
    /// 初始化商品等等
    /// </summary>
    public void InitSDK()
    {
        if (mPlatformSDk != null)
        {
            Debug.Log("InitSDK");
            mPlatformSDk.InitSDK();
            // SignatureVerify.myHash is read here only for the log line.
            Debug.Log("hash " + SignatureVerify.myHash);
        }
    }

    public string GetDeviceId()
    {
        if (mPlatformSDk != null)
        {
            return mPlatformSDk.GetDeviceId();
        }
        // Off Android, SystemInfo.deviceUniqueIdentifier is returned instead.
        return SystemInfo.deviceUniqueIdentifier;
    }

    public string GetMetaValue(string name)
    {
        if (mPlatformSDk != null)
        {
            return mPlatformSDk.GetMetaValue(name);
        }
        return string.Empty;
    }

    public bool IsShowDiscountShop() {
        if(mPlatformSDk != null) {
            return mPlatformSDk.isDiscountShop();
        }
        return true;
    }

    public bool ShareInstalled()
    {
        if (mPlatformSDk != null)
        {
            return mPlatformSDk.ShareInstalled();
        }

        return false;
    }

    public string GetSnowUserId() {
        if (mPlatformSDk != null) {
            return mPlatformSDk.GetSnowUserId();
        }

        return string.Empty;
    }

    public string GetVersion()
    {
        if (mPlatformSDk != null)
        {
            return mPlatformSDk.GetVersionName();
        }
        return string.Empty;
    }

    public void OpenNet()
    {
        if (mPlatformSDk != null)
        {
            mPlatformSDk.OpenNet();
        }
    }

    /// <summary>
    /// 分享图片
    /// </summary>
    /// <param name="name"></param>
    public void ShareImage(string name)
    {

        if (mPlatformSDk != null)
        {
            mPlatformSDk.ShareImage(name);
        }
    }

	
	/// <summary>
    /// 获取广告配置
    /// </summary>
    /// <returns>The ads level.</returns>
    public int GetAdsConfig(){
        if (mPlatformSDk != null)
        {
            return mPlatformSDk.GetAdsConfig();
        }
        return 1;
    }

	
	/// <summary>
    /// 展示广告
    /// </summary>
    /// <param name="name">Scene name.</param>
    public void ShowAds(string name)
    {
        if (mPlatformSDk != null)
        {
            mPlatformSDk.ShowAds(name);
        }
    }

    public void hideWithScene(string ads) {
        if (mPlatformSDk != null) {
            mPlatformSDk.hideWithScene(ads);
        }
    }

	/// <summary>
    /// 保存图片
    /// </summary>
    /// <returns>The image path.</returns>
    public string GetImagePath()
    {
        if (mPlatformSDk != null)
        {
            return mPlatformSDk.GetImagePath();
        }
		// Off Android the path is ShareManager.PersistentDataPath.
		return ShareManager.PersistentDataPath;
    }

    public void DoPay(string product)
    {
        Debug.Log("Unity3D SDKManager: " + product);
        if (mPlatformSDk != null)
        {

            Debug.Log("Unity3D SDKManager: mPlatformSDk no't Null ");
            mPlatformSDk.DoPay(product);
        }
        else
        {
            // Without a bridge, each purchase is reported as successful at once through the
            // PayCallBack broadcast, so purchase flows complete with no payment step.
            Messenger.Broadcast<string, bool>(MessengerEventDef.PayCallBack, product, true);
        }
    }

    public void MoreGame()
    {
        if (mPlatformSDk != null)
        {
            mPlatformSDk.MoreGame();
        }
    }

    public void GamePause()
    {
        if (mPlatformSDk != null)
        {
            Debug.Log("Unity3D SDKManager: game pause");
            mPlatformSDk.GamePause();
        }
    }

    public void CallPhone(string phone)
    {
        if (mPlatformSDk != null)
        {
            mPlatformSDk.CallPhone(phone);
        }
    }

    public void Exchange(string code)
    {
        if (mPlatformSDk != null)
        {
            mPlatformSDk.Exchange(code);
        }
    }

    public void ExitGame()
    {
        //退出游戏
        if (mPlatformSDk != null)
        {
            mPlatformSDk.ExitGame();
        }

    }

    public void restoreProduct() {
        if (mPlatformSDk != null) {
            mPlatformSDk.restoreProduct();
        }
    }

    /// <summary>
    /// 黄色反馈检查是否有未读消息
    /// </summary>
    public void checkFeedbackUnreadCount() {
        if (mPlatformSDk != null) {
            mPlatformSDk.checkFeedbackUnreadCount();
        }
    }

    public void openFeedback(string id) {
        if (mPlatformSDk != null) {
            mPlatformSDk.openFeedback(id);
        }
    }

    public bool hasNotchInScreen()
    {
        if (mPlatformSDk != null)
        {
            return mPlatformSDk.hasNotchInScreen();
        }
        // Off Android the screen is treated as having a notch.
        return true;
    }

    public void UmengEvent(string ev) {
        if(mPlatformSDk != null) {
            // Events are sent only when the bridge exists, since Umeng is started only in Init on
            // Android.
            Umeng.Analytics.Event(ev);
        }
    }

    private void InitUmeng()
    {
        // Both keys come from the app's metadata via the Java getMetaData call.
        string appKey = mPlatformSDk.GetMetaValue("UMENG_APPKEY");
        string channelId = mPlatformSDk.GetMetaValue("UMENG_CHANNEL");
        Umeng.Analytics.StartWithAppKeyAndChannelId(appKey, channelId);
    }

    private static string UMENG_KEY = "YOUR_UMENG_APP_KEY";

    public bool isShowRainbowFM() {
        if (mPlatformSDk != null) {
            return mPlatformSDk.isShowRainbowFM();
        }
        return true;
    }

    public void Download(string url)
    {
        if (mPlatformSDk != null)
        {
            mPlatformSDk.Download(url);
        }else {
            Debug.Log("PC端..下载完毕..测试 下载链接:"+url);
        }
    }

    /// <summary>
    /// Parses a comma-separated list of id:count pairs, for example "5:2,7:100". Each pair whose
    /// two parts both parse as ints is looked up in table 30022. A row whose name is 3 adds an
    /// ExchangeItem made of the row's cd and the pair's count. A row whose name is 1 sets
    /// showDiamonds to its cd, and a later such row overwrites an earlier one. Pairs without
    /// exactly one colon, or with non-numeric parts, are skipped.
    /// </summary>
    public List<ExchangeItem> GetExchangeList(string itemString) {
        int showDiamonds = 0;
     
        List<ExchangeItem>  res = new List<ExchangeItem>();
        string[] itemsMsg = itemString.Split(',');
        for (int i = 0; i < itemsMsg.Length; i++) {
            string[] itemMsg = itemsMsg [i].Split(':');
            if (itemMsg.Length == 2) {
                int itemId;
                int itemNum;
                if (int.TryParse (itemMsg [0], out itemId)
                   && int.TryParse(itemMsg [1], out itemNum)) {
                    SdkNumberTable table = TableManager.GetTableData (30022,itemId) as SdkNumberTable;
                    if (table.name == 3) {
                        ExchangeItem e = new ExchangeItem(table.cd,itemNum);
                        res.Add(e);
                    } 
                    if(table.name == 1){
                       showDiamonds =  table.cd;
                    }
                }
            }
        }
        // The list is shown even when empty, and showDiamonds stays 0 if no row had name 1.
        Singleton<GetItemsManager> .Instance.ShowItemsAndCharacter (res,showDiamonds,true);
        return res;
    }

    /// <summary>
    /// One exchanged entry: the table row's cd as id and the count from the input pair.
    /// </summary>
    public class ExchangeItem {
        public int id;
        public int num;

        public  ExchangeItem (int id,int num) {
            this.id = id;
            this.num = num;
        }
    }


}
