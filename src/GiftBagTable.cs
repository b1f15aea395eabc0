/// <summary>
/// A row of table 30009; PayReturn finds the pack by product and gives itemNum of itemId.
/// </summary>
public class GiftBagTable : TableBaseData
{
	public GiftBagType type;
	public string product;
	public int itemId;
	public int itemNum;
}
