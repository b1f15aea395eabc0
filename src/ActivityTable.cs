public class ActivityTable : TableBaseData
{
	/// <summary>How many to collect.</summary>
	public int itemNum;
}
