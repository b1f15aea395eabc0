using System.Linq;

/// <summary>
/// The achievements of table 30003, each reached when AchieveRecorder's count of its type meets
/// its target.
/// </summary>
public class AchieveManager : Singleton<AchieveManager>
{
	public bool IsSystemHasNew()
	{
		return TableManager.GetTable(30003).TableDatas.Values.Cast<AchieveTable>().Any(a => Singleton<AchieveRecorder>.Instance.GetCount(a.type) >= a.target);
	}

	// Achievements keep no state of their own: the counts are AchieveRecorder's.
	public void Reset()
	{
	}
}
