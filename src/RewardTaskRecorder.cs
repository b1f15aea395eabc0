using System.Collections.Generic;

/// <summary>
/// The counts the reward tasks are judged from, by type.
/// </summary>
public class RewardTaskRecorder : Singleton<RewardTaskRecorder>
{
	private Dictionary<AchieveType, int> m_counts = new Dictionary<AchieveType, int>();

	public int GetCount(AchieveType type)
	{
		return m_counts.GetValueOrDefault(type);
	}

	public void Reset()
	{
		m_counts.Clear();
	}
}
