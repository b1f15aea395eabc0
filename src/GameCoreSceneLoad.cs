using UnityEngine;

/// <summary>
/// The game's start, the one object the host creates: it makes what the scene would hold (the UI
/// root, the object the Android side sends to, the hero) and starts the managers in order. It also
/// keeps the counters of a run.
/// </summary>
public class GameCoreSceneLoad : MonoBehaviour
{
	public static GameCoreSceneLoad Instance;

	public int GoldSum;
	public int BaoXiangSum;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		new GameObject("UIRoot").AddComponent<WindowManager>();
		new GameObject("SDKHandler").AddComponent<SDKHandler>();
		Player.Instance.CurHero = new GameObject("Hero").AddComponent<Hero>();
		Singleton<SDkManager>.Instance.Init();
		ItemDataManager.Instance.Init();
		Player.Instance.Load();
		// 4010 is MainWindow.
		WindowManager.OpenWindow(4010);
		Singleton<MainWindowManager>.Instance.Init();
	}

	/// <summary>
	/// A run begins: its counters start at zero and the start items are offered (112).
	/// </summary>
	public void OnStart()
	{
		GoldSum = 0;
		BaoXiangSum = 0;
		Player.Instance.DistanceScore = 0;
		Player.Instance.GlobalDoubleGold = false;
		Messenger.Broadcast(112);
	}

	public void OnGameOver()
	{
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Gold, GoldSum);
	}
}
