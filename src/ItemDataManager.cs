/*
 * Holds the player's items in memory and persists them through XmlConvert under the key "ItemDat".
 * Gold and diamond counts are kept in DataEncrypt rather than in the item entries. Init loads the
 * saved entries, or sets up a new player when nothing loads. AddItemByID and UpdatePlayerMoney
 * then change counts, clamp currency balances, broadcast GoldChange or DiamondChange and save. For
 * the IDs 1001100 and 1002100 the list entry only records that the item exists and its ItemMaxNum,
 * while DataEncrypt holds the live count, and SaveData writes those DataEncrypt values back out.
 */
using System;
using System.Collections.Generic;
using Cmd;

public class ItemDataManager
{
	public ItemDataManager()
	{
	}

	private static ItemDataManager _ItemDataManager;

	/// <summary>
	/// Created on first access; the item list stays empty until Init is called.
	/// </summary>
	public static ItemDataManager Instance 
	{
		get
		{
			if (_ItemDataManager == null)
			{
				_ItemDataManager = new ItemDataManager();
			}
			return _ItemDataManager;
		}
	}

	//存储玩家拥有的道具
	private List<CommonItem> CommonItemlist = new List<CommonItem> ();
	
	public void Init()
	{
		GetData();
    }

	//进游戏后方便调用的获得玩家金币、钻石数量的方法
	public int GetPlayerMoneyNum(int type)
	{
		return GetPlayerMoneyNum((MoneyType)type);
	}

	/// <summary>
	/// Any MoneyType other than Gold or Zuan gives 0.
	/// </summary>
	public int GetPlayerMoneyNum(MoneyType type)
	{
		int Num = 0;
		if (type == MoneyType.Gold)
		{
			Num = DataEncrypt.Gold;
		}
		else if (type == MoneyType.Zuan)
		{
			Num = DataEncrypt.Zuan;
		}
		return Num;
	}

	//进游戏后方便调用的改变玩家金币、钻石数量的方法
	public void UpdatePlayerMoney(int type,int num)
	{
		UpdatePlayerMoney ((MoneyType)type, num);
	}
	
	/// <summary>
	/// Only the list entry whose ID matches CommonMethod.GetMoneyIDFromType(type) is changed. If
	/// there is no such entry, the balance stays as it is, but the change event is still broadcast
	/// and the data still saved.
	/// </summary>
	public void UpdatePlayerMoney(MoneyType type,int num)
	{
		int Length = CommonItemlist.Count;
		int CheckId = CommonMethod.GetMoneyIDFromType(type);
		for (int i = 0;i < Length;i++)
		{
			int tmp = 0;
			if (CommonItemlist [i].ItemID == CheckId)
			{
				if (type == MoneyType.Gold)
				{
					tmp = DataEncrypt.Gold;
				}
				else if (type == MoneyType.Zuan)
				{
					tmp = DataEncrypt.Zuan;
				}
				tmp += num;
				// The new balance is clamped to the range 0 to ItemMaxNum. For example, 150 gold
				// plus -200 gives -50, which is stored as 0.
				if (tmp < 0)
				{
					tmp = 0;
				}
				if (tmp > CommonItemlist[i].ItemMaxNum)
				{
					tmp = CommonItemlist[i].ItemMaxNum;
				}
				if (type == MoneyType.Gold)
				{
					DataEncrypt.Gold = tmp;
				}
				else if (type == MoneyType.Zuan)
				{
					DataEncrypt.Zuan = tmp;
				}
			}
		}
		if (type == MoneyType.Gold)
		{
			Messenger.Broadcast(MessengerEventDef.GoldChange);
		}
		else if (type == MoneyType.Zuan)
		{
			Messenger.Broadcast(MessengerEventDef.DiamondChange);
		}
		SaveData ();
    }

	//根据Id获得Item
	public CommonItem GetItemFromID(int id)
	{
		int Length = CommonItemlist.Count;
		for (int i = 0;i < Length;i++)
		{
			if (CommonItemlist[i].ItemID == id)
			{
				return CommonItemlist[i];
			}
		}
		return null;
	}

	// 重置
	public void Reset()
	{
		// Deletes the PlayerPrefs key built by CommonMethod.Encode from "ItemDat" and reruns Init.
		// It then broadcasts both currency events so that listeners redraw the balances.
		UnityEngine.PlayerPrefs.DeleteKey(CommonMethod.Encode("ItemDat"));
        Init();
		Messenger.Broadcast(MessengerEventDef.GoldChange);
		Messenger.Broadcast(MessengerEventDef.DiamondChange);
	}

	//根据id添加道具
	public CommonItem AddItemByID(int id,int num, bool autosave = true)
	{
		int Length = CommonItemlist.Count;
		for (int i = 0;i < Length;i++)
		{
			if (CommonItemlist[i].ItemID == id)
			{
				// An owned currency goes through UpdatePlayerMoney, which clamps, broadcasts and
				// saves by itself; any other item changes its own count.
				if (id == 1001100)
				{
					UpdatePlayerMoney (MoneyType.Gold, num);
				}
				else if (id == 1002100) 
				{
					UpdatePlayerMoney (MoneyType.Zuan, num);
				}
				else
				{
					CommonItemlist[i].UpdateCommonItemNum(num);
				}
				if (autosave)
				{
					SaveData();
                }
				return CommonItemlist[i];
			}
		}
		//如果第一次获得该物品，则建立新的物品类，添加到CommonItemlist中
		CommonItem Item = ItemFactory.CreatItemByID (id, num);
		CommonItemlist.Add (Item);
		if (id == 1001100)
		{
			DataEncrypt.Gold = num;
		}
		else if (id == 1002100) 
		{
			DataEncrypt.Zuan = num;
		}
		if (autosave)
		{
			SaveData ();
		}
		return CommonItemlist[CommonItemlist.Count - 1];
	}

	public void GetData()
	{
		// Loaded entries are appended to the current list. A null result means nothing was loaded
		// and is treated as a new player.
		List<ItemBase> tmpData  = XmlConvert<List<ItemBase>>.GetData("ItemDat");
		if(tmpData != null)
		{
			int Length = tmpData.Count;
			for (int i = 0;i < Length;i++)
			{
				if (tmpData[i].ItemID == 1001100)
				{
					DataEncrypt.Gold = tmpData[i].ItemCount;
				}
				else if (tmpData[i].ItemID == 1002100)
				{
					DataEncrypt.Zuan = tmpData[i].ItemCount;
				}
				CommonItemlist.Add(ItemFactory.CreatItemByID(tmpData[i].ItemID,tmpData[i].ItemCount));
			}
		}
		else
		{
			NewPlayerInit();
		}
	}
	
	public void SaveData()
	{
		List<ItemBase> tmpData = new List<ItemBase> ();
		int Length = CommonItemlist.Count;
		for (int i = 0;i < Length;i++)
		{
			ItemBase tmpItem = new ItemBase();
			tmpItem.ItemID = CommonItemlist[i].ItemID;
			// Currency counts come from DataEncrypt, since their list entries do not carry the
			// live balance.
			if (CommonItemlist[i].ItemID == 1001100)
			{
				tmpItem.ItemCount = DataEncrypt.Gold;
			}
			else if (CommonItemlist[i].ItemID == 1002100) 
			{
				tmpItem.ItemCount = DataEncrypt.Zuan;
			}
			else
			{
				tmpItem.ItemCount = CommonItemlist[i].ItemCount;
			}
			tmpData.Add(tmpItem);
	    }
	
		XmlConvert<List<ItemBase>>.SaveData(tmpData,"ItemDat");
	}

	//新玩家初始化物品数据
	public void NewPlayerInit()
	{
		// Items are added with autosave off so that a single SaveData call at the end writes one
		// snapshot.
		CommonItemlist = new List<CommonItem> ();
		AddItemByID (1001100,200,false);	//新手金钱200
		AddItemByID (1002100,0,false);	//新手钻石	0
		SaveData ();
    }
}
