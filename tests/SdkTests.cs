/*
 * Checks SDkManager and SDKHandler on and off Android. On Android each query returns what the
 * SGAndSDK static fields or fixed answers hold, and each command is logged as a plug-in call. Off
 * Android the manager answers from local defaults and logs no plug-in call. The handler callbacks
 * for purchases, restores, exchange codes, shares and ads are driven directly and checked through
 * balances, gift bag flags, achievements and Messenger events.
 */
using System.Collections.Generic;
using com.alnodex.garfield;
using UnityEngine;
using Xunit;

public class SdkTests
{
	[Fact]
	public void OnAndroidEveryForwardedCallReachesThePlugInAndItsAnswerComesBack()
	{
		string log = World.Log(() => World.Menu(RuntimePlatform.Android));
		// Opening the menu on Android logs the start line with its app key and channel.
		Assert.Contains("Umeng start local-appkey local", log);
		SDkManager sdk = Singleton<SDkManager>.Instance;
		// These static fields set what the Android answers return; for example, SnowUserid 42
		// comes back as "42".
		SGAndSDK.SnowUserid = 42;
		SGAndSDK.NotchInScreen = true;
		SGAndSDK.AdsServerConfig = 0;
		Assert.Equal("android-device", sdk.GetDeviceId());
		Assert.Equal("local", sdk.GetMetaValue("UMENG_CHANNEL"));
		Assert.Equal("1.0", sdk.GetVersion());
		Assert.False(sdk.IsShowDiscountShop());
		Assert.Equal("42", sdk.GetSnowUserId());
		Assert.Equal("/sdcard/Pictures", sdk.GetImagePath());
		Assert.Equal(0, sdk.GetAdsConfig());
		Assert.True(sdk.hasNotchInScreen());
		Assert.False(sdk.isShowRainbowFM());
		Assert.Equal(1, sdk.ButtonCtrlInt);
		Assert.True(sdk.ShareInstalled());

		log = World.Log(() =>
		{
			sdk.OpenNet();
			sdk.hideWithScene("x");
			sdk.MoreGame();
			sdk.GamePause();
			sdk.CallPhone("123");
			sdk.ExitGame();
			sdk.restoreProduct();
			sdk.openFeedback("7");
			sdk.Download("http://d/x.apk");
			sdk.UmengEvent("ev");
		});
		// Each forwarded call must appear in the log under its plug-in name.
		foreach (string call in new[] { "openNetSettings", "hideWithScene(x)", "moreGame", "pauseGame", "callPhone(123)", "exit", "checkUnknownPay", "openFeedback(7)", "download(http://d/x.apk)", "Umeng event ev" })
		{
			Assert.Contains(call, log);
		}
	}

	[Fact]
	public void OffAndroidTheManagerAnswersItsOwnDefaultsAndReachesNothing()
	{
		World.Menu();
		SDkManager sdk = Singleton<SDkManager>.Instance;
		string log = World.Log(() =>
		{
			// Off Android the device id and image path come from SystemInfo and ShareManager, the
			// ads config is 1 and the version is empty.
			Assert.Equal(SystemInfo.deviceUniqueIdentifier, sdk.GetDeviceId());
			Assert.Equal(ShareManager.PersistentDataPath, sdk.GetImagePath());
			Assert.Equal(1, sdk.GetAdsConfig());
			Assert.True(sdk.hasNotchInScreen());
			Assert.Equal("", sdk.GetVersion());
			sdk.ShowAds("x");
			sdk.Exchange("CODE");
			sdk.UmengEvent("ev");
		});
		// None of these calls may reach the plug-in or the event logging.
		Assert.DoesNotContain("SGAndSDK", log);
		Assert.DoesNotContain("Umeng", log);
	}

	[Fact]
	public void OnAndroidBillingAnswersUnpaidAndNothingIsBought()
	{
		World.Menu(RuntimePlatform.Android);
		List<string> answers = new List<string>();
		Messenger.AddListener<string, bool>(MessengerEventDef.PayCallBack, (product, ok) => answers.Add(product + ok), true);
		// On Android the purchase answers unpaid. PayCallBack carries GOODS_4 with false, and
		// neither the pack flag nor its items appear.
		Singleton<GiftBagManager>.Instance.Buy(GiftBagType.XINSHOU);
		Assert.Equal(new[] { "GOODS_4False" }, answers);
		Assert.False(Singleton<GiftBagManager>.Instance.GiftBagList[3].IsBought);
		Assert.Null(ItemDataManager.Instance.GetItemFromID(1005100));
	}

	[Fact]
	public void APaidGiftPackIsMarkedBoughtAndGivesItsContents()
	{
		World.Menu();
		// Off Android the JINBI pack is granted at once, taking gold from 200 to 5200.
		Singleton<GiftBagManager>.Instance.Buy(GiftBagType.JINBI);
		Assert.Equal(5200, World.Gold);
		// A success for GOODS_6 gives 100 diamonds and marks pack 5 bought. The character pack
		// stays valid until it is bought.
		SDKHandler.Instance.BuySucCallBack("GOODS_6");
		Assert.Equal(100, World.Diamonds);
		Assert.True(Singleton<GiftBagManager>.Instance.GiftBagList[5].IsBought);
		Assert.Equal(GiftBagType.ALLCHARACTERS, Singleton<GiftBagManager>.Instance.GetVaildCharacterGB());
		Singleton<GiftBagManager>.Instance.Buy(GiftBagType.ALLCHARACTERS);
		Assert.Equal(GiftBagType.NONE, Singleton<GiftBagManager>.Instance.GetVaildCharacterGB());
	}

	[Fact]
	public void RestoredPurchasesGiveDiamondsOrTheirPack()
	{
		MainWindow main = World.Menu();
		int[] diamonds = { 66, 66, 188, 188, 388, 388, 888, 1888 };
		string[] products = { "GOODS_15", "GOODS_40", "GOODS_16", "GOODS_41", "GOODS_17", "GOODS_42", "GOODS_43", "GOODS_44" };
		for (int i = 0; i < products.Length; i++)
		{
			int before = World.Diamonds;
			SDKHandler.Instance.RestoreSucCallBack(products[i]);
			// The eight restores add 66 + 66 + 188 + 188 + 388 + 388 + 888 + 1888 = 4060 diamonds,
			// and each counts as a charge.
			Assert.Equal(diamonds[i], World.Diamonds - before);
		}
		Assert.Equal(8, Singleton<AchieveRecorder>.Instance.GetCount(AchieveType.CHARGE));
		Assert.Equal("4060", main.LabelDiamond.text);
		// Restoring GOODS_2 marks pack 1 bought and adds 300 diamonds, from 4060 to 4360.
		SDKHandler.Instance.RestoreSucCallBack("GOODS_2");
		Assert.True(Singleton<GiftBagManager>.Instance.GiftBagList[1].IsBought);
		Assert.Equal(4360, World.Diamonds);
	}

	[Fact]
	public void AnExchangeAnswerGivesItsItemsAndDiamonds()
	{
		World.Menu(RuntimePlatform.Android);
		// An answer of -1 is expected to grant nothing.
		SDKHandler.Instance.Exchange("-1");
		// From this answer the test expects two of 1033100, three of 1005100 and 50 diamonds.
		SGAndSDK.ExchangeAnswer = "1:2,x:1,2:3,3:7,5";
		Singleton<SDkManager>.Instance.Exchange("ABC");
		Assert.Equal(2, ItemDataManager.Instance.GetItemFromID(1033100).ItemCount);
		Assert.Equal(3, ItemDataManager.Instance.GetItemFromID(1005100).ItemCount);
		Assert.Equal(50, World.Diamonds);
	}

	[Fact]
	public void ASuccessfulShareIsRecordedAndShownForTwoSeconds()
	{
		World.Menu(RuntimePlatform.Android);
		Assert.Contains("shareImage(shot.png)", World.Log(() => Singleton<SDkManager>.Instance.ShareImage("shot.png")));
		// A cancelled share shows nothing. A successful one counts the achievement and shows
		// ShareSucWin for 2 s: visible at 1.9 s and gone at 2.1 s.
		SDKHandler.Instance.ShareDone("cancel");
		Assert.Null(GameObject.Find("ShareSucWin"));
		SDKHandler.Instance.ShareDone("ok");
		Assert.Equal(1, Singleton<AchieveRecorder>.Instance.GetCount(AchieveType.WECHAT_SHARE));
		Host.Advance(1.9f);
		Assert.NotNull(GameObject.Find("ShareSucWin"));
		Host.Advance(0.2f);
		Assert.Null(GameObject.Find("ShareSucWin"));
	}

	[Fact]
	public void TheAdsCallbackBroadcastsItsSceneAndType()
	{
		World.Menu(RuntimePlatform.Android);
		string got = null;
		Messenger.AddListener<string, string>(MessengerEventDef.AdsCallBack, (scene, type) => got = scene + "/" + type, false);
		// The ads answer's type is broadcast together with the scene it was shown for.
		SGAndSDK.AdsType = "video";
		Singleton<SDkManager>.Instance.ShowAds("zanting");
		Assert.Equal("zanting/video", got);
	}
}
