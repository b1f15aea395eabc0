using System.Linq;

/// <summary>
/// The reward tasks of table 30004, each reached when RewardTaskRecorder's count of its type meets
/// its target.
/// </summary>
public class RewardTaskManager : Singleton<RewardTaskManager>
{
	public bool IsSystemHasNew()
	{
		return TableManager.GetTable(30004).TableDatas.Values.Cast<AchieveTable>().Any(t => Singleton<RewardTaskRecorder>.Instance.GetCount(t.type) >= t.target);
	}

	// Tasks keep no state of their own: the counts are RewardTaskRecorder's.
	public void Reset()
	{
	}
}
