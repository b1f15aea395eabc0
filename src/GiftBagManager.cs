using System.Collections.Generic;

/// <summary>
/// The gift packs, in the order of the gift pack table. Buying one pays through the SDK; a paid
/// answer (PayCallBack) or a restored purchase marks the pack bought and gives its item.
/// </summary>
public class GiftBagManager : Singleton<GiftBagManager>
{
	public List<GiftBag> GiftBagList = new List<GiftBag>();

	public GiftBagManager()
	{
		foreach (TableBaseData data in TableManager.GetTable(30009).TableDatas.Values)
		{
			GiftBagList.Add(new GiftBag { Table = (GiftBagTable)data });
		}
		Messenger.AddListener<string, bool>(MessengerEventDef.PayCallBack, PayReturn, true);
	}

	public GiftBagType GetVaildCharacterGB()
	{
		return GiftBagList.Find(g => g.Table.type == GiftBagType.ALLCHARACTERS).IsBought ? GiftBagType.NONE : GiftBagType.ALLCHARACTERS;
	}

	public void Buy(GiftBagType type)
	{
		Singleton<SDkManager>.Instance.DoPay(GiftBagList.Find(g => g.Table.type == type).Table.product);
	}

	public void PayReturn(string product, bool isSuccess)
	{
		GiftBag bag = GiftBagList.Find(g => g.Table.product == product);
		if (isSuccess && bag != null)
		{
			bag.IsBought = true;
			ItemDataManager.Instance.AddItemByID(bag.Table.itemId, bag.Table.itemNum);
			Singleton<MainWindowManager>.Instance.UpdateGiftBagIcons();
		}
	}

	/// <summary>
	/// Offers the first pack not bought yet in the gift bag window.
	/// </summary>
	public void PopWindow(PopWhenType when, object arg)
	{
		GiftBag bag = GiftBagList.Find(g => !g.IsBought);
		if (bag != null)
		{
			WindowManager.OpenWindow(4009, bag.Table.type);
		}
	}

	public void Reset()
	{
		foreach (GiftBag bag in GiftBagList)
		{
			bag.IsBought = false;
		}
	}
}
