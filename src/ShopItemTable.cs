/// <summary>
/// A row of table 30006; costType picks the diamond icon for Zuan, the gold icon otherwise.
/// </summary>
public class ShopItemTable : TableBaseData
{
	public int itemId;
	public int price;
	/// <summary>A MoneyType.</summary>
	public int costType;
}
