using com.alnodex.garfield;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void BalancesAndBestScoreFollowTheirEvents()
	{
		MainWindow main = World.Menu();
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Gold, 50);
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 10);
		// 200 starting gold plus 50.
		Assert.Equal("250", main.LabelGold.text);
		Assert.Equal("10", main.LabelDiamond.text);

		Player.Instance.DistanceScore = 1234.5f;
		CommonMethod.DeadCollection();
		Player.Instance.DistanceScore = 100;
		CommonMethod.DeadCollection();
		// The best score keeps the higher run and drops the fraction: 1234.5 shows as 1234.
		Assert.Equal("1234", main.LabelScore.text);
		Player.Instance.Load();
		Assert.Equal(1234, Player.Instance.GameMaxScore);
	}

	[Fact]
	public void MenuButtonsOpenTheirWindowsWithTheirArgs()
	{
		MainWindow main = World.Menu();
		main.OpenTaskWin();
		// The task window opens with no arguments.
		Assert.Null(World.Top(4004));
		main.OpenAchieveWin();
		World.Top(4001);
		main.OpenActivityWin();
		World.Top(4006);
		main.OpenGBXinShou();
		Assert.Equal(new object[] { GiftBagType.XINSHOU }, World.Top(4009));
		main.OpenGBJuese();
		Assert.Equal(new object[] { GiftBagType.ALLCHARACTERS }, World.Top(4009));
		main.OpenGBYueKa();
		Assert.Equal(new object[] { GiftBagType.YUEKA }, World.Top(4009));
		main.OpenGBDaoJu();
		Assert.Equal(new object[] { GiftBagType.DAOJU }, World.Top(4009));
		main.OpenRadioAds();
		// The radio-ads window gets an empty argument list, not null.
		Assert.Empty(World.Top(4017));
		main.OpenRankWin();
		World.Top(4000);
		main.OpenRoleWin();
		World.Top(4005);
		main.OpenSettingWin();
		World.Top(4007);
		main.OpenShopWin();
		Assert.Null(World.Top(4003));
		main.OpenGoldWin();
		Assert.Equal(new object[] { GiftBagType.JINBI }, World.Top(4009));
		main.OpenDiamondWin();
		Assert.Equal(new object[] { GiftBagType.ZUANSHI }, World.Top(4009));
	}

	[Fact]
	public void WithoutTheGiftDialogMoneyButtonsGoToTheShopTab()
	{
		MainWindow main = World.Menu(RuntimePlatform.Android);
		SGAndSDK.ShowGiftDialog = false;
		main.OpenGoldWin();
		// Without the gift dialog the money buttons open the shop on a MoneyType tab: gold 1,
		// diamond 2.
		Assert.Equal(new object[] { 1 }, World.Top(4003));
		string log = World.Log(main.OpenDiamondWin);
		Assert.Equal(new object[] { 2 }, World.Top(4003));
		// The second button switches the open shop's tab; no EnterShop is logged.
		Assert.DoesNotContain("EnterShop", log);

		Singleton<MainWindowManager>.Instance.PopWindow(WinType.RANK);
		// A shop popped with a MoneyType gets it as its argument; without one it gets none.
		Singleton<MainWindowManager>.Instance.PopWindow(WinType.SHOP, (int)MoneyType.Gold);
		Assert.Equal(new object[] { 1 }, World.Top(4003));
		Singleton<MainWindowManager>.Instance.PopWindow(WinType.RANK);
		Singleton<MainWindowManager>.Instance.PopWindow(WinType.SHOP);
		Assert.Null(World.Top(4003));
		Singleton<MainWindowManager>.Instance.PopWindow(WinType.GIFTBAG);
		Singleton<MainWindowManager>.Instance.PopWindow(WinType.PET);
		World.Top(4003);
	}

	[Fact]
	public void TheWindowBelowIsDeactivatedUntilTheOneAboveCloses()
	{
		MainWindow main = World.Menu(RuntimePlatform.Android);
		main.OpenRankWin();
		Assert.True(main.gameObject.activeSelf);
		// Closing the window above brings the menu back and shows its banner again.
		string log = World.Log(() => WindowManager.CloseWindow(WindowManager.ActiveWindow));
		Assert.Equal(main, WindowManager.ActiveWindow);
		Assert.Contains("showAdsWithScene(zhujiemian)", log);
	}

	[Fact]
	public void RedDotsAndGiftBagIconsFollowTheirManagers()
	{
		MainWindow main = World.Menu();
		Assert.False(main.AchieveRed.gameObject.activeSelf);
		// The red dot waits for three START_FLY records: two leave it off, one more turns it on.
		Singleton<AchieveRecorder>.Instance.Record(AchieveType.START_FLY, 2);
		Assert.False(main.AchieveRed.gameObject.activeSelf);
		Singleton<AchieveRecorder>.Instance.Record(AchieveType.START_FLY, 1);
		Assert.True(main.AchieveRed.gameObject.activeSelf);
		Singleton<ActivityManager>.Instance.ActivityList[0].Collect = 10;
		Singleton<MainWindowManager>.Instance.OnUpdateSystemState();
		Assert.True(main.ActivityRed.gameObject.activeSelf);
		Assert.False(main.RewardRed.gameObject.activeSelf);

		// RoleRed lights at 1000 gold (200 + 799 + 1), not at 999.
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Gold, 799);
		Assert.False(main.RoleRed.gameObject.activeSelf);
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Gold, 1);
		Assert.True(main.RoleRed.gameObject.activeSelf);

		// The bought bag's slot passes to the next icon: DAOJU takes XINSHOU's position.
		main.GBXinShou.transform.localPosition = new Vector3(-300, 100, 0);
		Singleton<GiftBagManager>.Instance.Buy(GiftBagType.XINSHOU);
		Assert.False(main.GBXinShou.activeSelf);
		Assert.Equal(new Vector3(-300, 100, 0), main.GBDaoJu.transform.localPosition);
	}

	[Fact]
	public void TheRadioAdIconOrTheRolePackShowsAsTheSdkSays()
	{
		MainWindow main = World.Menu(RuntimePlatform.Android);
		Assert.False(main.RadioAds.activeSelf);
		Assert.True(main.GBJuese.activeSelf);
		SGAndSDK.RainbowFM = true;
		main.UpdateGiftBagIcons();
		Assert.True(main.RadioAds.activeSelf);
		Assert.False(main.GBJuese.activeSelf);
		// One recorded download click hides the radio icon again.
		PlayerPrefs.SetInt("RadioAdsDownloadClickedTimes", 1);
		main.UpdateGiftBagIcons();
		Assert.False(main.RadioAds.activeSelf);
	}

	/// <summary>
	/// Saved steps resume at a section start: 4 and 9 at 8, 10 and 12 at 11, 15 at 13. Below 4 the
	/// guide items show.
	/// </summary>
	[Theory]
	[InlineData(0, 0)]
	[InlineData(4, 8)]
	[InlineData(9, 8)]
	[InlineData(10, 11)]
	[InlineData(12, 11)]
	[InlineData(13, 13)]
	[InlineData(15, 13)]
	public void AnUnfinishedGuideResumesAtItsSectionStart(int saved, int shown)
	{
		MainWindow main = World.Start(RuntimePlatform.LinuxPlayer, saved);
		GuideWindow guide = GameObject.Find("GuideWindow").GetComponent<GuideWindow>();
		// The guide is parented to the window manager, not to the menu.
		Assert.Equal(WindowManager.Instance.transform, guide.transform.parent);
		Assert.Equal(shown, Player.Instance.GuideStep);
		Assert.Equal(shown, guide.Step);
		Assert.Equal(saved < 4, main.GuideItems.activeSelf);
		Assert.Equal(saved >= 4, main.NormalItems.activeSelf);
		Assert.Equal(main, WindowManager.ActiveWindow);
	}

	[Fact]
	public void StartingARunOnTheLastGuideStepFinishesTheGuide()
	{
		MainWindow main = World.Start(RuntimePlatform.LinuxPlayer, (int)NewBieGuideStep.LastGuide);
		main.StartGame();
		Assert.Null(GameObject.Find("GuideWindow"));
		// A run started at LastGuide ends the guide and marks it finished.
		Assert.Equal(1, Player.Instance.IsFinishAllGuide);
	}

	[Fact]
	public void OnlyTheFirstOpenOffersAGiftBag()
	{
		// Step 20 is past the guide, so the first open offers the ALLCHARACTERS bag.
		MainWindow main = World.Start(RuntimePlatform.LinuxPlayer, 20);
		Assert.Null(GameObject.Find("GuideWindow"));
		Assert.Equal(new object[] { GiftBagType.ALLCHARACTERS }, World.Top(4009));
		WindowManager.CloseWindow(WindowManager.ActiveWindow);
		WindowManager.CloseWindow(main);
		// Reopening the menu offers nothing more.
		WindowManager.OpenWindow(4010);
		Assert.Equal(main, WindowManager.ActiveWindow);
	}

	[Fact]
	public void OpenDealWaitsForTheGuideStepAndTheHero()
	{
		World.Reset();
		new GameObject("UIRoot").AddComponent<WindowManager>();
		ItemDataManager.Instance.Init();
		WindowManager.OpenWindow(4010);
		MainWindow main = (MainWindow)WindowManager.ActiveWindow;
		Player.Instance.CurHero = new GameObject("Hero").AddComponent<Hero>();
		// The gold text stays empty until the player is loaded, then fills within 0.1 s.
		Host.Advance(1);
		Assert.Equal("", main.LabelGold.text);
		Player.Instance.Load();
		Host.Advance(0.1f);
		Assert.Equal("200", main.LabelGold.text);
	}

	[Fact]
	public void TheBannerCallbackLiftsTheBottomBarOnce()
	{
		MainWindow main = World.Menu(RuntimePlatform.Android);
		Assert.Equal(ScreenAdapter.AdsBannerHeight, main.Bottom.bottomAnchor.absolute);
		SDKHandler.Instance.AdsCallback("{\"senceName\":\"zhujiemian\",\"adsType\":\"banner\"}");
		// A second banner callback does not lift the bar twice.
		Assert.Equal(ScreenAdapter.AdsBannerHeight, main.Bottom.bottomAnchor.absolute);

		string log = World.Log(() => main.ShowTop(true));
		// Showing the top bar raises its depth from 10 to 100 and its render queue from 2900 to
		// 3480. It also drops the banner lift to 0.
		Assert.Equal(100, main.Top.depth);
		Assert.Equal(3480, main.Top.startingRenderQueue);
		Assert.Equal(0, main.Bottom.bottomAnchor.absolute);
		Assert.Contains("hideWithScene(zhujiemian)", log);
		main.ShowTop(false);
		Assert.Equal(10, main.Top.depth);
		Assert.Equal(2900, main.Top.startingRenderQueue);

		// On a hidden menu the top bar shows alone, with Other off, and hides again with it.
		main.Show(false);
		main.ShowTop(true);
		Assert.True(main.gameObject.activeSelf);
		Assert.False(main.Other.activeSelf);
		main.ShowTop(false);
		Assert.False(main.gameObject.activeSelf);
		Assert.True(main.Other.activeSelf);

		Assert.Contains("hideWithScene(zhujiemian)", World.Log(() => WindowManager.CloseWindow(main)));
		main.ClearAllData();
		// ClearAllData removes saved keys such as GuideStep.
		Assert.False(PlayerPrefs.HasKey("GuideStep"));
	}

	[Fact]
	public void ANotchMovesTheTopBarDown()
	{
		MainWindow main = World.Menu(RuntimePlatform.Android);
		SGAndSDK.NotchInScreen = true;
		main.ShowTop(true);
		// A notch moves the top anchor down by NotchHeight.
		Assert.Equal(-ScreenAdapter.NotchHeight, main.Top.GetComponent<UIWidget>().topAnchor.absolute);
	}

	[Fact]
	public void TheFeedbackDotShowsUnreadFeedbackUntilOpened()
	{
		MainWindow main = World.Menu(RuntimePlatform.Android);
		GameObject dot = main.GetComponentInChildren<MainCallDot>().Dot;
		Assert.False(dot.activeSelf);
		// A zero or unparsable count leaves the dot off.
		SDKHandler.Instance.FeedbackCount("0");
		SDKHandler.Instance.FeedbackCount("none");
		Assert.False(dot.activeSelf);
		SGAndSDK.FeedbackUnreadCount = 2;
		Singleton<SDkManager>.Instance.checkFeedbackUnreadCount();
		Assert.True(dot.activeSelf);
		Assert.Contains("openFeedback", World.Log(main.OpenCallWindow));
		// Opening feedback clears the dot.
		Assert.False(dot.activeSelf);
	}

	[Fact]
	public void ResetAllSystemsGoesBackToANewPlayer()
	{
		MainWindow main = World.Menu();
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Gold, 500);
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 5);
		Singleton<GiftBagManager>.Instance.Buy(GiftBagType.XINSHOU);
		Singleton<AchieveRecorder>.Instance.Record(AchieveType.CHARGE, 1);
		Singleton<ActivityManager>.Instance.ActivityList[0].Collect = 10;

		// Everything goes back to a new player: 200 gold, 0 diamonds, bags unbought, no red dots.
		Singleton<MainWindowManager>.Instance.ResetAllSystems();
		Assert.Equal("200", main.LabelGold.text);
		Assert.Equal("0", main.LabelDiamond.text);
		Assert.True(main.GBXinShou.activeSelf);
		Assert.False(Singleton<AchieveManager>.Instance.IsSystemHasNew());
		Assert.False(Singleton<ActivityManager>.Instance.IsSystemHasNew());
	}
}
