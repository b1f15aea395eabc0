/*
 * Receives callbacks on a GameObject that persists across scene loads and turns them into game
 * actions. Share, purchase, ad, feedback and exchange results go out as Messenger broadcasts or
 * calls to singleton managers. Awake keeps the object alive and publishes it as Instance. Each
 * public handler takes a single string argument.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SDKHandler : MonoBehaviour
{
    public static SDKHandler Instance;

    public const string RadioAdsImgUrl = "http://page.alnodex.example/garfield/fm/fm.png";

    public const string RadioAdsAppUrl = "http://download.caihongfm.cn/caihong.apk";

    private static Dictionary<string, int> cq;

    private static string TAG = "SDK Callback ";

    static string isis = "111111111111111111111111111111111111111";

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Instance = this;
    }

    public void ShareDone(string state)
    {
        // Only the exact string "ok" counts as a finished share; any other value is ignored.
        if (state == "ok")
        {
            
            Singleton<AchieveRecorder>.Instance.Record(AchieveType.WECHAT_SHARE, 1);
            Singleton<ShareSucWin>.Instance.Show(2f);
        }
    }

    public void BuySucCallBack(string product)
    {
        Messenger.Broadcast<string,bool>(MessengerEventDef.PayCallBack,product, true);
    }

    public void BuyFailCallBack(string product)
    {
        Messenger.Broadcast<string, bool>(MessengerEventDef.PayCallBack,product, false);
    }

    public void AdsCallback(string info)
    {
        // Expects JSON with senceName and adsType keys; a missing key leaves that field null.
        AdsBackInfo ab = JsonUtility.FromJson<AdsBackInfo>(info);
        Debug.LogError(ab.senceName + "," + ab.adsType);
        Messenger.Broadcast<string, string>(MessengerEventDef.AdsCallBack, ab.senceName, ab.adsType);
    }

    void DeleyTestAds() {
        Messenger.Broadcast<string, string>(MessengerEventDef.AdsCallBack, "zhujiemian", string.Empty);
    }

    public void FeedbackCount(string num)
    {
        int count = 0;
        // Non-numeric text and counts of zero or less broadcast nothing, so this handler only ever
        // turns the dot on.
        if (int.TryParse(num, out count))
        {
            if (count > 0)
            {
                Messenger.Broadcast<bool>(MessengerEventDef.CallDot, true);
            }
        }
    }

    public void RestoreSucCallBack(string product)
    {
        // Each known id, or pair of ids such as GOODS_15 and GOODS_40, adds a fixed amount of
        // MoneyType.Zuan and records one CHARGE achievement. Any other id is passed to
        // GiftBagManager.PayReturn as a successful payment.
        switch (product)
        {
            case "GOODS_15":
                case "GOODS_40":
                ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 66);
                Singleton<AchieveRecorder>.Instance.Record(AchieveType.CHARGE,1);
                break;
            case "GOODS_16":
                case "GOODS_41":
                ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 188);
                Singleton<AchieveRecorder>.Instance.Record(AchieveType.CHARGE, 1);
                break;
            case "GOODS_17":
                case "GOODS_42":
                ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 388);
                Singleton<AchieveRecorder>.Instance.Record(AchieveType.CHARGE, 1);
                break;
            case "GOODS_43"://888
                ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 888);
                Singleton<AchieveRecorder>.Instance.Record(AchieveType.CHARGE, 1);
                break;
            case "GOODS_44"://1888
                ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 1888);
                Singleton<AchieveRecorder>.Instance.Record(AchieveType.CHARGE, 1);
                break;
            default:
                Singleton<GiftBagManager>.Instance.PayReturn(product, true);
                break;
        }
    }

    public void Exchange(string product) {
        // "-1" is dropped; anything else is parsed as an id:count list by
        // SDkManager.GetExchangeList.
        if(string.Equals(product,"-1")) {
            return;
        }
        Singleton<SDkManager>.Instance.GetExchangeList(product);
    }

    public void ExchangeInfo(string product) {     
    }

    public void downloadSucCallback(string url) {       
        if(url == RadioAdsAppUrl) {

        }
    }

    /// <summary>
    /// Target type for JsonUtility in AdsCallback; fields must stay public with these names to
    /// match the JSON keys.
    /// </summary>
    public class AdsBackInfo
    {
        public string senceName;

        public string adsType;
    }
}
