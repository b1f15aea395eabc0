using Xunit;

public class ItemDataManagerTests
{
	[Fact]
	public void ItemsAndMoneyAreKeptSavedAndReset()
	{
		World.Reset();
		ItemDataManager.Instance.Init();
		// A new player starts with 200 gold and no diamonds.
		Assert.Equal(200, ItemDataManager.Instance.GetPlayerMoneyNum(MoneyType.Gold));
		Assert.Equal(0, ItemDataManager.Instance.GetPlayerMoneyNum(MoneyType.Zuan));

		ItemDataManager.Instance.AddItemByID(1033100, 2);
		ItemDataManager.Instance.AddItemByID(1033100, 1);
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Gold, -50);
		// Spending more diamonds than held leaves zero, not a negative balance.
		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Zuan, -10);
		Assert.Equal(3, ItemDataManager.Instance.GetItemFromID(1033100).ItemCount);
		Assert.Equal(150, ItemDataManager.Instance.GetPlayerMoneyNum(MoneyType.Gold));
		Assert.Equal(0, ItemDataManager.Instance.GetPlayerMoneyNum(MoneyType.Zuan));

		DataEncrypt.Gold = 0;
		ItemDataManager fresh = new ItemDataManager();
		fresh.Init();
		// A new manager reads the counts back from the save.
		Assert.Equal(3, fresh.GetItemFromID(1033100).ItemCount);
		Assert.Equal(150, fresh.GetPlayerMoneyNum(MoneyType.Gold));

		ItemDataManager.Instance.Reset();
		Assert.Null(ItemDataManager.Instance.GetItemFromID(1033100));
		Assert.Equal(200, ItemDataManager.Instance.GetPlayerMoneyNum(MoneyType.Gold));
	}
}
