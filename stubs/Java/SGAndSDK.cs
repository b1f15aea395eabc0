// Stand-in for the game's Java plug-in class com.alnodex.garfield.SGAndSDK on the Android side. It
// reaches no network: its answers are the plain settings below, and every call is logged. Results
// come back as Android sends them, through UnitySendMessage to the SDKHandler object. Billing
// always answers unpaid and the restore check finds nothing.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using com.unity3d.player;
using UnityEngine;

namespace com.alnodex.garfield
{
	public static class SGAndSDK
	{
		public static int ButtonTxtConfig = 1;
		public static bool ShowGiftDialog = true;
		public static Dictionary<string, string> MetaData = new Dictionary<string, string> { { "UMENG_APPKEY", "local-appkey" }, { "UMENG_CHANNEL", "local" } };
		public static string VersionName = "1.0";
		public static string DeviceId = "android-device";
		public static bool DiscountShop = false;
		public static long SnowUserid = 0;
		public static string ImagePath = "/sdcard/Pictures";
		public static int AdsServerConfig = 1;
		public static string AdsType = "banner";
		/// <summary>What the exchange service answers for a code: "-1" for none, else "id:num,id:num".</summary>
		public static string ExchangeAnswer = "-1";
		public static int FeedbackUnreadCount = 0;
		public static bool NotchInScreen = false;
		public static bool RainbowFM = false;

		private static T Answer<T>(T value, object arg = null, [CallerMemberName] string method = "")
		{
			Debug.Log("SGAndSDK." + method + "(" + arg + ") -> " + value);
			return value;
		}

		private static void Send(string methodName, string message)
		{
			UnityPlayer.UnitySendMessage("SDKHandler", methodName, message);
		}

		public static int getButtonTxtConfig() { return Answer(ButtonTxtConfig); }
		public static bool isShowGiftDialog() { return Answer(ShowGiftDialog); }
		public static string getMetaData(string name) { return Answer(MetaData.GetValueOrDefault(name, ""), name); }
		public static string getVersionName() { return Answer(VersionName); }
		public static string getDeviceId() { return Answer(DeviceId); }
		public static bool isDiscountShop() { return Answer(DiscountShop); }
		public static long getSnowUserid() { return Answer(SnowUserid); }
		public static void openNetSettings() { Answer(""); }
		public static void shareImage(string name) { Answer("", name); }
		public static string getImagePath() { return Answer(ImagePath); }
		public static int getAdsServerConfig() { return Answer(AdsServerConfig); }
		public static void hideWithScene(string name) { Answer("", name); }
		public static void moreGame() { Answer(""); }
		public static void pauseGame() { Answer(""); }
		public static void callPhone(string phone) { Answer("", phone); }
		public static void exit() { Answer(""); }
		public static void openFeedback(string id) { Answer("", id); }
		public static bool hasNotchInScreen() { return Answer(NotchInScreen); }
		public static bool isRainbowFM() { return Answer(RainbowFM); }
		public static void checkUnknownPay() { Answer(""); }

		public static void pay(string product)
		{
			Send("BuyFailCallBack", Answer(product, product));
		}

		public static void showAdsWithScene(string name)
		{
			Send("AdsCallback", Answer("{\"senceName\":\"" + name + "\",\"adsType\":\"" + AdsType + "\"}", name));
		}

		public static void exchange(string code)
		{
			Send("Exchange", Answer(ExchangeAnswer, code));
		}

		public static void checkFeedbackUnreadCount()
		{
			Send("FeedbackCount", Answer(FeedbackUnreadCount.ToString()));
		}

		public static void download(string url)
		{
			Send("downloadSucCallback", Answer(url, url));
		}
	}
}
