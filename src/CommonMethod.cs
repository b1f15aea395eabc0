using System;
using System.Text;

public static class CommonMethod
{
	public static int GetMoneyIDFromType(MoneyType type)
	{
		if (type == MoneyType.Gold)
		{
			return 1001100;
		}
		return type == MoneyType.Zuan ? 1002100 : 0;
	}

	/// <summary>
	/// The PlayerPrefs key that data saved under key is stored at.
	/// </summary>
	public static string Encode(string key)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(key));
	}

	/// <summary>
	/// Spends price of the currency when the balance covers it; otherwise nothing changes.
	/// </summary>
	public static bool UseCoin(MoneyType type, int price)
	{
		if (ItemDataManager.Instance.GetPlayerMoneyNum(type) < price)
		{
			return false;
		}
		ItemDataManager.Instance.UpdatePlayerMoney(type, -price);
		return true;
	}

	public static string GetCoinSpriteFromType(int costType)
	{
		return (MoneyType)costType == MoneyType.Zuan ? "mainwin_icon_zuan" : "mainwin_icon_cion";
	}

	/// <summary>
	/// Whether the gold covers the current hero's next upgrade.
	/// </summary>
	public static bool CheckCharacterUpGrade()
	{
		RoleTable role = TableManager.GetTableData(30002, Player.Instance.CurHero.RoleID) as RoleTable;
		return ItemDataManager.Instance.GetPlayerMoneyNum(MoneyType.Gold) >= role.upgradeGold;
	}

	/// <summary>
	/// Settles a run when the hero dies: a better distance becomes the best score.
	/// </summary>
	public static void DeadCollection()
	{
		long score = (long)Player.Instance.DistanceScore;
		if (score > Player.Instance.GameMaxScore)
		{
			Player.Instance.GameMaxScore = score;
		}
		Messenger.Broadcast(MessengerEventDef.ScoreChange);
	}
}
