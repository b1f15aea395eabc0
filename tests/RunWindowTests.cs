/*
 * Drives the in-run window through its life. Each test builds a fresh menu or run with World
 * helpers, then steps simulated time with Host.Advance and fires game events through Messenger by
 * numeric id. It then reads labels, sprites, private fields and the window on top of
 * WindowManager. Many asserts depend on timing, so each advance is sized to land just before or
 * just after an expected change.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RunWindowTests
{
	/// <summary>
	/// Counts the buff icons the window is showing, read from its private buffobjdict by
	/// reflection.
	/// </summary>
	static int Icons(RunWindow run)
	{
		return World.Field<Dictionary<int, GameObject>>(run, "buffobjdict").Count;
	}

	[Fact]
	public void StartGameClosesTheMenuAndStartsTheRunAfterAFifthOfASecond()
	{
		MainWindow main = World.Menu();
		GameCoreSceneLoad.Instance.GoldSum = 9;
		RunWindow run = World.Run(main);
		Assert.False(GameObject.Find("MainWindow"));
		// StartGame is expected to reset the run's gold total, here from 9 to 0.
		Assert.Equal(0, GameCoreSceneLoad.Instance.GoldSum);
		Assert.True(run.DoubleItem.activeSelf);
		// At 0.18 s the hero is still Idle. The next 0.02 s passes the 0.2 s start delay, and then
		// the hero and the enemy both switch to Run.
		Host.Advance(0.18f);
		Assert.Equal(ActStateType.Idle, Player.Instance.CurHero.State);
		Host.Advance(0.02f);
		Assert.Equal(ActStateType.Run, Player.Instance.CurHero.State);
		Assert.Equal(ActStateType.Run, Enemy.Instance.State);
	}

	[Fact]
	public void WithAStoryTheStoryPlaysThenTheRunStarts()
	{
		MainWindow main = World.Menu();
		Singleton<StoryManager>.Instance.Enabled = true;
		// With a story enabled, the hero is already running when StartGame returns, with no time
		// advanced.
		Assert.Contains("story", World.Log(main.StartGame));
		Assert.Equal(ActStateType.Run, Player.Instance.CurHero.State);
	}

	[Fact]
	public void TheHudShowsTheRunsGoldDistanceAndMultiplier()
	{
		RunWindow run = World.Run();
		GameCoreSceneLoad.Instance.GoldSum = 37;
		// After 1.3 s the score label reads 10 and the multiplier reads 1b, while the gold label
		// shows GoldSum as it is.
		Host.Advance(1.3f);
		Assert.Equal("10", run.ScoreLabel.text);
		Assert.Equal("37", run.GoldLabel.text);
		Assert.Equal("1b", run.MultipleLabel.text);
		Assert.Equal(90, run.GoldLabel.width);

		// A far z position gives a longer score. The label widens to 184 and its background to
		// 214, keeping 30 units around it. Reopening the window sets the label back to 158.
		Player.Instance.CurHero.transform.position = new Vector3(0, 0, 1234567);
		Host.Advance(0.1f);
		Assert.Equal(184, run.ScoreLabel.width);
		Assert.Equal(214, run.ScoreBGSprtie.width);
		run.OnOpen(null);
		Assert.Equal(158, run.ScoreLabel.width);
	}

	[Fact]
	public void StartItemsOfferedFromTheShopArePaidWithCoins()
	{
		RunWindow run = World.Run();
		// When both start items are offered they sit at x 150 and x -150, and the double item
		// costs 500 coins.
		Assert.Equal(new Vector3(150, -375, 0), run.DoubleItem.transform.localPosition);
		Assert.Equal(new Vector3(-150, -375, 0), run.DashItem.transform.localPosition);
		Assert.Equal("500", run.DoubleItemCoinLabel.text);
		Assert.Equal("mainwin_icon_cion", run.DoubleItemCoinLabel.GetComponentInChildren<UISprite>().spriteName);

		// Without enough gold the click pauses time and opens window 4009 with the DAOJU gift type
		// instead of buying. The item stays offered, and closing that popup and continuing resumes
		// the run.
		World.Click(run.DoubleItem);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new object[] { GiftBagType.DAOJU }, World.Top(4009));
		Assert.True(run.DoubleItem.activeSelf);
		WindowManager.CloseWindow(WindowManager.ActiveWindow);
		run.OnContinueClick();

		// After this money update the two clicks together bring gold to exactly 0. The double item
		// swaps the gold icon and sets GlobalDoubleGold. The dash records START_FLY once and puts
		// the hero in Artillery.
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Gold, 1100);
		World.Click(run.DoubleItem);
		World.Click(run.DashItem);
		Assert.Equal(0, World.Gold);
		Assert.Equal("mainwin_icon_jbf2b", run.GoldSprite.spriteName);
		Assert.True(Player.Instance.GlobalDoubleGold);
		Assert.Equal(1, Singleton<AchieveRecorder>.Instance.GetCount(AchieveType.START_FLY));
		Assert.Equal(ActStateType.Artillery, Player.Instance.CurHero.State);
	}

	[Fact]
	public void OwnedStartItemsShowTheirCountAndAreUsedFromStock()
	{
		MainWindow main = World.Menu();
		// Two owned double items make the button show the stock count and hide its price. A click
		// takes one from stock while gold stays at the starting 200.
		ItemDataManager.Instance.AddItemByID(1033100, 2);
		RunWindow run = World.Run(main);
		Assert.Equal("2", run.DoubleItemNumLabel.text);
		Assert.False(run.DoubleItemCoinLabel.gameObject.activeSelf);
		World.Click(run.DoubleItem);
		Assert.Equal(1, ItemDataManager.Instance.GetItemFromID(1033100).ItemCount);
		Assert.Equal(200, World.Gold);
	}

	[Fact]
	public void StartItemsStandAloneOrNotAtAllAsTheShopAllows()
	{
		MainWindow main = World.Menu();
		Dictionary<int, TableBaseData> shop = TableManager.GetTable(30006).TableDatas;
		// Removing shop row 1 hides the double item and moves the dash to x 0. Removing row 2 as
		// well, reopening and broadcasting 112 hides the dash and leaves IsCountTime false.
		shop.Remove(1);
		RunWindow run = World.Run(main);
		Assert.False(run.DoubleItem.activeSelf);
		Assert.Equal(new Vector3(0, -375, 0), run.DashItem.transform.localPosition);
		shop.Remove(2);
		run.OnOpen(null);
		Messenger.Broadcast(112);
		Assert.False(run.DashItem.activeSelf);
		Assert.False(World.Field<bool>(run, "IsCountTime"));
	}

	[Fact]
	public void TheStartOfferFadesFromTwoSecondsThenMakesWayForMidRunOffers()
	{
		RunWindow run = World.Run();
		// At 2.1 s the start offer's alpha fade is running. By 5.1 s the offer is gone and the
		// mid-run offers are shown.
		Host.Advance(2.1f);
		Assert.True(run.DoubleItemAlpha.enabled);
		Host.Advance(3f);
		Assert.False(run.DoubleItem.activeSelf);
		Assert.True(run.StillDoubleItem.activeSelf);
		Assert.True(run.StillMagnetPriceItem.activeSelf);

		// With no diamonds, the magnet offer opens window 4009 with ZUANSHI. With 5 diamonds it
		// spends all 5, and its buff icon appears 0.2 s later.
		World.Click(run.StillMagnetItem);
		Assert.Equal(new object[] { GiftBagType.ZUANSHI }, World.Top(4009));
		run.OnContinueClick();
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 5);
		World.Click(run.StillMagnetItem);
		Assert.Equal(0, World.Diamonds);
		Host.Advance(0.2f);
		Assert.Equal(1, Icons(run));

		// An owned double item is taken from stock for the mid-run offer, which then hides.
		ItemDataManager.Instance.AddItemByID(1033100, 1);
		World.Click(run.StillDoubleItem);
		Assert.False(run.StillDoubleItem.activeSelf);
		Assert.True(Player.Instance.GlobalDoubleGold);
	}

	[Fact]
	public void LastChanceTakenSendsTheHeroSprinting()
	{
		RunWindow run = World.Run();
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, 50);
		// Broadcasting 303 while holding 50 diamonds shows the final sprint offer, priced in
		// diamonds.
		Messenger.Broadcast(303);
		Assert.True(run.FinalSprint.activeSelf);
		Assert.Equal("mainwin_icon_zuan", run.FinalSprintCoinLabel.GetComponentInChildren<UISprite>().spriteName);
		string count = "";
		// Samples the countdown at 0.02, 1.02 and 2.02 s and expects 3, 2 and 1.
		for (int i = 0; i < 3; i++)
		{
			Host.Advance(i == 0 ? 0.02f : 1);
			count += run.FinalSprintCountLabel.text;
		}
		Assert.Equal("321", count);
		// Taking the offer costs 10 diamonds (50 to 40), stops the enemy and puts the hero in
		// DeadSprint.
		World.Click(run.FinalSprint);
		Assert.Equal(40, World.Diamonds);
		Assert.Equal(ActStateType.Idle, Enemy.Instance.State);
		Assert.Equal(ActStateType.DeadSprint, Player.Instance.CurHero.State);

		// A second 303 during the sprint ends the run. Window 4002 opens and the best score
		// becomes the hero's z, 500.
		Player.Instance.CurHero.transform.position = new Vector3(0, 0, 500);
		Host.Advance(0.02f);
		Messenger.Broadcast(303);
		World.Top(4002);
		Assert.Equal(500, Player.Instance.GameMaxScore);
	}

	[Fact]
	public void LastChanceLeftOpensTheReviveWindowAndARevivalOffersAgain()
	{
		RunWindow run = World.Run();
		Messenger.Broadcast(303);
		// Left alone, the offer gives way to window 4011 by 2.9 s. Another 0.2 s later the offer
		// is hidden and window 4002 is on top.
		Host.Advance(2.9f);
		World.Top(4011);
		Host.Advance(0.2f);
		Assert.False(run.FinalSprint.activeSelf);
		World.Top(4002);
		// Broadcasting 113 brings back the mid-run offer, and the next 303 offers the final sprint
		// again.
		Messenger.Broadcast(113);
		Assert.True(run.StillMagnetItem.activeSelf);
		Messenger.Broadcast(303);
		Assert.True(run.FinalSprint.activeSelf);
	}

	[Fact]
	public void InTheRunTutorialDeathFallsBackAndArrowsGuideThePoints()
	{
		// World.Start uses guide step 0, so this tutorial run has no start offer.
		RunWindow run = World.Run(World.Start());
		Assert.False(run.DoubleItem.activeSelf);
		// By 7.2 s the guide arrow is shown, tweening toward (0, 150, 0).
		Host.Advance(7.2f);
		Assert.True(run.GuideArrowSprite.gameObject.activeSelf);
		TweenPosition tween = run.GuideArrowSprite.GetComponent<TweenPosition>();
		Assert.Equal(new Vector3(0, 150, 0), tween.to);
		// Five paused seconds leave the guide at point 1. After continuing, 3.5 s bring it to
		// point 2.
		run.OnPauseOnClick();
		Host.Advance(5);
		Assert.Equal(1, Singleton<GuideManager>.Instance.CurPoint);
		run.OnContinueClick();
		Host.Advance(3.5f);
		Assert.Equal(2, Singleton<GuideManager>.Instance.CurPoint);

		// At point 5 and z 475 the arrow turns 90 degrees about z and tweens toward (-150, 0, 0).
		// At point 9 and z 875 it hides.
		Singleton<GuideManager>.Instance.CurPoint = 5;
		run.GuideArrowTweenEnd();
		Player.Instance.CurHero.transform.position = new Vector3(0, 0, 475);
		Host.Advance(0.02f);
		Assert.Equal(new Vector3(0, 0, 90), run.GuideArrowSprite.transform.localRotation.eulerAngles);
		Assert.Equal(new Vector3(-150, 0, 0), tween.to);
		Singleton<GuideManager>.Instance.CurPoint = 9;
		run.GuideArrowTweenEnd();
		Player.Instance.CurHero.transform.position = new Vector3(0, 0, 875);
		Host.Advance(0.02f);
		Assert.False(run.GuideArrowSprite.gameObject.activeSelf);

		// In the tutorial, 303 makes the hero fall back and offers no final sprint.
		Messenger.Broadcast(303);
		Assert.Equal(ActStateType.FallBack, Player.Instance.CurHero.State);
		Assert.False(run.FinalSprint.activeSelf);
	}

	[Fact]
	public void TheSkillCountsDownAndCastsAtZero()
	{
		RunWindow run = World.Run();
		// With the default RoleID the hero shows skill_icon_1 and a 10-second countdown.
		Assert.True(run.SkillItems.activeSelf);
		Assert.Equal("skill_icon_1", run.SkillSprite.spriteName);
		Assert.Equal("10", run.SkillCDLabel.text);
		// After 3 s the label reads 7 and the fill is 7 / 10 = 0.7.
		Host.Advance(3);
		Assert.Equal("7", run.SkillCDLabel.text);
		Assert.Equal(0.7f, run.SkillCDSprite.fillAmount, 3);
		// At 10.2 s the skill has cast, which clears the label and swaps the gold icon. One more
		// second shows 9 as the next countdown runs.
		Host.Advance(7.2f);
		Assert.Equal("", run.SkillCDLabel.text);
		Assert.Equal("mainwin_icon_jbf2b", run.GoldSprite.spriteName);
		Host.Advance(1);
		Assert.Equal("9", run.SkillCDLabel.text);
	}

	[Fact]
	public void TheReviveSkillRevivesOncePerRunInsteadOfTheDeathWindow()
	{
		MainWindow main = World.Menu();
		// RoleID 2 carries the revive skill, shown as skill_icon_8.
		Player.Instance.CurHero.RoleID = 2;
		RunWindow run = World.Run(main);
		Assert.Equal("skill_icon_8", run.SkillSprite.spriteName);
		Player.Instance.CurHero.SwitchToState(ActStateType.Idle);
		// This death is expected to revive the hero rather than open 4002. By 5.5 s window 4011 is
		// on top and the skill panel is moving, with x between 100 and 130.
		Messenger.Broadcast(303);
		Host.Advance(5.5f);
		World.Top(4011);
		Assert.InRange(run.SkillItems.transform.localPosition.x, 100, 130);
		// Another 0.6 s later the hero runs again and the used skill icon is black. After one more
		// second the panel is back at (230, -233) and the mid-run offer is shown.
		Host.Advance(0.6f);
		Assert.Equal(ActStateType.Run, Player.Instance.CurHero.State);
		Assert.Equal(Color.black, run.SkillSprite.color);
		Host.Advance(1);
		Assert.Equal(new Vector3(230, -233, 0), run.SkillItems.transform.localPosition);
		Assert.True(run.StillMagnetItem.activeSelf);
		// The revive is spent, so a second death opens window 4002 within 3.1 s.
		Messenger.Broadcast(303);
		Host.Advance(3.1f);
		World.Top(4002);

		// A hero with no shown skill keeps no revive from the hero before.
		WindowManager.CloseWindow(WindowManager.ActiveWindow);
		WindowManager.CloseWindow(run);
		Player.Instance.CurHero.RoleID = 3;
		run = World.Run(main);
		// RoleID 3 shows no skill panel, and its death also opens 4002.
		Assert.False(run.SkillItems.activeSelf);
		Messenger.Broadcast(303);
		Host.Advance(3.1f);
		World.Top(4002);
	}

	[Fact]
	public void BuffIconsLineUpInTwoColumnsAndCloseTheGapWhenOneEnds()
	{
		RunWindow run = World.Run();
		// Each 117 broadcast carries a buff id and a duration in seconds, and its icon appears
		// only after 0.2 s.
		Messenger.Broadcast<int, float>(117, 12, 2f);
		Messenger.Broadcast<int, float>(117, 11, 3f);
		Messenger.Broadcast<int, float>(117, 21, 5f);
		Messenger.Broadcast<int, float>(117, 22, 5f);
		Host.Advance(0.1f);
		Assert.Equal(0, Icons(run));
		Host.Advance(0.1f);
		Dictionary<int, GameObject> icons = World.Field<Dictionary<int, GameObject>>(run, "buffobjdict");
		// Icon 22 sits at (374, 100). The active buffs swap the gold icon and play the multiplier
		// animation and effect.
		Assert.Equal(new Vector3(374, 100, 0), icons[22].transform.localPosition);
		Assert.Equal("mainwin_icon_jbf2b", run.GoldSprite.spriteName);
		Assert.True(run.MultipleLabel.GetComponent<Animation>().isPlaying);
		Assert.True(World.Field<Effect>(run, "multipleffect").gameObject.activeSelf);

		// Renewing buff 12 keeps all four icons past 2 s. By 3.15 s two have ended, and icon 22
		// drops to (374, 0) to close the gap. The gold icon and the multiplier animation revert.
		Messenger.Broadcast<int, float>(117, 12, 2f);
		Host.Advance(1.95f);
		Assert.Equal(4, Icons(run));
		Host.Advance(1);
		Assert.Equal(2, Icons(run));
		Assert.Equal(new Vector3(374, 0, 0), icons[22].transform.localPosition);
		Assert.Equal("mainwin_icon_cion", run.GoldSprite.spriteName);
		Assert.False(run.MultipleLabel.GetComponent<Animation>().enabled);
	}

	[Fact]
	public void PauseFreezesTheRunUntilContinue()
	{
		RunWindow run = World.Run(RuntimePlatform.Android);
		Host.Advance(1);
		// On Android, pausing logs the platform pause and an ad request for scene zanting.
		string log = World.Log(run.OnPauseOnClick);
		Assert.Contains("pauseGame", log);
		Assert.Contains("showAdsWithScene(zanting)", log);
		Host.Advance(2);
		// The item timer holds the 1 s it had at pause through 2 paused seconds. The run controls
		// stay hidden until the pause window's continue restores timeScale 1.
		Assert.Equal(1, World.Field<float>(run, "itemtimecount"), 2);
		Assert.False(run.RunItems.activeSelf);
		run.PauseItems.GetComponent<PuaseWin>().ContinueOnClick();
		Assert.Equal(1, Time.timeScale);
		Assert.True(run.RunItems.activeSelf);
		Assert.False(run.PauseItems.activeSelf);
	}

	[Fact]
	public void TheInRunBannerShowsOnceAndHidesOn120OrClose()
	{
		RunWindow run = World.Run(RuntimePlatform.Android);
		// On Android a run shows the in-run banner once, and OnActive does not request it again.
		// Event 120 and closing the window both hide it, and event 120 also clears isShowAds.
		Assert.True(RunWindow.isShowAds);
		Assert.DoesNotContain("youxizhong", World.Log(run.OnActive));
		Assert.Contains("hideWithScene(youxizhong)", World.Log(() => Messenger.Broadcast(120)));
		Assert.False(RunWindow.isShowAds);
		Assert.Contains("hideWithScene(youxizhong)", World.Log(() => WindowManager.CloseWindow(run)));
	}

	[Fact]
	public void ClosingTheChestAwardsEndsTheRun()
	{
		RunWindow run = World.Run();
		Player.Instance.GuideStep = 4;
		Host.Advance(2);
		GameCoreSceneLoad.Instance.GoldSum = 40;
		GameCoreSceneLoad.Instance.BaoXiangSum = 2;
		// A death with 40 run gold, 2 chests and an active buff: after 5.2 s gold is 300, diamonds
		// are 10 and window 4011 is on top.
		Messenger.Broadcast<int, float>(117, 15, 8f);
		Messenger.Broadcast(303);
		Host.Advance(5.2f);
		Assert.Equal(300, World.Gold);
		Assert.Equal(10, World.Diamonds);
		World.Top(4011);

		// Closing the awards adds the run's 40 gold (300 to 340) and resets the run. Hero and
		// enemy go idle, the hero returns to z 0, the score shows 0, and the buff icons and skill
		// panel are gone.
		Singleton<GetItemsManager>.Instance.Close();
		Assert.Equal(340, World.Gold);
		Assert.Equal(ActStateType.Idle, Player.Instance.CurHero.State);
		Assert.Equal(0, Player.Instance.CurHero.transform.position.z);
		Assert.Equal(ActStateType.Idle, Enemy.Instance.State);
		Assert.Equal("0", run.ScoreLabel.text);
		Assert.Equal(0, Icons(run));
		Assert.False(run.SkillItems.activeSelf);
	}

	[Fact]
	public void TheHamburgerCountFollowsTheCurrentActivity()
	{
		RunWindow run = World.Run();
		// The label shows the current activity's Collect over 10, and event 115 refreshes it. Once
		// the activity is opened, the counter hides.
		Assert.Equal("0/10", run.HamburgerLabel.text);
		Singleton<ActivityManager>.Instance.ActivityList[0].Collect = 3;
		Messenger.Broadcast(115);
		Assert.Equal("3/10", run.HamburgerLabel.text);
		Assert.True(run.Hamburger.activeSelf);
		Singleton<ActivityManager>.Instance.ActivityList[0].IsOpened = true;
		Messenger.Broadcast(115);
		Assert.False(run.Hamburger.activeSelf);
	}
}
