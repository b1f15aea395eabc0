/*
 * Singleton that links game-wide events to the single MainWindow passed to SetWindow, which
 * MainWindow does in its Awake. Init subscribes to gold, diamond, score and system-state messages.
 * Each handler reads the current value from ItemDataManager, Player or the task, achievement and
 * activity managers, and pushes it into the window's labels or red dots. The class also forwards
 * menu requests from other systems to the window's button handlers, and can reset every persisted
 * system at once.
 */
using UnityEngine;

public class MainWindowManager : Singleton<MainWindowManager>
{   
	private MainWindow m_window;
	
	public void SetWindow(MainWindow win)
	{
		m_window = win;
	}
	
	/// <summary>
	/// SetWindow must be called first, because CheckGuide is called on m_window. Handlers are
	/// removed before being added, so that a repeated Init does not register them twice.
	/// </summary>
	public void Init()
	{
		removeListeners ();
		addListeners();
		m_window.CheckGuide ();
    }
	
	private void removeListeners()
	{
		Messenger.RemoveListener (MessengerEventDef.GoldChange,onGoldChange);
		Messenger.RemoveListener (MessengerEventDef.DiamondChange,onDiamondChange);
		Messenger.RemoveListener (MessengerEventDef.ScoreChange,onScoreChange);
		
		Messenger.RemoveListener (MessengerEventDef.UpdateSystemState, OnUpdateSystemState);
	}
	private void addListeners()
	{
		Messenger.AddListener (MessengerEventDef.GoldChange,onGoldChange,true);
		Messenger.AddListener (MessengerEventDef.DiamondChange,onDiamondChange,true);
		Messenger.AddListener (MessengerEventDef.ScoreChange,onScoreChange,true);
		Messenger.AddListener (MessengerEventDef.UpdateSystemState, OnUpdateSystemState,true);
	}
	
	private void onGoldChange()
	{
		if(m_window == null)
		{
			return;
		}
		int iGold = ItemDataManager.Instance.GetPlayerMoneyNum (MoneyType.Gold);
		m_window.SetGold (iGold);
		
		// Gold changes also refresh the role red dot through CheckCharacterPoint.
		CheckCharacterPoint();
	}
	
	private void onDiamondChange()
	{
		if(m_window == null)
		{
			return;
		}
		int iDiamond = ItemDataManager.Instance.GetPlayerMoneyNum (MoneyType.Zuan);
		m_window.SetDiamond (iDiamond);
	}
	
	private void onScoreChange()
	{
		if(m_window == null)
		{
			return;
		}
		m_window.SetScore (Player.Instance.GameMaxScore);
	}	

	/// <summary>
	/// Refreshes the task, achievement and activity dots; the role dot is handled separately by
	/// CheckCharacterPoint.
	/// </summary>
	public void OnUpdateSystemState()
	{
		if(m_window)
		{
			m_window.UpdateSystemState (WinType.TASK,Singleton<RewardTaskManager>.Instance.IsSystemHasNew ());
			m_window.UpdateSystemState (WinType.ACHIEVE,Singleton<AchieveManager>.Instance.IsSystemHasNew ());
			m_window.UpdateSystemState (WinType.ACTIVITY,Singleton<ActivityManager>.Instance.IsSystemHasNew ());
		}
	}
	
	public void PopWindow(WinType wt,params object[] args)
	{
		if(m_window == null)
		{
			return;
		}
		switch(wt)
		{
		case WinType.TASK:
			m_window.OpenTaskWin ();
			break;
		case WinType.ACHIEVE:
			m_window.OpenAchieveWin ();
			break;
		case WinType.ACTIVITY:
			m_window.OpenActivityWin();
			break;
		// GIFTBAG and PET requests do nothing.
		case WinType.GIFTBAG:

			break;
		case WinType.RANK:
			m_window.OpenRankWin();
			break;
		case WinType.ROLE:
			m_window.OpenRoleWin();
			break;
		case WinType.PET:

			break;
		case WinType.SHOP:
            // With no arguments the general shop opens. Otherwise args[0] is unboxed as an int and
            // cast to MoneyType, so it must hold an int or an int-based enum, or the cast throws.
            // Money types other than Gold and Zuan fall back to the shop.
            if (args.Length == 0 )
            {
                m_window.OpenShopWin();
            }else
            {
                MoneyType mt = (MoneyType)(int)args[0];
                if (mt == MoneyType.Gold)
                    m_window.OpenGoldWin();
                else if(mt == MoneyType.Zuan)
                    m_window.OpenDiamondWin();
                else
                    m_window.OpenShopWin();
            }
			break;
        case WinType.GOLD:
            m_window.OpenGoldWin();
            break;
        case WinType.DIAMOND:
            m_window.OpenDiamondWin();
            break;
		case WinType.SETTING:
			m_window.OpenSettingWin();
			break;
		}
	}
	
	public void ShowTop(bool isShow)
	{
		if (m_window)
		{
			m_window.ShowTop(isShow);
		}
	}
	
	public void UpdateGiftBagIcons()
	{
		if(m_window)
		{
			m_window.UpdateGiftBagIcons();
		}
	}
	
	public void CheckCharacterPoint()
	{
		m_window.UpdateSystemState (WinType.ROLE,CommonMethod.CheckCharacterUpGrade ());
	}
	
	/// <summary>
	/// Reached from MainWindow after its 0.2 second delay; it starts the player's forward movement
	/// and calls Enemy.SprintInit.
	/// </summary>
	public void StartGame()
	{
		Player.Instance.StartCharacterForwardMove();
        Enemy.Instance.SprintInit();
	}


    //Reset all about
    public void ResetAllSystems()
    {
        // Resets achievements, reward tasks, activities, items and gift bags.
        // ItemDataManager.Reset broadcasts both currency events, which refresh the labels through
        // the handlers above, and the gift bag icons are refreshed last.
        Singleton<AchieveRecorder>.Instance.Reset();
        Singleton<AchieveManager>.Instance.Reset();

        Singleton<RewardTaskManager>.Instance.Reset();

        Singleton<RewardTaskRecorder>.Instance.Reset();
        Singleton<ActivityManager>.Instance.Reset();

        ItemDataManager.Instance.Reset();
        Singleton<GiftBagManager>.Instance.Reset();
        UpdateGiftBagIcons();
    }
}
