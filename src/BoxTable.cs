/// <summary>
/// A row of table 30007: OpenRandomBox gives itemNum of itemId for it.
/// </summary>
public class BoxTable : TableBaseData
{
	public int itemId;
	public int itemNum;
}
