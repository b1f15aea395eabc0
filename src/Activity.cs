/// <summary>
/// One row of table 30005 with its collected count and opened flag, both cleared by
/// ActivityManager.Reset.
/// </summary>
public class Activity
{
	public ActivityTable Table;
	public int Collect;
	public bool IsOpened;
}
