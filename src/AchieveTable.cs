/// <summary>
/// An achievement (table 30003) or a task (table 30004): reached when the count of its type meets target.
/// </summary>
public class AchieveTable : TableBaseData
{
	public AchieveType type;
	public int target;
}
