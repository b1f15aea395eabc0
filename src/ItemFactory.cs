/// <summary>
/// Creates CommonItem objects and classifies an ID by its first decimal digit: 1 gives Prop, 2
/// gives Equipment and anything else gives Other, while a negative ID makes int.Parse throw.
/// </summary>
public class ItemFactory
{
	public ItemFactory ()
	{
	}

	//根据id创建相应的道具
	public static CommonItem CreatItemByID(int id,int num = 1)
	{
		return new CommonItem (id, num);
	}

	public static ItemType GetTypeById(int id)
	{
		string str = id.ToString ();
		int temptype = int.Parse (str [0].ToString());
		if (temptype == 1)
		{
			return ItemType.Prop;
		}
		else if(temptype == 2)
		{
			return ItemType.Equipment;
		}
		return ItemType.Other;
	}
}
