/*
 * Checks three core rules. Messenger calls a handler once for each registration and copes with a
 * handler that removes itself during a broadcast. Item and money counts stay between zero and
 * their maximum. Table lookups return typed rows, or null for an unknown id.
 */
using System;
using Xunit;

public class RulesTests
{
	[Fact]
	public void MessengerCallsEachAddAndLetsAHandlerRemoveItselfMidBroadcast()
	{
		World.Reset();
		int calls = 0;
		Action once = null;
		Action count = () => calls++;
		once = () => { calls += 10; Messenger.RemoveListener(900, once); };
		// Removing a handler that was never added must not throw.
		Messenger.RemoveListener(900, count);
		Messenger.AddListener(900, count, true);
		Messenger.AddListener(900, count, true);
		Messenger.AddListener(900, once, false);
		Messenger.Broadcast(900);
		Messenger.Broadcast(900);
		// On the first broadcast the two registrations of count add 1 + 1 and once adds 10, then
		// once removes itself, so the second broadcast adds only 2: 12 + 2 = 14.
		Assert.Equal(14, calls);
	}

	[Fact]
	public void CountsStayWithinZeroAndTheirMaximum()
	{
		World.Reset();
		ItemDataManager.Instance.Init();
		CommonItem item = ItemDataManager.Instance.AddItemByID(1007100, 3);
		// Taking 5 from a count of 3 stops at 0, and adding more than the maximum stops at the
		// maximum.
		item.UpdateCommonItemNum(-5);
		Assert.Equal(0, item.ItemCount);
		item.UpdateCommonItemNum(item.ItemMaxNum + 1);
		Assert.Equal(item.ItemMaxNum, item.ItemCount);

		ItemDataManager.Instance.UpdatePlayerMoney(MoneyType.Gold, 99999999);
		Assert.Equal(ItemDataManager.Instance.GetItemFromID(1001100).ItemMaxNum, World.Gold);
		// With no diamonds, spending 1 fails; spending exactly the gold held succeeds and leaves
		// 0.
		Assert.False(CommonMethod.UseCoin(MoneyType.Zuan, 1));
		Assert.True(CommonMethod.UseCoin(MoneyType.Gold, World.Gold));
		Assert.Equal(0, World.Gold);
	}

	[Fact]
	public void TablesGiveTypedRowsAndNullForAnUnknownId()
	{
		World.Reset();
		GiftBagTable pack = (GiftBagTable)TableManager.GetTableData(30009, 4);
		Assert.Equal(GiftBagType.XINSHOU, pack.type);
		Assert.Equal("GOODS_4", pack.product);
		Assert.Equal(10f, ((BuffTable)TableManager.GetTableData(30008, 12)).time);
		Assert.Null(TableManager.GetTableData(30002, 99));
	}
}
