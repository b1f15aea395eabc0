/*
 * Runs the in-run HUD: a repeating UpdateUI copies gold, distance score and multiplier into labels
 * that widen as digit counts grow. Messenger events drive the rest. Message 112 runs
 * SetStartItems, which offers the double-gold and dash items for a window that Update counts down
 * and fades. Message 303 runs SetFinalItem, which offers the final-sprint item; when that offer
 * lapses or is unavailable, CheckToOpenWindow picks skill revive, the reward-box path or window
 * 4002. Buff icons arrive through message 117 and are kept in buffobjdict. OnOpen and ResetAllData
 * (message 111) reset the shared run flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Each lifecycle override (Awake, OnOpen, OnClose, OnActive, OnDeactive) calls the WindowBase
/// version before doing its own work.
/// </summary>
public class RunWindow : WindowBase
{
    public UILabel ScoreLabel;
    public UILabel GoldLabel;
    public UILabel MultipleLabel;
    public UILabel HamburgerLabel;
    public UIWidget TopLeftObj;
    public UIWidget TopRightObj;

    public GameObject Skill;
    public GameObject BottomLeft;
    public GameObject DoubleItem;
    public GameObject DashItem;
    public GameObject FinalSprint;

    public GameObject Hamburger;
    public GameObject RunItems;
    public GameObject PauseItems;
    public GameObject SkillItems;
    public GameObject StillDoubleItem;
    public GameObject StillMagnetItem;
    public GameObject StillDoublePriceItem;
    public GameObject StillMagnetPriceItem;

    public UISprite DoubleItemSprite;
    public UISprite DashItemSprite;
    public UISprite FinalSprintSprite;

    public UILabel DoubleItemCoinLabel;
    public UILabel DashItemCoinLabel;
    public UILabel FinalSprintCoinLabel;
    public UILabel DoubleItemNumLabel;
    public UILabel DashItemNumLabel;
    public UILabel FinalSprintNumLabel;
    public UILabel FinalSprintCountLabel;
    public UILabel StillDoubleNumLabel;
    public UILabel StillMagnetNumLabel;

    public UISprite GoldBGSprite;
    public UISprite ScoreBGSprtie;
    public UISprite GoldSprite;

    public UISprite GuideArrowSprite;

    public UISprite SkillRotateSprite;
    public UISprite SkillSprite;
    public UISprite SkillCDSprite;
    public UILabel SkillCDLabel;

    public TweenAlpha DoubleItemAlpha;
    public TweenAlpha DashItemAlpha;
    public TweenAlpha FinalSprintAlpha;

    /// <summary>
    /// Item ids are used two ways: with ItemDataManager to read the owned count, and with
    /// GetTableFromItemID to find the shop row that supplies price and cost type.
    /// </summary>
    private int Doubleitemid = 1033100;
    private int Dashitemid = 1005100;
    private int FinalSprintitemid = 1020100;
    private int Magnetitemid = 1007100;

    /// <summary>
    /// Digit counts the score and gold labels are currently sized for. SetScore and SetGold only
    /// ever raise them; ResetAllLabel sets them back to 6 and 4.
    /// </summary>
    private int Scoredigit;
    private int Golddigit;
    /// <summary>
    /// Seconds an offered item stays visible. Update starts the fade tweens once itemtimecount
    /// passes Lasttime - 3, which is 2 seconds.
    /// </summary>
    private const float Lasttime = 5f;
    /// <summary>
    /// Gold multiplier shown through GoldSprite. Buff 12 and each double-gold purchase double it,
    /// so both together take it 1 -&gt; 2 -&gt; 4. Ending buff 12 halves it.
    /// </summary>
    private int GoldMultiple = 1;
    /// <summary>
    /// SkillMaxTime and SkillCDTime are whole seconds, taken from the table cd with integer
    /// division by 1000. A SkillID of 0 means no skill button is shown.
    /// </summary>
    private int SkillMaxTime, SkillCDTime, SkillID; 
    /// <summary>
    /// IsCountTime turns on the offer timer in Update, and itemtimecount is the elapsed time in
    /// seconds. Every offer path sets both together.
    /// </summary>
    private bool IsCountTime;
    private float itemtimecount;
    /// <summary>
    /// Set when the final-sprint offer is shown, so a second SetFinalItem skips the offer and goes
    /// straight to CheckToOpenWindow. It is cleared by SkillRevive, ResetDeadItem, OnOpen and
    /// ResetAllData.
    /// </summary>
    private bool HaveDied;
    /// <summary>
    /// Allows the skill-8 revive in CheckToOpenWindow only once per run. OnOpen and ResetAllData
    /// set it back to true.
    /// </summary>
    private bool CanSkillRevive = true;

    /// <summary>
    /// Each effect is created on first need and then reused by enabling it again. multipleffect is
    /// hidden in OnDeactive.
    /// </summary>
    private Effect multipleffect,doublegoldeffect,dasheffect,finaleffect;
    /// <summary>
    /// Maps a buff id to its icon under BottomLeft, one entry per id, so a repeated buff
    /// reinitialises its existing icon instead of adding another.
    /// </summary>
    private Dictionary<int, GameObject> buffobjdict;
    /// <summary>
    /// Icon prefab for buffs. Awake loads it once, and DealyAddBuffProcess clones it.
    /// </summary>
    private GameObject buffobj;

    private TweenPosition Arrowtweenposition;
    /// <summary>
    /// Coin icons inside the price labels. Each is looked up with GetComponentInChildren the first
    /// time a price is shown, then cached.
    /// </summary>
    private UISprite DoubleitemCoinSprite;
    private UISprite DashitemCoinSprite;
    private UISprite FinalsprintCoinSprite;
    /// <summary>
    /// Static fields, so every RunWindow instance shares them. isShowAds stops OnActive from
    /// requesting the ad again until CloseAds clears it.
    /// </summary>
    public static string adsName = "youxizhong";
    public static bool isShowAds = false;
    /// <summary>
    /// Top and bottom anchor offsets of the two top widgets, captured in Awake before ScreenAdapter
    /// changes them.
    /// </summary>
    private int leftTopAbsolute,leftBotAbsolute,rightTopAbsolute,rightBotAbsolute;

    /// <summary>
    /// Next number FinalSprintCount will display. SetFinalItem sets it to 3 each time it shows the
    /// offer.
    /// </summary>
    private int m_Count = 3;

    protected override void Awake()
    {
        base.Awake();

        if(buffobj == null)
        {
            // The prefab is loaded only if it is not already held, so repeated Awake work does not
            // reload it.
            buffobj = ResourceMgr.LoadAsset(51001, typeof(GameObject), true) as GameObject;
        }
            
        // These values must be read before ChangeTopAchor alters the anchors, otherwise
        // BackTopAnchor would have nothing original to restore.
        leftTopAbsolute = TopLeftObj.topAnchor.absolute;
        leftBotAbsolute = TopLeftObj.bottomAnchor.absolute;
        rightTopAbsolute = TopRightObj.topAnchor.absolute;
        rightBotAbsolute = TopRightObj.bottomAnchor.absolute;

        ScreenAdapter.Instance.ChangeTopAchor(TopLeftObj,0);
        ScreenAdapter.Instance.ChangeTopAchor(TopRightObj,0);

        // All three offer buttons share ItemsClick. It tells them apart by comparing the clicked
        // object's hash code with each button's.
        UIEventListener.Get(DoubleItem).onClick = ItemsClick;
        UIEventListener.Get(DashItem).onClick = ItemsClick;
        UIEventListener.Get(FinalSprint).onClick= ItemsClick;
        UIEventListener.Get(StillDoubleItem).onClick= StillItemClick;
        UIEventListener.Get(StillMagnetItem).onClick= StillItemClick;

        Arrowtweenposition = GuideArrowSprite.transform.GetComponent<TweenPosition>();
        // Removing the handler before adding it keeps at most one ResetAllData subscription for
        // message 111.
        Messenger.RemoveListener(111, ResetAllData);
        Messenger.AddListener(111, ResetAllData, true);
    }

    public override void OnOpen(object[] args)
    {
        base.OnOpen(args);
       
        OpenRunItems();

        // The first opening creates the dictionary. A later opening destroys every buff icon left
        // from the previous run and empties it, so new icons start again at grid slot 0.
        if(buffobjdict == null)
        {
            buffobjdict = new Dictionary<int, GameObject>();
        }
        else
        {
            List<int> keylist = new List<int>();
            foreach (KeyValuePair<int, GameObject> pair in buffobjdict)
            {
                keylist.Add(pair.Key);
            }
            for (int i = 0; i < keylist.Count; i++)
            {
                DestroyImmediate(buffobjdict[keylist[i]]);
            }
            buffobjdict.Clear();
        }
        // Labels are resized before the flags below are reset, and CloseAllItems hides any offer
        // still visible from the last run.
        ResetAllLabel();

        CloseAllItems();
        itemtimecount = 0;
        IsCountTime = false;
        HaveDied = false;
        CanSkillRevive = true;
        GoldMultiple = 1;
        GoldSprite.spriteName = GetGoldMultipleSprite(GoldMultiple);
        GuideArrowSprite.gameObject.SetActive(false);
        SkillItems.SetActive(false);
        // Each handler is removed before it is added, so opening the window again does not stack
        // duplicate calls to the same handler.
        Messenger.RemoveListener<int, float>(117, AddBuffProcess);
        Messenger.AddListener<int, float>(117, AddBuffProcess, true);
        Messenger.RemoveListener(112, SetStartItems);
        Messenger.AddListener(112, SetStartItems, true);
        Messenger.RemoveListener(303, SetFinalItem);
        Messenger.AddListener(303, SetFinalItem, true);
        Messenger.RemoveListener(113, ResetDeadItem);
        Messenger.AddListener(113, ResetDeadItem, true);
        Messenger.RemoveListener(304, CloseStartItem);
        Messenger.AddListener(304, CloseStartItem, true);
        Messenger.RemoveListener(115, GetHamburger);
        Messenger.AddListener(115, GetHamburger, true);

        // Message 120 is added without a prior remove. OnClose removes it again.
        Messenger.AddListener(120, OnCloseAds, false);

        // Starts the run guide at point 1 with the arrow ready. Update then advances the guide by
        // the hero's z position.
        if (Player.Instance.IsFinishRunGuide == 0)
        {
            Singleton<GuideManager>.Instance.CurPoint = 1;
            Singleton<GuideManager>.Instance.ShowArrow = true;
        }
        
        // Polls the score sources every 0.1 seconds, starting 0.1 seconds after opening. OnClose
        // cancels this by name.
        InvokeRepeating("UpdateUI", 0.1f, 0.1f);
    }

    /// <summary>
    /// Puts the anchor offsets captured in Awake back. UpdateAnchors is called so the widgets move
    /// now rather than on a later anchor update.
    /// </summary>
    void BackTopAnchor()
    {
        TopLeftObj.topAnchor.absolute = leftTopAbsolute;
        TopLeftObj.bottomAnchor.absolute = leftBotAbsolute;
        TopRightObj.topAnchor.absolute = rightTopAbsolute;
        TopRightObj.bottomAnchor.absolute = rightBotAbsolute;

        TopLeftObj.UpdateAnchors();
        TopRightObj.UpdateAnchors();
    }

    /// <summary>
    /// Unsubscribes itself once a callback for this window's ad name arrives. Callbacks carrying
    /// any other scene name leave the subscription in place.
    /// </summary>
    void AdsBack(string sceneName, string type)
    {
        if (sceneName == adsName)
        {
            Messenger.RemoveListener<string, string>(MessengerEventDef.AdsCallBack, AdsBack);
        }
    }

    void Update()
    {
        // While paused, both the offer timer and the guide checks stop advancing.
        if(Player.Instance.ISGamePause)
        {
            return;
        }
        if(IsCountTime)
        {
            // With Lasttime at 5, each visible button starts its alpha tween once itemtimecount
            // exceeds 2 seconds. The enabled check keeps a tween from being restarted every frame
            // after that.
            if(itemtimecount < Lasttime)
            {
                itemtimecount += Time.deltaTime;
                if(itemtimecount > Lasttime - 3)
                {
                    if(!DoubleItemAlpha.enabled && DoubleItem.activeSelf)
                    {
                        DoubleItemAlpha.enabled = true;
                        DoubleItemAlpha.ResetToBeginning();
                    }

                    if (!DashItemAlpha.enabled && DashItem.activeSelf)
                    {
                        DashItemAlpha.enabled = true;
                        DashItemAlpha.ResetToBeginning();
                    }

                    if (!FinalSprintAlpha.enabled && FinalSprint.activeSelf)
                    {
                        FinalSprintAlpha.enabled = true;
                        FinalSprintAlpha.ResetToBeginning();
                    }     
                }
            }
            else
            {
                // When the window expires, a still-visible final-sprint offer means it was not
                // used, so the death flow continues. Otherwise the start offers are replaced by
                // the double and magnet items.
                IsCountTime = false;
                itemtimecount = 0;
                if (FinalSprint.activeSelf)
                {
                    CheckToOpenWindow();
                    CloseAllItems();
                }
                else
                {
                    CloseAllItems();
                    ShowStillItem();
                }
            }
        }

        // Guide points are passed by z position. Crossing ArrowPosition shows the arrow once.
        // Crossing TargetPosition advances CurPoint and re-arms ShowArrow for the next point.
        if (Player.Instance.IsFinishRunGuide == 0)
        {
            Vector3 pos = Player.Instance.CurHero.CatchedTrans.position;
            if(Singleton<GuideManager>.Instance.ShowArrow && pos.z > Singleton<GuideManager>.Instance.ArrowPosition.z)
            {
                ShowGuideArrow();
                Singleton<GuideManager>.Instance.ShowArrow = false;
            }
            if(pos.z > Singleton<GuideManager>.Instance.TargetPosition.z)
            {
                Singleton<GuideManager>.Instance.CurPoint++;
                Singleton<GuideManager>.Instance.ShowArrow = true;
            }
        }
    }

    /// <summary>
    /// The 0.15-second delay in DealyAddBuffProcess is subtracted from the duration. For example, a
    /// 10-second buff initialises its icon with 9.85 seconds after the wait.
    /// </summary>
    void AddBuffProcess(int buffid,float time)
    {
        StartCoroutine(DealyAddBuffProcess(buffid, time - 0.15f));
    }

    public IEnumerator DealyAddBuffProcess(int buffid,float time)
    {
        yield return new WaitForSeconds(0.15f);
        // For a buff id already shown, only the icon's time is restarted. The gold multiplier and
        // the label animation are not applied a second time.
        if(buffobjdict.ContainsKey(buffid))
        {
            BuffContorl contorl = buffobjdict[buffid].transform.GetComponent<BuffContorl>();
            contorl.BuffInit(buffid, time);
        }
        else
        {
            // SetBuffObjPosition runs before the Add, so the new icon takes the index equal to the
            // number of icons already present.
            GameObject obj = NGUITools.AddChild(BottomLeft,buffobj);
            SetBuffObjPosition(obj);
            buffobjdict.Add(buffid,obj);
            BuffContorl contorl = obj.transform.GetComponent<BuffContorl>();
            contorl.BuffInit(buffid, time);
            // Buff 12 doubles the gold multiplier here. BuffEnd halves it when the buff ends.
            if (buffid == 12)
            {
                GoldMultiple *= 2;
                GoldSprite.spriteName = GetGoldMultipleSprite(GoldMultiple);
            }
            if (buffid == 11)
            {
                Animation anim = MultipleLabel.GetComponent<Animation>();
                anim.enabled = true;
                anim.Play();
                
                // The multiplier effect is created once under MultipleLabel's parent; later buffs
                // only re-enable and replay it.
                if(multipleffect == null)
                {
                    multipleffect = Effect.CreateEffect(8210109,new Vector3(0,0,0),new Vector3(100,100,100),Vector3.zero,MultipleLabel.parent.gameObject);
                }
                multipleffect.gameObject.SetActive(true);
                multipleffect.ResetPlay();
            }
        }
    }

    /// <summary>
    /// Reverses what DealyAddBuffProcess applied for this buff id, destroys its icon and closes the
    /// gap in the grid. The id must be in buffobjdict, because the dictionary indexer throws for a
    /// missing key.
    /// </summary>
    public void BuffEnd(int buffid)
    {
        if (buffid == 12)
        {
            GoldMultiple /= 2;
            GoldSprite.spriteName = GetGoldMultipleSprite(GoldMultiple);
        }
        if (buffid == 11)
        {
            EndMultiple();
        }
        DestroyImmediate(buffobjdict[buffid]);
        buffobjdict.Remove(buffid);
        AutoSortBuffs();
    }

    /// <summary>
    /// Two-column grid: x = 54 + 320 * (index % 2), y = 100 * (index / 2). Index 0 gives (54,0), 1
    /// gives (374,0), 2 gives (54,100) and 3 gives (374,100).
    /// </summary>
    void SetBuffObjPosition(GameObject obj)
    {
        int indx = buffobjdict.Count;
        obj.transform.localPosition = new Vector3(54 + 320 * (indx % 2), 100 * (indx / 2),0);
    }

    /// <summary>
    /// Reassigns slots 0, 1, 2, ... in the dictionary's enumeration order, using the same formula
    /// as SetBuffObjPosition, so a removed icon leaves no hole.
    /// </summary>
    void AutoSortBuffs()
    {
        int indx = 0;
        if (buffobjdict.Count > 0)
        {
            foreach (KeyValuePair<int, GameObject> pair in buffobjdict)
            {
                pair.Value.transform.localPosition = new Vector3(54 + 320 * (indx % 2), 100 * (indx / 2), 0);
                indx++;
            }

        }
    }

    /// <summary>
    /// Hides the ad, drops the message 120 subscription and cancels the named invokes this window
    /// starts.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        Messenger.RemoveListener(120, OnCloseAds);
        CloseAds();
        CancelInvoke("SkillCoolDown");
        CancelInvoke("UpdateUI");
        CancelInvoke("AutoSetItems");
        CancelInvoke("SkillRevive");
    }

    void OnCloseAds()
    {
        CloseAds();
    }

    /// <summary>
    /// Clearing isShowAds lets a later OnActive show the ad again. AdsBack is unsubscribed in case
    /// its callback never arrived.
    /// </summary>
    public void CloseAds()
    { 
        Singleton<SDkManager>.Instance.hideWithScene(adsName);
        isShowAds = false;
        Messenger.RemoveListener<string, string>(MessengerEventDef.AdsCallBack, AdsBack);
    }

    /// <summary>
    /// The ad is shown only after the whole guide is finished, when the SDK config value is
    /// positive, and when it is not already showing.
    /// </summary>
    public override void OnActive()
    {
        base.OnActive();
        if (Player.Instance.IsFinishAllGuide == 1 && Singleton<SDkManager>.Instance.GetAdsConfig() > 0 &&!isShowAds)
        {
            Messenger.AddListener<string, string>(MessengerEventDef.AdsCallBack, AdsBack, false);
            isShowAds = true;
            Singleton<SDkManager>.Instance.ShowAds(adsName);
        }
    }

    public override void OnDeactive()
    {
        base.OnDeactive();
        if(multipleffect != null)
            multipleffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Float sources are truncated by the int casts, so a distance score of 123.9 is shown as 123.
    /// </summary>
    void UpdateUI()
    {
        SetGold(GameCoreSceneLoad.Instance.GoldSum);
        SetScore((int)Player.Instance.DistanceScore);
        SetMultiple((int)Player.Instance.MulripleNum);

}

    /// <summary>
    /// Chooses the skill button from the hero's role row. Skill1 is used if its skill row exists
    /// and has showicon &gt; 0. Skill2 is tried only when Skill1 is above 0 but its row is missing
    /// or hidden.
    /// </summary>
    void SkillInit()
    {
        CancelInvoke("SkillCoolDown");
        // Position (230,-233) and white colour are the rest state that SkillRevive slides away
        // from and tints black.
        SkillItems.transform.localPosition = new Vector3(230, -233, 0);
        SkillSprite.color = Color.white;
        SkillItems.SetActive(false);
        SkillID = 0;
        int roleid = Player.Instance.CurHero.RoleID;
        RoleTable roletable = TableManager.GetTableData(30002, roleid) as RoleTable;
        if (roletable != null && roletable.Skill1 > 0)
        {
            SkillTable st = TableManager.GetTableData(30021, roletable.Skill1) as SkillTable;
            if (st != null && st.showicon>0)
            {
                SkillItems.SetActive(true);
                SkillID = roletable.Skill1;
                SkillSprite.spriteName = st.iconid;
                if (st.cd > 0)
                {
                    // Table cd is converted to whole seconds by integer division, so 4500 gives 4.
                    // The countdown then ticks once per second, starting one second from now.
                    SkillMaxTime = SkillCDTime = st.cd / 1000;
                    SkillCDLabel.text = SkillCDTime.ToString();
                    SkillCDSprite.fillAmount = 1;
                    InvokeRepeating("SkillCoolDown", 1, 1);
                }
                else
                {
                    SkillCDSprite.fillAmount = 0;
                    SkillCDLabel.text = "";
                }

            }
            else if (roletable.Skill2 > 0)
            {
                SkillTable st1 = TableManager.GetTableData(30021, roletable.Skill2) as SkillTable;
                if (st1 != null && st1.showicon> 0)
                {
                    SkillItems.SetActive(true);
                    SkillID = roletable.Skill2;
                    SkillSprite.spriteName = st1.iconid;
                    if (st1.cd > 0)
                    {
                        SkillMaxTime = SkillCDTime = st1.cd / 1000;
                        SkillCDLabel.text = SkillCDTime.ToString();
                        SkillCDSprite.fillAmount = 1;
                        InvokeRepeating("SkillCoolDown", 1, 1);
                    }
                    else
                    {
                        SkillCDSprite.fillAmount = 0;
                        SkillCDLabel.text = "";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs once per second. It rotates the ring 60 degrees and counts down. With SkillMaxTime at 4
    /// the fill goes 0.75, 0.5, 0.25, 0; at 0 the skill plays and the count reloads from the table.
    /// </summary>
    void SkillCoolDown()
    {
        SkillRotateSprite.transform.Rotate(Vector3.forward, 60);
        SkillCDTime--;
        SkillCDSprite.fillAmount = (float)SkillCDTime / SkillMaxTime;
        SkillCDLabel.text = SkillCDTime.ToString();
        if (SkillCDTime <= 0)
        {
            SkillCDLabel.text = "";
        }
            
        if (SkillCDTime <= 0)
        {
            SkillTable st = TableManager.GetTableData(30021, SkillID) as SkillTable;
            Player.Instance.CurHero.PlaySkill(SkillID);
            SkillCDTime = st.cd / 1000;
        }
    }

    /// <summary>
    /// Width is 26 per digit plus 2, and the background is 30 wider. Widths only grow: a 7-digit
    /// score from a 6-digit layout gives 184 and 214, and a later shorter score keeps them.
    /// </summary>
    public void SetScore(int score)
    {
        int digit = score.ToString().Length;
        if (digit > Scoredigit)
        {
            ScoreLabel.width = digit * 26 + 2;
            Scoredigit = digit;
            ScoreBGSprtie.width = ScoreLabel.width + 30;
        }
        ScoreLabel.text = score.ToString();
    }

    /// <summary>
    /// Width is 22 per digit plus 2, and the background is 74 wider. A 5-digit gold value from a
    /// 4-digit layout gives 112 and 186.
    /// </summary>
    public void SetGold(int gold)
    {
        int digit = gold.ToString().Length;
        if (digit > Golddigit)
        {
            GoldLabel.width = digit * 22 + 2;
            Golddigit = digit;
            GoldBGSprite.width = GoldLabel.width + 74;
        }
        GoldLabel.text = gold.ToString();
    }

    public void SetMultiple(int multiple)
    {
        MultipleLabel.text = multiple.ToString() + "b";
    }

    /// <summary>
    /// The counter is hidden while the current activity's IsOpened is true. The text is collected
    /// over required, for example "3/10".
    /// </summary>
    public void SetHamburger(int  hamburger)
    {
        Hamburger.SetActive(!Singleton<ActivityManager>.Instance.ActivityList[Singleton<ActivityManager>.Instance.DoingIndex].IsOpened);
        HamburgerLabel.text = hamburger.ToString()+ "/" +Singleton<ActivityManager>.Instance.ActivityList[Singleton<ActivityManager>.Instance.DoingIndex].Table.itemNum.ToString();
    }

    /// <summary>
    /// Scale is reset before the Animation is disabled, so the label does not keep whatever scale
    /// the animation left it at.
    /// </summary>
    void EndMultiple()
    {
        MultipleLabel.transform.localScale = Vector3.one;
        Animation anim = MultipleLabel.GetComponent<Animation>();
        anim.enabled = false;
    }


    /// <summary>
    /// Base sizes are 6 score digits and 4 gold digits: label widths 158 and 90, background widths
    /// 188 and 164.
    /// </summary>
    public void ResetAllLabel()
    {
        Scoredigit = 6;
        Golddigit = 4;

        ScoreLabel.width = Scoredigit * 26 + 2;
        GoldLabel.width = Golddigit * 22 + 2;

        GoldBGSprite.width = GoldLabel.width + 74;
        ScoreBGSprtie.width = ScoreLabel.width + 30;
        GetHamburger();
        EndMultiple();
    }

    /// <summary>
    /// Handler for message 111, which ReturnOnCallback also broadcasts. SetGold(0) and SetScore(0)
    /// have fewer digits than the base layout, so the widths set by ResetAllLabel stay.
    /// </summary>
    public void ResetAllData()
    {
        ResetAllLabel();
        SetGold(0);
        SetScore(0);
        HaveDied = false;
        IsCountTime = false;
        CanSkillRevive = true;
        CloseAllItems();
        SkillItems.SetActive(false);
        CancelInvoke("SkillCoolDown");
        GoldMultiple = 1;
        GoldSprite.spriteName = GetGoldMultipleSprite(GoldMultiple);
        // Destroys every buff icon and empties the dictionary, so the next buff lands in slot 0.
        if(buffobjdict.Count > 0)
        {
            List<int> keylist = new List<int>();
            foreach (KeyValuePair<int, GameObject> pair in buffobjdict)
            {
                keylist.Add(pair.Key);
            }
            for (int i = 0; i < keylist.Count; i++)
            {
                DestroyImmediate(buffobjdict[keylist[i]]);
            }
            buffobjdict.Clear();
        }
    }

    /// <summary>
    /// Also used by the item clicks when a purchase fails, just before window 4009 opens. timeScale
    /// 0 stops Time.deltaTime-based movement until it is restored.
    /// </summary>
    public void OnPauseOnClick()
    {
        Time.timeScale = 0;
        RunItems.SetActive(false);
        PauseItems.SetActive(true);
        PuaseWin pw = PauseItems.GetComponent<PuaseWin>();
        pw.PauseOpen();
        Singleton<SDkManager>.Instance.GamePause();

        if (Singleton<SDkManager>.Instance.GetAdsConfig() > 0)
        {
            Singleton<SDkManager>.Instance.ShowAds("zanting");
        }
    }

    /// <summary>
    /// Resuming is handled entirely by PuaseWin.
    /// </summary>
    public void OnContinueClick()
    {
        PuaseWin pw = PauseItems.GetComponent<PuaseWin>();
        pw.ContinueOnClick();

    }

    /// <summary>
    /// Linear scan over every row of table 30006. It returns the first row whose itemId matches, or
    /// null if none does, which the offer code treats as "not for sale".
    /// </summary>
    TableBaseData GetTableFromItemID(int id)
    {
        TableDataDict tableDict = TableManager.GetTable(30006);
        foreach (var pair in tableDict.TableDatas)
        {
            ShopItemTable table = pair.Value as ShopItemTable;
            if (table.itemId == id)
            {
                return table;
            }
        }
        return null;
    }

    /// <summary>
    /// Offers only the double-gold item, and only once the run guide is finished and
    /// GlobalDoubleGold is not set. The item counts as available if it is owned or has a shop row;
    /// if neither holds, the empty branch shows nothing.
    /// </summary>
    void AutoSetItems()
    {
        if (Player.Instance.IsFinishRunGuide == 0 || Player.Instance.GlobalDoubleGold)
        {
            return;
        }


        CommonItem doubleitem = ItemDataManager.Instance.GetItemFromID(Doubleitemid);
        TableBaseData doubleitemdata = GetTableFromItemID(Doubleitemid);
        if ((doubleitem == null || doubleitem.ItemCount <= 0) && doubleitemdata == null)
        {
        }
        else
        {
            IsCountTime = true;
            itemtimecount = 0;
            DoubleItem.SetActive(true);
            DoubleItemSprite.alpha = 1;
            DashItem.SetActive(false);
            DoubleItem.transform.localPosition = new Vector3(0, -375, 0);

            if (DoubleitemCoinSprite == null)
            {
                DoubleitemCoinSprite = DoubleItemCoinLabel.transform.GetComponentInChildren<UISprite>();
            }

            // With none owned, the price and coin icon are shown; otherwise the owned count is
            // shown.
            if (doubleitem == null || doubleitem.ItemCount <= 0)
            {
                DoubleItemCoinLabel.gameObject.SetActive(true);
                DoubleItemNumLabel.gameObject.SetActive(false);
                ShopItemTable st = doubleitemdata as ShopItemTable;
                DoubleItemCoinLabel.text = st.price.ToString();
                DoubleitemCoinSprite.spriteName = CommonMethod.GetCoinSpriteFromType(st.costType);
                DoubleitemCoinSprite.MakePixelPerfect();
                // The coin icon sits 22 units left of the centred label's left edge. A 40-wide
                // label puts it at x = -42.
                DoubleitemCoinSprite.transform.localPosition = new Vector3(-22 - DoubleItemCoinLabel.width / 2, 0, 0);
            }
            else
            {
                DoubleItemCoinLabel.gameObject.SetActive(false);
                DoubleItemNumLabel.gameObject.SetActive(true);
                DoubleItemNumLabel.text = doubleitem.ItemCount.ToString();
            }
        }
    }

    /// <summary>
    /// An item counts as available if it is owned or has a shop row. Neither available: nothing is
    /// shown. Only dash: dash is centred. Only double: double is centred. Both: dash goes at x -150
    /// and double at x 150. Every shown case starts the 5-second timer.
    /// </summary>
    public void SetStartItems()
    {
        if (Player.Instance.IsFinishRunGuide == 0)
        {
            return;
        }


        // The skill button is set up on every run start that has passed the guide, before the
        // offer decisions below.
        SkillInit();

        CommonItem doubleitem = ItemDataManager.Instance.GetItemFromID(Doubleitemid);
        CommonItem dashitem = ItemDataManager.Instance.GetItemFromID(Dashitemid);
        TableBaseData doubleitemdata = GetTableFromItemID(Doubleitemid);
        TableBaseData dashitemdata = GetTableFromItemID(Dashitemid);

        // Effects are parented to the buttons and created once, so they show and hide with the
        // buttons.
        if (doublegoldeffect == null)
        {
            doublegoldeffect = Effect.CreateEffect(8210101, new Vector3(0, 0, 0), new Vector3(100, 100, 100), Vector3.zero, DoubleItem,true);
        }
        if (dasheffect == null)
        {
            dasheffect = Effect.CreateEffect(8210102, new Vector3(0, 0, 0), new Vector3(100, 100, 100), Vector3.zero, DashItem,true);
        }
        

        // Double-gold is unavailable here, so the only question left is whether dash alone can be
        // offered.
        if ((doubleitem == null || doubleitem.ItemCount <= 0))
        {
            if (doubleitemdata == null)
            {
                if ((dashitem == null || dashitem.ItemCount <= 0))
                {
                    if (dashitemdata == null)
                    {
                        return;
                    }
                }
                IsCountTime = true;
                itemtimecount = 0;
                DoubleItem.SetActive(false);
                DashItem.SetActive(true);
                DashItemSprite.alpha = 1;
                DashItem.transform.localPosition = new Vector3(0, -375, 0);

                if (DashitemCoinSprite == null)
                {
                    DashitemCoinSprite = DashItemCoinLabel.transform.GetComponentInChildren<UISprite>();
                }


                if (dashitem == null || dashitem.ItemCount <= 0)
                {

                    DashItemCoinLabel.gameObject.SetActive(true);
                    DashItemNumLabel.gameObject.SetActive(false);
                    ShopItemTable st = dashitemdata as ShopItemTable;
                    DashItemCoinLabel.text = st.price.ToString();
                    DashitemCoinSprite.spriteName = CommonMethod.GetCoinSpriteFromType(st.costType);
                    DashitemCoinSprite.MakePixelPerfect();
                    DashitemCoinSprite.transform.localPosition = new Vector3(-22 - DashItemCoinLabel.width / 2, 0, 0);
                }
                else
                {
                    DashItemCoinLabel.gameObject.SetActive(false);
                    DashItemNumLabel.gameObject.SetActive(true);
                    DashItemNumLabel.text = dashitem.ItemCount.ToString();
                }
                ResetItemButtons();
                return;
            }
        }
        
        // Reached when double-gold is available. If dash is unavailable, double-gold is offered
        // alone.
        if ((dashitem == null || dashitem.ItemCount <= 0))
        {
            if (dashitemdata == null)
            {
                IsCountTime = true;
                itemtimecount = 0;
                DoubleItem.SetActive(true);
                DoubleItemSprite.alpha = 1;
                DashItem.SetActive(false);
                DoubleItem.transform.localPosition = new Vector3(0, -375, 0);

                if (DoubleitemCoinSprite == null)
                {
                    DoubleitemCoinSprite = DoubleItemCoinLabel.transform.GetComponentInChildren<UISprite>();
                }

                if (doubleitem == null || doubleitem.ItemCount <= 0)
                {
                    DoubleItemCoinLabel.gameObject.SetActive(true);
                    DoubleItemNumLabel.gameObject.SetActive(false);
                    ShopItemTable st = doubleitemdata as ShopItemTable;
                    DoubleItemCoinLabel.text = st.price.ToString();
                    DoubleitemCoinSprite.spriteName = CommonMethod.GetCoinSpriteFromType(st.costType);
                    DoubleitemCoinSprite.MakePixelPerfect();
                    DoubleitemCoinSprite.transform.localPosition = new Vector3(-22 - DoubleItemCoinLabel.width / 2, 0, 0);
                }
                else
                {
                    DoubleItemCoinLabel.gameObject.SetActive(false);
                    DoubleItemNumLabel.gameObject.SetActive(true);
                    DoubleItemNumLabel.text = doubleitem.ItemCount.ToString();
                }
                ResetItemButtons();
                return;
            }
        }

        // Both are available, so they are offered side by side.
        IsCountTime = true;
        itemtimecount = 0;
        DoubleItem.SetActive(true);
        DoubleItemSprite.alpha = 1;
        DashItem.SetActive(true);
        DashItemSprite.alpha = 1;
        DashItem.transform.localPosition = new Vector3(-150, -375, 0);
        DoubleItem.transform.localPosition = new Vector3(150, -375, 0);

        if (DoubleitemCoinSprite == null)
        {
            DoubleitemCoinSprite = DoubleItemCoinLabel.transform.GetComponentInChildren<UISprite>();
        }

        if (doubleitem == null || doubleitem.ItemCount <= 0)
        {
            DoubleItemCoinLabel.gameObject.SetActive(true);
            DoubleItemNumLabel.gameObject.SetActive(false);
            ShopItemTable st = doubleitemdata as ShopItemTable;
            DoubleItemCoinLabel.text = st.price.ToString();
            DoubleitemCoinSprite.spriteName = CommonMethod.GetCoinSpriteFromType(st.costType);
            DoubleitemCoinSprite.MakePixelPerfect();
            DoubleitemCoinSprite.transform.localPosition = new Vector3(-22 - DoubleItemCoinLabel.width / 2, 0, 0);
        }
        else
        {
            DoubleItemCoinLabel.gameObject.SetActive(false);
            DoubleItemNumLabel.gameObject.SetActive(true);
            DoubleItemNumLabel.text = doubleitem.ItemCount.ToString();
        }

        
        if (DashitemCoinSprite == null)
        {
            DashitemCoinSprite = DashItemCoinLabel.transform.GetComponentInChildren<UISprite>();
        }


        if (dashitem == null || dashitem.ItemCount <= 0)
        {

            DashItemCoinLabel.gameObject.SetActive(true);
            DashItemNumLabel.gameObject.SetActive(false);
            ShopItemTable st = dashitemdata as ShopItemTable;
            DashItemCoinLabel.text = st.price.ToString();
            DashitemCoinSprite.spriteName = CommonMethod.GetCoinSpriteFromType(st.costType);
            DashitemCoinSprite.MakePixelPerfect();
            DashitemCoinSprite.transform.localPosition = new Vector3(-22 - DashItemCoinLabel.width / 2, 0, 0);
        }
        else
        {
            DashItemCoinLabel.gameObject.SetActive(false);
            DashItemNumLabel.gameObject.SetActive(true);
            DashItemNumLabel.text = dashitem.ItemCount.ToString();
        }

        ResetItemButtons();
    }

    //重置按钮
    void ResetItemButtons()
    {
        // Switching an active button off and on re-runs OnDisable and OnEnable across its
        // hierarchy. Hidden buttons are left hidden.
        if (DoubleItem.activeSelf)
        {
            DoubleItem.SetActive(false);
            DoubleItem.SetActive(true);
        }
        if (DashItem.activeSelf)
        {
            DashItem.SetActive(false);
            DashItem.SetActive(true);
        }
    }

    /// <summary>
    /// Feeds the counter from the collected amount of the activity at DoingIndex.
    /// </summary>
    public void GetHamburger()
    {
        SetHamburger(Singleton<ActivityManager>.Instance.ActivityList[Singleton<ActivityManager>.Instance.DoingIndex].Collect);
    }

    /// <summary>
    /// Handler for message 113. Clearing HaveDied lets a later SetFinalItem offer the final sprint
    /// again.
    /// </summary>
    public void ResetDeadItem()
    {
        HaveDied = false;
        ShowStillItem();
    }

    /// <summary>
    /// Hides only the start offers and stops the timer. The final-sprint button is left as it is.
    /// </summary>
    public void CloseStartItem()
    {
        DoubleItem.SetActive(false);
        DashItem.SetActive(false);
        IsCountTime = false;
        itemtimecount = 0;
    }

    /// <summary>
    /// Handler for message 303. During the run guide the hero falls back and nothing else happens.
    /// Otherwise the first call shows the final-sprint offer if it is owned or for sale, and any
    /// later call before HaveDied is cleared goes straight to CheckToOpenWindow.
    /// </summary>
    public void SetFinalItem()
    {
        if(Player.Instance.IsFinishRunGuide == 0)
        {
            Player.Instance.CurHero.SwitchToState(ActStateType.FallBack);
            return;
        }

        // Stops any pending AutoSetItems and hides the start offers so they cannot overlap the
        // final-sprint offer.
        CancelInvoke("AutoSetItems");
        CloseStartItem();

        TableBaseData FinalItemdata = GetTableFromItemID(FinalSprintitemid);

        if (finaleffect == null)
        {
            finaleffect = Effect.CreateEffect(8210102, new Vector3(0, 0, 0), new Vector3(100, 100, 100), Vector3.zero, FinalSprint, true);
        }



        if (!HaveDied)
        {
            CommonItem finalItem = ItemDataManager.Instance.GetItemFromID(FinalSprintitemid);
            if ((finalItem != null && finalItem.ItemCount > 0) || FinalItemdata != null)
            {
                HaveDied = true;
                IsCountTime = true;
                // The timer starts at 2 of 5 seconds, leaving 3 seconds, which matches the 3, 2, 1
                // countdown. The fade also begins on the first frame.
                itemtimecount = Lasttime - 3;
                CloseAllItems();
                FinalSprint.SetActive(true);
                FinalSprintSprite.alpha = 1;

                if (FinalsprintCoinSprite == null)
                {
                    FinalsprintCoinSprite = FinalSprintCoinLabel.transform.GetComponentInChildren<UISprite>();
                }


                if (finalItem != null && finalItem.ItemCount > 0)
                {
                    FinalSprintCoinLabel.gameObject.SetActive(false);
                    FinalSprintNumLabel.gameObject.SetActive(true);
                    FinalSprintNumLabel.text = finalItem.ItemCount.ToString();
                }
                else
                {
                    FinalSprintCoinLabel.gameObject.SetActive(true);
                    FinalSprintNumLabel.gameObject.SetActive(false);

                    ShopItemTable st = FinalItemdata as ShopItemTable;
                    FinalSprintCoinLabel.text = st.price.ToString();
                    FinalsprintCoinSprite.spriteName = CommonMethod.GetCoinSpriteFromType(st.costType);
                    FinalsprintCoinSprite.MakePixelPerfect();
                    FinalsprintCoinSprite.transform.localPosition = new Vector3(-22 - FinalSprintCoinLabel.width / 2, 0, 0);
                }

                m_Count = 3;
                // Runs FinalSprintCount at once and then every second. It shows 3, 2, 1 and stops
                // itself after 1.
                InvokeRepeating("FinalSprintCount", 0, 1);
            }
            else
            {
                // No final-sprint item is owned or for sale, so the death flow continues
                // immediately.
                CloseAllItems();
                CheckToOpenWindow();
            }
        }
        else
        {
            CheckToOpenWindow();
        }
    }

    /// <summary>
    /// Used when GuideStep is 4, two seconds after death. The box list is one 50002 followed by one
    /// 50001 per BaoXiangSum, so a BaoXiangSum of 2 gives [50002, 50001, 50001].
    /// </summary>
    void SkipReviveWindow()
    {
        
        Messenger.Broadcast(105);

        List<int> AwardsList = new List<int>();
        AwardsList.Add(50002);
        // The close callback is registered before the box opens, so closing it always reaches
        // ReturnOnCallback.
        Singleton<GetItemsManager>.Instance.CbWhenClose = ReturnOnCallback;
        
        for(int i = 0; i < GameCoreSceneLoad.Instance.BaoXiangSum; i++)
        {
            AwardsList.Add(50001);
        }

        Singleton<GetItemsManager>.Instance.OpenRandomBox(AwardsList, true);
    }

    /// <summary>
    /// Ends the run, reinitialises the hero, the enemy and the story, then broadcasts 111. That
    /// broadcast reaches ResetAllData here.
    /// </summary>
    void ReturnOnCallback()
    {
        Player.Instance.CurHero.WaitClearingWindow();
        GameCoreSceneLoad.Instance.OnGameOver();
        Player.Instance.CurHero.InitBureauInfo();
        Enemy.Instance.InitBureauInfo();
        Singleton<StoryManager>.Instance.Init();
        Messenger.Broadcast(111);
    }

    /// <summary>
    /// Checked in order: a one-time skill-8 revive, then the guide-step-4 reward path after 2
    /// seconds, and otherwise DeadCollection followed by window 4002.
    /// </summary>
    void CheckToOpenWindow()
    {

        if (SkillID == 8 && CanSkillRevive)
        {
            CanSkillRevive = false;
            StartCoroutine("SkillRevive");
            return;
        }
        if(Player.Instance.GuideStep == 4)
        {
            Invoke("SkipReviveWindow", 2f);
        }
        else
        {
            CommonMethod.DeadCollection();
            WindowManager.OpenWindow(4002, null);
        }
    }

    /// <summary>
    /// Waits 2 seconds, then slides the skill button from x 230 to 0 over about one second. It
    /// plays the skill, tints the icon black and slides back. Vector3.Lerp clamps t, so
    /// overshooting 1 lands exactly on the target.
    /// </summary>
    IEnumerator SkillRevive()
    {
        yield return new WaitForSeconds(2f);
        float time = 0f;
        while(time < 1)
        {
            time += Time.deltaTime;
            SkillItems.transform.localPosition = Vector3.Lerp(new Vector3(230, -233, 0), new Vector3(0, -233, 0), time);
            yield return null;
        }
        Player.Instance.CurHero.PlaySkill(SkillID);
        // Clearing HaveDied lets the next SetFinalItem offer the final sprint again after the
        // revive.
        HaveDied = false;
        SkillSprite.color = Color.black;
        time = 0;
        while (time < 1)
        {
            time += Time.deltaTime;
            SkillItems.transform.localPosition = Vector3.Lerp(new Vector3(0, -233, 0), new Vector3(230, -233, 0), time);
            yield return null;
        }
        ShowStillItem();
    }

    /// <summary>
    /// Turning the label off and on re-runs its OnEnable, so anything on it that reacts to being
    /// enabled starts again for each number.
    /// </summary>
    void FinalSprintCount()
    {
        FinalSprintCountLabel.text = m_Count.ToString();
        FinalSprintCountLabel.gameObject.SetActive(false);
        FinalSprintCountLabel.gameObject.SetActive(true);
        m_Count--;
        if (m_Count <= 0)
        {
            CancelInvoke("FinalSprintCount");
        }
    }

    /// <summary>
    /// An owned item is consumed first; otherwise the shop price is charged through UseCoin. If the
    /// charge fails, the game pauses and window 4009 opens with DAOJU, and the button stays
    /// visible.
    /// </summary>
    public void ItemsClick(GameObject obj)
    {
        int objid = obj.GetHashCode();

        if(objid == DoubleItem.GetHashCode())
        {
            CommonItem doubleitem = ItemDataManager.Instance.GetItemFromID(Doubleitemid);
            if(doubleitem !=null && doubleitem.ItemCount > 0)
            {
                ItemDataManager.Instance.AddItemByID(Doubleitemid, -1);
            }
            else
            {
                ShopItemTable table = GetTableFromItemID(Doubleitemid) as ShopItemTable;
                if(!CommonMethod.UseCoin((MoneyType)table.costType,table.price))
                {
                    OnPauseOnClick();
                    WindowManager.OpenWindow(4009,GiftBagType.DAOJU);
                    return;
                }
            }

            AudioManager.PlaySound(AudioEnum.DOUBLE_GOLD);
            DoubleItem.SetActive(false);
            // Setting GlobalDoubleGold stops AutoSetItems and ShowStillItem from offering double
            // gold again this run.
            Player.Instance.GlobalDoubleGold = true;
            GoldMultiple *= 2;
            GoldSprite.spriteName = GetGoldMultipleSprite(GoldMultiple);
            Singleton<SDkManager>.Instance.UmengEvent(UmengEvent.use_Double_gold);
        }
        else if (objid == DashItem.GetHashCode())
        {
            CommonItem dashitem = ItemDataManager.Instance.GetItemFromID(Dashitemid);
            if (dashitem != null && dashitem.ItemCount > 0)
            {
                ItemDataManager.Instance.AddItemByID(Dashitemid, -1);
            }
            else
            {
                ShopItemTable table = GetTableFromItemID(Dashitemid) as ShopItemTable;
                if (!CommonMethod.UseCoin((MoneyType)table.costType, table.price))
                {
                    OnPauseOnClick();
                    WindowManager.OpenWindow(4009, GiftBagType.DAOJU);
                    return;
                }
            }

            DashItem.SetActive(false);
            //记录："起飞加速次数"，每触发一次，+1;
            Singleton<AchieveRecorder>.Instance.Record(AchieveType.START_FLY, 1);
            
            Singleton<SDkManager>.Instance.UmengEvent(UmengEvent.use_Fly_start);
            // Dash puts the hero into the Artillery state once the item is paid for.
            Player.Instance.CurHero.SwitchToState(ActStateType.Artillery);
        }
        else if(objid == FinalSprint.GetHashCode())
        {
            CommonItem Finalitem = ItemDataManager.Instance.GetItemFromID(FinalSprintitemid);
            if (Finalitem != null && Finalitem.ItemCount > 0)
            {
                ItemDataManager.Instance.AddItemByID(FinalSprintitemid, -1);
            }
            else
            {
                ShopItemTable table = GetTableFromItemID(FinalSprintitemid) as ShopItemTable;
                if (!CommonMethod.UseCoin((MoneyType)table.costType, table.price))
                {
                    OnPauseOnClick();
                    WindowManager.OpenWindow(4009, GiftBagType.DAOJU);
                    return;
                }
            }
            FinalSprint.SetActive(false);

            Singleton<SDkManager>.Instance.UmengEvent(UmengEvent.use_Death_sprint);
            // Final sprint idles the enemy and switches the hero to DeadSprint.
            Enemy.Instance.SwitchToState(ActStateType.Idle);
            Player.Instance.CurHero.SwitchToState(ActStateType.DeadSprint);
        }

    }

    void ShowGuideArrow()
    {
        
        // Points 1 to 8 show the arrow. For any other point the arrow is not activated, but the
        // tween still replays with its previous from and to values.
        int curpoint = Singleton<GuideManager>.Instance.CurPoint;
        if(curpoint <= 8)
        {
            GuideArrowSprite.gameObject.SetActive(true);
        }
        switch (curpoint)
        {
            // Points 1 and 2: no rotation, moving from y -150 to 150. Points 3 and 4: rotated 180,
            // moving the opposite way.
            case 1:
            case 2:
                GuideArrowSprite.transform.localRotation = Quaternion.Euler(Vector3.zero);
                Arrowtweenposition.from = new Vector3(0, -150, 0);
                Arrowtweenposition.to = new Vector3(0, 150, 0);
                break;
            case 3:
            case 4:
                GuideArrowSprite.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
                Arrowtweenposition.from = new Vector3(0, 150, 0);
                Arrowtweenposition.to = new Vector3(0, -150, 0);
                break;
            // Points 5 and 8: rotated 90, moving from x 150 to -150. Points 6 and 7: rotated 270,
            // moving from x -150 to 150.
            case 5:
            case 8:
                GuideArrowSprite.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
                Arrowtweenposition.from = new Vector3(150, 0, 0);
                Arrowtweenposition.to = new Vector3(-150, 0, 0);
                break;
            case 6:
            case 7:
                GuideArrowSprite.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
                Arrowtweenposition.from = new Vector3(-150, 0, 0);
                Arrowtweenposition.to = new Vector3(150, 0, 0);
                break;
            default:
                break;
        }
        Arrowtweenposition.ResetToBeginning();
        Arrowtweenposition.PlayForward();
    }

    /// <summary>
    /// Hides the arrow that ShowGuideArrow activated.
    /// </summary>
    public void GuideArrowTweenEnd()
    {
        GuideArrowSprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the running HUD and hides the pause panel. OnOpen calls it so a window closed while
    /// paused reopens in run mode.
    /// </summary>
    public void OpenRunItems()
    {
        RunItems.SetActive(true);
        PauseItems.SetActive(false);
    }

    /// <summary>
    /// Disabling the fade tweens lets the next offer start from the alpha 1 its caller sets,
    /// instead of resuming a half-finished fade.
    /// </summary>
    void CloseAllItems()
    {
        DoubleItem.SetActive(false);
        DoubleItemAlpha.enabled = false;
        DashItem.SetActive(false);
        DashItemAlpha.enabled = false;
        FinalSprint.SetActive(false);
        FinalSprintAlpha.enabled = false;
        StillDoubleItem.SetActive(false);
        StillMagnetItem.SetActive(false);
    }

    /// <summary>
    /// Double gold is offered only while GlobalDoubleGold is false; magnet is always offered. Each
    /// shows its owned count when above 0, and its price object otherwise.
    /// </summary>
    void ShowStillItem()
    {
        if(Player.Instance.GlobalDoubleGold)
        {
            StillDoubleItem.SetActive(false);
        }
        else
        {
            StillDoubleItem.SetActive(true);
            CommonItem di = ItemDataManager.Instance.GetItemFromID(Doubleitemid);
            if (di != null && di.ItemCount > 0)
            {
                StillDoubleNumLabel.gameObject.SetActive(true);
                StillDoubleNumLabel.text = di.ItemCount.ToString();
                StillDoublePriceItem.SetActive(false);
            }
            else
            {
                StillDoubleNumLabel.gameObject.SetActive(false);
                StillDoublePriceItem.SetActive(true);
            }
        }
        

        StillMagnetItem.SetActive(true);
        CommonItem mi = ItemDataManager.Instance.GetItemFromID(Magnetitemid);
        if (mi != null && mi.ItemCount > 0)
        {
            StillMagnetNumLabel.gameObject.SetActive(true);
            StillMagnetNumLabel.text = mi.ItemCount.ToString();
            StillMagnetPriceItem.SetActive(false);
        }
        else
        {
            StillMagnetNumLabel.gameObject.SetActive(false);
            StillMagnetPriceItem.SetActive(true);
        }
    }

    /// <summary>
    /// Works like ItemsClick, except a failed purchase opens window 4009 with ZUANSHI. The magnet
    /// button stays visible after use.
    /// </summary>
    void StillItemClick(GameObject obj)
    {
        int objid = obj.GetHashCode();
        if (objid == StillDoubleItem.GetHashCode())
        {
            CommonItem doubleitem = ItemDataManager.Instance.GetItemFromID(Doubleitemid);
            if (doubleitem != null && doubleitem.ItemCount > 0)
            {
                ItemDataManager.Instance.AddItemByID(Doubleitemid, -1);
            }
            else
            {
                ShopItemTable table = GetTableFromItemID(Doubleitemid) as ShopItemTable;
                if (!CommonMethod.UseCoin((MoneyType)table.costType, table.price))
                {
                    OnPauseOnClick();
                    WindowManager.OpenWindow(4009, GiftBagType.ZUANSHI);
                    return;
                }
            }
            AudioManager.PlaySound(AudioEnum.DOUBLE_GOLD);
            StillDoubleItem.SetActive(false);
            Player.Instance.GlobalDoubleGold = true;
            GoldMultiple *= 2;
            GoldSprite.spriteName = GetGoldMultipleSprite(GoldMultiple);
        }
        else if (objid == StillMagnetItem.GetHashCode())
        {
            CommonItem mi = ItemDataManager.Instance.GetItemFromID(Magnetitemid);
            if (mi != null && mi.ItemCount > 0)
            {
                ItemDataManager.Instance.AddItemByID(Magnetitemid, -1);
                // Only the inventory path refreshes the counts before the magnet buff is added.
                ShowStillItem();
            }
            else
            {
                ShopItemTable table = GetTableFromItemID(Magnetitemid) as ShopItemTable;
                if (!CommonMethod.UseCoin((MoneyType)table.costType, table.price))
                {
                    OnPauseOnClick();
                    WindowManager.OpenWindow(4009, GiftBagType.ZUANSHI);
                    return;
                }
            }
            Player.Instance.CurHero.BufferMgr.AddBuffer(15);

        }
    }

    /// <summary>
    /// Only multipliers 2 and 4 have their own sprite. Any other value, including 1 or 8, gets the
    /// default.
    /// </summary>
    string GetGoldMultipleSprite(int multi)
    {
        string sp = "mainwin_icon_cion"; 
        switch (multi)
        {
            case 2:
                sp = "mainwin_icon_jbf2b";
                break;
            case 4:
                sp = "mainwin_icon_jbf4b";
                break;
            default:
                break;
        }
        return sp;
    }

}
