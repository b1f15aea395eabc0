/// <summary>
/// The currencies; GetMoneyIDFromType maps Gold to 1001100 and Zuan to 1002100, and
/// ShopItemTable.costType holds these values.
/// </summary>
public enum MoneyType
{
	Gold = 1,
	Zuan = 2
}
