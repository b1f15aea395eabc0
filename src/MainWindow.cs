/*
 * Drives the main menu screen. On Awake it registers itself with MainWindowManager, records the
 * Top and Bottom anchor offsets, detaches the score panel into world space and creates the
 * currency and gift bag effects. OnOpen waits for hero 1 and for the guide step to leave -1, then
 * refreshes the gold, diamond and score labels, the gift bag icons and the red dots. OnActive
 * starts the main-screen ad once the guide is finished, and adsCallback or CloseAds restore the
 * recorded anchor offsets. Button handlers open numbered windows, and StartGame closes this window
 * and hands control to the game scene.
 */
using Cmd;
using UnityEngine;

public class MainWindow : WindowBase
{
	//ScorePanel有标志性的图标及最大分数，需要在代码中定义其父级关系
	public UIPanel ScorePanel;
	
	public UILabel LabelScore;
	public UILabel LabelGold;
	public UILabel LabelDiamond;
	
	public UIPanel Top;
	public GameObject Other;
	
	public UIWidget Left;
	public UIWidget Right;
	public UIWidget Bottom;

	// gift bag items
	public GameObject GBXinShou;
	public GameObject GBJieRi;
	public GameObject GBJuese;
	private GameObject GBYueKa;
	public GameObject GBDaoJu;
	public GameObject RadioAds;
	
	public GameObject RewardGo;
	public GameObject AchieveGo;
	public GameObject ActivityGo;
	public GameObject CoinGo;
	public GameObject DiamondGo;
	
	public GameObject NormalItems;
	public GameObject GuideItems;
	
	private Effect coinEffect;
	private Effect diamondEffect;
	private Effect coinTopEffect;
	private Effect diamondTopEffect;

	/// <summary>
	/// Effect IDs passed to Effect.CreateEffect in initEffect; all five gift bag icons share
	/// giftBagEffectId.
	/// </summary>
	private int coinEffectId = 8210001;
	private int diamondEffectId = 8210002;
	private int coinTopEffectId = 8210006;
	private int diamondTopEffectId = 8210007;
	private int giftBagEffectId = 8210303;
	private Effect xinshouEffect;
	private Effect jieriEffect;
	private Effect jueseEffect;
	private Effect yuekaEffect;
	private Effect daojuEffect;
    private Effect radioAdsEffect;

	public UISprite RewardRed;
	public UISprite AchieveRed;
	public UISprite ActivityRed;
	public UISprite RoleRed;
	public UISprite YueKaRed;

	/// <summary>
	/// Limits the gift bag pop-up in OpenDeal to the first open of this window.
	/// </summary>
	private bool m_isFirstTimeOpen = true;
	/// <summary>
	/// Set when ShowTop(true) had to activate an inactive window, so that the matching
	/// ShowTop(false) hides the window again and restores Other.
	/// </summary>
	private bool isShouldHide = false;
    
    public bool IsTestRewardTask = false;

	private Vector3 tempPosition = Vector3.zero;
	private string taskId = string.Empty;
	private string value = "1";
	
	protected override void Awake()
	{
		base.Awake();
		Singleton<MainWindowManager>.Instance.SetWindow(this);
        TopWidget = Top.gameObject.GetComponent<UIWidget>();
        // These offsets are read before the ChangeTopAchor call, so BackInit restores the values
        // from before that call.
        Topabsolute = TopWidget.topAnchor.absolute;
        Bottomabsolute = TopWidget.bottomAnchor.absolute;
        BottpmTopabsolute = Bottom.topAnchor.absolute;
        BottomBottomabsolute = Bottom.bottomAnchor.absolute;
        ScreenAdapter.Instance.ChangeTopAchor(Top.gameObject, 0);
		WindowInit();
	}
	private UIWidget TopWidget;
    private int Topabsolute;
    private int Bottomabsolute;
    private int BottpmTopabsolute;
    private int BottomBottomabsolute;

    private int RightTopabsolute;
    private int RightBottomabsolute;
	
	private void WindowInit()
	{
		// The effects do not exist yet, so showTopEffect inside ShowTop does nothing here. This
		// call only sets the lower depth and render queue.
		ShowTop (false);
		// The score panel is unparented and placed in world space at a fixed position and scale.
		ScorePanel.transform.parent = null;
		ScorePanel.transform.position = new Vector3 (19.51f, 7.5f, -7.59f);
		ScorePanel.transform.localScale = new Vector3 (0.02f, 0.02f, 0.02f);

		initEffect ();
	}

	private void initEffect()
	{
		// Each effect is parented to its icon object with scale 100. The two top effects are
		// hidden right afterwards by showTopEffect(false).
		coinEffect = Effect.CreateEffect (coinEffectId, Vector3.zero, new Vector3 (100, 100, 100), Vector3.zero, CoinGo, true, true);
		diamondEffect = Effect.CreateEffect (diamondEffectId, Vector3.zero, new Vector3 (100, 100, 100), Vector3.zero, DiamondGo, true, true);
		coinTopEffect = Effect.CreateEffect (coinTopEffectId, Vector3.zero, new Vector3 (100, 100, 100), Vector3.zero, CoinGo, true, true);
		diamondTopEffect = Effect.CreateEffect (diamondTopEffectId, Vector3.zero, new Vector3 (100, 100, 100), Vector3.zero, DiamondGo, true, true);
		
		xinshouEffect = Effect.CreateEffect (giftBagEffectId, Vector3.zero, new Vector3 (100, 100, 100), Vector3.zero, GBXinShou, true, true);
		jieriEffect = Effect.CreateEffect (giftBagEffectId, Vector3.zero, new Vector3 (100, 100, 100), Vector3.zero, GBJieRi, true, true);
		jueseEffect = Effect.CreateEffect (giftBagEffectId, Vector3.zero, new Vector3 (100, 100, 100), Vector3.zero, GBJuese, true, true);
		daojuEffect = Effect.CreateEffect (giftBagEffectId, Vector3.zero, new Vector3 (100, 100, 100), Vector3.zero, GBDaoJu, true, true);
        radioAdsEffect = Effect.CreateEffect(giftBagEffectId, Vector3.zero, new Vector3(100, 100, 100), Vector3.zero, RadioAds, true, true);
		
		showTopEffect (false);
		GuideWindowInit ();
	}
	
	private void showTopEffect(bool isShow)
	{
		if (coinEffect != null)
		{
			coinTopEffect.gameObject.SetActive (isShow);
			diamondTopEffect.gameObject.SetActive (isShow);
		}
	}
	
	private void GuideWindowInit()
	{
		// Until the guide is finished, the guide window prefab is loaded, added under the
		// WindowManager object and handed to GuideManager.
		if (Player.Instance.IsFinishAllGuide == 0)
		{
			GameObject guideWindow = ResourceMgr.LoadAsset (510004, typeof(GameObject),true) as GameObject;
			GameObject obj = NGUITools.AddChild (WindowManager.Instance.gameObject,guideWindow);
			GuideWindow gw = obj.transform.GetComponent<GuideWindow>();
			Singleton<GuideManager>.Instance.SetWindow(gw);
		}
	}

	public override void OnOpen(object[] args)
	{
		base.OnOpen (args);
		Singleton<SDkManager>.Instance.checkFeedbackUnreadCount();

		Hero h = Player.Instance.GetHero(1);
		// If hero 1 does not exist yet, OpenDeal is retried after half a second.
		if (h)
			OpenDeal ();
		else
		{
			this.Invoke ("OpenDeal", 0.5f);
		}
	}

    private void BackInit()
    {
        // Restores the anchor offsets recorded in Awake and reapplies the anchors on both widgets.
        TopWidget.topAnchor.absolute = Topabsolute;
        TopWidget.bottomAnchor.absolute = Bottomabsolute;
        Bottom.topAnchor.absolute = BottpmTopabsolute;
        Bottom.bottomAnchor.absolute = BottomBottomabsolute;
        Bottom.UpdateAnchors();
        TopWidget.UpdateAnchors();
    }
    
	private void AwaitGIFT_ZHI()
	{
		Singleton<GiftBagManager>.Instance.Buy (GiftBagType.YUEKA);
	}
	private void OpenDeal()
	{
		// A guide step of -1 keeps OpenDeal polling every 0.1 seconds; the refresh below runs only
		// once the step has changed.
		if (Player.Instance.GuideStep == -1)
		{
			this.Invoke ("OpenDeal", 0.1f);
			return;
		}
		if (m_isFirstTimeOpen)
		{
			// The gift bag pop-up appears only when the whole guide is finished, but the
			// first-open flag is cleared either way.
			if (Player.Instance.IsFinishAllGuide == 1)
			{
				Singleton<GiftBagManager>.Instance.PopWindow(PopWhenType.MAINWINDOW, null);
			}
			m_isFirstTimeOpen = false;
		}
		CheckGuide ();
		CheckNewBeeGuide ();
		SetGold (ItemDataManager.Instance.GetPlayerMoneyNum (MoneyType.Gold));
		SetDiamond (ItemDataManager.Instance.GetPlayerMoneyNum (MoneyType.Zuan));
		SetScore (Player.Instance.GameMaxScore);
        UpdateGiftBagIcons();
		
		Singleton<MainWindowManager>.Instance.CheckCharacterPoint();
		Singleton<MainWindowManager>.Instance.OnUpdateSystemState();
	}
	
	public void Show(bool isShow)
	{
		this.gameObject.SetActive (isShow);
	}

	public override void OnClose ()
	{
		base.OnClose ();
		CloseAds ();
	}

	public override void OnActive ()
	{
		base.OnActive ();
		CheckNewBeeGuide ();

		// Ads start only after the whole guide is done and when the ads config is positive. The
		// listener then waits for the callback that names adsName.
		if (Player.Instance.IsFinishAllGuide == 1 && Singleton<SDkManager>.Instance.GetAdsConfig() > 0)
        {
            Messenger.AddListener<string, string>(MessengerEventDef.AdsCallBack, adsCallback, false, 8);
			isShowAds = true;
			Debug.LogError ("start show ads " + adsName);
			Singleton<SDkManager>.Instance.ShowAds (adsName);
		}
	}

	public static string adsName = "zhujiemian";
    private void adsCallback(string name, string type)
    {
        // Callbacks for other ad names are ignored. For this one, the anchors are reset, the
        // bottom is adapted for the ad and the listener is removed, so it fires once per OnActive.
        if (name == adsName )
		{
            BackInit();
            ScreenAdapter.Instance.ChangeAdsBottom(Bottom);
            Messenger.RemoveListener<string, string>(MessengerEventDef.AdsCallBack, adsCallback);
        }
    }

	private void CloseAds()
    {
		// Runs on close and whenever the top bar is shown: the anchors go back, the callback
		// listener is dropped and the ad is hidden.
		BackInit ();
		Messenger.RemoveListener<string, string>(MessengerEventDef.AdsCallBack, adsCallback);

		Singleton<SDkManager>.Instance.hideWithScene (adsName);
        isShowAds = false;
	}
	
	void CheckNewBeeGuide()
	{
		if (Player.Instance.IsFinishAllGuide == 0)
		{
			int guideStep = Player.Instance.GuideStep;
			// Steps 4 to 9 jump to the MainWindow guide step, 10 to 12 to Property, and 13 to 15
			// to Hero. For example, step 11 becomes Property, and any other step leaves the guide
			// untouched.
			if (guideStep > 3 && guideStep <= 9)	//substep is 8
			{
				Player.Instance.GuideStep  = (int)NewBieGuideStep.MainWindow;
				Singleton<GuideManager>.Instance.ShowCurGuide ();
				return;
			}
			if (guideStep >= 10 && guideStep <= 12) //substep is 11
			{
				Player.Instance.GuideStep  = (int)NewBieGuideStep.Property;
				Singleton<GuideManager>.Instance.ShowCurGuide ();
				return;
			}
			if (guideStep >= 13 && guideStep <= 15)   //substep is 13
			{
				Player.Instance.GuideStep  = (int)NewBieGuideStep.Hero;
				Singleton<GuideManager>.Instance.ShowCurGuide ();
				return;
			}
		}
	}

    private bool isShowAds = false;
	public override void OnDeactive ()
	{
		base.OnDeactive ();
	}
	
	public void CheckGuide()
	{
		if (Player.Instance.IsFinishRunGuide > 0)
		{
			NormalItems.SetActive (true);
			GuideItems.SetActive (false);
		}
		else
		{
			NormalItems.SetActive (false);
			GuideItems.SetActive (true);
		}
	}
	
	/// <summary>
	/// 下面是按钮事件
	/// </summary>
	public void OpenTaskWin()
	{
		WindowManager.OpenWindow (4004, null);
	}
	
	public void OpenAchieveWin()
	{
		WindowManager.OpenWindow (4001, null);
	}

	public void OpenActivityWin()
	{
		WindowManager.OpenWindow (4006, null);
		Singleton<SDkManager>.Instance.UmengEvent (UmengEvent.Click_activity);
	}
	
	public void OpenGBXinShou()
	{
		WindowManager.OpenWindow (4009, new object[] { GiftBagType.XINSHOU });
	}
	
	public void OpenGBJuese()
	{
		WindowManager.OpenWindow (4009, new object[] { GiftBagType.ALLCHARACTERS });
	}

	public void OpenRadioAds()
	{
		WindowManager.OpenWindow (4017, new object[0]);
	}
	
	public void OpenGBJieri()
	{
		
	}
	
	public void OpenGBYueKa()
	{
		WindowManager.OpenWindow (4009, new object[] { GiftBagType.YUEKA });
	}
	
	public void OpenGBDaoJu()
	{
		WindowManager.OpenWindow (4009, new object[] { GiftBagType.DAOJU });
	}
	
	public void OpenRankWin()
	{
		WindowManager.OpenWindow (4000, null);
		Singleton<SDkManager>.Instance.UmengEvent (UmengEvent.Click_Ranking);
	}
	
	public void OpenRoleWin()
	{
		WindowManager.OpenWindow (4005, null);
	}
	
	public void OpenShopWin()
	{
		WindowManager.OpenWindow (4003, null);
		Singleton<SDkManager>.Instance.UmengEvent (UmengEvent.EnterShop);
	}
	
	public void OpenGoldWin()
	{
		// When DiamondCtrlBool is set, this opens window 4009 with JINBI. Otherwise an active shop
		// jumps with 1, or shop window 4003 opens with argument 1 and the visit is logged.
		if (Singleton<SDkManager>.Instance.DiamondCtrlBool)
        {
            WindowManager.OpenWindow (4009, new object[] { GiftBagType.JINBI });
        }
        else if (Singleton<ShopManager>.Instance.IsWindowActive())
        {
            Singleton<ShopManager>.Instance.JumpTo(1);
        }
        else
        {
            WindowManager.OpenWindow (4003, new object[] { 1 });
            Singleton<SDkManager>.Instance.UmengEvent(UmengEvent.EnterShop);
        }
	}
	
	public void OpenDiamondWin()
	{
		// Same routing as OpenGoldWin, using ZUANSHI and argument 2.
		if (Singleton<SDkManager>.Instance.DiamondCtrlBool)
		{
			WindowManager.OpenWindow (4009, new object[] { GiftBagType.ZUANSHI });
		}
		else if (Singleton<ShopManager>.Instance.IsWindowActive())
        {
            Singleton<ShopManager>.Instance.JumpTo(2);
        }
        else
        {
            WindowManager.OpenWindow (4003, new object[] { 2 });
            Singleton<SDkManager>.Instance.UmengEvent(UmengEvent.EnterShop);
		}
	}
	
	public void OpenSettingWin()
	{
		WindowManager.OpenWindow (4007, null);
	}

	public void OpenCallWindow(){
		Singleton<SDkManager>.Instance.openFeedback(string.Empty);
        Messenger.Broadcast<bool>(MessengerEventDef.CallDot, false);
	}

	private void Call(string arg){
		Singleton<SDkManager>.Instance.CallPhone("4000000000");
	}
	
	public void ShowTop(bool isShow)
	{
		// Showing puts Top at depth 100 with render queue 3480; hiding puts it at depth 10 with
		// render queue 2900.
		Top.depth = isShow ? 100 : 10;
		Top.startingRenderQueue = isShow ? 3480 : 2900;
		// An inactive window is activated with Other hidden, and isShouldHide remembers this so
		// that the next hide can undo it.
		if (isShow & !this.gameObject.activeSelf)
		{
			this.gameObject.SetActive (true);
			Other.SetActive (false);
			isShouldHide = true;
		}
		
		if (!isShow & isShouldHide)
		{
			isShouldHide = false;
			Other.SetActive (true);
			this.gameObject.SetActive (false);
		}
		
		// Showing the top bar closes any main-screen ad and reapplies the top anchor.
		if(isShow)
		{
			CloseAds();
			ScreenAdapter.Instance.ChangeTopAchor(Top.gameObject, 0);
		}

		showTopEffect (isShow);
		
	}
	
	public void ClearAllData()
	{
		PlayerPrefs.DeleteAll ();
	}
	
	public void SetGold(int value)
	{
		if (LabelGold)
		{
			LabelGold.text = value.ToString();
		}
	}
	
	public void SetDiamond(int value)
	{
		if (LabelDiamond)
		{
			LabelDiamond.text = value.ToString();
		}
	}
	
	public void SetScore(long value)
	{
		if (LabelScore)
		{
			LabelScore.text = value.ToString();
		}
	}
	
	public void UpdateGiftBagIcons()
	{
		// The XINSHOU icon stays visible until GiftBagList entry 3 is marked as bought.
		GBXinShou.SetActive (!Singleton<GiftBagManager>.Instance.GiftBagList[3].IsBought);
		GiftBagType tmpGBC = Singleton<GiftBagManager>.Instance.GetVaildCharacterGB();
        // When RainbowFM is enabled, the radio icon replaces the character gift bag icon and shows
        // only while the stored click count is 0. Otherwise the character icon shows when
        // GetVaildCharacterGB returns something other than NONE.
        if (Singleton<SDkManager>.Instance.isShowRainbowFM()) 
        {
            RadioAds.SetActive(PlayerPrefs.GetInt("RadioAdsDownloadClickedTimes", 0) == 0);
            GBJuese.SetActive(false);
        }
        else
        {
            RadioAds.SetActive(false);
            GBJuese.SetActive(tmpGBC != GiftBagType.NONE);
        }
		GBJieRi.SetActive (false);
		GBDaoJu.SetActive(true);
		// When XINSHOU is hidden, DAOJU moves into its position.
		if (!GBXinShou.activeSelf)
		{
            GBDaoJu.transform.localPosition = GBXinShou.transform.localPosition;
		}
	}
	
	public void UpdateSystemState(WinType wt,bool isNew)
	{
		// WinType values other than these four are ignored.
		switch(wt)
		{
		case WinType.TASK:
			RewardRed.gameObject.SetActive(isNew);
			break;
		case WinType.ACHIEVE:
			AchieveRed.gameObject.SetActive(isNew);
			break;
		case WinType.ACTIVITY:
			ActivityRed.gameObject.SetActive(isNew);
			break;
		case WinType.ROLE:
			RoleRed.gameObject.SetActive(isNew);
			break;
		}
	}
	
	public void StartGame()
	{
		// At the last guide step, all guides are closed and the step is advanced by one.
		if (Player.Instance.GuideStep == (int)NewBieGuideStep.LastGuide)
		{
			Singleton<GuideManager>.Instance.CloseAll();
			Player.Instance.GuideStep++;
		}
		Show (false);
		WindowManager.CloseWindow (this);
        // With the story enabled, the story starts. Otherwise MainWindowManager.StartGame runs
        // after 0.2 seconds through cameraAnimation.
        if (Singleton<StoryManager>.Instance.Enabled)
        {
            Singleton<StoryManager>.Instance.StartStory();
        }
        else
        {
            this.Invoke("cameraAnimation", 0.2f);
        }
        WindowManager.OpenWindow(4011, null);
        GameCoreSceneLoad.Instance.OnStart();
        Singleton<SDkManager>.Instance.UmengEvent(UmengEvent.ClickStart);
	}

    private void cameraAnimation()
    {
        Singleton<MainWindowManager>.Instance.StartGame();
    }
	
}
