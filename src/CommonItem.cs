using System;

public class CommonItem
{
	public int ItemID;
	public int ItemCount;
	public int ItemMaxNum = 99999999;

	public CommonItem(int id, int num)
	{
		ItemID = id;
		ItemCount = num;
	}

	/// <summary>
	/// Adds num (negative to use some) and keeps the count within 0..ItemMaxNum.
	/// </summary>
	public void UpdateCommonItemNum(int num)
	{
		ItemCount = Math.Min(Math.Max(ItemCount + num, 0), ItemMaxNum);
	}
}
