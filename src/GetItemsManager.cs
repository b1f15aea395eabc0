using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives rewards and shows them; CbWhenClose runs when the shown rewards are closed.
/// </summary>
public class GetItemsManager : Singleton<GetItemsManager>
{
	public Action CbWhenClose;

	public void ShowItemsAndCharacter(List<SDkManager.ExchangeItem> items, int diamonds, bool isShow)
	{
		foreach (SDkManager.ExchangeItem item in items)
		{
			Give(item.id, item.num, isShow);
		}
		if (diamonds > 0)
		{
			Give(CommonMethod.GetMoneyIDFromType(MoneyType.Zuan), diamonds, isShow);
		}
	}

	/// <summary>
	/// Gives the reward of each box of the box table.
	/// </summary>
	public void OpenRandomBox(List<int> boxIds, bool isShow)
	{
		foreach (int id in boxIds)
		{
			BoxTable box = TableManager.GetTableData(30007, id) as BoxTable;
			Give(box.itemId, box.itemNum, isShow);
		}
	}

	/// <summary>
	/// The rewards view is closed: CbWhenClose runs once.
	/// </summary>
	public void Close()
	{
		Action callback = CbWhenClose;
		CbWhenClose = null;
		if (callback != null)
		{
			callback();
		}
	}

	private void Give(int id, int num, bool isShow)
	{
		ItemDataManager.Instance.AddItemByID(id, num);
		if (isShow)
		{
			Debug.Log("GetItemsManager: " + id + " x" + num);
		}
	}
}
